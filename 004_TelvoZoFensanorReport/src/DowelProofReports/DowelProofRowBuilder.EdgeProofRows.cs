/*
 * Builds one report row in a DataTable for the concrete edge proofs on the left and right sides of
 * a dowel joint. AddProofRows appends a new row and writes the position, joint, horizontal flag,
 * title and unit labels. It then writes each value of both ConcreteEdgeProof objects as a
 * formatted cell through the inherited converters, using "-" when a side is null or a value is
 * NaN. Last, it chooses TeX-like formula strings: an f_ctk formula for each side from its F_ck,
 * and a V_Ed check formula from the active dowel system type. Every cell name it writes must
 * already exist as a column in the table passed in.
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
		/// Overridable row builder, called once per proof row. Either proof may be null, and the
		/// two sides are filled independently. The DataRow string indexer throws ArgumentException
		/// for a column the table lacks, so renaming a cell here requires the same change in the
		/// table schema.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void AddProofRows(DataTable dataTable, int positionId, int jointSectionId, ConcreteEdgeProof concreteEdgeProofRight, ConcreteEdgeProof concreteEdgeProofLeft, string proofName, DowelSystemType activeSystemType)
		{
			// Formula text for f_ctk. The first string is chosen for a side whose F_ck is 50 or
			// less, the second for F_ck above 50 (see the checks near the end of each side's
			// block).
			const string formulaFctkUpToC50 = "f_{ctk,0,05} = 0.7 f_{ctm} = 0.7 \\cdot{}  0.3 \\cdot{} f_{ck}^{   \\fract{2}{3}}   up to C50/60";
			const string formulaFctkAboveC50 = "f_{ctk,0,05} = 0.7 f_{ctm} = 0.7 \\cdot{} 2.12 \\cdot{} ln\\bracket{rect}{()}{1 + \\bracket{round}{()}{ \\fract{f_{cm}}{10}}} \\lte{} 3.048 \\gt{} C50/60";

			// Rows.Add with no values creates and appends the row at once. Any cell not assigned
			// below keeps its column default, which is how the per-index cells of a missing side
			// stay empty.
			DataRow row = dataTable.Rows.Add();

			// Position
			row["PositionId"] = positionId;

			// Joint
			row["JointSectionId"] = jointSectionId;

			// Horizontal
			row["IsHorizontal"] = concreteEdgeProofLeft != null ? ReadElementHorizontalLoadDowel(ReadProofPosition(concreteEdgeProofLeft)) : ReadElementHorizontalLoadDowel(ReadProofPosition(concreteEdgeProofRight));

			// Title to display
			row["ProofName"] = proofName;

			// Formats zero only to obtain the unit text. The converters return object, so the
			// casts fail with InvalidCastException if a non-string comes back.
			string shortLength = (string)ConvertShortLength2(MeasureConverter, 0.0);
			string forceUnit = (string)ConvertForceValue(MeasureConverter, 0.0, true);
			// Substring keeps everything after a fixed-length prefix of the formatted zero: 2
			// characters for lengths and 4 for forces. A formatted zero such as "0 mm" would
			// become "[mm]". If the formatter's output gets shorter than the prefix, Substring
			// throws ArgumentOutOfRangeException.
			row["ShortLength_Unit"] = "[" + shortLength.Substring(2) + "]";
			row["Force_Unit"] = "[" + forceUnit.Substring(4) + "]";

			// Only Egcodubel uses the d_st label. Every other system type, including any added
			// later, falls back to l_c.
			row["RowName_lc_dst"] = activeSystemType == DowelSystemType.Egcodubel ? "d_{st}" : "l_{c}";

			// The flag is only set when at least one side exists. With both sides null the column
			// keeps whatever default the table gives it.
			if (concreteEdgeProofLeft != null || concreteEdgeProofRight != null)
			{
				// Make sure the title (proof name) is ALWAYS displayed e.g. it may not be so for lfd joints
				row["isVisible"] = true;
			}

			// Left side
			row["Action_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.Action) ? "-" : ConvertForceValue(MeasureConverter, concreteEdgeProofLeft.Action, true);
			// Unlike most cells, a null side shows the localized "not provided" text instead of
			// "-". Any ProofState other than Ok reads the same way.
			row["ProofState_Left"] = concreteEdgeProofLeft != null && concreteEdgeProofLeft.ProofState == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
			// Utilization is stored as a percentage, and the P0 format expects a fraction, so it
			// is divided by 100 first. For example, 87.4 becomes 0.874 and prints as a rounded
			// whole percent, 87 %, with the culture's number format. No NaN check is made here.
			row["Utilization_Left"] = concreteEdgeProofLeft != null ? string.Format("{0:P0}", concreteEdgeProofLeft.Utilization / 100.0) : "-";
			row["Resistance_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.Resistance) ? "-" : ConvertForceValue(MeasureConverter, concreteEdgeProofLeft.Resistance, true);
			row["A_s_i_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.A_s_i) ? "-" : ConvertAreaValue(MeasureConverter, concreteEdgeProofLeft.A_s_i, true);
			// Alpha_ct goes through ConvertNumberScaled with the argument 2. The other
			// dimensionless values on this side use ConvertNumberValue.
			row["Alpha_ct_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.Alpha_ct) ? "-" : ConvertNumberScaled(MeasureConverter, concreteEdgeProofLeft.Alpha_ct, 2);
			// Lengths use ConvertShortLength2 without the boolean argument. Force, area and stress
			// cells pass true, so a new cell should copy the call of its own quantity type.
			row["C_1_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.C_1) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofLeft.C_1);
			row["C_nom_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.C_nom) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofLeft.C_nom);
			row["D_s_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.D_s) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofLeft.D_s);
			row["D_br_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.D_br) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofLeft.D_br);
			row["Eta_1_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.Eta_1) ? "-" : ConvertNumberValue(MeasureConverter, concreteEdgeProofLeft.Eta_1);
			row["Eta_2_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.Eta_2) ? "-" : ConvertNumberValue(MeasureConverter, concreteEdgeProofLeft.Eta_2);
			// Stress cells F_bd through F_ctm and F_yk follow the same null/NaN-to-"-" rule as the
			// rest and differ only in the property read.
			row["F_bd_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.F_bd) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofLeft.F_bd, true);
			row["F_ck_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.F_ck) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofLeft.F_ck, true);
			row["F_cm_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.F_cm) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofLeft.F_cm, true);
			row["F_ctd_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.F_ctd) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofLeft.F_ctd, true);
			row["F_ctk_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.F_ctk) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofLeft.F_ctk, true);
			row["F_ctm_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.F_ctm) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofLeft.F_ctm, true);
			// F_stroke_mu_c and Gamma_mc are written as plain numbers, not stresses, even though
			// they sit among the stress cells.
			row["F_stroke_mu_c_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.F_stroke_mu_c) ? "-" : ConvertNumberValue(MeasureConverter, concreteEdgeProofLeft.F_stroke_mu_c);
			row["F_yk_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.F_yk) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofLeft.F_yk, true);
			row["Gamma_mc_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.Gamma_mc) ? "-" : ConvertNumberValue(MeasureConverter, concreteEdgeProofLeft.Gamma_mc);
			row["H_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.H) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofLeft.H);
			row["L_c_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.L_c) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofLeft.L_c);
			// MovementType is an enum, so there is no NaN case. It is written with ToString,
			// unconverted and unlocalized.
			row["MovementType_Left"] = concreteEdgeProofLeft == null ? "-" : concreteEdgeProofLeft.MovementType.ToString();
			row["S_1_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.S_1) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofLeft.S_1);
			row["S_2_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.S_2) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofLeft.S_2);
			// V_Ed and V_Rd_ce are the two sides of the check shown in Formula_V_Ed, and both use
			// the force formatting of Action and Resistance.
			row["V_Ed_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, concreteEdgeProofLeft.V_Ed, true);
			row["V_Rd_ce_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.V_Rd_ce) ? "-" : ConvertForceValue(MeasureConverter, concreteEdgeProofLeft.V_Rd_ce, true);
			row["Alpha_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.Alpha) ? "-" : ConvertNumberValue(MeasureConverter, concreteEdgeProofLeft.Alpha);
			// H_CE and L_CE are lengths formatted like H and L_c, with their own columns.
			row["H_CE_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.H_CE) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofLeft.H_CE);
			row["L_CE_Left"] = concreteEdgeProofLeft == null || double.IsNaN(concreteEdgeProofLeft.L_CE) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofLeft.L_CE);

			// When the left proof is null, only the formula cell gets "-". The six per-index cells
			// below are not written at all and stay at their column defaults.
			if (concreteEdgeProofLeft == null)
			{
				row["Formula_f_ctk_Left"] = "-";
			}
			else
			{
				// Each of these properties holds a series of values per index, and
				// ConvertNumbersToStrings turns each series into one cell's text. These cells skip
				// the NaN check, and their handling of NaN or empty series is left to
				// ConvertNumbersToStrings.
				row["L_1i_Left"] = ConvertNumbersToStrings(concreteEdgeProofLeft.L_1i);
				row["L_ci_Left"] = ConvertNumbersToStrings(concreteEdgeProofLeft.L_ci);
				row["L_stroke_1i_Left"] = ConvertNumbersToStrings(concreteEdgeProofLeft.L_stroke_1i);
				row["Psi_i_Left"] = ConvertNumbersToStrings(concreteEdgeProofLeft.Psi_i);
				row["V_Rd_1i_Left"] = ConvertNumbersToStrings(concreteEdgeProofLeft.V_Rd_1i);
				row["V_Rd_2i_Left"] = ConvertNumbersToStrings(concreteEdgeProofLeft.V_Rd_2i);

				// The threshold compares the raw stored F_ck, before any unit conversion. F_ck =
				// 50 selects the lower-range formula, and F_ck = 55 selects the upper one. A NaN
				// F_ck fails the comparison and also gets the lower-range formula.
				row["Formula_f_ctk_Left"] = concreteEdgeProofLeft.F_ck > 50 ? formulaFctkAboveC50 : formulaFctkUpToC50;
			}

			// Right side
			row["Action_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.Action) ? "-" : ConvertForceValue(MeasureConverter, concreteEdgeProofRight.Action, true);
			// As on the left, a null right proof shows "not provided" rather than "-".
			row["ProofState_Right"] = concreteEdgeProofRight != null && concreteEdgeProofRight.ProofState == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
			// Same percent scaling as on the left: the stored percentage is divided by 100 before
			// P0 formatting.
			row["Utilization_Right"] = concreteEdgeProofRight != null ? string.Format("{0:P0}", concreteEdgeProofRight.Utilization / 100.0) : "-";
			row["Resistance_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.Resistance) ? "-" : ConvertForceValue(MeasureConverter, concreteEdgeProofRight.Resistance, true);
			row["A_s_i_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.A_s_i) ? "-" : ConvertAreaValue(MeasureConverter, concreteEdgeProofRight.A_s_i, true);
			// Alpha_ct on the right also uses ConvertNumberScaled with 2, matching the left.
			row["Alpha_ct_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.Alpha_ct) ? "-" : ConvertNumberScaled(MeasureConverter, concreteEdgeProofRight.Alpha_ct, 2);
			row["C_1_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.C_1) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofRight.C_1);
			row["C_nom_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.C_nom) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofRight.C_nom);
			row["D_s_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.D_s) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofRight.D_s);
			row["D_br_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.D_br) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofRight.D_br);
			row["Eta_1_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.Eta_1) ? "-" : ConvertNumberValue(MeasureConverter, concreteEdgeProofRight.Eta_1);
			row["Eta_2_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.Eta_2) ? "-" : ConvertNumberValue(MeasureConverter, concreteEdgeProofRight.Eta_2);
			row["F_bd_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.F_bd) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofRight.F_bd, true);
			row["F_ck_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.F_ck) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofRight.F_ck, true);
			row["F_cm_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.F_cm) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofRight.F_cm, true);
			row["F_ctd_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.F_ctd) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofRight.F_ctd, true);
			row["F_ctk_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.F_ctk) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofRight.F_ctk, true);
			row["F_ctm_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.F_ctm) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofRight.F_ctm, true);
			row["F_stroke_mu_c_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.F_stroke_mu_c) ? "-" : ConvertNumberValue(MeasureConverter, concreteEdgeProofRight.F_stroke_mu_c);
			row["F_yk_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.F_yk) ? "-" : ConvertStressValue(MeasureConverter, concreteEdgeProofRight.F_yk, true);
			row["Gamma_mc_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.Gamma_mc) ? "-" : ConvertNumberValue(MeasureConverter, concreteEdgeProofRight.Gamma_mc);
			row["H_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.H) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofRight.H);
			row["L_c_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.L_c) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofRight.L_c);
			// MovementType on the right is also plain enum text, written only when the proof
			// exists.
			row["MovementType_Right"] = concreteEdgeProofRight == null ? "-" : concreteEdgeProofRight.MovementType.ToString();
			row["S_1_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.S_1) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofRight.S_1);
			row["S_2_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.S_2) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofRight.S_2);
			row["V_Ed_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, concreteEdgeProofRight.V_Ed, true);
			row["V_Rd_ce_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.V_Rd_ce) ? "-" : ConvertForceValue(MeasureConverter, concreteEdgeProofRight.V_Rd_ce, true);
			row["Alpha_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.Alpha) ? "-" : ConvertNumberValue(MeasureConverter, concreteEdgeProofRight.Alpha);
			row["H_CE_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.H_CE) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofRight.H_CE);
			row["L_CE_Right"] = concreteEdgeProofRight == null || double.IsNaN(concreteEdgeProofRight.L_CE) ? "-" : ConvertShortLength2(MeasureConverter, concreteEdgeProofRight.L_CE);

			// A null right proof leaves the right per-index cells unwritten, exactly as on the
			// left.
			if (concreteEdgeProofRight == null)
			{
				row["Formula_f_ctk_Right"] = "-";
			}
			else
			{
				// Per-index series for the right side, converted the same way as the left ones.
				row["L_1i_Right"] = ConvertNumbersToStrings(concreteEdgeProofRight.L_1i);
				row["L_ci_Right"] = ConvertNumbersToStrings(concreteEdgeProofRight.L_ci);
				row["L_stroke_1i_Right"] = ConvertNumbersToStrings(concreteEdgeProofRight.L_stroke_1i);
				row["Psi_i_Right"] = ConvertNumbersToStrings(concreteEdgeProofRight.Psi_i);
				row["V_Rd_1i_Right"] = ConvertNumbersToStrings(concreteEdgeProofRight.V_Rd_1i);
				row["V_Rd_2i_Right"] = ConvertNumbersToStrings(concreteEdgeProofRight.V_Rd_2i);

				// Same F_ck threshold of 50 as on the left. The two sides can show different
				// formulas when their concrete grades differ.
				row["Formula_f_ctk_Right"] = concreteEdgeProofRight.F_ck > 50 ? formulaFctkAboveC50 : formulaFctkUpToC50;
			}

			// Specialized tex formula
			switch (activeSystemType)
			{
				// Egcodubel's check adds the factor f'_{u,c} on the resistance side.
				case DowelSystemType.Egcodubel:
					row["Formula_V_Ed"] = "V_{Ed} \\lte{} f'_{u,c} \\cdot{} V_{Rd,ce}";
					break;
				// Fensanor and FensanorDnd share the same plain check text. Any other system type
				// matches no case and leaves Formula_V_Ed at its column default.
				case DowelSystemType.Fensanor:
					row["Formula_V_Ed"] = "V_{Ed} \\lte{} V_{Rd,ce}";
					break;
				case DowelSystemType.FensanorDnd:
					row["Formula_V_Ed"] = "V_{Ed} \\lte{} V_{Rd,ce}";
					break;
			}
		}
	}
}
