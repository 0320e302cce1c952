/*
 * Sets up conversions for rotational line stiffness units, with the kilonewton-metre unit passed
 * to the base as the reference. Each registration pairs a unit with two lambdas whose factors are
 * reciprocal, so a round trip returns the value up to double rounding.
 */
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
    public class RotationalLineStiffnessConverter : UnitConverter<RotationalLineStiffnessUnit>
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public RotationalLineStiffnessConverter() : base(RotationalLineStiffnessUnit.KilonewtonMetrePerRadianPerM)
        {
            RegisterConversion(RotationalLineStiffnessUnit.NewtonMillimetrePerRadianPerMm, o => o*0.001, o => o*1000);
            RegisterConversion(RotationalLineStiffnessUnit.InchPoundPerRadianPerIn, o => o*0.00444822, o => o / 0.00444822);
        }
    }
}
