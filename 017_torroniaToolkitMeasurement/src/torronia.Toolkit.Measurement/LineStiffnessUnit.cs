/*
 * Lists line stiffness units; only the last member, at value four, is pound-and-inch based.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum LineStiffnessUnit
    {
        KilonewtonPerMetrePerM,
        NewtonPerMillimetrePerMm,
        KilonewtonPerMillimetrePerMm,
        KilonewtonPerMetrePerMm,
        PoundPerInchPerIn
    }
}
