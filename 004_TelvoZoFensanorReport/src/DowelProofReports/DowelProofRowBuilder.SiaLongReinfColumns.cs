/*
 * Adds one report row per call that sets a left and a right longitudinal reinforcement proof side
 * by side in a DataTable. Each numeric proof value passes through a local formatter that writes
 * "-" for a missing or NaN value and otherwise hands the value to a converter from the base class,
 * which uses the shared MeasureConverter. Either side may be null, and that side then shows dashes
 * and the "not provided" state. The table must already define every column named here, because the
 * name indexer of a DataRow throws ArgumentException for an unknown column.
 */
using System;
using System.Data;
using TelvoZo.Fensanor.Entities;
using ReportingCore;

namespace DowelProofReports;

internal partial class DowelProofRowBuilder : ProjectReportBase
{
    #region Methods

    protected virtual void FillProofColumns(DataTable table, int positionId, int jointSectionId, SiaConcreteLongReinfProof rightProof, SiaConcreteLongReinfProof leftProof, string proofName, DowelSystemType dst)
    {
        // Returns object so that one column can hold either the "-" string or whatever the
        // converter yields. For example, null and double.NaN both become "-", while 12.5 becomes
        // convert(12.5).
        object FormatValue(double? value, Func<double, object> convert)
        {
            return value == null || double.IsNaN(value.Value) ? "-" : convert(value.Value);
        }

        // Calling Rows.Add with no values creates a row with the column defaults and appends it at
        // once, so the row is already in the table while the fields below are set.
        DataRow dataRow = table.Rows.Add();
        // The flag is set only when at least one side exists. If both are null, the column keeps
        // whatever default the table gives new rows.
        if (leftProof != null || rightProof != null)
        {
            dataRow["isVisible"] = true;
        }
        dataRow["PositionId"] = positionId;
        dataRow["JointSectionId"] = jointSectionId;
        // Reads the orientation from the left proof and falls back to the right one. When both are
        // null it stores DBNull, because a DataRow cannot hold a C# null. The cast to object lets
        // the nullable flag and DBNull meet in one ?? expression.
        dataRow["IsHorizontal"] = (leftProof ?? rightProof)?.Position.IsHorizontalLoadDowel ?? (object)DBNull.Value;
        dataRow["ProofName"] = proofName;

        // Every left field reads through leftProof?., so a null left proof turns each numeric cell
        // into "-" and throws no exception.
        dataRow["Action_Left"] = FormatValue(leftProof?.Action, value => ConvertForceValue(MeasureConverter, value, true));
        // The "not provided" text covers two cases: a missing side, and any state other than Ok.
        dataRow["ProofState_Left"] = leftProof != null && leftProof.ProofState == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
        // Utilization is treated as a percentage. It is divided by 100 because the P0 format
        // multiplies by 100 again and rounds to whole percent, so 87.4 becomes 0.874 and prints as
        // about "87 %" in the current culture. This cell bypasses FormatValue, so "-" appears here
        // only when the proof is null.
        dataRow["Utilization_Left"] = leftProof != null ? $"{leftProof.Utilization / 100d:P0}" : "-";
        dataRow["Resistance_Left"] = FormatValue(leftProof?.Resistance, value => ConvertForceValue(MeasureConverter, value, true));
        dataRow["A_cx_Left"] = FormatValue(leftProof?.A_cx, value => ConvertAreaValue(MeasureConverter, value, true));
        dataRow["A_slx_Left"] = FormatValue(leftProof?.A_slx, value => ConvertAreaValue(MeasureConverter, value, true));
        dataRow["B_w_Left"] = FormatValue(leftProof?.B_w, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["B_x_Left"] = FormatValue(leftProof?.B_x, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["C_nom_Left"] = FormatValue(leftProof?.C_nom, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["D_Left"] = FormatValue(leftProof?.D, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["D_l_Left"] = FormatValue(leftProof?.D_l, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["D_s_Left"] = FormatValue(leftProof?.D_s, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["E_Left"] = FormatValue(leftProof?.E, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["F_ck_Left"] = FormatValue(leftProof?.F_ck, value => ConvertStressValue(MeasureConverter, value, true));
        dataRow["F_sd_Left"] = FormatValue(leftProof?.F_sd, value => ConvertStressValue(MeasureConverter, value, true));
        dataRow["F_sk_Left"] = FormatValue(leftProof?.F_sk, value => ConvertStressValue(MeasureConverter, value, true));
        dataRow["Gamma_s_Left"] = FormatValue(leftProof?.Gamma_s, value => ConvertNumberValue(MeasureConverter, value));
        dataRow["Gamma_c_Left"] = FormatValue(leftProof?.Gamma_c, value => ConvertNumberValue(MeasureConverter, value));
        dataRow["H_Left"] = FormatValue(leftProof?.H, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["L_c_Left"] = FormatValue(leftProof?.L_c, value => ConvertShortLength2(MeasureConverter, value));
        // Three column names differ from the properties that feed them. M_Rd takes M_Rd_line, and
        // Nu_Ed and Nu_Rd take the per-length shear values V_Ed_line and V_Rd_line. These use the
        // per-length conversions rather than ConvertForceValue.
        dataRow["M_Rd_Left"] = FormatValue(leftProof?.M_Rd_line, value => ApplyMomentPerLengthConversion(MeasureConverter, value, true));
        dataRow["Nu_Ed_Left"] = FormatValue(leftProof?.V_Ed_line, value => ApplyForcePerLengthConversion(MeasureConverter, value, true));
        dataRow["N_l_Left"] = FormatValue(leftProof?.N_l, value => ConvertNumberScaled(MeasureConverter, value, 0));
        dataRow["Nu_Rd_Left"] = FormatValue(leftProof?.V_Rd_line, value => ApplyForcePerLengthConversion(MeasureConverter, value, true));
        dataRow["Rho_x_Left"] = FormatValue(leftProof?.Rho_x, value => ConvertNumberScaled(MeasureConverter, value, 4));
        // The column name Tau_cd_c does not match the property Tau_cd that fills it.
        dataRow["Tau_cd_c_Left"] = FormatValue(leftProof?.Tau_cd, value => ConvertStressValue(MeasureConverter, value, true));
        dataRow["V_Ed_Left"] = FormatValue(leftProof?.V_Ed, value => ConvertForceValue(MeasureConverter, value, true));
        dataRow["V_Rd_Left"] = FormatValue(leftProof?.V_Rd, value => ConvertForceValue(MeasureConverter, value, true));
        dataRow["Z_Left"] = FormatValue(leftProof?.Z, value => ConvertShortLength2(MeasureConverter, value));

        // The right block repeats the left one with the same columns and converters, differing
        // only in the suffix. When a column is added or changed, both blocks must be edited
        // together so that the two sides stay in step.
        dataRow["Action_Right"] = FormatValue(rightProof?.Action, value => ConvertForceValue(MeasureConverter, value, true));
        dataRow["ProofState_Right"] = rightProof != null && rightProof.ProofState == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
        dataRow["Utilization_Right"] = rightProof != null ? $"{rightProof.Utilization / 100d:P0}" : "-";
        dataRow["Resistance_Right"] = FormatValue(rightProof?.Resistance, value => ConvertForceValue(MeasureConverter, value, true));
        dataRow["A_cx_Right"] = FormatValue(rightProof?.A_cx, value => ConvertAreaValue(MeasureConverter, value, true));
        dataRow["A_slx_Right"] = FormatValue(rightProof?.A_slx, value => ConvertAreaValue(MeasureConverter, value, true));
        dataRow["B_w_Right"] = FormatValue(rightProof?.B_w, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["B_x_Right"] = FormatValue(rightProof?.B_x, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["C_nom_Right"] = FormatValue(rightProof?.C_nom, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["D_Right"] = FormatValue(rightProof?.D, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["D_l_Right"] = FormatValue(rightProof?.D_l, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["D_s_Right"] = FormatValue(rightProof?.D_s, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["E_Right"] = FormatValue(rightProof?.E, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["F_ck_Right"] = FormatValue(rightProof?.F_ck, value => ConvertStressValue(MeasureConverter, value, true));
        dataRow["F_sd_Right"] = FormatValue(rightProof?.F_sd, value => ConvertStressValue(MeasureConverter, value, true));
        dataRow["F_sk_Right"] = FormatValue(rightProof?.F_sk, value => ConvertStressValue(MeasureConverter, value, true));
        dataRow["Gamma_s_Right"] = FormatValue(rightProof?.Gamma_s, value => ConvertNumberValue(MeasureConverter, value));
        dataRow["Gamma_c_Right"] = FormatValue(rightProof?.Gamma_c, value => ConvertNumberValue(MeasureConverter, value));
        dataRow["H_Right"] = FormatValue(rightProof?.H, value => ConvertShortLength2(MeasureConverter, value));
        dataRow["L_c_Right"] = FormatValue(rightProof?.L_c, value => ConvertShortLength2(MeasureConverter, value));
        // As on the left, these per-length values go to columns whose names differ from the
        // properties.
        dataRow["M_Rd_Right"] = FormatValue(rightProof?.M_Rd_line, value => ApplyMomentPerLengthConversion(MeasureConverter, value, true));
        dataRow["Nu_Ed_Right"] = FormatValue(rightProof?.V_Ed_line, value => ApplyForcePerLengthConversion(MeasureConverter, value, true));
        dataRow["N_l_Right"] = FormatValue(rightProof?.N_l, value => ConvertNumberScaled(MeasureConverter, value, 0));
        dataRow["Nu_Rd_Right"] = FormatValue(rightProof?.V_Rd_line, value => ApplyForcePerLengthConversion(MeasureConverter, value, true));
        dataRow["Rho_x_Right"] = FormatValue(rightProof?.Rho_x, value => ConvertNumberScaled(MeasureConverter, value, 4));
        dataRow["Tau_cd_c_Right"] = FormatValue(rightProof?.Tau_cd, value => ConvertStressValue(MeasureConverter, value, true));
        dataRow["V_Ed_Right"] = FormatValue(rightProof?.V_Ed, value => ConvertForceValue(MeasureConverter, value, true));
        dataRow["V_Rd_Right"] = FormatValue(rightProof?.V_Rd, value => ConvertForceValue(MeasureConverter, value, true));
        dataRow["Z_Right"] = FormatValue(rightProof?.Z, value => ConvertShortLength2(MeasureConverter, value));
    }

    #endregion Methods
}
