/*
 * Fills one row of a report DataTable from a pair of suspension reinforcement proofs for the left
 * and right side of a joint section. Each column gets a converted, unit-formatted value, a
 * localized pass or fail text, or a "-" placeholder. Missing values come either from an absent
 * proof or from a value that IsNotANumber flags. Conversion goes through the inherited
 * MeasureConverter and the Convert* helpers, and text goes through Localizer. The caller supplies
 * the table and must have defined every column written here.
 */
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
            // Rows.Add() with no arguments appends the new row to the table at once. Every later
            // assignment writes into that attached row, so nothing needs to be added at the end.
            var row = ds.Rows.Add();
            // The row label comes from the left proof when there is one, and falls back to the
            // right proof. If leftProof is null, rightProof is dereferenced, so the caller must
            // pass at least one non-null proof.
            if (leftProof != null)
            {
                row["RowName_Ved_Hed"] = leftProof.Position.IsHorizontalLoadDowel ? "H_{Ed}" : "V_{Ed}";
            }
            else
            {
                row["RowName_Ved_Hed"] = rightProof.Position.IsHorizontalLoadDowel ? "H_{Ed}" : "V_{Ed}";
            }
            row["ProofName"] = proofName;
            // The formula text is always set first and may be overwritten with a single space
            // further down. A space rather than an empty string keeps the cell non-blank while it
            // shows no formula.
            row["Formula_Ved"] = "V_{Ed} \\lte{} A_{sw,tot} \\cdot{} f_{yd}";
            row["PositionId"] = positionId;
            row["JointSectionId"] = jointSectionId;
            // This uses the same left-then-right preference as the label above, so IsHorizontal
            // always agrees with the RowName_Ved_Hed choice.
            row["IsHorizontal"] = leftProof != null ? leftProof.Position.IsHorizontalLoadDowel : rightProof.Position.IsHorizontalLoadDowel;
            row["isVisible"] = true;
            // The formula stays only when at least one non-null side has ReinfPosition Pos1. For
            // example, left Pos1 and right null keeps it, while both sides at another position
            // blank it.
            var hasBottomReinforcement = (rightProof != null && rightProof.ReinfPosition == SuspReinfEndOfWallPosition.Pos1)
                                         || (leftProof != null && leftProof.ReinfPosition == SuspReinfEndOfWallPosition.Pos1);
            if (!hasBottomReinforcement)
            {
                row["Formula_Ved"] = " ";
            }
            // Every left-side column repeats the same guard: a null proof gives "-", and otherwise
            // the enum name or a converted value is written.
            row["ReinfPositionType_Left"] = leftProof == null ? "-" : leftProof.ReinfPosition.ToString();
            // Numeric fields pass through IsNotANumber before conversion, so an unusable value
            // shows "-" instead of being handed to the converter.
            row["Action_Left"] = leftProof == null ? "-" :
                                                                IsNotANumber(leftProof.Action) ? "-" : ConvertForceValue(MeasureConverter, leftProof.Action, true);
            // Unlike the other columns, a null proof does not give "-" here. It shows the
            // localized "not provided" text, because the condition is false whenever leftProof is
            // null.
            row["ProofState_Left"] = leftProof != null && leftProof.ProofState == ProofState.Ok ?
                                                                LocalizeText(Localizer, "Report.ProofProvided") :
                                                                LocalizeText(Localizer, "Report.ProofNotProvided");
            // Utilization is divided by 100 because the P0 format multiplies by 100. A value of 85
            // becomes 0.85 and prints as 85 percent with no decimals, using the current culture's
            // percent style. It is not checked with IsNotANumber, unlike the other fields.
            row["Utilization_Left"] = leftProof == null ? "-" :
                                                                string.Format("{0:P0}", (leftProof.Utilization / 100d));
            row["Resistance_Left"] = leftProof == null ? "-" :
                                                                IsNotANumber(leftProof.Resistance) ? "-" : ConvertForceValue(MeasureConverter, leftProof.Resistance, true);
            row["A_sw_tot_Left"] = leftProof == null ? "-" :
                                                                IsNotANumber(leftProof.A_sw_tot) ? "-" : ConvertAreaValue(MeasureConverter, leftProof.A_sw_tot, true);

            // D and S both use ConvertShortLength2. Neither call passes the trailing true argument
            // that the force, area and stress conversions use.
            row["D_Left"] = leftProof == null ? "-" :
                                                                IsNotANumber(leftProof.D) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.D);
            row["F_yd_Left"] = leftProof == null ? "-" :
                                                                IsNotANumber(leftProof.F_yd) ? "-" : ConvertStressValue(MeasureConverter, leftProof.F_yd, true);
            row["F_yk_Left"] = leftProof == null ? "-" :
                                                                IsNotANumber(leftProof.F_yk) ? "-" : ConvertStressValue(MeasureConverter, leftProof.F_yk, true);
            row["Gamma_s_Left"] = leftProof == null ? "-" :
                                                                IsNotANumber(leftProof.Gamma_s) ? "-" : ConvertNumberValue(MeasureConverter, leftProof.Gamma_s);
            // N and N_legs are converted with ConvertNumberScaled and a scale argument of 0, while
            // Gamma_s uses ConvertNumberValue.
            row["N_Left"] = leftProof == null ? "-" :
                                                                IsNotANumber(leftProof.N) ? "-" : ConvertNumberScaled(MeasureConverter, leftProof.N, 0);
            row["N_legs_Left"] = leftProof == null ? "-" :
                                                                IsNotANumber(leftProof.N_legs) ? "-" : ConvertNumberScaled(MeasureConverter, leftProof.N_legs, 0);
            row["S_Left"] = leftProof == null ? "-" :
                                                                IsNotANumber(leftProof.S) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.S);
            // Ved is reported as V_Ed or H_Ed depending on the load direction of the dowel
            row["V_Ed_Left"] = (leftProof == null || leftProof.Position.IsHorizontalLoadDowel) ? "-" :
                                                                IsNotANumber(leftProof.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, leftProof.V_Ed, true);
            // Both V_Ed_Left and H_Ed_Left read leftProof.V_Ed, and the load direction decides
            // which column receives it. For a given proof, exactly one of the two columns carries
            // the value and the other shows "-".
            row["H_Ed_Left"] = (leftProof == null || !leftProof.Position.IsHorizontalLoadDowel) ? "-" :
                                                                IsNotANumber(leftProof.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, leftProof.V_Ed, true);
            row["A_sw_req_Left"] = leftProof == null ? "-" :
                                                                IsNotANumber(leftProof.A_sw_req) ? "-" : ConvertAreaValue(MeasureConverter, leftProof.A_sw_req, true);
            // The right-side columns mirror the left-side block field for field. Any column added
            // to or changed on one side needs the same change on the other to keep the row
            // symmetric.
            row["ReinfPositionType_Right"] = rightProof == null ? "-" : rightProof.ReinfPosition.ToString();
            row["Action_Right"] = rightProof == null ? "-" :
                                                                    IsNotANumber(rightProof.Action) ? "-" : ConvertForceValue(MeasureConverter, rightProof.Action, true);
            // A null right proof shows the localized "not provided" text here as well, not "-".
            row["ProofState_Right"] = rightProof != null && rightProof.ProofState == ProofState.Ok ?
                                                                   LocalizeText(Localizer, "Report.ProofProvided") :
                                                                   LocalizeText(Localizer, "Report.ProofNotProvided");
            // This is the same divide-by-100 and P0 formatting as the left side: a Utilization of
            // 120 prints as 120 percent.
            row["Utilization_Right"] = rightProof == null ? "-" :
                                                                    string.Format("{0:P0}", (rightProof.Utilization / 100d));
            row["Resistance_Right"] = rightProof == null ? "-" :
                                                                    IsNotANumber(rightProof.Resistance) ? "-" : ConvertForceValue(MeasureConverter, rightProof.Resistance, true);
            row["A_sw_tot_Right"] = rightProof == null ? "-" :
                                                                    IsNotANumber(rightProof.A_sw_tot) ? "-" : ConvertAreaValue(MeasureConverter, rightProof.A_sw_tot, true);
            row["D_Right"] = rightProof == null ? "-" :
                                                                    IsNotANumber(rightProof.D) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.D);
            row["F_yd_Right"] = rightProof == null ? "-" :
                                                                    IsNotANumber(rightProof.F_yd) ? "-" : ConvertStressValue(MeasureConverter, rightProof.F_yd, true);
            row["F_yk_Right"] = rightProof == null ? "-" :
                                                                    IsNotANumber(rightProof.F_yk) ? "-" : ConvertStressValue(MeasureConverter, rightProof.F_yk, true);
            row["Gamma_s_Right"] = rightProof == null ? "-" :
                                                                    IsNotANumber(rightProof.Gamma_s) ? "-" : ConvertNumberValue(MeasureConverter, rightProof.Gamma_s);
            row["N_Right"] = rightProof == null ? "-" :
                                                                    IsNotANumber(rightProof.N) ? "-" : ConvertNumberScaled(MeasureConverter, rightProof.N, 0);
            row["N_legs_Right"] = rightProof == null ? "-" :
                                                                    IsNotANumber(rightProof.N_legs) ? "-" : ConvertNumberScaled(MeasureConverter, rightProof.N_legs, 0);
            row["S_Right"] = rightProof == null ? "-" :
                                                                    IsNotANumber(rightProof.S) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.S);
            // Ved is reported as V_Ed or H_Ed depending on the load direction of the dowel
            row["V_Ed_Right"] = (rightProof == null || rightProof.Position.IsHorizontalLoadDowel) ? "-" :
                                                                    IsNotANumber(rightProof.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, rightProof.V_Ed, true);
            // H_Ed_Right is filled from rightProof.V_Ed only for a horizontal-load dowel. For a
            // vertical-load dowel the value goes to V_Ed_Right above instead.
            row["H_Ed_Right"] = (rightProof == null || !rightProof.Position.IsHorizontalLoadDowel) ? "-" :
                                                                    IsNotANumber(rightProof.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, rightProof.V_Ed, true);
            // A_sw_req is the last column written, and the method returns nothing. The caller sees
            // the result only through the row added to the table.
            row["A_sw_req_Right"] = rightProof == null ? "-" :
                                                                    IsNotANumber(rightProof.A_sw_req) ? "-" : ConvertAreaValue(MeasureConverter, rightProof.A_sw_req, true);
        }
    }
}
