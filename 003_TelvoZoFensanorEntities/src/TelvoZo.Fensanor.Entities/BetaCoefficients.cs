/*
 * Holds two beta weights and a flag, fixed at construction; GetBetaCoefficients in
 * WallToFaceOfWallPosition builds one to split a joint between neighbouring supports.
 */
namespace TelvoZo.Fensanor.Entities
{
    public struct BetaCoefficients
    {
        #region Свойства
        public double Beta1 { get; private set; }
        public double Beta2 { get; private set; }
        public bool IsDirectlySupported { get; private set; }
        #endregion
        #region Методы
        public BetaCoefficients(double beta1, double beta2, bool isDirectlySupported)
        {
            this.Beta1 = beta1;
            this.Beta2 = beta2;
            this.IsDirectlySupported = isDirectlySupported;
        }
        #endregion
    }
}
