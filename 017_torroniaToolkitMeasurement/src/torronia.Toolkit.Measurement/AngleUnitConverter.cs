using System;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    ///     A <see cref="UnitConverter" /> for converting <see cref="Angle" /> units.
    /// </summary>
    public class AngleConverter : UnitConverter<AngleUnit> {
        public AngleConverter() : base(AngleUnit.Degree) {
            // The first lambda turns radians into degrees (π → 180); the second reverses it.
            RegisterConversion(AngleUnit.Rad, o => o * 180 / Math.PI, o => o * Math.PI / 180);
        }
    }
}
