/*
 * Defines the schema of an empty punching-proof result table. One method creates a DataTable named
 * "DndConcretePunchingProof", adds 110 named columns and returns the table with no rows. Every
 * column goes through the same chain of class helpers: GetDataTableColumns fetches the table's
 * column collection, ResolveTypeHandle and GetTypeFromHandle turn a numeric handle into the column
 * type, and AddDataColumn attaches the name and type. The columns form a few identifier and flag
 * columns, two mirrored 45-column blocks suffixed _Left and _Right, and a closing block of
 * formula, norm and name columns.
 */
using System.Data;
using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        #region DataTable Creation

        /// <summary>
        /// Creates the data table.
        /// </summary>
        /// <returns>The data table.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateDndConcretePunchingProofTable()
        {
            // The string passed here becomes the table's TableName. A DataSet cannot hold two
            // tables with the same name in the same namespace, so adding a second table from this
            // method to one DataSet raises a DuplicateNameException unless one table is renamed
            // first. Because the method is protected and virtual, a derived class can override it,
            // and an override builds its own schema in place of this one. The NoInlining attribute
            // keeps the JIT from inlining the method into its callers, so it keeps its own stack
            // frame.
            DataTable dataTable = new DataTable("DndConcretePunchingProof");
            // Each call asks GetDataTableColumns for the collection of the same dataTable instead
            // of holding it in a local, and the calls run strictly top to bottom. Only three
            // handle values appear in the whole method: 16777219 for the two identifier columns
            // here, 16777220 for five flag-named columns, and 16777225 for the other 103. Columns
            // that share a handle share a column type, so changing one handle changes what values
            // that column accepts and how readers must treat them.
            AddDataColumn(GetDataTableColumns(dataTable), "PositionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            AddDataColumn(GetDataTableColumns(dataTable), "JointSectionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            // IsHorizontal, isVisible, IsDynamicA_Left, IsDynamicA_Right and isEC2 are the five
            // columns typed from handle 16777220. A new column meant to hold the same kind of
            // value as these should reuse that handle so its type matches theirs.
            AddDataColumn(GetDataTableColumns(dataTable), "IsHorizontal", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // From ProofName to the last column, every column uses handle 16777225 except the
            // IsDynamicA pair and isEC2. So the result, resistance, input and formula columns all
            // share one column type.
            AddDataColumn(GetDataTableColumns(dataTable), "ProofName", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "isVisible", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // Action_Left begins the left block, which runs to V_Rd_c_Left and holds 45 columns.
            // The right block after it repeats the same 45 base names in the same order, with the
            // _Right suffix and the same handle at each position. A column added to or removed
            // from one side needs the matching change at the same position on the other side to
            // keep the blocks mirrored.
            AddDataColumn(GetDataTableColumns(dataTable), "Action_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "ProofState_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Utilization_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Resistance_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "A_cx_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "A_cy_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "A_slx_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "A_sly_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Alpha_cc_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "B_x_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "B_y_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Beta_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "C_Rdc_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "C_Rkc_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "C_nom_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "C_nom_side_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "D_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "D_1_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "D_q_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Delta_V_Ed_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Delta_V_Rd_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "E_L_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "E_R_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_cd_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_ck_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_yd_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_yk_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Gamma_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Gamma_s_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "H_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // IsDynamicA_Left is the only column in the left block whose type comes from handle
            // 16777220. Its counterpart IsDynamicA_Right holds the same position and handle in the
            // right block.
            AddDataColumn(GetDataTableColumns(dataTable), "IsDynamicA_Left", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(dataTable), "K_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "K_0_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "L_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "N_l_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "N_q_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Nu_min_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Rho_l_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Rho_l1_left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Rho_l2_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Rho_lx_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Rho_ly_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "U_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "V_Ed_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "V_Rd_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // Action_Right begins the right block, which ends at V_Rd_c_Right. Position by
            // position it matches the left block in base name and type handle, so the two sides
            // can be compared column for column.
            AddDataColumn(GetDataTableColumns(dataTable), "Action_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "ProofState_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Utilization_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Resistance_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "A_cx_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "A_cy_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "A_slx_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "A_sly_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Alpha_cc_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "B_x_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "B_y_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Beta_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "C_Rdc_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "C_Rkc_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "C_nom_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "C_nom_side_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "D_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "D_1_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "D_q_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Delta_V_Ed_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Delta_V_Rd_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "E_L_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "E_R_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_cd_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_ck_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_yd_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "F_yk_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Gamma_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Gamma_s_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "H_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The IsDynamicA_Right column breaks the run of 16777225 handles in the right block,
            // exactly as IsDynamicA_Left does in the left block.
            AddDataColumn(GetDataTableColumns(dataTable), "IsDynamicA_Right", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(dataTable), "K_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "K_0_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "L_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "N_l_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "N_q_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Nu_min_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Rho_l_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Rho_l1_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Rho_l2_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Rho_lx_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Rho_ly_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "U_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "V_Ed_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "V_Rd_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // After the two mirrored blocks come the columns that have no side suffix: the isEC2
            // flag, eleven Formula_ columns, NormName and two Name_ columns.
            AddDataColumn(GetDataTableColumns(dataTable), "isEC2", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // Several names from here on contain '/' or ',', for example "Formula_V_Rd_c/ct" and
            // "Formula_V_Rd,c". A DataColumn accepts such names. However, any
            // DataColumn.Expression, DataTable.Select filter or DataView.RowFilter that refers to
            // them must wrap the name in square brackets, as in [Formula_V_Rd,c]. Otherwise the
            // expression parser reads the character as an operator or a separator.
            AddDataColumn(GetDataTableColumns(dataTable), "Formula_V_Rd_c/ct", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Formula_C_Rdc", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Formula_bx", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Formula_Vmin", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // "Formula_V_Rd,c" and "Formula_V_Rd_c/ct" are separate columns whose names differ
            // only in punctuation and suffix. Code that reads or writes them by name must use the
            // exact spelling, or it reaches the wrong column or none.
            AddDataColumn(GetDataTableColumns(dataTable), "Formula_V_Rd,c", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Formula_by", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Formula_u", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Formula_rho_l", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Formula_Delta_V_Ed_V_Rd,c/ct", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Formula_V_Ed_V_Rd_c/ct", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Formula_Delta_Rd_c/ct", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // NormName sits between the formula columns and the name columns. It takes the shared
            // 16777225 handle like its neighbours.
            AddDataColumn(GetDataTableColumns(dataTable), "NormName", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // Name_Delta_V_Rd_c/ct and Name_V_Rd_c/ct also contain '/', so the square-bracket rule
            // for expressions and filters applies to them too.
            AddDataColumn(GetDataTableColumns(dataTable), "Name_Delta_V_Rd_c/ct", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(dataTable), "Name_V_Rd_c/ct", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            // The table is returned with its 110 columns and no rows, so the caller must fill it.
            // Each call builds a new table, so filling or changing one returned table leaves the
            // tables from other calls untouched.
            return dataTable;
        }

        #endregion

    }
}
