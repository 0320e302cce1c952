/*
 * Writes one report row for a concrete strut end-of-wall proof, with the left and right sides of
 * one joint section side by side. PopulateProofRow appends a row and stores the identifiers. It
 * then writes each proof quantity for the left side and then for the right side. Every number is
 * turned into text by a converter helper that takes MeasureConverter, so the row holds formatted
 * display strings rather than raw doubles. A missing proof or a NaN quantity becomes the
 * placeholder "-".
 */
using System;
using System.Data;

namespace DowelProofReports
{
    using DevExpress.XtraReports.UI;
    using TelvoZo.Fensanor.Calculation;
    using TelvoZo.Fensanor.Entities;
    using System.Runtime.CompilerServices;

    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// Virtual and protected, so a derived report can replace how the row is filled; NoInlining
        /// keeps the JIT from inlining the call. Either proof may be null, and the row is still
        /// added in that case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void PopulateProofRow(System.Data.DataTable table, int positionId, int jointSectionId, TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof rightProof, TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof leftProof, string proofName, TelvoZo.Fensanor.Entities.DowelSystemType dowelSystemType)
        {
            DataRow row;
            // Rows.Add() with no values creates a row with column defaults and appends it at once.
            // Every later write therefore lands in a row that is already part of the table. Every
            // column named below must exist, because the DataRow indexer throws for an unknown
            // name.
            row = table.Rows.Add();

            row["ProofName"] = proofName;
            row["PositionId"] = positionId;
            row["JointSectionId"] = jointSectionId;
            // isVisible is only written when at least one side has a proof. With both null it
            // keeps the column's default value.
            if (leftProof != null || rightProof != null)
            {
                row["isVisible"] = true;
            }

            // The right proof is applied first and the left one after it. When both exist, the
            // left side's IsHorizontalLoadDowel is the value that remains.
            if (rightProof != null)
            {
                row["IsHorizontal"] = rightProof.Position.IsHorizontalLoadDowel;
            }
            if (leftProof != null)
            {
                row["IsHorizontal"] = leftProof.Position.IsHorizontalLoadDowel;
            }

            // Each cell follows the same rule: a null proof gives "-", a NaN quantity gives "-",
            // and anything else is passed through a converter. Forces use ConvertForceValue,
            // lengths ConvertShortLength2, stresses ConvertStressValue and plain factors
            // ConvertNumberValue. Because the cells receive strings, these columns must accept
            // string values.
            row["Action_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Action) ? "-" : ConvertForceValue(MeasureConverter, leftProof.Action, true));
            // A null proof is not shown as "-" here. It falls into the localized
            // "Report.ProofNotProvided" text, as does any ProofState other than Ok.
            row["ProofState_Left"] = leftProof != null && leftProof.ProofState == TelvoZo.Fensanor.Entities.ProofState.Ok ? (LocalizeText(Localizer, "Report.ProofProvided")) : (LocalizeText(Localizer, "Report.ProofNotProvided"));
            // Utilization is held as a percentage number and divided by 100 because the P0 format
            // multiplies by 100 again. For example, 85.4 becomes 0.854 and prints as about 85 %
            // (spacing depends on culture). This cell has no NaN check, unlike the others.
            row["Utilization_Left"] = leftProof != null ? (string.Format("{0:P0}", leftProof.Utilization / 100.0)) : "-";
            row["Resistance_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Resistance) ? "-" : ConvertForceValue(MeasureConverter, leftProof.Resistance, true));

            // The reinforcement-related lengths from here to C_nom go through ConvertShortLength2
            // with no extra flag. The force and stress converters are called with a trailing true.
            row["A_r_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.A_r) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.A_r));
            // The column is named A_rl_req, but its value comes from the proof's A_rl property.
            row["A_rl_req_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.A_rl) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.A_rl));
            row["Alpha_cc_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Alpha_cc) ? "-" : ConvertNumberValue(MeasureConverter, leftProof.Alpha_cc));
            row["Alpha_cw_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Alpha_cw) ? "-" : ConvertNumberValue(MeasureConverter, leftProof.Alpha_cw));
            row["B_w_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.B_w) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.B_w));

            row["C_nom_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.C_nom) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.C_nom));
            // F_cd, F_ck and F_yk are stresses, so they use ConvertStressValue rather than the
            // force or length converters.
            row["F_cd_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.F_cd) ? "-" : ConvertStressValue(MeasureConverter, leftProof.F_cd, true));
            row["F_ck_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.F_ck) ? "-" : ConvertStressValue(MeasureConverter, leftProof.F_ck, true));
            row["F_yk_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.F_yk) ? "-" : ConvertStressValue(MeasureConverter, leftProof.F_yk, true));
            // The partial factors Gamma_c and Gamma_s are dimensionless and go through
            // ConvertNumberValue, the same as the Alpha and Nu values.
            row["Gamma_c_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Gamma_c) ? "-" : ConvertNumberValue(MeasureConverter, leftProof.Gamma_c));
            row["Gamma_s_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Gamma_s) ? "-" : ConvertNumberValue(MeasureConverter, leftProof.Gamma_s));

            row["H_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.H) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.H));
            row["H_min_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.H_min) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.H_min));
            row["L_c_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.L_c) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.L_c));
            // N_tot and N_vert are formatted as plain numbers, not as forces or lengths.
            row["N_tot_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.N_tot) ? "-" : ConvertNumberValue(MeasureConverter, leftProof.N_tot));
            row["N_vert_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.N_vert) ? "-" : ConvertNumberValue(MeasureConverter, leftProof.N_vert));
            row["Nu_1_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Nu_1) ? "-" : ConvertNumberValue(MeasureConverter, leftProof.Nu_1));
            row["Nu_2_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Nu_2) ? "-" : ConvertNumberValue(MeasureConverter, leftProof.Nu_2));
            row["S_min_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.S_min) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.S_min));

            // V_Ed, V_Ed_tot and V_Rd_max are forces, converted the same way as Action and
            // Resistance above.
            row["V_Ed_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, leftProof.V_Ed, true));
            row["V_Ed_tot_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.V_Ed_tot) ? "-" : ConvertForceValue(MeasureConverter, leftProof.V_Ed_tot, true));
            row["V_Rd_max_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.V_Rd_max) ? "-" : ConvertForceValue(MeasureConverter, leftProof.V_Rd_max, true));
            // Column z is lower case while the property is Z. The column name has to match the
            // table schema exactly as written here.
            row["z_Left"] = leftProof == null ? "-" : (double.IsNaN(leftProof.Z) ? "-" : ConvertShortLength2(MeasureConverter, leftProof.Z));

            // The right side repeats the left side column for column, with the suffix _Right. Any
            // quantity added to one side needs the matching line on the other, or the report
            // layout will show a default or missing cell for it.
            row["Action_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Action) ? "-" : ConvertForceValue(MeasureConverter, rightProof.Action, true));
            // This uses the same localized pair as the left side, so a missing right proof also
            // reads as not provided rather than "-".
            row["ProofState_Right"] = rightProof != null && rightProof.ProofState == TelvoZo.Fensanor.Entities.ProofState.Ok ? (LocalizeText(Localizer, "Report.ProofProvided")) : (LocalizeText(Localizer, "Report.ProofNotProvided"));
            // This uses the same percentage scaling as the left side: a Utilization of 100 gives
            // 1.0 and prints as 100 %.
            row["Utilization_Right"] = rightProof != null ? (string.Format("{0:P0}", rightProof.Utilization / 100.0)) : "-";
            row["Resistance_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Resistance) ? "-" : ConvertForceValue(MeasureConverter, rightProof.Resistance, true));

            row["A_r_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.A_r) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.A_r));
            // As on the left, A_rl_req_Right takes the A_rl property.
            row["A_rl_req_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.A_rl) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.A_rl));
            row["Alpha_cc_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Alpha_cc) ? "-" : ConvertNumberValue(MeasureConverter, rightProof.Alpha_cc));
            row["Alpha_cw_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Alpha_cw) ? "-" : ConvertNumberValue(MeasureConverter, rightProof.Alpha_cw));
            row["B_w_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.B_w) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.B_w));

            row["C_nom_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.C_nom) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.C_nom));
            // The stresses use the stress converter here as well, matching the left-side cells.
            row["F_cd_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.F_cd) ? "-" : ConvertStressValue(MeasureConverter, rightProof.F_cd, true));
            row["F_ck_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.F_ck) ? "-" : ConvertStressValue(MeasureConverter, rightProof.F_ck, true));
            row["F_yk_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.F_yk) ? "-" : ConvertStressValue(MeasureConverter, rightProof.F_yk, true));
            row["Gamma_c_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Gamma_c) ? "-" : ConvertNumberValue(MeasureConverter, rightProof.Gamma_c));
            row["Gamma_s_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Gamma_s) ? "-" : ConvertNumberValue(MeasureConverter, rightProof.Gamma_s));

            row["H_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.H) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.H));
            row["H_min_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.H_min) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.H_min));
            row["L_c_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.L_c) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.L_c));
            // As on the left, N_tot and N_vert are formatted as plain numbers.
            row["N_tot_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.N_tot) ? "-" : ConvertNumberValue(MeasureConverter, rightProof.N_tot));
            row["N_vert_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.N_vert) ? "-" : ConvertNumberValue(MeasureConverter, rightProof.N_vert));
            row["Nu_1_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Nu_1) ? "-" : ConvertNumberValue(MeasureConverter, rightProof.Nu_1));
            row["Nu_2_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Nu_2) ? "-" : ConvertNumberValue(MeasureConverter, rightProof.Nu_2));
            row["S_min_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.S_min) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.S_min));

            // These are the right-side force cells, converted like the left-side ones.
            row["V_Ed_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, rightProof.V_Ed, true));
            row["V_Ed_tot_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.V_Ed_tot) ? "-" : ConvertForceValue(MeasureConverter, rightProof.V_Ed_tot, true));
            row["V_Rd_max_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.V_Rd_max) ? "-" : ConvertForceValue(MeasureConverter, rightProof.V_Rd_max, true));
            // This is the last right-side cell. No other step follows, and the row was added to
            // the table before any value was written.
            row["z_Right"] = rightProof == null ? "-" : (double.IsNaN(rightProof.Z) ? "-" : ConvertShortLength2(MeasureConverter, rightProof.Z));
        }
    }
}
