using System;

namespace torronia.Toolkit.Measurement
{
    /// <summary>Provides details about individual Units in the<see cref="Enum"/> Unit enumeration.</summary>
    /// <typeparam name="TUnit">The Unit enumeration type.</typeparam>
    public interface IUnitInfo<TUnit> where TUnit : struct, IConvertible
    {
        /// <summary>Returns the name of the specified unit enumeration.</summary>
        /// <param name="unit">The unit to return the name for.</param>
        string GetName(TUnit unit);
        /// <summary>Returns the abbreviation of the specified unit enumeration.</summary>
        /// <param name="unit">The unit to return the abbreviation for.</param>
        string GetAbbreviation(TUnit unit);
    }
}
