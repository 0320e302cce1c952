using System;
using System.Data;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Localization;
using ReportingCore;

namespace DowelProofReports
{
	internal partial class DowelProofRowBuilder : ProjectReportBase
	{
		#region method(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddPunchingProofRows(DataTable table, int positionId, int jointSectionId, DndConcretePunchingProof proofLeft, DndConcretePunchingProof proofRight, string proofName, DowelSystemType dst)
		{
			var isDin10451 = false;
			if (null != proofRight)
			{
				isDin10451 = FensanorDndPunchingProofNorm.DIN10451 == proofRight.Norm;
			} else if (null != proofLeft)
			{
				isDin10451 = FensanorDndPunchingProofNorm.DIN10451 == proofLeft.Norm;
			}

			var row = table.Rows.Add();

			row["PositionId"] = positionId;
			row["JointSectionId"] = jointSectionId;

			row["IsHorizontal"] = null != proofRight ? proofRight.AreaPosition.IsHorizontal : proofLeft.AreaPosition.IsHorizontal;
			row["ProofName"] = proofName;

			if (null != proofRight || null != proofLeft)
			{
				row["isVisible"] = true;
			}

			row["Action_Left"] = null != proofRight ? double.IsNaN(proofRight.Actions) ? "-" : GetMeasureConverter().ConvertForce(proofRight.Actions, true) : "-";
			row["ProofState_Left"] = (null != proofRight && proofRight.State == ProofState.Complete) ? Localizer.GetString("Report.ProofProvided") : Localizer.GetString("Report.ProofNotProvided");
			row["Utilization_Left"] = null != proofRight ? string.Format("{0:P0}", proofRight.Utilization / 100) : "-";
			row["Resistance_Left"] = null != proofRight ? double.IsNaN(proofRight.Resistance) ? "-" : GetMeasureConverter().ConvertForce(proofRight.Resistance, true) : "-";
			row["A_cx_Left"] = null != proofRight ? double.IsNaN(proofRight.A_cx) ? "-" : GetMeasureConverter().ConvertArea(proofRight.A_cx, true) : "-";
			row["A_cy_Left"] = null != proofRight ? double.IsNaN(proofRight.A_cy) ? "-" : GetMeasureConverter().ConvertArea(proofRight.A_cy, true) : "-";
			row["A_slx_Left"] = null != proofRight ? double.IsNaN(proofRight.A_slx) ? "-" : GetMeasureConverter().ConvertArea(proofRight.A_slx, true) : "-";
			row["A_sly_Left"] = null != proofRight ? double.IsNaN(proofRight.A_sly) ? "-" : GetMeasureConverter().ConvertArea(proofRight.A_sly, true) : "-";
			row["Alpha_cc_Left"] = null != proofRight ? (double.IsNaN(proofRight.Alpha_cc) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.Alpha_cc)) : "-";
			row["B_x_Left"] = null != proofRight ? (double.IsNaN(proofRight.B_x) ? "-" : GetMeasureConverter().ConvertShortLength(proofRight.B_x)) : "-";
			row["B_y_Left"] = null != proofRight ? (double.IsNaN(proofRight.B_y) ? "-" : GetMeasureConverter().ConvertShortLength(proofRight.B_y)) : "-";
			row["Beta_Left"] = null != proofRight ? (double.IsNaN(proofRight.Beta) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.Beta)) : "-";
			row["C_Rdc_Left"] = null != proofRight ? (double.IsNaN(proofRight.C_Rdc) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.C_Rdc)) : "-";
			row["C_Rkc_Left"] = null != proofRight ? (double.IsNaN(proofRight.C_Rkc) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.C_Rkc)) : "-";
			row["C_nom_Left"] = null != proofRight ? (double.IsNaN(proofRight.C_nom) ? "-" : GetMeasureConverter().ConvertShortLength(proofRight.C_nom)) : "-";
			row["C_nom_side_Left"] = null != proofRight ? (double.IsNaN(proofRight.C_nom_side) ? "-" : GetMeasureConverter().ConvertShortLength(proofRight.C_nom_side)) : "-";
			row["D_Left"] = null != proofRight ? (double.IsNaN(proofRight.D) ? "-" : GetMeasureConverter().ConvertShortLength(proofRight.D)) : "-";
			row["D_1_Left"] = null != proofRight ? (double.IsNaN(proofRight.D_1) ? "-" : GetMeasureConverter().ConvertShortLength(proofRight.D_1)) : "-";
			row["D_q_Left"] = null != proofRight ? (double.IsNaN(proofRight.D_q) ? "-" : GetMeasureConverter().ConvertShortLength(proofRight.D_q)) : "-";
			row["Delta_V_Ed_Left"] = null != proofRight ? (double.IsNaN(proofRight.Delta_VEd) ? "-" : GetMeasureConverter().ConvertForce(proofRight.Delta_VEd, true)) : "-";
			row["Delta_V_Rd_c_Left"] = null != proofRight ? (double.IsNaN(proofRight.Delta_VRdc) ? "-" : GetMeasureConverter().ConvertForce(proofRight.Delta_VRdc, true)) : "-";
			row["E_R_Left"] = null != proofRight ? (double.IsNaN(proofRight.E_L) ? "-" : GetMeasureConverter().ConvertShortLength(proofRight.E_L)) : "-";
			row["E_L_Left"] = null != proofRight ? (double.IsNaN(proofRight.E_R) ? "-" : GetMeasureConverter().ConvertShortLength(proofRight.E_R)) : "-";
			row["F_cd_Left"] = null != proofRight ? (double.IsNaN(proofRight.F_cd) ? "-" : GetMeasureConverter().ConvertStress(proofRight.F_cd, true)) : "-";
			row["F_ck_Left"] = null != proofRight ? (double.IsNaN(proofRight.F_ck) ? "-" : GetMeasureConverter().ConvertStress(proofRight.F_ck, true)) : "-";
			row["F_yd_Left"] = null != proofRight ? (double.IsNaN(proofRight.F_yd) ? "-" : GetMeasureConverter().ConvertStress(proofRight.F_yd, true)) : "-";
			row["F_yk_Left"] = null != proofRight ? (double.IsNaN(proofRight.F_yk) ? "-" : GetMeasureConverter().ConvertStress(proofRight.F_yk, true)) : "-";
			row["Gamma_c_Left"] = null != proofRight ? (double.IsNaN(proofRight.Gamma_c) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.Gamma_c)) : "-";
			row["Gamma_s_Left"] = null != proofRight ? (double.IsNaN(proofRight.Gamma_s) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.Gamma_s)) : "-";
			row["H_Left"] = null != proofRight ? (double.IsNaN(proofRight.H) ? "-" : GetMeasureConverter().ConvertShortLength(proofRight.H)) : "-";
			row["K_Left"] = null != proofRight ? (double.IsNaN(proofRight.K) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.K)) : "-";
			row["K_0_Left"] = null != proofRight ? (double.IsNaN(proofRight.K_0) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.K_0, 4)) : "-";
			row["L_c_Left"] = null != proofRight ? (double.IsNaN(proofRight.L_c) ? "-" : GetMeasureConverter().ConvertShortLength(proofRight.L_c)) : "-";
			row["N_l_Left"] = null != proofRight ? (double.IsNaN(proofRight.N_l) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.N_l, 0)) : "-";
			row["N_q_Left"] = null != proofRight ? (double.IsNaN(proofRight.N_q) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.N_q, 0)) : "-";
			row["Nu_min_Left"] = null != proofRight ? (double.IsNaN(proofRight.Nu_min) ? "-" : GetMeasureConverter().ConvertStress(proofRight.Nu_min, true))  : "-";
			row["Rho_l_Left"] = null != proofRight ? (double.IsNaN(proofRight.Rho_l) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.Rho_l, 4)) : "-";
			row["Rho_l1_Left"] = null != proofRight ? (double.IsNaN(proofRight.Rho_l1) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.Rho_l1, 4)) : "-";
			row["Rho_l2_Left"] = null != proofRight ? (double.IsNaN(proofRight.Rho_l2) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.Rho_l2, 4)) : "-";
			row["Rho_lx_Left"] = null != proofRight ? (double.IsNaN(proofRight.Rho_lx) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.Rho_lx, 4)) : "-";
			row["Rho_ly_Left"] = null != proofRight ? (double.IsNaN(proofRight.Rho_ly) ? "-" : GetMeasureConverter().ConvertNumber(proofRight.Rho_ly, 4)) : "-";
			row["U_Left"] = null != proofRight ? (double.IsNaN(proofRight.U) ? "-" : GetMeasureConverter().ConvertShortLength(proofRight.U)) : "-";
			row["V_Ed_Left"] = null != proofRight ? (double.IsNaN(proofRight.V_Ed) ? "-" : GetMeasureConverter().ConvertForce(proofRight.V_Ed, true)) : "-";
			row["V_Rd_c_Left"] = null != proofRight ? (double.IsNaN(proofRight.V_Rd_c) ? "-" : GetMeasureConverter().ConvertForce(proofRight.V_Rd_c, true)) : "-";

			if (null != proofRight)
			{
				row["IsDynamicA_Left"] = proofRight.IsDynamicA;
			}

			row["Action_Right"] = null != proofLeft ? double.IsNaN(proofLeft.Actions) ? "-" : GetMeasureConverter().ConvertForce(proofLeft.Actions, true) : "-";
			row["ProofState_Right"] = (null != proofLeft && proofLeft.State == ProofState.Complete) ? Localizer.GetString("Report.ProofProvided") : Localizer.GetString("Report.ProofNotProvided");
			row["Utilization_Right"] = null != proofLeft ? string.Format("{0:P0}", proofLeft.Utilization / 100) : "-";
			row["Resistance_Right"] = null != proofLeft ? double.IsNaN(proofLeft.Resistance) ? "-" : GetMeasureConverter().ConvertForce(proofLeft.Resistance, true) : "-";
			row["A_cx_Right"] = null != proofLeft ? double.IsNaN(proofLeft.A_cx) ? "-" : GetMeasureConverter().ConvertArea(proofLeft.A_cx, true) : "-";
			row["A_cy_Right"] = null != proofLeft ? double.IsNaN(proofLeft.A_cy) ? "-" : GetMeasureConverter().ConvertArea(proofLeft.A_cy, true) : "-";
			row["A_slx_Right"] = null != proofLeft ? double.IsNaN(proofLeft.A_slx) ? "-" : GetMeasureConverter().ConvertArea(proofLeft.A_slx, true) : "-";
			row["A_sly_Right"] = null != proofLeft ? double.IsNaN(proofLeft.A_sly) ? "-" : GetMeasureConverter().ConvertArea(proofLeft.A_sly, true) : "-";
			row["Alpha_cc_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Alpha_cc) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.Alpha_cc)) : "-";
			row["B_x_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.B_x) ? "-" : GetMeasureConverter().ConvertShortLength(proofLeft.B_x)) : "-";
			row["B_y_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.B_y) ? "-" : GetMeasureConverter().ConvertShortLength(proofLeft.B_y)) : "-";
			row["Beta_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Beta) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.Beta)) : "-";
			row["C_Rdc_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.C_Rdc) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.C_Rdc)) : "-";
			row["C_Rkc_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.C_Rkc) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.C_Rkc)) : "-";
			row["C_nom_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.C_nom) ? "-" : GetMeasureConverter().ConvertShortLength(proofLeft.C_nom)) : "-";
			row["C_nom_side_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.C_nom_side) ? "-" : GetMeasureConverter().ConvertShortLength(proofLeft.C_nom_side)) : "-";
			row["D_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.D) ? "-" : GetMeasureConverter().ConvertShortLength(proofLeft.D)) : "-";
			row["D_1_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.D_1) ? "-" : GetMeasureConverter().ConvertShortLength(proofLeft.D_1)) : "-";
			row["D_q_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.D_q) ? "-" : GetMeasureConverter().ConvertShortLength(proofLeft.D_q)) : "-";
			row["Delta_V_Ed_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Delta_VEd) ? "-" : GetMeasureConverter().ConvertForce(proofLeft.Delta_VEd, true)) : "-";
			row["Delta_V_Rd_c_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Delta_VRdc) ? "-" : GetMeasureConverter().ConvertForce(proofLeft.Delta_VRdc, true)) : "-";
			row["E_L_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.E_L) ? "-" : GetMeasureConverter().ConvertShortLength(proofLeft.E_L)) : "-";
			row["E_R_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.E_R) ? "-" : GetMeasureConverter().ConvertShortLength(proofLeft.E_R)) : "-";
			row["F_cd_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.F_cd) ? "-" : GetMeasureConverter().ConvertStress(proofLeft.F_cd, true)) : "-";
			row["F_ck_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.F_ck) ? "-" : GetMeasureConverter().ConvertStress(proofLeft.F_ck, true)) : "-";
			row["F_yd_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.F_yd) ? "-" : GetMeasureConverter().ConvertStress(proofLeft.F_yd, true)) : "-";
			row["F_yk_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.F_yk) ? "-" : GetMeasureConverter().ConvertStress(proofLeft.F_yk, true)) : "-";
			row["Gamma_c_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Gamma_c) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.Gamma_c)) : "-";
			row["Gamma_s_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Gamma_s) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.Gamma_s)) : "-";
			row["H_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.H) ? "-" : GetMeasureConverter().ConvertShortLength(proofLeft.H)) : "-";
			row["K_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.K) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.K)) : "-";
			row["K_0_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.K_0) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.K_0, 4)) : "-";
			row["L_c_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.L_c) ? "-" : GetMeasureConverter().ConvertShortLength(proofLeft.L_c)) : "-";
			row["N_l_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.N_l) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.N_l, 0)) : "-";
			row["N_q_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.N_q) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.N_q, 0)) : "-";
			row["Nu_min_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Nu_min) ? "-" : GetMeasureConverter().ConvertStress(proofLeft.Nu_min, true))  : "-";
			row["Rho_l_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Rho_l) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.Rho_l, 4)) : "-";
			row["Rho_l1_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Rho_l1) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.Rho_l1, 4)) : "-";
			row["Rho_l2_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Rho_l2) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.Rho_l2, 4)) : "-";
			row["Rho_lx_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Rho_lx) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.Rho_lx, 4)) : "-";
			row["Rho_ly_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Rho_ly) ? "-" : GetMeasureConverter().ConvertNumber(proofLeft.Rho_ly, 4)) : "-";
			row["U_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.U) ? "-" : GetMeasureConverter().ConvertShortLength(proofLeft.U)) : "-";
			row["V_Ed_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.V_Ed) ? "-" : GetMeasureConverter().ConvertForce(proofLeft.V_Ed, true)) : "-";
			row["V_Rd_c_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.V_Rd_c) ? "-" : GetMeasureConverter().ConvertForce(proofLeft.V_Rd_c, true)) : "-";

			if (null != proofLeft)
			{
				row["IsDynamicA_Right"] = proofLeft.IsDynamicA;
			}

			if (isDin10451)
			{
				row["NormName"] = Localizer.GetString("Report.DetailProof.DIN10451");
				row["Formula_V_Rd_c/ct"] = "V_{Rd,ct} = 0.14 \\cdot{} k \\cdot{} (100 \\cdot{} \\rho{}_{l} \\cdot{} f_{ck})^{ \\fract{1}{3}} \\cdot{} u \\cdot{} \\fract{d}{\\beta{}}";
				row["Formula_C_Rdc"] = String.Empty;
				row["Formula_bx"] = "bx = 3 \\cdot{} d_{eff} + l_{c}";
				row["Formula_by"] = "by = 1.5 \\cdot{} d_{eff} + c_{nom\\_side}";
				row["Formula_u"] = "u = \\pi{} \\cdot{} 1.5 \\cdot{} d_{eff} + 2 \\cdot{} c_{nom\\_side} + l_{c}";
				row["Formula_rho_l"] = "\\rho{}_{l} = min\\bracket{round}{()}{0.002, \\fract{0.4 \\cdot{} f_{cd}}{f_{yd} \\cdot{} \\alpha{}_{ cc} }, \\rho{}_{l1}}   with f_{ cd} = \\fract{f_{ ck} \\alpha{}_{ cc}}{\\gamma{}_{c}} and f_{ yd} = \\fract{f_{ yk}}{\\gamma{}_{s}}";
				row["Formula_Vmin"] = String.Empty;
				row["Formula_Delta_V_Ed_V_Rd,c/ct"] = "\\Delta{} V_{Ed} \\lte{} \\Delta{} V_{Rd,ct}";
				row["Formula_V_Ed_V_Rd_c/ct"] = "V_{Ed} \\lte{} V_{Rd,ct}";
				row["Formula_Delta_Rd_c/ct"] = "\\Delta{} V_{Rd,ct} = 0.5 \\cdot{} V_{Rd,ct}";
				row["Name_Delta_V_Rd_c/ct"] = "\\Delta{} V_{Rd,ct}";
				row["Name_V_Rd_c/ct"] = "V_{Rd,ct}";
				row["isEC2"] = false;
			}
			else
			{
				row["isEC2"] = true;
				row["NormName"] = Localizer.GetString("Report.DetailProof.EC2");
				row["Formula_C_Rdc"] = "C_{Rdc} = \\fract{0.18}{\\gamma{}_{c}}";
				row["Formula_V_Rd_c/ct"] = "V_{Rd,c} = max \\bracket{rect}{()}{\\nu{}_{min}, C_{Rdc} \\cdot{} k \\cdot{} \\bracket{round}{()}{100 \\cdot{} \\rho{}_{ l} \\cdot{} f_{ck}}^{1/3}} \\cdot{} u \\cdot{} \\fract{d}{ß}";
				row["Formula_bx"] = "bx = 3 \\cdot{} d_{eff} + l_{c}";
				row["Formula_by"] = "by = 1.5 \\cdot{} d_{eff} + c_{nom\\_side}";
				row["Formula_u"] = "u = \\pi{} \\cdot{} 1.5 \\cdot{} d_{eff} + 2 \\cdot{} c_{nom\\_side} + l_{c}";
				row["Formula_rho_l"] = "\\rho{}_{l} = min\\bracket{round}{()}{0.002, \\fract{0.5 \\cdot{} f_{cd}}{f_{yd}}, \\rho{}_{l1}}   with f_{ cd} = \\fract{f_{ ck} \\alpha{}_{ cc}}{\\gamma{}_{c}} and f_{ yd} = \\fract{f_{ yk}}{\\gamma{}_{s}}";
				row["Formula_Vmin"] = "\\nu{}_{min} = \\fract{k_{0}}{\\gamma{}_{c}} \\cdot{} min(k, 2)^{\\fract{3}{2}} \\cdot{} \\sqrt2{f_{ck}}";
				row["Formula_Delta_V_Ed_V_Rd,c/ct"] = "\\Delta{} V_{Ed} \\lte{} \\Delta{} V_{Rd,c}";
				row["Formula_V_Ed_V_Rd_c/ct"] = "V_{Ed} \\lte{} V_{Rd,c}";
				row["Formula_Delta_Rd_c/ct"] = "\\Delta{} V_{Rd,c} = 0.5 \\cdot{} V_{Rd,c}";
				row["Name_Delta_V_Rd_c/ct"] = "\\Delta{} V_{Rd,c}";
				row["Name_V_Rd_c/ct"] = "V_{Rd,c}";
			}
		}
		#endregion
	}
}
