/*
 * Describes one set of reinforcement as a plain data contract: bar diameter, height, length,
 * counts of bars and legs, the reinforcement type, five spacings and the diameter of the
 * longitudinal bars. Every accessor only stores or returns its backing field, with no validation
 * or notification. Serialization uses the public properties in the Order shown, from Diameter at 1
 * to LongitudinalBarsDiameter at 12. Nothing in the class ties one value to another; for example,
 * NumberOfBars is not checked against the spacings, so callers keep them consistent.
 */
namespace TelvoZo.Fensanor.Entities
{
    using System.Runtime.Serialization;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// In the debugger an instance shows its ReinforcementType value followed by the bar count, so
    /// an instance with NumberOfBars 4 ends in ", n: 4".
    /// </summary>
    [DataContract]
    [DebuggerDisplay("{ReinforcementType}, n: {NumberOfBars}")]
    public class ReinforcementDefinition
    {
        private uint diameter;

        /// <summary>
        /// Diameter, NumberOfBars and NumberOfLegs are unsigned, so negatives cannot be stored; an
        /// int such as -1 needs an explicit cast and, unchecked, becomes 4294967295.
        /// </summary>
        [DataMember(Name = "Diameter", Order = 1)]
        public uint Diameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return diameter; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { diameter = value; }
        }

        private double height;

        [DataMember(Name = "Height", Order = 2)]
        public double Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return height; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { height = value; }
        }

        private double length;

        [DataMember(Name = "Length", Order = 3)]
        public double Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return length; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { length = value; }
        }

        private uint numberOfBars;

        [DataMember(Name = "NumberOfBars", Order = 4)]
        public uint NumberOfBars
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return numberOfBars; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { numberOfBars = value; }
        }

        private uint numberOfLegs;

        [DataMember(Name = "NumberOfLegs", Order = 5)]
        public uint NumberOfLegs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return numberOfLegs; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { numberOfLegs = value; }
        }

        private ReinforcementType reinforcementType;

        [DataMember(Name = "ReinforcementType", Order = 6)]
        public ReinforcementType ReinforcementType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return reinforcementType; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { reinforcementType = value; }
        }

        private double spacing0;

        /// <summary>
        /// The serialized names keep the underscore of the property names while the fields drop it;
        /// the names are string literals, so renaming a property does not change the data contract.
        /// </summary>
        [DataMember(Name = "Spacing_0", Order = 7)]
        public double Spacing_0
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return spacing0; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { spacing0 = value; }
        }

        private double spacing1;

        [DataMember(Name = "Spacing_1", Order = 8)]
        public double Spacing_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return spacing1; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { spacing1 = value; }
        }

        private double spacing2;

        [DataMember(Name = "Spacing_2", Order = 9)]
        public double Spacing_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return spacing2; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { spacing2 = value; }
        }

        private double spacingL;

        [DataMember(Name = "Spacing_L", Order = 10)]
        public double Spacing_L
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return spacingL; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { spacingL = value; }
        }

        private double spacingT;

        [DataMember(Name = "Spacing_T", Order = 11)]
        public double Spacing_T
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return spacingT; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { spacingT = value; }
        }

        /// <summary>
        /// Held as a double, unlike the unsigned integer Diameter, so it can take fractional
        /// values.
        /// </summary>
        private double longitudinalBarsDiameter;

        /// <summary>Diameter of the longitudinal bars held by this reinforcement (the visualization places its neighbours by it).</summary>
        [DataMember(Name = "LongitudinalBarsDiameter", Order = 12)]
        public double LongitudinalBarsDiameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return longitudinalBarsDiameter; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { longitudinalBarsDiameter = value; }
        }

        /// <summary>
        /// Leaves every member at its default: zero for the numbers and the zero value for
        /// ReinforcementType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReinforcementDefinition()
        {
        }
    }
}
