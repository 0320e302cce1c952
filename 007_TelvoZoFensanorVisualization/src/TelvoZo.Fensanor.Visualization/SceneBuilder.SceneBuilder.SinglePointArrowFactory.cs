/*
 * Creates one vertical arrow for a single load value, pointing down from above the origin when the
 * load is non-negative and up from the origin when negative, with a shaft of 1 plus the scaled
 * magnitude.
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
        private Mesh CreateArrowEntity(double load, double loadScale, Color color)
        {
            Mesh arrowEntity;
            Point3D startPoint;
            Vector3D directionUp;

            // No Abs is needed for the height because this branch applies only to non-negative
            // loads.
            startPoint = new Point3D(0, 0, load < 0 ? 0 : load * loadScale + this.LoadArrowHeadLength);
            directionUp = new Vector3D(0, 0, load < 0 ? 1 : -1);

            arrowEntity = (Mesh)Mesh.CreateArrow(startPoint, directionUp, this.LoadArrowBaseRadius, 1 + SceneBuilder.Abs(load) * loadScale, this.LoadArrowHeadRadius, this.LoadArrowHeadLength, SceneBuilder.LoadArrowSlices, Mesh.natureType.RichSmooth, Mesh.edgeStyleType.None);
            arrowEntity.LightWeight = !this.IsOptimizedForPrint;
            arrowEntity.ColorMethod = colorMethodType.byEntity;
            arrowEntity.Color = color;

            return arrowEntity;
        }
    }
}
