/*
 * Stack that keeps at most Capacity items in a linked list, newest first. Push adds at the front
 * and drops the oldest item from the back once the count goes past Capacity, while Peek and Pop
 * read the front.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace torronia.Toolkit.Collections
{
	public class LimitedStack<T> : IEnumerable<T>, ICollection
	{
		private LinkedList<T> list_;
		private int capacity_;
		public int Capacity
		{
			get { return capacity_; }
		}
		public int Count
		{
			get { return list_.Count; }
		}
		bool ICollection.IsSynchronized
		{
			get { return false; }
		}
		object ICollection.SyncRoot
		{
			get { return this; }
		}

		public void Clear()
		{
			list_.Clear();
		}

		public bool Contains(T item)
		{
			return list_.Contains(item);
		}

		public void CopyTo(T[] array, int index)
		{
			list_.CopyTo(array, index);
		}

		void ICollection.CopyTo(System.Array array, int index)
		{
			((ICollection)list_).CopyTo(array, index);
		}

		/// <summary>
		/// Enumeration runs from newest to oldest, the same order in which Pop would return the
		/// items.
		/// </summary>
		System.Collections.Generic.IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return (System.Collections.Generic.IEnumerator<T>)list_.GetEnumerator();
		}

		public T Peek()
		{
			if(list_.Count == 0) { throw new InvalidOperationException(); }
			return list_.First.Value;
		}

		public T Pop()
		{
			if(list_.Count == 0) { throw new InvalidOperationException(); }
			T result = list_.First.Value;
			list_.RemoveFirst();
			return result;
		}

		public void Push(T item)
		{
			list_.AddFirst(item);
			// With Capacity 3 holding c, b, a, pushing d gives d, c, b and discards a.
			if(list_.Count > capacity_) { list_.RemoveLast(); }
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator)list_.GetEnumerator();
		}

	}
}
