/*
 * Builds a report table that compares one proof at a joint section for a left and a right
 * position. CreateConcreteLongReinfProofTable returns an empty, string-based table for this, and
 * each FillProofRow call appends one row to a table passed in by the caller. FillProofRow reads
 * two EnConcreteNoReinfProof results and writes each value as display text. Numbers are
 * unit-converted through MeasureConverter, and proof states are localized through Localizer. A
 * missing side or a NaN value becomes "-", so the report never shows raw numbers or empty cells
 * for those fields.
 */
using System;
using System.Data;
using System.Resources;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Localization;
using ReportingCore;
namespace DowelProofReports
{
	internal partial class DowelProofRowBuilder : ProjectReportBase
	{
		#region Instance methods (2)

		// Protected instance method

		/// <summary>
		/// Add a single element to the data table
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void FillProofRow(DataTable tblConcreteNoReinfProof, int positionId, int jointSectionId, 
			EnConcreteNoReinfProof posR, EnConcreteNoReinfProof posL, string proofName, DowelSystemType dowelType)
		{
			// NewRow gives a detached row with the table's schema. The table must define every
			// column named below, including the K_0 and Nu_min columns, or the DataRow indexer
			// throws an ArgumentException.
			var row = tblConcreteNoReinfProof.NewRow();
			row["PositionId"] = positionId;
			row["isVisible"] = true;
			row["JointSectionId"] = jointSectionId;
		    // The left side is used when present, otherwise the right side. At least one of posL
		    // and posR must be non-null, and the chosen side's Position must be set, or this line
		    // throws a NullReferenceException.
		    row["IsHorizontal"] = posL?.Position.IsHorizontalLoadDowel ?? posR.Position.IsHorizontalLoadDowel;
            row["ProofName"] = proofName;
			#region PositionLeft
            // Each value follows the same rule: a null side or a NaN value gives "-", and anything
            // else goes through the matching converter (force, stress, short length or plain
            // number). Every measurement column therefore holds text, never a double.
            row["Action_Left"] = posL != null ? (double.IsNaN(posL.Action) ? "-" : ConvertForceValue(MeasureConverter, posL.Action, true)) : "-";
            // A null left side gives "-". Otherwise only ProofState.Ok yields the "provided" text,
            // and every other state yields "not provided".
            row["ProofState_Left"] = posL == null ? "-" : posL != null && posL.ProofState ==
			                         ProofState.Ok
				? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
			// Utilization is stored as a percentage, while the P0 format multiplies by 100 again.
			// Dividing first keeps the scale right: 87.4 becomes 0.874 and shows as about 87 %,
			// with the percent sign and spacing set by the current culture.
			row["Utilization_Left"] = posL != null ? $"{(posL.Utilization/100d):P0}" : "-";
			row["Resistance_Left"] = posL != null ? (double.IsNaN(posL.Resistance) ? "-" : ConvertForceValue(MeasureConverter, posL.Resistance, true)) : "-";
			row["C_nom_Left"] = posL != null ? (double.IsNaN(posL.C_nom) ? "-" : ConvertShortLength2(MeasureConverter, posL.C_nom)) : "-";
			row["D_Left"] = posL != null ? (double.IsNaN(posL.D) ? "-" : ConvertShortLength2(MeasureConverter, posL.D)) : "-";
			row["D_l_Left"] = posL != null ? (double.IsNaN(posL.D_l) ? "-" : ConvertShortLength2(MeasureConverter, posL.D_l)) : "-";
			row["E_Left"] = posL != null ? (double.IsNaN(posL.E) ? "-" : ConvertShortLength2(MeasureConverter, posL.E)) : "-";
			row["F_ck_Left"] = posL != null ? (double.IsNaN(posL.F_ck) ? "-" : ConvertStressValue(MeasureConverter, posL.F_ck, true)) : "-";
			row["Gamma_c_Left"] = posL != null ? (double.IsNaN(posL.Gamma_c) ? "-" : ConvertNumberValue(MeasureConverter, posL.Gamma_c)) : "-";
			row["H_Left"] = posL != null ? (double.IsNaN(posL.H) ? "-" : ConvertShortLength2(MeasureConverter, posL.H)) : "-";
            row["K_Left"] = posL != null ? (double.IsNaN(posL.K) ? "-" : ConvertNumberValue(MeasureConverter, posL.K)) : "-";
            row["K_1_Left"] = posL != null ? (double.IsNaN(posL.K_1) ? "-" : ConvertNumberValue(MeasureConverter, posL.K_1)) : "-";
            row["K_2_Left"] = posL != null ? (double.IsNaN(posL.K_2) ? "-" : ConvertNumberValue(MeasureConverter, posL.K_2)) : "-";
            // The K_0 column is filled from Prefactor_Nu_Min, not from a property named K_0, and
            // uses the scaled number converter instead of ConvertNumberValue.
            row["K_0_Left"] = posL != null ? (double.IsNaN(posL.Prefactor_Nu_Min) ? "-" : ConvertNumberScaled(MeasureConverter, posL.Prefactor_Nu_Min, 4)) : "-";
            row["Nu_min_Left"] = posL != null ? (double.IsNaN(posL.Nu_min) ? "-" : ConvertStressValue(MeasureConverter, posL.Nu_min, true)) : "-";
            row["V_Ed_Left"] = posL != null ? (double.IsNaN(posL.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, posL.V_Ed, true)) : "-";
            row["V_Rd_c_Left"] = posL != null ? (double.IsNaN(posL.V_Rd_c) ? "-" : ConvertForceValue(MeasureConverter, posL.V_Rd_c, true)) : "-";
			#endregion
			#region PositionRight
            // The right-hand block mirrors the left block field for field, reading posR and
            // writing the "_Right" columns.
            row["Action_Right"] = posR != null ? (double.IsNaN(posR.Action) ? "-" : ConvertForceValue(MeasureConverter, posR.Action, true)) : "-";
			// This check differs from the left side. A null posR shows the localized "not
			// provided" text instead of "-".
			row["ProofState_Right"] = posR != null && posR.ProofState == ProofState.Ok
				? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
			row["Utilization_Right"] = posR != null ? $"{(posR.Utilization / 100d):P0}" : "-";
			row["Resistance_Right"] = posR != null ? (double.IsNaN(posR.Resistance) ? "-" : ConvertForceValue(MeasureConverter, posR.Resistance, true)) : "-";
			row["C_nom_Right"] = posR != null ? (double.IsNaN(posR.C_nom) ? "-" : ConvertShortLength2(MeasureConverter, posR.C_nom)) : "-";
			row["D_Right"] = posR != null ? (double.IsNaN(posR.D) ? "-" : ConvertShortLength2(MeasureConverter, posR.D)) : "-";
			row["D_l_Right"] = posR != null ? (double.IsNaN(posR.D_l) ? "-" : ConvertShortLength2(MeasureConverter, posR.D_l)) : "-";
			row["E_Right"] = posR != null ? (double.IsNaN(posR.E) ? "-" : ConvertShortLength2(MeasureConverter, posR.E)) : "-";
			row["F_ck_Right"] = posR != null ? (double.IsNaN(posR.F_ck) ? "-" : ConvertStressValue(MeasureConverter, posR.F_ck, true)) : "-";
			row["Gamma_c_Right"] = posR != null ? (double.IsNaN(posR.Gamma_c) ? "-" : ConvertNumberValue(MeasureConverter, posR.Gamma_c)) : "-";
			row["H_Right"] = posR != null ? (double.IsNaN(posR.H) ? "-" : ConvertShortLength2(MeasureConverter, posR.H)) : "-";
			row["K_Right"] = posR != null ? (double.IsNaN(posR.K) ? "-" : ConvertNumberValue(MeasureConverter, posR.K)) : "-";
			row["K_1_Right"] = posR != null ? (double.IsNaN(posR.K_1) ? "-" : ConvertNumberValue(MeasureConverter, posR.K_1)) : "-";
			row["K_2_Right"] = posR != null ? (double.IsNaN(posR.K_2) ? "-" : ConvertNumberValue(MeasureConverter, posR.K_2)) : "-";
			row["K_0_Right"] = posR != null ? (double.IsNaN(posR.Prefactor_Nu_Min) ? "-" : ConvertNumberScaled(MeasureConverter, posR.Prefactor_Nu_Min, 4)) : "-";
			row["Nu_min_Right"] = posR != null ? (double.IsNaN(posR.Nu_min) ? "-" : ConvertStressValue(MeasureConverter, posR.Nu_min, true)) : "-";
			row["V_Ed_Right"] = posR != null ? (double.IsNaN(posR.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, posR.V_Ed, true)) : "-";
			row["V_Rd_c_Right"] = posR != null ? (double.IsNaN(posR.V_Rd_c) ? "-" : ConvertForceValue(MeasureConverter, posR.V_Rd_c, true)) : "-";
			#endregion
			// The row is attached only after every field is set. If any conversion or column
			// lookup above throws, the table stays unchanged.
			tblConcreteNoReinfProof.Rows.Add(row);
		}

