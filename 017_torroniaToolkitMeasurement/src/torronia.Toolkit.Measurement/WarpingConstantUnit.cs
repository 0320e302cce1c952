/*
 * Lists warping constant units as a length to the sixth power.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum WarpingConstantUnit
    {
        MillimetrePowerSix,
        CentimetrePowerSix,
        InchPowerSix
    }
}
