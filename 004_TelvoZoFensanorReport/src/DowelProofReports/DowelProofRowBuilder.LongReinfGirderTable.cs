/*
 * Builds and returns a new, empty DataTable schema named LongReinfGirderProof. Five columns
 * identify and flag a proof row, followed by two mirrored blocks of 24 string columns, one with
 * the _Left suffix and one with _Right. No rows are added here.
 */
using System.Data;
using System.Runtime.CompilerServices;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// NoInlining keeps this method as its own call frame under the JIT, and virtual lets a
        /// subclass return a different schema.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataTable BuildProofTable()
        {
            // A fresh table is made on each call, so callers never share rows or columns between
            // reports.
            System.Data.DataTable resultTable = new System.Data.DataTable("LongReinfGirderProof");
            // PositionId, JointSectionId and IsHorizontal are the only typed key fields. Every
            // later column is a string, so values must already be formatted text when a row is
            // filled.
            resultTable.Columns.Add("PositionId", typeof (int));
            resultTable.Columns.Add("JointSectionId", typeof (int));
            resultTable.Columns.Add("IsHorizontal", typeof (bool));
            resultTable.Columns.Add("ProofName", typeof (string));
            // The name isVisible starts with a lowercase letter, unlike its neighbours. Rows are
            // addressed by these exact column names.
            resultTable.Columns.Add("isVisible", typeof (bool));
            // The Left block runs from Action_Left through Y_Left, 24 columns in a fixed order.
            resultTable.Columns.Add("Action_Left", typeof (string));
            resultTable.Columns.Add("ProofState_Left", typeof (string));
            resultTable.Columns.Add("Utilization_Left", typeof (string));
            resultTable.Columns.Add("Resistance_Left", typeof (string));
            resultTable.Columns.Add("A_sw_tot_Left", typeof (string));
            resultTable.Columns.Add("A_sw_req_Left", typeof (string));
            resultTable.Columns.Add("D_Left", typeof (string));
            resultTable.Columns.Add("D_susp_Left", typeof (string));
            resultTable.Columns.Add("N_susp_Left", typeof (string));
            resultTable.Columns.Add("S_susp_Left", typeof (string));
            resultTable.Columns.Add("Alpha_Left", typeof (string));
            resultTable.Columns.Add("Gamma_Left", typeof (string));
            resultTable.Columns.Add("F_yk_Left", typeof (string));
            resultTable.Columns.Add("F_yd_Left", typeof (string));
            resultTable.Columns.Add("V_Ed_Left", typeof (string));
            resultTable.Columns.Add("Z_Rd_hor_Left", typeof (string));
            resultTable.Columns.Add("Z_Ed_hor_Left", typeof (string));
            resultTable.Columns.Add("D_ab_Left", typeof (string));
            resultTable.Columns.Add("L_c_Left", typeof (string));
            resultTable.Columns.Add("H_D_Left", typeof (string));
            resultTable.Columns.Add("C_nom_Left", typeof (string));
            resultTable.Columns.Add("C_1_Left", typeof (string));
            resultTable.Columns.Add("X_Left", typeof (string));
            resultTable.Columns.Add("Y_Left", typeof (string));
            // The Right block repeats the Left block name for name and in the same order. Adding
            // or removing a quantity on one side needs the matching change on the other, or the
            // two sides no longer line up.
            resultTable.Columns.Add("Action_Right", typeof (string));
            resultTable.Columns.Add("ProofState_Right", typeof (string));
            resultTable.Columns.Add("Utilization_Right", typeof (string));
            resultTable.Columns.Add("Resistance_Right", typeof (string));
            resultTable.Columns.Add("A_sw_tot_Right", typeof (string));
            resultTable.Columns.Add("A_sw_req_Right", typeof (string));
            resultTable.Columns.Add("D_Right", typeof (string));
            resultTable.Columns.Add("D_susp_Right", typeof (string));
            resultTable.Columns.Add("N_susp_Right", typeof (string));
            resultTable.Columns.Add("S_susp_Right", typeof (string));
            resultTable.Columns.Add("Alpha_Right", typeof (string));
            resultTable.Columns.Add("Gamma_Right", typeof (string));
            resultTable.Columns.Add("F_yk_Right", typeof (string));
            resultTable.Columns.Add("F_yd_Right", typeof (string));
            resultTable.Columns.Add("V_Ed_Right", typeof (string));
            resultTable.Columns.Add("Z_Rd_hor_Right", typeof (string));
            resultTable.Columns.Add("Z_Ed_hor_Right", typeof (string));
            resultTable.Columns.Add("D_ab_Right", typeof (string));
            resultTable.Columns.Add("L_c_Right", typeof (string));
            resultTable.Columns.Add("H_D_Right", typeof (string));
            resultTable.Columns.Add("C_nom_Right", typeof (string));
            resultTable.Columns.Add("C_1_Right", typeof (string));
            resultTable.Columns.Add("X_Right", typeof (string));
            resultTable.Columns.Add("Y_Right", typeof (string));
            // The table is returned with its schema only and zero rows.
            return resultTable;
        }
    }
}
