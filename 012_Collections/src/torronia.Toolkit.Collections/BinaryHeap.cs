/*
 * Keeps items in an array laid out as an implicit binary tree in which each parent compares less
 * than or equal to its children under the supplied comparer, so the smallest item sits at index 0.
 * Add appends at the end and sifts up with MoveUp. Extract moves the last item to the root and
 * sifts down with MoveDown. Remove fills the gap with the last item and sifts whichever way
 * restores order. All of these share _items and _size, and slots at or past _size are reset to
 * default. Enumeration and CopyTo walk the array in storage order, which is not sorted order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace torronia.Toolkit.Collections
{
	public class BinaryHeap<T> : ICollection<T>, ICollection
    {
		/// <summary>
		/// Size used when an empty array first grows, and the floor below which TrimExcess does not
		/// shrink.
		/// </summary>
		private static readonly int DEFAULTCAPACITY = 16;
		private IComparer<T> _comparer;
		private T[] _items;
		private int _size;

		/// <summary>
		/// A capacity of zero is accepted; the first Add then grows the array to DEFAULTCAPACITY.
		/// </summary>
		public BinaryHeap(int capacity, IComparer<T> comparer)
		{
			_comparer = comparer;
			_items = new T[capacity];
			_size = 0;
		}

		public int Count
		{
			get { return _size; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return this; }
		}

		public void Add(T item)
		{
			EnsureCapacity();

			_items[_size] = item;
			_size++;

			MoveUp(_size - 1);
		}

		public void AddRange(IEnumerable<T> collection)
		{
			if (collection == null) { throw new ArgumentNullException("collection"); }
			foreach (T i in collection)
			{
				Add(i);
			}
		}

		public void Clear()
		{
			Array.Clear(_items, 0, _size);
			_size = 0;
		}

		public bool Contains(T item)
		{
			return IndexOf(item) > -1;
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			Array.Copy(_items, 0, array, arrayIndex, _size);
		}

		void ICollection.CopyTo(Array array, int arrayIndex)
		{
			Array.Copy(_items, 0, array, arrayIndex, _size);
		}

		public T Extract()
		{
			if (_size == 0) { throw new InvalidOperationException("The heap is empty."); }

			var p = _items[0];
			// The last item fills the root so the tree stays complete, then MoveDown restores
			// order from the top.
			_items[0] = _items[_size - 1];
			_items[_size - 1] = default(T);
			_size--;
			MoveDown(0);
			return p;
		}

		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < _size; i++)
			{
				yield return _items[i];
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public T Peek()
		{
			if (_size == 0) { throw new InvalidOperationException("The heap is empty."); }

			return _items[0];
		}

		public bool Remove(T item)
		{
			var i = IndexOf(item);

			if (i < 0)
			{
				return false;
			}

			_items[i] = _items[_size - 1];
			_items[_size - 1] = default(T);
			_size--;

			// When the removed item was the last one, nothing was moved and no reordering is
			// needed.
			if (i == _size)
			{
				return true;
			}

			// The moved item came from elsewhere in the tree, so it may be smaller than its new
			// parent and must rise, or larger than a child and must sink.
			if (HasParent(i) && _comparer.Compare(_items[i], Parent(i)) < 0)
			{
				MoveUp(i);
			}
			else
			{
				MoveDown(i);
			}

			return true;
		}

		public void TrimExcess()
		{
			if (_items.Length > DEFAULTCAPACITY)
			{
				// Example: length 64 holding 10 items shrinks to 16; holding 40 items it shrinks
				// to 40.
				Array.Resize(ref _items, _size > DEFAULTCAPACITY ? _size : DEFAULTCAPACITY);
			}
		}

		private T LeftChild(int index)
		{
			return _items[GetLeftChildIndex(index)];
		}

		private int GetLeftChildIndex(int index)
		{
			return 2 * index + 1;
		}

		private T Parent(int index)
		{
			return _items[GetParentIndex(index)];
		}

		private int GetParentIndex(int index)
		{
			// Integer division maps both children to the same parent: indices 3 and 4 both give 1.
			return (index - 1) / 2;
		}

		private T RightChild(int index)
		{
			return _items[GetRightChildIndex(index)];
		}

		private int GetRightChildIndex(int index)
		{
			return 2 * index + 2;
		}

		private bool HasLeftChild(int index)
		{
			return GetLeftChildIndex(index) < _size;
		}

		private bool HasParent(int index)
		{
			return index > 0;
		}

		private bool HasRightChild(int index)
		{
			return GetRightChildIndex(index) < _size;
		}

		private void MoveDown(int index)
		{
			while (HasLeftChild(index))
			{
				var childIndex = GetLeftChildIndex(index);
				// The smaller child is chosen so that after the swap it can stand as parent of its
				// sibling.
				if (HasRightChild(index) && _comparer.Compare(RightChild(index), LeftChild(index)) < 0)
				{
					childIndex = GetRightChildIndex(index);
				}

				// Stops once the item is strictly smaller than its smaller child; on a tie it
				// keeps swapping down.
				if (_comparer.Compare(_items[index], _items[childIndex]) < 0)
				{
					break;
				}

				Swap(index, childIndex);
				index = childIndex;
			}
		}

		private void MoveUp(int index)
		{
			while (HasParent(index))
			{
				// An item equal to its parent counts as in place, so sifting up stops on ties.
				if (_comparer.Compare(Parent(index), _items[index]) <= 0)
				{
					break;
				}

				Swap(GetParentIndex(index), index);
				index = GetParentIndex(index);
			}
		}

		private void EnsureCapacity()
		{
			if (_size == _items.Length)
			{
				// Doubles the array, for example 16 to 32, while an empty array jumps to
				// DEFAULTCAPACITY.
				Array.Resize(ref _items, _items.Length == 0 ? DEFAULTCAPACITY : 2 * _items.Length);
			}
		}

		private int IndexOf(T item)
		{
			for (int i = 0; i < _size; i++)
			{
				// Uses default equality rather than the heap's comparer in a linear scan, so
				// Contains and Remove look for an equal item, not one of equal priority.
				if (EqualityComparer<T>.Default.Equals(item, _items[i]))
				{
					return i;
				}
			}
			return -1;
		}

		private void Swap(int x, int y)
		{
			T tmp = _items[x];
			_items[x] = _items[y];
			_items[y] = tmp;
		}
	}
}
