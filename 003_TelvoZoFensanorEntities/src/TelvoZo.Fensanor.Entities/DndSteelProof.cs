/*
 * A serializable record that adds two pairs of double values and one flag to what Proof carries,
 * with no logic of its own. A new instance holds zeros and false until a caller or the
 * deserializer sets the properties.
 */
#region Using
using System.Runtime.Serialization;
using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Collections;
using System.Runtime.CompilerServices;
#endregion


namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Class DndSteelProof
    /// </summary>
    [DataContract]
    public class DndSteelProof : Proof
    {
        #region Properties
        /// <summary>
        /// The explicit Name keeps the serialized key fixed if the property is renamed. Order 1 to
        /// 5 fixes the member sequence when written out.
        /// </summary>
        [DataMember(Name = "Delta_V_Ed", Order = 1)]
        public double Delta_V_Ed { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "Delta_V_Rd_s", Order = 2)]
        public double Delta_V_Rd_s { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// It defaults to false when its key is absent from the input.
        /// </summary>
        [DataMember(Name = "IsDynamicLoadAmplitude", Order = 3)]
        public bool IsDynamicLoadAmplitude { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "V_Ed", Order = 4)]
        public double V_Ed { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "V_Rd_s", Order = 5)]
        public double V_Rd_s { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DndSteelProof()
        {
        }

        #endregion
    }
}
