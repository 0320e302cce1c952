/*
 * Gives the design calculation typed read and write access to single fields of wall proofs, job
 * walls, reinforcement definitions, suspension-reinforcement steel proofs and concrete-strut
 * proofs, always through parameters declared as object. Each accessor casts its argument to one
 * concrete type and touches exactly one member, with no checks of its own. A wrong type throws
 * InvalidCastException, and a null argument fails at the member access. Values therefore move from
 * a job wall onto a proof, or from one proof field to another, by pairing a Read call with a Write
 * call. The only accessor that computes anything is PickLarger.
 */
using System;

using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class DesignService
    {
		/// <summary>
		/// Beta_2 can only be read here. A value for it must come from code that uses
		/// FaceOfWallProof directly.
		/// </summary>
		internal static double ReadWallProofBeta2(object proof)
		{
			return ((FaceOfWallProof)proof).Beta_2;
		}

		/// <summary>
		/// Returns the greater argument through Math.Max, so PickLarger(3.5, 2.0) gives 3.5. If
		/// either argument is NaN the result is NaN, so an unset NaN input carries through rather
		/// than being skipped.
		/// </summary>
		internal static double PickLarger(double first, double second)
		{
			return Math.Max(first, second);
		}

		/// <summary>
		/// Reads the acting shear force of the wall proof. The V_Ed_c written below is a separate
		/// field, and setting one does not change the other.
		/// </summary>
		internal static double ReadWallProofVEd(object proof)
		{
			return ((FaceOfWallProof)proof).V_Ed;
		}

		internal static void WriteWallProofVEdC(object proof, double value)
		{
			((FaceOfWallProof)proof).V_Ed_c = value;
		}

		internal static void WriteWallProofVRdC(object proof, double value)
		{
			((FaceOfWallProof)proof).V_Rd_c = value;
		}

		/// <summary>
		/// Returns the reinforcement as a plain object. It can go into ReadReinforcementDefSpacing1
		/// only if it is a ReinforcementDefinition, and the cast there throws for any other type.
		/// </summary>
		internal static object ReadJobWallVerticalReinforcement(object wall)
		{
			return ((DesignJobWall)wall).VerticalReinforcement;
		}

		internal static void WriteWallProofDReV(object proof, double value)
		{
			((FaceOfWallProof)proof).D_re_v = value;
		}

		internal static void WriteWallProofDReH(object proof, double value)
		{
			((FaceOfWallProof)proof).D_re_h = value;
		}

		internal static void WriteWallProofNV(object proof, double value)
		{
			((FaceOfWallProof)proof).N_v = value;
		}

		/// <summary>
		/// Reads Spacing_1 from a reinforcement definition. No accessor here reads any other
		/// spacing of that type.
		/// </summary>
		internal static double ReadReinforcementDefSpacing1(object definition)
		{
			return ((ReinforcementDefinition)definition).Spacing_1;
		}

		internal static void WriteWallProofSRe(object proof, double value)
		{
			((FaceOfWallProof)proof).S_re = value;
		}

		internal static void WriteWallProofAsTot(object proof, double value)
		{
			((FaceOfWallProof)proof).A_s_tot = value;
		}

		/// <summary>
		/// H_min is read from the job wall and not from the proof, so it reflects the wall input
		/// and no computed value.
		/// </summary>
		internal static double ReadJobWallHMin(object wall)
		{
			return ((DesignJobWall)wall).H_min;
		}

		internal static void WriteWallProofZ(object proof, double value)
		{
			((FaceOfWallProof)proof).Z = value;
		}

		/// <summary>
		/// WallLength comes from the job wall. The proof's L_tot has its own writer, and nothing
		/// here copies one into the other.
		/// </summary>
		internal static double ReadJobWallWallLength(object wall)
		{
			return ((DesignJobWall)wall).WallLength;
		}

		internal static void WriteWallProofLTot(object proof, double value)
		{
			((FaceOfWallProof)proof).L_tot = value;
		}

		internal static double ReadWallProofNV(object proof)
		{
			return ((FaceOfWallProof)proof).N_v;
		}

		internal static double ReadWallProofAsTot(object proof)
		{
			return ((FaceOfWallProof)proof).A_s_tot;
		}

		internal static double ReadWallProofZ(object proof)
		{
			return ((FaceOfWallProof)proof).Z;
		}

		internal static double ReadWallProofLTot(object proof)
		{
			return ((FaceOfWallProof)proof).L_tot;
		}

		/// <summary>
		/// A_s and A_s_req are separate fields. Writing the required area leaves the provided area
		/// unchanged.
		/// </summary>
		internal static void WriteWallProofAs(object proof, double value)
		{
			((FaceOfWallProof)proof).A_s = value;
		}

		internal static void WriteWallProofFYk(object proof, double value)
		{
			((FaceOfWallProof)proof).F_yk = value;
		}

		internal static void WriteWallProofGammaS(object proof, double value)
		{
			((FaceOfWallProof)proof).Gamma_s = value;
		}

		internal static double ReadWallProofFYk(object proof)
		{
			return ((FaceOfWallProof)proof).F_yk;
		}

		internal static double ReadWallProofGammaS(object proof)
		{
			return ((FaceOfWallProof)proof).Gamma_s;
		}

		internal static void WriteWallProofFYd(object proof, double value)
		{
			((FaceOfWallProof)proof).F_yd = value;
		}

		internal static double ReadWallProofFYd(object proof)
		{
			return ((FaceOfWallProof)proof).F_yd;
		}

		/// <summary>
		/// The Z_ld, Z_rd, Z_1d and Z_2d fields each have a read and write pair. The callers decide
		/// the order of computation, and these accessors keep no link between the fields.
		/// </summary>
		internal static void WriteWallProofZLd(object proof, double value)
		{
			((FaceOfWallProof)proof).Z_ld = value;
		}

		internal static double ReadWallProofVEdC(object proof)
		{
			return ((FaceOfWallProof)proof).V_Ed_c;
		}

		internal static double ReadWallProofZLd(object proof)
		{
			return ((FaceOfWallProof)proof).Z_ld;
		}

		internal static void WriteWallProofZRd(object proof, double value)
		{
			((FaceOfWallProof)proof).Z_rd = value;
		}

		internal static double ReadWallProofZRd(object proof)
		{
			return ((FaceOfWallProof)proof).Z_rd;
		}

		/// <summary>
		/// Alpha_cc, F_ck and Gamma_c are stored one by one. F_cd has its own writer, so a later
		/// change to any of the three does not update F_cd.
		/// </summary>
		internal static void WriteWallProofAlphaCc(object proof, double value)
		{
			((FaceOfWallProof)proof).Alpha_cc = value;
		}

		internal static void WriteWallProofFCk(object proof, double value)
		{
			((FaceOfWallProof)proof).F_ck = value;
		}

		internal static void WriteWallProofGammaC(object proof, double value)
		{
			((FaceOfWallProof)proof).Gamma_c = value;
		}

		internal static double ReadWallProofAlphaCc(object proof)
		{
			return ((FaceOfWallProof)proof).Alpha_cc;
		}

		internal static double ReadWallProofFCk(object proof)
		{
			return ((FaceOfWallProof)proof).F_ck;
		}

		internal static double ReadWallProofGammaC(object proof)
		{
			return ((FaceOfWallProof)proof).Gamma_c;
		}

		internal static void WriteWallProofFCd(object proof, double value)
		{
			((FaceOfWallProof)proof).F_cd = value;
		}

		internal static void WriteWallProofAlphaCw(object proof, double value)
		{
			((FaceOfWallProof)proof).Alpha_cw = value;
		}

		internal static void WriteWallProofNu2(object proof, double value)
		{
			((FaceOfWallProof)proof).Nu_2 = value;
		}

		internal static double ReadWallProofNu2(object proof)
		{
			return ((FaceOfWallProof)proof).Nu_2;
		}

		internal static void WriteWallProofNu1(object proof, double value)
		{
			((FaceOfWallProof)proof).Nu_1 = value;
		}

		internal static double ReadWallProofAlphaCw(object proof)
		{
			return ((FaceOfWallProof)proof).Alpha_cw;
		}

		internal static double ReadWallProofNu1(object proof)
		{
			return ((FaceOfWallProof)proof).Nu_1;
		}

		internal static double ReadWallProofFCd(object proof)
		{
			return ((FaceOfWallProof)proof).F_cd;
		}

		internal static void WriteWallProofBw(object proof, double value)
		{
			((FaceOfWallProof)proof).B_w = value;
		}

		/// <summary>
		/// Like the vertical case, this returns the reinforcement untyped. It has to be cast or
		/// passed to ReadReinforcementDefSpacing1 before it is used.
		/// </summary>
		internal static object ReadJobWallHorizontalReinforcement(object wall)
		{
			return ((DesignJobWall)wall).HorizontalReinforcement;
		}

		internal static double ReadJobWallWallThickness(object wall)
		{
			return ((DesignJobWall)wall).WallThickness;
		}

		internal static void WriteWallProofT(object proof, double value)
		{
			((FaceOfWallProof)proof).T = value;
		}

		/// <summary>
		/// ConcCoverSide is the job wall's side cover. C_nom on the proof is stored separately
		/// through WriteWallProofCNom.
		/// </summary>
		internal static double ReadJobWallConcCoverSide(object wall)
		{
			return ((DesignJobWall)wall).ConcCoverSide;
		}

		internal static void WriteWallProofCNom(object proof, double value)
		{
			((FaceOfWallProof)proof).C_nom = value;
		}

		internal static double ReadWallProofT(object proof)
		{
			return ((FaceOfWallProof)proof).T;
		}

		internal static double ReadWallProofCNom(object proof)
		{
			return ((FaceOfWallProof)proof).C_nom;
		}

		internal static double ReadWallProofDReV(object proof)
		{
			return ((FaceOfWallProof)proof).D_re_v;
		}

		internal static double ReadWallProofDReH(object proof)
		{
			return ((FaceOfWallProof)proof).D_re_h;
		}

		internal static void WriteWallProofTs(object proof, double value)
		{
			((FaceOfWallProof)proof).T_s = value;
		}

		internal static double ReadWallProofTs(object proof)
		{
			return ((FaceOfWallProof)proof).T_s;
		}

		internal static double ReadWallProofBw(object proof)
		{
			return ((FaceOfWallProof)proof).B_w;
		}

		internal static void WriteWallProofZ1d(object proof, double value)
		{
			((FaceOfWallProof)proof).Z_1d = value;
		}

		internal static void WriteWallProofZ2d(object proof, double value)
		{
			((FaceOfWallProof)proof).Z_2d = value;
		}

		internal static void WriteWallProofNh(object proof, double value)
		{
			((FaceOfWallProof)proof).N_h = value;
		}

		/// <summary>
		/// WallHeight is read from the job wall, while H on the proof is written and read through
		/// its own pair below.
		/// </summary>
		internal static double ReadJobWallWallHeight(object wall)
		{
			return ((DesignJobWall)wall).WallHeight;
		}

		internal static void WriteWallProofH(object proof, double value)
		{
			((FaceOfWallProof)proof).H = value;
		}

		internal static double ReadWallProofNh(object proof)
		{
			return ((FaceOfWallProof)proof).N_h;
		}

		internal static double ReadWallProofH(object proof)
		{
			return ((FaceOfWallProof)proof).H;
		}

		internal static double ReadWallProofAs(object proof)
		{
			return ((FaceOfWallProof)proof).A_s;
		}

		internal static double ReadWallProofZ1d(object proof)
		{
			return ((FaceOfWallProof)proof).Z_1d;
		}

		internal static double ReadWallProofZ2d(object proof)
		{
			return ((FaceOfWallProof)proof).Z_2d;
		}

		internal static void WriteWallProofAsReq(object proof, double value)
		{
			((FaceOfWallProof)proof).A_s_req = value;
		}

		internal static double ReadWallProofVRdC(object proof)
		{
			return ((FaceOfWallProof)proof).V_Rd_c;
		}

		internal static void WriteWallProofE(object proof, double value)
		{
			((FaceOfWallProof)proof).E = value;
		}

		/// <summary>
		/// M_rd and M_sd each have their own setter. Nothing here compares them, so any check of
		/// one against the other happens in the callers.
		/// </summary>
		internal static void WriteWallProofMRd(object proof, double value)
		{
			((FaceOfWallProof)proof).M_rd = value;
		}

		internal static double ReadWallProofE(object proof)
		{
			return ((FaceOfWallProof)proof).E;
		}

		internal static void WriteWallProofMSd(object proof, double value)
		{
			((FaceOfWallProof)proof).M_sd = value;
		}

		internal static double ReadWallProofMSd(object proof)
		{
			return ((FaceOfWallProof)proof).M_sd;
		}

		internal static double ReadWallProofMRd(object proof)
		{
			return ((FaceOfWallProof)proof).M_rd;
		}

		/// <summary>
		/// From here on the accessors cast to SuspReinfSteelProof and not to FaceOfWallProof.
		/// Passing a wall proof to any of them throws InvalidCastException.
		/// </summary>
		internal static void WriteSteelProofReinfPosition(object proof, SuspReinfEndOfWallPosition value)
		{
			((SuspReinfSteelProof)proof).ReinfPosition = value;
		}

		internal static void WriteSteelProofS(object proof, double value)
		{
			((SuspReinfSteelProof)proof).S = value;
		}

		internal static void WriteSteelProofFYk(object proof, double value)
		{
			((SuspReinfSteelProof)proof).F_yk = value;
		}

		internal static void WriteSteelProofGammaS(object proof, double value)
		{
			((SuspReinfSteelProof)proof).Gamma_s = value;
		}

		internal static double ReadSteelProofFYk(object proof)
		{
			return ((SuspReinfSteelProof)proof).F_yk;
		}

		internal static double ReadSteelProofGammaS(object proof)
		{
			return ((SuspReinfSteelProof)proof).Gamma_s;
		}

		internal static void WriteSteelProofFYd(object proof, double value)
		{
			((SuspReinfSteelProof)proof).F_yd = value;
		}

		/// <summary>
		/// Positions 2, 3 and 4 each have a matching pair of accessors: the reinforcement object
		/// and its acting shear force. A caller needs both to fill one steel proof.
		/// </summary>
		internal static object ReadJobWallSuspReinfPos2(object wall)
		{
			return ((DesignJobWall)wall).SuspendedRenforcement_Pos2;
		}

		/// <summary>
		/// Bar counts are uint. A negative count cannot be stored, and converting one to uint has
		/// to happen at the call site.
		/// </summary>
		internal static void WriteSteelProofN(object proof, uint value)
		{
			((SuspReinfSteelProof)proof).N = value;
		}

		/// <summary>
		/// N_legs and N are separate counts. Any total that combines them must be computed by the
		/// caller.
		/// </summary>
		internal static void WriteSteelProofNLegs(object proof, uint value)
		{
			((SuspReinfSteelProof)proof).N_legs = value;
		}

		internal static void WriteSteelProofD(object proof, double value)
		{
			((SuspReinfSteelProof)proof).D = value;
		}

		internal static double ReadJobWallVEdSuspReinfPos2(object wall)
		{
			return ((DesignJobWall)wall).V_Ed_SuspReinf_Pos2;
		}

		internal static void WriteSteelProofVEd(object proof, double value)
		{
			((SuspReinfSteelProof)proof).V_Ed = value;
		}

		internal static double ReadSteelProofVEd(object proof)
		{
			return ((SuspReinfSteelProof)proof).V_Ed;
		}

		internal static double ReadSteelProofFYd(object proof)
		{
			return ((SuspReinfSteelProof)proof).F_yd;
		}

		/// <summary>
		/// The required area is written independently of A_sw_tot, so a proof can hold a required
		/// and a provided area that no code here compares.
		/// </summary>
		internal static void WriteSteelProofAswReq(object proof, double value)
		{
			((SuspReinfSteelProof)proof).A_sw_req = value;
		}

		internal static uint ReadSteelProofN(object proof)
		{
			return ((SuspReinfSteelProof)proof).N;
		}

		internal static uint ReadSteelProofNLegs(object proof)
		{
			return ((SuspReinfSteelProof)proof).N_legs;
		}

		internal static double ReadSteelProofD(object proof)
		{
			return ((SuspReinfSteelProof)proof).D;
		}

		internal static void WriteSteelProofAswTot(object proof, double value)
		{
			((SuspReinfSteelProof)proof).A_sw_tot = value;
		}

		/// <summary>
		/// Reads the provided total area back so callers can compare it with A_sw_req.
		/// </summary>
		internal static double ReadSteelProofAswTot(object proof)
		{
			return ((SuspReinfSteelProof)proof).A_sw_tot;
		}

		/// <summary>
		/// Returns the reinforcement for position 3 untyped. Its acting shear force is read
		/// separately through ReadJobWallVEdSuspReinfPos3.
		/// </summary>
		internal static object ReadJobWallSuspReinfPos3(object wall)
		{
			return ((DesignJobWall)wall).SuspendedRenforcement_Pos3;
		}

		internal static double ReadJobWallVEdSuspReinfPos3(object wall)
		{
			return ((DesignJobWall)wall).V_Ed_SuspReinf_Pos3;
		}

		internal static object ReadJobWallSuspReinfPos4(object wall)
		{
			return ((DesignJobWall)wall).SuspendedRenforcement_Pos4;
		}

		internal static double ReadJobWallVEdSuspReinfPos4(object wall)
		{
			return ((DesignJobWall)wall).V_Ed_SuspReinf_Pos4;
		}

		/// <summary>
		/// The last accessors cast to ConcreteStrutEndOfWallProof. Only Alpha_cw and F_ck can be
		/// written on that type here, and nothing here reads either back.
		/// </summary>
		internal static void WriteStrutProofAlphaCw(object proof, double value)
		{
			((ConcreteStrutEndOfWallProof)proof).Alpha_cw = value;
		}

		internal static void WriteStrutProofFCk(object proof, double value)
		{
			((ConcreteStrutEndOfWallProof)proof).F_ck = value;
		}
	}
}
