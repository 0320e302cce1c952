using System;
using System.Data;
using System.Runtime.CompilerServices;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

using torronia.Toolkit.Collections;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Localization;

using TelvoZo.Fensanor.Visualization;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;

using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FillProofRow(DataTable table, int actionId, int jointId, AusConcreteWebCrushingProof proofRight, AusConcreteWebCrushingProof proofLeft, string anchorname, DowelSystemType anchorType)
        {

            DataRow dataRow = table.Rows.Add();
            dataRow["PositionId"] = actionId;
            dataRow["JointSectionId"] = jointId;
            dataRow["IsHorizontal"] = ((proofLeft != null) ? ReadElementHorizontalLoadDowel(ReadProofPosition(proofLeft)) : ReadElementHorizontalLoadDowel(ReadProofPosition(proofRight)));
            dataRow["ProofName"] = anchorname;

            if (proofLeft != null || proofRight != null)
            {
                dataRow["isVisible"] = true;
            }

            //left
            dataRow["Action_Left"] = (proofLeft != null) ? (double.IsNaN(ReadProofAction(proofLeft)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(proofLeft), true)) : "-";
            dataRow["ProofState_Left"] = (proofLeft == null) ? "-" : ((proofLeft != null && ReadProofState(proofLeft) == ProofState.ProofProvided) ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided"));
            dataRow["Utilization_Left"] = (proofLeft != null) ? string.Format("{0:P0}", (ReadProofUtilization(proofLeft) / 100.0)) : "-";
            dataRow["Resistance_Left"] = (proofLeft != null) ? (double.IsNaN(ReadProofResistance(proofLeft)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(proofLeft), true)) : "-";
            dataRow["B_w_Left"] = (proofLeft != null) ? (double.IsNaN(AusWebBw(proofLeft)) ? "-" : ConvertShortLength2(MeasureConverter, AusWebBw(proofLeft))) : "-";
            dataRow["C_Left"] = (proofLeft != null) ? (double.IsNaN(AusWebC(proofLeft)) ? "-" : ConvertShortLength2(MeasureConverter, AusWebC(proofLeft))) : "-";
            dataRow["D_bl_Left"] = (proofLeft != null) ? (double.IsNaN(AusWebDbl(proofLeft)) ? "-" : ConvertShortLength2(MeasureConverter, AusWebDbl(proofLeft))) : "-";
            dataRow["D_o_Left"] = (proofLeft != null) ? (double.IsNaN(AusWebDo(proofLeft)) ? "-" : ConvertShortLength2(MeasureConverter, AusWebDo(proofLeft))) : "-";
            dataRow["F_c_Left"] = (proofLeft != null) ? (double.IsNaN(AusWebFc(proofLeft)) ? "-" : ConvertStressValue(MeasureConverter, AusWebFc(proofLeft), true)) : "-";
            dataRow["H_Left"] = (proofLeft != null) ? (double.IsNaN(AusWebH(proofLeft)) ? "-" : ConvertShortLength2(MeasureConverter, AusWebH(proofLeft))) : "-";
            dataRow["Phi_Left"] = (proofLeft != null) ? (double.IsNaN(AusWebPhi(proofLeft)) ? "-" : ConvertNumberScaled(MeasureConverter, AusWebPhi(proofLeft), 0)) : "-";
            dataRow["V_Ed_Left"] = (proofLeft != null) ? (double.IsNaN(AusWebVEd(proofLeft)) ? "-" : ConvertForceValue(MeasureConverter, AusWebVEd(proofLeft), true)) : "-";
            dataRow["V_dmax_Left"] = (proofLeft != null) ? (double.IsNaN(AusWebVdmax(proofLeft)) ? "-" : ConvertForceValue(MeasureConverter, AusWebVdmax(proofLeft), true)) : "-";
            dataRow["V_umax_Left"] = (proofLeft != null) ? (double.IsNaN(AusWebVumax(proofLeft)) ? "-" : ConvertForceValue(MeasureConverter, AusWebVumax(proofLeft), true)) : "-";

            // right
            dataRow["Action_Right"] = (proofRight != null) ? (double.IsNaN(ReadProofAction(proofRight)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(proofRight), true)) : "-";
            dataRow["ProofState_Right"] = (proofRight == null) ? "-" : ((proofRight != null && ReadProofState(proofRight) == ProofState.ProofProvided) ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided"));
            dataRow["Utilization_Right"] = (proofRight != null) ? string.Format("{0:P0}", (ReadProofUtilization(proofRight) / 100.0)) : "-";
            dataRow["Resistance_Right"] = (proofRight != null) ? (double.IsNaN(ReadProofResistance(proofRight)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(proofRight), true)) : "-";
            dataRow["B_w_Right"] = (proofRight != null) ? (double.IsNaN(AusWebBw(proofRight)) ? "-" : ConvertShortLength2(MeasureConverter, AusWebBw(proofRight))) : "-";
            dataRow["C_Right"] = (proofRight != null) ? (double.IsNaN(AusWebC(proofRight)) ? "-" : ConvertShortLength2(MeasureConverter, AusWebC(proofRight))) : "-";
            dataRow["D_bl_Right"] = (proofRight != null) ? (double.IsNaN(AusWebDbl(proofRight)) ? "-" : ConvertShortLength2(MeasureConverter, AusWebDbl(proofRight))) : "-";
            dataRow["D_o_Right"] = (proofRight != null) ? (double.IsNaN(AusWebDo(proofRight)) ? "-" : ConvertShortLength2(MeasureConverter, AusWebDo(proofRight))) : "-";
            dataRow["F_c_Right"] = (proofRight != null) ? (double.IsNaN(AusWebFc(proofRight)) ? "-" : ConvertStressValue(MeasureConverter, AusWebFc(proofRight), true)) : "-";
            dataRow["H_Right"] = (proofRight != null) ? (double.IsNaN(AusWebH(proofRight)) ? "-" : ConvertShortLength2(MeasureConverter, AusWebH(proofRight))) : "-";
            dataRow["Phi_Right"] = (proofRight != null) ? (double.IsNaN(AusWebPhi(proofRight)) ? "-" : ConvertNumberScaled(MeasureConverter, AusWebPhi(proofRight), 0)) : "-";
            dataRow["V_Ed_Right"] = (proofRight != null) ? (double.IsNaN(AusWebVEd(proofRight)) ? "-" : ConvertForceValue(MeasureConverter, AusWebVEd(proofRight), true)) : "-";
            dataRow["V_dmax_Right"] = (proofRight != null) ? (double.IsNaN(AusWebVdmax(proofRight)) ? "-" : ConvertForceValue(MeasureConverter, AusWebVdmax(proofRight), true)) : "-";
            dataRow["V_umax_Right"] = (proofRight != null) ? (double.IsNaN(AusWebVumax(proofRight)) ? "-" : ConvertForceValue(MeasureConverter, AusWebVumax(proofRight), true)) : "-";
        }
    

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateProofTable4()
        {
            DataTable tblAusConcretePunchingProof = new DataTable("AusConcretePunchingProof");
            tblAusConcretePunchingProof.Columns.Add("PositionId", typeof(System.Int32));
            tblAusConcretePunchingProof.Columns.Add("JointSectionId", typeof(System.Int32));
            tblAusConcretePunchingProof.Columns.Add("IsHorizontal", typeof(System.Boolean));
            tblAusConcretePunchingProof.Columns.Add("ProofName", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("isVisible", typeof(System.Boolean));
            tblAusConcretePunchingProof.Columns.Add("Action_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("ProofState_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Utilization_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Resistance_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("B_w_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Beta_h_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("C_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("D_bl_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("D_bq_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("D_om_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("E_L_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("E_R_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_c_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_cv_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_cv1_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_cv2_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("H_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("L_c_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("N_l_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Phi_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("U_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("V_Ed_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("V_do_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("V_uo_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("X_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Y_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Action_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("ProofState_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Utilization_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Resistance_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("B_w_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Beta_h_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("C_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("D_bl_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("D_bq_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("D_om_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("E_L_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("E_R_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_c_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_cv_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_cv1_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_cv2_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("H_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("L_c_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("N_l_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Phi_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("U_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("V_Ed_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("V_do_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("V_uo_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("X_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Y_Right", typeof(System.String));
            return tblAusConcretePunchingProof;
        }
    }
}
