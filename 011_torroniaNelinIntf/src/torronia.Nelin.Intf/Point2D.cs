/*
 * Holds a mutable pair of double coordinates that serves as a vertex in cross-section outlines, as
 * RectangularCrossSection builds them. The setters store any double unchecked, including NaN and
 * infinities.
 */
using torronia.Toolkit.Geometry;
using System;

namespace torronia.Nelin.Intf
{
    [Serializable]
    public class Point2D
    {
        private double x;
        private double y;

        /// <summary>
        /// A point created with no arguments sits at the origin, because this constructor chains to
        /// the two-argument one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Point2D() : this(0, 0)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Point2D(double x, double y)
        {
            // Assigns through the properties rather than the fields; each setter only stores the
            // value.
            X = x;
            Y = y;
        }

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
