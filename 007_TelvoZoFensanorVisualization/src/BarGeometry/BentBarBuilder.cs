/*
 * Builds one bent bar shape, as either a curve or a mesh, from a shared pattern of straights,
 * turns and twists. The shape is then lifted by half of o, and for the left side it is first
 * rotated half a turn about Z.
 */
using System;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry.Utils;
using devDept.Eyeshot.Entities;
using Vector3D = devDept.Geometry.Vector3D;
using GeometryMath;


namespace BarGeometry {

class BentBarBuilder: GeometryMathBase {

public devDept.Eyeshot.Entities.CompositeCurve CreateCurve(double a, double b,
double o, TelvoZo.Fensanor.Entities.ElementSide t, double x) {
	devDept.Eyeshot.Entities.CompositeCurve y;
	TelvoZo.Fensanor.Visualization.Geometry.Utils.BentBarCurve curve = new TelvoZo.Fensanor.Visualization.Geometry.Utils.BentBarCurve();
	curve.AddPattern(BuildPattern(a,b,o,x));
	y = curve.GenerateObject();
	// The left side is rotated by π about Z before the same o/2 lift, so both sides end at the
	// same height.
	if (t == ElementSide.Right) {
		y.Translate(0, 0, o/2);
	} else {
		y.Rotate(Math.PI, Vector3D.AxisZ);
		y.Translate(0, 0, o/2);
	}
	y.ColorMethod = colorMethodType.byParent;
	return y;
}

public devDept.Eyeshot.Entities.Mesh CreateMesh(double a, double b, double o,
TelvoZo.Fensanor.Entities.ElementSide t, double x) {
	devDept.Eyeshot.Entities.Mesh y;
	TelvoZo.Fensanor.Visualization.Geometry.Utils.BentBarMesh mesh = new TelvoZo.Fensanor.Visualization.Geometry.Utils.BentBarMesh(a);
	mesh.AddPattern(BuildPattern(a,b,o,x));
	y = mesh.GenerateObject();
	// Unlike the curve, the mesh is also shifted along X by b: toward -b on the right side, and
	// toward +b after the rotation on the left.
	if (t == ElementSide.Right) {
		y.Translate(-b, 0, o/2);
	} else {
		y.Rotate(Math.PI, Vector3D.AxisZ);
		y.Translate(b, 0, o/2);
	}
	y.ColorMethod = colorMethodType.byParent;
	return y;
}

public TelvoZo.Fensanor.Visualization.Geometry.Utils.BarPattern BuildPattern(double a, double b,
	 double o, double t) {
	
	TelvoZo.Fensanor.Visualization.Geometry.Utils.BarPattern y = new
	TelvoZo.Fensanor.Visualization.Geometry.Utils.BarPattern();
	
	// x is used as the turn radius and is also subtracted from each straight, so the straights get
	// shorter as x grows.
	double x = GeometryMathBase.ScaleByThreshold(a);
	double by = o-2*x;
	double @as = b-x;
	// The middle straight: for example, a=2 and t=1 give 20-2-2x, which is 18-2x.
	double c = 10*a-2*t-2*x;
	
	// The steps after the middle straight mirror the steps before it, so the pattern is symmetric.
	y.AddStraight(@as);
	
	y.AddTurn(Math.PI/2, x);
	
	y.AddStraight(by);
	
	y.AddTwist(Math.PI);
	
	y.AddTurn(Math.PI/2, x);
	
	y.AddStraight(c);
	
	y.AddTurn(Math.PI/2, x);
	
	y.AddStraight(by);
	
	y.AddTwist(Math.PI);
	
	y.AddTurn(Math.PI/2, x);
	
	y.AddStraight(@as);
	
	return y;
}
}

} // namespace BarGeometry
