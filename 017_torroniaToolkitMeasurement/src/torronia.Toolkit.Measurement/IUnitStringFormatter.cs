/*
 * Formats a value in a given unit as text; each overload adds an argument, first a format string
 * and then a format provider.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    public interface IUnitStringFormatter<TUnit> where TUnit : struct, IConvertible
    {
        string Format(double value, TUnit unit);
        string Format(string format, double value, TUnit unit);
        string Format(string format, IFormatProvider formatProvider, double value, TUnit unit);
    }
}
