/*
 * An immutable four-component quaternion value with arithmetic, equality, hashing and text output.
 * Every operator forwards to a named static method, so each formula is written once. Divide is
 * built from Multiply and Inverse, and Inverse and Normalize read the LengthSquared and Length
 * properties. The setters are private, and only the constructor assigns the components.
 */
using System;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Geometry
{
	/// <summary>
	/// Represents a quaternion.
	/// </summary>
	[Serializable]
	public struct Quaternion : IEquatable<Quaternion>
	{
		/// <summary>
		/// Chaining to this() zero-initialises the struct, which lets the auto-property setters run
		/// before every component has been assigned.
		/// </summary>
		public Quaternion(double x, double y, double z, double w)
			: this()
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}

		public double Length
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Math.Sqrt(LengthSquared); }
		}

		/// <summary>
		/// Inverse uses this square directly, which skips the square root taken by Length.
		/// </summary>
		public double LengthSquared
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return X*X + Y*Y + Z*Z + W*W; }
		}

		/// <summary>
		/// Gets the W-component of the quaternion.
		/// </summary>
		public double W { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

		/// <summary>
		/// Gets the X-component of the quaternion.
		/// </summary>
		public double X { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

		/// <summary>
		/// Gets the Y-component of the quaternion.
		/// </summary>
		public double Y { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

		/// <summary>
		/// Gets the Z-component of the quaternion.
		/// </summary>
		public double Z { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion operator -(Quaternion q1)
		{
			return Negate(q1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion operator +(Quaternion q1, Quaternion q2)
		{
			return Add(q1, q2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion operator -(Quaternion q1, Quaternion q2)
		{
			return Subtract(q1, q2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion operator *(Quaternion q1, Quaternion q2)
		{
			return Multiply(q1, q2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion operator *(Quaternion q1, double s)
		{
			return Multiply(q1, s);
		}

		/// <summary>
		/// Scaling commutes, so reversing the operands reuses Multiply(q1, s) unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion operator *(double s, Quaternion q1)
		{
			return Multiply(q1, s);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion operator /(Quaternion q1, Quaternion q2)
		{
			return Divide(q1, q2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion Add(Quaternion q1, Quaternion q2)
		{
			return new Quaternion(q1.X + q2.X, q1.Y + q2.Y, q1.Z + q2.Z, q1.W + q2.W);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion Conjugate(Quaternion q1)
		{
			return new Quaternion(-q1.X, -q1.Y, -q1.Z, q1.W);
		}

		/// <summary>
		/// Right-multiplies q1 by the inverse of q2, giving q1 * q2⁻¹ and not q2⁻¹ * q1. Quaternion
		/// products do not commute, so the two orders generally differ.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion Divide(Quaternion q1, Quaternion q2)
		{
			return Multiply(q1, Inverse(q2));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double DotProduct(Quaternion q1, Quaternion q2)
		{
			return q1.X*q2.X + q1.Y*q2.Y + q1.Z*q2.Z + q1.W*q2.W;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion Inverse(Quaternion q1)
		{
			// The inverse is the conjugate divided by the squared length. For example, (0,0,0,2)
			// has a squared length of 4, so its inverse is (0,0,0,0.5). A zero quaternion divides
			// 0 by 0, which gives NaN components instead of an exception.
			double lengthSquared = q1.LengthSquared;
			return new Quaternion(-q1.X/lengthSquared, -q1.Y/lengthSquared, -q1.Z/lengthSquared, q1.W/lengthSquared);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion Multiply(Quaternion q1, double s)
		{
			return new Quaternion(q1.X*s, q1.Y*s, q1.Z*s, q1.W*s);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion Multiply(Quaternion q1, Quaternion q2)
		{
			// Hamilton product, with W as the scalar part. Tracing i*j, where q1=(1,0,0,0) and
			// q2=(0,1,0,0): only q1.X*q2.Y survives, in Z, giving (0,0,1,0)=k. Swapping the
			// operands gives -k.
			return new Quaternion(q1.W*q2.X + q1.X*q2.W + q1.Y*q2.Z - q1.Z*q2.Y,
			                      q1.W*q2.Y - q1.X*q2.Z + q1.Y*q2.W + q1.Z*q2.X,
			                      q1.W*q2.Z + q1.X*q2.Y - q1.Y*q2.X + q1.Z*q2.W,
			                      q1.W*q2.W - q1.X*q2.X - q1.Y*q2.Y - q1.Z*q2.Z);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion Negate(Quaternion q1)
		{
			return new Quaternion(-1*q1.X, -1*q1.Y, -1*q1.Z, -1*q1.W);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion Normalize(Quaternion q1)
		{
			// A zero-length input divides every component by 0 and yields NaN components.
			double length = q1.Length;
			return new Quaternion(q1.X/length, q1.Y/length, q1.Z/length, q1.W/length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion Subtract(Quaternion q1, Quaternion q2)
		{
			return new Quaternion(q1.X - q2.X, q1.Y - q2.Y, q1.Z - q2.Z, q1.W - q2.W);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(Quaternion q1, Quaternion q2)
		{
			return q1.Equals(q2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(Quaternion q1, Quaternion q2)
		{
			return !q1.Equals(q2);
		}

		#region IEquatable<Quaternion> Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(Quaternion other)
		{
			// Compares components exactly with ==, so values that differ by rounding are unequal.
			// A quaternion holding a NaN component never equals itself.
			return X == other.X && Y == other.Y && Z == other.Z && W == other.W;
		}

		#endregion

		#region object Overrides

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			// The type test comes before the unboxing cast, so objects of any other type return
			// false instead of throwing.
			return obj is Quaternion && Equals((Quaternion) obj);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// unchecked lets the multiply-and-add wrap on overflow instead of throwing, even in a
			// checked build.
			unchecked
			{
				int hash = 17;
				hash = hash*31 + X.GetHashCode();
				hash = hash*31 + Y.GetHashCode();
				hash = hash*31 + Z.GetHashCode();
				hash = hash*31 + W.GetHashCode();
				return hash;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override String ToString()
		{
			return string.Format("(X: {0}, Y: {1}, Z: {2}, W: {3})", X, Y, Z, W);
		}

		#endregion
	}
}
