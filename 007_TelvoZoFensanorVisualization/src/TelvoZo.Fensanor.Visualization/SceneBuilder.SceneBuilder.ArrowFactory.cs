/*
 * Builds a row of double arrows along the X axis for a linearly varying load. The span is divided
 * into equal steps about one head diameter wide, and the load is interpolated at each step. Every
 * sample yields one merged mesh of two opposite arrows sized by the scaled magnitude. The meshes
 * are produced lazily by an iterator, so each enumeration creates new meshes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace TelvoZo.Fensanor.Visualization
{
	public abstract partial class SceneBuilder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private IEnumerable<Mesh> CreateDoubleArrowEntities(double length, double loadStart, double loadEnd, double loadScale, Color color)
		{
			double currentLoadArrowLength, startPoint;
			int arrowAmount;

			// Example: with the default scale factor the head radius is 50, so a length of 1000
			// gives 10 steps of 100 and 11 sample points; a length of 50 floors to 0 and is raised
			// to 1 step.
			arrowAmount = Math.Max((int)Math.Floor(length / (this.LoadArrowHeadRadius * 2)), 1);
			currentLoadArrowLength = length / arrowAmount;

			List<Point3D> pointList = new List<Point3D>();

			startPoint = 0.0;
			for (int i = 0; i <= arrowAmount; i++)
			{
				pointList.Add(new Point3D(startPoint, 0, 0));
				startPoint += currentLoadArrowLength;
			}

			foreach (Point3D point in pointList)
			{
				Point3D arrowStart;
				Vector3D arrowDirection;
				double loadAtPoint = loadStart + point.X * ((loadEnd - loadStart) / length);
				Mesh arrow, maxArrow;
				double absLoadWithFactor;

				arrowDirection = new Vector3D(0, 0, -1);
				absLoadWithFactor = SceneBuilder.Abs(loadAtPoint * loadScale);

				arrowStart = point;
				arrowStart.Z = loadAtPoint < 0 ? 0.0 : absLoadWithFactor + this.LoadArrowHeadLength;
				arrow = (Mesh)Mesh.CreateArrow(arrowStart, arrowDirection, this.LoadArrowBaseRadius, 1 + absLoadWithFactor, this.LoadArrowHeadRadius, this.LoadArrowHeadLength, SceneBuilder.LoadArrowSlices, Mesh.natureType.RichSmooth, Mesh.edgeStyleType.None);

				arrowDirection = new Vector3D(0, 0, 1);
				maxArrow = (Mesh)Mesh.CreateArrow(arrowStart, arrowDirection, this.LoadArrowBaseRadius, 1 + absLoadWithFactor, this.LoadArrowHeadRadius, this.LoadArrowHeadLength, SceneBuilder.LoadArrowSlices, Mesh.natureType.RichSmooth, Mesh.edgeStyleType.None);
				maxArrow.Translate(0, 0, -absLoadWithFactor);

				arrow.MergeWith(maxArrow, true, true);
				arrow.LightWeight = !this.IsOptimizedForPrint;
				arrow.ColorMethod = colorMethodType.byEntity;
				arrow.Color = color;

				yield return arrow;
			}
		}
	}
}
