/*
 * Carries the stress and strain at a start point and at an end point as four independent doubles.
 * The parameterless constructor fills all four with NaN, so a value never set can be told apart
 * from a computed zero. Because NaN is unequal to everything, including itself, such values must
 * be tested with double.IsNaN rather than ==.
 */
using System;

namespace torronia.Nelin.Intf
{
    [Serializable]
    public class StressStrainResult
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StressStrainResult() : this(double.NaN, double.NaN, double.NaN, double.NaN)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StressStrainResult(double startStress, double startStrain, double endStress, double endStrain)
        {
            // Assigned through the properties, start values first; the setters store them without
            // checking that stress and strain agree.
            StartStress = startStress;
            StartStrain = startStrain;
            EndStress = endStress;
            EndStrain = endStrain;
        }

        private double endStrain;

        public double EndStrain
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return endStrain;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                endStrain = value;
            }
        }
        private double endStress;

        public double EndStress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return endStress;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                endStress = value;
            }
        }
        private double startStrain;

        public double StartStrain
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return startStrain;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                startStrain = value;
            }
        }
        private double startStress;

        public double StartStress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return startStress;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                startStress = value;
            }
        }
    }
}
