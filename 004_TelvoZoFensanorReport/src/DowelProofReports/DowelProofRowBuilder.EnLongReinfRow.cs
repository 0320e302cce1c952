/*
 * Fills one report data row for a dowel joint's concrete longitudinal reinforcement proof, holding
 * a left and a right side side by side. FillProofRow appends the row to the given table, writes
 * the position, joint section and proof name, then turns each side's quantities into display text
 * through MeasureConverter, choosing a unit-specific conversion per column. Each side is handled
 * independently: a null proof or a not-a-number value is shown as "-". Every column name written
 * here must exist in the table, so the table's schema and this method have to change together.
 */
namespace DowelProofReports
{
	using System.Data;
	using DevExpress.XtraPrinting;
	using DevExpress.XtraReports.UI;
	using ReportingCore;
	using TelvoZo.Fensanor.Entities;
	using torronia.Toolkit.Collections;

	internal partial class DowelProofRowBuilder : ProjectReportBase
	{
		/// <summary>
		/// Either proof may be null; each side's columns are filled from its own proof only, so one
		/// missing side still yields a complete row.
		/// </summary>
		protected virtual void FillProofRow(DataTable table, int positionId, int jointSectionId, EnConcreteLongReinfProof rightProof, EnConcreteLongReinfProof leftProof, string proofName, DowelSystemType systemType)
		{
			DataRow row;
			// Rows.Add() with no values creates the row and attaches it to the table at once, so
			// the row is already in the table while its columns are being set; a column name that
			// does not exist makes the DataRow indexer throw at that point.
			row = table.Rows.Add();
			row[ "PositionId" ] = positionId;
			row[ "JointSectionId" ] = jointSectionId;
			// The horizontal flag comes from the left proof's position when a left proof exists,
			// otherwise from the right proof's position.
			row[ "IsHorizontal" ] = (leftProof != null ? ReadElementHorizontalLoadDowel(ReadProofPosition(leftProof)) : ReadElementHorizontalLoadDowel(ReadProofPosition(rightProof)));
			row[ "ProofName" ] = proofName;
			// isVisible is set only when at least one side has a proof; otherwise the column keeps
			// whatever default the table gives it.
			if (leftProof != null || rightProof != null)
			{
				row[ "isVisible" ] = true;
			}
			// Each value follows the same pattern: no proof gives "-", a NaN reading gives "-",
			// and anything else is converted to display text in the current units.
			row["Action_Left"] = leftProof != null ? (IsNotANumber(ReadProofAction(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(leftProof), true)) : "-";
			// A missing proof shows the same not-provided text as a proof whose state is not Ok,
			// so the report cannot tell an absent side from a failing one.
			row["ProofState_Left"] = leftProof != null && ReadProofState(leftProof) == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
			// Utilization is stored as a percentage and divided by 100 because the P0 format
			// multiplies by 100 again; for example, 87.4 becomes 0.874 and is shown rounded as 87
			// % in the current culture. This value has no NaN check.
			row["Utilization_Left"] = leftProof != null ? string.Format("{0:P0}", ReadProofUtilization(leftProof) / 100d) : "-";
			row["Resistance_Left"] = leftProof != null ? (IsNotANumber(ReadProofResistance(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(leftProof), true)) : "-";
			// Areas go through ConvertAreaValue, lengths through ConvertShortLength2, fck through
			// ConvertStressValue, forces through ConvertForceValue, and dimensionless factors such
			// as C_Rdc, gamma_c and k through ConvertNumberValue.
			row["A_c_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfAc(leftProof)) ? "-" : ConvertAreaValue(MeasureConverter, ReadEnLongReinfAc(leftProof), true)) : "-";
			row["A_s_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfAs(leftProof)) ? "-" : ConvertAreaValue(MeasureConverter, ReadEnLongReinfAs(leftProof), true)) : "-";
			row["C_Rdc_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfCRdc(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, ReadEnLongReinfCRdc(leftProof))) : "-";
			row["C_nom_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfCnom(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, ReadEnLongReinfCnom(leftProof))) : "-";
			row["D_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfD(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, ReadEnLongReinfD(leftProof))) : "-";
			row["D_l_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfDl(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, ReadEnLongReinfDl(leftProof))) : "-";
			row["E_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfE(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, ReadEnLongReinfE(leftProof))) : "-";
			row["F_ck_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfFck(leftProof)) ? "-" : ConvertStressValue(MeasureConverter, ReadEnLongReinfFck(leftProof), true)) : "-";
			row["Gamma_c_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfGammaC(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, ReadEnLongReinfGammaC(leftProof))) : "-";
			row["H_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfH(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, ReadEnLongReinfH(leftProof))) : "-";
			row["K_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfK(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, ReadEnLongReinfK(leftProof))) : "-";
			row["K_1_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfK1(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, ReadEnLongReinfK1(leftProof))) : "-";
			row["K_2_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfK2(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, ReadEnLongReinfK2(leftProof))) : "-";
			// N_l is written with a plain ToString, with no unit conversion and no NaN check, so
			// it appears in the default format of its type.
			row["N_l_Left"] = leftProof == null ? "-" : ReadEnLongReinfNl(leftProof).ToString();
			row["V_Ed_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfVEd(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadEnLongReinfVEd(leftProof), true)) : "-";
			row["V_Rd_c_Left"] = leftProof != null ? (IsNotANumber(ReadEnLongReinfVRdC(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadEnLongReinfVRdC(leftProof), true)) : "-";
			// The right-side block mirrors the left one column for column with the _Right suffix;
			// a column added or changed on one side needs the same change on the other.
			row["Action_Right"] = rightProof != null ? (IsNotANumber(ReadProofAction(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(rightProof), true)) : "-";
			row["ProofState_Right"] = rightProof != null && ReadProofState(rightProof) == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
			row["Utilization_Right"] = rightProof != null ? string.Format("{0:P0}", ReadProofUtilization(rightProof) / 100d) : "-";
			row["Resistance_Right"] = rightProof != null ? (IsNotANumber(ReadProofResistance(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(rightProof), true)) : "-";
			row["A_c_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfAc(rightProof)) ? "-" : ConvertAreaValue(MeasureConverter, ReadEnLongReinfAc(rightProof), true)) : "-";
			row["A_s_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfAs(rightProof)) ? "-" : ConvertAreaValue(MeasureConverter, ReadEnLongReinfAs(rightProof), true)) : "-";
			row["C_Rdc_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfCRdc(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, ReadEnLongReinfCRdc(rightProof))) : "-";
			row["C_nom_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfCnom(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, ReadEnLongReinfCnom(rightProof))) : "-";
			row["D_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfD(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, ReadEnLongReinfD(rightProof))) : "-";
			row["D_l_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfDl(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, ReadEnLongReinfDl(rightProof))) : "-";
			row["E_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfE(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, ReadEnLongReinfE(rightProof))) : "-";
			row["F_ck_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfFck(rightProof)) ? "-" : ConvertStressValue(MeasureConverter, ReadEnLongReinfFck(rightProof), true)) : "-";
			row["Gamma_c_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfGammaC(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, ReadEnLongReinfGammaC(rightProof))) : "-";
			row["H_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfH(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, ReadEnLongReinfH(rightProof))) : "-";
			row["K_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfK(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, ReadEnLongReinfK(rightProof))) : "-";
			row["K_1_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfK1(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, ReadEnLongReinfK1(rightProof))) : "-";
			row["K_2_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfK2(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, ReadEnLongReinfK2(rightProof))) : "-";
			// As on the left, N_l bypasses MeasureConverter and is printed as is.
			row["N_l_Right"] = rightProof == null ? "-" : ReadEnLongReinfNl(rightProof).ToString();
			row["V_Ed_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfVEd(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadEnLongReinfVEd(rightProof), true)) : "-";
			// V_Rd_c is the last column written; nothing runs after it, so the row's final state
			// is exactly what these assignments left.
			row["V_Rd_c_Right"] = rightProof != null ? (IsNotANumber(ReadEnLongReinfVRdC(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadEnLongReinfVRdC(rightProof), true)) : "-";
		}
	}
}
