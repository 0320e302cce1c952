/*
 * Reads single values out of report entities and passes numbers and text through unit converters
 * and string helpers, for use by the rest of the partial DowelProofRowBuilder. Each method takes
 * its input typed as object and casts it to one entity, converter or string type. It then returns
 * one property or the result of one call, so the cast alone decides which runtime type a caller
 * has to pass. A mismatched type throws InvalidCastException, and a null entity or converter
 * throws NullReferenceException; nothing here catches either. The methods are static, keep no
 * state between calls and need no call order, and each is marked NoInlining so it stays a separate
 * call in stack traces.
 */
using System;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// Reads the SuspReinfGirder member of a SiaProofSet and returns it as object, so the
        /// caller has to cast it again before using its real type. If the member is a value type,
        /// it is boxed on return. The source must be a SiaProofSet or a type derived from it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadSiaSuspReinfGirder(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.SiaProofSet)source).SuspReinfGirder;
        }

        /// <summary>
        /// Follows the same pattern as the reader above, but for LongReinfGirder. It has the same
        /// SiaProofSet requirement and also returns an untyped object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadSiaLongReinfGirder(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.SiaProofSet)source).LongReinfGirder;
        }

        /// <summary>
        /// Accepts any object whose runtime type is Proof or derives from it. Position comes back
        /// as object, so the caller decides how to cast it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadProofPosition(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.Proof)source).Position;
        }

        /// <summary>
        /// Returns the flag as a typed bool, so the call site needs no unboxing. The object from
        /// ReadProofPosition can be passed here only if that Position really is an ElementPosition
        /// at run time; otherwise the cast throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReadElementHorizontalLoadDowel(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ElementPosition)source).IsHorizontalLoadDowel;
        }

        /// <summary>
        /// Returns the FaceOfWallProofType enum unchanged and typed, so a caller can switch on it
        /// directly without unboxing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::TelvoZo.Fensanor.Entities.FaceOfWallProofType ReadFaceOfWallProofType(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.FaceOfWallProof)source).ProofType;
        }

        /// <summary>
        /// Reads ReinfPosition from a SuspReinfSteelProof and returns it typed as
        /// SuspReinfEndOfWallPosition, so the caller needs no cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::TelvoZo.Fensanor.Entities.SuspReinfEndOfWallPosition ReadSuspReinfSteelPosition(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.SuspReinfSteelProof)source).ReinfPosition;
        }

        /// <summary>
        /// Starts five readers for IsDynamicLoadAmplitude, one each for DndConcreteEdgeProof,
        /// DndConcretePunchingProof, DndConcreteLongReinfProof, DndConcreteNoReinfProof and
        /// DndSteelProof. Each casts only to its own type, so the caller must pick the reader that
        /// matches the object. For example, passing a punching proof to this edge reader throws
        /// InvalidCastException unless one type derives from the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReadDndEdgeDynamicLoad(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)source).IsDynamicLoadAmplitude;
        }

        /// <summary>
        /// Requires a DndConcretePunchingProof. It reads that type's own IsDynamicLoadAmplitude
        /// member, not the edge proof's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReadDndPunchingDynamicLoad(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)source).IsDynamicLoadAmplitude;
        }

        /// <summary>
        /// Requires a DndConcreteLongReinfProof. Apart from the cast target, it matches the other
        /// Dnd flag readers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReadDndLongReinfDynamicLoad(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)source).IsDynamicLoadAmplitude;
        }

        /// <summary>
        /// Requires a DndConcreteNoReinfProof. A DndConcreteLongReinfProof passed here fails even
        /// though it has a member with the same name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReadDndNoReinfDynamicLoad(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)source).IsDynamicLoadAmplitude;
        }

        /// <summary>
        /// Requires a DndSteelProof, the only non-concrete type among the five flag readers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReadDndSteelDynamicLoad(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.DndSteelProof)source).IsDynamicLoadAmplitude;
        }

        /// <summary>
        /// Reads Action from any Proof as a raw double. Nothing in this method converts units; any
        /// conversion has to go through one of the Convert helpers below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadProofAction(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.Proof)source).Action;
        }

        /// <summary>
        /// Passes value and flag unchanged to MeasureConverterBase.ConvertForce and returns that
        /// call's result typed as object. The converter must be a MeasureConverterBase or a derived
        /// type. The meaning of flag is set by the converter, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConvertForceValue(object converter, double value, bool flag)
        {
            return ((global::TelvoZo.Fensanor.Services.MeasureConverterBase)converter).ConvertForce(value, flag);
        }

        /// <summary>
        /// Returns the ProofState enum typed, so callers can compare it against enum members
        /// without a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::TelvoZo.Fensanor.Entities.ProofState ReadProofState(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.Proof)source).ProofState;
        }

        /// <summary>
        /// Reads Utilization straight from the entity as a double, with no rounding or scaling
        /// applied here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadProofUtilization(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.Proof)source).Utilization;
        }

        /// <summary>
        /// Formats a single argument with string.Format under the current culture; format must be a
        /// string. A null format throws ArgumentNullException, and a placeholder index above {0}
        /// throws FormatException. For example, "{0} / {0}" with 3 gives "3 / 3", and a null
        /// argument formats as an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatText(object format, object argument)
        {
            return string.Format((string)format, argument);
        }

        /// <summary>
        /// Reads Resistance from any Proof. With ReadProofAction and ReadProofUtilization, this
        /// covers the three double members of Proof that this class part reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadProofResistance(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.Proof)source).Resistance;
        }

        /// <summary>
        /// Starts the EnConcreteNoReinfProof readers. Each casts to that type and returns one
        /// double. An EnConcreteLongReinfProof passed here throws InvalidCastException despite
        /// having members with the same names, unless one type derives from the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfCnom(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).C_nom;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfD(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).D;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfDl(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).D_l;
        }

        /// <summary>
        /// Reads E exactly as stored on the entity; no other member is involved.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfE(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).E;
        }

        /// <summary>
        /// Reads F_ck unconverted; stress formatting is left to ConvertStressValue if the caller
        /// wants it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfFck(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).F_ck;
        }

        /// <summary>
        /// Has the same shape as ConvertForceValue but calls ConvertStress. The value and flag pass
        /// through unchanged, and the result returns as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConvertStressValue(object converter, double value, bool flag)
        {
            return ((global::TelvoZo.Fensanor.Services.MeasureConverterBase)converter).ConvertStress(value, flag);
        }

        /// <summary>
        /// Reads Gamma_c as a plain double, with no unit conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfGammaC(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).Gamma_c;
        }

        /// <summary>
        /// Casts to MeasureConverter, not MeasureConverterBase as the force, stress and area
        /// helpers do. A converter that is only a MeasureConverterBase therefore throws
        /// InvalidCastException here. It calls the single-argument ConvertNumber overload.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConvertNumberValue(object converter, double value)
        {
            return ((global::TelvoZo.Fensanor.Services.MeasureConverter)converter).ConvertNumber(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfH(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).H;
        }

        /// <summary>
        /// K, K_1 and K_2 each have their own reader that differs only in the property read.
        /// Swapping two of them still compiles but returns the wrong member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfK(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).K;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfK1(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).K_1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfK2(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).K_2;
        }

        /// <summary>
        /// Prefactor_Nu_Min is a separate member from Nu_min, which ReadEnNoReinfNuMin reads;
        /// neither reader derives one value from the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfPrefactorNuMin(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).Prefactor_Nu_Min;
        }

        /// <summary>
        /// Calls the two-argument ConvertNumber overload and passes digits through unchanged. Like
        /// ConvertNumberValue, it needs a MeasureConverter, not just a MeasureConverterBase. What
        /// digits controls is decided by the converter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConvertNumberScaled(object converter, double value, int digits)
        {
            return ((global::TelvoZo.Fensanor.Services.MeasureConverter)converter).ConvertNumber(value, digits);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfNuMin(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).Nu_min;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfVEd(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).V_Ed;
        }

        /// <summary>
        /// V_Rd_c is returned raw, and the comparison with V_Ed is not made in this method. This is
        /// the last reader of the NoReinf group.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnNoReinfVRdC(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof)source).V_Rd_c;
        }

        /// <summary>
        /// Starts the EnConcreteLongReinfProof readers. The group shares C_nom, D, D_l, E, F_ck,
        /// Gamma_c, H, K, K_1, K_2, V_Ed and V_Rd_c with the NoReinf group, has no Nu_min readers,
        /// and adds A_c, A_s, C_Rdc and N_l. Each reader casts only to EnConcreteLongReinfProof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfAc(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).A_c;
        }

        /// <summary>
        /// Passes value and flag unchanged to MeasureConverterBase.ConvertArea. It sits among the
        /// LongReinf readers but accepts any double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConvertAreaValue(object converter, double value, bool flag)
        {
            return ((global::TelvoZo.Fensanor.Services.MeasureConverterBase)converter).ConvertArea(value, flag);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfAs(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).A_s;
        }

        /// <summary>
        /// Reads C_Rdc, a member that appears only in this group, as a double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfCRdc(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).C_Rdc;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfCnom(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).C_nom;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfD(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).D;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfDl(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).D_l;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfE(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).E;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfFck(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).F_ck;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfGammaC(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).Gamma_c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfH(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).H;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfK(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).K;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfK1(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).K_1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfK2(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).K_2;
        }

        /// <summary>
        /// N_l is returned as uint, not double. A caller passing it to ConvertNumberValue relies on
        /// the implicit uint-to-double widening, which is exact for every uint value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint ReadEnLongReinfNl(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).N_l;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfVEd(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).V_Ed;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEnLongReinfVRdC(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof)source).V_Rd_c;
        }

        /// <summary>
        /// Starts the ConcreteLoopReinfProof readers. The double members come first, then the int
        /// members D_loop, D_cap, N_legs_loop, N_legs_cap, N_loop and N_cap. Every reader casts to
        /// ConcreteLoopReinfProof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopA(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).A;
        }

        /// <summary>
        /// The _cap and _loop members come in pairs: A_s_req, A_s_tot, D, N_legs and N. Within a
        /// pair, the two readers differ only in the suffix, so swapping them compiles but reports
        /// the wrong member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopAsReqCap(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).A_s_req_cap;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopAsReqLoop(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).A_s_req_loop;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopB(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).B;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopF1(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).F_1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopF2(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).F_2;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopFck(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).F_ck;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopFyk(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).F_yk;
        }

        /// <summary>
        /// F_cd is read as stored on the entity. This method does not derive it from F_ck, Alpha_cc
        /// or Gamma_c.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopFcd(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).F_cd;
        }

        /// <summary>
        /// F_yd is likewise read as stored and is not computed here from F_yk and Gamma_s.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopFyd(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).F_yd;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopAsTotCap(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).A_s_tot_cap;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopAsTotLoop(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).A_s_tot_loop;
        }

        /// <summary>
        /// Gamma_c and Gamma_s come from two separate readers that differ only in the property
        /// read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopGammaC(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).Gamma_c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopGammaS(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).Gamma_s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopSigmaEdLoop(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).Sigma_Ed_loop;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopVEd(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).V_Ed;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadLoopAlphaCc(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).Alpha_cc;
        }

        /// <summary>
        /// Returns D_loop as int. Through ConvertNumberValue or ConvertNumberScaled it widens
        /// implicitly to double, which is exact for every int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadLoopDLoop(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).D_loop;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadLoopDCap(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).D_cap;
        }

        /// <summary>
        /// N_legs_loop is an int member distinct from N_loop, which ReadLoopNLoop reads; the two
        /// readers are not interchangeable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadLoopNLegsLoop(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).N_legs_loop;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadLoopNLegsCap(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).N_legs_cap;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadLoopNLoop(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).N_loop;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadLoopNCap(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)source).N_cap;
        }

        /// <summary>
        /// Returns the tail of text from startIndex onward; text must be a string. A startIndex
        /// equal to the length yields an empty string. A negative index or one past the length
        /// throws ArgumentOutOfRangeException, and a null text throws NullReferenceException. For
        /// example, "Proof12" with 5 gives "12".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringText(object text, int startIndex)
        {
            return ((string)text).Substring(startIndex);
        }

        /// <summary>
        /// Joins three strings in order. Each argument must be a string or null, and string.Concat
        /// treats a null as empty. For example, "F", "_", "ck" gives "F_ck", and "A", null, "B"
        /// gives "AB". A non-string argument throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatText(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Starts the ConcreteEdgeProof readers, the largest group in this part. Most return
        /// double, but ReadEdgeMovementType returns the MovementType enum. Each casts to
        /// ConcreteEdgeProof, so a DndConcreteEdgeProof is accepted only if it derives from that
        /// type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeAsI(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).A_s_i;
        }

        /// <summary>
        /// Alpha_ct is a separate member from Alpha, which ReadEdgeAlpha at the end of the group
        /// reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeAlphaCt(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).Alpha_ct;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeC1(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).C_1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeCnom(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).C_nom;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeDs(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).D_s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeDbr(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).D_br;
        }

        /// <summary>
        /// Eta_1 and Eta_2 are read by two readers that differ only in the suffix.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeEta1(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).Eta_1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeEta2(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).Eta_2;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeFbd(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).F_bd;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeFck(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).F_ck;
        }

        /// <summary>
        /// F_cm, F_ctd, F_ctk and F_ctm are four distinct properties, each with its own reader.
        /// None of them is computed from another in this code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeFcm(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).F_cm;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeFctd(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).F_ctd;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeFctk(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).F_ctk;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeFctm(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).F_ctm;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeFstrokeMuC(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).F_stroke_mu_c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeFyk(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).F_yk;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeGammaMc(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).Gamma_mc;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeH(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).H;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeLc(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).L_c;
        }

        /// <summary>
        /// Returns MovementType typed as the enum, so a caller can branch on it without a cast;
        /// every other Edge reader returns double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::TelvoZo.Fensanor.Entities.MovementType ReadEdgeMovementType(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).MovementType;
        }

        /// <summary>
        /// S_1 and S_2 are read through separate methods that differ only in the property accessed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeS1(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).S_1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeS2(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).S_2;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeVEd(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).V_Ed;
        }

        /// <summary>
        /// V_Rd_ce is returned raw alongside V_Ed. Any unit conversion is left to one of the
        /// Convert helpers, chosen by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeVRdCe(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).V_Rd_ce;
        }

        /// <summary>
        /// Reads Alpha from a ConcreteEdgeProof as a double; this is the last reader in this class
        /// part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ReadEdgeAlpha(object source)
        {
            return ((global::TelvoZo.Fensanor.Entities.ConcreteEdgeProof)source).Alpha;
        }
    }
}
