using DevExpress.XtraReports.UI;
using TelvoZo.Fensanor.Entities;
using System.Data;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        protected virtual System.Data.DataTable CreateProofTable6()
        {
            System.Data.DataTable table = new System.Data.DataTable("DNDConcreteNoReinfProof");
            table.Columns.Add("JointSectionId", typeof(int));
            table.Columns.Add("PositionId", typeof(int));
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

        protected virtual void FillProofRows(System.Data.DataTable table, int positionId, int jointSectionId, TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof rightProof, TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof leftProof, string proofName, TelvoZo.Fensanor.Entities.DowelSystemType systemType)
        {
            System.Data.DataRow row = table.Rows.Add();
            row["PositionId"] = positionId;
            row["JointSectionId"] = jointSectionId;
            row["IsHorizontal"] = leftProof != null
                ? ReadElementHorizontalLoadDowel(ReadProofPosition(leftProof))
                : ReadElementHorizontalLoadDowel(ReadProofPosition(rightProof));
            row["ProofName"] = proofName;

            row["Action_Left"] = leftProof != null ? double.IsNaN(ReadProofAction(leftProof))
                        ? "-"
                        : ConvertForceValue(GetMeasureConverter(), ReadProofAction(leftProof), true)
                    : "-";
            row["ProofState_Left"] = leftProof == null ? "-" : leftProof != null && ReadProofState(leftProof) == TelvoZo.Fensanor.Entities.ProofState.Provided ? LocalizeText(GetLocalizer(), "Report.ProofProvided") : LocalizeText(GetLocalizer(), "Report.ProofNotProvided");
            row["Utilization_Left"] = leftProof != null ? string.Format("{0:P0}", ReadProofUtilization(leftProof) / 100d) : "-";
            row["Resistance_Left"] = leftProof != null ? double.IsNaN(ReadProofResistance(leftProof))
                        ? "-"
                        : ConvertForceValue(GetMeasureConverter(), ReadProofResistance(leftProof), true)
                    : "-";
            row["C_nom_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfCNom(leftProof))
                        ? "-"
                        : ConvertShortLength2(GetMeasureConverter(), GetDndNoReinfCNom(leftProof))
                    : "-";
            row["D_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfD(leftProof))
                        ? "-"
                        : ConvertShortLength2(GetMeasureConverter(), GetDndNoReinfD(leftProof))
                    : "-";
            row["D_l_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfDL(leftProof))
                        ? "-"
                        : ConvertShortLength2(GetMeasureConverter(), GetDndNoReinfDL(leftProof))
                    : "-";
            row["Delta_V_Ed_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfDeltaVEd(leftProof))
                        ? "-"
                        : ConvertForceValue(GetMeasureConverter(), GetDndNoReinfDeltaVEd(leftProof), true)
                    : "-";
            row["Delta_V_Rd_c_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfDeltaVRdC(leftProof))
                        ? "-"
                        : ConvertForceValue(GetMeasureConverter(), GetDndNoReinfDeltaVRdC(leftProof), true)
                    : "-";
            row["E_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfE(leftProof))
                        ? "-"
                        : ConvertShortLength2(GetMeasureConverter(), GetDndNoReinfE(leftProof))
                    : "-";
            row["F_ck_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfFCk(leftProof))
                        ? "-"
                        : ConvertStressValue(GetMeasureConverter(), GetDndNoReinfFCk(leftProof), true)
                    : "-";
            row["Gamma_c_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfGammaC(leftProof))
                        ? "-"
                        : ConvertNumberValue(GetMeasureConverter(), GetDndNoReinfGammaC(leftProof))
                    : "-";
            row["H_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfH(leftProof))
                        ? "-"
                        : ConvertShortLength2(GetMeasureConverter(), GetDndNoReinfH(leftProof))
                    : "-";
            row["K_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfK(leftProof))
                        ? "-"
                        : ConvertNumberValue(GetMeasureConverter(), GetDndNoReinfK(leftProof))
                    : "-";
            row["K_0_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfPrefactorNuMin(leftProof))
                        ? "-"
                        : ConvertNumberScaled(GetMeasureConverter(), GetDndNoReinfPrefactorNuMin(leftProof), 4)
                    : "-";
            row["K_1_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfK1(leftProof))
                        ? "-"
                        : ConvertNumberValue(GetMeasureConverter(), GetDndNoReinfK1(leftProof))
                    : "-";
            row["K_2_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfK2(leftProof))
                        ? "-"
                        : ConvertNumberValue(GetMeasureConverter(), GetDndNoReinfK2(leftProof))
                    : "-";
            row["Nu_min_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfNuMin(leftProof))
                        ? "-"
                        : ConvertStressValue(GetMeasureConverter(), GetDndNoReinfNuMin(leftProof), true)
                    : "-";
            row["V_Ed_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfVEd(leftProof))
                        ? "-"
                        : ConvertForceValue(GetMeasureConverter(), GetDndNoReinfVEd(leftProof), true)
                    : "-";
            row["V_Rd_c_Left"] = leftProof != null ? double.IsNaN(GetDndNoReinfVRdC(leftProof))
                        ? "-"
                        : ConvertForceValue(GetMeasureConverter(), GetDndNoReinfVRdC(leftProof), true)
                    : "-";

            row["Action_Right"] = rightProof != null ? double.IsNaN(ReadProofAction(rightProof))
                        ? "-"
                        : ConvertForceValue(GetMeasureConverter(), ReadProofAction(rightProof), true)
                    : "-";
            row["ProofState_Right"] = rightProof == null ? "-" : ReadProofState(rightProof) == TelvoZo.Fensanor.Entities.ProofState.Provided ? LocalizeText(GetLocalizer(), "Report.ProofProvided") : LocalizeText(GetLocalizer(), "Report.ProofNotProvided");
            row["Utilization_Right"] = rightProof != null ? string.Format("{0:P0}", ReadProofUtilization(rightProof) / 100d) : "-";
            row["Resistance_Right"] = rightProof != null ? double.IsNaN(ReadProofResistance(rightProof))
                        ? "-"
                        : ConvertForceValue(GetMeasureConverter(), ReadProofResistance(rightProof), true)
                    : "-";
            row["C_nom_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfCNom(rightProof))
                        ? "-"
                        : ConvertShortLength2(GetMeasureConverter(), GetDndNoReinfCNom(rightProof))
                    : "-";
            row["D_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfD(rightProof))
                        ? "-"
                        : ConvertShortLength2(GetMeasureConverter(), GetDndNoReinfD(rightProof))
                    : "-";
            row["D_l_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfDL(rightProof))
                        ? "-"
                        : ConvertShortLength2(GetMeasureConverter(), GetDndNoReinfDL(rightProof))
                    : "-";
            row["Delta_V_Ed_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfDeltaVEd(rightProof))
                        ? "-"
                        : ConvertForceValue(GetMeasureConverter(), GetDndNoReinfDeltaVEd(rightProof), true)
                    : "-";
            row["Delta_V_Rd_c_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfDeltaVRdC(rightProof))
                        ? "-"
                        : ConvertForceValue(GetMeasureConverter(), GetDndNoReinfDeltaVRdC(rightProof), true)
                    : "-";
            row["E_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfE(rightProof))
                        ? "-"
                        : ConvertShortLength2(GetMeasureConverter(), GetDndNoReinfE(rightProof))
                    : "-";
            row["F_ck_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfFCk(rightProof))
                        ? "-"
                        : ConvertStressValue(GetMeasureConverter(), GetDndNoReinfFCk(rightProof), true)
                    : "-";
            row["Gamma_c_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfGammaC(rightProof))
                        ? "-"
                        : ConvertNumberValue(GetMeasureConverter(), GetDndNoReinfGammaC(rightProof))
                    : "-";
            row["H_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfH(rightProof))
                        ? "-"
                        : ConvertShortLength2(GetMeasureConverter(), GetDndNoReinfH(rightProof))
                    : "-";
            row["K_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfK(rightProof))
                        ? "-"
                        : ConvertNumberValue(GetMeasureConverter(), GetDndNoReinfK(rightProof))
                    : "-";
            row["K_0_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfPrefactorNuMin(rightProof))
                        ? "-"
                        : ConvertNumberScaled(GetMeasureConverter(), GetDndNoReinfPrefactorNuMin(rightProof), 4)
                    : "-";
            row["K_1_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfK1(rightProof))
                        ? "-"
                        : ConvertNumberValue(GetMeasureConverter(), GetDndNoReinfK1(rightProof))
                    : "-";
            row["K_2_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfK2(rightProof))
                        ? "-"
                        : ConvertNumberValue(GetMeasureConverter(), GetDndNoReinfK2(rightProof))
                    : "-";
            row["Nu_min_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfNuMin(rightProof))
                        ? "-"
                        : ConvertStressValue(GetMeasureConverter(), GetDndNoReinfNuMin(rightProof), true)
                    : "-";
            row["V_Ed_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfVEd(rightProof))
                        ? "-"
                        : ConvertForceValue(GetMeasureConverter(), GetDndNoReinfVEd(rightProof), true)
                    : "-";
            row["V_Rd_c_Right"] = rightProof != null ? double.IsNaN(GetDndNoReinfVRdC(rightProof))
                        ? "-"
                        : ConvertForceValue(GetMeasureConverter(), GetDndNoReinfVRdC(rightProof), true)
                    : "-";

            if (leftProof != null || rightProof != null)
                row["isVisible"] = true;
        }
    }
}
