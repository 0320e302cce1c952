/*
 * Lists mass-per-area units: three kilogram- or gram-based members first, then two pound-based
 * ones at three and four.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum MassPerUnitAreaUnit
    {
        KilogramPerSqMetre,
        KilogramPerSqMillimetre,
        GramPerSqMetre,
        PoundPerSqInch,
        PoundPerSqFoot
    }
}
