/*
 * Describes a reinforcing bar as a chain of straight, turn and twist steps that a subclass turns
 * into geometry of type TOutputGeometry. Each step method returns the builder, so calls chain, and
 * AddPattern replays a BarPattern through those same virtual methods. Vectors pass through
 * ToInternal and ToExternal so that the shared rotation helpers can work on Vector3d whatever
 * vector type the subclass uses.
 */
using torronia.Toolkit.Collections;
using torronia.Toolkit.Geometry;
using System;

namespace TelvoZo.Fensanor.Visualization.Geometry.Utils
{
    public abstract class BentBarBase<TOutputGeometry, TVector>
    {
        /// <summary>
        /// Running length of the bar, which subclasses add to as they add segments.
        /// </summary>
        public double BarLength;

        public abstract BentBarBase<TOutputGeometry, TVector> AddStraight(double length);

        public abstract BentBarBase<TOutputGeometry, TVector> AddTurn(double angle, double radius);

        /// <summary>
        /// Segments run in pattern order. Kinds other than the three listed are skipped, and a
        /// twist segment passed to BentBarMesh throws NotSupportedException.
        /// </summary>
        public BentBarBase<TOutputGeometry, TVector> AddPattern(BarPattern pattern)
        {
            foreach (var element in pattern.Segments)
            {
                if (element is BarPattern.TurnSegment)
                {
                    var curElement = element as BarPattern.TurnSegment;
                    this.AddTurn(curElement.Angle, curElement.Radius);
                }
                else if (element is BarPattern.StraightSegment)
                {
                    var curElement = element as BarPattern.StraightSegment;
                    this.AddStraight(curElement.Length);
                }
                else if (element is BarPattern.TwistSegment)
                {
                    var curElement = element as BarPattern.TwistSegment;
                    this.AddTwist(curElement.Angle);
                }
            }

            return this;
        }

        public abstract BentBarBase<TOutputGeometry, TVector> AddTwist(double angle);

        public abstract TOutputGeometry GenerateObject();

        public abstract TVector GetCurrentNormal();

        public abstract TVector GetCurrentPosition();

        public abstract TVector GetCurrentTangent();

        /// <summary>
        /// Builds a 4x4 rotation by angle radians about the normalised axis as 16 doubles in
        /// row-major order, with zero translation and a final 1. Example: axis (0,0,1) and angle
        /// π/2 give the first row 0,-1,0,0 and the second row 1,0,0,0, which maps (1,0,0) to
        /// (0,1,0).
        /// </summary>
        protected double[] GetRotation(TVector axis, double angle)
        {
            var normalizedAxis = Vector3d.Normalize(this.ToInternal(axis));
            var sinA = Math.Sin(angle);
            var cosA = Math.Cos(angle);
            var cosValue = 1 - cosA;

            return new[]
            {
                normalizedAxis.X*normalizedAxis.X*cosValue + cosA,
                normalizedAxis.X*normalizedAxis.Y*cosValue - normalizedAxis.Z*sinA,
                normalizedAxis.X*normalizedAxis.Z*cosValue + normalizedAxis.Y*sinA,
                0,
                normalizedAxis.Y*normalizedAxis.X*cosValue + normalizedAxis.Z*sinA,
                normalizedAxis.Y*normalizedAxis.Y*cosValue + cosA,
                normalizedAxis.Y*normalizedAxis.Z*cosValue - normalizedAxis.X*sinA,
                0,
                normalizedAxis.Z*normalizedAxis.X*cosValue - normalizedAxis.Y*sinA,
                normalizedAxis.Z*normalizedAxis.Y*cosValue + normalizedAxis.X*sinA,
                normalizedAxis.Z*normalizedAxis.Z*cosValue + cosA,
                0,
                0,
                0,
                0,
                1
            };
        }

        /// <summary>
        /// Quarter turn about Y that keeps the Y component: (x,y,z) becomes (z,y,-x), so (1,0,0)
        /// becomes (0,0,-1).
        /// </summary>
        protected TVector RotateCcw(TVector vector)
        {
            var internalVector = this.ToInternal(vector);
            var result = new Vector3d(internalVector.Z, internalVector.Y, -internalVector.X);
            return this.ToExternal(result);
        }

        /// <summary>
        /// The opposite quarter turn: (x,y,z) becomes (-z,y,x), so (1,0,0) becomes (0,0,1).
        /// </summary>
        protected TVector RotateCw(TVector vector)
        {
            var internalVector = this.ToInternal(vector);
            var result = new Vector3d(-internalVector.Z, internalVector.Y, internalVector.X);
            return this.ToExternal(result);
        }

        protected abstract TVector ToExternal(Vector3d vector);

        protected abstract Vector3d ToInternal(TVector vector);
    }
}
