/*
 * Lists point stiffness units; PoundPerIn comes last and has value three.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum PointStiffnessUnit
    {
        KilonewtonPerM,
        NewtonPerMm,
        KilonewtonPerMm,
        PoundPerIn
    }
}
