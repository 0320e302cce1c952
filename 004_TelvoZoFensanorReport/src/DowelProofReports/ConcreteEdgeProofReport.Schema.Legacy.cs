/*
 * Creates the empty schema of a DataTable named ConcreteEdgeProof: a header block of identity,
 * flag and text columns, then two mirrored blocks of 39 columns, one suffixed _Left and one
 * _Right. The one method creates the table and then calls AddDataColumn once per column. Each call
 * passes the column collection from GetDataTableColumns, a literal column name, and a Type from
 * GetTypeFromHandle. That handle comes from ResolveTypeHandle with a numeric token or from
 * List<string>. The table is returned with no rows.
 */
namespace DowelProofReports
{
    using System.Collections.Generic;
    using System.Data;

    using ReportingCore;

    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        #region Methods(1)

        /// <summary>
        /// The method is virtual, so a subclass can replace the whole schema. NoInlining keeps the
        /// JIT from inlining the body into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateEdgeProofTable()
        {
            // The table name given here is the name the returned table carries.
            DataTable table = new DataTable("ConcreteEdgeProof");
            // PositionId and JointSectionId pass the same token to ResolveTypeHandle. Together
            // they tie a row to a position and a joint section.
            AddDataColumn(GetDataTableColumns(table), "PositionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            AddDataColumn(GetDataTableColumns(table), "JointSectionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            // IsHorizontal and isVisible share one token. Note the lower-case i in isVisible:
            // DataTable name lookups are not case-sensitive unless the table's CaseSensitive flag
            // is set, but any exact string comparison is.
            AddDataColumn(GetDataTableColumns(table), "IsHorizontal", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // All columns from here to the end, except the list columns, pass the same token as
            // ProofName. This includes the unit labels, formula texts and every scalar per-side
            // value.
            AddDataColumn(GetDataTableColumns(table), "ProofName", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Formula_V_Ed", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "RowName_lc_dst", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The header block ends at Force_Unit. The unit columns are stored once per row rather
            // than once per side, so both blocks share them.
            AddDataColumn(GetDataTableColumns(table), "isVisible", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(table), "ShortLength_Unit", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Force_Unit", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The _Left block runs through L_CE_Left: 39 columns, the first four being action,
            // proof state, utilization and resistance. The _Right block repeats the same names in
            // the same order. Any column added, removed or moved on one side should be mirrored on
            // the other to keep the pairs aligned.
            AddDataColumn(GetDataTableColumns(table), "Action_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "ProofState_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Utilization_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Resistance_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // Column names are plain string literals, so nothing checks them when the code is
            // built. Renaming one means changing every place that looks that column up by its
            // string.
            AddDataColumn(GetDataTableColumns(table), "A_s_i_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Alpha_ct_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "C_1_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "C_nom_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "D_s_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "D_br_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Eta_1_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Eta_2_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_bd_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_ck_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_cm_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_ctd_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_ctk_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_ctm_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // Names such as F_stroke_mu_c and L_stroke_1i spell a symbol out in words. Keep them
            // exactly as written, because they are the column identifiers.
            AddDataColumn(GetDataTableColumns(table), "F_stroke_mu_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_yk_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Gamma_mc_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "H_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // Each side has six list-typed columns: L_1i, L_ci, L_stroke_1i, Psi_i, V_Rd_1i and
            // V_Rd_2i. All carry an i in the name and use typeof(List<string>).TypeHandle rather
            // than a token. A DataColumn of such a type stores one object reference per cell, so a
            // row holds a whole List<string> there rather than a single scalar.
            AddDataColumn(GetDataTableColumns(table), "L_1i_Left", GetTypeFromHandle(typeof(List<string>).TypeHandle));
            AddDataColumn(GetDataTableColumns(table), "L_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "L_ci_Left", GetTypeFromHandle(typeof(List<string>).TypeHandle));
            AddDataColumn(GetDataTableColumns(table), "L_stroke_1i_Left", GetTypeFromHandle(typeof(List<string>).TypeHandle));
            AddDataColumn(GetDataTableColumns(table), "MovementType_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Psi_i_Left", GetTypeFromHandle(typeof(List<string>).TypeHandle));
            AddDataColumn(GetDataTableColumns(table), "S_1_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "S_2_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // V_Ed_Left is a per-side column. It is separate from the header column Formula_V_Ed,
            // which is defined once for the row.
            AddDataColumn(GetDataTableColumns(table), "V_Ed_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "V_Rd_1i_Left", GetTypeFromHandle(typeof(List<string>).TypeHandle));
            AddDataColumn(GetDataTableColumns(table), "V_Rd_2i_Left", GetTypeFromHandle(typeof(List<string>).TypeHandle));
            AddDataColumn(GetDataTableColumns(table), "V_Rd_ce_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "V_Rd_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // Formula_f_ctk, Alpha, H_CE and L_CE come after the V_Rd columns at the end of each
            // block. Adding a new per-side column after L_CE on both sides keeps the existing
            // pairs in order.
            AddDataColumn(GetDataTableColumns(table), "Formula_f_ctk_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Alpha_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "H_CE_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "L_CE_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The right block starts here and follows the left block's order exactly. For example,
            // A_s_i sits fifth in both blocks, after Action, ProofState, Utilization and
            // Resistance.
            AddDataColumn(GetDataTableColumns(table), "Action_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "ProofState_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Utilization_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Resistance_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_s_i_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Alpha_ct_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "C_1_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "C_nom_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "D_s_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "D_br_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Eta_1_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Eta_2_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_bd_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_ck_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_cm_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_ctd_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_ctk_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_ctm_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_stroke_mu_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_yk_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Gamma_mc_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "H_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // These are the same three list-typed columns as on the left side, in the same order.
            // Psi_i_Right, V_Rd_1i_Right and V_Rd_2i_Right below complete the six.
            AddDataColumn(GetDataTableColumns(table), "L_1i_Right", GetTypeFromHandle(typeof(List<string>).TypeHandle));
            AddDataColumn(GetDataTableColumns(table), "L_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "L_ci_Right", GetTypeFromHandle(typeof(List<string>).TypeHandle));
            AddDataColumn(GetDataTableColumns(table), "L_stroke_1i_Right", GetTypeFromHandle(typeof(List<string>).TypeHandle));
            AddDataColumn(GetDataTableColumns(table), "MovementType_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Psi_i_Right", GetTypeFromHandle(typeof(List<string>).TypeHandle));
            AddDataColumn(GetDataTableColumns(table), "S_1_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "S_2_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "V_Ed_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "V_Rd_1i_Right", GetTypeFromHandle(typeof(List<string>).TypeHandle));
            AddDataColumn(GetDataTableColumns(table), "V_Rd_2i_Right", GetTypeFromHandle(typeof(List<string>).TypeHandle));
            AddDataColumn(GetDataTableColumns(table), "V_Rd_ce_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "V_Rd_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Formula_f_ctk_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Alpha_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "H_CE_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The method makes 87 AddDataColumn calls in total: 9 header columns plus 39 on each
            // side. The six list columns per side make 12 list-typed columns overall.
            AddDataColumn(GetDataTableColumns(table), "L_CE_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The table is returned without rows or constraints, apart from whatever AddDataColumn
            // itself sets on each column.
            return table;
        }

        #endregion Methods
    }
}
