using System;
using System.Data;

namespace DowelProofReports
{
    using DevExpress.XtraReports.UI;
    using TelvoZo.Fensanor.Calculation;
    using TelvoZo.Fensanor.Entities;
    using System.Runtime.CompilerServices;

    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void PopulateProofRow(System.Data.DataTable table, int positionId, int jointSectionId, TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof rightProof, TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof leftProof, string proofName, TelvoZo.Fensanor.Entities.DowelSystemType dowelSystemType)
        {
            DataRow row;
            row = table.Rows.Add();

            row["ProofName"] = proofName;
            row["PositionId"] = positionId;
            row["JointSectionId"] = jointSectionId;
            if (leftProof != null || rightProof != null)
            {
                row["isVisible"] = true;
            }

            if (rightProof != null)
            {
                row["IsHorizontal"] = rightProof.Position.IsHorizontalLoadDowel;
            }
            if (leftProof != null)
            {
                row["IsHorizontal"] = leftProof.Position.IsHorizontalLoadDowel;
            }

            row["Action_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Action) ? "-" : ConvertForceValue(GetMeasureConverter(), leftProof.Action, true));
            row["ProofState_Left"] = leftProof != null && leftProof.State == TelvoZo.Fensanor.Entities.ProofState.Provided ? (LocalizeText(GetLocalizer(), "Report.ProofProvided")) : (LocalizeText(GetLocalizer(), "Report.ProofNotProvided"));
            row["Utilization_Left"] = leftProof != null ? (string.Format("{0:P0}", leftProof.UtilizationPercent / 100.0)) : "-";
            row["Resistance_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Resistance) ? "-" : ConvertForceValue(GetMeasureConverter(), leftProof.Resistance, true));

            row["A_r_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.A_r) ? "-" : ConvertShortLength2(GetMeasureConverter(), leftProof.A_r));
            row["A_rl_req_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.A_rl_req) ? "-" : ConvertShortLength2(GetMeasureConverter(), leftProof.A_rl_req));
            row["Alpha_cc_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Alpha_cc) ? "-" : ConvertNumberValue(GetMeasureConverter(), leftProof.Alpha_cc));
            row["Alpha_cw_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Alpha_cw) ? "-" : ConvertNumberValue(GetMeasureConverter(), leftProof.Alpha_cw));
            row["B_w_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.B_w) ? "-" : ConvertShortLength2(GetMeasureConverter(), leftProof.B_w));

            row["C_nom_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.C_nom) ? "-" : ConvertShortLength2(GetMeasureConverter(), leftProof.C_nom));
            row["F_cd_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.F_cd) ? "-" : ConvertStressValue(GetMeasureConverter(), leftProof.F_cd, true));
            row["F_ck_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.F_ck) ? "-" : ConvertStressValue(GetMeasureConverter(), leftProof.F_ck, true));
            row["F_yk_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.F_yk) ? "-" : ConvertStressValue(GetMeasureConverter(), leftProof.F_yk, true));
            row["Gamma_c_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Gamma_c) ? "-" : ConvertNumberValue(GetMeasureConverter(), leftProof.Gamma_c));
            row["Gamma_s_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Gamma_s) ? "-" : ConvertNumberValue(GetMeasureConverter(), leftProof.Gamma_s));

            row["H_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.H) ? "-" : ConvertShortLength2(GetMeasureConverter(), leftProof.H));
            row["H_min_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.H_min) ? "-" : ConvertShortLength2(GetMeasureConverter(), leftProof.H_min));
            row["L_c_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.L_c) ? "-" : ConvertShortLength2(GetMeasureConverter(), leftProof.L_c));
            row["N_tot_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.N_tot) ? "-" : ConvertNumberValue(GetMeasureConverter(), leftProof.N_tot));
            row["N_vert_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.N_vert) ? "-" : ConvertNumberValue(GetMeasureConverter(), leftProof.N_vert));
            row["Nu_1_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Nu_1) ? "-" : ConvertNumberValue(GetMeasureConverter(), leftProof.Nu_1));
            row["Nu_2_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Nu_2) ? "-" : ConvertNumberValue(GetMeasureConverter(), leftProof.Nu_2));
            row["S_min_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.S_min) ? "-" : ConvertShortLength2(GetMeasureConverter(), leftProof.S_min));

            row["V_Ed_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.V_Ed) ? "-" : ConvertForceValue(GetMeasureConverter(), leftProof.V_Ed, true));
            row["V_Ed_tot_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.V_Ed_tot) ? "-" : ConvertForceValue(GetMeasureConverter(), leftProof.V_Ed_tot, true));
            row["V_Rd_max_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.V_Rd_max) ? "-" : ConvertForceValue(GetMeasureConverter(), leftProof.V_Rd_max, true));
            row["z_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.z) ? "-" : ConvertShortLength2(GetMeasureConverter(), leftProof.z));

            row["Action_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Action) ? "-" : ConvertForceValue(GetMeasureConverter(), rightProof.Action, true));
            row["ProofState_Right"] = rightProof != null && rightProof.State == TelvoZo.Fensanor.Entities.ProofState.Provided ? (LocalizeText(GetLocalizer(), "Report.ProofProvided")) : (LocalizeText(GetLocalizer(), "Report.ProofNotProvided"));
            row["Utilization_Right"] = rightProof != null ? (string.Format("{0:P0}", rightProof.UtilizationPercent / 100.0)) : "-";
            row["Resistance_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Resistance) ? "-" : ConvertForceValue(GetMeasureConverter(), rightProof.Resistance, true));

            row["A_r_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.A_r) ? "-" : ConvertShortLength2(GetMeasureConverter(), rightProof.A_r));
            row["A_rl_req_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.A_rl_req) ? "-" : ConvertShortLength2(GetMeasureConverter(), rightProof.A_rl_req));
            row["Alpha_cc_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Alpha_cc) ? "-" : ConvertNumberValue(GetMeasureConverter(), rightProof.Alpha_cc));
            row["Alpha_cw_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Alpha_cw) ? "-" : ConvertNumberValue(GetMeasureConverter(), rightProof.Alpha_cw));
            row["B_w_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.B_w) ? "-" : ConvertShortLength2(GetMeasureConverter(), rightProof.B_w));

            row["C_nom_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.C_nom) ? "-" : ConvertShortLength2(GetMeasureConverter(), rightProof.C_nom));
            row["F_cd_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.F_cd) ? "-" : ConvertStressValue(GetMeasureConverter(), rightProof.F_cd, true));
            row["F_ck_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.F_ck) ? "-" : ConvertStressValue(GetMeasureConverter(), rightProof.F_ck, true));
            row["F_yk_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.F_yk) ? "-" : ConvertStressValue(GetMeasureConverter(), rightProof.F_yk, true));
            row["Gamma_c_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Gamma_c) ? "-" : ConvertNumberValue(GetMeasureConverter(), rightProof.Gamma_c));
            row["Gamma_s_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Gamma_s) ? "-" : ConvertNumberValue(GetMeasureConverter(), rightProof.Gamma_s));

            row["H_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.H) ? "-" : ConvertShortLength2(GetMeasureConverter(), rightProof.H));
            row["H_min_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.H_min) ? "-" : ConvertShortLength2(GetMeasureConverter(), rightProof.H_min));
            row["L_c_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.L_c) ? "-" : ConvertShortLength2(GetMeasureConverter(), rightProof.L_c));
            row["N_tot_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.N_tot) ? "-" : ConvertNumberValue(GetMeasureConverter(), rightProof.N_tot));
            row["N_vert_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.N_vert) ? "-" : ConvertNumberValue(GetMeasureConverter(), rightProof.N_vert));
            row["Nu_1_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Nu_1) ? "-" : ConvertNumberValue(GetMeasureConverter(), rightProof.Nu_1));
            row["Nu_2_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Nu_2) ? "-" : ConvertNumberValue(GetMeasureConverter(), rightProof.Nu_2));
            row["S_min_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.S_min) ? "-" : ConvertShortLength2(GetMeasureConverter(), rightProof.S_min));

            row["V_Ed_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.V_Ed) ? "-" : ConvertForceValue(GetMeasureConverter(), rightProof.V_Ed, true));
            row["V_Ed_tot_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.V_Ed_tot) ? "-" : ConvertForceValue(GetMeasureConverter(), rightProof.V_Ed_tot, true));
            row["V_Rd_max_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.V_Rd_max) ? "-" : ConvertForceValue(GetMeasureConverter(), rightProof.V_Rd_max, true));
            row["z_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.z) ? "-" : ConvertShortLength2(GetMeasureConverter(), rightProof.z));
        }
    }
}
