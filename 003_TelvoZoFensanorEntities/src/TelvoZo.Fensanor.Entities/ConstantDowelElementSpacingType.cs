/*
 * Lists the ways the spacing between dowel elements can be set; members have no explicit values,
 * so declaration order fixes their integers.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
	public enum ConstantDowelElementSpacingType
	{
        [EnumMember]
		SlabThicknessDependent,
        [EnumMember]
        Unlimited,
        [EnumMember]
        CustomMaximumValue,
        [EnumMember]
        CustomFixedValue,
	}
}
