/*
 * Lists rotational line stiffness units, each expressed per radian per length.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum RotationalLineStiffnessUnit
    {
        KilonewtonMetrePerRadianPerM,
        NewtonMillimetrePerRadianPerMm,
        InchPoundPerRadianPerIn
    }
}
