/*
 * Defines the schema for one table of the dowel proof report: an empty DataTable whose columns
 * receive the side-by-side values of the SIA concrete longitudinal reinforcement proof. The single
 * method adds every column and returns the table without rows, so whatever fills rows later must
 * use these column names and types. The layout is five identifying columns followed by two
 * mirrored blocks of thirty string columns each, one block suffixed _Left and one suffixed _Right.
 */
namespace DowelProofReports {
    using System;
    using System.Data;
    
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase {
        
        /// <summary>
        /// Protected virtual, so a derived report builder can replace or extend the schema. It
        /// builds a fresh table on every call and shares no state, so repeated calls yield
        /// independent tables. DataTable raises a DuplicateNameException if a column name is added
        /// twice, so any new column needs a unique name.
        /// </summary>
        protected virtual global::System.Data.DataTable CreateSiaConcreteLongReinfProofTable() {
            // The table name is the key under which this table can be found once it is added to a
            // DataSet, so a report expecting it under that name must use this exact string.
            global::System.Data.DataTable table = new global::System.Data.DataTable("SiaConcreteLongReinfProof");
            // Columns are added in a fixed order, which sets each column's ordinal; code reading
            // cells by index rather than by name depends on this sequence. Type.GetType with these
            // core type names resolves to the built-in types, so this is equivalent to
            // typeof(decimal).
            table.Columns.Add("JointSectionId", global::System.Type.GetType("System.Decimal"));
            table.Columns.Add("PositionId", global::System.Type.GetType("System.Decimal"));
            // IsHorizontal and isVisible are the only Boolean columns, and JointSectionId and
            // PositionId the only decimal ones; each other column stores preformatted text.
            table.Columns.Add("IsHorizontal", global::System.Type.GetType("System.Boolean"));
            table.Columns.Add("ProofName", global::System.Type.GetType("System.String"));
            table.Columns.Add("isVisible", global::System.Type.GetType("System.Boolean"));
            // The Left block starts here: Action, ProofState, Utilization and Resistance come
            // first, followed by the individual proof quantities in a fixed alphabetical-style
            // order. Every value is a string, so numbers must be formatted (units, rounding)
            // before being written into the row, and nothing here performs numeric checks.
            table.Columns.Add("Action_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("ProofState_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("Utilization_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("Resistance_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("A_cx_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("A_slx_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("B_w_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("B_x_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("C_nom_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("D_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("D_l_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("D_g_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("D_s_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("E_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("F_ck_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("F_sd_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("F_sk_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("Gamma_c_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("Gamma_s_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("H_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("L_c_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("M_Rd_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("N_l_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("Nu_Ed_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("Nu_Rd_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("Rho_x_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("Tau_cd_c_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("V_Ed_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("V_Rd_Left", global::System.Type.GetType("System.String"));
            table.Columns.Add("Z_Left", global::System.Type.GetType("System.String"));
            // The Right block repeats the thirty Left names in the same order with the _Right
            // suffix, so column i of the Left block pairs with column i of the Right block; a
            // quantity added to one side should be added to the other at the same position to keep
            // them aligned.
            table.Columns.Add("Action_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("ProofState_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("Utilization_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("Resistance_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("A_cx_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("A_slx_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("B_w_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("B_x_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("C_nom_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("D_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("D_l_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("D_g_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("D_s_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("E_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("F_ck_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("F_sd_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("F_sk_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("Gamma_c_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("Gamma_s_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("H_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("L_c_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("M_Rd_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("N_l_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("Nu_Ed_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("Nu_Rd_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("Rho_x_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("Tau_cd_c_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("V_Ed_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("V_Rd_Right", global::System.Type.GetType("System.String"));
            table.Columns.Add("Z_Right", global::System.Type.GetType("System.String"));
            // The returned table has 65 columns and no rows or constraints; no primary key is set,
            // so duplicate JointSectionId and PositionId pairs are accepted.
            return table;
        }
    }
}
