using System;
using System.Collections.Generic;
using System.Linq;
using torronia.Toolkit.Collections;
using Xunit;

namespace Fensanor.Tests
{
	public class CollectionsTests
	{
		private class Descending : IComparer<int>
		{
			public int Compare(int a, int b) { return b.CompareTo(a); }
		}

		[Fact]
		public void PriorityQueueDequeuesByComparer()
		{
			var queue = new PriorityQueue<int>(new Descending());
			var values = Enumerable.Range(0, 40).Select(i => (i * 17) % 40).ToList();   // beyond the default capacity
			values.ForEach(queue.Enqueue);

			Assert.Equal(39, queue.Peek());
			var dequeued = new List<int>();
			while (queue.Count > 0) dequeued.Add(queue.Dequeue());
			Assert.Equal(values.OrderByDescending(v => v), dequeued);
			Assert.Throws<InvalidOperationException>(() => queue.Dequeue());
		}

		[Fact]
		public void JointWidthRangeContainsItsBounds()
		{
			var range = new Range<double>(20, 60);
			Assert.True(range.Contains(20) && range.Contains(60));
			Assert.False(range.Contains(60.0005));
			Assert.True(range.AlmostContains(60.0005, 0.001));        // DowelSystemElement.IsAllowedForJointWidth
			Assert.False(range.AlmostContains(19.99, 0.001));
			Assert.False(new Range<double>(20, 60, true, false).Contains(60));
			Assert.Throws<ArgumentException>(() => new Range<double>(60, 20));
		}
	}
}
