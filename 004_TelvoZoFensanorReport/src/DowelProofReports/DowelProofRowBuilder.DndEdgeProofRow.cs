/*
 * Builds one report row for a concrete edge proof of a dowel joint section, placing a left-block
 * and a right-block result side by side in the given DataTable. The method adds the row first,
 * then writes the identity columns and the unit headers. It then writes each left-side column, the
 * left-only sequence and formula columns, and the same two groups for the right side. Each side is
 * optional. A null proof, or a NaN value on a present proof, shows as "-" in most columns. Unit
 * headers are found by formatting zero through the same converters that format the values.
 */
using System.Data;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Localization;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// The DataTable must already define every column named below. The DataRow string indexer
        /// throws ArgumentException for an unknown column name, and the row is already in the table
        /// when that happens, so a partly filled row would remain. Being virtual, a derived builder
        /// can replace the whole row layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FillEdgeProofRow(DataTable dt, int positionId, int jointSectionId, DndConcreteEdgeProof rightBlockProof, DndConcreteEdgeProof leftBlockProof, string proofName, DowelSystemType proofDowelSystemType)
        {
            // Rows.Add with no values creates the row with column defaults and attaches it at
            // once. Columns this method skips for a null side, such as isVisible and the
            // IsDynamicA and sequence columns, keep those defaults.
            var dr = dt.Rows.Add();

            dr["PositionId"] = positionId;
            dr["JointSectionId"] = jointSectionId;
            // The left proof wins when both sides are present, so only its position decides
            // IsHorizontal. The right proof is read only when the left one is null.
            dr["IsHorizontal"] = leftBlockProof != null ? ReadElementHorizontalLoadDowel(ReadProofPosition(leftBlockProof)) : ReadElementHorizontalLoadDowel(ReadProofPosition(rightBlockProof));
            dr["ProofName"] = proofName;

            // Formats zero as a short length just to get the unit text. Substring(2) drops the
            // first two characters, so this relies on the zero prefix being exactly two characters
            // long. For example, "0 mm" becomes "mm" and the column gets "[mm]". A result shorter
            // than two characters would throw ArgumentOutOfRangeException.
            var value = (string)ConvertShortLength2(MeasureConverter, 0d);
            var forceValue = (string)ConvertForceValue(MeasureConverter, 0d, true);
            dr["ShortLength_Unit"] = "[" + value.Substring(2) + "]";
            // The force unit is found by difference rather than a fixed offset. Zero is formatted
            // with the unit (true) and without it (false), and the length of the unit-less text is
            // cut from the front, then trimmed. For example, "0 kN" minus the length of "0" leaves
            // " kN", then "kN", giving "[kN]". This works whatever the length of the number part.
            dr["Force_Unit"] = "[" + forceValue.Substring(((string)ConvertForceValue(MeasureConverter, 0d, false)).Length).Trim() + "]";

            // isVisible is only ever set to true here. A row with neither proof keeps the column
            // default, which lets the report hide rows that have nothing to show.
            if (leftBlockProof != null || rightBlockProof != null)
            {
                dr["isVisible"] = true;
            }

            // Pattern for every scalar column below: "-" when the side's proof is null, "-" when
            // the raw value is NaN, otherwise the converted text. The value is checked for NaN
            // before conversion, so the converter never receives NaN. Each getter is called twice,
            // once for the check and once for the conversion.
            dr["Action_Left"] = leftBlockProof != null ? (double.IsNaN(ReadProofAction(leftBlockProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(leftBlockProof), true)) : "-";
            // Unlike the other columns, the state column is never "-". A missing proof reads the
            // same as a failed one: only a present proof whose state is Ok yields the "provided"
            // text.
            dr["ProofState_Left"] = leftBlockProof != null && ReadProofState(leftBlockProof) == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
            // Utilization is stored as a percentage, while the P0 format multiplies by 100, hence
            // the division. For example, 87.4 becomes 0.874, which shows as about "87 %" in the
            // current culture. NaN is not mapped to "-" here, so a NaN utilization is printed with
            // the culture's NaN symbol.
            dr["Utilization_Left"] = leftBlockProof != null ? string.Format("{0:P0}", ReadProofUtilization(leftBlockProof) / 100d) : "-";
            dr["Resistance_Left"] = leftBlockProof != null ? (double.IsNaN(ReadProofResistance(leftBlockProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(leftBlockProof), true)) : "-";
            // The converter is chosen by quantity type. Forces and stresses go through converters
            // called with the unit flag true, areas through the area converter, lengths through
            // ConvertShortLength2, and dimensionless factors through ConvertNumberValue. When
            // adding a column, pick the converter matching its quantity rather than copying a
            // neighbouring line.
            dr["A_s_i_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeASI(leftBlockProof)) ? "-" : ConvertAreaValue(MeasureConverter, GetDndEdgeASI(leftBlockProof), true)) : "-";
            dr["Alpha_ct_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeAlphaCt(leftBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeAlphaCt(leftBlockProof))) : "-";
            dr["C_1_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeC1(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeC1(leftBlockProof))) : "-";
            dr["C_nom_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeCNom(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeCNom(leftBlockProof))) : "-";
            dr["D_s_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeDS(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeDS(leftBlockProof))) : "-";
            dr["D_br_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeDBr(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeDBr(leftBlockProof))) : "-";
            // The delta force columns come from their own getters and are converted on their own.
            // Nothing in this method computes them from V_Ed or V_Rd_ce.
            dr["Delta_V_Ed_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeDeltaVEd(leftBlockProof)) ? "-" : ConvertForceValue(MeasureConverter, GetDndEdgeDeltaVEd(leftBlockProof), true)) : "-";
            dr["Delta_V_Rd_ce_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeDeltaVRdCe(leftBlockProof)) ? "-" : ConvertForceValue(MeasureConverter, GetDndEdgeDeltaVRdCe(leftBlockProof), true)) : "-";
            dr["Eta_1_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeEta1(leftBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeEta1(leftBlockProof))) : "-";
            dr["Eta_2_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeEta2(leftBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeEta2(leftBlockProof))) : "-";
            dr["F_bd_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeFBd(leftBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFBd(leftBlockProof), true)) : "-";
            dr["F_ck_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeFCk(leftBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFCk(leftBlockProof), true)) : "-";
            dr["F_cm_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeFCm(leftBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFCm(leftBlockProof), true)) : "-";
            dr["F_ctd_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeFCtd(leftBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFCtd(leftBlockProof), true)) : "-";
            dr["F_ctk_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeFCtk(leftBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFCtk(leftBlockProof), true)) : "-";
            dr["F_ctm_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeFCtm(leftBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFCtm(leftBlockProof), true)) : "-";
            dr["F_stroke_mu_c_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeFStrokeMuC(leftBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeFStrokeMuC(leftBlockProof))) : "-";
            dr["F_yd_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeFYd(leftBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFYd(leftBlockProof), true)) : "-";
            dr["F_yk_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeFYk(leftBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFYk(leftBlockProof), true)) : "-";
            dr["Gamma_mc_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeGammaMc(leftBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeGammaMc(leftBlockProof))) : "-";
            dr["H_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeH(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeH(leftBlockProof))) : "-";
            dr["H_2_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeH2(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeH2(leftBlockProof))) : "-";
            dr["L_c_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeLC(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeLC(leftBlockProof))) : "-";
            dr["S_1_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeS1(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeS1(leftBlockProof))) : "-";
            dr["S_2_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeS2(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeS2(leftBlockProof))) : "-";
            // The column name and the getter name differ here, and the value goes through the
            // plain number converter, not the stress converter.
            dr["Sigma_sl_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeSigmaSlD(leftBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeSigmaSlD(leftBlockProof))) : "-";
            dr["T_2_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeT2(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeT2(leftBlockProof))) : "-";
            dr["V_Ed_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeVEd(leftBlockProof)) ? "-" : ConvertForceValue(MeasureConverter, GetDndEdgeVEd(leftBlockProof), true)) : "-";
            dr["V_Rd_ce_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeVRdCe(leftBlockProof)) ? "-" : ConvertForceValue(MeasureConverter, GetDndEdgeVRdCe(leftBlockProof), true)) : "-";
            // The last four left-side columns follow the same null and NaN pattern as the columns
            // above, and have exact counterparts on the right side.
            dr["Alpha_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeAlpha(leftBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeAlpha(leftBlockProof))) : "-";
            dr["L_2_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeL2(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeL2(leftBlockProof))) : "-";
            dr["H_CE_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeHCe(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeHCe(leftBlockProof))) : "-";
            dr["L_CE_Left"] = leftBlockProof != null ? (double.IsNaN(GetDndEdgeLCe(leftBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeLCe(leftBlockProof))) : "-";

            // These columns are written only for a present proof and get no "-" placeholder. When
            // the side is null they keep whatever default the DataTable column defines.
            if (leftBlockProof != null)
            {
                // The dynamic-load flag is stored as read, without string conversion, so the
                // column must accept that value type.
                dr["IsDynamicA_Left"] = ReadDndEdgeDynamicLoad(leftBlockProof);
                // The per-index sequences are read straight from members of the proof and
                // flattened to text by ConvertNumbersToStrings. They do not go through the NaN
                // check or the measure converters used for the scalar columns.
                dr["L_1i_Left"] = ConvertNumbersToStrings(leftBlockProof.L_1i);
                dr["L_ci_Left"] = ConvertNumbersToStrings(leftBlockProof.L_ci);
                dr["L_stroke_1i_Left"] = ConvertNumbersToStrings(leftBlockProof.L_stroke_1i);
                dr["Psi_i_Left"] = ConvertNumbersToStrings(leftBlockProof.Psi_i);
                dr["V_Rd_1i_Left"] = ConvertNumbersToStrings(leftBlockProof.V_Rd_1i);
                dr["V_Rd_2i_Left"] = ConvertNumbersToStrings(leftBlockProof.V_Rd_2i);
                // Chooses the formula markup by the raw f_ck value, before unit conversion. For
                // example, f_ck = 30 selects the power-law text, and f_ck = 50 or more selects the
                // logarithmic text. Because any comparison with NaN is false, a NaN f_ck also
                // selects the logarithmic text. Doubled backslashes in the literal become single
                // backslashes, which the report's formula renderer reads as commands.
                dr["Formula_f_ctk_Left"] = GetDndEdgeFCk(leftBlockProof) < 50d ? "f_{ctk,0,05} = 0.7 f_{ctm} = 0.7 \\cdot{}  0.3 \\cdot{} f_{ck}^{   \\fract{2}{3}}   up to C50/60" : "f_{ctk,0,05} = 0.7 f_{ctm} = 0.7 \\cdot{} 2.12 \\cdot{} ln\\bracket{rect}{()}{1 + \\bracket{round}{()}{ \\fract{f_{cm}}{10}}} \\lte{} 3.048 \\gt{} C50/60";
            }

            // The right side repeats the left-side columns one for one with the _Right suffix. Any
            // column added, removed or re-typed on one side must be changed on the other too, or
            // the two halves of the row diverge.
            dr["Action_Right"] = rightBlockProof != null ? (double.IsNaN(ReadProofAction(rightBlockProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(rightBlockProof), true)) : "-";
            // As on the left, a null right proof reports "not provided" rather than "-".
            dr["ProofState_Right"] = rightBlockProof != null && ReadProofState(rightBlockProof) == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
            // Same percent scaling as the left side: the stored percentage is divided by 100
            // before P0 formatting, and a NaN is printed as is.
            dr["Utilization_Right"] = rightBlockProof != null ? string.Format("{0:P0}", ReadProofUtilization(rightBlockProof) / 100d) : "-";
            dr["Resistance_Right"] = rightBlockProof != null ? (double.IsNaN(ReadProofResistance(rightBlockProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(rightBlockProof), true)) : "-";
            dr["A_s_i_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeASI(rightBlockProof)) ? "-" : ConvertAreaValue(MeasureConverter, GetDndEdgeASI(rightBlockProof), true)) : "-";
            dr["Alpha_ct_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeAlphaCt(rightBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeAlphaCt(rightBlockProof))) : "-";
            dr["C_1_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeC1(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeC1(rightBlockProof))) : "-";
            dr["C_nom_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeCNom(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeCNom(rightBlockProof))) : "-";
            dr["D_s_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeDS(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeDS(rightBlockProof))) : "-";
            dr["D_br_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeDBr(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeDBr(rightBlockProof))) : "-";
            dr["Delta_V_Ed_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeDeltaVEd(rightBlockProof)) ? "-" : ConvertForceValue(MeasureConverter, GetDndEdgeDeltaVEd(rightBlockProof), true)) : "-";
            dr["Delta_V_Rd_ce_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeDeltaVRdCe(rightBlockProof)) ? "-" : ConvertForceValue(MeasureConverter, GetDndEdgeDeltaVRdCe(rightBlockProof), true)) : "-";
            dr["Eta_1_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeEta1(rightBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeEta1(rightBlockProof))) : "-";
            dr["Eta_2_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeEta2(rightBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeEta2(rightBlockProof))) : "-";
            dr["F_bd_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeFBd(rightBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFBd(rightBlockProof), true)) : "-";
            // This converted f_ck is for display only. The formula choice further down reads the
            // unconverted getter value again.
            dr["F_ck_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeFCk(rightBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFCk(rightBlockProof), true)) : "-";
            dr["F_cm_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeFCm(rightBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFCm(rightBlockProof), true)) : "-";
            dr["F_ctd_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeFCtd(rightBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFCtd(rightBlockProof), true)) : "-";
            dr["F_ctk_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeFCtk(rightBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFCtk(rightBlockProof), true)) : "-";
            dr["F_ctm_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeFCtm(rightBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFCtm(rightBlockProof), true)) : "-";
            dr["F_stroke_mu_c_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeFStrokeMuC(rightBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeFStrokeMuC(rightBlockProof))) : "-";
            dr["F_yd_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeFYd(rightBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFYd(rightBlockProof), true)) : "-";
            dr["F_yk_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeFYk(rightBlockProof)) ? "-" : ConvertStressValue(MeasureConverter, GetDndEdgeFYk(rightBlockProof), true)) : "-";
            dr["Gamma_mc_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeGammaMc(rightBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeGammaMc(rightBlockProof))) : "-";
            dr["H_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeH(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeH(rightBlockProof))) : "-";
            dr["H_2_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeH2(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeH2(rightBlockProof))) : "-";
            dr["L_c_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeLC(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeLC(rightBlockProof))) : "-";
            dr["S_1_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeS1(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeS1(rightBlockProof))) : "-";
            dr["S_2_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeS2(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeS2(rightBlockProof))) : "-";
            dr["Sigma_sl_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeSigmaSlD(rightBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeSigmaSlD(rightBlockProof))) : "-";
            dr["T_2_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeT2(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeT2(rightBlockProof))) : "-";
            dr["V_Ed_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeVEd(rightBlockProof)) ? "-" : ConvertForceValue(MeasureConverter, GetDndEdgeVEd(rightBlockProof), true)) : "-";
            dr["V_Rd_ce_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeVRdCe(rightBlockProof)) ? "-" : ConvertForceValue(MeasureConverter, GetDndEdgeVRdCe(rightBlockProof), true)) : "-";
            dr["Alpha_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeAlpha(rightBlockProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetDndEdgeAlpha(rightBlockProof))) : "-";
            dr["L_2_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeL2(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeL2(rightBlockProof))) : "-";
            dr["H_CE_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeHCe(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeHCe(rightBlockProof))) : "-";
            dr["L_CE_Right"] = rightBlockProof != null ? (double.IsNaN(GetDndEdgeLCe(rightBlockProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetDndEdgeLCe(rightBlockProof))) : "-";

            // Right-only columns: the dynamic flag, the sequences and the formula text. They are
            // skipped entirely for a null right proof, leaving the column defaults in place.
            if (rightBlockProof != null)
            {
                dr["IsDynamicA_Right"] = ReadDndEdgeDynamicLoad(rightBlockProof);
                dr["L_1i_Right"] = ConvertNumbersToStrings(rightBlockProof.L_1i);
                dr["L_ci_Right"] = ConvertNumbersToStrings(rightBlockProof.L_ci);
                dr["L_stroke_1i_Right"] = ConvertNumbersToStrings(rightBlockProof.L_stroke_1i);
                dr["Psi_i_Right"] = ConvertNumbersToStrings(rightBlockProof.Psi_i);
                dr["V_Rd_1i_Right"] = ConvertNumbersToStrings(rightBlockProof.V_Rd_1i);
                dr["V_Rd_2i_Right"] = ConvertNumbersToStrings(rightBlockProof.V_Rd_2i);
                // The threshold of 50 on raw f_ck is the same as on the left. The two formula
                // strings are separate literals, so editing one does not change the other.
                dr["Formula_f_ctk_Right"] = GetDndEdgeFCk(rightBlockProof) < 50d ? "f_{ctk,0,05} = 0.7 f_{ctm} = 0.7 \\cdot{}  0.3 \\cdot{} f_{ck}^{   \\fract{2}{3}} up to C50/60" : "f_{ctk,0,05} = 0.7 f_{ctm} = 0.7 \\cdot{} 2.12 \\cdot{} ln\\bracket{rect}{()}{1 + \\bracket{round}{()}{ \\fract{f_{cm}}{10}}} \\lte{} 3.048 \\gt{} C50/60";
            }
        }
    }
}
