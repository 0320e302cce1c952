/*
 * Builds one report row for the face-of-wall concrete strut proof at a joint section, with one
 * column set per wall side, and appends it to the given table. The "_Left" columns are read from
 * proofRight and the "_Right" columns from proofLeft. Each value is read from its proof through
 * the Read/GetWall accessors and turned into display text by the MeasureConverter helpers for
 * force, stress, short length or plain number. A missing proof or a value that IsNotANumber flags
 * becomes "-". Because this partial class declares the method virtual, a derived builder can
 * replace the whole row layout.
 */
using System.Data;
using TelvoZo.Fensanor.Entities;
using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// Either proof may be null; the row is still added, with "-" or the not-provided text in
        /// that side's columns.
        /// </summary>
        protected virtual void FillFaceOfWallConcreteStrutRow(DataTable dtNew, int pos, int jointSecId, FaceOfWallProof proofLeft, FaceOfWallProof proofRight, string proofName, DowelSystemType dowelType)
        {
            // Rows.Add() with no values creates a row with column defaults and attaches it to the
            // table at once, so the row is in dtNew before any value is set.
            var row = dtNew.Rows.Add();
            SetDataRowValue(row, "PositionId", pos);
            SetDataRowValue(row, "JointSectionId", jointSecId);
            // The orientation flag comes from proofRight when it exists and falls back to
            // proofLeft otherwise, so with both proofs present the right one decides.
            SetDataRowValue(row, "IsHorizontal", (proofRight != null ? ReadElementHorizontalLoadDowel(ReadProofPosition(proofRight)) : ReadElementHorizontalLoadDowel(ReadProofPosition(proofLeft))));
            SetDataRowValue(row, "ProofName", proofName);

            // isVisible is written only when at least one side has a proof; with both null the
            // column keeps whatever value the new row was given.
            if (proofLeft != null || proofRight != null)
            {
                SetDataRowValue(row, "isVisible", true);
            }

            // The block from here to "Z_Left" fills every "_Left" column from proofRight, each
            // guarded first by the null check and then, for numeric values, by IsNotANumber.
            SetDataRowValue(row, "FaceOfWallType_Left", proofRight == null ? "-" : ReadFaceOfWallProofType(proofRight).ToString());
            // The guards are nested ternaries, so the null test runs first and the accessor is
            // never called on a missing proof. The value is read twice, once for the NaN test and
            // once for conversion.
            SetDataRowValue(row, "Action_Left", proofRight == null ? "-" : IsNotANumber(ReadProofAction(proofRight)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(proofRight), true));
            // Unlike the other columns, the state never shows "-": a missing proof and any state
            // other than Ok both give the localized "Report.ProofNotProvided" text.
            SetDataRowValue(row, "ProofState_Left", proofRight != null && ReadProofState(proofRight) == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided"));
            // Utilization is held as a percent number, so it is divided by 100 before the P0
            // format multiplies it back and rounds to whole percent, for example 87.4 becomes
            // 0.874 and then "87 %" in the current culture. This column has no IsNotANumber guard.
            SetDataRowValue(row, "Utilization_Left", proofRight != null ? string.Format("{0:P0}", ReadProofUtilization(proofRight) / 100.0) : "-");
            SetDataRowValue(row, "Resistance_Left", proofRight == null ? "-" : IsNotANumber(ReadProofResistance(proofRight)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(proofRight), true));
            // The alpha, beta, gamma and nu factors are dimensionless, so they go through
            // ConvertNumberValue rather than a unit converter.
            SetDataRowValue(row, "Alpha_cc_Left", proofRight == null ? "-" : IsNotANumber(GetWallAlphaCc(proofRight)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallAlphaCc(proofRight)));
            SetDataRowValue(row, "Alpha_cw_Left", proofRight == null ? "-" : IsNotANumber(GetWallAlphaCw(proofRight)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallAlphaCw(proofRight)));
            SetDataRowValue(row, "Alpha_r_Left", proofRight == null ? "-" : IsNotANumber(GetWallAlphaR(proofRight)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallAlphaR(proofRight)));
            SetDataRowValue(row, "Alpha_rl_Left", proofRight == null ? "-" : IsNotANumber(GetWallAlphaRl(proofRight)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallAlphaRl(proofRight)));
            // B_w, T and Z are widths and lever lengths and share the ConvertShortLength2 display
            // unit.
            SetDataRowValue(row, "B_w_Left", proofRight == null ? "-" : IsNotANumber(GetWallBw(proofRight)) ? "-" : ConvertShortLength2(MeasureConverter, GetWallBw(proofRight)));
            SetDataRowValue(row, "Beta_1_Left", proofRight == null ? "-" : IsNotANumber(GetWallBeta1(proofRight)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallBeta1(proofRight)));
            SetDataRowValue(row, "Beta_2_Left", proofRight == null ? "-" : IsNotANumber(GetWallBeta2(proofRight)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallBeta2(proofRight)));
            // Concrete strengths F_cd and F_ck go through ConvertStressValue; forces such as the
            // action, resistance and the V_Ed, V_Ed_c and V_Rd_c shears use ConvertForceValue.
            SetDataRowValue(row, "F_cd_Left", proofRight == null ? "-" : IsNotANumber(GetWallFCd(proofRight)) ? "-" : ConvertStressValue(MeasureConverter, GetWallFCd(proofRight), true));
            SetDataRowValue(row, "F_ck_Left", proofRight == null ? "-" : IsNotANumber(GetWallFCk(proofRight)) ? "-" : ConvertStressValue(MeasureConverter, GetWallFCk(proofRight), true));
            SetDataRowValue(row, "Gamma_c_Left", proofRight == null ? "-" : IsNotANumber(GetWallGammaC(proofRight)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallGammaC(proofRight)));
            SetDataRowValue(row, "Nu_1_Left", proofRight == null ? "-" : IsNotANumber(GetWallNu1(proofRight)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallNu1(proofRight)));
            SetDataRowValue(row, "Nu_2_Left", proofRight == null ? "-" : IsNotANumber(GetWallNu2(proofRight)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallNu2(proofRight)));
            SetDataRowValue(row, "T_Left", proofRight == null ? "-" : IsNotANumber(GetWallT(proofRight)) ? "-" : ConvertShortLength2(MeasureConverter, GetWallT(proofRight)));
            SetDataRowValue(row, "V_Ed_Left", proofRight == null ? "-" : IsNotANumber(GetWallVEd(proofRight)) ? "-" : ConvertForceValue(MeasureConverter, GetWallVEd(proofRight), true));
            SetDataRowValue(row, "V_Ed_c_Left", proofRight == null ? "-" : IsNotANumber(GetWallVEdC(proofRight)) ? "-" : ConvertForceValue(MeasureConverter, GetWallVEdC(proofRight), true));
            SetDataRowValue(row, "V_Rd_c_Left", proofRight == null ? "-" : IsNotANumber(GetWallVRdC(proofRight)) ? "-" : ConvertForceValue(MeasureConverter, GetWallVRdC(proofRight), true));
            SetDataRowValue(row, "Z_Left", proofRight == null ? "-" : IsNotANumber(GetWallZ(proofRight)) ? "-" : ConvertShortLength2(MeasureConverter, GetWallZ(proofRight)));
            // The block from here to the end mirrors the "_Left" block column for column but reads
            // from proofLeft. A change to any column's conversion or guard has to be made in both
            // blocks to keep the two sides consistent.
            SetDataRowValue(row, "FaceOfWallType_Right", proofLeft == null ? "-" : ReadFaceOfWallProofType(proofLeft).ToString());
            SetDataRowValue(row, "Action_Right", proofLeft == null ? "-" : IsNotANumber(ReadProofAction(proofLeft)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(proofLeft), true));
            // Same rule as the left state: a null proofLeft or a non-Ok state gives the
            // not-provided text.
            SetDataRowValue(row, "ProofState_Right", proofLeft != null && ReadProofState(proofLeft) == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided"));
            // Same percent conversion as the left side, with "-" only when proofLeft is null.
            SetDataRowValue(row, "Utilization_Right", proofLeft != null ? string.Format("{0:P0}", ReadProofUtilization(proofLeft) / 100.0) : "-");
            SetDataRowValue(row, "Resistance_Right", proofLeft == null ? "-" : IsNotANumber(ReadProofResistance(proofLeft)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(proofLeft), true));
            SetDataRowValue(row, "Alpha_cc_Right", proofLeft == null ? "-" : IsNotANumber(GetWallAlphaCc(proofLeft)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallAlphaCc(proofLeft)));
            SetDataRowValue(row, "Alpha_cw_Right", proofLeft == null ? "-" : IsNotANumber(GetWallAlphaCw(proofLeft)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallAlphaCw(proofLeft)));
            SetDataRowValue(row, "Alpha_r_Right", proofLeft == null ? "-" : IsNotANumber(GetWallAlphaR(proofLeft)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallAlphaR(proofLeft)));
            SetDataRowValue(row, "Alpha_rl_Right", proofLeft == null ? "-" : IsNotANumber(GetWallAlphaRl(proofLeft)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallAlphaRl(proofLeft)));
            SetDataRowValue(row, "B_w_Right", proofLeft == null ? "-" : IsNotANumber(GetWallBw(proofLeft)) ? "-" : ConvertShortLength2(MeasureConverter, GetWallBw(proofLeft)));
            SetDataRowValue(row, "Beta_1_Right", proofLeft == null ? "-" : IsNotANumber(GetWallBeta1(proofLeft)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallBeta1(proofLeft)));
            SetDataRowValue(row, "Beta_2_Right", proofLeft == null ? "-" : IsNotANumber(GetWallBeta2(proofLeft)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallBeta2(proofLeft)));
            SetDataRowValue(row, "F_cd_Right", proofLeft == null ? "-" : IsNotANumber(GetWallFCd(proofLeft)) ? "-" : ConvertStressValue(MeasureConverter, GetWallFCd(proofLeft), true));
            SetDataRowValue(row, "F_ck_Right", proofLeft == null ? "-" : IsNotANumber(GetWallFCk(proofLeft)) ? "-" : ConvertStressValue(MeasureConverter, GetWallFCk(proofLeft), true));
            SetDataRowValue(row, "Gamma_c_Right", proofLeft == null ? "-" : IsNotANumber(GetWallGammaC(proofLeft)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallGammaC(proofLeft)));
            SetDataRowValue(row, "Nu_1_Right", proofLeft == null ? "-" : IsNotANumber(GetWallNu1(proofLeft)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallNu1(proofLeft)));
            SetDataRowValue(row, "Nu_2_Right", proofLeft == null ? "-" : IsNotANumber(GetWallNu2(proofLeft)) ? "-" : ConvertNumberValue(MeasureConverter, GetWallNu2(proofLeft)));
            SetDataRowValue(row, "T_Right", proofLeft == null ? "-" : IsNotANumber(GetWallT(proofLeft)) ? "-" : ConvertShortLength2(MeasureConverter, GetWallT(proofLeft)));
            SetDataRowValue(row, "V_Ed_Right", proofLeft == null ? "-" : IsNotANumber(GetWallVEd(proofLeft)) ? "-" : ConvertForceValue(MeasureConverter, GetWallVEd(proofLeft), true));
            SetDataRowValue(row, "V_Ed_c_Right", proofLeft == null ? "-" : IsNotANumber(GetWallVEdC(proofLeft)) ? "-" : ConvertForceValue(MeasureConverter, GetWallVEdC(proofLeft), true));
            SetDataRowValue(row, "V_Rd_c_Right", proofLeft == null ? "-" : IsNotANumber(GetWallVRdC(proofLeft)) ? "-" : ConvertForceValue(MeasureConverter, GetWallVRdC(proofLeft), true));
            // Z_Right is the last column written; the method returns nothing because the row is
            // already part of dtNew.
            SetDataRowValue(row, "Z_Right", proofLeft == null ? "-" : IsNotANumber(GetWallZ(proofLeft)) ? "-" : ConvertShortLength2(MeasureConverter, GetWallZ(proofLeft)));
        }
    }
}
