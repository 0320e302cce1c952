/*
 * Lists the acceleration units; members are numbered from zero in the order they are declared.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum AccelerationUnit
    {
        MetresPerSqSecond,
        KilometresPerSqHour
    }
}
