using System;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Geometry
{
	[Serializable]
	public class Rotation3d
	{
		private readonly Quaternion _q;

		/// <summary>
		/// All rotations in 3d are defined in Euler space.
		/// Important note:  the angles are specified in this order,
		/// Yaw - Pitch - Roll, not Roll - Pitch - Yaw!
		/// </summary>
		/// <param name="yaw"></param>
		/// <param name="pitch"></param>
		/// <param name="roll"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rotation3d(double yaw, double pitch, double roll)
		{
			// Angles are in radians and halved because a quaternion encodes half the rotation
			// angle. Yaw π with zero pitch and roll gives (0,0,1,0), a half turn about Z. The
			// result has unit length up to rounding.
			double c1 = Math.Cos(yaw*0.5);
			double s1 = Math.Sin(yaw*0.5);
			double c2 = Math.Cos(pitch*0.5);
			double s2 = Math.Sin(pitch*0.5);
			double c3 = Math.Cos(roll*0.5);
			double s3 = Math.Sin(roll*0.5);

			this._q = new Quaternion(s3*c2*c1 - c3*s2*s1,
			                         c3*s2*c1 + s3*c2*s1,
			                         c3*c2*s1 - s3*s2*c1,
			                         c3*c2*c1 + s3*s2*s1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rotation3d(Vector3d rotationAxis, double angle)
		{
			// The axis is normalized so the quaternion has unit length. Axis (0,0,2) with angle
			// π/2 gives about (0,0,0.7071,0.7071).
			Vector3d axis = Vector3d.Normalize(rotationAxis);
			double s = Math.Sin(angle/2);
			this._q = new Quaternion(axis.X*s, axis.Y*s, axis.Z*s, Math.Cos(angle/2));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rotation3d(Rotation3d rotation)
		{
			this._q = rotation._q;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Rotation3d(Quaternion quaternion)
		{
			this._q = quaternion;
		}

		#region Public Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rotation3d GetInverseRotation()
		{
			// Inverse rather than Conjugate keeps this correct for the non-unit quaternions the
			// protected constructor accepts.
			return new Rotation3d(Quaternion.Inverse(this._q));
		}

		/// <summary>
		/// Returns a rotation equivalent to applying no rotation.
		/// </summary>
		public static Rotation3d Identity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new Rotation3d(new Quaternion(0, 0, 0, 1)); }
		}

		#endregion

		#region Operators

		/// <summary>
		/// Returns the result of rotating a 3d point.
		/// </summary>
		/// <param name="rotation"></param>
		/// <param name="point"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Point3d operator *(Rotation3d rotation, Point3d point)
		{
			var pointAsQuaternion = new Quaternion(point.X, point.Y, point.Z, 0);
			// q·p·conj(q) is a pure rotation only when _q has unit length; otherwise the point is
			// also scaled by LengthSquared. The W of the result is dropped.
			Quaternion result = rotation._q*pointAsQuaternion*Quaternion.Conjugate(rotation._q);
			return new Point3d(result.X, result.Y, result.Z);
		}

		/// <summary>
		/// Returns the result of rotating a 3d vector.
		/// </summary>
		/// <param name="rotation"></param>
		/// <param name="vector"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Vector3d operator *(Rotation3d rotation, Vector3d vector)
		{
			var vectorAsQuaternion = new Quaternion(vector.X, vector.Y, vector.Z, 0);
			Quaternion result = rotation._q*vectorAsQuaternion*Quaternion.Conjugate(rotation._q);
			return new Vector3d(result.X, result.Y, result.Z);
		}

		#endregion
	}
}
