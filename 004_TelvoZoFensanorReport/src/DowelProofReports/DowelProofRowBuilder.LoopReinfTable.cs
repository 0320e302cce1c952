/*
 * Builds the empty schema for the concrete loop reinforcement proof table. One method creates a
 * named DataTable and appends 59 columns through the base helpers GetDataTableColumns and
 * AddDataColumn. Each column's type comes from GetTypeFromHandle applied to a resolved numeric
 * handle, and only three distinct handles occur. Five leading columns identify and flag the row.
 * Two blocks of 27 columns then hold the same quantities for the left and the right side, in
 * matching order. No rows are added, so the caller must fill the returned table.
 */
namespace DowelProofReports
{
    using System.Data;
    using ReportingCore;
    using torronia.Toolkit.Collections;
    using torronia.Toolkit.Geometry;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    using System.ComponentModel.Design;

    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// The method is virtual, so a derived report can replace or extend this schema. NoInlining
        /// keeps the JIT from inlining it. Each call builds a new DataTable, so rows added to one
        /// result never appear in another.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] protected virtual System.Data.DataTable CreateConcreteLoopReinfProofTable()
        {
            // This text becomes the table's TableName, and anything that looks the table up by
            // name must match it.
            System.Data.DataTable table = new System.Data.DataTable(@"ConcreteLoopReinfProof");
            // PositionId and JointSectionId resolve the same handle, so both columns always get
            // the same type.
            AddDataColumn(GetDataTableColumns(table), "PositionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            AddDataColumn(GetDataTableColumns(table), "JointSectionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            // IsHorizontal and isVisible resolve a second shared handle, distinct from the
            // identifier handle and from the handle used by every later column.
            AddDataColumn(GetDataTableColumns(table), "IsHorizontal", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // ProofName and all 54 side columns resolve a third handle, so every column from here
            // to the end shares one type.
            AddDataColumn(GetDataTableColumns(table), "ProofName", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // Columns take ordinals in the order they are added, so isVisible is the fifth column,
            // at ordinal 4. Code that reads a row by index depends on this order.
            AddDataColumn(GetDataTableColumns(table), "isVisible", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // The left-side block starts here: 27 columns from Action_Left to V_Ed_Left, at
            // ordinals 5 through 31. Each name has a counterpart ending in _Right at the same
            // place in the right block. Adding, removing or reordering a quantity on one side
            // therefore needs the same change on the other to keep the blocks aligned.
            AddDataColumn(GetDataTableColumns(table), "Action_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "ProofState_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Utilization_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Resistance_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_s_req_cap_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_s_req_loop_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_s_tot_cap_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_s_tot_loop_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "B_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_1_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_2_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_ck_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_yk_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_yd_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_cd_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Gamma_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Gamma_s_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "alpha_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "d_loop_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "d_cap_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "n_l_loop_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "n_l_cap_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "n_loop_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "n_cap_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // Sigma_Ed_loop_Left and V_Ed_Left close the left block, at ordinals 30 and 31.
            AddDataColumn(GetDataTableColumns(table), "Sigma_Ed_loop_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "V_Ed_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The right-side block starts here and repeats the same 27 stems in the same order, at
            // ordinals 32 through 58. A right column at ordinal k mirrors the left column at k
            // minus 27; for example, Action_Right at 32 mirrors Action_Left at 5.
            AddDataColumn(GetDataTableColumns(table), "Action_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "ProofState_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Utilization_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Resistance_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_s_req_cap_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_s_req_loop_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_s_tot_cap_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "A_s_tot_loop_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "B_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_1_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_2_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_ck_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_yk_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_yd_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "F_cd_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Gamma_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Gamma_s_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "alpha_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "d_loop_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "d_cap_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "n_l_loop_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "n_l_cap_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "n_loop_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "n_cap_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(table), "Sigma_Ed_loop_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // V_Ed_Right is the last column, at ordinal 58, which gives 59 columns in all: 5
            // leading columns plus 2 × 27.
            AddDataColumn(GetDataTableColumns(table), "V_Ed_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The table is returned with its schema only and zero rows.
            return table;
        }
    }
}
