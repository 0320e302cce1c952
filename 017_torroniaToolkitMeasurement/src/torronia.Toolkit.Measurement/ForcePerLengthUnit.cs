/*
 * Lists force-per-length units in order: newton-based members, then pound-based ones, then
 * kilogram-force ones.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum ForcePerLengthUnit
    {
        NewtonPerMetre,
        DekanewtonPerMetre,
        KilonewtonPerMetre,
        NewtonPerMillimetre,
        KilonewtonPerMillimetre,
        /// <summary>
        /// The pound-based members start here, at underlying value five.
        /// </summary>
        PoundPerLinealFoot,
        KilopoundPerLinealFoot,
        KilopoundPerInch,
        PoundPerInch,
        KilogramForcePerCentimetre,
        KilogramForcePerMetre
    }
}
