/*
 * Turns a pair of face-of-wall proof results into one display row of a DataTable, and defines the
 * schema of a separate table for suspension reinforcement at the end of a wall. FillProofRow
 * appends a new row to the table it is given and copies the ids and the proof name into it. It
 * then writes each result of the left and the right proof as a converted, unit-formatted string,
 * using "-" where a proof is absent or a value is NaN. CreateSuspReinfEndOfWallProofTable only
 * builds and returns an empty table and writes no rows. Both methods are virtual, so a derived
 * builder can replace either step.
 */
using System;
using System.Data;
using DevExpress.XtraReports.UI;
using TelvoZo.Fensanor.Entities;
using ReportingCore;


namespace DowelProofReports {
	internal partial class DowelProofRowBuilder : ProjectReportBase {

		#region METHODS


		#region TEMPLATES
		/// <summary>
		/// Munches data for the given joint sections into the table containing the values to show.
		/// </summary>
		protected virtual void FillProofRow(DataTable srcTable, int positionId, int jointSectionId, FaceOfWallProof rightFoWproof, FaceOfWallProof leftFoWproof, String srcProofName, DowelSystemType srcContextFaceOfWallData_DowelSystemType) {

			// Rows.Add with no values creates the row and attaches it to srcTable at once, so
			// every later assignment lands in a row that is already part of the table. srcTable
			// must already hold each column named below, because indexing a row by an unknown
			// column name throws.
			DataRow row = srcTable.Rows.Add();
			row["PositionId"] = positionId;
			row["JointSectionId"] = jointSectionId;
			// When both proofs are given, the left one decides IsHorizontal. When neither is
			// given, the column is not written and keeps its default, which also avoids
			// dereferencing a null proof.
			if (leftFoWproof != null || rightFoWproof != null) {
				row["IsHorizontal"] = (leftFoWproof != null) ? leftFoWproof.Position.IsHorizontalLoadDowel : rightFoWproof.Position.IsHorizontalLoadDowel;
			}
			row["ProofName"] = srcProofName;

			// isVisible is only ever set to true here. A row built with both proofs null keeps the
			// column's default value rather than getting false.
			if (null != leftFoWproof || null != rightFoWproof) {
				row["isVisible"] = true;
			}

			#region proof data
			#region left part
			// The left and right blocks mirror each other and differ only in the column suffix and
			// the proof they read. A column added or changed on one side needs the same change on
			// the other.
			row["FaceOfWallType_Left"] = (leftFoWproof == null) ? "-" : leftFoWproof.ProofType.ToString();
			// Each value follows the same pattern: "-" when the proof is missing or the stored
			// value is NaN, otherwise the value passed through MeasureConverter by the helper for
			// its kind of quantity (force, area, stress, length or plain number).
			row["Action_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.Action)) ? "-" : ConvertForceValue(MeasureConverter, leftFoWproof.Action, true);
			// A missing proof shows the localized "not provided" text rather than "-". Only a
			// present proof whose ProofState equals 0 counts as provided; every other state value
			// also maps to "not provided".
			row["ProofState_Left"] = (leftFoWproof != null) && (leftFoWproof.ProofState == 0) ? Localizer.Localize("Report.ProofProvided") : Localizer.Localize("Report.ProofNotProvided");
			// Utilization is held as a percentage number, so it is divided by 100 before the P0
			// format multiplies it back. For example, 87.4 becomes 0.874 and is shown as 87 % with
			// no decimals; the exact spacing and sign follow the current culture.
			row["Utilization_Left"] = (leftFoWproof == null) ? "-" : String.Format("{0:P0}", leftFoWproof.Utilization / 100.0);
			row["Resistance_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.Resistance)) ? "-" : ConvertForceValue(MeasureConverter, leftFoWproof.Resistance, true);
			row["A_sw_req_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.A_s_req)) ? "-" : ConvertAreaValue(MeasureConverter, leftFoWproof.A_s_req, true);
			row["A_sw_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.A_s)) ? "-" : ConvertAreaValue(MeasureConverter, leftFoWproof.A_s, true);
			row["Beta_1_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.Beta_1)) ? "-" : ConvertNumberValue(MeasureConverter, leftFoWproof.Beta_1);
			row["Beta_2_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.Beta_2)) ? "-" : ConvertNumberValue(MeasureConverter, leftFoWproof.Beta_2);
			row["D_re_v_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.D_re_v)) ? "-" : ConvertShortLength2(MeasureConverter, leftFoWproof.D_re_v);
			row["F_yd_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.F_yd)) ? "-" : ConvertStressValue(MeasureConverter, leftFoWproof.F_yd, true);
			row["F_yk_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.F_yk)) ? "-" : ConvertStressValue(MeasureConverter, leftFoWproof.F_yk, true);
			row["Gamma_s_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.Gamma_s)) ? "-" : ConvertNumberValue(MeasureConverter, leftFoWproof.Gamma_s);
			row["V_Ed_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.V_Ed)) ? "-" : ConvertForceValue(MeasureConverter, leftFoWproof.V_Ed, true);
			row["V_Rd_c_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.V_Rd_c)) ? "-" : ConvertForceValue(MeasureConverter, leftFoWproof.V_Rd_c, true);
			row["z_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.Z)) ? "-" : ConvertShortLength2(MeasureConverter, leftFoWproof.Z);
			row["S_re_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.S_re)) ? "-" : ConvertShortLength2(MeasureConverter, leftFoWproof.S_re);
			row["N_v_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.N_v)) ? "-" : ConvertNumberScaled(MeasureConverter, leftFoWproof.N_v, 0);
			row["V_Ed_c_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.V_Ed_c)) ? "-" : ConvertForceValue(MeasureConverter, leftFoWproof.V_Ed_c, true);
			// Total length is formatted by MeasureConverter.ConvertLength itself with true, not by
			// the ConvertShortLength2 helper used for z, S_re and D_re_v. It therefore follows
			// that converter's own length formatting.
			row["l_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.L_tot)) ? "-" : MeasureConverter.ConvertLength(leftFoWproof.L_tot, true);
			row["Z_ld_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.Z_ld)) ? "-" : ConvertForceValue(MeasureConverter, leftFoWproof.Z_ld, true);
			row["Z_rd_Left"] = (leftFoWproof == null || Double.IsNaN(leftFoWproof.Z_rd)) ? "-" : ConvertForceValue(MeasureConverter, leftFoWproof.Z_rd, true);
			#endregion

			#region right part
			row["FaceOfWallType_Right"] = (rightFoWproof == null) ? "-" : rightFoWproof.ProofType.ToString();
			row["Action_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.Action)) ? "-" : ConvertForceValue(MeasureConverter, rightFoWproof.Action, true);
			row["ProofState_Right"] = (rightFoWproof != null) && (rightFoWproof.ProofState == 0) ? Localizer.Localize("Report.ProofProvided") : Localizer.Localize("Report.ProofNotProvided");
			row["Utilization_Right"] = (rightFoWproof == null) ? "-" : String.Format("{0:P0}", rightFoWproof.Utilization / 100.0);
			row["Resistance_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.Resistance)) ? "-" : ConvertForceValue(MeasureConverter, rightFoWproof.Resistance, true);
			row["A_sw_req_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.A_s_req)) ? "-" : ConvertAreaValue(MeasureConverter, rightFoWproof.A_s_req, true);
			row["A_sw_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.A_s)) ? "-" : ConvertAreaValue(MeasureConverter, rightFoWproof.A_s, true);
			row["Beta_1_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.Beta_1)) ? "-" : ConvertNumberValue(MeasureConverter, rightFoWproof.Beta_1);
			row["Beta_2_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.Beta_2)) ? "-" : ConvertNumberValue(MeasureConverter, rightFoWproof.Beta_2);
			row["D_re_v_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.D_re_v)) ? "-" : ConvertShortLength2(MeasureConverter, rightFoWproof.D_re_v);
			row["F_yd_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.F_yd)) ? "-" : ConvertStressValue(MeasureConverter, rightFoWproof.F_yd, true);
			row["F_yk_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.F_yk)) ? "-" : ConvertStressValue(MeasureConverter, rightFoWproof.F_yk, true);
			row["Gamma_s_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.Gamma_s)) ? "-" : ConvertNumberValue(MeasureConverter, rightFoWproof.Gamma_s);
			row["V_Ed_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.V_Ed)) ? "-" : ConvertForceValue(MeasureConverter, rightFoWproof.V_Ed, true);
			row["V_Rd_c_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.V_Rd_c)) ? "-" : ConvertForceValue(MeasureConverter, rightFoWproof.V_Rd_c, true);
			row["z_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.Z)) ? "-" : ConvertShortLength2(MeasureConverter, rightFoWproof.Z);
			row["S_re_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.S_re)) ? "-" : ConvertShortLength2(MeasureConverter, rightFoWproof.S_re);
			row["N_v_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.N_v)) ? "-" : ConvertNumberScaled(MeasureConverter, rightFoWproof.N_v, 0);
			row["V_Ed_c_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.V_Ed_c)) ? "-" : ConvertForceValue(MeasureConverter, rightFoWproof.V_Ed_c, true);
			row["l_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.L_tot)) ? "-" : MeasureConverter.ConvertLength(rightFoWproof.L_tot, true);
			row["Z_ld_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.Z_ld)) ? "-" : ConvertForceValue(MeasureConverter, rightFoWproof.Z_ld, true);
			row["Z_rd_Right"] = (rightFoWproof == null || Double.IsNaN(rightFoWproof.Z_rd)) ? "-" : ConvertForceValue(MeasureConverter, rightFoWproof.Z_rd, true);
			#endregion
			#endregion
		}

		/// <summary>
		/// Instantiates a DataTable object, then define a table schema.
		/// </summary>
		/// <returns>The DataTable object.</returns>
		protected virtual DataTable CreateSuspReinfEndOfWallProofTable() {

			// The new table is empty and not attached to any DataSet, so the caller owns it and
			// must add rows and bind it.
			DataTable srcTable = new DataTable(@"SuspReinfEndOfWallProof");

			#region TableSchema
			// Only the two id columns are Int32, and IsHorizontal and isVisible are Double. Every
			// per-side column is a string, because it holds already formatted text such as "-" or
			// a converted value.
			srcTable.Columns.Add("PositionId", typeof(System.Int32));
			srcTable.Columns.Add("JointSectionId", typeof(System.Int32));
			srcTable.Columns.Add("IsHorizontal", typeof(System.Double));
			srcTable.Columns.Add("ProofName", typeof(System.String));
			// RowName_Ved_Hed and Formula_Ved are declared here, but nothing in this file writes
			// them. Rows that do not set them leave them DBNull.
			srcTable.Columns.Add("RowName_Ved_Hed", typeof(System.String));
			srcTable.Columns.Add("Formula_Ved", typeof(System.String));
			srcTable.Columns.Add("isVisible", typeof(System.Double));
			//Left part
			srcTable.Columns.Add("ReinfPositionType_Left", typeof(System.String));
			// Left columns end in _Left and right ones in _Right, with the same stems in the same
			// order. Keep the two lists in step when adding or renaming a column.
			srcTable.Columns.Add("Action_Left", typeof(System.String));
			srcTable.Columns.Add("ProofState_Left", typeof(System.String));
			srcTable.Columns.Add("Utilization_Left", typeof(System.String));
			srcTable.Columns.Add("Resistance_Left", typeof(System.String));
			srcTable.Columns.Add("A_sw_tot_Left", typeof(System.String));
			srcTable.Columns.Add("D_Left", typeof(System.String));
			srcTable.Columns.Add("F_yd_Left", typeof(System.String));
			srcTable.Columns.Add("F_yk_Left", typeof(System.String));
			srcTable.Columns.Add("Gamma_s_Left", typeof(System.String));
			srcTable.Columns.Add("N_Left", typeof(System.String));
			srcTable.Columns.Add("N_legs_Left", typeof(System.String));
			srcTable.Columns.Add("S_Left", typeof(System.String));
			srcTable.Columns.Add("V_Ed_Left", typeof(System.String));
			srcTable.Columns.Add("H_Ed_Left", typeof(System.String));
			srcTable.Columns.Add("A_sw_req_Left", typeof(System.String));
			//Right part
			srcTable.Columns.Add("ReinfPositionType_Right", typeof(System.String));
			srcTable.Columns.Add("Action_Right", typeof(System.String));
			srcTable.Columns.Add("ProofState_Right", typeof(System.String));
			srcTable.Columns.Add("Utilization_Right", typeof(System.String));
			srcTable.Columns.Add("Resistance_Right", typeof(System.String));
			srcTable.Columns.Add("A_sw_tot_Right", typeof(System.String));
			srcTable.Columns.Add("D_Right", typeof(System.String));
			srcTable.Columns.Add("F_yd_Right", typeof(System.String));
			srcTable.Columns.Add("F_yk_Right", typeof(System.String));
			srcTable.Columns.Add("Gamma_s_Right", typeof(System.String));
			srcTable.Columns.Add("N_Right", typeof(System.String));
			srcTable.Columns.Add("N_legs_Right", typeof(System.String));
			srcTable.Columns.Add("S_Right", typeof(System.String));
			srcTable.Columns.Add("V_Ed_Right", typeof(System.String));
			srcTable.Columns.Add("H_Ed_Right", typeof(System.String));
			srcTable.Columns.Add("A_sw_req_Right", typeof(System.String));
			#endregion

			// The table is returned with its schema only and zero rows.
			return srcTable;
		}
		#endregion
		#endregion
	}
}
