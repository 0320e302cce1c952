/*
 * Builds the empty schema for the face-of-wall concrete strut proof report table. A few typed
 * columns identify and describe each row, followed by two mirrored blocks of text columns, one for
 * the left face and one for the right face. The method only defines columns; filling rows is left
 * to whatever calls it.
 */
using System.Data;
using ReportingCore;
namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method. Because it is protected virtual, a
        /// derived builder can override it to return a different schema.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateTable()
        {
            // Code that binds to this table by name depends on this exact name, whose spelling
            // differs from the file name in the lowercase "of".
            var table = new DataTable("FaceofWallConcreteStrutProof");
            // These first five columns describe the row as a whole and are the only typed ones:
            // int ids, bool flags and the proof name.
            table.Columns.Add("PositionId", typeof(int));
            table.Columns.Add("JointSectionId", typeof(int));
            table.Columns.Add("IsHorizontal", typeof(bool));
            table.Columns.Add("ProofName", typeof(string));
            table.Columns.Add("isVisible", typeof(bool));
            // The left block runs to Z_Left, with 22 columns. Every one of them is a string, so
            // numbers must be formatted as text before they are stored.
            table.Columns.Add("FaceOfWallType_Left", typeof(string));
            table.Columns.Add("Action_Left", typeof(string));
            table.Columns.Add("ProofState_Left", typeof(string));
            table.Columns.Add("Utilization_Left", typeof(string));
            table.Columns.Add("Resistance_Left", typeof(string));
            table.Columns.Add("Alpha_cc_Left", typeof(string));
            table.Columns.Add("Alpha_cw_Left", typeof(string));
            table.Columns.Add("Alpha_r_Left", typeof(string));
            table.Columns.Add("Alpha_rl_Left", typeof(string));
            table.Columns.Add("B_w_Left", typeof(string));
            table.Columns.Add("Beta_1_Left", typeof(string));
            table.Columns.Add("Beta_2_Left", typeof(string));
            table.Columns.Add("F_cd_Left", typeof(string));
            table.Columns.Add("F_ck_Left", typeof(string));
            table.Columns.Add("Gamma_c_Left", typeof(string));
            table.Columns.Add("Nu_1_Left", typeof(string));
            table.Columns.Add("Nu_2_Left", typeof(string));
            table.Columns.Add("T_Left", typeof(string));
            table.Columns.Add("V_Ed_Left", typeof(string));
            table.Columns.Add("V_Ed_c_Left", typeof(string));
            table.Columns.Add("V_Rd_c_Left", typeof(string));
            table.Columns.Add("Z_Left", typeof(string));
            // The right block repeats the same 22 names in the same order with a _Right suffix. A
            // new quantity shown for both faces needs a column in each block.
            table.Columns.Add("FaceOfWallType_Right", typeof(string));
            table.Columns.Add("Action_Right", typeof(string));
            table.Columns.Add("ProofState_Right", typeof(string));
            table.Columns.Add("Utilization_Right", typeof(string));
            table.Columns.Add("Resistance_Right", typeof(string));
            table.Columns.Add("Alpha_cc_Right", typeof(string));
            table.Columns.Add("Alpha_cw_Right", typeof(string));
            table.Columns.Add("Alpha_r_Right", typeof(string));
            table.Columns.Add("Alpha_rl_Right", typeof(string));
            table.Columns.Add("B_w_Right", typeof(string));
            table.Columns.Add("Beta_1_Right", typeof(string));
            table.Columns.Add("Beta_2_Right", typeof(string));
            table.Columns.Add("F_cd_Right", typeof(string));
            table.Columns.Add("F_ck_Right", typeof(string));
            table.Columns.Add("Gamma_c_Right", typeof(string));
            table.Columns.Add("Nu_1_Right", typeof(string));
            table.Columns.Add("Nu_2_Right", typeof(string));
            table.Columns.Add("T_Right", typeof(string));
            table.Columns.Add("V_Ed_Right", typeof(string));
            table.Columns.Add("V_Ed_c_Right", typeof(string));
            table.Columns.Add("V_Rd_c_Right", typeof(string));
            table.Columns.Add("Z_Right", typeof(string));

            // The table comes back with 49 columns and no rows.
            return table;
        }
    }
}
