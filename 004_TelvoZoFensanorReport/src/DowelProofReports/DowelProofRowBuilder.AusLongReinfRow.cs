/*
 * Turns a pair of AusConcreteLongReinfProof results into one display row of a DataTable, and
 * builds the empty schema of a web-crushing proof table. FillProofRow writes the identifiers and
 * an orientation flag once, then writes each proof quantity twice, once per side, as finished
 * text. For each side, a cell shows "-" when that side's proof is missing or the value is NaN.
 * Otherwise the value goes through one of the class's unit converters with MeasureConverter.
 * Status text comes from Localizer. The table factory groups its columns the same way: shared
 * columns first, then a _Left group and a _Right group.
 */
using System.Data;
using TelvoZo.Fensanor.Entities;

namespace DowelProofReports {
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase {
        /// <summary>
        /// Adds one row to tbl per call and fills it from two optional proofs; either or both may
        /// be null. Columns ending in _Left take their values from rightProof and columns ending in
        /// _Right from leftProof, so any edit to one side must keep that crossing. tbl must already
        /// hold every column name written below, because the DataRow string indexer throws for an
        /// unknown column.
        /// </summary>
        protected virtual void FillProofRow(System.Data.DataTable tbl, int posId, int sectId, AusConcreteLongReinfProof leftProof, AusConcreteLongReinfProof rightProof, string name, DowelSystemType dowelSys) {
            System.Data.DataRow newrow = default(System.Data.DataRow);
            // Rows.Add() with no arguments builds a row from column defaults and appends it at
            // once, so if a later assignment throws, the partly filled row stays in tbl.
            newrow = tbl.Rows.Add();
            // The ids are stored as given with no check against rows already in tbl, so two calls
            // with the same ids give two rows.
            newrow["JointSectionId"] = sectId;
            newrow["PositionId"] = posId;
            // Orientation comes from rightProof when present, otherwise from leftProof; with both
            // null the cell gets DBNull. The object cast lets the inner conditional mix a bool
            // with DBNull.Value.
            newrow["IsHorizontal"] = ((rightProof != null) 
                        ? rightProof.Position.IsHorizontalLoadDowel : ((leftProof != null) ? (object)leftProof.Position.IsHorizontalLoadDowel : System.DBNull.Value));
            newrow["ProofName"] = name;
            // isVisible is set to true when at least one side has a proof; with both null this
            // cell is not assigned and keeps whatever default the column has.
            if ((rightProof != null)) {
                newrow["isVisible"] = true;
            }
            else {
                if ((leftProof != null)) {
                    newrow["isVisible"] = true;
                }
            }
            // Each _Left cell reads rightProof. A null proof or a NaN value prints "-"; otherwise
            // the value goes through the converter for its kind (force, area, short length, stress
            // or plain number).
            newrow["Action_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Action) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, rightProof.Action, true)) 
                        : "-");
            // Only a present proof whose ProofState is Ok shows the provided text; any other
            // state, and a missing proof, show the not-provided text.
            newrow["ProofState_Left"] = (((rightProof != null) 
                        && (rightProof.ProofState == ProofState.Ok)) 
                            ? Localizer.Localize("Report.ProofProvided") 
                            : Localizer.Localize("Report.ProofNotProvided"));
            // Utilization is held as a percentage number and divided by 100 because the P0 format
            // multiplies by 100 again. For example, 87.6 becomes 0.876 and prints as 88 with a
            // percent sign placed by the current culture.
            newrow["Utilization_Left"] = ((rightProof != null) 
                        ? string.Format("{0:P0}", (rightProof.Utilization / 100d))
                        : "-");
            // Resistance uses the same force converter and flag as Action, so both print in one
            // unit and can be read against each other.
            newrow["Resistance_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Resistance) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, rightProof.Resistance, true)) 
                        : "-");
            // A_slx is the only area value in the row and the only cell that uses
            // ConvertAreaValue.
            newrow["A_slx_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.A_slx) 
                            ? "-" 
                            : ConvertAreaValue(MeasureConverter, rightProof.A_slx, true)) 
                        : "-");
            // All short lengths (B_w, C, D_bl, D_o, H) use ConvertShortLength2, which takes no
            // third argument, unlike the force, area and stress converters.
            newrow["B_w_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.B_w) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, rightProof.B_w)) 
                        : "-");
            // The four Beta values go through ConvertNumberValue with no extra argument.
            newrow["Beta_1_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Beta_1) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, rightProof.Beta_1)) 
                        : "-");
            newrow["Beta_11_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Beta_11) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, rightProof.Beta_11)) 
                        : "-");
            newrow["Beta_2_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Beta_2) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, rightProof.Beta_2)) 
                        : "-");
            newrow["Beta_3_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Beta_3) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, rightProof.Beta_3)) 
                        : "-");
            newrow["C_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.C) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, rightProof.C)) 
                        : "-");
            newrow["D_bl_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.D_bl) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, rightProof.D_bl)) 
                        : "-");
            newrow["D_o_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.D_o) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, rightProof.D_o)) 
                        : "-");
            // F_c, F_cv and F_cv1 are all formatted through ConvertStressValue with the same true
            // flag.
            newrow["F_c_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.F_c) 
                            ? "-" 
                            : ConvertStressValue(MeasureConverter, rightProof.F_c, true)) 
                        : "-");
            newrow["F_cv_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.F_cv) 
                            ? "-" 
                            : ConvertStressValue(MeasureConverter, rightProof.F_cv, true)) 
                        : "-");
            newrow["F_cv1_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.F_cv1) 
                            ? "-" 
                            : ConvertStressValue(MeasureConverter, rightProof.F_cv1, true)) 
                        : "-");
            newrow["H_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.H) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, rightProof.H)) 
                        : "-");
            // N_l and Phi share ConvertNumberScaled but pass different third arguments, 0 for N_l
            // and 2 for Phi. The matching _Right cells below pass the same pair, and both sides
            // should stay equal.
            newrow["N_l_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.N_l) 
                            ? "-" 
                            : ConvertNumberScaled(MeasureConverter, rightProof.N_l, 0)) 
                        : "-");
            newrow["Phi_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.Phi) 
                            ? "-" 
                            : ConvertNumberScaled(MeasureConverter, rightProof.Phi, 2)) 
                        : "-");
            // V_Ed, V_dc and V_uc use the same force converter and flag as Action and Resistance.
            newrow["V_Ed_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.V_Ed) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, rightProof.V_Ed, true)) 
                        : "-");
            newrow["V_dc_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.V_dc) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, rightProof.V_dc, true)) 
                        : "-");
            newrow["V_uc_Left"] = ((rightProof != null) 
                        ? (double.IsNaN(rightProof.V_uc) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, rightProof.V_uc, true)) 
                        : "-");
            // The _Right block mirrors the _Left block field for field but reads leftProof. Each
            // cell here has a twin above that uses the same converter and the same arguments.
            newrow["Action_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Action) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, leftProof.Action, true)) 
                        : "-");
            // Same rule as ProofState_Left: only a present leftProof with ProofState.Ok gives the
            // provided text.
            newrow["ProofState_Right"] = (((leftProof != null) 
                        && (leftProof.ProofState == ProofState.Ok)) 
                            ? Localizer.Localize("Report.ProofProvided") 
                            : Localizer.Localize("Report.ProofNotProvided"));
            // Same scaling as Utilization_Left; for example, a stored 100 becomes 1.0 and prints
            // as 100 with the culture's percent sign.
            newrow["Utilization_Right"] = ((leftProof != null) 
                        ? string.Format("{0:P0}", (leftProof.Utilization / 100d))
                        : "-");
            newrow["Resistance_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Resistance) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, leftProof.Resistance, true)) 
                        : "-");
            newrow["A_slx_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.A_slx) 
                            ? "-" 
                            : ConvertAreaValue(MeasureConverter, leftProof.A_slx, true)) 
                        : "-");
            newrow["B_w_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.B_w) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, leftProof.B_w)) 
                        : "-");
            newrow["Beta_1_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Beta_1) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, leftProof.Beta_1)) 
                        : "-");
            newrow["Beta_11_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Beta_11) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, leftProof.Beta_11)) 
                        : "-");
            newrow["Beta_2_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Beta_2) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, leftProof.Beta_2)) 
                        : "-");
            newrow["Beta_3_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Beta_3) 
                            ? "-" 
                            : ConvertNumberValue(MeasureConverter, leftProof.Beta_3)) 
                        : "-");
            newrow["C_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.C) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, leftProof.C)) 
                        : "-");
            newrow["D_bl_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.D_bl) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, leftProof.D_bl)) 
                        : "-");
            newrow["D_o_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.D_o) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, leftProof.D_o)) 
                        : "-");
            newrow["F_c_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.F_c) 
                            ? "-" 
                            : ConvertStressValue(MeasureConverter, leftProof.F_c, true)) 
                        : "-");
            newrow["F_cv_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.F_cv) 
                            ? "-" 
                            : ConvertStressValue(MeasureConverter, leftProof.F_cv, true)) 
                        : "-");
            newrow["F_cv1_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.F_cv1) 
                            ? "-" 
                            : ConvertStressValue(MeasureConverter, leftProof.F_cv1, true)) 
                        : "-");
            newrow["H_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.H) 
                            ? "-" 
                            : ConvertShortLength2(MeasureConverter, leftProof.H)) 
                        : "-");
            newrow["N_l_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.N_l) 
                            ? "-" 
                            : ConvertNumberScaled(MeasureConverter, leftProof.N_l, 0)) 
                        : "-");
            newrow["Phi_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.Phi) 
                            ? "-" 
                            : ConvertNumberScaled(MeasureConverter, leftProof.Phi, 2)) 
                        : "-");
            newrow["V_Ed_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.V_Ed) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, leftProof.V_Ed, true)) 
                        : "-");
            newrow["V_dc_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.V_dc) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, leftProof.V_dc, true)) 
                        : "-");
            // Last cell of the row. Nothing is returned: the caller finds the filled row in tbl.
            newrow["V_uc_Right"] = ((leftProof != null) 
                        ? (double.IsNaN(leftProof.V_uc) 
                            ? "-" 
                            : ConvertForceValue(MeasureConverter, leftProof.V_uc, true)) 
                        : "-");
        }
        
        /// <summary>
        /// Builds an empty table named AusConcreteWebCrushingProof. It has five shared columns,
        /// then a _Left and a _Right group of fourteen string columns each, 33 columns in all. The
        /// method is virtual, so a derived builder can replace the schema. No rows are added here.
        /// </summary>
        protected virtual System.Data.DataTable CreateAusConcreteWebCrushingProofTable() {
            System.Data.DataTable tbl = new System.Data.DataTable("AusConcreteWebCrushingProof");
            // The two ids and the IsHorizontal and isVisible flags are the only typed columns.
            // Every proof value column is a string, so it can hold formatted text with units as
            // well as a "-" placeholder, which a numeric column would reject.
            tbl.Columns.Add("JointSectionId", typeof(int));
            tbl.Columns.Add("PositionId", typeof(int));
            // Typed as bool but left to allow DBNull, the DataColumn default, so a row can store a
            // missing orientation.
            tbl.Columns.Add("IsHorizontal", typeof(bool));
            tbl.Columns.Add("ProofName", typeof(string));
            tbl.Columns.Add("isVisible", typeof(bool));
            // Each side group starts with Action, status, utilization and resistance, then the
            // input quantities, and ends with V_dmax and V_umax.
            tbl.Columns.Add("Action_Left", typeof(string));
            tbl.Columns.Add("ProofState_Left", typeof(string));
            tbl.Columns.Add("Utilization_Left", typeof(string));
            tbl.Columns.Add("Resistance_Left", typeof(string));
            tbl.Columns.Add("B_w_Left", typeof(string));
            tbl.Columns.Add("C_Left", typeof(string));
            tbl.Columns.Add("D_bl_Left", typeof(string));
            tbl.Columns.Add("D_o_Left", typeof(string));
            tbl.Columns.Add("F_c_Left", typeof(string));
            tbl.Columns.Add("H_Left", typeof(string));
            tbl.Columns.Add("Phi_Left", typeof(string));
            tbl.Columns.Add("V_Ed_Left", typeof(string));
            tbl.Columns.Add("V_dmax_Left", typeof(string));
            tbl.Columns.Add("V_umax_Left", typeof(string));
            // The _Right group repeats the _Left names in the same order; a column added to one
            // side needs its twin here.
            tbl.Columns.Add("Action_Right", typeof(string));
            tbl.Columns.Add("ProofState_Right", typeof(string));
            tbl.Columns.Add("Utilization_Right", typeof(string));
            tbl.Columns.Add("Resistance_Right", typeof(string));
            tbl.Columns.Add("B_w_Right", typeof(string));
            tbl.Columns.Add("C_Right", typeof(string));
            tbl.Columns.Add("D_bl_Right", typeof(string));
            tbl.Columns.Add("D_o_Right", typeof(string));
            tbl.Columns.Add("F_c_Right", typeof(string));
            tbl.Columns.Add("H_Right", typeof(string));
            tbl.Columns.Add("Phi_Right", typeof(string));
            tbl.Columns.Add("V_Ed_Right", typeof(string));
            tbl.Columns.Add("V_dmax_Right", typeof(string));
            tbl.Columns.Add("V_umax_Right", typeof(string));
            // The table goes back with columns only; whoever calls this owns it and adds the rows.
            return tbl;
        }
    }
}
