/*
 * Builds the empty column layout of a data table for a graphical proof report. It starts with two
 * integer identifier columns and three descriptive columns, followed by two parallel blocks of
 * columns for a left and a right side. The method only defines the schema and adds no rows, so
 * whoever fills the table must use these exact column names and types.
 */
namespace DowelProofReports
{
    /// <summary>
    /// Describes a graphical report.
    /// </summary>
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// Gets the data assoc. to the graphic.
        /// </summary>
        /// <returns>
        /// A reference to a dataset prototype.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataTable CreateAusConcreteLongReinfProofTable()
        {
            #region Data prototype
            // The table name is set on each new instance, so anything that looks the table up by
            // name must use this exact string. Each call returns a fresh table and shares no state
            // with earlier calls.
            var DataTable = new System.Data.DataTable("AusConcreteLongReinfProof");
            // The two identifier columns are typed int, so assigning a value that cannot be
            // converted to int throws when the row is filled.
            DataTable.Columns.Add("JointSectionId", typeof(int));
            DataTable.Columns.Add("PositionId", typeof(int));
            DataTable.Columns.Add("IsHorizontal", typeof(bool));
            DataTable.Columns.Add("ProofName", typeof(string));
            DataTable.Columns.Add("isVisible", typeof(bool));
            // The left block runs from Action_Left to V_uc_Left, 22 columns. Every one is typed
            // string, so values must be formatted before they are stored, and the table cannot
            // sort or calculate on them numerically.
            DataTable.Columns.Add("Action_Left", typeof(string));
            DataTable.Columns.Add("ProofState_Left", typeof(string));
            DataTable.Columns.Add("Utilization_Left", typeof(string));
            DataTable.Columns.Add("Resistance_Left", typeof(string));
            DataTable.Columns.Add("A_slx_Left", typeof(string));
            DataTable.Columns.Add("B_w_Left", typeof(string));
            DataTable.Columns.Add("Beta_1_Left", typeof(string));
            DataTable.Columns.Add("Beta_2_Left", typeof(string));
            DataTable.Columns.Add("Beta_3_Left", typeof(string));
            DataTable.Columns.Add("Beta_11_Left", typeof(string));
            DataTable.Columns.Add("C_Left", typeof(string));
            DataTable.Columns.Add("D_bl_Left", typeof(string));
            DataTable.Columns.Add("D_o_Left", typeof(string));
            DataTable.Columns.Add("F_c_Left", typeof(string));
            DataTable.Columns.Add("F_cv_Left", typeof(string));
            DataTable.Columns.Add("F_cv1_Left", typeof(string));
            DataTable.Columns.Add("H_Left", typeof(string));
            DataTable.Columns.Add("N_l_Left", typeof(string));
            DataTable.Columns.Add("Phi_Left", typeof(string));
            DataTable.Columns.Add("V_Ed_Left", typeof(string));
            DataTable.Columns.Add("V_dc_Left", typeof(string));
            DataTable.Columns.Add("V_uc_Left", typeof(string));
            // The right block repeats the same 22 base names in the same order with a _Right
            // suffix, so each left column has a matching right column.
            DataTable.Columns.Add("Action_Right", typeof(string));
            DataTable.Columns.Add("ProofState_Right", typeof(string));
            DataTable.Columns.Add("Utilization_Right", typeof(string));
            DataTable.Columns.Add("Resistance_Right", typeof(string));
            DataTable.Columns.Add("A_slx_Right", typeof(string));
            DataTable.Columns.Add("B_w_Right", typeof(string));
            DataTable.Columns.Add("Beta_1_Right", typeof(string));
            DataTable.Columns.Add("Beta_2_Right", typeof(string));
            DataTable.Columns.Add("Beta_3_Right", typeof(string));
            DataTable.Columns.Add("Beta_11_Right", typeof(string));
            DataTable.Columns.Add("C_Right", typeof(string));
            DataTable.Columns.Add("D_bl_Right", typeof(string));
            DataTable.Columns.Add("D_o_Right", typeof(string));
            DataTable.Columns.Add("F_c_Right", typeof(string));
            DataTable.Columns.Add("F_cv_Right", typeof(string));
            DataTable.Columns.Add("F_cv1_Right", typeof(string));
            DataTable.Columns.Add("H_Right", typeof(string));
            DataTable.Columns.Add("N_l_Right", typeof(string));
            DataTable.Columns.Add("Phi_Right", typeof(string));
            DataTable.Columns.Add("V_Ed_Right", typeof(string));
            DataTable.Columns.Add("V_dc_Right", typeof(string));
            DataTable.Columns.Add("V_uc_Right", typeof(string));
            #endregion

            // The returned table has 49 columns (5 shared plus 22 per side) and no rows.
            return DataTable;
        }
    }
}
