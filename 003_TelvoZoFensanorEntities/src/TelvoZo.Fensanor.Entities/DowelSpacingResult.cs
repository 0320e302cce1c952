using System.Linq;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Contains the properties that are used for the dowel spacing calculation.
    /// </summary>
    [DataContract]
    public class DowelSpacingResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DowelSpacingResult"/> class.
        /// </summary>
        public DowelSpacingResult()
        {
        }

        /// <summary>
        /// The minimum distance of a dowel from a free end edge.
        /// </summary>
        [DataMember(Name = "EdgeDistance", Order = 1)]
        public double EdgeDistance
        {
            // Each DataMember Name fixes the serialized key and each Order fixes the position.
            // They are numbered 1 to 12 in alphabetical order of the names. Renaming a property
            // leaves the contract unchanged; changing a Name or an Order changes it.
            get; set;
        }

        /// <summary>
        /// The height of the element.
        /// </summary>
        [DataMember(Name = "ElementHeight", Order = 2)]
        public double ElementHeight
        {
            get; set;
        }

        /// <summary>
        /// The width of the element.
        /// </summary>
        [DataMember(Name = "ElementWidth", Order = 3)]
        public double ElementWidth
        {
            get; set;
        }

        /// <summary>
        /// The maximum spacing of a dowel within a timber joint.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is not to be confused with the dowel's spacing.
        /// </para>
        /// </remarks>
        [DataMember(Name = "MaxDowelSpacingInJoint", Order = 4)]
        public double MaxDowelSpacingInJoint
        {
            get; set;
        }

        /// <summary>
        /// The minimum distance of a dowel from a free end edge. This is a.k.a. the
        /// shortest distance from a dowel's axis to an element's edge in an axial
        /// direction.
        /// </summary>
        [DataMember(Name = "MinEdgeDistance", Order = 5)]
        public double MinEdgeDistance
        {
            // No value here is validated or cross-checked. A result can carry an EdgeDistance
            // below its MinEdgeDistance, so consumers have to compare such pairs themselves.
            get; set;
        }

        /// <summary>
        /// The minimum calculated height of the element.
        /// </summary>
        [DataMember(Name = "MinElementHeight", Order = 6)]
        public double MinElementHeight
        {
            get; set;
        }

        /// <summary>
        /// The minimum calculated width of the element.
        /// </summary>
        [DataMember(Name = "MinElementWidth", Order = 7)]
        public double MinElementWidth
        {
            get; set;
        }

        /// <summary>
        /// The minimum distance of a dowel from a free end edge when applied in a side grain. This is a.k.a. the shortest
        /// distance from a dowel's axis to an element's edge in a radial direction.
        /// </summary>
        [DataMember(Name = "MinSideEdgeDistance", Order = 8)]
        public double MinSideEdgeDistance
        {
            get; set;
        }

        /// <summary>
        /// The minimum distance of three consecutive dowels.
        /// </summary>
        [DataMember(Name = "MinSpacing", Order = 9)]
        public double MinSpacing
        {
            get; set;
        }

        /// <summary>
        /// The minimum distance of a dowel from the face of the element.
        /// </summary>
        [DataMember(Name = "MinWallThickness", Order = 10)]
        public double MinWallThickness
        {
            get; set;
        }

        /// <summary>
        /// The minimum distance of a dowel from a free end edge when applied in a side grain.
        /// </summary>
        [DataMember(Name = "SideEdgeDistance", Order = 11)]
        public double SideEdgeDistance
        {
            get; set;
        }

        /// <summary>
        /// The spacing between two dowels. This is a.k.a. the shortest distance between two
        /// dowels' axis.
        /// </summary>
        [DataMember(Name = "Spacing", Order = 12)]
        public double Spacing
        {
            // A new member should take Order 13 or above so that existing members keep their
            // positions in serialized output.
            get; set;
        }
    }
}
