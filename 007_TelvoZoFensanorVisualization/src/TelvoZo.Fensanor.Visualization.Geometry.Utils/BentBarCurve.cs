using System;
using TelvoZo.Fensanor.Visualization.Geometry.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Visualization.Geometry.Utils
{
	//------------------------------------------------------------------------------------
	/// <summary>
	/// A bended bar for strake purposes implemented as a composite curve. The sweep operation will result in a
	/// properly oriented strake bar.
	/// </summary>
	public class BentBarCurve : BentBarBase<devDept.Eyeshot.Entities.CompositeCurve, devDept.Geometry.Vector3D>
	{
		private devDept.Geometry.Plane _currentPlane;
		private LinkedList<devDept.Eyeshot.Entities.ICurve> _curveElements;

		//------------------------------------------------------------------------------ 
		/// <summary>
		/// Adds a straight element of length l along the approach along the parts tangent
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BentBarBase<devDept.Eyeshot.Entities.CompositeCurve, devDept.Geometry.Vector3D> AddStraight(double length)
		{
			if (!(length > 0)) return this;

			var start = GetCurrentPosition();
			var end = length * GetCurrentTangent() + start;

			_curveElements.AddLast(new devDept.Eyeshot.Entities.Line(new devDept.Geometry.Point3D(start.ToArray()), new devDept.Geometry.Point3D(end.ToArray())));
			BarLength += length;
			_currentPlane.Translate(length * GetCurrentTangent());

			return this;
		}
		//------------------------------------------------------------------------------ 
		/// <summary>
		/// Adds an arc turn around to this bent shape
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BentBarBase<devDept.Eyeshot.Entities.CompositeCurve, devDept.Geometry.Vector3D> AddTurn(double angle, double radius)
		{
			if (!(Math.Abs(angle) > 0)) return this;

			BarLength += Math.Abs(radius * angle);

			var newEl = new devDept.Eyeshot.Entities.Arc(GetCurrentShear(), _currentPlane.AxisZ * -radius + _currentPlane.Origin, radius, angle);
			_curveElements.AddLast(newEl);

			// rotate the current plane

			// 1) translate the origin to Point3D.Origin
			var tOrigin = _currentPlane.Origin.Clone() as devDept.Geometry.Point3D;
			_currentPlane.Translate(new devDept.Geometry.Vector3D(tOrigin, devDept.Geometry.Point3D.Origin));
			_currentPlane.Rotate(angle, _currentPlane.AxisY);
			_currentPlane.Translate(new devDept.Geometry.Vector3D(devDept.Geometry.Point3D.Origin, tOrigin));

			// caculate the inner bending distance
			var x = radius * Math.Sin(angle);
			var z = radius - radius * Math.Cos(angle);

			// 4) translate the origin along the rotated x-axes to the new end of the element
			_currentPlane.Translate(_currentPlane.AxisX * x + _currentPlane.AxisZ * z);

			return this;
		}
		//------------------------------------------------------------------------------ 
		/// <summary>
		/// Twists the current working plane angle degree count out of the current plane
		/// </summary>
		/// <param name="angle"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BentBarBase<devDept.Eyeshot.Entities.CompositeCurve, devDept.Geometry.Vector3D> AddTwist(double angle)
		{
			// 1) translate the origin to Point3D.Origin
			var tOrigin = _currentPlane.Origin.Clone() as devDept.Geometry.Point3D;
			_currentPlane.Translate(new devDept.Geometry.Vector3D(_currentPlane.Origin, devDept.Geometry.Point3D.Origin));
			_currentPlane.Rotate(angle, _currentPlane.AxisX);
			_currentPlane.Translate(new devDept.Geometry.Vector3D(devDept.Geometry.Point3D.Origin, tOrigin));

			return this;
		}

		//------------------------------------------------------------------------------ 
		/// <summary>
		/// Generates the composite curve that can be returned
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override devDept.Eyeshot.Entities.CompositeCurve GenerateObject()
		{
			if (_curveElements.Any())
			{
				return new devDept.Eyeshot.Entities.CompositeCurve(_curveElements);
			}
			return null;
		}
		//------------------------------------------------------------------------------ 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override devDept.Geometry.Vector3D GetCurrentNormal()
		{
			return _currentPlane.AxisZ.Clone() as devDept.Geometry.Vector3D;
		}
		//------------------------------------------------------------------------------ 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override devDept.Geometry.Vector3D GetCurrentPosition()
		{
			return new devDept.Geometry.Vector3D(devDept.Geometry.Point3D.Origin, _currentPlane.Origin);
		}
		//------------------------------------------------------------------------------ 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override devDept.Geometry.Vector3D GetCurrentTangent()
		{
			return _currentPlane.AxisX.Clone() as devDept.Geometry.Vector3D;
		}
		//------------------------------------------------------------------------------ 
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override devDept.Geometry.Vector3D ToExternal(torronia.Toolkit.Geometry.Vector3d vector)
		{
			return new devDept.Geometry.Vector3D(vector.X, vector.Y, vector.Z);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override torronia.Toolkit.Geometry.Vector3d ToInternal(devDept.Geometry.Vector3D vector)
		{
			return new torronia.Toolkit.Geometry.Vector3d(vector.X, vector.Y, vector.Z);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private devDept.Geometry.Plane GetCurrentShear()
		{
			return new devDept.Geometry.Plane(_currentPlane.Origin, _currentPlane.AxisX, _currentPlane.AxisZ);
		}

		//------------------------------------------------------------------------------ 
		/// <summary>
		/// Default Constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BentBarCurve()
		{
			_currentPlane = devDept.Geometry.Plane.XY;
			_curveElements = new LinkedList<devDept.Eyeshot.Entities.ICurve>();
		}
	}
}
