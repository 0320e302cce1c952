/*
 * Lists moment-of-inertia units as a length to the fourth power, metric members first.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum MomentOfInertiaUnit
    {
        MillimetrePowerFour,
        CentimetrePowerFour,
        MetrePowerFour,
        InchPowerFour,
        FootPowerFour
    }
}
