/*
 * Lists area units; SqMetre comes first, so it is value zero and the default.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum AreaUnit
    {
        SqMetre,
        SqMillimetre,
        SqCentimetre,
        SqKilometre,
        SqInch,
        SqFoot
    }
}
