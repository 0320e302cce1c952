using torronia.Toolkit.Geometry;
using System;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Visualization.Geometry.Utils
{
    /// <summary>
    /// Utilities class for geometric functions.
    /// </summary>
    public static class GeometryUtils
    {
		/// <summary>
		///  Determines the end tangent of an arc. Exactly one of the tangents of the circle defined by center and circlePosition will coincide with that orientation.
		/// </summary>
		/// <param name="center">Center of circle to determine arc end tangent for.</param>
		/// <param name="startPosition">Singular point on circle describing arc start.</param>
		/// <param name="endPosition">Singular point on circle describing arc end.</param>
		/// <param name="useLongArc"><c>True</c>, if long arc is desired, <c>false</c> otherwise.</param>
		///  <returns>The tangent of the circle defined by center and circlePosition at the end of the arc defined by startPosition and endPosition.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3d ArcEndTangent(Vector3d center, Vector3d startPosition, Vector3d endPosition, bool useLongArc = false)
        {
			// Both radius vectors are taken relative to the center, so the arc may lie anywhere
			// and in any plane.
			Vector3d correctCirclePosition = Subtract(startPosition, center);
			Vector3d givenCirclePosition = Subtract(endPosition, center);
			// The cross product is the normal of the arc plane, and its sign sets the turning
			// direction from start to end.
			Vector3d axisOfRotation = Cross(correctCirclePosition, givenCirclePosition);
			// Collinear radius vectors give a zero normal, so the arc is assumed to turn about +Z
			// in the XY plane.
			if (axisOfRotation.AlmostEquals(new Vector3d(0, 0, 0), 0.0001))
				axisOfRotation = new Vector3d(0, 0, 1);
			// Reversing the normal reverses the direction of travel, which makes the tangent point
			// the other way.
			if (useLongArc)
				axisOfRotation = Scale(axisOfRotation, -1);
			// Example: center (0,0,0), start (1,0,0), end (0,1,0) gives normal (0,0,1) and tangent
			// (-1,0,0).
			return Normalize(Cross(axisOfRotation, givenCirclePosition));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static internal Vector3d Subtract(Vector3d a, Vector3d b) { return a - b; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		static internal Vector3d Cross(Vector3d a, Vector3d b) { return Vector3d.CrossProduct(a, b); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		static internal Vector3d Scale(Vector3d a, double b) { return a * b; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		static internal Vector3d Normalize(Vector3d a) { return Vector3d.Normalize(a); }
	};
}
