/*
 * Defines the empty table layout that holds one horizontal face-of-wall proof per row, with a left
 * and a right side next to each other. CreateSchema builds a new DataTable on each call. It adds
 * five identifying columns, then two blocks of 39 string columns that differ only in their _Left
 * or _Right suffix, and returns the table with no rows. Code that fills rows must use these exact
 * column names, and values for the side columns have to be turned into text first. Nothing is
 * shared between calls, so each caller owns the table it receives.
 */
using System.Data;
using System.Runtime.CompilerServices;
using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// The attribute stops the JIT from inlining this method, so it always runs as its own call
        /// with its own stack frame. Because the method is protected virtual, a derived builder can
        /// override it and supply a different layout.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateSchema()
        {
            // The table name is kept exactly as written, including the lowercase "of". Anything
            // that looks this table up by name in a DataSet must use the same spelling.
            DataTable faceOfWallHorizontalProof = new DataTable("FaceofWallHorizontalProof");
            // Type.GetType with the full name of a core type resolves to the same Type as
            // typeof(int). PositionId and JointSectionId are the only Int32 columns, so they are
            // the only ones that hold and compare as numbers.
            faceOfWallHorizontalProof.Columns.Add("PositionId", System.Type.GetType("System.Int32"));
            faceOfWallHorizontalProof.Columns.Add("JointSectionId", System.Type.GetType("System.Int32"));
            // IsHorizontal and isVisible are the only Boolean columns. Setting either to a value
            // that cannot convert to bool throws when the row field is assigned, not when the row
            // is added.
            faceOfWallHorizontalProof.Columns.Add("IsHorizontal", System.Type.GetType("System.Boolean"));
            faceOfWallHorizontalProof.Columns.Add("ProofName", System.Type.GetType("System.String"));
            // This name starts with a lowercase letter, unlike its neighbours. Column lookup by
            // name tries an exact-case match first and falls back to ignoring case only when that
            // is unambiguous, so row code is safest keeping this spelling.
            faceOfWallHorizontalProof.Columns.Add("isVisible", System.Type.GetType("System.Boolean"));
            // The left block starts here and runs through V_Ed_c_Left, 39 columns in all. Every
            // one is typed String, so numeric values such as Utilization_Left or Resistance_Left
            // are stored as already formatted text. As a result, they cannot be summed, sorted
            // numerically or filtered by range inside the table.
            faceOfWallHorizontalProof.Columns.Add("FaceOfWallType_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Action_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("ProofState_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Utilization_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Resistance_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("A_s_H_req_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("A_s_H_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Alpha_cc_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Alpha_cw_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Alpha_r_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Alpha_rl_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("B_w_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Beta_1_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Beta_2_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("C_nom_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("D_re_h_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("D_re_v_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("E_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("F_cd_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("F_ck_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("F_yd_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("F_yk_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Gamma_c_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Gamma_s_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Nu_1_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Nu_2_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("T_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("T_sh_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("V_Ed_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("V_Rd_c_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Z_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Z_1d_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Z_2d_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Z_ld_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Z_rd_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("S_re_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("N_h_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("H_Left", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("V_Ed_c_Left", System.Type.GetType("System.String"));

            // The right block repeats the left one in the same order, with _Right in place of
            // _Left. Keeping the two lists in step means a name built as a base plus "_Left" or
            // "_Right" finds a column on both sides. Adding a name that matches one already
            // present, even one that differs only in case, makes Columns.Add throw
            // DuplicateNameException.
            faceOfWallHorizontalProof.Columns.Add("FaceOfWallType_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Action_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("ProofState_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Utilization_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Resistance_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("A_s_H_req_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("A_s_H_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Alpha_cc_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Alpha_cw_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Alpha_r_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Alpha_rl_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("B_w_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Beta_1_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Beta_2_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("C_nom_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("D_re_h_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("D_re_v_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("E_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("F_cd_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("F_ck_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("F_yd_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("F_yk_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Gamma_c_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Gamma_s_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Nu_1_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Nu_2_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("T_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("T_sh_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("V_Ed_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("V_Rd_c_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Z_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Z_1d_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Z_2d_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Z_ld_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("Z_rd_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("S_re_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("N_h_Right", System.Type.GetType("System.String"));
            faceOfWallHorizontalProof.Columns.Add("H_Right", System.Type.GetType("System.String"));
            // Column ordinals follow the order of the Add calls. PositionId is at index 0,
            // FaceOfWallType_Left at 5 and FaceOfWallType_Right at 44, and this last column is at
            // 82. Inserting or moving a column shifts every later index, which matters to any
            // access by position.
            faceOfWallHorizontalProof.Columns.Add("V_Ed_c_Right", System.Type.GetType("System.String"));

            // The table is returned with 83 columns and zero rows: 5 shared, 39 left and 39 right.
            // Rows must be created with NewRow on this same table so that they carry this schema.
            return faceOfWallHorizontalProof;
        }
    }
}
