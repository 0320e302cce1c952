/*
 * Builds a report data table that sets the left and right results of a concrete check side by
 * side, one row per call. CreateDndConcreteNoReinfProofTable defines the column names and types.
 * FillProofRows writes to those names, so the table it receives must have that schema, or the
 * DataRow indexer throws on the first missing column. Each side's numbers become display strings
 * through MeasureConverter, using a helper chosen by unit. A missing side, or a NaN value, shows
 * as "-".
 */
using DevExpress.XtraReports.UI;
using TelvoZo.Fensanor.Entities;
using System.Data;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// Creates the empty schema: two int keys, two bool flags, the proof name, and then the
        /// same twenty string columns for each side with the suffix _Left or _Right. Every result
        /// column is a string because FillProofRows stores text that is already formatted,
        /// including the "-" placeholder, not raw doubles. A field added here needs matching
        /// assignments for both sides in FillProofRows.
        /// </summary>
        protected virtual System.Data.DataTable CreateDndConcreteNoReinfProofTable()
        {
            System.Data.DataTable table = new System.Data.DataTable("DNDConcreteNoReinfProof");
            table.Columns.Add("JointSectionId", typeof(int));
            table.Columns.Add("PositionId", typeof(int));
            // The only column whose name starts with a lower-case letter. FillProofRows sets it
            // only to true and never to false.
            table.Columns.Add("isVisible", typeof(bool));
            table.Columns.Add("IsHorizontal", typeof(bool));
            table.Columns.Add("ProofName", typeof(string));
            table.Columns.Add("Action_Left", typeof(string));
            table.Columns.Add("ProofState_Left", typeof(string));
            table.Columns.Add("Utilization_Left", typeof(string));
            table.Columns.Add("Resistance_Left", typeof(string));
            table.Columns.Add("C_nom_Left", typeof(string));
            table.Columns.Add("D_Left", typeof(string));
            table.Columns.Add("D_l_Left", typeof(string));
            table.Columns.Add("Delta_V_Ed_Left", typeof(string));
            table.Columns.Add("Delta_V_Rd_c_Left", typeof(string));
            table.Columns.Add("E_Left", typeof(string));
            table.Columns.Add("F_ck_Left", typeof(string));
            table.Columns.Add("Gamma_c_Left", typeof(string));
            table.Columns.Add("H_Left", typeof(string));
            table.Columns.Add("K_Left", typeof(string));
            table.Columns.Add("K_0_Left", typeof(string));
            table.Columns.Add("K_1_Left", typeof(string));
            table.Columns.Add("K_2_Left", typeof(string));
            table.Columns.Add("Nu_min_Left", typeof(string));
            table.Columns.Add("V_Ed_Left", typeof(string));
            table.Columns.Add("V_Rd_c_Left", typeof(string));
            table.Columns.Add("Action_Right", typeof(string));
            table.Columns.Add("ProofState_Right", typeof(string));
            table.Columns.Add("Utilization_Right", typeof(string));
            table.Columns.Add("Resistance_Right", typeof(string));
            table.Columns.Add("C_nom_Right", typeof(string));
            table.Columns.Add("D_Right", typeof(string));
            table.Columns.Add("D_l_Right", typeof(string));
            table.Columns.Add("Delta_V_Ed_Right", typeof(string));
            table.Columns.Add("Delta_V_Rd_c_Right", typeof(string));
            table.Columns.Add("E_Right", typeof(string));
            table.Columns.Add("F_ck_Right", typeof(string));
            table.Columns.Add("Gamma_c_Right", typeof(string));
            table.Columns.Add("H_Right", typeof(string));
            table.Columns.Add("K_Right", typeof(string));
            table.Columns.Add("K_0_Right", typeof(string));
            table.Columns.Add("K_1_Right", typeof(string));
            table.Columns.Add("K_2_Right", typeof(string));
            table.Columns.Add("Nu_min_Right", typeof(string));
            table.Columns.Add("V_Ed_Right", typeof(string));
            table.Columns.Add("V_Rd_c_Right", typeof(string));
            return table;
        }

        /// <summary>
        /// Appends one row for a position and joint section, filled from up to two proof objects.
        /// Either proof may be null. A null side gets "-" in all of its result columns rather than
        /// being left empty.
        /// </summary>
        protected virtual void FillProofRows(System.Data.DataTable table, int positionId, int jointSectionId, TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof rightProof, TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof leftProof, string proofName, TelvoZo.Fensanor.Entities.DowelSystemType systemType)
        {
            // Rows.Add() with no arguments adds the row to the table at once, with every column at
            // DBNull. If any converter below throws, the table keeps a row that is only partly
            // filled.
            System.Data.DataRow row = table.Rows.Add();
            row["PositionId"] = positionId;
            row["JointSectionId"] = jointSectionId;
            // The position that decides IsHorizontal comes from the left proof when it exists. The
            // right proof is used only when the left one is null, so the left side wins when both
            // are given.
            row["IsHorizontal"] = leftProof != null
                ? ReadElementHorizontalLoadDowel(ReadProofPosition(leftProof))
                : ReadElementHorizontalLoadDowel(ReadProofPosition(rightProof));
            row["ProofName"] = proofName;

            // Every numeric field below uses the same three-way choice. A null side gives "-", a
            // NaN value gives "-", and otherwise the value is converted with MeasureConverter.
            // Force values such as the action always go through ConvertForceValue with true.
            row["Action_Left"] = leftProof != null ? double.IsNaN(ReadProofAction(leftProof))
                        ? "-"
                        : ConvertForceValue(MeasureConverter, ReadProofAction(leftProof), true)
                    : "-";
            // Only ProofState.Ok maps to the text for the "Report.ProofProvided" key. Every other
            // state value maps to "Report.ProofNotProvided", so any state that is not Ok reads as
            // not provided.
            row["ProofState_Left"] = leftProof == null ? "-" : leftProof != null && ReadProofState(leftProof) == TelvoZo.Fensanor.Entities.ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
            // Utilization arrives on a 0–100 scale and is divided by 100 because the P0 format
            // multiplies by 100 again. For example, 87.6 becomes 0.876 and formats as about 88 %,
            // rounded, with culture-dependent symbol placement. This field has no NaN check, so a
            // NaN value is passed to string.Format instead of being replaced by "-".
            row["Utilization_Left"] = leftProof != null ? string.Format("{0:P0}", ReadProofUtilization(leftProof) / 100d) : "-";
            row["Resistance_Left"] = leftProof != null ? double.IsNaN(ReadProofResistance(leftProof))
                        ? "-"
                        : ConvertForceValue(MeasureConverter, ReadProofResistance(leftProof), true)
                    : "-";
            // Length values use ConvertShortLength2. In this side's block that means the C_nom, D,
            // D_l, E and H columns.
            row["C_nom_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfCNom(leftProof))
                        ? "-"
                        : ConvertShortLength2(MeasureConverter, GetDndNoReinfCNom(leftProof))
                    : "-";
            row["D_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfD(leftProof))
                        ? "-"
                        : ConvertShortLength2(MeasureConverter, GetDndNoReinfD(leftProof))
                    : "-";
            row["D_l_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfDL(leftProof))
                        ? "-"
                        : ConvertShortLength2(MeasureConverter, GetDndNoReinfDL(leftProof))
                    : "-";
            // The delta values are forces, like the action and resistance, so they use the same
            // force converter and flag.
            row["Delta_V_Ed_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfDeltaVEd(leftProof))
                        ? "-"
                        : ConvertForceValue(MeasureConverter, GetDndNoReinfDeltaVEd(leftProof), true)
                    : "-";
            row["Delta_V_Rd_c_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfDeltaVRdC(leftProof))
                        ? "-"
                        : ConvertForceValue(MeasureConverter, GetDndNoReinfDeltaVRdC(leftProof), true)
                    : "-";
            row["E_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfE(leftProof))
                        ? "-"
                        : ConvertShortLength2(MeasureConverter, GetDndNoReinfE(leftProof))
                    : "-";
            // F_ck and Nu_min are stress values and go through ConvertStressValue with true.
            row["F_ck_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfFCk(leftProof))
                        ? "-"
                        : ConvertStressValue(MeasureConverter, GetDndNoReinfFCk(leftProof), true)
                    : "-";
            // Gamma_c, K, K_1 and K_2 are written with ConvertNumberValue and take no unit
            // conversion helper.
            row["Gamma_c_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfGammaC(leftProof))
                        ? "-"
                        : ConvertNumberValue(MeasureConverter, GetDndNoReinfGammaC(leftProof))
                    : "-";
            row["H_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfH(leftProof))
                        ? "-"
                        : ConvertShortLength2(MeasureConverter, GetDndNoReinfH(leftProof))
                    : "-";
            row["K_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfK(leftProof))
                        ? "-"
                        : ConvertNumberValue(MeasureConverter, GetDndNoReinfK(leftProof))
                    : "-";
            // The K_0 column is filled from GetDndNoReinfPrefactorNuMin, not from a separate
            // getter. It is also the only field formatted with ConvertNumberScaled, which receives
            // the argument 4.
            row["K_0_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfPrefactorNuMin(leftProof))
                        ? "-"
                        : ConvertNumberScaled(MeasureConverter, GetDndNoReinfPrefactorNuMin(leftProof), 4)
                    : "-";
            row["K_1_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfK1(leftProof))
                        ? "-"
                        : ConvertNumberValue(MeasureConverter, GetDndNoReinfK1(leftProof))
                    : "-";
            row["K_2_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfK2(leftProof))
                        ? "-"
                        : ConvertNumberValue(MeasureConverter, GetDndNoReinfK2(leftProof))
                    : "-";
            row["Nu_min_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfNuMin(leftProof))
                        ? "-"
                        : ConvertStressValue(MeasureConverter, GetDndNoReinfNuMin(leftProof), true)
                    : "-";
            row["V_Ed_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfVEd(leftProof))
                        ? "-"
                        : ConvertForceValue(MeasureConverter, GetDndNoReinfVEd(leftProof), true)
                    : "-";
            // This is the last left-side column, which matches the last _Left column added in
            // CreateDndConcreteNoReinfProofTable.
            row["V_Rd_c_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfVRdC(leftProof))
                        ? "-"
                        : ConvertForceValue(MeasureConverter, GetDndNoReinfVRdC(leftProof), true)
                    : "-";

            // The right-side block mirrors the left one field for field, with the same converters
            // and the same "-" rules. A change to how one field is formatted must be made in both
            // blocks, or the two sides of the report will differ.
            row["Action_Right"] = rightProof != null ? double.IsNaN(ReadProofAction(rightProof))
                        ? "-"
                        : ConvertForceValue(MeasureConverter, ReadProofAction(rightProof), true)
                    : "-";
            // This expression matches the left-side state, without the extra null test. Ok gives
            // the provided text and any other state gives the not-provided text.
            row["ProofState_Right"] = rightProof == null ? "-" : ReadProofState(rightProof) == TelvoZo.Fensanor.Entities.ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
            // The right-side utilization is formatted the same way as the left: divided by 100,
            // shown with P0, and not NaN-checked.
            row["Utilization_Right"] = rightProof != null ? string.Format("{0:P0}", ReadProofUtilization(rightProof) / 100d) : "-";
            row["Resistance_Right"] = rightProof != null ? double.IsNaN(ReadProofResistance(rightProof))
                        ? "-"
                        : ConvertForceValue(MeasureConverter, ReadProofResistance(rightProof), true)
                    : "-";
            row["C_nom_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfCNom(rightProof))
                        ? "-"
                        : ConvertShortLength2(MeasureConverter, GetDndNoReinfCNom(rightProof))
                    : "-";
            row["D_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfD(rightProof))
                        ? "-"
                        : ConvertShortLength2(MeasureConverter, GetDndNoReinfD(rightProof))
                    : "-";
            row["D_l_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfDL(rightProof))
                        ? "-"
                        : ConvertShortLength2(MeasureConverter, GetDndNoReinfDL(rightProof))
                    : "-";
            row["Delta_V_Ed_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfDeltaVEd(rightProof))
                        ? "-"
                        : ConvertForceValue(MeasureConverter, GetDndNoReinfDeltaVEd(rightProof), true)
                    : "-";
            row["Delta_V_Rd_c_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfDeltaVRdC(rightProof))
                        ? "-"
                        : ConvertForceValue(MeasureConverter, GetDndNoReinfDeltaVRdC(rightProof), true)
                    : "-";
            row["E_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfE(rightProof))
                        ? "-"
                        : ConvertShortLength2(MeasureConverter, GetDndNoReinfE(rightProof))
                    : "-";
            row["F_ck_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfFCk(rightProof))
                        ? "-"
                        : ConvertStressValue(MeasureConverter, GetDndNoReinfFCk(rightProof), true)
                    : "-";
            row["Gamma_c_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfGammaC(rightProof))
                        ? "-"
                        : ConvertNumberValue(MeasureConverter, GetDndNoReinfGammaC(rightProof))
                    : "-";
            row["H_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfH(rightProof))
                        ? "-"
                        : ConvertShortLength2(MeasureConverter, GetDndNoReinfH(rightProof))
                    : "-";
            row["K_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfK(rightProof))
                        ? "-"
                        : ConvertNumberValue(MeasureConverter, GetDndNoReinfK(rightProof))
                    : "-";
            // The right-side K_0 also reads the prefactor getter and uses ConvertNumberScaled with
            // 4, matching the left side.
            row["K_0_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfPrefactorNuMin(rightProof))
                        ? "-"
                        : ConvertNumberScaled(MeasureConverter, GetDndNoReinfPrefactorNuMin(rightProof), 4)
                    : "-";
            row["K_1_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfK1(rightProof))
                        ? "-"
                        : ConvertNumberValue(MeasureConverter, GetDndNoReinfK1(rightProof))
                    : "-";
            row["K_2_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfK2(rightProof))
                        ? "-"
                        : ConvertNumberValue(MeasureConverter, GetDndNoReinfK2(rightProof))
                    : "-";
            row["Nu_min_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfNuMin(rightProof))
                        ? "-"
                        : ConvertStressValue(MeasureConverter, GetDndNoReinfNuMin(rightProof), true)
                    : "-";
            row["V_Ed_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfVEd(rightProof))
                        ? "-"
                        : ConvertForceValue(MeasureConverter, GetDndNoReinfVEd(rightProof), true)
                    : "-";
            row["V_Rd_c_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfVRdC(rightProof))
                        ? "-"
                        : ConvertForceValue(MeasureConverter, GetDndNoReinfVRdC(rightProof), true)
                    : "-";

            // isVisible is assigned only when at least one proof exists. When both proofs are
            // null, the row holds "-" in every result column and keeps DBNull in isVisible rather
            // than false.
            if (leftProof != null || rightProof != null)
                row["isVisible"] = true;
        }
    }
}
