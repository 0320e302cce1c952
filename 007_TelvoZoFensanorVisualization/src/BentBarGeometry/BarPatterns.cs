namespace BentBarGeometry
{
    using Entities = devDept.Eyeshot.Entities;
    using Geometry = devDept.Geometry;
    using Utils = TelvoZo.Fensanor.Visualization.Geometry.Utils;

    /// <summary>
    /// Provides methods to help to create a reinforcement bar
    /// </summary>
    internal class BentBarFactory : BentBarFactoryBase
    {
        /// <summary>
        /// Creates a <see cref="Entities.CompositeCurve"/> with a stirrup shape
        /// </summary>
        /// <param name="diameter">Rebar diameter</param>
        /// <param name="width">Element width</param>
        /// <param name="height">Element height</param>
        /// <returns>CompositeCurve</returns>
        public Entities.CompositeCurve CreateBentCurve(double diameter, double width, double height)
        {
            // The straight lengths built here are the element width and height minus two bend
            // radii. Example: width 300 and radius 20 give 260, and each quarter turn adds 20 on
            // either side, so the span is back to 300.
            var barPattern = new Utils.BentBarCurve();

            double radius = BentBarFactoryBase.RoundedRadiusRebar(diameter);
            double distance = width - (2 * radius);

            barPattern.AddPattern(this.BuildBarPattern(diameter, width, height));

            var result = barPattern.GenerateObject();
            // Rotation comes before translation, so the offset is applied along the world axes
            // after the loop has been turned. Swapping the two calls would move the bar elsewhere.
            result.Rotate(System.Math.PI / 2, Geometry.Vector3D.AxisZ);
            // distance equals widthBentBar in BuildBarPattern, so the shift is half the straight
            // width in Y and half the element height in Z.
            result.Translate(0, -distance / 2, height / 2);

            // Takes its color from the block reference that places it.
            result.ColorMethod = Entities.colorMethodType.byParent;
            return result;
        }

        /// <summary>
        /// Creates a <see cref="Entities.Mesh"/> with a stirrup shape
        /// </summary>
        /// <param name="diameter">Rebar diameter</param>
        /// <param name="width">Element width</param>
        /// <param name="height">Element height</param>
        /// <returns>Mesh</returns>
        public Entities.Mesh CreateBentMesh(double diameter, double width, double height)
        {
            var barPattern = new Utils.BentBarMesh(diameter);

            double radius = BentBarFactoryBase.RoundedRadiusRebar(diameter);
            double distance = width - (2 * radius);

            barPattern.AddPattern(this.BuildBarPattern(diameter, width, height));

            var result = barPattern.GenerateObject();
            result.Rotate(System.Math.PI / 2, Geometry.Vector3D.AxisZ);
            result.Translate(0, -distance / 2, height / 2);

            result.ColorMethod = Entities.colorMethodType.byParent;
            return result;
        }

        #region Bar patterns

        /// <summary>
        /// Create a stirrup shape bar pattern
        /// </summary>
        /// <param name="diameter">Rebar diameter</param>
        /// <param name="width">Element width</param>
        /// <param name="height">Element height</param>
        /// <returns>Bar pattern</returns>
        public Utils.BarPattern BuildBarPattern(double diameter, double width, double height)
        {
            var result = new Utils.BarPattern();
            double radius = BentBarFactoryBase.RoundedRadiusRebar(diameter);
            double widthBentBar = width - (2 * radius);
            double heightBentBar = height - (2 * radius);

            // Four straights, each followed by a quarter turn, add up to a full turn of 2π, so the
            // path ends where it started and closes the stirrup.
            result.AddStraight(widthBentBar)
              .AddTurn(System.Math.PI / 2, radius)
              .AddStraight(heightBentBar)
              .AddTurn(System.Math.PI / 2, radius)
              .AddStraight(widthBentBar)
              .AddTurn(System.Math.PI / 2, radius)
              .AddStraight(heightBentBar)
              .AddTurn(System.Math.PI / 2, radius);

            return result;
        }
          #endregion
    }
}
