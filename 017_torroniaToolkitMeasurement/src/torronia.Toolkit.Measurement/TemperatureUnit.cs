/*
 * Lists temperature units; Kelvin comes first, so it is zero and the default value.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum TemperatureUnit
    {
        Kelvin,
        Celsius,
        Fahrenheit,
    }
}
