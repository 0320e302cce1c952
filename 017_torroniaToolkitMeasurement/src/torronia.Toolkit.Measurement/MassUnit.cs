/*
 * Lists mass units; Kilogram comes first, so it is zero and the default value.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum MassUnit
    {
        Kilogram,
        Gram,
        Milligram,
        MetricTon,
        Pound,
        Kilopound
    }
}
