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
        /// Fills exactly one new row of dataTable and returns nothing. The table must already
        /// define every column name written below, or the indexer assignment throws. leftProof and
        /// rightProof are read independently, so passing one of them null still gives a full row
        /// with "-" on that side. dowelSystemType is accepted but not read in this body. Being
        /// virtual, it lets a derived builder replace the whole row layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddShearProofRows(
            DataTable dataTable,
            int positionId,
            int jointSectionId,
            EnConcreteShearReinfProof rightProof,
            EnConcreteShearReinfProof leftProof,
            string proofNameR,
            DowelSystemType dowelSystemType)
        {
            DataRow dataRow;

            // Rows.Add() with no values creates a row with column defaults and appends it to the
            // table right away. Every assignment below therefore edits a row that is already part
            // of the table. If a later assignment throws, the partly filled row stays in the
            // table.
            dataRow = dataTable.Rows.Add();

            dataRow["PositionId"] = positionId;

            dataRow["JointSectionId"] = jointSectionId;

            // The left proof takes priority for the horizontal-load flag, and the right proof is
            // only consulted when the left is null. The cast to object lets the bool and DBNull
            // branches share one conditional type, so the cell gets DBNull when both proofs are
            // missing.
            dataRow["IsHorizontal"] = leftProof != null
                ? leftProof.Position.IsHorizontalLoadDowel
                : rightProof != null ? rightProof.Position.IsHorizontalLoadDowel : (object)DBNull.Value;

            // The same proof name labels both sides of the row, whichever side is present.
            dataRow["ProofName"] = proofNameR;

            // isVisible is only assigned when at least one proof exists. With both proofs null the
            // cell keeps whatever default the column has, since no false is written.
            if (leftProof != null || rightProof != null)
            {
                dataRow["isVisible"] = true;
            }

            // Every numeric cell follows this pattern: a null proof gives "-", a NaN value also
            // gives "-", and otherwise the converter formats the value with units. A reader of the
            // finished table therefore cannot tell a missing proof from a NaN field.
            dataRow["Action_Left"] = leftProof != null
                ? double.IsNaN(leftProof.Action) ? "-"
                    : MeasureConverter.ConvertForce(leftProof.Action, true)
                : "-";

            // The "provided" text appears only when the proof exists and its state equals
            // ProofState.NotRelevant. A null proof, or any other state, yields the "not provided"
            // text, so this cell is never "-".
            dataRow["ProofState_Left"] = leftProof != null
                                         && leftProof.ProofState == ProofState.NotRelevant
                ? LocalizeText(Localizer, "Report.ProofProvided")
                : LocalizeText(Localizer, "Report.ProofNotProvided");

            // Utilization is divided by 100 because the P0 format multiplies by 100 and adds the
            // culture's percent sign, rounding to whole percent. For example, Utilization 87.6
            // gives 0.876 and displays as "88 %" or "88%", depending on culture. This cell has no
            // NaN check, unlike its neighbours.
            dataRow["Utilization_Left"] = leftProof != null ? $"{leftProof.Utilization / 100:P0}" : "-";

            // Resistance is a force, so it uses the same force converter and flag as Action, which
            // keeps both cells in matching units.
            dataRow["Resistance_Left"] = leftProof != null
                ? double.IsNaN(leftProof.Resistance) ? "-"
                    : MeasureConverter.ConvertForce(leftProof.Resistance, true)
                : "-";

            // Provided and required stirrup areas both use the area converter, so they can be
            // compared directly in the report.
            dataRow["A_sw_Left"] = leftProof != null
                ? double.IsNaN(leftProof.A_sw) ? "-"
                    : MeasureConverter.ConvertArea(leftProof.A_sw, true)
                : "-";

            dataRow["A_sw_req_Left"] = leftProof != null
                ? double.IsNaN(leftProof.A_sw_req) ? "-"
                    : MeasureConverter.ConvertArea(leftProof.A_sw_req, true)
                : "-";

            // The alpha factors, partial safety factors, n_q and the nu factors are formatted as
            // plain numbers, without a length or stress unit.
            dataRow["Alpha_cc_Left"] = leftProof != null
                ? double.IsNaN(leftProof.Alpha_cc) ? "-"
                    : MeasureConverter.ConvertNumber(leftProof.Alpha_cc)
                : "-";

            dataRow["Alpha_cw_Left"] = leftProof != null
                ? double.IsNaN(leftProof.Alpha_cw) ? "-"
                    : MeasureConverter.ConvertNumber(leftProof.Alpha_cw)
                : "-";

            dataRow["c_nom_Left"] = leftProof != null
                ? double.IsNaN(leftProof.C_nom) ? "-"
                    : MeasureConverter.ConvertNumber(leftProof.C_nom)
                : "-";

            dataRow["d_q_Left"] = leftProof != null
                ? double.IsNaN(leftProof.D_q) ? "-"
                    : MeasureConverter.ConvertShortLength(leftProof.D_q)
                : "-";

            dataRow["d_Left"] = leftProof != null
                ? double.IsNaN(leftProof.D) ? "-"
                    : MeasureConverter.ConvertShortLength(leftProof.D)
                : "-";

            dataRow["E_Left"] = leftProof != null
                ? double.IsNaN(leftProof.E) ? "-"
                    : MeasureConverter.ConvertShortLength(leftProof.E)
                : "-";

            // Design and characteristic strengths of concrete and steel all go through the stress
            // converter with the flag set, giving the four strength cells a common unit.
            dataRow["F_cd_Left"] = leftProof != null
                ? double.IsNaN(leftProof.F_cd) ? "-"
                    : MeasureConverter.ConvertStress(leftProof.F_cd, true)
                : "-";

            dataRow["F_ck_Left"] = leftProof != null
                ? double.IsNaN(leftProof.F_ck) ? "-"
                    : MeasureConverter.ConvertStress(leftProof.F_ck, true)
                : "-";

            dataRow["F_yd_Left"] = leftProof != null
                ? double.IsNaN(leftProof.F_yd) ? "-"
                    : MeasureConverter.ConvertStress(leftProof.F_yd, true)
                : "-";

            dataRow["F_yk_Left"] = leftProof != null
                ? double.IsNaN(leftProof.F_yk) ? "-"
                    : MeasureConverter.ConvertStress(leftProof.F_yk, true)
                : "-";

            dataRow["Gamma_c_Left"] = leftProof != null
                ? double.IsNaN(leftProof.Gamma_c) ? "-"
                    : MeasureConverter.ConvertNumber(leftProof.Gamma_c)
                : "-";

            dataRow["Gamma_s_Left"] = leftProof != null
                ? double.IsNaN(leftProof.Gamma_s) ? "-"
                    : MeasureConverter.ConvertNumber(leftProof.Gamma_s)
                : "-";

            dataRow["H_Left"] = leftProof != null
                ? double.IsNaN(leftProof.H) ? "-"
                    : MeasureConverter.ConvertShortLength(leftProof.H)
                : "-";

            dataRow["n_q_Left"] = leftProof != null
                ? double.IsNaN(leftProof.N_q) ? "-"
                    : MeasureConverter.ConvertNumber(leftProof.N_q)
                : "-";

            dataRow["Nu_1_Left"] = leftProof != null
                ? double.IsNaN(leftProof.Nu_1) ? "-"
                    : MeasureConverter.ConvertNumber(leftProof.Nu_1)
                : "-";

            dataRow["Nu_2_Left"] = leftProof != null
                ? double.IsNaN(leftProof.Nu_2) ? "-"
                    : MeasureConverter.ConvertNumber(leftProof.Nu_2)
                : "-";

            // Phi is the only angle in the row and uses the angle converter.
            dataRow["Phi_Left"] = leftProof != null
                ? double.IsNaN(leftProof.Phi) ? "-"
                    : MeasureConverter.ConvertAngle(leftProof.Phi, true)
                : "-";

            // Actual and maximum spacings in both directions use the same length converter, so
            // each pair displays in matching units.
            dataRow["S_l_Left"] = leftProof != null
                ? double.IsNaN(leftProof.S_l) ? "-"
                    : MeasureConverter.ConvertShortLength(leftProof.S_l)
                : "-";

            dataRow["S_L_max_Left"] = leftProof != null
                ? double.IsNaN(leftProof.S_l_max) ? "-"
                    : MeasureConverter.ConvertShortLength(leftProof.S_l_max)
                : "-";

            dataRow["S_t_Left"] = leftProof != null
                ? double.IsNaN(leftProof.S_t) ? "-"
                    : MeasureConverter.ConvertShortLength(leftProof.S_t)
                : "-";

            dataRow["S_t_max_Left"] = leftProof != null
                ? double.IsNaN(leftProof.S_t_max) ? "-"
                    : MeasureConverter.ConvertShortLength(leftProof.S_t_max)
                : "-";

            // The acting shear force and the three resistance values share the force converter,
            // keeping their units aligned with Action and Resistance above.
            dataRow["V_Ed_Left"] = leftProof != null
                ? double.IsNaN(leftProof.V_Ed) ? "-"
                    : MeasureConverter.ConvertForce(leftProof.V_Ed, true)
                : "-";

            dataRow["V_Rd_c_Left"] = leftProof != null
                ? double.IsNaN(leftProof.V_Rd_c) ? "-"
                    : MeasureConverter.ConvertForce(leftProof.V_Rd_c, true)
                : "-";

            dataRow["V_Rd_s_Left"] = leftProof != null
                ? double.IsNaN(leftProof.V_Rd_s) ? "-"
                    : MeasureConverter.ConvertForce(leftProof.V_Rd_s, true)
                : "-";

            dataRow["V_Rd_max_Left"] = leftProof != null
                ? double.IsNaN(leftProof.V_Rd_max) ? "-"
                    : MeasureConverter.ConvertForce(leftProof.V_Rd_max, true)
                : "-";

            dataRow["z_Left"] = leftProof != null
                ? double.IsNaN(leftProof.Z) ? "-"
                    : MeasureConverter.ConvertShortLength(leftProof.Z)
                : "-";

            // Besides filling this cell, left C_vi is checked again at the end of the method to
            // choose which formulas the row carries.
            dataRow["c_VI_Left"] = leftProof != null
                ? double.IsNaN(leftProof.C_vi) ? "-"
                    : MeasureConverter.ConvertShortLength(leftProof.C_vi)
                : "-";

            // The right-hand block repeats the left-hand one field by field, with the same
            // converters, flags and "-" fallbacks. A change to one side's formatting has to be
            // made on the other side too, or the two columns of the report will differ.
            dataRow["Action_Right"] = rightProof != null
                ? double.IsNaN(rightProof.Action) ? "-"
                    : MeasureConverter.ConvertForce(rightProof.Action, true)
                : "-";

            // Same state mapping as the left side: only a non-null proof in state NotRelevant
            // gives the "provided" text.
            dataRow["ProofState_Right"] = rightProof != null
                                          && rightProof.ProofState == ProofState.NotRelevant
                ? LocalizeText(Localizer, "Report.ProofProvided")
                : LocalizeText(Localizer, "Report.ProofNotProvided");

            // Same percent scaling as on the left: Utilization 120 becomes 1.2 and displays as
            // about "120 %".
            dataRow["Utilization_Right"] = rightProof != null ? $"{rightProof.Utilization / 100:P0}" : "-";

            dataRow["Resistance_Right"] = rightProof != null
                ? double.IsNaN(rightProof.Resistance) ? "-"
                    : MeasureConverter.ConvertForce(rightProof.Resistance, true)
                : "-";

            dataRow["A_sw_Right"] = rightProof != null
                ? double.IsNaN(rightProof.A_sw) ? "-"
                    : MeasureConverter.ConvertArea(rightProof.A_sw, true)
                : "-";

            dataRow["A_sw_req_Right"] = rightProof != null
                ? double.IsNaN(rightProof.A_sw_req) ? "-"
                    : MeasureConverter.ConvertArea(rightProof.A_sw_req, true)
                : "-";

            dataRow["Alpha_cc_Right"] = rightProof != null
                ? double.IsNaN(rightProof.Alpha_cc) ? "-"
                    : MeasureConverter.ConvertNumber(rightProof.Alpha_cc)
                : "-";

            dataRow["Alpha_cw_Right"] = rightProof != null
                ? double.IsNaN(rightProof.Alpha_cw) ? "-"
                    : MeasureConverter.ConvertNumber(rightProof.Alpha_cw)
                : "-";

            dataRow["c_nom_Right"] = rightProof != null
                ? double.IsNaN(rightProof.C_nom) ? "-"
                    : MeasureConverter.ConvertNumber(rightProof.C_nom)
                : "-";

            dataRow["d_q_Right"] = rightProof != null
                ? double.IsNaN(rightProof.D_q) ? "-"
                    : MeasureConverter.ConvertShortLength(rightProof.D_q)
                : "-";

            dataRow["d_Right"] = rightProof != null
                ? double.IsNaN(rightProof.D) ? "-"
                    : MeasureConverter.ConvertShortLength(rightProof.D)
                : "-";

            dataRow["E_Right"] = rightProof != null
                ? double.IsNaN(rightProof.E) ? "-"
                    : MeasureConverter.ConvertShortLength(rightProof.E)
                : "-";

            dataRow["F_cd_Right"] = rightProof != null
                ? double.IsNaN(rightProof.F_cd) ? "-"
                    : MeasureConverter.ConvertStress(rightProof.F_cd, true)
                : "-";

            dataRow["F_ck_Right"] = rightProof != null
                ? double.IsNaN(rightProof.F_ck) ? "-"
                    : MeasureConverter.ConvertStress(rightProof.F_ck, true)
                : "-";

            dataRow["F_yd_Right"] = rightProof != null
                ? double.IsNaN(rightProof.F_yd) ? "-"
                    : MeasureConverter.ConvertStress(rightProof.F_yd, true)
                : "-";

            dataRow["F_yk_Right"] = rightProof != null
                ? double.IsNaN(rightProof.F_yk) ? "-"
                    : MeasureConverter.ConvertStress(rightProof.F_yk, true)
                : "-";

            dataRow["Gamma_c_Right"] = rightProof != null
                ? double.IsNaN(rightProof.Gamma_c) ? "-"
                    : MeasureConverter.ConvertNumber(rightProof.Gamma_c)
                : "-";

            dataRow["Gamma_s_Right"] = rightProof != null
                ? double.IsNaN(rightProof.Gamma_s) ? "-"
                    : MeasureConverter.ConvertNumber(rightProof.Gamma_s)
                : "-";

            dataRow["H_Right"] = rightProof != null
                ? double.IsNaN(rightProof.H) ? "-"
                    : MeasureConverter.ConvertShortLength(rightProof.H)
                : "-";

            dataRow["n_q_Right"] = rightProof != null
                ? double.IsNaN(rightProof.N_q) ? "-"
                    : MeasureConverter.ConvertNumber(rightProof.N_q)
                : "-";

            dataRow["Nu_1_Right"] = rightProof != null
                ? double.IsNaN(rightProof.Nu_1) ? "-"
                    : MeasureConverter.ConvertNumber(rightProof.Nu_1)
                : "-";

            dataRow["Nu_2_Right"] = rightProof != null
                ? double.IsNaN(rightProof.Nu_2) ? "-"
                    : MeasureConverter.ConvertNumber(rightProof.Nu_2)
                : "-";

            dataRow["Phi_Right"] = rightProof != null
                ? double.IsNaN(rightProof.Phi) ? "-"
                    : MeasureConverter.ConvertAngle(rightProof.Phi, true)
                : "-";

            dataRow["S_l_Right"] = rightProof != null
                ? double.IsNaN(rightProof.S_l) ? "-"
                    : MeasureConverter.ConvertShortLength(rightProof.S_l)
                : "-";

            dataRow["S_L_max_Right"] = rightProof != null
                ? double.IsNaN(rightProof.S_l_max) ? "-"
                    : MeasureConverter.ConvertShortLength(rightProof.S_l_max)
                : "-";

            dataRow["S_t_Right"] = rightProof != null
                ? double.IsNaN(rightProof.S_t) ? "-"
                    : MeasureConverter.ConvertShortLength(rightProof.S_t)
                : "-";

            dataRow["S_t_max_Right"] = rightProof != null
                ? double.IsNaN(rightProof.S_t_max) ? "-"
                    : MeasureConverter.ConvertShortLength(rightProof.S_t_max)
                : "-";

            dataRow["V_Ed_Right"] = rightProof != null
                ? double.IsNaN(rightProof.V_Ed) ? "-"
                    : MeasureConverter.ConvertForce(rightProof.V_Ed, true)
                : "-";

            dataRow["V_Rd_c_Right"] = rightProof != null
                ? double.IsNaN(rightProof.V_Rd_c) ? "-"
                    : MeasureConverter.ConvertForce(rightProof.V_Rd_c, true)
                : "-";

            dataRow["V_Rd_s_Right"] = rightProof != null
                ? double.IsNaN(rightProof.V_Rd_s) ? "-"
                    : MeasureConverter.ConvertForce(rightProof.V_Rd_s, true)
                : "-";

            dataRow["V_Rd_max_Right"] = rightProof != null
                ? double.IsNaN(rightProof.V_Rd_max) ? "-"
                    : MeasureConverter.ConvertForce(rightProof.V_Rd_max, true)
                : "-";

            dataRow["z_Right"] = rightProof != null
                ? double.IsNaN(rightProof.Z) ? "-"
                    : MeasureConverter.ConvertShortLength(rightProof.Z)
                : "-";

            // Right C_vi, like the left one, also feeds the formula choice below.
            dataRow["c_VI_Right"] = rightProof != null
                ? double.IsNaN(rightProof.C_vi) ? "-"
                    : MeasureConverter.ConvertShortLength(rightProof.C_vi)
                : "-";

            if ((leftProof != null && !double.IsNaN(leftProof.C_vi))
                || (rightProof != null && !double.IsNaN(rightProof.C_vi)))
            {
                // These strings are TeX-style markup. The doubled backslash in the C# literal
                // yields one backslash, so the text reaches the row as \cdot{}. The z formula here
                // bounds z by three expressions in d and c_V,I.
                dataRow["Formula_z"] = "z = min(0.9 \\cdot{} d, d - 2 \\cdot{} c_{ V,I}, d - c_{ V,I} - 30)";
                dataRow["Formula_c_vi"] = "c_{V,I} = c_{nom} + d_{q}";
                dataRow["is_c_VI"] = true;
            }
            else
            {
                dataRow["Formula_z"] = "z = 0.9 \\cdot{} d";
                dataRow["Formula_c_vi"] = string.Empty;
                dataRow["is_c_VI"] = false;
            }
        }
    }
}
