/*
 * Lists area-per-length units, numbered from zero in the order written.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum AreaPerLengthUnit
    {
        SqMillimetrePerMetre,
        SqCentimetrePerMetre,
        SqInchPerFoot
    }
}
