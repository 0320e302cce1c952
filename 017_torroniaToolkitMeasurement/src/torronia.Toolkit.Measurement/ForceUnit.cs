/*
 * Lists force units; inserting a member here shifts the numbers of all later ones.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public enum ForceUnit
    {
        Newton,
        Dekanewton,
        Kilonewton,
        Pound,
        Kilopound,
        KilogramForce
    }
}
