using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Numbers follow declaration order, so Ok is 0 and therefore the default. Inserting a member
    /// shifts every later value for integer casts. Serialized data holds names and is not affected
    /// by the shift. New members need EnumMember to be serializable.
    /// </summary>
    [DataContract]
    public enum ElementResultState
    {
        [EnumMember]
        Ok,

        [EnumMember]
        NotOk,
        
        [EnumMember]
        MinReinfDoesntFit,
        
        [EnumMember]
        ElemDoesntFit,
        
        [EnumMember]
        CustomDiamLowerThanMinReinf,
        
        [EnumMember]
        DowelPlacementFailed,
        
        [EnumMember]
        NoLoadDefined,

        /// <summary>
        /// Sollabex cannot be applied in this case
        /// </summary>
        [EnumMember]
        SollabexElemDoesntApply,

        /// <summary>
        /// Fensanor cannot be applied in this case
        /// </summary>
        [EnumMember]
        FensanorElemDoesntApply,

        /// <summary>
        /// Load for DND data needed
        /// </summary>
        [EnumMember]
        DesignLoadNotDefinedForDndElem,

        /// <summary>
        /// Selected diameter of lateral force reinforcement cannot be used in selected element
        /// </summary>
        [EnumMember]
        CustomDiamDoesntFit,

        /// <summary>
        /// Utilization of concrete is too high
        /// </summary>
        [EnumMember]
        ConcreteUtilizationTooHigh,

        /// <summary>
        /// Utilization of steel is too high
        /// </summary>
        [EnumMember]
        SteelUtilizationTooHigh,
    }
}
