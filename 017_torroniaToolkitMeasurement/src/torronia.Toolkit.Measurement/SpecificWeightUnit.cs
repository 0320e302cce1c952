/*
 * Lists specific weight units: three newton-based members, then two pound-force ones at values
 * three and four.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum SpecificWeightUnit
    {
        NewtonPerCubicMillimetre,
        DekanewtonPerCubicMetre,
        KilonewtonPerCubicMetre,
        PoundForcePerCubicInch,
        PoundForcePerCubicFoot
    }
}
