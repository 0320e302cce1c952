/*
 * Builds the report table for the DND concrete longitudinal reinforcement proof, with one row per
 * proof pair and a left and a right set of columns. CreateDndConcreteLongReinfProofTable defines
 * the schema. FillProofRows then appends a row, writes the shared identification columns and hands
 * each side to FillDndLongReinfColumns. That helper writes unit-converted values into columns
 * named by a base name plus the side suffix, so the suffixes passed in must match those in the
 * schema. A missing proof, or a NaN value, appears as a dash.
 */
namespace DowelProofReports
{
using System.Data;
using System.Runtime.CompilerServices;

    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// Creates an empty table whose side columns mirror each other: five shared columns, then
        /// the same 23 base names with the _Left suffix, then again with _Right. Column types come
        /// from resolved type handles. The two id columns share one handle, IsHorizontal and
        /// isVisible share a second, and every side column uses a third.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataTable CreateDndConcreteLongReinfProofTable()
        {
            System.Data.DataTable e = new System.Data.DataTable("DNDConcreteLongReinfProof");
            AddDataColumn(GetDataTableColumns(e), "JointSectionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            AddDataColumn(GetDataTableColumns(e), "PositionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            AddDataColumn(GetDataTableColumns(e), "IsHorizontal", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(e), "ProofName", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "isVisible", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(e), "Action_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "ProofState_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "Utilization_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "Resistance_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "A_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "A_s_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "C_Rdc_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "C_nom_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "D_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "D_l_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "E_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "F_ck_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "Gamma_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "H_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "K_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "K_1_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "K_2_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "N_l_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "V_Ed_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "V_Rd_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "C_Rkc_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "Delta_V_Ed_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "Delta_V_Rd_c_Left", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "Action_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "ProofState_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "Utilization_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "Resistance_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "A_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "A_s_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "C_Rdc_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "C_nom_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "D_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "D_l_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "E_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "F_ck_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "Gamma_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "H_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "K_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "K_1_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "K_2_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "N_l_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "V_Ed_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "V_Rd_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "C_Rkc_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "Delta_V_Ed_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(e), "Delta_V_Rd_c_Right", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            return e;
        }

        /// <summary>
        /// Fills a row of the DND longitudinal reinforcement proofs, the right proof first as for the other DND proofs
        /// </summary>
        protected virtual void FillProofRows(System.Data.DataTable table, int positionId, int jointSectionId, TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof rightProof, TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof leftProof, string proofName, TelvoZo.Fensanor.Entities.DowelSystemType systemType)
        {
            // Rows.Add with no values creates a row with default values and appends it at once, so
            // the row is already part of the table when its cells are written below.
            System.Data.DataRow row = table.Rows.Add();
            row["PositionId"] = positionId;
            row["JointSectionId"] = jointSectionId;
            // The horizontal flag comes from the left proof's position and falls back to the right
            // proof when the left one is null.
            row["IsHorizontal"] = ReadElementHorizontalLoadDowel(ReadProofPosition(leftProof ?? rightProof));
            row["ProofName"] = proofName;
            // Every row written here is marked visible.
            row["isVisible"] = true;
            // Both sides go through the same helper and differ only in the column suffix; the left
            // side is written first.
            FillDndLongReinfColumns(row, "_Left", leftProof);
            FillDndLongReinfColumns(row, "_Right", rightProof);
        }

        /// <summary>
        /// Writes one side's 23 columns of a row from a single proof. The side argument is the
        /// column-name suffix, such as "_Left", and each value goes to the column formed by a base
        /// name plus that suffix.
        /// </summary>
        private void FillDndLongReinfColumns(System.Data.DataRow row, string side, TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof proof)
        {
            // With no proof, every column whose name ends in the suffix gets a dash, so a
            // one-sided row still shows a value in each cell. The five shared columns end in no
            // side suffix and keep what FillProofRows wrote.
            if (proof == null)
            {
                foreach (System.Data.DataColumn column in row.Table.Columns)
                    if (column.ColumnName.EndsWith(side))
                        row[column] = "-";
                return;
            }
            // Only ProofState.Ok maps to the provided text; any other state reads as not provided.
            // Both texts are resolved through the localizer.
            row["ProofState" + side] = ReadProofState(proof) == TelvoZo.Fensanor.Entities.ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
            // The utilization is divided by 100 before percent formatting because the P0 format
            // multiplies by 100 and rounds to a whole percent. A stored 87.6 becomes 0.876 and
            // prints as 88 %, with spacing and sign placement set by the current culture.
            row["Utilization" + side] = string.Format("{0:P0}", ReadProofUtilization(proof) / 100d);
            // format returns a dash for NaN and otherwise applies the given converter. Each column
            // below thus picks its own unit conversion while sharing the missing-value rule.
            System.Func<double, System.Func<double, object>, object> format = (value, convert) => double.IsNaN(value) ? "-" : convert(value);
            // Shared converters for the value kinds used more than once; each passes the value
            // through MeasureConverter for its measure.
            System.Func<double, object> force = value => ConvertForceValue(MeasureConverter, value, true);
            System.Func<double, object> length = value => ConvertShortLength2(MeasureConverter, value);
            System.Func<double, object> area = value => ConvertAreaValue(MeasureConverter, value, true);
            System.Func<double, object> number = value => ConvertNumberValue(MeasureConverter, value);
            // Action and resistance use the force conversion, as do the V_Ed, V_Rd_c and delta
            // columns further down.
            row["Action" + side] = format(ReadProofAction(proof), force);
            row["Resistance" + side] = format(ReadProofResistance(proof), force);
            row["A_c" + side] = format(GetDndLongReinfAC(proof), area);
            row["A_s" + side] = format(GetDndLongReinfAS(proof), area);
            row["C_Rdc" + side] = format(GetDndLongReinfCRdc(proof), number);
            row["C_nom" + side] = format(GetDndLongReinfCNom(proof), length);
            row["D" + side] = format(GetDndLongReinfD(proof), length);
            row["D_l" + side] = format(GetDndLongReinfDL(proof), length);
            row["E" + side] = format(GetDndLongReinfE(proof), length);
            // The stress conversion is needed only for F_ck, so it is written inline here.
            row["F_ck" + side] = format(GetDndLongReinfFCk(proof), value => ConvertStressValue(MeasureConverter, value, true));
            row["Gamma_c" + side] = format(GetDndLongReinfGammaC(proof), number);
            row["H" + side] = format(GetDndLongReinfH(proof), length);
            row["K" + side] = format(GetDndLongReinfK(proof), number);
            row["K_1" + side] = format(GetDndLongReinfK1(proof), number);
            row["K_2" + side] = format(GetDndLongReinfK2(proof), number);
            // N_l uses the scaled number conversion with 0 instead of the plain number converter
            // applied to the other factors.
            row["N_l" + side] = format(GetDndLongReinfNL(proof), value => ConvertNumberScaled(MeasureConverter, value, 0));
            row["V_Ed" + side] = format(GetDndLongReinfVEd(proof), force);
            row["V_Rd_c" + side] = format(GetDndLongReinfVRdC(proof), force);
            row["C_Rkc" + side] = format(GetDndLongReinfCRkc(proof), number);
            row["Delta_V_Ed" + side] = format(GetDndLongReinfDeltaVEd(proof), force);
            row["Delta_V_Rd_c" + side] = format(GetDndLongReinfDeltaVRdC(proof), force);
        }
    }
}
