using System.Data;
using TelvoZo.Fensanor.Entities;
using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        protected virtual void FillProofRow4(DataTable dtNew, int pos, int jointSecId, FaceOfWallProof proofLeft, FaceOfWallProof proofRight, string proofName, DowelSystemType dowelType)
        {
            var row = dtNew.Rows.Add();
            SetDataRowValue(row, "PositionId", pos);
            SetDataRowValue(row, "JointSectionId", jointSecId);
            SetDataRowValue(row, "IsHorizontal", (proofRight != null ? ReadElementHorizontalLoadDowel(ReadProofPosition(proofRight)) : ReadElementHorizontalLoadDowel(ReadProofPosition(proofLeft))));
            SetDataRowValue(row, "ProofName", proofName);

            if (proofLeft != null || proofRight != null)
            {
                SetDataRowValue(row, "isVisible", true);
            }

            SetDataRowValue(row, "FaceOfWallType_Left", proofRight == null ? "-" : ReadFaceOfWallProofType(proofRight).ToString());
            SetDataRowValue(row, "Action_Left", proofRight == null ? "-" : IsNotANumber(ReadProofAction(proofRight)) ? "-" : ConvertForceValue(GetMeasureConverter(), ReadProofAction(proofRight), true));
            SetDataRowValue(row, "ProofState_Left", proofRight != null && ReadProofState(proofRight) == ProofState.Provided ? LocalizeText(GetLocalizer(), "Report.ProofProvided") : LocalizeText(GetLocalizer(), "Report.ProofNotProvided"));
            SetDataRowValue(row, "Utilization_Left", proofRight != null ? string.Format("{0:P0}", ReadProofUtilization(proofRight) / 100.0) : "-");
            SetDataRowValue(row, "Resistance_Left", proofRight == null ? "-" : IsNotANumber(ReadProofResistance(proofRight)) ? "-" : ConvertForceValue(GetMeasureConverter(), ReadProofResistance(proofRight), true));
            SetDataRowValue(row, "Alpha_cc_Left", proofRight == null ? "-" : IsNotANumber(GetWallAlphaCc(proofRight)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallAlphaCc(proofRight)));
            SetDataRowValue(row, "Alpha_cw_Left", proofRight == null ? "-" : IsNotANumber(GetWallAlphaCw(proofRight)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallAlphaCw(proofRight)));
            SetDataRowValue(row, "Alpha_r_Left", proofRight == null ? "-" : IsNotANumber(GetWallAlphaR(proofRight)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallAlphaR(proofRight)));
            SetDataRowValue(row, "Alpha_rl_Left", proofRight == null ? "-" : IsNotANumber(GetWallAlphaRl(proofRight)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallAlphaRl(proofRight)));
            SetDataRowValue(row, "B_w_Left", proofRight == null ? "-" : IsNotANumber(GetWallBw(proofRight)) ? "-" : ConvertShortLength2(GetMeasureConverter(), GetWallBw(proofRight)));
            SetDataRowValue(row, "Beta_1_Left", proofRight == null ? "-" : IsNotANumber(GetWallBeta1(proofRight)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallBeta1(proofRight)));
            SetDataRowValue(row, "Beta_2_Left", proofRight == null ? "-" : IsNotANumber(GetWallBeta2(proofRight)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallBeta2(proofRight)));
            SetDataRowValue(row, "F_cd_Left", proofRight == null ? "-" : IsNotANumber(GetWallFCd(proofRight)) ? "-" : ConvertStressValue(GetMeasureConverter(), GetWallFCd(proofRight), true));
            SetDataRowValue(row, "F_ck_Left", proofRight == null ? "-" : IsNotANumber(GetWallFCk(proofRight)) ? "-" : ConvertStressValue(GetMeasureConverter(), GetWallFCk(proofRight), true));
            SetDataRowValue(row, "Gamma_c_Left", proofRight == null ? "-" : IsNotANumber(GetWallGammaC(proofRight)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallGammaC(proofRight)));
            SetDataRowValue(row, "Nu_1_Left", proofRight == null ? "-" : IsNotANumber(GetWallNu1(proofRight)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallNu1(proofRight)));
            SetDataRowValue(row, "Nu_2_Left", proofRight == null ? "-" : IsNotANumber(GetWallNu2(proofRight)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallNu2(proofRight)));
            SetDataRowValue(row, "T_Left", proofRight == null ? "-" : IsNotANumber(GetWallT(proofRight)) ? "-" : ConvertShortLength2(GetMeasureConverter(), GetWallT(proofRight)));
            SetDataRowValue(row, "V_Ed_Left", proofRight == null ? "-" : IsNotANumber(GetWallVEd(proofRight)) ? "-" : ConvertForceValue(GetMeasureConverter(), GetWallVEd(proofRight), true));
            SetDataRowValue(row, "V_Ed_c_Left", proofRight == null ? "-" : IsNotANumber(GetWallVEdC(proofRight)) ? "-" : ConvertForceValue(GetMeasureConverter(), GetWallVEdC(proofRight), true));
            SetDataRowValue(row, "V_Rd_c_Left", proofRight == null ? "-" : IsNotANumber(GetWallVRdC(proofRight)) ? "-" : ConvertForceValue(GetMeasureConverter(), GetWallVRdC(proofRight), true));
            SetDataRowValue(row, "Z_Left", proofRight == null ? "-" : IsNotANumber(GetWallZ(proofRight)) ? "-" : ConvertShortLength2(GetMeasureConverter(), GetWallZ(proofRight)));
            SetDataRowValue(row, "FaceOfWallType_Right", proofLeft == null ? "-" : ReadFaceOfWallProofType(proofLeft).ToString());
            SetDataRowValue(row, "Action_Right", proofLeft == null ? "-" : IsNotANumber(ReadProofAction(proofLeft)) ? "-" : ConvertForceValue(GetMeasureConverter(), ReadProofAction(proofLeft), true));
            SetDataRowValue(row, "ProofState_Right", proofLeft != null && ReadProofState(proofLeft) == ProofState.Provided ? LocalizeText(GetLocalizer(), "Report.ProofProvided") : LocalizeText(GetLocalizer(), "Report.ProofNotProvided"));
            SetDataRowValue(row, "Utilization_Right", proofLeft != null ? string.Format("{0:P0}", ReadProofUtilization(proofLeft) / 100.0) : "-");
            SetDataRowValue(row, "Resistance_Right", proofLeft == null ? "-" : IsNotANumber(ReadProofResistance(proofLeft)) ? "-" : ConvertForceValue(GetMeasureConverter(), ReadProofResistance(proofLeft), true));
            SetDataRowValue(row, "Alpha_cc_Right", proofLeft == null ? "-" : IsNotANumber(GetWallAlphaCc(proofLeft)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallAlphaCc(proofLeft)));
            SetDataRowValue(row, "Alpha_cw_Right", proofLeft == null ? "-" : IsNotANumber(GetWallAlphaCw(proofLeft)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallAlphaCw(proofLeft)));
            SetDataRowValue(row, "Alpha_r_Right", proofLeft == null ? "-" : IsNotANumber(GetWallAlphaR(proofLeft)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallAlphaR(proofLeft)));
            SetDataRowValue(row, "Alpha_rl_Right", proofLeft == null ? "-" : IsNotANumber(GetWallAlphaRl(proofLeft)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallAlphaRl(proofLeft)));
            SetDataRowValue(row, "B_w_Right", proofLeft == null ? "-" : IsNotANumber(GetWallBw(proofLeft)) ? "-" : ConvertShortLength2(GetMeasureConverter(), GetWallBw(proofLeft)));
            SetDataRowValue(row, "Beta_1_Right", proofLeft == null ? "-" : IsNotANumber(GetWallBeta1(proofLeft)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallBeta1(proofLeft)));
            SetDataRowValue(row, "Beta_2_Right", proofLeft == null ? "-" : IsNotANumber(GetWallBeta2(proofLeft)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallBeta2(proofLeft)));
            SetDataRowValue(row, "F_cd_Right", proofLeft == null ? "-" : IsNotANumber(GetWallFCd(proofLeft)) ? "-" : ConvertStressValue(GetMeasureConverter(), GetWallFCd(proofLeft), true));
            SetDataRowValue(row, "F_ck_Right", proofLeft == null ? "-" : IsNotANumber(GetWallFCk(proofLeft)) ? "-" : ConvertStressValue(GetMeasureConverter(), GetWallFCk(proofLeft), true));
            SetDataRowValue(row, "Gamma_c_Right", proofLeft == null ? "-" : IsNotANumber(GetWallGammaC(proofLeft)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallGammaC(proofLeft)));
            SetDataRowValue(row, "Nu_1_Right", proofLeft == null ? "-" : IsNotANumber(GetWallNu1(proofLeft)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallNu1(proofLeft)));
            SetDataRowValue(row, "Nu_2_Right", proofLeft == null ? "-" : IsNotANumber(GetWallNu2(proofLeft)) ? "-" : ConvertNumberValue(GetMeasureConverter(), GetWallNu2(proofLeft)));
            SetDataRowValue(row, "T_Right", proofLeft == null ? "-" : IsNotANumber(GetWallT(proofLeft)) ? "-" : ConvertShortLength2(GetMeasureConverter(), GetWallT(proofLeft)));
            SetDataRowValue(row, "V_Ed_Right", proofLeft == null ? "-" : IsNotANumber(GetWallVEd(proofLeft)) ? "-" : ConvertForceValue(GetMeasureConverter(), GetWallVEd(proofLeft), true));
            SetDataRowValue(row, "V_Ed_c_Right", proofLeft == null ? "-" : IsNotANumber(GetWallVEdC(proofLeft)) ? "-" : ConvertForceValue(GetMeasureConverter(), GetWallVEdC(proofLeft), true));
            SetDataRowValue(row, "V_Rd_c_Right", proofLeft == null ? "-" : IsNotANumber(GetWallVRdC(proofLeft)) ? "-" : ConvertForceValue(GetMeasureConverter(), GetWallVRdC(proofLeft), true));
            SetDataRowValue(row, "Z_Right", proofLeft == null ? "-" : IsNotANumber(GetWallZ(proofLeft)) ? "-" : ConvertShortLength2(GetMeasureConverter(), GetWallZ(proofLeft)));
        }
    }
}
