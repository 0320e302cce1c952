/*
 * Reads single members from proof entities and forwards unit conversions to a measure converter,
 * all through static methods that take their target as a plain object. Each method casts its
 * argument to one fixed type (EnConcreteShearReinfProof, ConcreteStrutEndOfWallProof, SteelProof,
 * DndConcreteEdgeProof, DndConcretePunchingProof, MeasureConverterBase or MeasureConverter) and
 * returns one member, so a caller can hold an entity as object and still get a typed value back.
 * No method touches fields of the builder or calls another one, so they share no state and can be
 * called in any order. The exception is SetShortLengthPrecision, which changes the converter
 * object it is handed. Every method carries NoInlining, so the JIT never folds it into its caller
 * and each call keeps its own frame.
 */
namespace DowelProofReports {
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase {
        /// <summary>
        /// Casts to EnConcreteShearReinfProof and returns Gamma_s as stored, with no rounding or
        /// unit change. As in every method here, a null instance throws NullReferenceException and
        /// an object of an unrelated type throws InvalidCastException; nothing is caught, so the
        /// exception reaches the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfGammaS(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).Gamma_s;
        }
        /// <summary>
        /// Returns H of the shear reinforcement proof. GetStrutH and GetDndEdgeH read members with
        /// the same name on other types, and they cannot stand in for this one because each
        /// method's cast target is fixed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfH(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).H;
        }
        /// <summary>
        /// N_q comes back as uint, so it is never negative. A caller that converts it to int
        /// without a checked context wraps values above 2,147,483,647; for example, 4,294,967,295
        /// becomes -1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetShearReinfNQ(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).N_q;
        }
        /// <summary>
        /// Returns Nu_1. The next method reads Nu_2 from the same type, and each call reads the
        /// member again at the moment it runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfNu1(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).Nu_1;
        }
        /// <summary>
        /// Returns Nu_2 of EnConcreteShearReinfProof unchanged; the strut type has its own Nu_2
        /// reader further down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfNu2(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).Nu_2;
        }
        /// <summary>
        /// Returns Phi as a raw double. No conversion happens here, so any unit conversion, such as
        /// through InvokeConvertAngle, is left to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfPhi(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).Phi;
        }
        /// <summary>
        /// Passes value and flag unchanged to ConvertAngle and returns its result typed as object,
        /// so the caller must cast or format it. The cast targets MeasureConverterBase, so any
        /// instance assignable to that type is accepted, unlike the precision methods further down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeConvertAngle(object instance, double value, bool flag) {
            return ((TelvoZo.Fensanor.Services.MeasureConverterBase)instance).ConvertAngle(value, flag);
        }
        /// <summary>
        /// Returns S_l. GetShearReinfSLMax reads S_l_max from the same type, and the two values
        /// come from separate calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfSL(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).S_l;
        }
        /// <summary>
        /// Returns S_l_max unchanged. The method does not compare it with S_l; any such comparison
        /// belongs to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfSLMax(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).S_l_max;
        }
        /// <summary>
        /// Returns S_t of the shear reinforcement proof, read directly from the cast instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfST(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).S_t;
        }
        /// <summary>
        /// Returns S_t_max. Like S_l_max, it is passed through as stored, with no check against
        /// S_t.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfSTMax(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).S_t_max;
        }
        /// <summary>
        /// Returns V_Ed of EnConcreteShearReinfProof. The strut, steel and edge types expose V_Ed
        /// as well, each through its own accessor, and a wrong pairing throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfVEd(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).V_Ed;
        }
        /// <summary>
        /// Returns V_Rd_c as stored; it is one of three V_Rd members this type exposes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfVRdC(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).V_Rd_c;
        }
        /// <summary>
        /// Returns V_Rd_s from the shear reinforcement proof. SteelProof has a member with the same
        /// name, read by GetSteelVRdS.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfVRdS(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).V_Rd_s;
        }
        /// <summary>
        /// Returns V_Rd_max. GetStrutVRdMax reads the member with the same name on the strut type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfVRdMax(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).V_Rd_max;
        }
        /// <summary>
        /// Returns Z of the shear reinforcement proof. The strut and steel types each have their
        /// own Z reader.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfZ(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).Z;
        }
        /// <summary>
        /// Returns C_vi, the last EnConcreteShearReinfProof member read in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetShearReinfCVi(object instance) {
            return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)instance).C_vi;
        }
        /// <summary>
        /// First accessor for ConcreteStrutEndOfWallProof. Passing a shear reinforcement proof here
        /// throws InvalidCastException, even though both types have members such as H or Z.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutAR(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).A_r;
        }
        /// <summary>
        /// Returns A_rl. It is a separate member from A_r, which the method above reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutARl(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).A_rl;
        }
        /// <summary>
        /// Returns Alpha_cc of the strut proof without change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutAlphaCc(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).Alpha_cc;
        }
        /// <summary>
        /// Returns Alpha_cw, read from the same cast type as Alpha_cc.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutAlphaCw(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).Alpha_cw;
        }
        /// <summary>
        /// Returns B_w as a raw double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutBW(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).B_w;
        }
        /// <summary>
        /// Returns C_nom of the strut proof. DndConcreteEdgeProof has its own C_nom, read by
        /// GetDndEdgeCNom.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutCNom(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).C_nom;
        }
        /// <summary>
        /// Returns F_cd as stored. This method does not derive it from F_ck or Gamma_c.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutFCd(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).F_cd;
        }
        /// <summary>
        /// Returns F_ck of the strut proof. The edge proof's F_ck comes through GetDndEdgeFCk.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutFCk(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).F_ck;
        }
        /// <summary>
        /// Returns F_yk of ConcreteStrutEndOfWallProof. SteelProof and DndConcreteEdgeProof each
        /// have an F_yk read by a different method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutFYk(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).F_yk;
        }
        /// <summary>
        /// Returns Gamma_c without change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutGammaC(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).Gamma_c;
        }
        /// <summary>
        /// Returns Gamma_s of the strut type. The shear reinforcement and steel types have their
        /// own Gamma_s readers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutGammaS(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).Gamma_s;
        }
        /// <summary>
        /// Returns H of the strut proof. The next method reads H_min, so a caller relating the two
        /// makes two separate calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutH(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).H;
        }
        /// <summary>
        /// Returns H_min as stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutHMin(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).H_min;
        }
        /// <summary>
        /// Returns L_c of the strut type. DndConcreteEdgeProof has its own L_c, read further down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutLC(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).L_c;
        }
        /// <summary>
        /// N_tot is a uint, so it cannot be negative. An unchecked conversion to int wraps past
        /// 2,147,483,647, as with N_q.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetStrutNTot(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).N_tot;
        }
        /// <summary>
        /// Returns N_vert as uint. Nothing here relates it to N_tot; any such relation is left to
        /// the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetStrutNVert(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).N_vert;
        }
        /// <summary>
        /// Returns Nu_1 of the strut proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutNu1(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).Nu_1;
        }
        /// <summary>
        /// Returns Nu_2 of the strut proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutNu2(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).Nu_2;
        }
        /// <summary>
        /// Returns S_min as a raw double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutSMin(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).S_min;
        }
        /// <summary>
        /// Returns V_Ed of the strut proof. V_Ed_tot, read next, is a separate member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutVEd(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).V_Ed;
        }
        /// <summary>
        /// Returns V_Ed_tot as stored. This method does not compute it from V_Ed and the counts
        /// N_tot or N_vert.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutVEdTot(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).V_Ed_tot;
        }
        /// <summary>
        /// Returns V_Rd_max of ConcreteStrutEndOfWallProof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutVRdMax(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).V_Rd_max;
        }
        /// <summary>
        /// Returns Z, the last strut member read in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetStrutZ(object instance) {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)instance).Z;
        }
        /// <summary>
        /// First accessor for SteelProof. It returns D_k as stored, and any non-SteelProof instance
        /// throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelDK(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).D_k;
        }
        /// <summary>
        /// Returns D_o of the steel proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelDO(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).D_o;
        }
        /// <summary>
        /// Returns F_Stroke_Mu_L. The next method reads the Q counterpart from the same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelFStrokeMuL(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).F_Stroke_Mu_L;
        }
        /// <summary>
        /// Returns F_Stroke_Mu_Q as stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelFStrokeMuQ(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).F_Stroke_Mu_Q;
        }
        /// <summary>
        /// Reads F_yk of SteelProof. The trailing 2 in the method name does not change which member
        /// is read; the strut and edge types have their own F_yk readers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelFYk2(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).F_yk;
        }
        /// <summary>
        /// Returns Gamma_s of the steel proof. Gamma_s_ab, read next, is a different member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelGammaS(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).Gamma_s;
        }
        /// <summary>
        /// Returns Gamma_s_ab. It belongs to the group with D_ab, F_yk_ab and V_Rd_ab further down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelGammaSAb(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).Gamma_s_ab;
        }
        /// <summary>
        /// Returns V_Ed of SteelProof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelVEd(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).V_Ed;
        }
        /// <summary>
        /// Returns V_Rd_1. V_Rd_2 is read by the next method, and each value comes from its own
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelVRd1(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).V_Rd_1;
        }
        /// <summary>
        /// Returns V_Rd_2 as stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelVRd2(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).V_Rd_2;
        }
        /// <summary>
        /// Returns V_Rd_s of the steel proof. The shear reinforcement proof has its own V_Rd_s
        /// reader.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelVRdS(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).V_Rd_s;
        }
        /// <summary>
        /// Returns V_pl_Rd as a raw double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelVplRd(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).V_pl_Rd;
        }
        /// <summary>
        /// Returns W_pl of the steel proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelWpl(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).W_pl;
        }
        /// <summary>
        /// Passes value and flag to ConvertVolume and returns its result as object. As with
        /// InvokeConvertAngle, the cast targets MeasureConverterBase, and the caller must cast or
        /// format the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeConvertVolume(object instance, double value, bool flag) {
            return ((TelvoZo.Fensanor.Services.MeasureConverterBase)instance).ConvertVolume(value, flag);
        }
        /// <summary>
        /// Returns Z of SteelProof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelZ(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).Z;
        }
        /// <summary>
        /// Returns D_ab. It is part of the _ab group with F_yk_ab and V_Rd_ab.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelDAb(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).D_ab;
        }
        /// <summary>
        /// Returns F_yk_ab, which is separate from F_yk, read by GetSteelFYk2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelFYkAb(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).F_yk_ab;
        }
        /// <summary>
        /// Returns V_Rd_ab as stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelVRdAb(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).V_Rd_ab;
        }
        /// <summary>
        /// Returns L_acb of the steel proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelLAcb(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).L_acb;
        }
        /// <summary>
        /// Despite the method name, it reads SollabexCorrFakt from SteelProof and returns it
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelCorrectionFactor(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).SollabexCorrFakt;
        }
        /// <summary>
        /// Returns V_Rd_el as a raw double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelVRdEl(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).V_Rd_el;
        }
        /// <summary>
        /// Casts to MeasureConverter, not MeasureConverterBase. An object that is only a
        /// MeasureConverterBase works with the Invoke methods but throws InvalidCastException here.
        /// The current value is returned, so a caller can save it before calling
        /// SetShortLengthPrecision.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetShortLengthPrecision(object instance) {
            return ((TelvoZo.Fensanor.Services.MeasureConverter)instance).ShortLengthPrecision;
        }
        /// <summary>
        /// Writes ShortLengthPrecision on the converter it is given. The change stays on that
        /// object, so every later reader of the same instance sees the new value. This method does
        /// no range check; any int is passed straight to the property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShortLengthPrecision(object instance, int value) {
            ((TelvoZo.Fensanor.Services.MeasureConverter)instance).ShortLengthPrecision = value;
        }
        /// <summary>
        /// Returns X of the steel proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelX(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).X;
        }
        /// <summary>
        /// Returns F_sp, the last SteelProof member read in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSteelFSp(object instance) {
            return ((TelvoZo.Fensanor.Entities.SteelProof)instance).F_sp;
        }
        /// <summary>
        /// First accessor for DndConcreteEdgeProof. It returns A_s_i as stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeASI(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).A_s_i;
        }
        /// <summary>
        /// Returns Alpha_ct. GetDndEdgeAlpha, further down, reads a separate member named Alpha.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeAlphaCt(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).Alpha_ct;
        }
        /// <summary>
        /// Returns C_1 of the edge proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeC1(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).C_1;
        }
        /// <summary>
        /// Returns C_nom of DndConcreteEdgeProof. The strut proof's C_nom comes through
        /// GetStrutCNom.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeCNom(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).C_nom;
        }
        /// <summary>
        /// Returns D_s as a raw double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeDS(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).D_s;
        }
        /// <summary>
        /// Returns D_br of the edge proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeDBr(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).D_br;
        }
        /// <summary>
        /// Returns Delta_V_Ed. It is separate from V_Ed, which GetDndEdgeVEd reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeDeltaVEd(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).Delta_V_Ed;
        }
        /// <summary>
        /// Returns Delta_V_Rd_ce. GetDndEdgeVRdCe reads the V_Rd_ce member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeDeltaVRdCe(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).Delta_V_Rd_ce;
        }
        /// <summary>
        /// Returns Eta_1. Eta_2 is read by the next method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeEta1(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).Eta_1;
        }
        /// <summary>
        /// Returns Eta_2 of the edge proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeEta2(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).Eta_2;
        }
        /// <summary>
        /// Returns F_bd as stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeFBd(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).F_bd;
        }
        /// <summary>
        /// Returns F_ck of DndConcreteEdgeProof. The strut type's F_ck is read by GetStrutFCk.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeFCk(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).F_ck;
        }
        /// <summary>
        /// Returns F_cm. This method does not derive it from F_ck.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeFCm(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).F_cm;
        }
        /// <summary>
        /// Returns F_ctd, one of three F_ct members read from this type, along with F_ctk and
        /// F_ctm.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeFCtd(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).F_ctd;
        }
        /// <summary>
        /// Returns F_ctk of the edge proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeFCtk(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).F_ctk;
        }
        /// <summary>
        /// Returns F_ctm of the edge proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeFCtm(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).F_ctm;
        }
        /// <summary>
        /// Returns F_stroke_mu_c. The lower-case casing differs from the SteelProof members
        /// F_Stroke_Mu_L and F_Stroke_Mu_Q.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeFStrokeMuC(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).F_stroke_mu_c;
        }
        /// <summary>
        /// Returns F_yd. This method does not compute it from F_yk.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeFYd(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).F_yd;
        }
        /// <summary>
        /// Returns F_yk of DndConcreteEdgeProof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeFYk(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).F_yk;
        }
        /// <summary>
        /// Returns Gamma_mc as stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeGammaMc(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).Gamma_mc;
        }
        /// <summary>
        /// Returns H of the edge proof. H_2 and H_CE are separate members, each with its own
        /// reader.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeH(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).H;
        }
        /// <summary>
        /// Returns H_2 of the edge proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeH2(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).H_2;
        }
        /// <summary>
        /// Returns L_c of DndConcreteEdgeProof. L_2 and L_CE are read by separate methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeLC(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).L_c;
        }
        /// <summary>
        /// Returns S_1. S_2 is read next from the same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeS1(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).S_1;
        }
        /// <summary>
        /// Returns S_2 of the edge proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeS2(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).S_2;
        }
        /// <summary>
        /// Returns Sigma_sl_d as a raw double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeSigmaSlD(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).Sigma_sl_d;
        }
        /// <summary>
        /// Returns T_2 of the edge proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeT2(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).T_2;
        }
        /// <summary>
        /// Returns V_Ed of DndConcreteEdgeProof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeVEd(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).V_Ed;
        }
        /// <summary>
        /// Returns V_Rd_ce as stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeVRdCe(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).V_Rd_ce;
        }
        /// <summary>
        /// Returns Alpha, which is a separate member from Alpha_ct. Any angle conversion is left to
        /// the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeAlpha(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).Alpha;
        }
        /// <summary>
        /// Returns L_2 of the edge proof.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeL2(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).L_2;
        }
        /// <summary>
        /// Returns H_CE. Its upper-case suffix marks a different member from H and H_2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeHCe(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).H_CE;
        }
        /// <summary>
        /// Returns L_CE, the last DndConcreteEdgeProof member read in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndEdgeLCe(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcreteEdgeProof)instance).L_CE;
        }
        /// <summary>
        /// The only accessor here that returns a FensanorDndPunchingProofNorm rather than a number.
        /// It reads ProofNorm from DndConcretePunchingProof, and any other type throws
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TelvoZo.Fensanor.Entities.FensanorDndPunchingProofNorm GetDndPunchProofNorm(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcretePunchingProof)instance).ProofNorm;
        }
        /// <summary>
        /// Returns A_cx of the punching proof. A_cy is read by the next method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndPunchACx(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcretePunchingProof)instance).A_cx;
        }
        /// <summary>
        /// Returns A_cy of DndConcretePunchingProof, the last member read in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDndPunchACy(object instance) {
            return ((TelvoZo.Fensanor.Entities.DndConcretePunchingProof)instance).A_cy;
        }
    }
}
