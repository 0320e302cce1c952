/*
 * Builds a row of single arrows along the X axis for a load that varies linearly from loadStart to
 * loadEnd over the given length. Sample points are spaced about one head diameter apart, as in the
 * double-arrow variant. Each arrow points down for a non-negative load and up for a negative one,
 * with its shaft scaled by the magnitude. Meshes are created lazily on enumeration.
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
        private IEnumerable<Mesh> CreateArrowEntities(double length, double loadStart, double loadEnd, double loadScale, Color color)
        {
            Mesh currentMesh;

            double startPoint, currentArrowLength;

            int arrowAmount;

            arrowAmount = Math.Max((int)Math.Floor(length / (this.LoadArrowHeadRadius * 2)), 1);
            currentArrowLength = length / arrowAmount;

            List<Point3D> pointList = new List<Point3D>();

            startPoint = 0;

            for (int i = 0; i <= arrowAmount; i++)
            {
                pointList.Add(new Point3D(startPoint, 0, 0));
                startPoint += currentArrowLength;
            }

            foreach (Point3D point in pointList)
            {
                Point3D arrowStart;
                Vector3D arrowDirection;
                double loadAtPoint = loadStart + point.X * ((loadEnd - loadStart) / length);
                double currentLoadArrowLength = SceneBuilder.Abs(loadAtPoint * loadScale);

                arrowStart = point;
                // A non-negative load starts above the axis at shaft plus head height and points
                // down; a negative load starts at Z = 0 and points up. The extra 1 keeps the shaft
                // length positive at zero load.
                arrowStart.Z = loadAtPoint < 0 ? 0 : currentLoadArrowLength + this.LoadArrowHeadLength;
                arrowDirection = new Vector3D(0, 0, loadAtPoint < 0 ? 1 : -1);
                currentMesh = (Mesh)Mesh.CreateArrow(arrowStart, arrowDirection, this.LoadArrowBaseRadius, 1 + currentLoadArrowLength, this.LoadArrowHeadRadius, this.LoadArrowHeadLength, SceneBuilder.LoadArrowSlices, Mesh.natureType.RichSmooth, Mesh.edgeStyleType.None);
                currentMesh.LightWeight = !this.IsOptimizedForPrint;
                currentMesh.ColorMethod = colorMethodType.byEntity;
                currentMesh.Color = color;
                yield return currentMesh;
            }
        }
    }
}
