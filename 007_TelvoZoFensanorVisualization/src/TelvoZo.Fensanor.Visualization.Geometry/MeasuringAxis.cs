namespace TelvoZo.Fensanor.Visualization.Geometry
{
   /// <summary>
   /// The measuring axes
   /// </summary>
   public enum MeasuringAxis
   {
      /// <summary>
      /// The direct measurement up to 3D point.
      /// </summary>
      Direct,

      /// <summary>
      /// X - axis
      /// </summary>
      X,

      /// <summary>
      /// Y - axis
      /// </summary>
      Y,

      /// <summary>
      /// Z - axis.
      /// </summary>
      Z
   }
}
