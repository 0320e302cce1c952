/*
 * Lists moment-of-inertia-per-length units as a length to the fourth power per length; metric
 * members come first, and foot- and inch-based ones start at value four.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum MomentOfInertiaPerLengthUnit
    {
        MillimetrePowerFourPerMetre,
        MillimetrePowerFourPerMillimetre,
        CentimetrePowerFourPerMetre,
        MetrePowerFourPerMetre,
        InchPowerFourPerFoot,
        FootPowerFourPerFoot,
        InchPowerFourPerInch
    }
}
