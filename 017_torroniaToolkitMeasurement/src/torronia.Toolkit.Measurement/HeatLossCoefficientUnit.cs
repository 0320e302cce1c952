/*
 * Declares one heat loss coefficient unit, which is value zero and the default.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum HeatLossCoefficientUnit
    {
        WattsPerSqMetreKelvin
    }
}
