
/*
 * Registers how each of eight moment units converts to and from the newton-metre base unit, as one
 * pair of lambdas per unit. Moment keeps one shared instance for all its conversions.
 */
namespace torronia.Toolkit.Measurement.UnitConverters
{
    public class MomentConverter : UnitConverter<MomentUnit>
    {
        public MomentConverter()
            : base(MomentUnit.NewtonMetre)
        {
            // Each pair multiplies by the unit's size in newton-metres and then by its inverse.
            // For example, 1 kN·m is 1000 N·m, and 1000 N·m is 1 kN·m.
            RegisterConversion(MomentUnit.DekanewtonMetre, o => o * 10.0, o => o * (1 / 10.0));
            RegisterConversion(MomentUnit.KilonewtonMetre, o => o * 1000.0, o => o * 0.001);
            RegisterConversion(MomentUnit.NewtonMillimetre, o => o * 0.001, o => o * 1000.0);
            RegisterConversion(MomentUnit.KilogramForceCentimetre, o => o * 0.0980665, o => o / 0.0980665);
            RegisterConversion(MomentUnit.InchPound, o => o * 0.112984, o => o / 0.112984);
            RegisterConversion(MomentUnit.FootPound, o => o * 1.355818, o => o / 1.355818);
            RegisterConversion(MomentUnit.InchKilopound, o => o * 112.9848004306, o => o / 112.9848004306);
            RegisterConversion(MomentUnit.FootKilopound, o => o * 1355.818, o => o / 1355.818);
        }
    }
}
