using System;

namespace torronia.Toolkit.Measurement
{
    /// <summary>Interface representing a quantity.</summary>
    /// <typeparam name="TUnit">Type of the Unit enumeration.</typeparam>
    public interface IQuantity<TUnit>
    {
        /// <summary>Gets the value of this quantity expressed in terms of the current unit.</summary>
        double Value { get; }
        /// <summary>Gets the unit that this instance is represented in.</summary>
        TUnit Unit { get; }
        /// <summary>Converts this instance value to the specified unit.</summary>
        double ValueAs(TUnit unit);
        /// <summary>Converts this instance to the specified unit.</summary>
        IQuantity<TUnit> ToUnit(TUnit unit);
    }
}
