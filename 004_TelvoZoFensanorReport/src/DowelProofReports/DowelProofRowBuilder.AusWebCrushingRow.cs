/*
 * Turns two optional proof results, one per side, into display rows for a DevExpress report
 * dataset, and defines the column layout of a punching proof table. FillProofRow appends one row
 * per call to a table the caller supplies, writing identifiers first and then a left block and a
 * right block of preformatted strings. A missing side or a NaN value shows as "-", so the report
 * never has to handle nulls or numbers. CreateAusConcretePunchingProofTable only defines columns
 * and returns an empty table. Both methods are virtual, so a derived builder can replace the row
 * content or the schema.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

using torronia.Toolkit.Collections;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Localization;

using TelvoZo.Fensanor.Visualization;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;

using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {

        /// <summary>
        /// The caller's table must already contain every column name written below, because the
        /// DataRow string indexer throws for an unknown column. The signature takes proofRight
        /// before proofLeft, but the body writes the left block first, so check argument order at
        /// call sites. The JIT is told not to inline this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FillProofRow(DataTable table, int actionId, int jointId, AusConcreteWebCrushingProof proofRight, AusConcreteWebCrushingProof proofLeft, string anchorname, DowelSystemType anchorType)
        {

            // Calling Rows.Add with no values creates a row with column defaults and attaches it
            // to the table at once. Every assignment below therefore edits a row that is already
            // part of the table.
            DataRow dataRow = table.Rows.Add();
            dataRow["PositionId"] = actionId;
            dataRow["JointSectionId"] = jointId;
            // Orientation comes from the left proof whenever it exists and falls back to the right
            // one, so when both sides are present the left side decides.
            dataRow["IsHorizontal"] = ((proofLeft != null) ? ReadElementHorizontalLoadDowel(ReadProofPosition(proofLeft)) : ReadElementHorizontalLoadDowel(ReadProofPosition(proofRight)));
            dataRow["ProofName"] = anchorname;

            // isVisible is only ever set to true here, and only if at least one side has a proof.
            // Otherwise the cell keeps its column default, which is DBNull for a column added
            // without a default value.
            if (proofLeft != null || proofRight != null)
            {
                dataRow["isVisible"] = true;
            }

            //left
            dataRow["Action_Left"] = (proofLeft != null) ? (double.IsNaN(ReadProofAction(proofLeft)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(proofLeft), true)) : "-";
            // A present proof shows a localized "provided" text only for ProofState.Ok; every
            // other state shows the "not provided" text. The inner null test repeats the outer one
            // and does not change the result.
            dataRow["ProofState_Left"] = (proofLeft == null) ? "-" : ((proofLeft != null && ReadProofState(proofLeft) == ProofState.Ok) ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided"));
            // The utilization is treated as a percentage and divided by 100 because the P0 format
            // multiplies by 100 again and rounds to whole percent. For example, 85.4 becomes 0.854
            // and prints as 85 percent, using the current culture's percent symbol. This cell is
            // not tested for NaN, unlike the others.
            dataRow["Utilization_Left"] = (proofLeft != null) ? string.Format("{0:P0}", (ReadProofUtilization(proofLeft) / 100.0)) : "-";
            // Each numeric cell follows the same pattern: "-" when the side is missing, "-" when
            // the value is NaN, otherwise the value is formatted through the shared
            // MeasureConverter. The displayed unit therefore depends on that converter's settings,
            // not on this method.
            dataRow["Resistance_Left"] = (proofLeft != null) ? (double.IsNaN(ReadProofResistance(proofLeft)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(proofLeft), true)) : "-";
            // B_w, C, D_bl, D_o and H are all formatted with ConvertShortLength2, so they share
            // one length unit and style.
            dataRow["B_w_Left"] = (proofLeft != null) ? (double.IsNaN(proofLeft.B_w) ? "-" : ConvertShortLength2(MeasureConverter, proofLeft.B_w)) : "-";
            dataRow["C_Left"] = (proofLeft != null) ? (double.IsNaN(proofLeft.C) ? "-" : ConvertShortLength2(MeasureConverter, proofLeft.C)) : "-";
            dataRow["D_bl_Left"] = (proofLeft != null) ? (double.IsNaN(proofLeft.D_bl) ? "-" : ConvertShortLength2(MeasureConverter, proofLeft.D_bl)) : "-";
            dataRow["D_o_Left"] = (proofLeft != null) ? (double.IsNaN(proofLeft.D_o) ? "-" : ConvertShortLength2(MeasureConverter, proofLeft.D_o)) : "-";
            // F_c is the only value sent through ConvertStressValue, with the same true flag that
            // the force values use.
            dataRow["F_c_Left"] = (proofLeft != null) ? (double.IsNaN(proofLeft.F_c) ? "-" : ConvertStressValue(MeasureConverter, proofLeft.F_c, true)) : "-";
            dataRow["H_Left"] = (proofLeft != null) ? (double.IsNaN(proofLeft.H) ? "-" : ConvertShortLength2(MeasureConverter, proofLeft.H)) : "-";
            // Phi goes through ConvertNumberScaled with 0 as its last argument, not through a unit
            // conversion like the other values.
            dataRow["Phi_Left"] = (proofLeft != null) ? (double.IsNaN(proofLeft.Phi) ? "-" : ConvertNumberScaled(MeasureConverter, proofLeft.Phi, 0)) : "-";
            // V_Ed, V_dmax and V_umax use ConvertForceValue with true, matching Action and
            // Resistance, so all force cells in a row share a format.
            dataRow["V_Ed_Left"] = (proofLeft != null) ? (double.IsNaN(proofLeft.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, proofLeft.V_Ed, true)) : "-";
            dataRow["V_dmax_Left"] = (proofLeft != null) ? (double.IsNaN(proofLeft.V_dmax) ? "-" : ConvertForceValue(MeasureConverter, proofLeft.V_dmax, true)) : "-";
            dataRow["V_umax_Left"] = (proofLeft != null) ? (double.IsNaN(proofLeft.V_umax) ? "-" : ConvertForceValue(MeasureConverter, proofLeft.V_umax, true)) : "-";

            // right
            dataRow["Action_Right"] = (proofRight != null) ? (double.IsNaN(ReadProofAction(proofRight)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(proofRight), true)) : "-";
            // The right block mirrors the left block line for line, with "_Right" column names. A
            // change to one side's formatting must be repeated here, or the two columns of the
            // report will disagree.
            dataRow["ProofState_Right"] = (proofRight == null) ? "-" : ((proofRight != null && ReadProofState(proofRight) == ProofState.Ok) ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided"));
            // The same divide-by-100 step as on the left side keeps P0 from showing values 100
            // times too large.
            dataRow["Utilization_Right"] = (proofRight != null) ? string.Format("{0:P0}", (ReadProofUtilization(proofRight) / 100.0)) : "-";
            dataRow["Resistance_Right"] = (proofRight != null) ? (double.IsNaN(ReadProofResistance(proofRight)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(proofRight), true)) : "-";
            dataRow["B_w_Right"] = (proofRight != null) ? (double.IsNaN(proofRight.B_w) ? "-" : ConvertShortLength2(MeasureConverter, proofRight.B_w)) : "-";
            dataRow["C_Right"] = (proofRight != null) ? (double.IsNaN(proofRight.C) ? "-" : ConvertShortLength2(MeasureConverter, proofRight.C)) : "-";
            dataRow["D_bl_Right"] = (proofRight != null) ? (double.IsNaN(proofRight.D_bl) ? "-" : ConvertShortLength2(MeasureConverter, proofRight.D_bl)) : "-";
            dataRow["D_o_Right"] = (proofRight != null) ? (double.IsNaN(proofRight.D_o) ? "-" : ConvertShortLength2(MeasureConverter, proofRight.D_o)) : "-";
            dataRow["F_c_Right"] = (proofRight != null) ? (double.IsNaN(proofRight.F_c) ? "-" : ConvertStressValue(MeasureConverter, proofRight.F_c, true)) : "-";
            dataRow["H_Right"] = (proofRight != null) ? (double.IsNaN(proofRight.H) ? "-" : ConvertShortLength2(MeasureConverter, proofRight.H)) : "-";
            dataRow["Phi_Right"] = (proofRight != null) ? (double.IsNaN(proofRight.Phi) ? "-" : ConvertNumberScaled(MeasureConverter, proofRight.Phi, 0)) : "-";
            dataRow["V_Ed_Right"] = (proofRight != null) ? (double.IsNaN(proofRight.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, proofRight.V_Ed, true)) : "-";
            dataRow["V_dmax_Right"] = (proofRight != null) ? (double.IsNaN(proofRight.V_dmax) ? "-" : ConvertForceValue(MeasureConverter, proofRight.V_dmax, true)) : "-";
            dataRow["V_umax_Right"] = (proofRight != null) ? (double.IsNaN(proofRight.V_umax) ? "-" : ConvertForceValue(MeasureConverter, proofRight.V_umax, true)) : "-";
        }
    

        /// <summary>
        /// Builds the schema only: the returned table has no rows and no primary key, and rows are
        /// added elsewhere. The JIT is told not to inline this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateAusConcretePunchingProofTable()
        {
            // The name passed here becomes the table's TableName, which is how the table is
            // identified once it is put into a DataSet.
            DataTable tblAusConcretePunchingProof = new DataTable("AusConcretePunchingProof");
            // Only the first five columns are typed: two Int32 identifiers, two Booleans and the
            // name string. Every value column after them is a string holding text that is already
            // formatted.
            tblAusConcretePunchingProof.Columns.Add("PositionId", typeof(System.Int32));
            tblAusConcretePunchingProof.Columns.Add("JointSectionId", typeof(System.Int32));
            tblAusConcretePunchingProof.Columns.Add("IsHorizontal", typeof(System.Boolean));
            tblAusConcretePunchingProof.Columns.Add("ProofName", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("isVisible", typeof(System.Boolean));
            // The left block has 26 columns and the right block below repeats the same 26 suffixes
            // with "_Right", giving 57 columns in total. Keep the two lists in the same order and
            // length when adding a value.
            tblAusConcretePunchingProof.Columns.Add("Action_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("ProofState_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Utilization_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Resistance_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("B_w_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Beta_h_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("C_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("D_bl_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("D_bq_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("D_om_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("E_L_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("E_R_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_c_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_cv_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_cv1_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_cv2_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("H_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("L_c_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("N_l_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Phi_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("U_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("V_Ed_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("V_do_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("V_uo_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("X_Left", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Y_Left", typeof(System.String));
            // The right block starts here and must match the left block's names exactly, apart
            // from the suffix.
            tblAusConcretePunchingProof.Columns.Add("Action_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("ProofState_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Utilization_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Resistance_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("B_w_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Beta_h_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("C_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("D_bl_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("D_bq_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("D_om_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("E_L_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("E_R_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_c_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_cv_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_cv1_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("F_cv2_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("H_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("L_c_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("N_l_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Phi_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("U_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("V_Ed_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("V_do_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("V_uo_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("X_Right", typeof(System.String));
            tblAusConcretePunchingProof.Columns.Add("Y_Right", typeof(System.String));
            // The caller receives a new, empty table on every call, so tables from separate calls
            // share no state.
            return tblAusConcretePunchingProof;
        }
    }
}
