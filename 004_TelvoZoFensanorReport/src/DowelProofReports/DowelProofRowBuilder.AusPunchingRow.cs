/*
 * Writes one report row into a DataTable for a single proof entry that can have a left and a right
 * side. The row is attached to the table first, and then its key columns are set. After that, one
 * fixed block of cells is filled for each side from that side's proof object. Each cell gets a
 * converted number, a localized state text, a percentage string, or a dash when the side is absent
 * or the value is NaN. The two blocks are kept in step, so a new quantity needs a column for each
 * side in the table and a matching line in each block.
 */
using System.Data;
using TelvoZo.Fensanor.Entities;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
		/// <summary>
		/// NoInlining stops the JIT from inlining this method into its callers, so it remains its
		/// own stack frame; because it is virtual, a derived class can replace the whole fill.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		protected virtual void FillProofRow(System.Data.DataTable table, int positionId, int jointSectionId, TelvoZo.Fensanor.Entities.AusConcretePunchingProof rightProof, TelvoZo.Fensanor.Entities.AusConcretePunchingProof leftProof, string proofName, TelvoZo.Fensanor.Entities.DowelSystemType dowelSystemType) {
            System.Data.DataRow row;
            // Rows.Add() with no values creates the row and attaches it to the table before any
            // cell is written, so every column name used below must exist in the table's schema or
            // the indexer throws; any column not written keeps its default value.
            row = table.Rows.Add();
            row["PositionId"] = positionId;
            row["JointSectionId"] = jointSectionId;
            // When the left proof exists, it decides this flag; the right proof is read only when
            // left is null. Example: left present and right null gives the value for the left
            // proof's position.
            row["IsHorizontal"] = leftProof != null ? ReadElementHorizontalLoadDowel(ReadProofPosition(leftProof)) : ReadElementHorizontalLoadDowel(ReadProofPosition(rightProof));
            row["ProofName"] = proofName;
            // isVisible is written only when at least one side has a proof; when both are null,
            // the cell keeps the column default and is not set to false.
            if(leftProof != null || rightProof != null)
                row["isVisible"] = true;
            // Left block. Each numeric cell follows the same rule: a null proof gives "-", a NaN
            // value gives "-", and otherwise the result is the converted string. ReadProofAction
            // is called twice here, once for the NaN test and once for the conversion.
            row["Action_Left"] = leftProof != null ? (IsNotANumber(ReadProofAction(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(leftProof), true)) : "-";
            // Unlike the numeric cells, a missing proof does not produce "-"; the state shows as
            // not provided unless the proof exists and its state equals ProofState.Ok.
            row["ProofState_Left"] = leftProof != null && ReadProofState(leftProof) == TelvoZo.Fensanor.Entities.ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
            // The stored value is divided by 100 because the P0 format multiplies by 100 again and
            // rounds to a whole percent. For example, 87.6 becomes 0.876 and prints as 88 %, with
            // the symbol placement set by the current culture.
            row["Utilization_Left"] = leftProof != null ? string.Format("{0:P0}", (ReadProofUtilization(leftProof) / 100.0)) : "-";
            row["Resistance_Left"] = leftProof != null ? (IsNotANumber(ReadProofResistance(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(leftProof), true)) : "-";
            // Lengths go through ConvertShortLength2, stresses through ConvertStressValue and
            // forces through ConvertForceValue, each using the shared MeasureConverter; on each
            // line, the field tested for NaN is the same field that gets converted.
            row["B_w_Left"] = leftProof != null ? (IsNotANumber(leftProof.B_w) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.B_w)) : "-";
            row["Beta_h_Left"] = leftProof != null ? (IsNotANumber(leftProof.Beta_h) ? "-" : ConvertNumberValue(MeasureConverter, leftProof.Beta_h)) : "-";
            row["C_Left"] = leftProof != null ? (IsNotANumber(leftProof.C) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.C)) : "-";
            row["D_bl_Left"] = leftProof != null ? (IsNotANumber(leftProof.D_bl) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.D_bl)) : "-";
            row["D_bq_Left"] = leftProof != null ? (IsNotANumber(leftProof.D_bq) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.D_bq)) : "-";
            row["D_om_Left"] = leftProof != null ? (IsNotANumber(leftProof.D_om) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.D_om)) : "-";
            row["E_L_Left"] = leftProof != null ? (IsNotANumber(leftProof.E_l) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.E_l)) : "-";
            row["E_R_Left"] = leftProof != null ? (IsNotANumber(leftProof.E_r) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.E_r)) : "-";
            row["F_c_Left"] = leftProof != null ? (IsNotANumber(leftProof.F_c) ? "-" : ConvertStressValue(MeasureConverter, leftProof.F_c, true)) : "-";
            row["F_cv_Left"] = leftProof != null ? (IsNotANumber(leftProof.F_cv) ? "-" : ConvertStressValue(MeasureConverter, leftProof.F_cv, true)) : "-";
            row["F_cv1_Left"] = leftProof != null ? (IsNotANumber(leftProof.F_cv1) ? "-" : ConvertStressValue(MeasureConverter, leftProof.F_cv1, true)) : "-";
            row["F_cv2_Left"] = leftProof != null ? (IsNotANumber(leftProof.F_cv2) ? "-" : ConvertStressValue(MeasureConverter, leftProof.F_cv2, true)) : "-";
            row["H_Left"] = leftProof != null ? (IsNotANumber(leftProof.H) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.H)) : "-";
            row["L_c_Left"] = leftProof != null ? (IsNotANumber(leftProof.L_c) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.L_c)) : "-";
            // N_l and Phi both use ConvertNumberScaled and differ only in the last argument, 0
            // versus 1; the matching right-side lines use the same arguments, so both sides print
            // alike.
            row["N_l_Left"] = leftProof != null ? (IsNotANumber(leftProof.N_l) ? "-" : ConvertNumberScaled(MeasureConverter, leftProof.N_l, 0)) : "-";
            row["Phi_Left"] = leftProof != null ? (IsNotANumber(leftProof.Phi) ? "-" : ConvertNumberScaled(MeasureConverter, leftProof.Phi, 1)) : "-";
            row["U_Left"] = leftProof != null ? (IsNotANumber(leftProof.U) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.U)) : "-";
            row["V_Ed_Left"] = leftProof != null ? (IsNotANumber(leftProof.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, leftProof.V_Ed, true)) : "-";
            row["V_do_Left"] = leftProof != null ? (IsNotANumber(leftProof.V_do) ? "-" : ConvertForceValue(MeasureConverter, leftProof.V_do, true)) : "-";
            row["V_uo_Left"] = leftProof != null ? (IsNotANumber(leftProof.V_uo) ? "-" : ConvertForceValue(MeasureConverter, leftProof.V_uo, true)) : "-";
            row["X_Left"] = leftProof != null ? (IsNotANumber(leftProof.X) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.X)) : "-";
            row["Y_Left"] = leftProof != null ? (IsNotANumber(leftProof.Y) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.Y)) : "-";
            // The right block mirrors the left block cell for cell under the _Right suffix and
            // reads only rightProof, so any change to one side's formatting must be repeated on
            // the other.
            row["Action_Right"] = rightProof != null ? (IsNotANumber(ReadProofAction(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(rightProof), true)) : "-";
            // The same state rule applies as on the left: a missing right proof reads as not
            // provided, not as "-".
            row["ProofState_Right"] = rightProof != null && ReadProofState(rightProof) == TelvoZo.Fensanor.Entities.ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
            // As on the left, the value is divided by 100 before P0 formatting; a missing right
            // proof gives "-".
            row["Utilization_Right"] = rightProof != null ? string.Format("{0:P0}", (ReadProofUtilization(rightProof) / 100.0)) : "-";
            row["Resistance_Right"] = rightProof != null ? (IsNotANumber(ReadProofResistance(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(rightProof), true)) : "-";
            row["B_w_Right"] = rightProof != null ? (IsNotANumber(rightProof.B_w) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.B_w)) : "-";
            row["Beta_h_Right"] = rightProof != null ? (IsNotANumber(rightProof.Beta_h) ? "-" : ConvertNumberValue(MeasureConverter, rightProof.Beta_h)) : "-";
            row["C_Right"] = rightProof != null ? (IsNotANumber(rightProof.C) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.C)) : "-";
            row["D_bl_Right"] = rightProof != null ? (IsNotANumber(rightProof.D_bl) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.D_bl)) : "-";
            row["D_bq_Right"] = rightProof != null ? (IsNotANumber(rightProof.D_bq) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.D_bq)) : "-";
            row["D_om_Right"] = rightProof != null ? (IsNotANumber(rightProof.D_om) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.D_om)) : "-";
            row["E_L_Right"] = rightProof != null ? (IsNotANumber(rightProof.E_l) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.E_l)) : "-";
            row["E_R_Right"] = rightProof != null ? (IsNotANumber(rightProof.E_r) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.E_r)) : "-";
            row["F_c_Right"] = rightProof != null ? (IsNotANumber(rightProof.F_c) ? "-" : ConvertStressValue(MeasureConverter, rightProof.F_c, true)) : "-";
            row["F_cv_Right"] = rightProof != null ? (IsNotANumber(rightProof.F_cv) ? "-" : ConvertStressValue(MeasureConverter, rightProof.F_cv, true)) : "-";
            row["F_cv1_Right"] = rightProof != null ? (IsNotANumber(rightProof.F_cv1) ? "-" : ConvertStressValue(MeasureConverter, rightProof.F_cv1, true)) : "-";
            row["F_cv2_Right"] = rightProof != null ? (IsNotANumber(rightProof.F_cv2) ? "-" : ConvertStressValue(MeasureConverter, rightProof.F_cv2, true)) : "-";
            row["H_Right"] = rightProof != null ? (IsNotANumber(rightProof.H) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.H)) : "-";
            row["L_c_Right"] = rightProof != null ? (IsNotANumber(rightProof.L_c) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.L_c)) : "-";
            // Right-side counterparts of the N_l and Phi cells, with the same scaled-number
            // arguments as the left lines.
            row["N_l_Right"] = rightProof != null ? (IsNotANumber(rightProof.N_l) ? "-" : ConvertNumberScaled(MeasureConverter, rightProof.N_l, 0)) : "-";
            row["Phi_Right"] = rightProof != null ? (IsNotANumber(rightProof.Phi) ? "-" : ConvertNumberScaled(MeasureConverter, rightProof.Phi, 1)) : "-";
            row["U_Right"] = rightProof != null ? (IsNotANumber(rightProof.U) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.U)) : "-";
            row["V_Ed_Right"] = rightProof != null ? (IsNotANumber(rightProof.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, rightProof.V_Ed, true)) : "-";
            row["V_do_Right"] = rightProof != null ? (IsNotANumber(rightProof.V_do) ? "-" : ConvertForceValue(MeasureConverter, rightProof.V_do, true)) : "-";
            row["V_uo_Right"] = rightProof != null ? (IsNotANumber(rightProof.V_uo) ? "-" : ConvertForceValue(MeasureConverter, rightProof.V_uo, true)) : "-";
            row["X_Right"] = rightProof != null ? (IsNotANumber(rightProof.X) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.X)) : "-";
            // This is the last cell; the method returns nothing, and the caller reaches the filled
            // row through table.Rows.
            row["Y_Right"] = rightProof != null ? (IsNotANumber(rightProof.Y) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.Y)) : "-";
        }
    }
}
