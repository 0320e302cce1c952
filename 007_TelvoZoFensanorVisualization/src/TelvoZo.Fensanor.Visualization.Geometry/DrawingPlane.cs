namespace TelvoZo.Fensanor.Visualization.Geometry
{
   /// <summary>
   /// The drawing planes
   /// </summary>
   public enum DrawingPlane
   {
      /// <summary>
      /// XY - drawing plane (Bottom / Top)
      /// </summary>
      XY,

      /// <summary>
      /// YZ - drawing plane (Front / Back)
      /// </summary>
      YZ,

      /// <summary>
      /// ZX - drawing plane (Left / Right)
      /// </summary>
      ZX
   }
}
