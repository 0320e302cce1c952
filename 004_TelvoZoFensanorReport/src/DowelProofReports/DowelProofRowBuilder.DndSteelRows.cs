/*
 * Builds two DataTable layouts for steel dowel proofs and fills rows in them, one row per position
 * and joint section, holding a left and a right proof side by side. Both layouts share the
 * identity columns and the first five per-side columns, and differ only in the last two columns
 * per side: plain V_Ed/V_Rd_s or Delta_V_Ed/Delta_V_Rd_s. FillProofRow writes the Delta_ columns
 * and FillDeltaProofRow writes the plain ones, so each fill method works only on the table whose
 * column names it writes. A missing side or a NaN force becomes "-", forces go through
 * ConvertForceValue, and proof states go through LocalizeText.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;
using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// Define the DataTable for Joint Proofs
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateProofTable()
        {
            // Columns are found by name in the fill methods, so a renamed column must be renamed
            // in the matching fill method too. The order is identity columns, then the left block,
            // then the right block: 5 + 7 + 7 = 19 columns.
            DataTable table = new DataTable("DndSteelNotDynamicProof");

            table.Columns.Add("PositionId", typeof(int));

            table.Columns.Add("JointSectionId", typeof(int));

            table.Columns.Add("IsHorizontal", typeof(bool));

            table.Columns.Add("ProofName", typeof(string));

            table.Columns.Add("isVisible", typeof(bool));

            table.Columns.Add("Action_Left", typeof(string));

            table.Columns.Add("ProofState_Left", typeof(string));

            table.Columns.Add("Utilization_Left", typeof(string));

            table.Columns.Add("Resistance_Left", typeof(string));

            table.Columns.Add("isDynamicA_Left", typeof(bool));

            // Only FillDeltaProofRow writes this column and its right-side twin.
            table.Columns.Add("V_Ed_Left", typeof(string));

            table.Columns.Add("V_Rd_s_Left", typeof(string));


            table.Columns.Add("Action_Right", typeof(string));

            table.Columns.Add("ProofState_Right", typeof(string));

            table.Columns.Add("Utilization_Right", typeof(string));

            table.Columns.Add("Resistance_Right", typeof(string));

            table.Columns.Add("isDynamicA_Right", typeof(bool));

            table.Columns.Add("V_Ed_Right", typeof(string));

            table.Columns.Add("V_Rd_s_Right", typeof(string));

            return table;
        }

        /// <summary>
        /// Define the DataTable for the steel proofs under the dynamic load amplitude
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateDndSteelDynamicProofTable()
        {
            // The loop gives the same per-side order as CreateProofTable, for example "Action" +
            // "_Left" gives "Action_Left", so this table also has 5 + 2 × 7 = 19 columns.
            DataTable table = new DataTable("DndSteelDynamicProof");
            table.Columns.Add("PositionId", typeof(int));
            table.Columns.Add("JointSectionId", typeof(int));
            table.Columns.Add("IsHorizontal", typeof(bool));
            table.Columns.Add("ProofName", typeof(string));
            table.Columns.Add("isVisible", typeof(bool));
            foreach (string side in new[] { "_Left", "_Right" })
            {
                table.Columns.Add("Action" + side, typeof(string));
                table.Columns.Add("ProofState" + side, typeof(string));
                table.Columns.Add("Utilization" + side, typeof(string));
                table.Columns.Add("Resistance" + side, typeof(string));
                table.Columns.Add("isDynamicA" + side, typeof(bool));
                // Only FillProofRow writes these Delta_ columns.
                table.Columns.Add("Delta_V_Ed" + side, typeof(string));
                table.Columns.Add("Delta_V_Rd_s" + side, typeof(string));
            }
            return table;
        }

        /// <summary>
        /// Define a DataRow
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FillProofRow(DataTable table, int positionId, int jointSectionId, DndSteelProof rightProof,
            DndSteelProof leftProof, string proofName, DowelSystemType system)
        {
            // Rows.Add() with no arguments appends an empty row to the table at once, so every
            // later assignment goes to a row that is already in the table. If a column name is
            // missing, the indexer throws ArgumentException and the partly filled row stays in the
            // table.
            DataRow dataRow = table.Rows.Add();

            dataRow["PositionId"] = positionId;

            dataRow["JointSectionId"] = jointSectionId;

            // At least one proof must be non-null, because a null left proof makes this read the
            // right proof's Position. When both proofs exist, the left one decides the value.
            dataRow["IsHorizontal"] = leftProof != null ? leftProof.Position.IsHorizontalLoadDowel : rightProof.Position.IsHorizontalLoadDowel;

            dataRow["ProofName"] = proofName;

            // The column is only ever set to true here, and a cell that is never assigned stays
            // DBNull.
            if (leftProof != null || rightProof != null)
                dataRow["isVisible"] = true;

            // A missing side is shown as not dynamic, so the bool column is never left empty.
            dataRow["isDynamicA_Left"] = leftProof == null ? false : leftProof.IsDynamicLoadAmplitude;

            // The same rule holds for every force column below: a null proof or a NaN value gives
            // "-", and any other value is converted to force text.
            dataRow["Action_Left"] = leftProof != null ? (double.IsNaN(leftProof.Action) ?
                "-" : ConvertForceValue(MeasureConverter, leftProof.Action, true)) : "-";

            // Only ProofState.Ok counts as provided. A missing proof and every other state both
            // show the not-provided text.
            dataRow["ProofState_Left"] = leftProof != null && leftProof.ProofState == ProofState.Ok ?
                LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");

            // Utilization is held as a percent number, and the "P" format multiplies by 100, so it
            // is divided first. For example, 85.4 becomes 0.854 and prints as about "85 %",
            // rounded to a whole percent in the current culture. Unlike the force columns, NaN is
            // not mapped to "-" here.
            dataRow["Utilization_Left"] = leftProof != null ? string.Format("{0:P0}", leftProof.Utilization / 100) : "-";

            dataRow["Resistance_Left"] = leftProof != null ? (double.IsNaN(leftProof.Resistance) ?
                "-" : ConvertForceValue(MeasureConverter, leftProof.Resistance, true)) : "-";

            // These Delta_ columns exist only in the table from CreateDndSteelDynamicProofTable.
            dataRow["Delta_V_Ed_Left"] = leftProof == null ? "-" : double.IsNaN(leftProof.Delta_V_Ed) ?
                "-" : ConvertForceValue(MeasureConverter, leftProof.Delta_V_Ed, true);

            dataRow["Delta_V_Rd_s_Left"] = leftProof == null ? "-" : double.IsNaN(leftProof.Delta_V_Rd_s) ?
                "-" : ConvertForceValue(MeasureConverter, leftProof.Delta_V_Rd_s, true);

            // The right side repeats the left block step by step, with rightProof in place of
            // leftProof.
            dataRow["isDynamicA_Right"] = rightProof == null ? false : rightProof.IsDynamicLoadAmplitude;

            dataRow["Action_Right"] = rightProof != null ? (double.IsNaN(rightProof.Action) ?
                "-" : ConvertForceValue(MeasureConverter, rightProof.Action, true)) : "-";

            dataRow["ProofState_Right"] = rightProof != null && rightProof.ProofState == ProofState.Ok ?
                LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");

            dataRow["Utilization_Right"] = rightProof != null ? string.Format("{0:P0}", rightProof.Utilization / 100) : "-";

            dataRow["Resistance_Right"] = rightProof != null ? (double.IsNaN(rightProof.Resistance) ?
                "-" : ConvertForceValue(MeasureConverter, rightProof.Resistance, true)) : "-";

            dataRow["Delta_V_Ed_Right"] = rightProof == null ? "-" : double.IsNaN(rightProof.Delta_V_Ed) ?
                "-" : ConvertForceValue(MeasureConverter, rightProof.Delta_V_Ed, true);

            dataRow["Delta_V_Rd_s_Right"] = rightProof == null ? "-" : double.IsNaN(rightProof.Delta_V_Rd_s) ?
                "-" : ConvertForceValue(MeasureConverter, rightProof.Delta_V_Rd_s, true);
        }

        /// <summary>
        /// Define a DataRow
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FillDeltaProofRow(DataTable table, int positionId, int jointSectionId, DndSteelProof rightProof,
            DndSteelProof leftProof, string proofName, DowelSystemType system)
        {
            // This method matches FillProofRow step for step, except that the last two fields per
            // side are V_Ed and V_Rd_s. Those columns exist only in the table from
            // CreateProofTable.
            DataRow dataRow = table.Rows.Add();

            dataRow["PositionId"] = positionId;

            dataRow["JointSectionId"] = jointSectionId;

            // As in FillProofRow, the left proof decides this value, and at least one proof must
            // be non-null.
            dataRow["IsHorizontal"] = leftProof != null ? leftProof.Position.IsHorizontalLoadDowel : rightProof.Position.IsHorizontalLoadDowel;

            dataRow["ProofName"] = proofName;

            if (leftProof != null || rightProof != null)
                dataRow["isVisible"] = true;

            dataRow["isDynamicA_Left"] = leftProof == null ? false : leftProof.IsDynamicLoadAmplitude;

            dataRow["Action_Left"] = leftProof != null ? (double.IsNaN(leftProof.Action) ?
                "-" : ConvertForceValue(MeasureConverter, leftProof.Action, true)) : "-";

            dataRow["ProofState_Left"] = leftProof != null && leftProof.ProofState == ProofState.Ok ?
                LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");

            // The value is divided by 100 so the "P0" format does not multiply a value that is
            // already a percent. For example, 42 becomes 0.42 and prints as about "42 %".
            dataRow["Utilization_Left"] = leftProof != null ? string.Format("{0:P0}", leftProof.Utilization / 100) : "-";

            dataRow["Resistance_Left"] = leftProof != null ? (double.IsNaN(leftProof.Resistance) ?
                "-" : ConvertForceValue(MeasureConverter, leftProof.Resistance, true)) : "-";

            // A missing proof or a NaN value prints "-". Any other value is converted the same way
            // as Action and Resistance.
            dataRow["V_Ed_Left"] = leftProof == null ? "-" : double.IsNaN(leftProof.V_Ed) ?
                "-" : ConvertForceValue(MeasureConverter, leftProof.V_Ed, true);

            dataRow["V_Rd_s_Left"] = leftProof == null ? "-" : double.IsNaN(leftProof.V_Rd_s) ?
                "-" : ConvertForceValue(MeasureConverter, leftProof.V_Rd_s, true);

            // The right side mirrors the left block, and a null right proof fills every right
            // column with "-", false or the not-provided text.
            dataRow["isDynamicA_Right"] = rightProof == null ? false : rightProof.IsDynamicLoadAmplitude;

            dataRow["Action_Right"] = rightProof != null ? (double.IsNaN(rightProof.Action) ?
                "-" : ConvertForceValue(MeasureConverter, rightProof.Action, true)) : "-";

            dataRow["ProofState_Right"] = rightProof != null && rightProof.ProofState == ProofState.Ok ?
                LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");

            dataRow["Utilization_Right"] = rightProof != null ? string.Format("{0:P0}", rightProof.Utilization / 100) : "-";

            dataRow["Resistance_Right"] = rightProof != null ? (double.IsNaN(rightProof.Resistance) ?
                "-" : ConvertForceValue(MeasureConverter, rightProof.Resistance, true)) : "-";

            dataRow["V_Ed_Right"] = rightProof == null ? "-" : double.IsNaN(rightProof.V_Ed) ?
                "-" : ConvertForceValue(MeasureConverter, rightProof.V_Ed, true);

            // This is the last field written. The row was added at the start, so no further step
            // is needed to place it in the table.
            dataRow["V_Rd_s_Right"] = rightProof == null ? "-" : double.IsNaN(rightProof.V_Rd_s) ?
                "-" : ConvertForceValue(MeasureConverter, rightProof.V_Rd_s, true);
        }
    }
}