		// Protected instance method

		/// <summary>
		/// Get an empty table with the right columns
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual System.Data.DataTable CreateConcreteLongReinfProofTable()
		{
			// The DataTable name "ConcreteLongReinfProof" is how consumers of the data set can
			// find this table. Only the id, visibility and orientation columns are typed. All
			// value columns are strings because FillProofRow stores preformatted text or "-".
			var tblConcreteNoReinfProof = new System.Data.DataTable("ConcreteLongReinfProof");
			tblConcreteNoReinfProof.Columns.Add("JointSectionId", typeof(int));
            tblConcreteNoReinfProof.Columns.Add("PositionId", typeof(int));
            tblConcreteNoReinfProof.Columns.Add("IsHorizontal", typeof(bool));
			tblConcreteNoReinfProof.Columns.Add("ProofName", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("isVisible", typeof(bool));
			// The left-position columns come first, then the same set with a "_Right" suffix.
			// Adding a value means adding a column to both blocks here and a matching assignment
			// in each block of FillProofRow.
			tblConcreteNoReinfProof.Columns.Add("Action_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("ProofState_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("Utilization_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("Resistance_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("A_c_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("A_s_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("C_Rdc_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("C_nom_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("D_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("D_l_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("E_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("F_ck_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("Gamma_c_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("H_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("K_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("K_1_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("K_2_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("N_l_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("V_Ed_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("V_Rd_c_Left", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("Action_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("ProofState_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("Utilization_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("Resistance_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("A_c_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("A_s_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("C_Rdc_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("C_nom_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("D_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("D_l_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("E_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("F_ck_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("Gamma_c_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("H_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("K_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("K_1_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("K_2_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("N_l_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("V_Ed_Right", typeof(string));
			tblConcreteNoReinfProof.Columns.Add("V_Rd_c_Right", typeof(string));
			// The table is returned with no rows. The caller fills it by calling FillProofRow once
			// per position pair.
			return tblConcreteNoReinfProof;
		}

		#endregion
	}
}
