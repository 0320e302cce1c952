/*
 * Creates one merged mesh of two opposite vertical arrows for a single load value. Both start at
 * the same point, at Z = 0 for a negative load or at scaled magnitude plus head length otherwise.
 * The first points down; the second points up and is then shifted down by the scaled magnitude.
 * MergeWith folds the second into the first.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace TelvoZo.Fensanor.Visualization
{
    public abstract partial class SceneBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Mesh CreateDoubleArrowEntity(double load, double loadScale, Color color)
        {
            Mesh arrow, maxArrow;

            Point3D startPoint;
            Vector3D startPointDirection;
            double currentArrowLength;

            currentArrowLength = SceneBuilder.Abs(load * loadScale);

            startPoint = new Point3D(0, 0, load < 0 ? 0 : currentArrowLength + this.LoadArrowHeadLength);
            startPointDirection = new Vector3D(0, 0, -1);
            
            arrow = (Mesh)Mesh.CreateArrow(startPoint, startPointDirection, this.LoadArrowBaseRadius, 1 + currentArrowLength, this.LoadArrowHeadRadius, this.LoadArrowHeadLength, SceneBuilder.LoadArrowSlices, Mesh.natureType.RichSmooth, Mesh.edgeStyleType.None);

            startPointDirection = new Vector3D(0, 0, 1);
            maxArrow = (Mesh)Mesh.CreateArrow(startPoint, startPointDirection, this.LoadArrowBaseRadius, 1 + currentArrowLength, this.LoadArrowHeadRadius, this.LoadArrowHeadLength, SceneBuilder.LoadArrowSlices, Mesh.natureType.RichSmooth, Mesh.edgeStyleType.None);

            // Example: a load of 20 at scale 14 gives a shaft of 281 and moves the upward arrow
            // down by 280.
            maxArrow.Translate(0, 0, -currentArrowLength);

            arrow.MergeWith(maxArrow, true, true);
            arrow.LightWeight = !this.IsOptimizedForPrint;
            arrow.ColorMethod = colorMethodType.byEntity;
            arrow.Color = color;

            return arrow;
        }
    }
}
