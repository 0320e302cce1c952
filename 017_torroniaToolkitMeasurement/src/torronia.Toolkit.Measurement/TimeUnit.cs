/*
 * Lists time units; Second comes first, so it is zero, and smaller and larger units follow it.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum TimeUnit
    {
        Second,
        Nanosecond,
        Microsecond,
        Millisecond,
        Minute,
        Hour,
        Day
    }
}
