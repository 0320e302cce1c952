/*
 * Lists stress units; members are not grouped by measurement system, so KilonewtonPerSqMillimetre
 * sits at value eight, after the pound-based ones.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum StressUnit
    {
        NewtonPerSqMetre,
        NewtonPerSqMillimetre,
        MegaPascal,
        KilonewtonPerSqMetre,
        PoundPerSqInch,
        KilopoundPerSqInch,
        PoundPerSqFoot,
        KilopoundPerSqFoot,
        KilonewtonPerSqMillimetre,
        KilogramForcePerSqCentimetre
    }
}
