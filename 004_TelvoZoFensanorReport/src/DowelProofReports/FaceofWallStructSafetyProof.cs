/*
 * Builds the empty schema for a face-of-wall structural safety proof table: a few key columns for
 * position, joint section and orientation, then one block of string columns for the left face and
 * one for the right face. The method only defines columns and adds no rows, so callers fill rows
 * using these exact names. Because it is protected and virtual, subclasses of the row builder can
 * replace the layout.
 */
using System.Data;
using System.Runtime.CompilerServices;

namespace DowelProofReports
{
	internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
	{
		/// <summary>
		/// NoInlining stops the JIT from folding this body into its callers, so the method always
		/// runs as its own frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual DataTable CreateFaceOfWallStructSafetyProofTable()
		{
			// The table name matters once the table joins a DataSet, which rejects two tables with
			// the same name and namespace.
			DataTable dataTable = new DataTable("FaceofWallStructSafetyProof");
			// Only these five key columns are typed int or bool; every later column is string, so
			// numeric results must be formatted before they are stored.
			dataTable.Columns.Add("PositionId", typeof(int));
			dataTable.Columns.Add("JointSectionId", typeof(int));
			dataTable.Columns.Add("IsHorizontal", typeof(bool));
			dataTable.Columns.Add("ProofName", typeof(string));
			dataTable.Columns.Add("isVisible", typeof(bool));
			// The left block has 35 columns: face type and result fields first, then the design
			// quantities, each ending in _Left.
			dataTable.Columns.Add("FaceOfWallType_Left", typeof(string));
			dataTable.Columns.Add("Action_Left", typeof(string));
			dataTable.Columns.Add("ProofState_Left", typeof(string));
			dataTable.Columns.Add("Utilization_Left", typeof(string));
			dataTable.Columns.Add("Resistance_Left", typeof(string));
			dataTable.Columns.Add("A_sw_v_Left", typeof(string));
			dataTable.Columns.Add("Alpha_cc_Left", typeof(string));
			dataTable.Columns.Add("Alpha_cw_Left", typeof(string));
			dataTable.Columns.Add("B_w_Left", typeof(string));
			dataTable.Columns.Add("Beta_1_Left", typeof(string));
			dataTable.Columns.Add("Beta_2_Left", typeof(string));
			dataTable.Columns.Add("C_nom_Left", typeof(string));
			dataTable.Columns.Add("D_re_v_Left", typeof(string));
			dataTable.Columns.Add("D_re_h_Left", typeof(string));
			dataTable.Columns.Add("E_Left", typeof(string));
			dataTable.Columns.Add("F_cd_Left", typeof(string));
			dataTable.Columns.Add("F_ck_Left", typeof(string));
			dataTable.Columns.Add("F_yd_Left", typeof(string));
			dataTable.Columns.Add("F_yk_Left", typeof(string));
			dataTable.Columns.Add("Gamma_c_Left", typeof(string));
			dataTable.Columns.Add("Gamma_s_Left", typeof(string));
			dataTable.Columns.Add("M_rd_Left", typeof(string));
			dataTable.Columns.Add("M_sd_Left", typeof(string));
			dataTable.Columns.Add("Nu_1_Left", typeof(string));
			dataTable.Columns.Add("Nu_2_Left", typeof(string));
			dataTable.Columns.Add("T_Left", typeof(string));
			dataTable.Columns.Add("T_sv_Left", typeof(string));
			dataTable.Columns.Add("V_Ed_Left", typeof(string));
			dataTable.Columns.Add("V_Rd_c_Left", typeof(string));
			dataTable.Columns.Add("Z_Left", typeof(string));
			dataTable.Columns.Add("Z_ld_Left", typeof(string));
			dataTable.Columns.Add("Z_rd_Left", typeof(string));
			dataTable.Columns.Add("N_v_Left", typeof(string));
			dataTable.Columns.Add("L_Left", typeof(string));
			dataTable.Columns.Add("V_Ed_c_Left", typeof(string));
			// The right block has 37 columns. It adds A_r1_req_Right and A_s_h_Right, which have
			// no left counterpart, and it lists D_re_h before D_re_v. Code filling both sides
			// therefore cannot rely on matching column positions and should address columns by
			// name.
			dataTable.Columns.Add("FaceOfWallType_Right", typeof(string));
			dataTable.Columns.Add("Action_Right", typeof(string));
			dataTable.Columns.Add("ProofState_Right", typeof(string));
			dataTable.Columns.Add("Utilization_Right", typeof(string));
			dataTable.Columns.Add("Resistance_Right", typeof(string));
			dataTable.Columns.Add("A_r1_req_Right", typeof(string));
			dataTable.Columns.Add("A_s_h_Right", typeof(string));
			dataTable.Columns.Add("A_sw_v_Right", typeof(string));
			dataTable.Columns.Add("Alpha_cc_Right", typeof(string));
			dataTable.Columns.Add("Alpha_cw_Right", typeof(string));
			dataTable.Columns.Add("B_w_Right", typeof(string));
			dataTable.Columns.Add("Beta_1_Right", typeof(string));
			dataTable.Columns.Add("Beta_2_Right", typeof(string));
			dataTable.Columns.Add("C_nom_Right", typeof(string));
			dataTable.Columns.Add("D_re_h_Right", typeof(string));
			dataTable.Columns.Add("D_re_v_Right", typeof(string));
			dataTable.Columns.Add("E_Right", typeof(string));
			dataTable.Columns.Add("F_cd_Right", typeof(string));
			dataTable.Columns.Add("F_ck_Right", typeof(string));
			dataTable.Columns.Add("F_yd_Right", typeof(string));
			dataTable.Columns.Add("F_yk_Right", typeof(string));
			dataTable.Columns.Add("Gamma_c_Right", typeof(string));
			dataTable.Columns.Add("Gamma_s_Right", typeof(string));
			dataTable.Columns.Add("M_rd_Right", typeof(string));
			dataTable.Columns.Add("M_sd_Right", typeof(string));
			dataTable.Columns.Add("Nu_1_Right", typeof(string));
			dataTable.Columns.Add("Nu_2_Right", typeof(string));
			dataTable.Columns.Add("T_Right", typeof(string));
			dataTable.Columns.Add("T_sv_Right", typeof(string));
			dataTable.Columns.Add("V_Ed_Right", typeof(string));
			dataTable.Columns.Add("V_Rd_c_Right", typeof(string));
			dataTable.Columns.Add("Z_Right", typeof(string));
			dataTable.Columns.Add("Z_ld_Right", typeof(string));
			dataTable.Columns.Add("Z_rd_Right", typeof(string));
			dataTable.Columns.Add("N_v_Right", typeof(string));
			dataTable.Columns.Add("L_Right", typeof(string));
			// This column is spelled V_ed_c_Right, while the left one is V_Ed_c_Left, so a lookup
			// written for one side must use the other side's exact spelling.
			dataTable.Columns.Add("V_ed_c_Right", typeof(string));
			// The table is returned with no primary key or constraints, so rows repeating a
			// PositionId are accepted.
			return dataTable;
		}
	}
}
