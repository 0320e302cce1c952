/*
 * Builds dimension lines for a reinforcement part in a chosen drawing plane, with each label drawn
 * as a separate Text entity, and then spreads out labels that sit too close together.
 * PlaceDimensionTexts writes text offsets and height onto the reinforcement, takes its dimension
 * lines, moves them by GetPlacementTransform and stores a cloned dimension with its detached text
 * in labelPairs. GetLabelEntities resolves overlaps across the stored pairs and yields each
 * dimension followed by its text. ResetLabelPairs starts a fresh, empty list, dropping labels from
 * an earlier build, and the text scale feeds both label height and label offsets.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using devDept.Eyeshot.Entities;
using devDept.Geometry;

using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;

namespace hteM2M9GiC0RnG7uPl
{
	internal class DimensionLabelBuilder : ReinforcementBuilderBase
	{
		public double GetTextScale()
		{
			return this.textScale;
		}

		public void SetTextScale(double value)
		{
			this.textScale = value;
			return;
		}

		/// <summary>
		/// Checks every ordered pair, so each overlapping pair is tested twice. When a pair
		/// overlaps, the label whose dimension has the larger Distance is moved, or the second one
		/// when the first is not larger. Only the moved labels are passed to the recursive call, so
		/// later passes test moved labels against each other. Recursion stops once a pass moves
		/// nothing.
		/// </summary>
		public static void ResolveOverlaps(LinkedList<Tuple<LinearDim, Text>> pairs)
		{
			LinkedList<Tuple<LinearDim, Text>> linkedList = new LinkedList<Tuple<LinearDim, Text>>();
			foreach (Tuple<LinearDim, Text> text in pairs)
			{
				foreach (Tuple<LinearDim, Text> valueTuple in pairs)
				{
					// The != test compares references, so a label is never tested against itself.
					bool flag = text != valueTuple && DimensionLabelBuilder.LabelsOverlap(text, valueTuple);
					if (flag)
					{
						bool flag2 = text.Item1.Distance > valueTuple.Item1.Distance;
						if (flag2)
						{
							DimensionLabelBuilder.ShiftLabel(text);
							linkedList.AddLast(text);
						}
						else
						{
							DimensionLabelBuilder.ShiftLabel(valueTuple);
							linkedList.AddLast(valueTuple);
						}
					}
				}
			}
			bool flag3 = linkedList.Count > 0;
			if (flag3)
			{
				DimensionLabelBuilder.ResolveOverlaps(linkedList);
			}
		}

		public void ResetLabelPairs()
		{
			this.labelPairs = new LinkedList<Tuple<LinearDim, Text>>();
		}

		/// <summary>
		/// Starts from identity and composes steps in order. The first step shifts along Z by minus
		/// the Y of the first element position, and First throws if that sequence is empty.
		/// </summary>
		protected Transformation GetPlacementTransform(ReinforcementDefinition definition, DrawingPlane plane)
		{
			Transformation transformation = new Identity();
			if (z5AQllDYER(DimensionLabelBuilder.GetReinforcementType(definition)) || btqQ1688tO(DimensionLabelBuilder.GetReinforcementType(definition)))
			{
				transformation = (Transformation)DimensionLabelBuilder.MultiplyTransforms(new Translation(0.0, 0.0, -DimensionLabelBuilder.GetElementY(S6bqKSdBoS().First<ElementPosition>())), transformation);
			}
			if (hRhtqoZyI7() == InstallationType.EnergoDomen && Ra9q4NvM3A() == ElemSideInstallType.Horizontal)
			{
				// Turns the label 90 degrees about X, then shifts it along Y by half of the
				// XNlqe2jcmH value; IPE parts get an extra half turn about X.
				transformation = (Transformation)DimensionLabelBuilder.MultiplyTransforms(DimensionLabelBuilder.MultiplyTransforms(transformation, new Rotation(1.5707963267948966, (Vector3D)DimensionLabelBuilder.GetAxisX())), new Translation(0.0, -XNlqe2jcmH() / 2.0, 0.0));
				if (DimensionLabelBuilder.GetReinforcementType(definition) == ReinforcementType.IPE)
				{
					transformation = (Transformation)DimensionLabelBuilder.MultiplyTransforms(transformation, new Rotation(3.141592653589793, (Vector3D)DimensionLabelBuilder.GetAxisX()));
				}
			}
			return transformation;
		}

		/// <summary>
		/// Each axis offset starts at offset and gets plane-specific additions. ExtLineOffset is
		/// length minus offset, e.g. length 10 and offset 2 give 8.
		/// </summary>
		public void PlaceDimensionTexts(ReinforcementDefinition definition, DrawingPlane plane, double offset = 0.0, double length = 0.0, bool reserved = false)
		{
			DrawingPlane drawingPlane = plane;
			ReinforcementBase reinforcement = mYnQhqqyQe(definition);
			double offsetX = offset;
			double offsetY = offset;
			double offsetZ = offset;
			// XY and ZX trade places here, matching the 90 degree turn about X that
			// GetPlacementTransform applies in the same case.
			if (hRhtqoZyI7() == InstallationType.EnergoDomen && Ra9q4NvM3A() == ElemSideInstallType.Horizontal)
			{
				if (drawingPlane == DrawingPlane.XY)
				{
					drawingPlane = DrawingPlane.ZX;
				}
				else if (drawingPlane == DrawingPlane.ZX)
				{
					drawingPlane = DrawingPlane.XY;
				}
			}
			switch (drawingPlane)
			{
			case DrawingPlane.XY:
				offsetX += ks1qGKOfXx() / 2.0;
				offsetY += H0kqP0exyj();
				break;
			case DrawingPlane.YZ:
				offsetY += aT2tLAYvnK() / 2.0;
				offsetZ += ks1qGKOfXx() / 2.0;
				break;
			case DrawingPlane.ZX:
				offsetX += aT2tLAYvnK();
				offsetZ += H0kqP0exyj();
				break;
			}
			DimensionLabelBuilder.SetTextOffsetX(reinforcement, offsetX);
			DimensionLabelBuilder.SetTextOffsetY(reinforcement, offsetY);
			DimensionLabelBuilder.SetTextOffsetZ(reinforcement, offsetZ);
			DimensionLabelBuilder.SetTextHeight(reinforcement, this.GetTextScale());
			DimensionLabelBuilder.SetExtLineOffset(reinforcement, length - offset);
			IEnumerator<LinearDim> enumerator = reinforcement.GetDimensionLines(drawingPlane, DimensionLabelBuilder.GetTextHeight(reinforcement)).GetEnumerator();
			try
			{
				while (DimensionLabelBuilder.MoveEnumerator(enumerator))
				{
					LinearDim linearDim = enumerator.Current;
					// Null dimension lines are skipped and produce no label.
					if (linearDim == null)
					{
						continue;
					}
					DimensionLabelBuilder.TransformEntity(linearDim, this.GetPlacementTransform(definition, drawingPlane));
					this.labelPairs.AddLast(this.CreateLabel(linearDim));
				}
			}
			finally
			{
				// The enumerator is disposed in finally, so it is released even if transforming or
				// labeling throws.
				if (enumerator != null)
				{
					DimensionLabelBuilder.DisposeEnumerator(enumerator);
				}
			}
		}

		/// <summary>
		/// Runs lazily: overlap resolution happens only when enumeration starts, and each new
		/// enumeration runs it again on the already moved labels.
		/// </summary>
		public IEnumerable<Entity> GetLabelEntities()
		{
			DimensionLabelBuilder.ResolveOverlaps(this.labelPairs);
			foreach (Tuple<LinearDim, Text> pair in this.labelPairs)
			{
				yield return pair.Item1;
				yield return pair.Item2;
			}
		}

		/// <summary>
		/// Moves the dimension line position and its text together by 2.5 times the text height
		/// along the label direction, e.g. height 2 gives a 5 unit step.
		/// </summary>
		private static void ShiftLabel(Tuple<LinearDim, Text> pair)
		{
			Translation translation = new Translation(DimensionLabelBuilder.GetLabelDirection(pair.Item1) * pair.Item2.Height * 2.5);
			pair.Item1.DimLinePosition.TransformBy(translation);
			pair.Item2.TransformBy(translation);
		}

		/// <summary>
		/// Adds the vectors from the dimension line position to both extension line points,
		/// normalizes the sum and negates it. Example: position (0,5,0) with ends (-3,0,0) and
		/// (3,0,0) gives (-3,-5,0)+(3,-5,0)=(0,-10,0), which becomes (0,1,0), pointing away from
		/// the measured points.
		/// </summary>
		private static Vector3D GetLabelDirection(LinearDim dimension)
		{
			Vector3D vector3D = new Vector3D((Point3D)DimensionLabelBuilder.GetDimLinePosition(dimension), (Point3D)DimensionLabelBuilder.GetExtLine1(dimension));
			Vector3D vector3D2 = new Vector3D((Point3D)DimensionLabelBuilder.GetDimLinePosition(dimension), (Point3D)DimensionLabelBuilder.GetExtLine2(dimension));
			Vector3D vector3D3 = (Vector3D)DimensionLabelBuilder.AddVectors(vector3D, vector3D2);
			DimensionLabelBuilder.NormalizeVector(vector3D3);
			return (Vector3D)DimensionLabelBuilder.ScaleVector(vector3D3, -1.0);
		}

		/// <summary>
		/// Overlap means the two dimension line positions are closer than the first label's text
		/// height, e.g. height 2.5 with positions 2 apart counts as overlapping.
		/// </summary>
		private static bool LabelsOverlap(Tuple<LinearDim, Text> first, Tuple<LinearDim, Text> second)
		{
			return first.Item1.DimLinePosition.DistanceTo(second.Item1.DimLinePosition) < first.Item2.Height;
		}

		/// <summary>
		/// MainEdge and Casing map to X, the plate, IPE, Belt and Holders types map to Y,
		/// Hydraularms maps to Z, and any other type maps to Direct.
		/// </summary>
		private MeasuringAxis GetMeasuringAxis(ReinforcementType type)
		{
			switch (type)
			{
			case ReinforcementType.MainEdge:
			case ReinforcementType.Casing:
				return MeasuringAxis.X;
			case ReinforcementType.EndPlate:
			case ReinforcementType.MiddlePlate:
			case ReinforcementType.Plate:
			case ReinforcementType.IPE:
			case ReinforcementType.Belt:
			case ReinforcementType.Holders:
				return MeasuringAxis.Y;
			case ReinforcementType.Hydraularms:
				return MeasuringAxis.Z;
			default:
				return MeasuringAxis.Direct;
			}
		}

		/// <summary>
		/// The plane normal is compared with exact vector equality against plus or minus X for
		/// EnergoDomen, or plus or minus Y for the other two named installations. Any other
		/// installation type never flips.
		/// </summary>
		private bool ShouldFlipText(Plane plane)
		{
			switch (hRhtqoZyI7())
			{
			case InstallationType.EnergoDomen:
				return DimensionLabelBuilder.VectorsEqual(DimensionLabelBuilder.GetPlaneNormal(plane), DimensionLabelBuilder.GetAxisX())
					|| DimensionLabelBuilder.VectorsEqual(DimensionLabelBuilder.GetPlaneNormal(plane), DimensionLabelBuilder.ScaleVectorBy(-1.0, DimensionLabelBuilder.GetAxisX()));
			case InstallationType.MagnetikLHCb:
			case InstallationType.Installation:
				return DimensionLabelBuilder.VectorsEqual(DimensionLabelBuilder.GetPlaneNormal(plane), DimensionLabelBuilder.GetAxisY())
					|| DimensionLabelBuilder.VectorsEqual(DimensionLabelBuilder.GetPlaneNormal(plane), DimensionLabelBuilder.ScaleVectorBy(-1.0, DimensionLabelBuilder.GetAxisY()));
			default:
				return false;
			}
		}

		private Tuple<LinearDim, Text> CreateLabel(LinearDim dimension)
		{
			// The clone is changed while the incoming dimension stays as it is; only its Billboard
			// setting is read later.
			LinearDim linearDim = (LinearDim)dimension.Clone();
			Text text = new Text(new Plane(Point3D.Origin, dimension.Plane.AxisX, dimension.Plane.AxisY), (string)linearDim.TextOverride.Clone(), this.GetTextScale());
			Vector3D vector3D = DimensionLabelBuilder.GetLabelDirection(linearDim);
			bool flag = this.ShouldFlipText(linearDim.Plane);
			if (flag)
			{
				// Rotation happens while the text is still at the origin, so it turns in place
				// before being moved to the dimension line.
				text.Rotate(3.141592653589793, vector3D);
			}
			text.Alignment = Text.alignmentType.BottomCenter;
			text.Translate(new Vector3D(Point3D.Origin, linearDim.DimLinePosition));
			// A single space replaces the dimension's own text, so only the separate Text entity
			// shows the value.
			linearDim.TextOverride = " ";
			// Text whose direction has positive X, negative Y or negative Z is pushed 1.6 text
			// scales out, otherwise 0.6, e.g. scale 2 gives 3.2 or 1.2.
			bool flag2 = vector3D.X > 0.0 || vector3D.Y < 0.0 || vector3D.Z < 0.0;
			bool flag3 = flag2;
			if (flag3)
			{
				text.Translate(vector3D * 1.6 * this.GetTextScale());
			}
			else
			{
				text.Translate(vector3D * 0.6 * this.GetTextScale());
			}
			text.Billboard = dimension.Billboard;
			return new Tuple<LinearDim, Text>(linearDim, text);
		}

		/// <summary>
		/// These static helpers each cast their object arguments to the stated Eyeshot or project
		/// type and perform one property access or operator; a wrong type throws
		/// InvalidCastException.
		/// </summary>
		internal static ReinforcementType GetReinforcementType(object a)
		{
			return ((ReinforcementDefinition)a).ReinforcementType;
		}

		internal static double GetElementY(object a)
		{
			return ((ElementPosition)a).Y;
		}

		internal static object MultiplyTransforms(object a, object b)
		{
			return (Transformation)a * (Transformation)b;
		}

		internal static object GetAxisX()
		{
			return Vector3D.AxisX;
		}

		internal static void SetTextOffsetX(object a, double value)
		{
			((ReinforcementBase)a).TextOffsetX = value;
		}

		internal static void SetTextOffsetY(object a, double value)
		{
			((ReinforcementBase)a).TextOffsetY = value;
		}

		internal static void SetTextOffsetZ(object a, double value)
		{
			((ReinforcementBase)a).TextOffsetZ = value;
		}

		internal static void SetTextHeight(object a, double value)
		{
			((ReinforcementBase)a).TextHeight = value;
		}

		internal static void SetExtLineOffset(object a, double value)
		{
			((ReinforcementBase)a).ExtLineOffset = value;
		}

		internal static double GetTextHeight(object a)
		{
			return ((ReinforcementBase)a).TextHeight;
		}

		internal static void TransformEntity(object a, object b)
		{
			((Entity)a).TransformBy((Transformation)b);
		}

		internal static bool MoveEnumerator(object a)
		{
			return ((IEnumerator<LinearDim>)a).MoveNext();
		}

		internal static void DisposeEnumerator(object a)
		{
			((IDisposable)a).Dispose();
		}

		internal static object GetDimLinePosition(object a)
		{
			return ((Dimension)a).DimLinePosition;
		}

		internal static object GetExtLine1(object a)
		{
			return ((LinearDim)a).ExtLine1;
		}

		internal static object GetExtLine2(object a)
		{
			return ((LinearDim)a).ExtLine2;
		}

		internal static object AddVectors(object a, object b)
		{
			return (Vector3D)a + (Vector3D)b;
		}

		internal static bool NormalizeVector(object a)
		{
			return ((Vector3D)a).Normalize();
		}

		internal static object ScaleVector(object a, double b)
		{
			return (Vector3D)a * b;
		}

		internal static object GetPlaneNormal(object a)
		{
			return ((Plane)a).AxisZ;
		}

		internal static bool VectorsEqual(object a, object b)
		{
			return (Vector3D)a == (Vector3D)b;
		}

		internal static object ScaleVectorBy(double a, object b)
		{
			return a * (Vector3D)b;
		}

		internal static object GetAxisY()
		{
			return Vector3D.AxisY;
		}

		/// <summary>
		/// Holds dimension and label pairs in placement order; ResolveOverlaps moves the entities
		/// inside it in place.
		/// </summary>
		private LinkedList<Tuple<LinearDim, Text>> labelPairs;

		/// <summary>
		/// Used as the Text height in CreateLabel and as TextHeight on each reinforcement.
		/// </summary>
		private double textScale;
	}
}
