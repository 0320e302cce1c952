/*
 * Describes a wall-to-face-of-wall installation through a joint position, wall length and
 * thickness, and a list of supports, with fixed element and installation types. AddSupport and
 * RemoveSupport change the support list, and Supports exposes it read-only. GetBetaCoefficients
 * compares the joint position with the support positions and splits the joint between the nearest
 * supports on each side. Clone copies the base state and clones each support, so the copy gets its
 * own list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public partial class WallToFaceOfWallPosition : ProjectPosition
    {
        #region Поля
        [DataMember(Name = "JointPosition", Order = 1)]
        private double _jointPosition;
        /// <summary>
        /// Both constructors assign a list here. Supports returns this same list, so changes made
        /// through AddSupport and RemoveSupport are visible through it at once.
        /// </summary>
        [DataMember(Name = "Supports", Order = 2)]
        private List<Support> _supports;
        [DataMember(Name = "WallLength", Order = 3)]
        private double _wallLength;
        [DataMember(Name = "WallThickness", Order = 4)]
        private double _wallThickness;
        #endregion
        #region Конструкторы
        /// <summary>
        /// Starts with an empty support list, so at least one support must be added before
        /// GetBetaCoefficients is called.
        /// </summary>
        public WallToFaceOfWallPosition()
        {
            this._supports = new List<Support>();
        }
        protected WallToFaceOfWallPosition(WallToFaceOfWallPosition other) : base(other)
        {
            this._jointPosition = other._jointPosition;
            // Builds a new list of cloned supports, casting each Clone result back to Support.
            // Changing the copy's list afterwards leaves the original's list untouched.
            this._supports = other._supports.Select(o => (Support)o.Clone()).ToList();
            this._wallLength = other._wallLength;
            this._wallThickness = other._wallThickness;
        }
        #endregion
        #region Свойства
        /// <summary>
        /// The element types on both sides and the installation type are constants of this position
        /// kind and have no setters.
        /// </summary>
        public override ConcreteElementType ConcreteElementTypeLeft { get { return (ConcreteElementType.EndOfWall); } }
        public override ConcreteElementType ConcreteElementTypeRight { get { return (ConcreteElementType.FaceOfWall); } }
        public override InstallationType InstallationType { get { return (InstallationType.WallToFaceOfWall); } }
        public double JointPosition
        {
            get { return this._jointPosition; }
            set
            {
                if (this._jointPosition != value)
                {
                    this._jointPosition = value;
                    this.OnPropertyChanged(nameof(JointPosition));
                }
            }
        }
        /// <summary>
        /// Returns the live list behind an IReadOnlyList view rather than a snapshot.
        /// </summary>
        public IReadOnlyList<Support> Supports { get { return (this._supports); } }
        public double WallLength
        {
            get { return this._wallLength; }
            set
            {
                if (this._wallLength != value)
                {
                    this._wallLength = value;
                    this.OnPropertyChanged(nameof(WallLength));
                }
            }
        }
        public double WallThickness
        {
            get { return this._wallThickness; }
            set
            {
                if (this._wallThickness != value)
                {
                    this._wallThickness = value;
                    this.OnPropertyChanged(nameof(WallThickness));
                }
            }
        }
        #endregion
        #region Методы
        /// <summary>
        /// Makes no check for duplicates; a repeated position does not change what
        /// GetBetaCoefficients returns.
        /// </summary>
        public void AddSupport(Support support)
        {
            this._supports.Add(support);
        }
        public override object Clone()
        {
            return new WallToFaceOfWallPosition(this);
        }
        /// <summary>
        /// Requires at least one support, because Min and Max on an empty list throw
        /// InvalidOperationException. Beta1 weights the nearest support at or left of the joint and
        /// Beta2 the nearest at or right of it. The flag is true only when the joint sits exactly
        /// on a support.
        /// </summary>
        public BetaCoefficients GetBetaCoefficients()
        {
            // A joint at or before the first support goes wholly to the left side. With a single
            // support this branch also catches a joint placed exactly on it, so the second test is
            // never reached.
            if (this.JointPosition <= this._supports.Min(o => o.Position))
            {
                if (this.JointPosition == this._supports.Min(o => o.Position))
                    return (new BetaCoefficients(1, 0, true));
                return (new BetaCoefficients(1, 0, false));
            }
            // Mirror case: a joint at or beyond the last support goes wholly to the right side.
            if (this.JointPosition >= this._supports.Max(o => o.Position))
            {
                if (this.JointPosition == this._supports.Max(o => o.Position))
                    return (new BetaCoefficients(0, 1, true));
                return (new BetaCoefficients(0, 1, false));
            }
            // Here the joint lies strictly between the outermost supports, so neither filter is
            // empty. dm is the closest support at or left of the joint, and dr the closest at or
            // right of it.
            double dm = this._supports
                .Where(o => o.Position <= this.JointPosition)
                .Select(o => o.Position)
                .Max();
            double dr = this._supports
                .Where(o => o.Position >= this.JointPosition)
                .Select(o => o.Position)
                .Min();
            double dml = this.JointPosition - dm;
            double dlr = dr - this.JointPosition;
            // Both distances are zero only when the joint coincides with an interior support,
            // which makes dm and dr equal. This return also avoids a division by zero.
            if (dml + dlr == 0)
                return (new BetaCoefficients(1, 0, true));
            // Each beta falls as its distance grows. Supports at 0 and 4 with the joint at 1 give
            // dml 1 and dlr 3, so Beta1 is 1 - 1/4 = 0.75 and Beta2 is 1 - 3/4 = 0.25. The two
            // betas sum to 1.
            return (new BetaCoefficients(1 - dml / (dml + dlr), 1 - dlr / (dml + dlr), false));
        }
        /// <summary>
        /// Removes the first support equal to the argument, following List.Remove; an absent
        /// support leaves the list unchanged.
        /// </summary>
        public void RemoveSupport(Support support)
        {
            this._supports.Remove(support);
        }
        #endregion
    }
}
