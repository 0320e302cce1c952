/*
 * Builds the schema of an empty DataTable named "FaceofWallVerticalProof" for a face-of-wall
 * vertical proof. The table has five identifying or flag columns, then 22 string columns for the
 * left side and the same 22 for the right side. It is returned without rows, so the code that
 * fills it must add rows that match these column names and types.
 */
using System.Data;
using System.Runtime.CompilerServices;
using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        
        /// <summary>
        /// Virtual, so a derived builder can replace the whole schema. NoInlining keeps the JIT
        /// from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable BuildFaceOfWallVerticalProofTable()
        {
            // FaceofWallVerticalProof table
            var faceofWallVerticalProofTable = new DataTable(tableName: "FaceofWallVerticalProof");
            // The two int keys come first, so they sit at column indexes 0 and 1. Column names
            // must be unique within the table, or Columns.Add throws a DuplicateNameException.
            faceofWallVerticalProofTable.Columns.Add(columnName:"PositionId", type: typeof(int));
            faceofWallVerticalProofTable.Columns.Add(columnName:"JointSectionId", type: typeof(int));
            // IsHorizontal and isVisible are the only bool columns, at indexes 2 and 4, with the
            // string ProofName between them at index 3. Rows must supply true, false or DBNull for
            // these two.
            faceofWallVerticalProofTable.Columns.Add(columnName:"IsHorizontal", type: typeof(bool));
            faceofWallVerticalProofTable.Columns.Add(columnName:"ProofName", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"isVisible", type: typeof(bool));
            // The left-side block runs from index 5 (FaceOfWallType_Left) to index 26 (N_v_Left).
            // All of these columns, including the numeric quantities, are typed string, so values
            // must be formatted to text before rows are added.
            faceofWallVerticalProofTable.Columns.Add(columnName:"FaceOfWallType_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Action_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"ProofState_Left", type: typeof(string));
            // Utilization and Resistance are stored as text, so a DataView sort on them compares
            // characters, not numbers. For example, "10" sorts before "9".
            faceofWallVerticalProofTable.Columns.Add(columnName:"Utilization_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Resistance_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"A_sw_req_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"A_sw_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Beta_1_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Beta_2_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"D_re_v_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"F_yd_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"F_yk_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Gamma_s_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"V_Ed_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"V_Rd_c_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"z_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"S_re_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"l_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"V_Ed_c_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Z_ld_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Z_rd_Left", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"N_v_Left", type: typeof(string));
            // The right-side block repeats the left-side names in the same order, from index 27 to
            // 48. Each right column therefore sits 22 places after its left twin:
            // FaceOfWallType_Right is at 27, and FaceOfWallType_Left is at 5. Adding or moving a
            // column on only one side breaks that offset.
            faceofWallVerticalProofTable.Columns.Add(columnName:"FaceOfWallType_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Action_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"ProofState_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Utilization_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Resistance_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"A_sw_req_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"A_sw_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Beta_1_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Beta_2_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"D_re_v_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"F_yd_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"F_yk_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Gamma_s_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"V_Ed_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"V_Rd_c_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"z_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"S_re_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"l_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"V_Ed_c_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Z_ld_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"Z_rd_Right", type: typeof(string));
            faceofWallVerticalProofTable.Columns.Add(columnName:"N_v_Right", type: typeof(string));
            // The returned table holds 49 columns and no rows.
            return faceofWallVerticalProofTable;
        }
    }
}
