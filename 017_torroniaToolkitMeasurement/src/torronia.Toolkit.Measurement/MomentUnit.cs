/*
 * Lists moment units: newton and kilogram-force members at values zero to four, then inch and foot
 * members.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum MomentUnit
    {
        NewtonMetre,
        DekanewtonMetre,
        KilonewtonMetre,
        NewtonMillimetre,
        KilogramForceCentimetre,
        InchPound,
        FootPound,
        InchKilopound,
        FootKilopound
    }
}
