/*
 * Lists moment-per-length units: four newton-based members at values zero to three, then two
 * foot-based ones.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum MomentPerLengthUnit
    {
        NewtonMillimetrePerMillimetre,
        NewtonMetrePerMetre,
        KilonewtonMetrePerMetre,
        KilonewtonMillimetrePerMillimetre,
        FootPoundPerFoot,
        FootKilopoundPerFoot
    }
}
