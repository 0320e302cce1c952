namespace TelvoZo.Fensanor.Entities
{
    using System.Runtime.Serialization;
    using TelvoZo.Fensanor.Entities;
    using torronia.Toolkit.Infrastructure;

    /// <summary>
    /// Defines the <see cref="SollabexLightElement" />.
    /// </summary>
    [DataContract]
    public class SollabexLightElement : DowelSystemElement
    {
        /// <summary>
        /// Gets or sets the AcousticBox.
        /// </summary>
        public AcousticBox AcousticBox { get; set; }

        /// <summary>
        /// Gets or sets the ApplicationType.
        /// </summary>
        public SollabexApplicationType ApplicationType { get; set; }

        /// <summary>
        /// Gets or sets the CoatingMaterial.
        /// </summary>
        public Material CoatingMaterial { get; set; }

        /// <summary>
        /// Gets or sets the CoreMaterial.
        /// </summary>
        public Material CoreMaterial { get; set; }

        /// <summary>
        /// Gets or sets the DowelCoreDiameter.
        /// </summary>
        public double DowelCoreDiameter { get; set; }

        /// <summary>
        /// Gets or sets the DowelDiameter.
        /// </summary>
        public double DowelDiameter { get; set; }

        /// <summary>
        /// Gets or sets the DowelLength.
        /// </summary>
        public double DowelLength { get; set; }

        /// <summary>
        /// Gets the system name.
        /// </summary>
        public override string SystemName
        {
            // Same text as SollabexElement.SystemName, so both systems report one name; callers
            // that need to tell them apart must test the runtime type. As in SollabexElement, no
            // property here carries [DataMember], so under [DataContract] DataContractSerializer
            // writes none of these values.
            get { return "Sollabex"; }
        }

        /// <summary>
        /// Gets or sets the MinDistance value.
        /// </summary>
        public double MinDistance { get; set; }

        /// <summary>
        /// Gets or sets the MinSlabThickness value.
        /// </summary>
        public double MinSlabThickness { get; set; }

        /// <summary>
        /// Gets or sets the MinSlabThicknessFire value.
        /// </summary>
        public double MinSlabThicknessFire { get; set; }

        /// <summary>
        /// Gets or sets the SuspendedReinforcementDistance.
        /// </summary>
        public double SuspendedReinforcementDistance { get; set; }
    }
}
