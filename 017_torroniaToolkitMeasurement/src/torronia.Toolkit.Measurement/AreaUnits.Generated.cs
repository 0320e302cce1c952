namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Provides functionality to convert between measurement units of the same unit type, <see cref="AreaUnit" />.
    /// </summary>
    public class AreaConverter : UnitConverter<AreaUnit>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AreaConverter" /> class.
        /// </summary>
        public AreaConverter()
            : base(AreaUnit.SqMetre)
        {
            // The first delegate converts into square metres and the second converts back. For
            // example, 2 mm² becomes 0.000002 m².
            RegisterConversion(AreaUnit.SqMillimetre, o => o * 0.000001, o => o * 1000000);
            RegisterConversion(AreaUnit.SqCentimetre, o => o * 0.0001, o => o * 10000);
            RegisterConversion(AreaUnit.SqKilometre, o => o * 1000000, o => o * 0.000001);
            // Dividing by the same factor keeps both directions exact, since 0.00064516 is 0.0254
            // squared.
            RegisterConversion(AreaUnit.SqInch, o => o * 0.00064516, o => o / 0.00064516);
            RegisterConversion(AreaUnit.SqFoot, o => o * 0.09290304, o => o / 0.09290304);
        }
    }
}
