/*
 * Lists length-per-force units: two millimetre-based members, then two inch-based ones.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum LengthPerForceUnit
    {
        MillimetrePerNewton,
        MillimetrePerKilonewton,
        InchPerPound,
        InchPerKilopound
    }
}
