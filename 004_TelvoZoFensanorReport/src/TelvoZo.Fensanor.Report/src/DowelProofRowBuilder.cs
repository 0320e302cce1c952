using System.Data;
using TelvoZo.Fensanor.Entities;

namespace DowelProofReports {
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase {
        protected virtual void FillProofRow(System.Data.DataTable tbl, int posId, int sectId, AusConcreteLongReinfProof leftProof, AusConcreteLongReinfProof rightProof, string name, DowelSystemType dowelSys) {
            System.Data.DataRow newrow = default(System.Data.DataRow);
            newrow = tbl.Rows.Add();
            newrow["JointSectionId"] = sectId;
            newrow["PositionId"] = posId;
            newrow["IsHorizontal"] = ((rightProof != null) 
                        ? rightProof.Position.IsHorizontal : leftProof.Position.IsHorizontal);
            newrow["ProofName"] = name;
            if ((rightProof != null)) {
                newrow["isVisible"] = true;
            }
            else {
                if ((leftProof != null)) {
                    newrow["isVisible"] = true;
                }
            }
            newrow["Action_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.MemberForce) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, rightProof.MemberForce, true)) 
                        : "-");
            newrow["ProofState_Left"] = (((rightProof != null) 
                        && (rightProof.ProofState == ProofState.Ok)) 
                            ? Localizer.GetString("Report.ProofProvided") 
                            : Localizer.GetString("Report.ProofNotProvided"));
            newrow["Utilization_Left"] = ((rightProof != null) 
                        ? string.Format("{0:P0}", (rightProof.Utilization / 100d))
                        : "-");
            newrow["Resistance_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.ShearResistance) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, rightProof.ShearResistance, true)) 
                        : "-");
            newrow["A_slx_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Area_slx) 
                            ? "-" 
                            : ConvertAreaValue(MeasureConverter, rightProof.Area_slx, true)) 
                        : "-");
            newrow["B_w_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Member_w_or_bw) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, rightProof.Member_w_or_bw)) 
                        : "-");
            newrow["Beta_1_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Beta_1) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, rightProof.Beta_1)) 
                        : "-");
            newrow["Beta_11_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Beta_1_1) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, rightProof.Beta_1_1)) 
                        : "-");
            newrow["Beta_2_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Beta_2) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, rightProof.Beta_2)) 
                        : "-");
            newrow["Beta_3_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Beta_3) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, rightProof.Beta_3)) 
                        : "-");
            newrow["C_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Member_c) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, rightProof.Member_c)) 
                        : "-");
            newrow["D_bl_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Db_l) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, rightProof.Db_l)) 
                        : "-");
            newrow["D_o_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Do) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, rightProof.Do)) 
                        : "-");
            newrow["F_c_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.f_c) 
                            ? "-" 
                            : ConvertStressValue(MeasureConverter, rightProof.f_c, true)) 
                        : "-");
            newrow["F_cv_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.f_cv) 
                            ? "-" 
                            : ConvertStressValue(MeasureConverter, rightProof.f_cv, true)) 
                        : "-");
            newrow["F_cv1_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.f_cv1) 
                            ? "-" 
                            : ConvertStressValue(MeasureConverter, rightProof.f_cv1, true)) 
                        : "-");
            newrow["H_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Member_h) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, rightProof.Member_h)) 
                        : "-");
            newrow["N_l_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.n_l) 
                            ? "-" 
                            : ConvertNumberScaled(MeasureConverter, rightProof.n_l, 0)) 
                        : "-");
            newrow["Phi_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Phi) 
                            ? "-" 
                            : ConvertNumberScaled(MeasureConverter, rightProof.Phi, 2)) 
                        : "-");
            newrow["V_Ed_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.MemberShearForce) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, rightProof.MemberShearForce, true)) 
                        : "-");
            newrow["V_dc_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.V_Rdc) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, rightProof.V_Rdc, true)) 
                        : "-");
            newrow["V_uc_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.V_Rduc) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, rightProof.V_Rduc, true)) 
                        : "-");
            newrow["Action_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.MemberForce) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, leftProof.MemberForce, true)) 
                        : "-");
            newrow["ProofState_Right"] = (((leftProof != null) 
                        && (leftProof.ProofState == ProofState.Ok)) 
                            ? Localizer.GetString("Report.ProofProvided") 
                            : Localizer.GetString("Report.ProofNotProvided"));
            newrow["Utilization_Right"] = ((leftProof != null) 
                        ? string.Format("{0:P0}", (leftProof.Utilization / 100d))
                        : "-");
            newrow["Resistance_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.ShearResistance) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, leftProof.ShearResistance, true)) 
                        : "-");
            newrow["A_slx_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Area_slx) 
                            ? "-" 
                            : ConvertAreaValue(MeasureConverter, leftProof.Area_slx, true)) 
                        : "-");
            newrow["B_w_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Member_w_or_bw) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, leftProof.Member_w_or_bw)) 
                        : "-");
            newrow["Beta_1_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Beta_1) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, leftProof.Beta_1)) 
                        : "-");
            newrow["Beta_11_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Beta_1_1) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, leftProof.Beta_1_1)) 
                        : "-");
            newrow["Beta_2_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Beta_2) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, leftProof.Beta_2)) 
                        : "-");
            newrow["Beta_3_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Beta_3) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, leftProof.Beta_3)) 
                        : "-");
            newrow["C_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Member_c) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, leftProof.Member_c)) 
                        : "-");
            newrow["D_bl_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Db_l) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, leftProof.Db_l)) 
                        : "-");
            newrow["D_o_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Do) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, leftProof.Do)) 
                        : "-");
            newrow["F_c_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.f_c) 
                            ? "-" 
                            : ConvertStressValue(MeasureConverter, leftProof.f_c, true)) 
                        : "-");
            newrow["F_cv_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.f_cv) 
                            ? "-" 
                            : ConvertStressValue(MeasureConverter, leftProof.f_cv, true)) 
                        : "-");
            newrow["F_cv1_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.f_cv1) 
                            ? "-" 
                            : ConvertStressValue(MeasureConverter, leftProof.f_cv1, true)) 
                        : "-");
            newrow["H_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Member_h) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, leftProof.Member_h)) 
                        : "-");
            newrow["N_l_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.n_l) 
                            ? "-" 
                            : ConvertNumberScaled(MeasureConverter, leftProof.n_l, 0)) 
                        : "-");
            newrow["Phi_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Phi) 
                            ? "-" 
                            : ConvertNumberScaled(MeasureConverter, leftProof.Phi, 2)) 
                        : "-");
            newrow["V_Ed_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.MemberShearForce) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, leftProof.MemberShearForce, true)) 
                        : "-");
            newrow["V_dc_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.V_Rdc) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, leftProof.V_Rdc, true)) 
                        : "-");
            newrow["V_uc_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.V_Rduc) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, leftProof.V_Rduc, true)) 
                        : "-");
        }
        
        protected virtual System.Data.DataTable CreateProofTable15() {
            System.Data.DataTable tbl = new System.Data.DataTable("AusConcreteWebCrushingProof");
            tbl.Columns.Add("JointSectionId", typeof(int));
            tbl.Columns.Add("PositionId", typeof(int));
            tbl.Columns.Add("IsHorizontal", typeof(bool));
            tbl.Columns.Add("ProofName", typeof(string));
            tbl.Columns.Add("isVisible", typeof(bool));
            tbl.Columns.Add("Action_Left", typeof(string));
            tbl.Columns.Add("ProofState_Left", typeof(string));
            tbl.Columns.Add("Utilization_Left", typeof(string));
            tbl.Columns.Add("Resistance_Left", typeof(string));
            tbl.Columns.Add("B_w_Left", typeof(string));
            tbl.Columns.Add("C_Left", typeof(string));
            tbl.Columns.Add("D_bl_Left", typeof(string));
            tbl.Columns.Add("D_o_Left", typeof(string));
            tbl.Columns.Add("F_c_Left", typeof(string));
            tbl.Columns.Add("H_Left", typeof(string));
            tbl.Columns.Add("Phi_Left", typeof(string));
            tbl.Columns.Add("V_Ed_Left", typeof(string));
            tbl.Columns.Add("V_dmax_Left", typeof(string));
            tbl.Columns.Add("V_umax_Left", typeof(string));
            tbl.Columns.Add("Action_Right", typeof(string));
            tbl.Columns.Add("ProofState_Right", typeof(string));
            tbl.Columns.Add("Utilization_Right", typeof(string));
            tbl.Columns.Add("Resistance_Right", typeof(string));
            tbl.Columns.Add("B_w_Right", typeof(string));
            tbl.Columns.Add("C_Right", typeof(string));
            tbl.Columns.Add("D_bl_Right", typeof(string));
            tbl.Columns.Add("D_o_Right", typeof(string));
            tbl.Columns.Add("F_c_Right", typeof(string));
            tbl.Columns.Add("H_Right", typeof(string));
            tbl.Columns.Add("Phi_Right", typeof(string));
            tbl.Columns.Add("V_Ed_Right", typeof(string));
            tbl.Columns.Add("V_dmax_Right", typeof(string));
            tbl.Columns.Add("V_umax_Right", typeof(string));
            return tbl;
        }
    }
}
