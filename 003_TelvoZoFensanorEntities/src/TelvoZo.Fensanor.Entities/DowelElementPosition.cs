namespace TelvoZo.Fensanor.Entities
{
    using System.Diagnostics;
    using System.Runtime.Serialization;

    using torronia.Toolkit.Geometry;

    /// <summary>
    /// Defines the element position.
    /// </summary>
    [DebuggerDisplay("{X},{Y}")]
    [DataContract]
    public class ElementPosition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElementPosition"/> class.
        /// </summary>
        public ElementPosition() : this(0.0, 0.0, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementPosition"/> class.
        /// </summary>
        /// <param name="x">Determines the x coordinate.</param>
        /// <param name="y">Determines the y coordinate.</param>
        /// <param name="isHorizontalLoadDowel">
        /// Determines whether the position concerns a horizontal load dowal.
        /// </param>
        public ElementPosition(double x, double y, bool isHorizontalLoadDowel)
        {
            // Set through the properties rather than fields. DataContractSerializer does not run
            // this constructor when reading, so a missing member keeps the CLR default (0.0 or
            // false), which matches the parameterless defaults.
            X = x;
            Y = y;
            IsHorizontalLoadDowel = isHorizontalLoadDowel;
        }

        /// <summary>
        /// Defines whether the position concerns a horizontal load dowal.
        /// </summary>
        [DataMember(Name = "IsHorizontalLoadDowel", Order = 1)]
        public bool IsHorizontalLoadDowel
        {
            // Serialized first (Order = 1), ahead of X and Y; changing an Order value changes the
            // element sequence in the written data.
            get;
            set;
        }

        /// <summary>
        /// Defines the x coordinate.
        /// </summary>
        [DataMember(Name = "X", Order = 2)]
        public double X { get; set; }

        /// <summary>
        /// Defines the y coordinate.
        /// </summary>
        [DataMember(Name = "Y", Order = 3)]
        public double Y { get; set; }

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>New object.</returns>
        public virtual object Clone()
        {
            // Always builds a plain ElementPosition, so a derived type must override this to keep
            // its own type and extra state.
            return new ElementPosition(this.X, this.Y, this.IsHorizontalLoadDowel);
        }
    }
}
