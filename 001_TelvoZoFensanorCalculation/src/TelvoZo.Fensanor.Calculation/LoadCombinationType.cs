/*
 * Lists six calculation types, with explicit enum values numbered consecutively from zero to five.
 */
namespace TelvoZo.Fensanor.Calculation
{
    /// <summary>
    /// Typ výpočtu
    /// </summary>
    public enum LoadCombinationType
    {
        ULS_1 = 0,
        ULS_2 = 1,
        ULS_3 = 2,
        Design =3,
        Dynamic=4,
        DynamicAmplitude=5
    }
}
