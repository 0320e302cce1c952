/*
 * Describes one reinforcement rod in a cross section by its position, area and prestressing value,
 * all stored as plain doubles with no validation. Every constructor chains into the four-argument
 * form. A rod built without a prestressing value gets 0, and one built with no arguments sits at
 * the origin with zero area.
 */
using System;

namespace torronia.Nelin.Intf
{
    [Serializable]
    public class ReinforcementRod
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReinforcementRod() : this(0, 0, 0, 0)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReinforcementRod(double x, double y, double a) : this(x, y, a, 0)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReinforcementRod(double x, double y, double a, double prestressing)
        {
            // Assigns through the properties, keeping negative or NaN values exactly as given.
            X = x;
            Y = y;
            Area = a;
            Prestressing = prestressing;
        }

        private double area;

        /// <summary>
        /// Area is stored as given; this class fixes no unit for it and does not relate it to X and
        /// Y.
        /// </summary>
        public double Area
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return area;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                area = value;
            }
        }
        private double prestressing;

        /// <summary>
        /// Prestressing is 0 when either shorter constructor is used; this class fixes no sign
        /// convention for it.
        /// </summary>
        public double Prestressing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return prestressing;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                prestressing = value;
            }
        }
        private double x;

        public double X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return x;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                x = value;
            }
        }
        private double y;

        public double Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return y;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                y = value;
            }
        }
    }
}
