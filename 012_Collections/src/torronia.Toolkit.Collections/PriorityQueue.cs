/*
 * Priority queue that delegates to a BinaryHeap, so Dequeue and Peek return the item that compares
 * lowest under the given comparer, while Remove and Contains scan linearly.
 */
using System;
using System.Collections.Generic;

namespace torronia.Toolkit.Collections
{
	public class PriorityQueue<T>
    {
		private static readonly int DEFAULTCAPACITY = 16;
		private BinaryHeap<T> _heap;

		public PriorityQueue(IComparer<T> comparer) : this(DEFAULTCAPACITY, comparer)
		{
		}

		public PriorityQueue(int capacity, IComparer<T> comparer)
		{
			_heap = new BinaryHeap<T>(capacity, comparer);
		}

		public int Count
		{
			get { return _heap.Count; }
		}

		public void Clear()
		{
			_heap.Clear();
		}

		public bool Contains(T item)
		{
			return _heap.Contains(item);
		}

		public T Dequeue()
		{
			// Checked here so that an empty queue reports its own message rather than the heap's.
			if (_heap.Count == 0) { throw new InvalidOperationException("The priority queue is empty"); }

			return _heap.Extract();
		}

		public void Enqueue(T item)
		{
			_heap.Add(item);
		}

		public T Peek()
		{
			if (_heap.Count == 0) { throw new InvalidOperationException("The priority queue is empty"); }

			return _heap.Peek();
		}

		public bool Remove(T item)
		{
			return _heap.Remove(item);
		}

		/// <summary>
		/// Shrinks the heap's array, but not below the heap's default of 16 slots.
		/// </summary>
		public void TrimExcess()
		{
			_heap.TrimExcess();
		}
	}
}
