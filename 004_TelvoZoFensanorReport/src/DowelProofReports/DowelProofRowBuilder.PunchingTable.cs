/*
 * Creates the empty column layout for a concrete punching proof table, and turns a list of numbers
 * into a list of strings through MeasureConverter. The table starts with identifying columns,
 * shared formula text and a visibility flag. Two parallel blocks of result columns follow, one
 * with names ending in _Left and one ending in _Right, with 42 columns each in matching order.
 * Each column's type comes from resolving a numeric token to a runtime type. Only three distinct
 * tokens occur, so columns that share a token share a type. Each call to either method returns a
 * newly created list or table.
 */
namespace DowelProofReports {
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase {

        /// <summary>
        /// The NoInlining attribute stops the JIT from inlining this helper, so it keeps its own
        /// stack frame. It maps each double through MeasureConverter.ConvertNumber and collects the
        /// strings in input order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Collections.Generic.List<string> ConvertNumbersToStrings(System.Collections.Generic.List<double> values) {
            // A new list is filled, so the caller's list is only read and never changed. The
            // result has exactly one entry per input value: for example, three values give three
            // strings, with result[0] made from values[0]. An empty input gives an empty list, and
            // a null input makes the foreach throw a NullReferenceException.
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
            foreach (double value in values) {
                // Each value is converted on its own. Any unit or precision handling is whatever
                // ConvertNumber does; this loop adds none.
                result.Add(MeasureConverter.ConvertNumber(value));
            }
            return result;
        }

        /// <summary>
        /// Returns a table with 92 columns and no rows. Because the method is protected virtual, a
        /// derived report can override it to supply a different layout. Code that fills or reads
        /// rows by column name depends on these exact strings, so renaming a column here means
        /// changing every place that uses that name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataTable BuildConcretePunchingProofTable() {
            // The string passed to the constructor becomes the DataTable's TableName. The columns
            // are then added one by one in the order written below.
            System.Data.DataTable table = new System.Data.DataTable("ConcretePunchingProof");
            // PositionId and JointSectionId resolve the same token, 16777219, so they always end
            // up with the same column type. GetDataTableColumns is called again for every column
            // instead of being stored once in a local.
            AddDataColumn(GetDataTableColumns(table), "PositionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            AddDataColumn(GetDataTableColumns(table), "JointSectionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            // IsHorizontal uses token 16777220, which it shares only with isVisible further down,
            // so those two columns have one common type.
            AddDataColumn(GetDataTableColumns(table), "IsHorizontal", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // From here to the end, every column uses token 16777225. ProofName, the three formula
            // columns and all per-side values therefore share one type, and changing that token
            // would change all of them together.
            AddDataColumn(GetDataTableColumns(table), "ProofName", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The three Formula_ columns have no side suffix, so each row holds a single value for
            // both sides.
            AddDataColumn(GetDataTableColumns(table), "Formula_V_Ed", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Formula_deff", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Formula_d", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // isVisible sits between the shared columns and the side blocks, so it is one value
            // per row, not one per side.
            AddDataColumn(GetDataTableColumns(table), "isVisible", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // The Left block runs for 42 columns, from Action_Left to Nu_min_Left. It opens with
            // action, proof state, utilization and resistance, followed by the named quantities in
            // a fixed order.
            AddDataColumn(GetDataTableColumns(table), "Action_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "ProofState_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Utilization_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Resistance_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_cx_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_cy_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_slx_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_sly_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Alpha_cc_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "B_x_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "B_y_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Beta_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "C_Rdc_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "C_Rkc_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "C_nom_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "C_side_nom_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "D_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "D_1_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "D_q_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "E_L_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "E_R_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_cd_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The F_ columns come in an order that the Right block repeats position for position:
            // F_cd, F_ck, F_yd, F_yk.
            AddDataColumn(GetDataTableColumns(table), "F_ck_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_yd_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_yk_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Gamma_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Gamma_s_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "H_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "K_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "K_0_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "L_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "N_l_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "N_q_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The five Rho_ columns stay together and in the same order on both sides, so a loop
            // over one block's positions can index the other block's matching columns.
            AddDataColumn(GetDataTableColumns(table), "Rho_l_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Rho_l1_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Rho_l2_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Rho_lx_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Rho_ly_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "U_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "V_Ed_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "V_Rd_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // Nu_min_Left closes the Left block. Any column added to this block needs a matching
            // column at the same position in the Right block.
            AddDataColumn(GetDataTableColumns(table), "Nu_min_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The Right block mirrors the Left block column for column. Position k after
            // Action_Right corresponds to position k after Action_Left, so adding a column to only
            // one side breaks that pairing.
            AddDataColumn(GetDataTableColumns(table), "Action_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "ProofState_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Utilization_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Resistance_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_cx_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_cy_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_slx_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_sly_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Alpha_cc_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "B_x_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "B_y_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Beta_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "C_Rdc_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "C_Rkc_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "C_nom_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // This column is at the same position in the Right block as C_side_nom_Left is in the
            // Left block. Code that pairs sides by position gets them matched correctly.
            AddDataColumn(GetDataTableColumns(table), "C_nom_side_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "D_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "D_1_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "D_q_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "E_L_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "E_R_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_cd_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_ck_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_yd_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_yk_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Gamma_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Gamma_s_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "H_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "K_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "K_0_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "L_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "N_l_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "N_q_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The Right-side Rho_ columns follow the same five-entry order as the Left side:
            // Rho_l, Rho_l1, Rho_l2, Rho_lx, Rho_ly.
            AddDataColumn(GetDataTableColumns(table), "Rho_l_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Rho_l1_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Rho_l2_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Rho_lx_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Rho_ly_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "U_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "V_Ed_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "V_Rd_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // Nu_min_Right is the last of the 92 columns. The table goes back to the caller
            // without rows, so filling it is left to the code that called this method.
            AddDataColumn(GetDataTableColumns(table), "Nu_min_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            return table;
        }
    }
}
