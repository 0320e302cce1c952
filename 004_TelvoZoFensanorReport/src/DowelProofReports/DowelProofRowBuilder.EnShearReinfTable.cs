/*
 * Defines the empty table schema for a shear reinforcement proof report. One table holds a row's
 * identifiers and visibility flag, two matching sets of Left and Right result columns, and three
 * columns shared by both sides. The method only declares columns and returns a table with no rows,
 * so whoever fills it must write values under exactly these column names.
 */
using System.Data;

using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        #region protected methods

        /// <summary>
        /// NoInlining keeps this method from being inlined into its callers, and virtual lets a
        /// derived builder replace the schema. An override must still supply every column name the
        /// code that fills the rows uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual DataTable BuildEnConcreteShearReinfProofTable()
        {

			// The table name is the key a DataSet or report binding would use to find this table,
			// so renaming it affects any lookup by that name.
			DataTable result = new DataTable("EnConcreteShearReinfProof");

			// Only these three identifier columns, plus the flags isVisible and is_c_VI, are typed
			// as int or bool. Every quantity column below is a string, so values are stored as
			// already-formatted text rather than numbers.
			result.Columns.Add("PositionId", typeof(int));
			result.Columns.Add("JointSectionId", typeof(int));
			result.Columns.Add("IsHorizontal", typeof(bool));
			result.Columns.Add("ProofName", typeof(string));

			result.Columns.Add("isVisible", typeof(bool));

			// The Left set has 33 columns. The Right set below repeats the same 33 names in the
			// same order with a _Right suffix, so adding a quantity to one side means adding it to
			// the other.
			result.Columns.Add("Action_Left", typeof(string));
			result.Columns.Add("ProofState_Left", typeof(string));
			result.Columns.Add("Utilization_Left", typeof(string));
			result.Columns.Add("Resistance_Left", typeof(string));
			result.Columns.Add("A_sw_Left", typeof(string));
			result.Columns.Add("A_sw_req_Left", typeof(string));
			result.Columns.Add("Alpha_cc_Left", typeof(string));
			result.Columns.Add("Alpha_cw_Left", typeof(string));
			result.Columns.Add("c_nom_Left", typeof(string));
			result.Columns.Add("d_q_Left", typeof(string));
			result.Columns.Add("d_Left", typeof(string));
			result.Columns.Add("E_Left", typeof(string));
			result.Columns.Add("F_cd_Left", typeof(string));
			result.Columns.Add("F_ck_Left", typeof(string));
			result.Columns.Add("F_yd_Left", typeof(string));
			result.Columns.Add("F_yk_Left", typeof(string));
			result.Columns.Add("Gamma_c_Left", typeof(string));
			result.Columns.Add("Gamma_s_Left", typeof(string));
			result.Columns.Add("H_Left", typeof(string));
			result.Columns.Add("n_q_Left", typeof(string));
			result.Columns.Add("Nu_1_Left", typeof(string));
			result.Columns.Add("Nu_2_Left", typeof(string));
			result.Columns.Add("Phi_Left", typeof(string));
			result.Columns.Add("S_l_Left", typeof(string));
			result.Columns.Add("S_L_max_Left", typeof(string));
			result.Columns.Add("S_t_Left", typeof(string));
			result.Columns.Add("S_t_max_Left", typeof(string));
			result.Columns.Add("V_Ed_Left", typeof(string));
			result.Columns.Add("V_Rd_c_Left", typeof(string));
			result.Columns.Add("V_Rd_s_Left", typeof(string));
			result.Columns.Add("V_Rd_max_Left", typeof(string));
			result.Columns.Add("z_Left", typeof(string));
			result.Columns.Add("c_VI_Left", typeof(string));

			result.Columns.Add("Action_Right", typeof(string));
			result.Columns.Add("ProofState_Right", typeof(string));
			result.Columns.Add("Utilization_Right", typeof(string));
			result.Columns.Add("Resistance_Right", typeof(string));
			result.Columns.Add("A_sw_Right", typeof(string));
			result.Columns.Add("A_sw_req_Right", typeof(string));
			result.Columns.Add("Alpha_cc_Right", typeof(string));
			result.Columns.Add("Alpha_cw_Right", typeof(string));
			result.Columns.Add("c_nom_Right", typeof(string));
			result.Columns.Add("d_q_Right", typeof(string));
			result.Columns.Add("d_Right", typeof(string));
			result.Columns.Add("E_Right", typeof(string));
			result.Columns.Add("F_cd_Right", typeof(string));
			result.Columns.Add("F_ck_Right", typeof(string));
			result.Columns.Add("F_yd_Right", typeof(string));
			result.Columns.Add("F_yk_Right", typeof(string));
			result.Columns.Add("Gamma_c_Right", typeof(string));
			result.Columns.Add("Gamma_s_Right", typeof(string));
			result.Columns.Add("H_Right", typeof(string));
			result.Columns.Add("n_q_Right", typeof(string));
			result.Columns.Add("Nu_1_Right", typeof(string));
			result.Columns.Add("Nu_2_Right", typeof(string));
			result.Columns.Add("Phi_Right", typeof(string));
			result.Columns.Add("S_l_Right", typeof(string));
			result.Columns.Add("S_L_max_Right", typeof(string));
			result.Columns.Add("S_t_Right", typeof(string));
			result.Columns.Add("S_t_max_Right", typeof(string));
			result.Columns.Add("V_Ed_Right", typeof(string));
			result.Columns.Add("V_Rd_c_Right", typeof(string));
			result.Columns.Add("V_Rd_s_Right", typeof(string));
			result.Columns.Add("V_Rd_max_Right", typeof(string));
			result.Columns.Add("z_Right", typeof(string));
			result.Columns.Add("c_VI_Right", typeof(string));

			// These three columns have no side suffix, so one value per row serves both the Left
			// and Right sets.
			result.Columns.Add("is_c_VI", typeof(bool));
			result.Columns.Add("Formula_z", typeof(string));
			result.Columns.Add("Formula_c_vi", typeof(string));

			// The returned table has no rows and no primary key, so duplicate PositionId or
			// JointSectionId values are not rejected.
			return result;
        }

        #endregion
    }
}
