/*
 * Builds a closed bar loop, a rectangle with rounded corners, as a curve or a mesh from one
 * pattern of four straights and four quarter turns of radius r from ScaleByThreshold(D). Each
 * builder turns the shape a quarter turn about Z, shifts it by minus half the straight length
 * along Y and by H/2 in Z, and makes it take its colour from the parent.
 */
namespace BentBarGeometry
{
    using System;
    using System.Runtime.CompilerServices;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using GeometryMath;
    using TelvoZo.Fensanor.Visualization.Geometry.Utils;

    internal class BentBarFactory : GeometryMathBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompositeCurve CreateBarCurve(double D, double L, double H)
        {
			BarPattern barPattern = this.BuildPattern(D, L, H);
			BentBarCurve curve = new BentBarCurve();
			// r and length repeat the values BuildPattern uses, so if the pattern's sizing
			// changes, this offset must change with it; the same holds in CreateMesh.
			double r = ScaleByThreshold(D);
			double length = (L - (2 * r));
			curve.AddPattern(barPattern);
            CompositeCurve barCurve = curve.GenerateObject();
			barCurve.Rotate(((System.Math.PI) / 2), Vector3D.AxisZ);
			barCurve.Translate(0, (-1d * length / 2), (H / 2));
			barCurve.ColorMethod = colorMethodType.byParent;
			return barCurve;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Mesh CreateMesh(double D, double L, double H)
        {
			BarPattern pattern = this.BuildPattern(D, L, H);
			BentBarMesh mesh = new BentBarMesh(D);
			double r = ScaleByThreshold(D);
			double length = L - (2 * r);
			mesh.AddPattern(pattern);
			Mesh barMesh = mesh.GenerateObject();
			barMesh.Rotate(((System.Math.PI) / 2), Vector3D.AxisZ);
			barMesh.Translate(0, (-1d * length / 2), H / 2);
			barMesh.ColorMethod = colorMethodType.byParent;
			return barMesh;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BarPattern BuildPattern(double D, double L, double H)
        {
			BarPattern barPattern = new BarPattern();
			// Each straight loses 2r for its two corners. For example, L=100, H=50 and r=5 give
			// straights of 90 and 40, so with the corner radii the loop spans 100 by 50.
			double r = ScaleByThreshold(D), length = L - (2 * r), width = H - (2 * r);
			barPattern.AddStraight(length);
			barPattern.AddTurn((0.5 * System.Math.PI), r);
			barPattern.AddStraight(width);
			barPattern.AddTurn((0.5 * System.Math.PI), r);
			barPattern.AddStraight(length);
			barPattern.AddTurn((0.5 * System.Math.PI), r);
			barPattern.AddStraight(width);
			barPattern.AddTurn((0.5 * System.Math.PI), r);
			return barPattern;
        }
    }

}
