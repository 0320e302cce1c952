namespace TelvoZo.Fensanor.Entities
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines the <see cref="SollabexElement" />.
    /// </summary>
    [DataContract]
    public class SollabexElement : DowelSystemElement
    {
        /// <summary>
        /// Gets or sets the AcousticBox.
        /// </summary>
        public AcousticBox AcousticBox { get; set; }

        /// <summary>
        /// Gets or sets the value to correct the anchor body for loop subtraction.
        /// </summary>
        public double AnchorLoopCorrectionValue { get; set; }

        /// <summary>
        /// Gets or sets the AnchorBody.
        /// </summary>
        public AnchorBody AnchorBody { get; set; }

        /// <summary>
        /// Gets or sets the Height of the anchor body.
        /// </summary>
        public double AnchorBodyHeight { get; set; }

        /// <summary>
        /// Gets or sets the ApplicationType.
        /// </summary>
        public SollabexApplicationType ApplicationType { get; set; }

        /// <summary>
        /// Gets or sets the diameter of the cap reinforcement.
        /// </summary>
        public double CapReinfDiameter { get; set; }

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
        /// Gets or sets the DowelEmbedmentLength.
        /// </summary>
        public double DowelEmbedmentLength { get; set; }

        /// <summary>
        /// Gets the system name.
        /// </summary>
        public override string SystemName
        {
            // Fixed text, the same as SollabexLightElement returns, so this name alone cannot tell
            // the two element kinds apart; check the runtime type instead. It is get-only and has
            // no backing storage. The class is marked [DataContract] but none of its properties
            // carry [DataMember], so DataContractSerializer writes none of these values for this
            // type.
            get { return "Sollabex"; }
        }

        /// <summary>
        /// Gets or sets the LoopMaxOuterSpacing.
        /// </summary>
        public double LoopMaxOuterSpacing { get; set; }

        /// <summary>
        /// Gets or sets the MaxSlabThickness value.
        /// </summary>
        public double MaxSlabThickness { get; set; }

        /// <summary>
        /// Gets or sets the MinDistance value.
        /// </summary>
        public double MinDistance { get; set; }

        /// <summary>
        /// Gets or sets the MinSlabThickness value.
        /// </summary>
        public double MinSlabThickness { get; set; }
    }
}
