/*
 * Models a rectangular section centred on the origin, whose outline points are rebuilt from Width
 * and Height whenever either one changes. Reinforcement rods are edited through public methods
 * that forward to CrossSection. Both dimensions start at zero and the constructor builds no
 * points, so a new section has an empty outline until a setter receives a different value.
 */
using System;

namespace torronia.Nelin.Intf
{
    [Serializable]
    public class RectangularCrossSection : CrossSection
    {
        private double height;
        private double width;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RectangularCrossSection(string id) : base(id)
        {
        }

        public double Height
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return height;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The change check skips the rebuild when the value is unchanged. NaN never equals
                // itself, so assigning NaN always triggers a rebuild.
                if (height != value)
                {
                    height = value;
                    RecreatePoints();
                }
            }
        }

        public double Width
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return width;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (width != value)
                {
                    width = value;
                    RecreatePoints();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RecreatePoints()
        {
            // Clearing first keeps the outline at exactly these five points; without it, every
            // resize would append another rectangle.
            ClearPoints();
            // With Width 4 and Height 2 this yields (-2,-1), (2,-1), (2,1), (-2,1) and again
            // (-2,-1). That is five points running counterclockwise with y pointing up, the last
            // repeating the first to close the outline.
            AddPoint(new Point2D(-Width / 2, -Height / 2));
            AddPoint(new Point2D(Width / 2, -Height / 2));
            AddPoint(new Point2D(Width / 2, Height / 2));
            AddPoint(new Point2D(-Width / 2, Height / 2));
            AddPoint(new Point2D(-Width / 2, -Height / 2));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddReinforcementRod(ReinforcementRod reinforcementRod)
        {
            // Qualified with base because an unqualified call would bind to this hiding method and
            // recurse.
            base.AddReinforcementRod(reinforcementRod);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearReinforcementRods()
        {
            base.ClearReinforcementRods();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertReinforcementRod(int index, ReinforcementRod reinforcementRod)
        {
            base.InsertReinforcementRod(index, reinforcementRod);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveReinforcementRod(int index)
        {
            base.RemoveReinforcementRod(index);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveReinforcementRod(ReinforcementRod reinforcementRod)
        {
            base.RemoveReinforcementRod(reinforcementRod);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetReinforcementRod(int index, ReinforcementRod reinforcementRod)
        {
            base.SetReinforcementRod(index, reinforcementRod);
        }
    }
}
