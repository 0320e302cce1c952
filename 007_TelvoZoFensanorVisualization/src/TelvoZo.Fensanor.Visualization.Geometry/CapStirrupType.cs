namespace TelvoZo.Fensanor.Visualization.Geometry
{
   /// <summary>
   /// Defines the type of the cap stirrup <see cref="ReinforcementParts"/>.
   /// </summary>
   /// <remarks>Precondition:  Value needs to be "Cap_Stirrup_Single_Normal", "Cap_Stirrup_Single_Swiss" , "Cap_Stirrup_Single_Tritt_F", "Cap_Stirrup"</remarks>
   public enum CapStirrupType
   {
      /// <summary>
      /// No cap stirrup
      /// </summary>
      None,

      /// <summary>
      /// Normal cap stirrup
      /// </summary>
      Normal,

      /// <summary>
      /// Swiss cap stirrup
      /// </summary>
      Swiss,

      /// <summary>
      /// Tritt F cap stirrup
      /// </summary>
      TrittF,

      /// <summary>
      /// Tritt O cap stirrup
      /// </summary>
      TrittO,
   }
}
