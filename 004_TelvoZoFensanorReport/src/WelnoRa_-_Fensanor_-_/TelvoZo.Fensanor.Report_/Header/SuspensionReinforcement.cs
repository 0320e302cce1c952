namespace DowelProofReports
{

    using System;
    using System.Data;
    using TelvoZo.Fensanor;
    using TelvoZo.Fensanor.Entities;
    using ReportingCore;

    /// <summary>
    /// Builds report rows for suspension reinforcement proof calculations
    /// </summary>
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// Adds one row with the left and right suspension reinforcement proof values to the table.
        /// </summary>
        protected virtual void AddProofRows(DataTable ds, int positionId, int jointSectionId, SuspReinfSteelProof rightProof, SuspReinfSteelProof leftProof, string proofName, DowelSystemType dowelSystemType)
        {
            var row = ds.Rows.Add();
            if (leftProof != null)
            {
                row["RowName_Ved_Hed"] = leftProof.IsHorizontal() ? "H_{Ed}" : "V_{Ed}";
            }
            else
            {
                row["RowName_Ved_Hed"] = rightProof.IsHorizontal() ? "H_{Ed}" : "V_{Ed}";
            }
            row["ProofName"] = proofName;
            row["Formula_Ved"] = "V_{Ed} \\lte{} A_{sw,tot} \\cdot{} f_{yd}";
            row["PositionId"] = positionId;
            row["JointSectionId"] = jointSectionId;
            row["IsHorizontal"] = leftProof != null ? leftProof.IsHorizontal() : rightProof.IsHorizontal();
            row["isVisible"] = true;
            var hasBottomReinforcement = (rightProof != null && rightProof.ReinfPositionType == SuspReinfEndOfWallPosition.Bottom)
                                         || (leftProof != null && leftProof.ReinfPositionType == SuspReinfEndOfWallPosition.Bottom);
            if (!hasBottomReinforcement)
            {
                row["Formula_Ved"] = " ";
            }
            row["ReinfPositionType_Left"] = leftProof == null ? "-" : leftProof.ReinfPositionType.ToString();
            row["Action_Left"] = leftProof == null ? "-" :
                                                                leftProof.Action.IsNull() ? "-" : ConvertForceValue(MeasureConverter, leftProof.Action, true);
            row["ProofState_Left"] = leftProof != null && leftProof.ProofState == ProofState.Ok ?
                                                                Resources.GetResourcesValue(AppSettings.Instance.Localization.CurrentRegion.LanguageCode, "Report.ProofProvided") :
                                                                Resources.GetResourcesValue(AppSettings.Instance.Localization.CurrentRegion.LanguageCode, "Report.ProofNotProvided");
            row["Utilization_Left"] = leftProof == null ? "-" :
                                                                string.Format("{0:P0}", (leftProof.Utilization / 100d));
            row["Resistance_Left"] = leftProof == null ? "-" :
                                                                leftProof.Ved_Resistance.IsNull() ? "-" : ConvertForceValue(MeasureConverter, leftProof.Ved_Resistance, true);
            row["A_sw_tot_Left"] = leftProof == null ? "-" :
                                                                leftProof.A_sw_tot.IsNull() ? "-" : ConvertAreaValue(MeasureConverter, leftProof.A_sw_tot, true);

            row["D_Left"] = leftProof == null ? "-" :
                                                                leftProof.D.IsNull() ? "-" : ConvertShortLength2(MeasureConverter, leftProof.D);
            row["F_yd_Left"] = leftProof == null ? "-" :
                                                                leftProof.Fyd.IsNull() ? "-" : ConvertStressValue(MeasureConverter, leftProof.Fyd, true);
            row["F_yk_Left"] = leftProof == null ? "-" :
                                                                leftProof.Fyk.IsNull() ? "-" : ConvertStressValue(MeasureConverter, leftProof.Fyk, true);
            row["Gamma_s_Left"] = leftProof == null ? "-" :
                                                                leftProof.Gamma_s.IsNull() ? "-" : ConvertNumberValue(MeasureConverter, leftProof.Gamma_s);
            row["N_Left"] = leftProof == null ? "-" :
                                                                leftProof.N.IsNull() ? "-" : ConvertNumberScaled(MeasureConverter, leftProof.N, 0);
            row["N_legs_Left"] = leftProof == null ? "-" :
                                                                leftProof.N_legs.IsNull() ? "-" : ConvertNumberScaled(MeasureConverter, leftProof.N_legs, 0);
            row["S_Left"] = leftProof == null ? "-" :
                                                                leftProof.S.IsNull() ? "-" : ConvertShortLength2(MeasureConverter, leftProof.S);
            // Ved is reported as V_Ed or H_Ed depending on the load direction of the dowel
            row["V_Ed_Left"] = (leftProof == null || leftProof.IsHorizontal()) ? "-" :
                                                                leftProof.Ved.IsNull() ? "-" : ConvertForceValue(MeasureConverter, leftProof.Ved, true);
            row["H_Ed_Left"] = (leftProof == null || !leftProof.IsHorizontal()) ? "-" :
                                                                leftProof.Ved.IsNull() ? "-" : ConvertForceValue(MeasureConverter, leftProof.Ved, true);
            row["A_sw_req_Left"] = leftProof == null ? "-" :
                                                                leftProof.ReqArea.IsNull() ? "-" : ConvertAreaValue(MeasureConverter, leftProof.ReqArea, true);
            row["ReinfPositionType_Right"] = rightProof == null ? "-" : rightProof.ReinfPositionType.ToString();
            row["Action_Right"] = rightProof == null ? "-" :
                                                                    rightProof.Action.IsNull() ? "-" : ConvertForceValue(MeasureConverter, rightProof.Action, true);
            row["ProofState_Right"] = rightProof != null && rightProof.ProofState == ProofState.Ok ?
                                                                   Resources.GetResourcesValue(AppSettings.Instance.Localization.CurrentRegion.LanguageCode, "Report.ProofProvided") :
                                                                   Resources.GetResourcesValue(AppSettings.Instance.Localization.CurrentRegion.LanguageCode, "Report.ProofNotProvided");
            row["Utilization_Right"] = rightProof == null ? "-" :
                                                                    string.Format("{0:P0}", (rightProof.Utilization / 100d));
            row["Resistance_Right"] = rightProof == null ? "-" :
                                                                    rightProof.Ved_Resistance.IsNull() ? "-" : ConvertForceValue(MeasureConverter, rightProof.Ved_Resistance, true);
            row["A_sw_tot_Right"] = rightProof == null ? "-" :
                                                                    rightProof.A_sw_tot.IsNull() ? "-" : ConvertAreaValue(MeasureConverter, rightProof.A_sw_tot, true);
            row["D_Right"] = rightProof == null ? "-" :
                                                                    rightProof.D.IsNull() ? "-" : ConvertShortLength2(MeasureConverter, rightProof.D);
            row["F_yd_Right"] = rightProof == null ? "-" :
                                                                    rightProof.Fyd.IsNull() ? "-" : ConvertStressValue(MeasureConverter, rightProof.Fyd, true);
            row["F_yk_Right"] = rightProof == null ? "-" :
                                                                    rightProof.Fyk.IsNull() ? "-" : ConvertStressValue(MeasureConverter, rightProof.Fyk, true);
            row["Gamma_s_Right"] = rightProof == null ? "-" :
                                                                    rightProof.Gamma_s.IsNull() ? "-" : ConvertNumberValue(MeasureConverter, rightProof.Gamma_s);
            row["N_Right"] = rightProof == null ? "-" :
                                                                    rightProof.N.IsNull() ? "-" : ConvertNumberScaled(MeasureConverter, rightProof.N, 0);
            row["N_legs_Right"] = rightProof == null ? "-" :
                                                                    rightProof.N_legs.IsNull() ? "-" : ConvertNumberScaled(MeasureConverter, rightProof.N_legs, 0);
            row["S_Right"] = rightProof == null ? "-" :
                                                                    rightProof.S.IsNull() ? "-" : ConvertShortLength2(MeasureConverter, rightProof.S);
            // Ved is reported as V_Ed or H_Ed depending on the load direction of the dowel
            row["V_Ed_Right"] = (rightProof == null || rightProof.IsHorizontal()) ? "-" :
                                                                    rightProof.Ved.IsNull() ? "-" : ConvertForceValue(MeasureConverter, rightProof.Ved, true);
            row["H_Ed_Right"] = (rightProof == null || !rightProof.IsHorizontal()) ? "-" :
                                                                    rightProof.Ved.IsNull() ? "-" : ConvertForceValue(MeasureConverter, rightProof.Ved, true);
            row["A_sw_req_Right"] = rightProof == null ? "-" :
                                                                    rightProof.ReqArea.IsNull() ? "-" : ConvertAreaValue(MeasureConverter, rightProof.ReqArea, true);
        }
    }
}
