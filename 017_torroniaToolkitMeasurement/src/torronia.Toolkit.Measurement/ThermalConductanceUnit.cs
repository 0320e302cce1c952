/*
 * Declares one thermal conductance unit, which is also the default value.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum ThermalConductanceUnit
    {
        WattsPerKelvin,
    }
}
