/*
 * Tolerance-aware equality and membership tests for ranges of double.
 */
using System;
namespace torronia.Toolkit.Collections
{
	public static class RangeExtensions
	{
		public static bool AlmostEquals(this Range<double> range1, Range<double> range2, double tolerance)
		{
			// A nonzero tolerance compares only the bounds and ignores the inclusion flags, unlike
			// the exact Equals used at zero.
			if(tolerance == 0) { return range1.Equals(range2); }
			return Math.Abs(range1.LowerBound - range2.LowerBound) <= tolerance &&
				    Math.Abs(range1.UpperBound - range2.UpperBound) <= tolerance;
		}

		public static bool AlmostContains(this Range<double> range, double value, double tolerance)
		{
			if(tolerance == 0) { return range.Contains(value); }

			// Both ends widen by the tolerance and keep their flags, so [1; 5] with tolerance 0.1
			// accepts 5.05.
			double adjustedLowerBound = (double)range.LowerBound - tolerance;
			double adjustedUpperBound = (double)range.UpperBound + tolerance;

			return (range.IncludesLowerBound ? adjustedLowerBound.CompareTo(value) <= 0 : adjustedLowerBound.CompareTo(value) < 0) &&
				    (range.IncludesUpperBound ? adjustedUpperBound.CompareTo(value) >= 0 : adjustedUpperBound.CompareTo(value) > 0);
		}
	}
}
