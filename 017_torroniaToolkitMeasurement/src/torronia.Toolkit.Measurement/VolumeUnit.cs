/*
 * Lists volume units; CubicMetre is zero, followed by the other metric units and then the inch and
 * foot ones.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum VolumeUnit
    {
        CubicMetre,
        CubicMillimetre,
        CubicCentimetre,
        CubicKilometre,
        CubicInch,
        CubicFoot
    }
}
