/*
 * Turns untyped proof objects into single numbers for report rows, and hands raw values to a unit
 * converter. Each accessor takes an object, casts it to one of five proof entity types
 * (ConcreteEdgeProof, EnConcretePunchingProof, FaceOfWallProof, SuspReinfSteelProof or
 * EnConcreteShearReinfProof) and returns one member as a double or uint. Two helpers cast a
 * converter to MeasureConverterBase and forward a value to its moment or length conversion. All
 * methods are static and this class holds no fields, so the methods share no state here and can be
 * called in any order. Every method is marked NoInlining, so the JIT keeps each one as a separate
 * call.
 */
using System;
using ReportingCore;
using TelvoZo.Fensanor.Services;
namespace DowelProofReports {
internal partial class DowelProofRowBuilder : ProjectReportBase {
/// <summary>
/// Reads H_CE from a ConcreteEdgeProof. Like every accessor here, the parameter is typed object, so
/// the caller needs no compile-time proof type. Passing another proof type throws
/// InvalidCastException. A null argument throws NullReferenceException when the member is read, so
/// no reader ever returns a default value for a missing proof.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetEdgeHCE(System.Object proof)
{
// There is no type test before the cast, so the check and the read happen in one expression, and
// any failure surfaces here rather than in the caller.
return ((TelvoZo.Fensanor.Entities.ConcreteEdgeProof)proof).H_CE;
}
/// <summary>
/// Pairs with GetEdgeHCE and uses the same cast, so both readers must receive the same
/// ConcreteEdgeProof instance to describe one proof.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetEdgeLCE(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.ConcreteEdgeProof)proof).L_CE;
}
/// <summary>
/// The EnConcretePunchingProof readers begin here and end at GetPunchingVRdC. Each call repeats its
/// own cast, so a caller reading thirty values from one proof performs thirty type checks instead
/// of holding one typed reference.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingACx(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).A_cx;
}
/// <summary>
/// A_cx and A_cy come back as two separate doubles from the same proof, and the caller must pass
/// the same object to both to keep them consistent.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingACy(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).A_cy;
}
/// <summary>
/// A_slx and A_sly are distinct members from A_cx and A_cy above; mixing up the four readers
/// compiles without error, because all of them take object and return double.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingASlx(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).A_slx;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingASly(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).A_sly;
}
/// <summary>
/// Alpha_cc is also read from FaceOfWallProof and EnConcreteShearReinfProof through GetWallAlphaCc
/// and GetShearAlphaCc. The three readers are not interchangeable, because each one casts to its
/// own entity type.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingAlphaCc(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).Alpha_cc;
}
/// <summary>
/// B_x and B_y follow the same x/y split as the A_c readers.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingBx(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).B_x;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingBy(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).B_y;
}
/// <summary>
/// The punching proof exposes a single Beta, while the wall proof has Beta_1 and Beta_2, read by
/// GetWallBeta1 and GetWallBeta2.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingBeta(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).Beta;
}
/// <summary>
/// C_Rdc and C_Rkc are two different members; the next reader returns C_Rkc, so swapping these two
/// calls gives a different value with no error.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingCRdc(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).C_Rdc;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingCRkc(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).C_Rkc;
}
/// <summary>
/// C_nom and C_nom_side are read separately, and C_nom also exists on the wall and shear proofs
/// under their own readers.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingCNom(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).C_nom;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingCNomSide(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).C_nom_side;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingD(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).D;
}
/// <summary>
/// GetPunchingDQ returns D_q as a double, while GetShearDQ returns a member with the same name as a
/// uint. The two results therefore differ in type even though the names match.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingDL(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).D_l;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingDQ(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).D_q;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingEL(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).E_l;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingER(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).E_r;
}
/// <summary>
/// The F_cd, F_ck, F_yd and F_yk readers appear again for the wall, steel and shear proofs. Each
/// set reads only its own entity type.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingFCd(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).F_cd;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingFCk(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).F_ck;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingFYd(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).F_yd;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingFYk(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).F_yk;
}
/// <summary>
/// Gamma_c and Gamma_s are read as doubles here. The steel proof's Gamma_s is read by
/// GetSteelGammaS2.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingGammaC(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).Gamma_c;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingGammaS(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).Gamma_s;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingH(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).H;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingK(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).K;
}
/// <summary>
/// Prefactor_Nu_Min and Nu_min are separate members, read by this method and by GetPunchingNuMin.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingPrefactorNuMin(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).Prefactor_Nu_Min;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingLC(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).L_c;
}
/// <summary>
/// N_l is returned as a uint. C# widens uint to double implicitly, so mixing it with the double
/// readers compiles without a cast. However, subtracting two uint results wraps around in an
/// unchecked context: for example, 2u - 3u gives 4294967295.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static uint GetPunchingNL(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).N_l;
}
/// <summary>
/// N_q uses the same uint type as N_l, so the wrap-around rule above applies to it as well.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static uint GetPunchingNQ(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).N_q;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingNuMin(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).Nu_min;
}
/// <summary>
/// Rho_l, Rho_l1, Rho_l2, Rho_lx and Rho_ly are five separate members with five separate readers.
/// None of them is derived from the others in this code.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingRhoL(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).Rho_l;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingRhoL1(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).Rho_l1;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingRhoL2(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).Rho_l2;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingRhoLx(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).Rho_lx;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingRhoLy(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).Rho_ly;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingU(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).U;
}
/// <summary>
/// V_Ed is read from the punching proof. The wall and steel proofs have their own V_Ed readers,
/// GetWallVEd and GetSteelVEd2.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingVEd(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).V_Ed;
}
/// <summary>
/// Last of the punching readers. It returns V_Rd_c, which is distinct from the V_Ed value above.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetPunchingVRdC(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcretePunchingProof)proof).V_Rd_c;
}
/// <summary>
/// The FaceOfWallProof readers start here and end at GetWallLTot. The two converter helpers sit
/// among them, but they do not read any proof themselves.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallAlphaCc(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Alpha_cc;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallAlphaCw(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Alpha_cw;
}
/// <summary>
/// Alpha_r and Alpha_rl are read separately from Alpha_cc and Alpha_cw.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallAlphaR(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Alpha_r;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallAlphaRl(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Alpha_rl;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallBw(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).B_w;
}
/// <summary>
/// Beta_1 and Beta_2 are two members, unlike the single Beta on the punching proof.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallBeta1(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Beta_1;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallBeta2(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Beta_2;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallFCd(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).F_cd;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallFCk(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).F_ck;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallGammaC(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Gamma_c;
}
/// <summary>
/// Nu_1 and Nu_2 are wall members. They are unrelated in this code to the punching proof's Nu_min.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallNu1(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Nu_1;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallNu2(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Nu_2;
}
/// <summary>
/// T and T_s (read by GetWallTS) are different members of the same wall proof.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallT(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).T;
}
/// <summary>
/// The wall proof exposes three shear-related values: V_Ed, V_Ed_c and V_Rd_c, each returned by its
/// own reader.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallVEd(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).V_Ed;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallVEdC(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).V_Ed_c;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallVRdC(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).V_Rd_c;
}
/// <summary>
/// Z is separate from Z_1d, Z_2d, Z_ld and Z_rd, which are read further down.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallZ(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Z;
}
/// <summary>
/// A_s_req and A_s come from two readers. Any comparison between them is left to the caller.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallASReq(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).A_s_req;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallAS(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).A_s;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallCNom(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).C_nom;
}
/// <summary>
/// D_re_h and D_re_v are read as independent doubles.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallDReH(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).D_re_h;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallDReV(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).D_re_v;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallE(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).E;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallFYd(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).F_yd;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallFYk(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).F_yk;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallGammaS(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Gamma_s;
}
/// <summary>
/// T_s is read from the wall proof only.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallTS(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).T_s;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallZ1d(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Z_1d;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallZ2d(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Z_2d;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallZld(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Z_ld;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallZrd(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).Z_rd;
}
/// <summary>
/// S_re is a single double member of the wall proof.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallSRe(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).S_re;
}
/// <summary>
/// N_h and N_v are returned as doubles, unlike the uint counts on the punching, steel and shear
/// proofs, so they do not wrap on subtraction.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallNh(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).N_h;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallNv(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).N_v;
}
/// <summary>
/// H also exists on the punching proof, read by GetPunchingH. This reader accepts only a
/// FaceOfWallProof.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallH(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).H;
}
/// <summary>
/// M_rd returns the raw stored double. Any unit change happens only if the caller passes it through
/// ApplyMomentConversion.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallMRd(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).M_rd;
}
/// <summary>
/// Casts converter to MeasureConverterBase and forwards value and option unchanged to
/// ConvertMoment, returning its result typed as object. Its meaning depends entirely on
/// ConvertMoment. A converter of another type throws InvalidCastException, and a null converter
/// throws NullReferenceException before any conversion runs.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static System.Object ApplyMomentConversion(System.Object converter, double value, bool option)
{
return ((MeasureConverterBase)converter).ConvertMoment(value, option);
}
/// <summary>
/// M_sd is read separately from M_rd. Its double result fits the value parameter of
/// ApplyMomentConversion, and nothing there checks that the number is actually a moment.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallMSd(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).M_sd;
}
/// <summary>
/// Last of the wall readers. L_tot is a raw double, for example as input to ApplyLengthConversion.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetWallLTot(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.FaceOfWallProof)proof).L_tot;
}
/// <summary>
/// Works like ApplyMomentConversion but calls ConvertLength instead. It has the same cast failures
/// on a wrong or null converter. The result is returned as object, so callers must cast or format
/// it themselves.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static System.Object ApplyLengthConversion(System.Object converter, double value, bool option)
{
return ((MeasureConverterBase)converter).ConvertLength(value, option);
}
/// <summary>
/// The SuspReinfSteelProof readers start here and end at GetSteelASwReq, each casting to that type.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetSteelASwTot(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.SuspReinfSteelProof)proof).A_sw_tot;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetSteelD(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.SuspReinfSteelProof)proof).D;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetSteelFYd(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.SuspReinfSteelProof)proof).F_yd;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetSteelFYk(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.SuspReinfSteelProof)proof).F_yk;
}
/// <summary>
/// Reads Gamma_s from the steel proof, not from the punching or wall proof, despite sharing the
/// member name.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetSteelGammaS2(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.SuspReinfSteelProof)proof).Gamma_s;
}
/// <summary>
/// N and N_legs are both returned as uint, so the unsigned wrap-around noted for N_l applies here
/// too.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static uint GetSteelN(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.SuspReinfSteelProof)proof).N;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static uint GetSteelNLegs(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.SuspReinfSteelProof)proof).N_legs;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetSteelS(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.SuspReinfSteelProof)proof).S;
}
/// <summary>
/// Reads V_Ed from the steel proof. It fails with InvalidCastException if given a punching or wall
/// proof, even though both of those also have V_Ed.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetSteelVEd2(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.SuspReinfSteelProof)proof).V_Ed;
}
/// <summary>
/// A_sw_req and A_sw_tot are separate reads. This class does not compare them.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetSteelASwReq(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.SuspReinfSteelProof)proof).A_sw_req;
}
/// <summary>
/// The EnConcreteShearReinfProof readers begin here and run to GetShearGammaC, the last method in
/// the class.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetShearASw(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).A_sw;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetShearASwReq(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).A_sw_req;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetShearAlphaCc(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).Alpha_cc;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetShearAlphaCw(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).Alpha_cw;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetShearCNom(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).C_nom;
}
/// <summary>
/// D_q is a uint on the shear proof but a double on the punching proof, so code that reads both
/// must handle the two types differently.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static uint GetShearDQ(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).D_q;
}
/// <summary>
/// D and E are read as doubles from the shear proof, alongside the same-named members on other
/// proof types.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetShearD(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).D;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetShearE(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).E;
}
/// <summary>
/// F_cd, F_ck, F_yd and F_yk are read from the shear proof through the same one-cast, one-member
/// pattern used throughout.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetShearFCd(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).F_cd;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetShearFCk(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).F_ck;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetShearFYd(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).F_yd;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetShearFYk(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).F_yk;
}
/// <summary>
/// Gamma_c is the final shear reader and follows the same cast and null rules as every accessor
/// above.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
internal static double GetShearGammaC(System.Object proof)
{
return ((TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof)proof).Gamma_c;
}
}
}
