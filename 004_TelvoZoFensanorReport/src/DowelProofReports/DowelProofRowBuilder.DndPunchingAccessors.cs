/*
 * Static accessors that let report-row code read numeric values from five kinds of proof entities
 * through parameters typed as object, plus two helpers that run a unit conversion on a converter
 * object. Every method casts its first argument to one fixed type and returns one property or one
 * conversion result. The name prefix (DndPunching, DndNoReinf, DndLongReinf, DndSteel,
 * SiaLongReinf) therefore decides which entity type the caller must pass. None of the methods
 * reads instance state or keeps values between calls, so they can be called in any order. A wrong
 * runtime type throws InvalidCastException and a null argument ends in NullReferenceException, so
 * callers must match each object to its accessor group first.
 */
namespace DowelProofReports {
    using System.Runtime.CompilerServices;
    using ReportingCore;

    partial class DowelProofRowBuilder : ProjectReportBase {
        #region Accessors DndConcretePunchingProof
        /// <summary>
        /// Every method in this group follows the same pattern. The explicit cast is checked at
        /// runtime, so the object must be a DndConcretePunchingProof or derive from it, or the call
        /// throws before any property is read. Nothing is cached, so each call reads the property
        /// again and returns the entity's value at that moment. NoInlining keeps each accessor as
        /// its own call instead of letting the JIT fold it into the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingASlx(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).A_slx;
        }
        /// <summary>
        /// Takes the same kind of object as GetDndPunchingASlx. A row that shows both values can
        /// pass one entity to both calls, and the two reads do not depend on each other or on their
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingASly(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).A_sly;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingAlphaCc(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Alpha_cc;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingBX(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).B_x;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingBY(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).B_y;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingBeta(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Beta;
        }
        /// <summary>
        /// C_Rdc and C_Rkc are separate properties with similar names, and both getters return
        /// double. Swapping GetDndPunchingCRdc and GetDndPunchingCRkc would still compile and run,
        /// so a mix-up would show only as a wrong number in the report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingCRdc(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).C_Rdc;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingCRkc(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).C_Rkc;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingCNom(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).C_nom;
        }
        /// <summary>
        /// Reads C_nom_side, a different property from the C_nom read just above. Both return
        /// double, so picking the wrong one raises no error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingCNomSide(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).C_nom_side;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingD(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).D;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingDL(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).D_l;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingDQ(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).D_q;
        }
        /// <summary>
        /// Delta_V_Ed and Delta_V_Rd_c come back as raw doubles, just like V_Ed and V_Rd_c below.
        /// This file derives neither delta from the other values; any link between them is held in
        /// the entity, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingDeltaVEd(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Delta_V_Ed;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingDeltaVRdC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Delta_V_Rd_c;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingEL(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).E_l;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingER(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).E_r;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingFCd(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).F_cd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingFCk(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).F_ck;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingFYd(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).F_yd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingFYk(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).F_yk;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingGammaC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Gamma_c;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingGammaS(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Gamma_s;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingH(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).H;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingK(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).K;
        }
        /// <summary>
        /// Prefactor_Nu_Min and Nu_min are read by two independent getters. This method does not
        /// combine them, so a caller that needs a product or ratio must compute it itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingPrefactorNuMin(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Prefactor_Nu_Min;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingLC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).L_c;
        }
        /// <summary>
        /// Returns uint, not double. The value can never be negative, and any uint converts to
        /// double exactly (even 4294967295), so widening it for arithmetic loses nothing. Code that
        /// expects a double signature, such as a Func&lt;object, double&gt;, cannot take this
        /// method group without that conversion. GetDndPunchingNQ below has the same return type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetDndPunchingNL(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).N_l;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetDndPunchingNQ(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).N_q;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingNuMin(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Nu_min;
        }
        /// <summary>
        /// Rho_l, Rho_l1, Rho_l2, Rho_lx and Rho_ly are read by five separate getters. None of them
        /// is computed from the others in this file, so changing how one is shown does not affect
        /// the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingRhoL(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Rho_l;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingRhoL1(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Rho_l1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingRhoL2(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Rho_l2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingRhoLx(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Rho_lx;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingRhoLy(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).Rho_ly;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingU(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).U;
        }
        /// <summary>
        /// No unit conversion happens here. Punching values reach the caller in whatever unit the
        /// entity holds them. The only conversion helpers in this file are the moment-per-length
        /// and force-per-length ones in the SiaConcreteLongReinfProof group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingVEd(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).V_Ed;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndPunchingVRdC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcretePunchingProof)e).V_Rd_c;
        }
        #endregion

        #region Accessors DndConcreteNoReinfProof
        /// <summary>
        /// This group casts to DndConcreteNoReinfProof. Many property names repeat those of the
        /// punching group (C_nom, D, D_l, F_ck, Gamma_c, H, K), but a punching proof passed here
        /// throws InvalidCastException unless its type is, or derives from,
        /// DndConcreteNoReinfProof. The prefix, not the property name, sets the required type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfCNom(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).C_nom;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfD(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).D;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfDL(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).D_l;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfDeltaVEd(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).Delta_V_Ed;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfDeltaVRdC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).Delta_V_Rd_c;
        }
        /// <summary>
        /// Reads a single property E. The punching group has no E and reads E_l and E_r instead, so
        /// code moving between the two groups cannot map this getter one-to-one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfE(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).E;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfFCk(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).F_ck;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfGammaC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).Gamma_c;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfH(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).H;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfK(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).K;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfPrefactorNuMin(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).Prefactor_Nu_Min;
        }
        /// <summary>
        /// K, K_1 and K_2 are three distinct properties, each with its own getter in this group.
        /// All return double, so the compiler cannot catch a swap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfK1(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).K_1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfK2(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).K_2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfNuMin(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).Nu_min;
        }
        /// <summary>
        /// As in the other groups, V_Ed and V_Rd_c are returned unconverted and unrounded. Any
        /// formatting or comparison between them happens in the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfVEd(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).V_Ed;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndNoReinfVRdC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof)e).V_Rd_c;
        }
        #endregion

        #region Accessors DndConcreteLongReinfProof
        /// <summary>
        /// This group casts to DndConcreteLongReinfProof. It overlaps heavily with the
        /// no-reinforcement group (C_nom, D, D_l, E, F_ck, Gamma_c, H, K, K_1, K_2). Each getter
        /// still casts to its own type, so the two sets are not interchangeable even where the
        /// property names match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfAC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).A_c;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfAS(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).A_s;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfCRdc(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).C_Rdc;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfCNom(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).C_nom;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfD(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).D;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfDL(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).D_l;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfE(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).E;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfFCk(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).F_ck;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfGammaC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).Gamma_c;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfH(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).H;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfK(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).K;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfK1(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).K_1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfK2(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).K_2;
        }
        /// <summary>
        /// Returns uint like the punching N_l getter. The SiaConcreteLongReinfProof N_l getter
        /// further down returns double, so a caller written for one group's N_l needs a different
        /// delegate type for the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetDndLongReinfNL(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).N_l;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfVEd(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).V_Ed;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfVRdC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).V_Rd_c;
        }
        /// <summary>
        /// C_Rkc and the two delta getters come after V_Rd_c here, unlike in the punching group.
        /// Method order within the class has no effect on behaviour, so new accessors can be added
        /// anywhere in the region.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfCRkc(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).C_Rkc;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfDeltaVEd(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).Delta_V_Ed;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndLongReinfDeltaVRdC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof)e).Delta_V_Rd_c;
        }
        #endregion

        #region Accessors DndSteelProof
        /// <summary>
        /// Only four accessors cast to DndSteelProof. This type is the only cast target in the file
        /// whose resistance properties end in _s (V_Rd_s, Delta_V_Rd_s) rather than _c.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndSteelDeltaVEd(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndSteelProof)e).Delta_V_Ed;
        }
        /// <summary>
        /// Reads Delta_V_Rd_s. A caller reusing concrete-group code must not look for Delta_V_Rd_c
        /// on this type, because no getter here reads it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndSteelDeltaVRdS(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndSteelProof)e).Delta_V_Rd_s;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndSteelVEd(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndSteelProof)e).V_Ed;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDndSteelVRdS(object e) {
            return ((global::TelvoZo.Fensanor.Entities.DndSteelProof)e).V_Rd_s;
        }
        #endregion

        #region Accessors SiaConcreteLongReinfProof
        /// <summary>
        /// This group casts to SiaConcreteLongReinfProof. It also holds the two conversion helpers,
        /// which cast to a converter instead of an entity. Its property set differs from the Dnd
        /// groups: F_sd and F_sk instead of F_yd and F_yk, and per-line values such as M_Rd_line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfACx(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).A_cx;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfASlx(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).A_slx;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfBW(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).B_w;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfBX(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).B_x;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfCNom(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).C_nom;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfD(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).D;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfDL(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).D_l;
        }
        /// <summary>
        /// D_s is a separate property from D and D_l read by the neighbouring getters. All three
        /// return double.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfDS(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).D_s;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfE(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).E;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfFCk(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).F_ck;
        }
        /// <summary>
        /// F_sd and F_sk exist only on SiaConcreteLongReinfProof in this file. Passing a Dnd entity
        /// here throws InvalidCastException even though the Dnd punching entity has similarly named
        /// strength values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfFSd(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).F_sd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfFSk(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).F_sk;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfGammaS(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).Gamma_s;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfGammaC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).Gamma_c;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfH(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).H;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfLC(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).L_c;
        }
        /// <summary>
        /// Returns M_Rd_line raw. Any unit change has to go through ApplyMomentPerLengthConversion,
        /// which a caller can run on this value with a converter object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfMRdLine(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).M_Rd_line;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ApplyMomentPerLengthConversion(object e, double o, bool t) {
            return ((global::TelvoZo.Fensanor.Services.MeasureConverterBase)e).ConvertMomentPerLength(o, t);
        }
        /// <summary>
        /// V_Ed_line is returned without conversion. Its counterpart for display is
        /// ApplyForcePerLengthConversion just below, not the moment-per-length helper above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfVEdLine(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).V_Ed_line;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ApplyForcePerLengthConversion(object e, double o, bool t) {
            return ((global::TelvoZo.Fensanor.Services.MeasureConverterBase)e).ConvertForcePerLength(o, t);
        }
        /// <summary>
        /// Returns double, while both Dnd N_l getters return uint. Code that reads N_l from
        /// different proof kinds has to handle the two return types separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfNL(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).N_l;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfVRdLine(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).V_Rd_line;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfRhoX(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).Rho_x;
        }
        /// <summary>
        /// Tau_cd is the last accessor in this group. Like every getter in the file, it performs
        /// one checked cast and one property read, with no validation of the returned value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSiaLongReinfTauCd(object e) {
            return ((global::TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)e).Tau_cd;
        }
        #endregion
    }
}
