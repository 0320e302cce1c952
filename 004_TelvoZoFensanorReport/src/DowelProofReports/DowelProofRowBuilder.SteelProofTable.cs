/*
 * Builds the empty schema for the steel-proof part of a dowel proof report: a DataTable named
 * "SteelProof" whose columns are added one at a time and which is returned without rows. Twelve
 * shared columns come first: position, joint section, orientation, proof name, formula texts and a
 * visibility flag. Two blocks of 27 columns follow, one for the left side and one for the right,
 * which repeat the same result fields in the same order. Each column's type comes from a type
 * handle resolved through members of the class, and columns built from the same handle share a
 * type.
 */
namespace DowelProofReports {
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers, so it always runs
        /// as its own call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataTable CreateSteelProofTable() {
            // "SteelProof" is the name the table carries if it is added to a DataSet, where table
            // names must not collide.
            System.Data.DataTable e = new System.Data.DataTable("SteelProof");
            // Each AddDataColumn call fetches the column collection again through
            // GetDataTableColumns(e) and appends one column, so the call order is the column
            // order, and inserting a line moves the index of every column below it. Names must
            // stay unique, because a DataColumnCollection will not hold two columns with the same
            // name.
            AddDataColumn(GetDataTableColumns(e), "PositionId", GetTypeFromHandle(ResolveTypeHandle(0x1000003)));
            // PositionId and JointSectionId are the only columns built from this handle, so they
            // share one type.
            AddDataColumn(GetDataTableColumns(e), "JointSectionId", GetTypeFromHandle(ResolveTypeHandle(0x1000003)));
            // IsHorizontal and isVisible are the only two columns built from this handle, so they
            // share a type distinct from the identifier columns.
            AddDataColumn(GetDataTableColumns(e), "IsHorizontal", GetTypeFromHandle(ResolveTypeHandle(0x1000004)));
            // From ProofName on, every column except isVisible is built from one further handle,
            // so all formula, state and value columns share a single type.
            AddDataColumn(GetDataTableColumns(e), "ProofName", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Formula_V_Ed", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Formula_W_pl", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Formula_V_pl_Rd", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Formula_V_Rd1", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Formula_V_Rd2", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Formula_x", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            // Unlike the per-side V_Rd_ab_Left and V_Rd_ab_Right, this name contains a comma, so
            // any lookup by name must spell it exactly as "Formula_V_Rd,ab".
            AddDataColumn(GetDataTableColumns(e), "Formula_V_Rd,ab", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            // isVisible sits between the shared formula columns and the left block, so it is the
            // last of the twelve shared columns, at index 11.
            AddDataColumn(GetDataTableColumns(e), "isVisible", GetTypeFromHandle(ResolveTypeHandle(0x1000004)));
            // The left block runs from here to V_Rd_el_Left: 27 columns, each ending in _Left, at
            // indices 12 to 38. For example, V_Ed_Left is the fourteenth column of the block, so
            // it has index 12 + 13 = 25.
            AddDataColumn(GetDataTableColumns(e), "Formula_V_Rds_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Action_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "ProofState_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Utilization_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Resistance_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "D_k_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "D_o_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "F_stroke_Mu_L_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "F_stroke_Mu_Q_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "F_sp_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "F_yk_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Gamma_s_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Gamma_s_ab_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_Ed_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_Rd_1_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_Rd_2_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_Rd_s_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_pl_Rd_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "W_pl_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Z_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "D_ab_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "F_yk_ab_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_Rd_ab_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "X_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "L_acb_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "L_cor_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_Rd_el_Left", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            // The right block repeats the left block's 27 stems in the same order with _Right, at
            // indices 39 to 65, so each right column sits exactly 27 positions after its left
            // twin; V_Ed_Right lands at 25 + 27 = 52. A stem added to or removed from only one
            // side breaks this offset.
            AddDataColumn(GetDataTableColumns(e), "Formula_V_Rds_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Action_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "ProofState_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Utilization_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Resistance_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "D_k_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "D_o_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "F_stroke_Mu_L_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "F_stroke_Mu_Q_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "F_sp_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "F_yk_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Gamma_s_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Gamma_s_ab_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_Ed_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_Rd_1_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_Rd_2_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_Rd_s_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_pl_Rd_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "W_pl_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "Z_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "D_ab_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "F_yk_ab_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_Rd_ab_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "X_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "L_acb_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "L_cor_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            AddDataColumn(GetDataTableColumns(e), "V_Rd_el_Right", GetTypeFromHandle(ResolveTypeHandle(0x1000009)));
            // The returned table has columns only: no rows are added and no primary key is set.
            return e;
        }
    }
}
