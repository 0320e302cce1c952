/*
 * Lists speed units; MetresPerSecond comes first, so it is zero and the default value.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum SpeedUnit
    {
        MetresPerSecond,
        KilometresPerHour,
        FootPerSecond,
        FootPerMinute,
        MilesPerHour
    }
}
