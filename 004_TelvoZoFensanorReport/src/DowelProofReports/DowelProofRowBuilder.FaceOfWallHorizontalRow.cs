/*
 * Fills one report row that sets a pair of face-of-wall proofs, one per side, next to each other.
 * The row goes into a caller-supplied DataTable. The method adds the row first and then writes
 * every column. Each numeric value of a side becomes either a unit-converted string or "-". The
 * left block and the right block run the same steps on leftProof and rightProof. Any column added,
 * renamed or reformatted on one side has to be mirrored on the other, or the two halves of the
 * report stop lining up.
 */
namespace DowelProofReports {
    using ReportingCore;
    using TelvoZo.Fensanor.Entities;
    using System;
    using System.Data;
    using DevExpress.XtraReports.UI;
    
    
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// Writes one row per call, and either proof may be null. A null side is written out as "-"
        /// text rather than left empty, except its ProofState cell, which carries the localized
        /// "not provided" text. The method is protected and virtual, so a derived builder can
        /// replace the whole row layout. NoInlining keeps it as its own JIT-compiled method with
        /// its own stack frame. The table must already define every column name used below, because
        /// indexing a DataRow by an unknown name throws before the row is complete.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void FillFaceOfWallHorizontalRow(DataTable table, int positionId, int jointSectionId, FaceOfWallProof rightProof, FaceOfWallProof leftProof, string proofName, DowelSystemType dowelSystemType)
        {
            // Rows.Add() with no arguments appends the row at once, filled with the table's column
            // defaults, and every later assignment edits a row that is already in the table. If
            // any conversion or column lookup below throws, the table keeps a partly filled row.
            // Callers that catch the exception see that row too.
            DataRow row = table.Rows.Add();
            row["PositionId"] = positionId;
            row["JointSectionId"] = jointSectionId;
            // The horizontal flag is read from the left proof's position when a left proof exists.
            // Otherwise it is read from the right proof's position. The right side is used
            // whenever left is null, even when right is null as well, so both proofs being null
            // still reaches ReadProofPosition with a null argument.
            row["IsHorizontal"] = ((leftProof != null) 
                        ? ReadElementHorizontalLoadDowel(ReadProofPosition(leftProof))
                        : ReadElementHorizontalLoadDowel(ReadProofPosition(rightProof)));
            row["ProofName"] = proofName;
            // isVisible is set only in the positive case. When both proofs are null, nothing is
            // written here, and the cell keeps the table's default for that column. The report
            // therefore depends on that default to hide rows with no proofs.
            if ((leftProof != null) 
                        || (rightProof != null))
            {
                row["isVisible"] = true;
            }
            // The proof type is written through the enum's ToString(), so the cell shows the
            // member name rather than localized text. Renaming an enum member changes the text in
            // the report.
            row["FaceOfWallType_Left"] = ((leftProof == null) 
                        ? "-"
                        : leftProof.ProofType.ToString());
            // Each numeric cell uses the same two-step guard: a missing proof gives "-", and a
            // present proof whose value IsNotANumber flags also gives "-". Only values that pass
            // both checks reach the converter. Action goes through ConvertForceValue with the flag
            // true, like every other force-typed cell below.
            row["Action_Left"] = ((leftProof == null) 
                        ? "-"
                        : (IsNotANumber(leftProof.Action) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, leftProof.Action, true)));
            // A null proof and a proof whose state is anything other than ProofState.Ok both
            // produce the "not provided" text. This cell therefore never shows "-", and a missing
            // side reads as a failed proof. The two resource keys are looked up through Localizer
            // each time a row is built.
            row["ProofState_Left"] = ((leftProof != null) 
                        && (leftProof.ProofState == ProofState.Ok)
                        ? LocalizeText(Localizer, "Report.ProofProvided")
                        : LocalizeText(Localizer, "Report.ProofNotProvided"));
            // Utilization is divided by 100 because the "P0" format multiplies by 100 again and
            // rounds to whole percent. For example, 87.4 becomes 0.874, which formats as about "87
            // %" in the current culture's percent style. Unlike the other numeric cells, this
            // value is not passed through IsNotANumber. A present proof always has its value
            // formatted directly.
            row["Utilization_Left"] = ((leftProof != null) 
                        ? String.Format("{0:P0}", (leftProof.Utilization / 100d))
                        : "-");
            // Resistance uses the same force conversion as Action, so the two cells display in
            // matching units and can be read against each other.
            row["Resistance_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Resistance) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, leftProof.Resistance, true))
                        : "-");
            // The column is named A_s_H_req but reads the proof's A_s_req property, and A_s_H does
            // the same for A_s. Both go through ConvertAreaValue with the flag true. Keep this
            // mismatch between column names and property names when renaming either one.
            row["A_s_H_req_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.A_s_req) 
                            ? "-"
                            : ConvertAreaValue(MeasureConverter, leftProof.A_s_req, true))
                        : "-");
            row["A_s_H_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.A_s) 
                            ? "-"
                            : ConvertAreaValue(MeasureConverter, leftProof.A_s, true))
                        : "-");
            // The alpha factors and the other dimensionless entries use ConvertNumberValue, which
            // takes no extra flag, unlike the force, area and stress converters.
            row["Alpha_cc_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Alpha_cc) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, leftProof.Alpha_cc))
                        : "-");
            row["Alpha_cw_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Alpha_cw) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, leftProof.Alpha_cw))
                        : "-");
            row["Alpha_r_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Alpha_r) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, leftProof.Alpha_r))
                        : "-");
            row["Alpha_rl_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Alpha_rl) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, leftProof.Alpha_rl))
                        : "-");
            // B_w is the first of the entries that go through ConvertShortLength2. The same call
            // is used later for D_re_h, D_re_v, E, T, T_s, Z, S_re and H.
            row["B_w_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.B_w) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, leftProof.B_w))
                        : "-");
            row["Beta_1_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Beta_1) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, leftProof.Beta_1))
                        : "-");
            row["Beta_2_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Beta_2) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, leftProof.Beta_2))
                        : "-");
            // C_nom is formatted with ConvertNumberValue, not with ConvertShortLength2 like B_w or
            // D_re_h. Changing it here alone makes the left and right columns differ.
            row["C_nom_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.C_nom) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, leftProof.C_nom))
                        : "-");
            row["D_re_h_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.D_re_h) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, leftProof.D_re_h))
                        : "-");
            row["D_re_v_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.D_re_v) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, leftProof.D_re_v))
                        : "-");
            row["E_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.E) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, leftProof.E))
                        : "-");
            // The four F_* values are formatted with ConvertStressValue and the flag true. They
            // are the only cells in the row that use the stress converter.
            row["F_cd_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.F_cd) 
                            ? "-"
                            : ConvertStressValue(MeasureConverter, leftProof.F_cd, true))
                        : "-");
            row["F_ck_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.F_ck) 
                            ? "-"
                            : ConvertStressValue(MeasureConverter, leftProof.F_ck, true))
                        : "-");
            row["F_yd_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.F_yd) 
                            ? "-"
                            : ConvertStressValue(MeasureConverter, leftProof.F_yd, true))
                        : "-");
            row["F_yk_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.F_yk) 
                            ? "-"
                            : ConvertStressValue(MeasureConverter, leftProof.F_yk, true))
                        : "-");
            row["Gamma_c_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Gamma_c) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, leftProof.Gamma_c))
                        : "-");
            row["Gamma_s_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Gamma_s) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, leftProof.Gamma_s))
                        : "-");
            row["T_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.T) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, leftProof.T))
                        : "-");
            // The T_sh column is filled from the proof's T_s property. The column name and the
            // property name differ, the same as with the A_s columns above.
            row["T_sh_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.T_s) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, leftProof.T_s))
                        : "-");
            row["V_Ed_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.V_Ed) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, leftProof.V_Ed, true))
                        : "-");
            row["V_Rd_c_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.V_Rd_c) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, leftProof.V_Rd_c, true))
                        : "-");
            row["Z_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Z) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, leftProof.Z))
                        : "-");
            // Z_1d, Z_2d, Z_ld and Z_rd are forces and use ConvertForceValue. The plain Z above
            // goes through the short-length converter instead, so the two kinds of Z cell follow
            // different unit settings.
            row["Z_1d_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Z_1d) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, leftProof.Z_1d, true))
                        : "-");
            row["Z_2d_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Z_2d) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, leftProof.Z_2d, true))
                        : "-");
            row["Z_ld_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Z_ld) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, leftProof.Z_ld, true))
                        : "-");
            row["Z_rd_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Z_rd) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, leftProof.Z_rd, true))
                        : "-");
            row["S_re_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.S_re) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, leftProof.S_re))
                        : "-");
            // N_h is the only value passed to ConvertNumberScaled, and it is called with a third
            // argument of 0. The other dimensionless cells use ConvertNumberValue.
            row["N_h_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.N_h) 
                            ? "-"
                            : ConvertNumberScaled(MeasureConverter, leftProof.N_h, 0))
                        : "-");
            row["Nu_1_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Nu_1) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, leftProof.Nu_1))
                        : "-");
            row["Nu_2_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.Nu_2) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, leftProof.Nu_2))
                        : "-");
            row["H_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.H) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, leftProof.H))
                        : "-");
            // V_Ed_c ends the left block. Any column added after it has to be added at the
            // matching place in the right block below as well.
            row["V_Ed_c_Left"] = ((leftProof != null) 
                        ? (IsNotANumber(leftProof.V_Ed_c) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, leftProof.V_Ed_c, true))
                        : "-");
            // The right block repeats the left block column for column, with the suffix _Right and
            // rightProof as the source. The same null checks, IsNotANumber guards and converter
            // choices apply, so a missing right proof fills this half with "-" no matter what the
            // left proof holds.
            row["FaceOfWallType_Right"] = ((rightProof == null) 
                        ? "-"
                        : rightProof.ProofType.ToString());
            row["Action_Right"] = ((rightProof == null) 
                        ? "-"
                        : (IsNotANumber(rightProof.Action) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, rightProof.Action, true)));
            // This mirrors the left state cell. A null right proof shows the localized "not
            // provided" text, not "-".
            row["ProofState_Right"] = ((rightProof != null) 
                        && (rightProof.ProofState == ProofState.Ok)
                        ? LocalizeText(Localizer, "Report.ProofProvided")
                        : LocalizeText(Localizer, "Report.ProofNotProvided"));
            // The same scaling applies here: the value is divided by 100 and formatted with "P0".
            // There is no IsNotANumber guard once the right proof exists.
            row["Utilization_Right"] = ((rightProof != null) 
                        ? String.Format("{0:P0}", (rightProof.Utilization / 100d))
                        : "-");
            row["Resistance_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Resistance) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, rightProof.Resistance, true))
                        : "-");
            row["A_s_H_req_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.A_s_req) 
                            ? "-"
                            : ConvertAreaValue(MeasureConverter, rightProof.A_s_req, true))
                        : "-");
            row["A_s_H_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.A_s) 
                            ? "-"
                            : ConvertAreaValue(MeasureConverter, rightProof.A_s, true))
                        : "-");
            row["Alpha_cc_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Alpha_cc) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, rightProof.Alpha_cc))
                        : "-");
            row["Alpha_cw_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Alpha_cw) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, rightProof.Alpha_cw))
                        : "-");
            row["Alpha_r_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Alpha_r) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, rightProof.Alpha_r))
                        : "-");
            row["Alpha_rl_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Alpha_rl) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, rightProof.Alpha_rl))
                        : "-");
            row["B_w_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.B_w) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, rightProof.B_w))
                        : "-");
            row["Beta_1_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Beta_1) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, rightProof.Beta_1))
                        : "-");
            row["Beta_2_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Beta_2) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, rightProof.Beta_2))
                        : "-");
            row["C_nom_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.C_nom) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, rightProof.C_nom))
                        : "-");
            row["D_re_h_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.D_re_h) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, rightProof.D_re_h))
                        : "-");
            row["D_re_v_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.D_re_v) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, rightProof.D_re_v))
                        : "-");
            row["E_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.E) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, rightProof.E))
                        : "-");
            row["F_cd_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.F_cd) 
                            ? "-"
                            : ConvertStressValue(MeasureConverter, rightProof.F_cd, true))
                        : "-");
            row["F_ck_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.F_ck) 
                            ? "-"
                            : ConvertStressValue(MeasureConverter, rightProof.F_ck, true))
                        : "-");
            row["F_yd_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.F_yd) 
                            ? "-"
                            : ConvertStressValue(MeasureConverter, rightProof.F_yd, true))
                        : "-");
            row["F_yk_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.F_yk) 
                            ? "-"
                            : ConvertStressValue(MeasureConverter, rightProof.F_yk, true))
                        : "-");
            row["Gamma_c_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Gamma_c) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, rightProof.Gamma_c))
                        : "-");
            row["Gamma_s_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Gamma_s) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, rightProof.Gamma_s))
                        : "-");
            row["T_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.T) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, rightProof.T))
                        : "-");
            // The right side follows the same mapping, with the T_sh column read from T_s.
            row["T_sh_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.T_s) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, rightProof.T_s))
                        : "-");
            row["V_Ed_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.V_Ed) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, rightProof.V_Ed, true))
                        : "-");
            row["V_Rd_c_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.V_Rd_c) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, rightProof.V_Rd_c, true))
                        : "-");
            row["Z_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Z) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, rightProof.Z))
                        : "-");
            row["Z_1d_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Z_1d) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, rightProof.Z_1d, true))
                        : "-");
            row["Z_2d_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Z_2d) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, rightProof.Z_2d, true))
                        : "-");
            row["Z_ld_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Z_ld) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, rightProof.Z_ld, true))
                        : "-");
            row["Z_rd_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Z_rd) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, rightProof.Z_rd, true))
                        : "-");
            row["S_re_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.S_re) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, rightProof.S_re))
                        : "-");
            // The right side also calls ConvertNumberScaled with a third argument of 0, matching
            // the left N_h cell.
            row["N_h_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.N_h) 
                            ? "-"
                            : ConvertNumberScaled(MeasureConverter, rightProof.N_h, 0))
                        : "-");
            row["Nu_1_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Nu_1) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, rightProof.Nu_1))
                        : "-");
            row["Nu_2_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.Nu_2) 
                            ? "-"
                            : ConvertNumberValue(MeasureConverter, rightProof.Nu_2))
                        : "-");
            row["H_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.H) 
                            ? "-"
                            : ConvertShortLength2(MeasureConverter, rightProof.H))
                        : "-");
            // This is the last column of the row. Nothing is done after it, so the row stays in
            // the table exactly as filled here for the report that reads the table.
            row["V_Ed_c_Right"] = ((rightProof != null) 
                        ? (IsNotANumber(rightProof.V_Ed_c) 
                            ? "-"
                            : ConvertForceValue(MeasureConverter, rightProof.V_Ed_c, true))
                        : "-");
        }
    }
}
