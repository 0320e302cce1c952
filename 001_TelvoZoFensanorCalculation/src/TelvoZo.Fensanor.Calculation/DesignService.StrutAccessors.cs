#region Using

    using TelvoZo.Fensanor.Data;
    using TelvoZo.Fensanor.Entities;
    using System;

#endregion

namespace TelvoZo.Fensanor.Calculation
{
    /// <summary>
    ///     The main class for the Fensanor.Calculation library
    /// </summary>
    public partial class DesignService
    {
        /// <summary>
        /// Casts proof to ConcreteStrutEndOfWallProof before reading. An argument of any other
        /// runtime type throws InvalidCastException, and null throws NullReferenceException at the
        /// member access. Every strut-proof accessor below follows this pattern.
        /// </summary>
        internal static double GetStrutFck(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).F_ck;
        }

        /// <summary>
        /// The property is plain storage. No range check is made, so any double, including NaN or a
        /// negative value, is kept as given and comes back unchanged from GetStrutNu2.
        /// </summary>
        internal static void SetStrutNu2(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).Nu_2 = value;
        }

        internal static double GetStrutNu2(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).Nu_2;
        }

        internal static void SetStrutNu1(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).Nu_1 = value;
        }

        /// <summary>
        /// Takes a design job, not a proof. The argument must be a DesignJobWall, so a strut proof
        /// passed here throws InvalidCastException even though the neighbouring methods accept
        /// proofs.
        /// </summary>
        internal static double GetWallEffRowWidth(object job)
        {
            return ((DesignJobWall)job).EffRowWidth;
        }

        internal static void SetStrutWallWidth(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).WallWidth = value;
        }

        /// <summary>
        /// Returns the count as uint. A caller mixing it into double arithmetic can widen it with
        /// ConvertUintToDouble, defined further down.
        /// </summary>
        internal static uint GetWallDowelRowCount(object job)
        {
            return ((DesignJobWall)job).DowelRowCount;
        }

        /// <summary>
        /// Reads back whatever SetStrutWallWidth last stored on this same proof object. A fresh
        /// proof returns the property's default.
        /// </summary>
        internal static double GetStrutWallWidth(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).WallWidth;
        }

        internal static void SetStrutBw(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).B_w = value;
        }

        /// <summary>
        /// N_vert is unsigned, so no negative count can be stored through this setter. A caller
        /// holding a signed value must convert it before calling.
        /// </summary>
        internal static void SetStrutNVert(object proof, uint value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).N_vert = value;
        }

        internal static uint GetStrutNVert(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).N_vert;
        }

        /// <summary>
        /// Same cast rule as the other strut setters. The count is stored exactly as passed, with
        /// no check against N_vert.
        /// </summary>
        internal static void SetStrutNTot(object proof, uint value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).N_tot = value;
        }

        internal static void SetStrutH(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).H = value;
        }

        internal static void SetStrutHMin(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).H_min = value;
        }

        /// <summary>
        /// Returns the stored H_min only. Nothing here compares it with H, so any check between the
        /// two belongs to the caller.
        /// </summary>
        internal static double GetStrutHMin(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).H_min;
        }

        internal static void SetStrutZ(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).Z = value;
        }

        /// <summary>
        /// Alpha_cc and Gamma_c are written by separate setters. A value derived from both, such as
        /// one later stored through SetStrutFcd, uses whatever each holds when it is read.
        /// </summary>
        internal static void SetStrutAlphaCc(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).Alpha_cc = value;
        }

        internal static void SetStrutGammaC(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).Gamma_c = value;
        }

        internal static double GetStrutAlphaCc(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).Alpha_cc;
        }

        internal static double GetStrutGammaC(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).Gamma_c;
        }

        /// <summary>
        /// F_cd is stored as given. It is not recomputed from F_ck, Alpha_cc or Gamma_c when those
        /// change afterwards.
        /// </summary>
        internal static void SetStrutFcd(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).F_cd = value;
        }

        internal static double GetStrutAlphaCw(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).Alpha_cw;
        }

        internal static double GetStrutBw(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).B_w;
        }

        internal static double GetStrutZ(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).Z;
        }

        internal static double GetStrutNu1(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).Nu_1;
        }

        internal static double GetStrutFcd(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).F_cd;
        }

        /// <summary>
        /// Stored by value. Reading it back with GetStrutVRdMax and comparing it with GetStrutVEd
        /// gives the two sides of the proof on the same object.
        /// </summary>
        internal static void SetStrutVRdMax(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).V_Rd_max = value;
        }

        internal static double GetStrutVRdMax(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).V_Rd_max;
        }

        /// <summary>
        /// Reads the wall job's V_Ed as a double copy. After it is written onto a proof with
        /// SetStrutVEd, later changes to the job do not alter the proof.
        /// </summary>
        internal static double GetWallVEd(object job)
        {
            return ((DesignJobWall)job).V_Ed;
        }

        internal static void SetStrutVEd(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).V_Ed = value;
        }

        internal static double GetStrutVEd(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).V_Ed;
        }

        /// <summary>
        /// A_r, A_rl, C_nom and F_yk are written through these setters, and this group of strut
        /// accessors offers no getters to read them back.
        /// </summary>
        internal static void SetStrutAr(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).A_r = value;
        }

        internal static void SetStrutArl(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).A_rl = value;
        }

        internal static void SetStrutCNom(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).C_nom = value;
        }

        internal static void SetStrutFyk(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).F_yk = value;
        }

        /// <summary>
        /// Despite the name, this casts to ConcreteStrutEndOfWallProof and writes that type's
        /// Gamma_s. A LongReinfGirderProof passed here throws InvalidCastException, and
        /// SetGirderGammaSCopy is the accessor that writes the girder proof's Gamma_s.
        /// </summary>
        internal static void SetGirderGammaS(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).Gamma_s = value;
        }

        internal static void SetStrutLc(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).L_c = value;
        }

        internal static void SetStrutSMin(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).S_min = value;
        }

        /// <summary>
        /// Stores the total shear on the strut proof, separate from V_Ed set by SetStrutVEd.
        /// Neither setter updates the other.
        /// </summary>
        internal static void SetStrutVEdTot(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)proof).V_Ed_tot = value;
        }

        /// <summary>
        /// Casts to DesignJob, so it accepts any object whose runtime type is DesignJob or derives
        /// from it.
        /// </summary>
        internal static bool GetJobIsAcousticBox(object job)
        {
            return ((DesignJob)job).IsAcousticBox;
        }

        /// <summary>
        /// From here the proof accessors cast to LongReinfGirderProof. A strut proof passed to them
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetGirderLc(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).L_c = value;
        }

        /// <summary>
        /// Returns the girder job's SuspendedReinforcement untyped. It is not cast here, so the
        /// caller must know its runtime type before handing it to an accessor that casts.
        /// </summary>
        internal static object GetGirderSuspendedReinforcement(object job)
        {
            return ((DesignJobGirder)job).SuspendedReinforcement;
        }

        internal static void SetGirderDSusp(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).D_susp = value;
        }

        internal static void SetGirderNSusp(object proof, uint value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).N_susp = value;
        }

        internal static void SetGirderSSusp(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).S_susp = value;
        }

        /// <summary>
        /// Reads the job's DowelSteelArea property, which differs in name from the method.
        /// </summary>
        internal static double GetGirderDsAk(object job)
        {
            return ((DesignJobGirder)job).DowelSteelArea;
        }

        internal static void SetGirderDab(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).D_ab = value;
        }

        internal static double GetGirderLc(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).L_c;
        }

        internal static uint GetGirderNSusp(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).N_susp;
        }

        internal static double GetGirderDSusp(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).D_susp;
        }

        internal static double GetGirderSSusp(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).S_susp;
        }

        internal static void SetGirderX(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).X = value;
        }

        /// <summary>
        /// Reads GirderDepth from the job. Storing it on the proof is a separate call to
        /// SetGirderHD.
        /// </summary>
        internal static double GetJobGirderHd(object job)
        {
            return ((DesignJobGirder)job).GirderDepth;
        }

        internal static void SetGirderHD(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).H_D = value;
        }

        /// <summary>
        /// Unlike the object-returning accessors, this returns the typed ElementSide, so callers
        /// can compare or switch on it without a cast.
        /// </summary>
        internal static TelvoZo.Fensanor.Entities.ElementSide GetJobActiveSide(object job)
        {
            return ((DesignJob)job).ActiveSide;
        }

        internal static double GetJobConcSlabThickness(object job)
        {
            return ((DesignJobGirder)job).ConcSlabThickness;
        }

        internal static double GetJobDowelHeightOffset(object job)
        {
            return ((DesignJobGirder)job).DowelHeightOffset;
        }

        /// <summary>
        /// Casts to ElementPosition and returns only its Y component.
        /// </summary>
        internal static double GetElementPositionY(object position)
        {
            return ((TelvoZo.Fensanor.Entities.ElementPosition)position).Y;
        }

        /// <summary>
        /// Each of these job offsets and covers is read straight from DesignJobGirder with no unit
        /// conversion. Any geometry combining them is done by the caller.
        /// </summary>
        internal static double GetJobGirderHeightOffset(object job)
        {
            return ((DesignJobGirder)job).GirderHeightOffset;
        }

        /// <summary>
        /// C_1 is stored as given. It is independent of C_nom, which has its own setter below.
        /// </summary>
        internal static void SetGirderC1(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).C_1 = value;
        }

        internal static double GetJobConcCoverTop(object job)
        {
            return ((DesignJobGirder)job).ConcCoverTop;
        }

        internal static void SetGirderCNom(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).C_nom = value;
        }

        internal static double GetGirderHD(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).H_D;
        }

        internal static double GetGirderDab(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).D_ab;
        }

        internal static double GetGirderC1(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).C_1;
        }

        internal static double GetGirderCNom(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).C_nom;
        }

        internal static void SetGirderY(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).Y = value;
        }

        /// <summary>
        /// Same cast as GetJobConcCoverTop, so a DesignJobWall passed here throws
        /// InvalidCastException.
        /// </summary>
        internal static double GetJobConcCoverBottom(object job)
        {
            return ((DesignJobGirder)job).ConcCoverBottom;
        }

        internal static double GetGirderX(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).X;
        }

        internal static double GetGirderY(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).Y;
        }

        /// <summary>
        /// Returns Math.Atan in radians, within -π/2 to π/2. For example, an input of 1 gives about
        /// 0.7854, and NaN gives NaN.
        /// </summary>
        internal static double ComputeArctan(double value)
        {
            return Math.Atan(value);
        }

        /// <summary>
        /// Alpha is stored exactly as passed. If it comes from ComputeArctan it is in radians.
        /// </summary>
        internal static void SetGirderAlpha(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).Alpha = value;
        }

        internal static void SetGirderZEdHor(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).Z_Ed_hor = value;
        }

        internal static void SetGirderASwTot(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).A_sw_tot = value;
        }

        internal static void SetGirderFyk(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).F_yk = value;
        }

        /// <summary>
        /// This is the accessor that casts to LongReinfGirderProof for Gamma_s. It is paired with
        /// GetGirderGammaS below.
        /// </summary>
        internal static void SetGirderGammaSCopy(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).Gamma_s = value;
        }

        internal static double GetGirderFyk(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).F_yk;
        }

        internal static double GetGirderGammaS(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).Gamma_s;
        }

        /// <summary>
        /// F_yd is stored independently of F_yk and Gamma_s, so changing either of those afterwards
        /// leaves F_yd unchanged.
        /// </summary>
        internal static void SetGirderFyd(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).F_yd = value;
        }

        internal static double GetGirderZEdHor(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).Z_Ed_hor;
        }

        internal static double GetGirderFyd(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).F_yd;
        }

        /// <summary>
        /// A_sw_req is written here, while A_sw_tot has its own setter. No comparison between the
        /// two happens in this accessor.
        /// </summary>
        internal static void SetGirderASwReq(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).A_sw_req = value;
        }

        internal static double GetGirderASwTot(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).A_sw_tot;
        }

        internal static void SetGirderZRdHor(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).Z_Rd_hor = value;
        }

        internal static double GetGirderZRdHor(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).Z_Rd_hor;
        }

        internal static void SetGirderVEd(object proof, double value)
        {
            ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).V_Ed = value;
        }

        internal static double GetGirderVEd(object proof)
        {
            return ((TelvoZo.Fensanor.Entities.LongReinfGirderProof)proof).V_Ed;
        }

        /// <summary>
        /// Casts to ReinforcementDefinition, so the object returned by
        /// GetGirderSuspendedReinforcement can be passed in only if that is its runtime type.
        /// </summary>
        internal static double GetReinforcementSpacing0(object definition)
        {
            return ((TelvoZo.Fensanor.Entities.ReinforcementDefinition)definition).Spacing_0;
        }

        /// <summary>
        /// Every uint value, up to 4294967295, is represented exactly as a double, so the
        /// conversion never rounds. For example, 3 becomes 3.0.
        /// </summary>
        internal static double ConvertUintToDouble(uint value)
        {
            return Convert.ToDouble(value);
        }

        internal static double GetReinforcementSpacing2(object definition)
        {
            return ((TelvoZo.Fensanor.Entities.ReinforcementDefinition)definition).Spacing_2;
        }

        /// <summary>
        /// Reads the member spelled SuspendedRenforcement_Pos1 on the wall job and returns it
        /// untyped, so the caller decides how to cast it.
        /// </summary>
        internal static object GetWallSuspendedReinforcementPos1(object job)
        {
            return ((DesignJobWall)job).SuspendedRenforcement_Pos1;
        }

        internal static double GetWallVEdSuspReinfPos1(object job)
        {
            return ((DesignJobWall)job).V_Ed_SuspReinf_Pos1;
        }

        /// <summary>
        /// Casts to BondStrengthResult. The property names differ from the method names, so this
        /// writes EtaOne, and SetBondEta2 writes EtaTwo.
        /// </summary>
        internal static void SetBondEta1(object result, double value)
        {
            ((BondStrengthResult)result).EtaOne = value;
        }

        internal static void SetBondEta2(object result, double value)
        {
            ((BondStrengthResult)result).EtaTwo = value;
        }

        /// <summary>
        /// Writes FactorCtm. Likewise, the Fctk and Fctd accessors map to FactorCtk and FactorCtd.
        /// </summary>
        internal static void SetBondFctm(object result, double value)
        {
            ((BondStrengthResult)result).FactorCtm = value;
        }

        internal static double GetBondFctm(object result)
        {
            return ((BondStrengthResult)result).FactorCtm;
        }

        internal static void SetBondFctk(object result, double value)
        {
            ((BondStrengthResult)result).FactorCtk = value;
        }

        /// <summary>
        /// Returns Math.Log, the natural logarithm. An input of 1 gives 0, 0 gives negative
        /// infinity and a negative value gives NaN, with no exception in any case.
        /// </summary>
        internal static double ComputeNaturalLog(double value)
        {
            return Math.Log(value);
        }

        /// <summary>
        /// Alpha_ct is stored as given. It is not combined with FactorCtk or FactorCtd here.
        /// </summary>
        internal static void SetBondAlphaCt(object result, double value)
        {
            ((BondStrengthResult)result).Alpha_ct = value;
        }

        internal static double GetBondAlphaCt(object result)
        {
            return ((BondStrengthResult)result).Alpha_ct;
        }

        internal static double GetBondFctk(object result)
        {
            return ((BondStrengthResult)result).FactorCtk;
        }

        internal static void SetBondFctd(object result, double value)
        {
            ((BondStrengthResult)result).FactorCtd = value;
        }

        internal static double GetBondEta1(object result)
        {
            return ((BondStrengthResult)result).EtaOne;
        }

        internal static double GetBondEta2(object result)
        {
            return ((BondStrengthResult)result).EtaTwo;
        }

        /// <summary>
        /// Reads back what SetBondFctd last stored on the same result object. An unset result
        /// returns the property's default.
        /// </summary>
        internal static double GetBondFctd(object result)
        {
            return ((BondStrengthResult)result).FactorCtd;
        }
    }
}
