/*
 * Declares a single density unit, which is therefore also the default value.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum DensityUnit
    {
        KilogramsPerCubicMetre
    }
}
