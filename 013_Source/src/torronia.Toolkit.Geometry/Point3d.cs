using System;

namespace torronia.Toolkit.Geometry
{
	/// <summary> A point in three-dimensional space.</summary>
	[Serializable]
	public struct Point3d : IEquatable<Point3d>
	{
		private readonly double _x;
		private readonly double _y;
		private readonly double _z;

		public Point3d(double x, double y, double z)
		{
			_x = x;
			_y = y;
			_z = z;
		}

		public static Point3d Undefined
		{
			get { return new Point3d(double.NaN, double.NaN, double.NaN); }
		}

		public double X { get { return _x; } }
		public double Y { get { return _y; } }
		public double Z { get { return _z; } }

		public static Vector3d operator -(Point3d p1, Point3d p2)
		{
			return new Vector3d(p1._x - p2._x, p1._y - p2._y, p1._z - p2._z);
		}

		public static bool operator ==(Point3d p1, Point3d p2)
		{
			return p1.Equals(p2);
		}

		public static bool operator !=(Point3d p1, Point3d p2)
		{
			return !p1.Equals(p2);
		}

		public bool Equals(Point3d other)
		{
			return _x.Equals(other._x) && _y.Equals(other._y) && _z.Equals(other._z);
		}

		public override bool Equals(object obj)
		{
			return obj is Point3d && Equals((Point3d)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				return ((_x.GetHashCode() * 31) + _y.GetHashCode()) * 31 + _z.GetHashCode();
			}
		}
	}
}
