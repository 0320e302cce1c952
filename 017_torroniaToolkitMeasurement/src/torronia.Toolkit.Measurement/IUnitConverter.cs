using System;

namespace torronia.Toolkit.Measurement
{
    /// <summary>Converts a value from one unit to another.</summary>
    /// <typeparam name="TUnit">The Unit enumeration type.</typeparam>
    public interface IUnitConverter<TUnit> where TUnit : struct, IConvertible
    {
        /// <summary>Converts the specified value from one unit to another.</summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="fromUnit">The <see cref="Enum"/> Unit that the value is expressed in.</param>
        /// <param name="toUnit">The <see cref="Enum"/> Unit to convert the value to.</param>
        double Convert(double value, TUnit fromUnit, TUnit toUnit);
    }
}
