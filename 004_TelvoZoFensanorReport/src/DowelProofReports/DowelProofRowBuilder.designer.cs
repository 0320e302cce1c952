namespace DowelProofReports
{
	using System.Data;
	
	
	internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
	{
		#region Schema
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual global::System.Data.DataTable BuildDndConcreteEdgeProofTable()
		{
			global::System.Data.DataTable dataTable;
			dataTable = new global::System.Data.DataTable("DNDConcreteEdgeProof");
			dataTable.Columns.Add("PositionId", typeof(int));
			dataTable.Columns.Add("JointSectionId", typeof(int));
			dataTable.Columns.Add("IsHorizontal", typeof(bool));
			
			dataTable.Columns.Add("ProofName", typeof(string));
			dataTable.Columns.Add("isVisible", typeof(bool));
			dataTable.Columns.Add("Action_Left", typeof(string));
			dataTable.Columns.Add("ProofState_Left", typeof(string));
			dataTable.Columns.Add("Utilization_Left", typeof(string));
			dataTable.Columns.Add("Resistance_Left", typeof(string));
			dataTable.Columns.Add("A_s_i_Left", typeof(string));
			dataTable.Columns.Add("Alpha_ct_Left", typeof(string));
			dataTable.Columns.Add("C_1_Left", typeof(string));
			dataTable.Columns.Add("C_nom_Left", typeof(string));
			dataTable.Columns.Add("D_s_Left", typeof(string));
			dataTable.Columns.Add("D_br_Left", typeof(string));
			dataTable.Columns.Add("Delta_V_Ed_Left", typeof(string));
			dataTable.Columns.Add("Delta_V_Rd_ce_Left", typeof(string));
			dataTable.Columns.Add("Eta_1_Left", typeof(string));
			dataTable.Columns.Add("Eta_2_Left", typeof(string));
			dataTable.Columns.Add("F_bd_Left", typeof(string));
			dataTable.Columns.Add("F_ck_Left", typeof(string));
			dataTable.Columns.Add("F_cm_Left", typeof(string));
			dataTable.Columns.Add("F_ctd_Left", typeof(string));
			dataTable.Columns.Add("F_ctk_Left", typeof(string));
			dataTable.Columns.Add("F_ctm_Left", typeof(string));
			dataTable.Columns.Add("F_stroke_mu_c_Left", typeof(string));
			dataTable.Columns.Add("F_yd_Left", typeof(string));
			dataTable.Columns.Add("F_yk_Left", typeof(string));
			dataTable.Columns.Add("Gamma_mc_Left", typeof(string));
			dataTable.Columns.Add("H_Left", typeof(string));
			dataTable.Columns.Add("H_2_Left", typeof(string));
			dataTable.Columns.Add("IsDynamicA_Left", typeof(bool));
			dataTable.Columns.Add("L_1i_Left", typeof(global::System.Collections.Generic.List<string>));
			dataTable.Columns.Add("L_c_Left", typeof(string));
			dataTable.Columns.Add("L_ci_Left", typeof(global::System.Collections.Generic.List<string>));
			dataTable.Columns.Add("L_stroke_1i_Left", typeof(global::System.Collections.Generic.List<string>));
			dataTable.Columns.Add("Psi_i_Left", typeof(global::System.Collections.Generic.List<string>));
			dataTable.Columns.Add("S_1_Left", typeof(string));
			dataTable.Columns.Add("S_2_Left", typeof(string));
			dataTable.Columns.Add("Sigma_sl_Left", typeof(string));
			dataTable.Columns.Add("T_2_Left", typeof(string));
			dataTable.Columns.Add("V_Ed_Left", typeof(string));
			dataTable.Columns.Add("V_Rd_1i_Left", typeof(global::System.Collections.Generic.List<string>));
			dataTable.Columns.Add("V_Rd_2i_Left", typeof(global::System.Collections.Generic.List<string>));
			dataTable.Columns.Add("V_Rd_ce_Left", typeof(string));
			dataTable.Columns.Add("V_Rd_c_Left", typeof(string));
			dataTable.Columns.Add("Formula_f_ctk_Left", typeof(string));
			dataTable.Columns.Add("Alpha_Left", typeof(string));
			dataTable.Columns.Add("L_2_Left", typeof(string));
			dataTable.Columns.Add("H_CE_Left", typeof(string));
			dataTable.Columns.Add("L_CE_Left", typeof(string));
			dataTable.Columns.Add("ShortLength_Unit", typeof(string));
			dataTable.Columns.Add("Force_Unit", typeof(string));
			dataTable.Columns.Add("Action_Right", typeof(string));
			dataTable.Columns.Add("ProofState_Right", typeof(string));
			dataTable.Columns.Add("Utilization_Right", typeof(string));
			dataTable.Columns.Add("Resistance_Right", typeof(string));
			dataTable.Columns.Add("A_s_i_Right", typeof(string));
			dataTable.Columns.Add("Alpha_ct_Right", typeof(string));
			dataTable.Columns.Add("C_1_Right", typeof(string));
			dataTable.Columns.Add("C_nom_Right", typeof(string));
			dataTable.Columns.Add("D_s_Right", typeof(string));
			dataTable.Columns.Add("D_br_Right", typeof(string));
			dataTable.Columns.Add("Delta_V_Ed_Right", typeof(string));
			dataTable.Columns.Add("Delta_V_Rd_ce_Right", typeof(string));
			dataTable.Columns.Add("Eta_1_Right", typeof(string));
			dataTable.Columns.Add("Eta_2_Right", typeof(string));
			dataTable.Columns.Add("F_bd_Right", typeof(string));
			dataTable.Columns.Add("F_ck_Right", typeof(string));
			dataTable.Columns.Add("F_cm_Right", typeof(string));
			dataTable.Columns.Add("F_ctd_Right", typeof(string));
			dataTable.Columns.Add("F_ctk_Right", typeof(string));
			dataTable.Columns.Add("F_ctm_Right", typeof(string));
			dataTable.Columns.Add("F_stroke_mu_c_Right", typeof(string));
			dataTable.Columns.Add("F_yd_Right", typeof(string));
			dataTable.Columns.Add("F_yk_Right", typeof(string));
			dataTable.Columns.Add("Gamma_mc_Right", typeof(string));
			dataTable.Columns.Add("H_Right", typeof(string));
			dataTable.Columns.Add("H_2_Right", typeof(string));
			dataTable.Columns.Add("IsDynamicA_Right", typeof(bool));
			dataTable.Columns.Add("L_1i_Right", typeof(global::System.Collections.Generic.List<string>));
			dataTable.Columns.Add("L_c_Right", typeof(string));
			dataTable.Columns.Add("L_ci_Right", typeof(global::System.Collections.Generic.List<string>));
			dataTable.Columns.Add("L_stroke_1i_Right", typeof(global::System.Collections.Generic.List<string>));
			dataTable.Columns.Add("MovementType_Right", typeof(string));
			dataTable.Columns.Add("Psi_i_Right", typeof(global::System.Collections.Generic.List<string>));
			dataTable.Columns.Add("S_1_Right", typeof(string));
			dataTable.Columns.Add("S_2_Right", typeof(string));
			dataTable.Columns.Add("Sigma_sl_Right", typeof(string));
			dataTable.Columns.Add("T_2_Right", typeof(string));
			dataTable.Columns.Add("V_Ed_Right", typeof(string));
			dataTable.Columns.Add("V_Rd_1i_Right", typeof(global::System.Collections.Generic.List<string>));
			dataTable.Columns.Add("V_Rd_2i_Right", typeof(global::System.Collections.Generic.List<string>));
			dataTable.Columns.Add("V_Rd_ce_Right", typeof(string));
			dataTable.Columns.Add("V_Rd_c_Right", typeof(string));
			dataTable.Columns.Add("Formula_f_ctk_Right", typeof(string));
			dataTable.Columns.Add("Alpha_Right", typeof(string));
			dataTable.Columns.Add("L_2_Right", typeof(string));
			dataTable.Columns.Add("H_CE_Right", typeof(string));
			dataTable.Columns.Add("L_CE_Right", typeof(string));
			return dataTable;
		}
		#endregion
	}
}
