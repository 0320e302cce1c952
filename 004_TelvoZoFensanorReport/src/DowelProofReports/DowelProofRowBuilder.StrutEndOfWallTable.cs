/*
 * Creates the empty schema of the table that holds the concrete strut end-of-wall proof. No rows
 * are added here; callers fill it. The single method names a DataTable and appends 59 columns in a
 * fixed order: two identifiers, two flags and a proof name, then a block of 27 proof values with
 * the suffix _Left, then the same 27 with _Right. Each column type comes from passing a numeric
 * handle through ResolveTypeHandle and then GetTypeFromHandle. Columns that are given the same
 * handle always get the same type.
 */
using System.Data;
using torronia.Toolkit.Localization;

namespace DowelProofReports
{
	using ReportingCore;

	internal partial class DowelProofRowBuilder : ProjectReportBase
	{
        /// <summary>
        /// NoInlining keeps the JIT from folding this method into its callers, and virtual lets a
        /// derived builder override the whole schema. The method reads no instance state and has no
        /// parameters, so every call returns a new table with an identical layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataTable BuildConcreteStrutEndOfWallProofTable()
        {
            // The table name is set here. If the table is placed in a DataSet, the name must not
            // clash with another table there.
            var dataTable = new System.Data.DataTable("ConcreteStrutEndOfWallProof");
            // Every call passes the result of GetDataTableColumns for this same table, so all
            // columns land in one collection, in call order. PositionId and JointSectionId use the
            // same handle and so share one type.
            AddDataColumn(GetDataTableColumns(dataTable), "PositionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            AddDataColumn(GetDataTableColumns(dataTable), "JointSectionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            // IsHorizontal and isVisible share a handle and therefore a type. The lowercase
            // spelling of isVisible is the column's name as it stands. Code that reads the column
            // by name must match it exactly.
            AddDataColumn(GetDataTableColumns(dataTable), "IsHorizontal", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // Every column from ProofName onward resolves the same handle, so all proof values
            // share a single type.
            AddDataColumn(GetDataTableColumns(dataTable), "ProofName", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "isVisible", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // The _Left block runs from Action_Left to z_Left, 27 columns in all. It starts with
            // Action, ProofState, Utilization and Resistance, followed by the remaining quantities
            // in a fixed order.
            AddDataColumn(GetDataTableColumns(dataTable), "Action_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "ProofState_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Utilization_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Resistance_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "A_r_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "A_rl_req_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Alpha_cc_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Alpha_cw_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "B_w_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "C_nom_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_cd_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_ck_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_yk_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Gamma_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Gamma_s_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "H_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "H_min_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "L_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "N_tot_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "N_vert_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Nu_1_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Nu_2_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "S_min_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "V_Ed_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "V_Ed_tot_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "V_Rd_max_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "z_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The _Right block repeats the _Left block's 27 base names in the same order. Only the
            // suffix differs. The left column at one position and the right column 27 places later
            // therefore always carry the same base name. A new quantity should be added to both
            // blocks so the sides stay paired.
            AddDataColumn(GetDataTableColumns(dataTable), "Action_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "ProofState_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Utilization_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Resistance_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "A_r_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "A_rl_req_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Alpha_cc_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Alpha_cw_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "B_w_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "C_nom_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_cd_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_ck_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_yk_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Gamma_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Gamma_s_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "H_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "H_min_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "L_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "N_tot_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "N_vert_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Nu_1_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Nu_2_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "S_min_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "V_Ed_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "V_Ed_tot_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "V_Rd_max_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "z_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The caller receives a table that has columns and no rows. Any change to a name, type
            // or order here must be matched by the code that fills the rows and by the code that
            // reads them.
            return dataTable;
        }
	}
}
