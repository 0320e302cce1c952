/*
 * Lists the angle units; Degree is value zero and so the enum default.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum AngleUnit
    {
        Degree,
        Rad
    }
}
