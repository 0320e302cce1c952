/*
 * Lists length units; Metre comes first, so it is zero and the default value.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum LengthUnit
    {
        Metre,
        Millimetre,
        Centimetre,
        Kilometre,
        Inch,
        Foot,
        Miles
    }
}
