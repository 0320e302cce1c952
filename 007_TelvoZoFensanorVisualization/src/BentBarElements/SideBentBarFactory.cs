/*
 * Builds a U-shaped bent bar, as either a curve or a mesh, from one shared pattern: two arms
 * joined by a straight back through two quarter turns of radius r from ScaleByThreshold(D). Both
 * builders generate the shape, place it according to the side, and make it take its colour from
 * the parent.
 */
namespace BentBarElements
{
    using System;
    using System.Runtime.CompilerServices;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using GeometryMath;
    using TelvoZo.Fensanor.Entities;
    using TelvoZo.Fensanor.Visualization.Geometry.Utils;

    internal class SideBentBarFactory : GeometryMathBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompositeCurve CreateCurveOnSide(double D, double L, double W, ElementSide Side)
        {
			CompositeCurve barCurve;
			BarPattern barPattern = this.CreateBarPattern(D, L, W);
			BentBarCurve curve = new BentBarCurve();
			curve.AddPattern(barPattern);
			barCurve = curve.GenerateObject();
			// Right shifts the shape by -L in X; every other side is first turned half a turn
			// about Z and then shifted by +L instead. Both cases lift it by W/2 in Z.
			if (Side != ElementSide.Right)
			{
				barCurve.Rotate(System.Math.PI, Vector3D.AxisZ);
				barCurve.Translate(L, 0, (W / 2));
			}
			else
			{
				barCurve.Translate((-1d * L), 0, (W / 2));
			}
			barCurve.ColorMethod = colorMethodType.byParent;
			return barCurve;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Mesh CreateBarMesh(double D, double L, double W, ElementSide Side)
        {
			Mesh barMesh;
			BarPattern pattern = this.CreateBarPattern(D, L, W);
			BentBarMesh mesh = new BentBarMesh(D);
			mesh.AddPattern(pattern);
			barMesh = mesh.GenerateObject();
			if (Side != ElementSide.Right)
			{
				barMesh.Rotate(System.Math.PI, Vector3D.AxisZ);
				barMesh.Translate(L, 0, (W / 2));
			}
			else
			{
				barMesh.Translate((-1d * L), 0, (W / 2));
			}
			barMesh.ColorMethod = colorMethodType.byParent;
			return barMesh;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BarPattern CreateBarPattern(double D, double L, double W)
        {
			BarPattern barPattern = new BarPattern();
			double r = ScaleByThreshold(D);
			// Each arm loses r and the back loses 2r so that the bends fit inside the outer size.
			// For example, L=100, W=40 and r=5 give straights of 95, 30 and 95, and 5+30+5 spans
			// W.
			double distance = L - r;
			double length = W - (2 * r);
			barPattern.AddStraight(distance);
			barPattern.AddTurn((0.5 * System.Math.PI), r);
			barPattern.AddStraight(length);
			barPattern.AddTurn((0.5 * System.Math.PI), r);
			barPattern.AddStraight(distance);
			return barPattern;
        }
    }

}
