using System.Data;
using TelvoZo.Fensanor.Entities;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		protected virtual void FillProofRow(System.Data.DataTable table, int positionId, int jointSectionId, TelvoZo.Fensanor.Entities.AusConcretePunchingProof rightProof, TelvoZo.Fensanor.Entities.AusConcretePunchingProof leftProof, string proofName, TelvoZo.Fensanor.Entities.DowelSystemType dowelSystemType) {
            System.Data.DataRow row;
            row = table.Rows.Add();
            row["PositionId"] = positionId;
            row["JointSectionId"] = jointSectionId;
            row["IsHorizontal"] = leftProof != null ? ReadElementHorizontalLoadDowel(ReadProofPosition(leftProof)) : ReadElementHorizontalLoadDowel(ReadProofPosition(rightProof));
            row["ProofName"] = proofName;
            if(leftProof != null || rightProof != null)
                row["isVisible"] = true;
            row["Action_Left"] = leftProof != null ? (IsNotANumber(ReadProofAction(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(leftProof), true)) : "-";
            row["ProofState_Left"] = leftProof != null && ReadProofState(leftProof) == TelvoZo.Fensanor.Entities.ProofState.Sufficient ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
            row["Utilization_Left"] = leftProof != null ? string.Format("{0:P0}", (ReadProofUtilization(leftProof) / 100.0)) : "-";
            row["Resistance_Left"] = leftProof != null ? (IsNotANumber(ReadProofResistance(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(leftProof), true)) : "-";
            row["B_w_Left"] = leftProof != null ? (IsNotANumber(AusPunchBw(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchBw(leftProof))) : "-";
            row["Beta_h_Left"] = leftProof != null ? (IsNotANumber(AusPunchBetaH(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, AusPunchBetaH(leftProof))) : "-";
            row["C_Left"] = leftProof != null ? (IsNotANumber(AusPunchC(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchC(leftProof))) : "-";
            row["D_bl_Left"] = leftProof != null ? (IsNotANumber(AusPunchDbl(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchDbl(leftProof))) : "-";
            row["D_bq_Left"] = leftProof != null ? (IsNotANumber(AusPunchDbq(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchDbq(leftProof))) : "-";
            row["D_om_Left"] = leftProof != null ? (IsNotANumber(AusPunchDom(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchDom(leftProof))) : "-";
            row["E_L_Left"] = leftProof != null ? (IsNotANumber(AusPunchEl(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchEl(leftProof))) : "-";
            row["E_R_Left"] = leftProof != null ? (IsNotANumber(AusPunchEr(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchEr(leftProof))) : "-";
            row["F_c_Left"] = leftProof != null ? (IsNotANumber(AusPunchFc(leftProof)) ? "-" : ConvertStressValue(MeasureConverter, AusPunchFc(leftProof), true)) : "-";
            row["F_cv_Left"] = leftProof != null ? (IsNotANumber(AusPunchFcv(leftProof)) ? "-" : ConvertStressValue(MeasureConverter, AusPunchFcv(leftProof), true)) : "-";
            row["F_cv1_Left"] = leftProof != null ? (IsNotANumber(AusPunchFcv1(leftProof)) ? "-" : ConvertStressValue(MeasureConverter, AusPunchFcv1(leftProof), true)) : "-";
            row["F_cv2_Left"] = leftProof != null ? (IsNotANumber(AusPunchFcv2(leftProof)) ? "-" : ConvertStressValue(MeasureConverter, AusPunchFcv2(leftProof), true)) : "-";
            row["H_Left"] = leftProof != null ? (IsNotANumber(AusPunchH(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchH(leftProof))) : "-";
            row["L_c_Left"] = leftProof != null ? (IsNotANumber(AusPunchLc(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchLc(leftProof))) : "-";
            row["N_l_Left"] = leftProof != null ? (IsNotANumber(AusPunchNl(leftProof)) ? "-" : ConvertNumberScaled(MeasureConverter, AusPunchNl(leftProof), 0)) : "-";
            row["Phi_Left"] = leftProof != null ? (IsNotANumber(AusPunchPhi(leftProof)) ? "-" : ConvertNumberScaled(MeasureConverter, AusPunchPhi(leftProof), 1)) : "-";
            row["U_Left"] = leftProof != null ? (IsNotANumber(AusPunchU(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchU(leftProof))) : "-";
            row["V_Ed_Left"] = leftProof != null ? (IsNotANumber(AusPunchVEd(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, AusPunchVEd(leftProof), true)) : "-";
            row["V_do_Left"] = leftProof != null ? (IsNotANumber(AusPunchVdo(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, AusPunchVdo(leftProof), true)) : "-";
            row["V_uo_Left"] = leftProof != null ? (IsNotANumber(AusPunchVuo(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, AusPunchVuo(leftProof), true)) : "-";
            row["X_Left"] = leftProof != null ? (IsNotANumber(AusPunchX(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchX(leftProof))) : "-";
            row["Y_Left"] = leftProof != null ? (IsNotANumber(AusPunchY(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchY(leftProof))) : "-";
            row["Action_Right"] = rightProof != null ? (IsNotANumber(ReadProofAction(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(rightProof), true)) : "-";
            row["ProofState_Right"] = rightProof != null && ReadProofState(rightProof) == TelvoZo.Fensanor.Entities.ProofState.Sufficient ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
            row["Utilization_Right"] = rightProof != null ? string.Format("{0:P0}", (ReadProofUtilization(rightProof) / 100.0)) : "-";
            row["Resistance_Right"] = rightProof != null ? (IsNotANumber(ReadProofResistance(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(rightProof), true)) : "-";
            row["B_w_Right"] = rightProof != null ? (IsNotANumber(AusPunchBw(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchBw(rightProof))) : "-";
            row["Beta_h_Right"] = rightProof != null ? (IsNotANumber(AusPunchBetaH(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, AusPunchBetaH(rightProof))) : "-";
            row["C_Right"] = rightProof != null ? (IsNotANumber(AusPunchC(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchC(rightProof))) : "-";
            row["D_bl_Right"] = rightProof != null ? (IsNotANumber(AusPunchDbl(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchDbl(rightProof))) : "-";
            row["D_bq_Right"] = rightProof != null ? (IsNotANumber(AusPunchDbq(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchDbq(rightProof))) : "-";
            row["D_om_Right"] = rightProof != null ? (IsNotANumber(AusPunchDom(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchDom(rightProof))) : "-";
            row["E_L_Right"] = rightProof != null ? (IsNotANumber(AusPunchEl(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchEl(rightProof))) : "-";
            row["E_R_Right"] = rightProof != null ? (IsNotANumber(AusPunchEr(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchEr(rightProof))) : "-";
            row["F_c_Right"] = rightProof != null ? (IsNotANumber(AusPunchFc(rightProof)) ? "-" : ConvertStressValue(MeasureConverter, AusPunchFc(rightProof), true)) : "-";
            row["F_cv_Right"] = rightProof != null ? (IsNotANumber(AusPunchFcv(rightProof)) ? "-" : ConvertStressValue(MeasureConverter, AusPunchFcv(rightProof), true)) : "-";
            row["F_cv1_Right"] = rightProof != null ? (IsNotANumber(AusPunchFcv1(rightProof)) ? "-" : ConvertStressValue(MeasureConverter, AusPunchFcv1(rightProof), true)) : "-";
            row["F_cv2_Right"] = rightProof != null ? (IsNotANumber(AusPunchFcv2(rightProof)) ? "-" : ConvertStressValue(MeasureConverter, AusPunchFcv2(rightProof), true)) : "-";
            row["H_Right"] = rightProof != null ? (IsNotANumber(AusPunchH(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchH(rightProof))) : "-";
            row["L_c_Right"] = rightProof != null ? (IsNotANumber(AusPunchLc(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchLc(rightProof))) : "-";
            row["N_l_Right"] = rightProof != null ? (IsNotANumber(AusPunchNl(rightProof)) ? "-" : ConvertNumberScaled(MeasureConverter, AusPunchNl(rightProof), 0)) : "-";
            row["Phi_Right"] = rightProof != null ? (IsNotANumber(AusPunchPhi(rightProof)) ? "-" : ConvertNumberScaled(MeasureConverter, AusPunchPhi(rightProof), 1)) : "-";
            row["U_Right"] = rightProof != null ? (IsNotANumber(AusPunchU(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchU(rightProof))) : "-";
            row["V_Ed_Right"] = rightProof != null ? (IsNotANumber(AusPunchVEd(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, AusPunchVEd(rightProof), true)) : "-";
            row["V_do_Right"] = rightProof != null ? (IsNotANumber(AusPunchVdo(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, AusPunchVdo(rightProof), true)) : "-";
            row["V_uo_Right"] = rightProof != null ? (IsNotANumber(AusPunchVuo(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, AusPunchVuo(rightProof), true)) : "-";
            row["X_Right"] = rightProof != null ? (IsNotANumber(AusPunchX(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchX(rightProof))) : "-";
            row["Y_Right"] = rightProof != null ? (IsNotANumber(AusPunchY(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, AusPunchY(rightProof))) : "-";
        }
    }
}
