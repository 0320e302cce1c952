/*
 * Lists mass-per-length units, all kilogram- or gram-based, numbered zero to two.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum MassPerLengthUnit
    {
        KilogramPerMetre,
        KilogramPerMillimetre,
        GramPerMetre
    }
}
