/*
 * Immutable interval over a comparable type whose ends are each independently inclusive or
 * exclusive, with membership tests, value equality and a bracket-style text form.
 */
using System;
namespace torronia.Toolkit.Collections
{
	public sealed class Range<T> : IEquatable<Range<T>> where T: IComparable<T>
	{
		private readonly T lowerBound;
		private readonly T upperBound;
		private readonly bool includesLowerBound;
		private readonly bool includesUpperBound;

		public Range(T lowerBound, T upperBound) : this(lowerBound, upperBound, true, true)
		{
		}

		public Range(T lowerBound, T upperBound, bool includesLowerBound, bool includesUpperBound)
		{
			// Equal bounds pass, so a single-point range is allowed; with either end exclusive
			// such a range contains nothing.
			if (upperBound.CompareTo(lowerBound) < 0) { throw new ArgumentException("Invalid bounds for range"); }
			this.lowerBound = lowerBound;
			this.upperBound = upperBound;
			this.includesLowerBound = includesLowerBound;
			this.includesUpperBound = includesUpperBound;
		}

		public bool IncludesLowerBound
		{
			get { return includesLowerBound; }
		}

		public bool IncludesUpperBound
		{
			get { return includesUpperBound; }
		}

		public T LowerBound
		{
			get { return lowerBound; }
		}

		public T UpperBound
		{
			get { return upperBound; }
		}

		public bool Contains(T value)
		{
			// Example: Range(1, 5, true, false) contains 1 and 4 but not 5.
			return (IncludesLowerBound ? LowerBound.CompareTo(value) <= 0 : LowerBound.CompareTo(value) < 0) &&
				    (IncludesUpperBound ? UpperBound.CompareTo(value) >= 0 : UpperBound.CompareTo(value) > 0);
		}


		public override bool Equals(object obj)
		{
			if (obj == null) { return false; }
			return obj is Range<T> && Equals((Range<T>)obj);
		}

		public bool Equals(Range<T> other)
		{
			if((object)other == null) { return false; }
			// Bounds are compared with Equals, not CompareTo, and the inclusion flags must match
			// too, so [1; 5] and ]1; 5] are unequal.
			return LowerBound.Equals(other.LowerBound)
				            && UpperBound.Equals(other.UpperBound)
				            && IncludesLowerBound == other.IncludesLowerBound
				            && IncludesUpperBound == other.IncludesUpperBound;
		}

		public override int GetHashCode()
		{
			// Combines the same four fields that Equals compares, so equal ranges hash alike.
			int hash = 17;

			hash = hash * 31 + LowerBound.GetHashCode();
			hash = hash * 31 + UpperBound.GetHashCode();
			hash = hash * 31 + IncludesLowerBound.GetHashCode();
			hash = hash * 31 + IncludesUpperBound.GetHashCode();

			return hash;
		}

		public override string ToString()
		{
			// An excluded end uses the outward-facing bracket, for example ]1; 5[ for a range open
			// at both ends.
			return string.Format("{0}{1}; {2}{3}",
				                 IncludesLowerBound ? "[" : "]",
				                 LowerBound,
				                 UpperBound,
				                 IncludesUpperBound ? "]" : "[");
		}

		public static bool operator ==(Range<T> range1, Range<T> range2)
		{
			// The reference check first makes two nulls equal and avoids calling Equals on a null
			// left operand.
			if((object)range1 == (object)range2) { return true; }
			if((object)range1 == null || (object)range2 == null) { return false; }
			return range1.Equals(range2);
		}

		public static bool operator !=(Range<T> range1, Range<T> range2)
		{
			return !(range1 == range2);
		}
	}
}
