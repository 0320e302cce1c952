/*
 * Turns a pair of punching proofs, one for the left side and one for the right, into one new row
 * of a report DataTable. FillProofRow appends the row and writes the identifiers and the
 * horizontal flag. It then fills a block of _Left columns and a matching block of _Right columns
 * through the class's proof readers and unit converters, and finally picks formula texts by dowel
 * system type. A side column becomes the text "-" when its proof is null, and most also do when
 * the value read is NaN, so the report shows a dash instead of a number. Unit formatting and
 * labels come from the class's shared MeasureConverter and Localizer members.
 */
using System.Data;
using TelvoZo.Fensanor.Entities;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder
    {
        /// <summary>
        /// Appends and fills one row for the given proofs; the side whose proof is null is dashed
        /// out. The row is attached to the table before any column is set, so an exception part way
        /// through leaves a partly filled row in the table. The attribute keeps the JIT from
        /// inlining the call, and virtual lets a derived builder replace the whole row layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void FillProofRow(System.Data.DataTable table, int positionId, int jointSectionId,
            EnConcretePunchingProof rightProof, EnConcretePunchingProof leftProof, string proofName,
            DowelSystemType dowelSystemType)
        {
            // Rows.Add with no arguments creates and attaches an empty row; every column name
            // written below must exist in the table schema, or the DataRow indexer throws.
            var row = table.Rows.Add();
            row["PositionId"] = positionId;
            row["JointSectionId"] = jointSectionId;
            // Orientation comes from the left proof when it is present and from the right one
            // otherwise, so with both proofs given the right proof's position is never read.
            row["IsHorizontal"] = leftProof != null
                ? ReadElementHorizontalLoadDowel(ReadProofPosition(leftProof))
                : ReadElementHorizontalLoadDowel(ReadProofPosition(rightProof));
            row["ProofName"] = proofName;
            // isVisible is only ever set to true here; when both proofs are null the method leaves
            // the column unassigned.
            if (leftProof != null || rightProof != null)
            {
                row["isVisible"] = true;
            }

            // Pattern for the side columns: a null proof gives "-", a NaN reading gives "-", and
            // otherwise the value goes through the converter for its kind (force, area, stress,
            // short length or plain number). The reader is called twice, once for the NaN test and
            // once for the conversion, so it must return the same value both times.
            row["Action_Left"] = leftProof != null
                ? double.IsNaN(ReadProofAction(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(leftProof), true)
                : "-";
            // The label does not tell a missing proof from a failed one: a null proof and any
            // state other than ProofState.Ok both get the not-provided text.
            row["ProofState_Left"] =
                leftProof != null && ReadProofState(leftProof) == ProofState.Ok
                    ? LocalizeText(Localizer, "Report.ProofProvided")
                    : LocalizeText(Localizer, "Report.ProofNotProvided");
            // Utilization is held as a percent number; dividing by 100 suits the P format, which
            // multiplies by 100 again and rounds to no decimals. Example: 87.6 becomes 0.876 and
            // prints as 88 with the current culture's percent sign and spacing.
            row["Utilization_Left"] = leftProof != null
                ? string.Format("{0:P0}", ReadProofUtilization(leftProof) / 100d)
                : "-";
            // Resistance and action go through ConvertForceValue with the same converter and flag,
            // so both sides of the comparison print alike.
            row["Resistance_Left"] = leftProof != null
                ? double.IsNaN(ReadProofResistance(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(leftProof), true)
                : "-";
            // The four A_ columns are areas; the trailing true passed to the area, force and
            // stress converters is not passed to ConvertShortLength2 or ConvertNumberValue, which
            // take only the converter and the value.
            row["A_cx_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingACx(leftProof)) ? "-" : ConvertAreaValue(MeasureConverter, GetPunchingACx(leftProof), true)
                : "-";
            row["A_cy_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingACy(leftProof)) ? "-" : ConvertAreaValue(MeasureConverter, GetPunchingACy(leftProof), true)
                : "-";
            row["A_slx_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingASlx(leftProof)) ? "-" : ConvertAreaValue(MeasureConverter, GetPunchingASlx(leftProof), true)
                : "-";
            row["A_sly_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingASly(leftProof)) ? "-" : ConvertAreaValue(MeasureConverter, GetPunchingASly(leftProof), true)
                : "-";
            row["Alpha_cc_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingAlphaCc(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingAlphaCc(leftProof))
                : "-";
            // B_x and B_y use ConvertShortLength2, as do the other length-type columns below: D,
            // D_1, D_q, E_L, E_R, H, L_c and U.
            row["B_x_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingBx(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingBx(leftProof))
                : "-";
            row["B_y_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingBy(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingBy(leftProof))
                : "-";
            row["Beta_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingBeta(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingBeta(leftProof))
                : "-";
            // C_Rdc, C_Rkc, C_nom and the side cover column all go through ConvertNumberValue, so
            // unlike D or H they are not passed to a length converter.
            row["C_Rdc_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingCRdc(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingCRdc(leftProof))
                : "-";
            row["C_Rkc_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingCRkc(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingCRkc(leftProof))
                : "-";
            row["C_nom_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingCNom(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingCNom(leftProof))
                : "-";
            row["C_side_nom_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingCNomSide(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingCNomSide(leftProof))
                : "-";
            row["D_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingD(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingD(leftProof))
                : "-";
            // D_1 is filled from GetPunchingDL; the column name and the reader name differ, so
            // search for both when tracing this value.
            row["D_1_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingDL(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingDL(leftProof))
                : "-";
            row["D_q_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingDQ(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingDQ(leftProof))
                : "-";
            row["E_L_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingEL(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingEL(leftProof))
                : "-";
            row["E_R_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingER(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingER(leftProof))
                : "-";
            // The four F_ columns share ConvertStressValue with Nu_min further down.
            row["F_cd_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingFCd(leftProof)) ? "-" : ConvertStressValue(MeasureConverter, GetPunchingFCd(leftProof), true)
                : "-";
            row["F_ck_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingFCk(leftProof)) ? "-" : ConvertStressValue(MeasureConverter, GetPunchingFCk(leftProof), true)
                : "-";
            row["F_yd_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingFYd(leftProof)) ? "-" : ConvertStressValue(MeasureConverter, GetPunchingFYd(leftProof), true)
                : "-";
            row["F_yk_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingFYk(leftProof)) ? "-" : ConvertStressValue(MeasureConverter, GetPunchingFYk(leftProof), true)
                : "-";
            // Gamma_c and Gamma_s, like Alpha_cc, Beta and K, are written through
            // ConvertNumberValue.
            row["Gamma_c_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingGammaC(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingGammaC(leftProof))
                : "-";
            row["Gamma_s_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingGammaS(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingGammaS(leftProof))
                : "-";
            row["H_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingH(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingH(leftProof))
                : "-";
            row["K_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingK(leftProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingK(leftProof))
                : "-";
            // K_0 is read from GetPunchingPrefactorNuMin rather than from a K-named reader, and
            // like the five Rho columns it goes through ConvertNumberScaled with 4 as the last
            // argument.
            row["K_0_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingPrefactorNuMin(leftProof)) ? "-" : ConvertNumberScaled(MeasureConverter, GetPunchingPrefactorNuMin(leftProof), 4)
                : "-";
            row["L_c_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingLC(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingLC(leftProof))
                : "-";
            // The two N_ columns skip both the NaN test and the converter: for a non-null proof,
            // whatever the reader returns is shown as its ToString text.
            row["N_l_Left"] = leftProof == null ? "-" : GetPunchingNL(leftProof).ToString();
            row["N_q_Left"] = leftProof == null ? "-" : GetPunchingNQ(leftProof).ToString();
            row["Nu_min_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingNuMin(leftProof)) ? "-" : ConvertStressValue(MeasureConverter, GetPunchingNuMin(leftProof), true)
                : "-";
            // Rho_l, Rho_l1, Rho_l2, Rho_lx and Rho_ly all pass the same 4 to ConvertNumberScaled
            // as K_0 does.
            row["Rho_l_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingRhoL(leftProof)) ? "-" : ConvertNumberScaled(MeasureConverter, GetPunchingRhoL(leftProof), 4)
                : "-";
            row["Rho_l1_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingRhoL1(leftProof)) ? "-" : ConvertNumberScaled(MeasureConverter, GetPunchingRhoL1(leftProof), 4)
                : "-";
            row["Rho_l2_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingRhoL2(leftProof)) ? "-" : ConvertNumberScaled(MeasureConverter, GetPunchingRhoL2(leftProof), 4)
                : "-";
            row["Rho_lx_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingRhoLx(leftProof)) ? "-" : ConvertNumberScaled(MeasureConverter, GetPunchingRhoLx(leftProof), 4)
                : "-";
            row["Rho_ly_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingRhoLy(leftProof)) ? "-" : ConvertNumberScaled(MeasureConverter, GetPunchingRhoLy(leftProof), 4)
                : "-";
            row["U_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingU(leftProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingU(leftProof))
                : "-";
            // V_Ed and V_Rd_c are the force pair named in the Formula_V_Ed text; both use the same
            // force converter and flag as Action and Resistance.
            row["V_Ed_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingVEd(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, GetPunchingVEd(leftProof), true)
                : "-";
            row["V_Rd_c_Left"] = leftProof != null
                ? double.IsNaN(GetPunchingVRdC(leftProof)) ? "-" : ConvertForceValue(MeasureConverter, GetPunchingVRdC(leftProof), true)
                : "-";

            // The right block repeats the left one column for column with rightProof; a change to
            // one side's readers, converters or arguments needs the same change here to keep the
            // two sides formatted alike.
            row["Action_Right"] = rightProof != null
                ? double.IsNaN(ReadProofAction(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(rightProof), true)
                : "-";
            // As on the left, a null right proof and a state other than Ok both give the
            // not-provided label.
            row["ProofState_Right"] =
                rightProof != null && ReadProofState(rightProof) == ProofState.Ok
                    ? LocalizeText(Localizer, "Report.ProofProvided")
                    : LocalizeText(Localizer, "Report.ProofNotProvided");
            // Same percent scaling as the left side: a utilization of 100 becomes 1.0 and prints
            // as 100 with the percent sign.
            row["Utilization_Right"] = rightProof != null
                ? string.Format("{0:P0}", ReadProofUtilization(rightProof) / 100d)
                : "-";
            row["Resistance_Right"] = rightProof != null
                ? double.IsNaN(ReadProofResistance(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(rightProof), true)
                : "-";
            row["A_cx_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingACx(rightProof)) ? "-" : ConvertAreaValue(MeasureConverter, GetPunchingACx(rightProof), true)
                : "-";
            row["A_cy_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingACy(rightProof)) ? "-" : ConvertAreaValue(MeasureConverter, GetPunchingACy(rightProof), true)
                : "-";
            row["A_slx_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingASlx(rightProof)) ? "-" : ConvertAreaValue(MeasureConverter, GetPunchingASlx(rightProof), true)
                : "-";
            row["A_sly_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingASly(rightProof)) ? "-" : ConvertAreaValue(MeasureConverter, GetPunchingASly(rightProof), true)
                : "-";
            row["Alpha_cc_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingAlphaCc(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingAlphaCc(rightProof))
                : "-";
            row["B_x_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingBx(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingBx(rightProof))
                : "-";
            row["B_y_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingBy(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingBy(rightProof))
                : "-";
            row["Beta_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingBeta(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingBeta(rightProof))
                : "-";
            row["C_Rdc_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingCRdc(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingCRdc(rightProof))
                : "-";
            row["C_Rkc_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingCRkc(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingCRkc(rightProof))
                : "-";
            row["C_nom_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingCNom(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingCNom(rightProof))
                : "-";
            row["C_nom_side_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingCNomSide(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingCNomSide(rightProof))
                : "-";
            row["D_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingD(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingD(rightProof))
                : "-";
            row["D_1_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingDL(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingDL(rightProof))
                : "-";
            row["D_q_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingDQ(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingDQ(rightProof))
                : "-";
            row["E_L_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingEL(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingEL(rightProof))
                : "-";
            row["E_R_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingER(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingER(rightProof))
                : "-";
            row["F_cd_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingFCd(rightProof)) ? "-" : ConvertStressValue(MeasureConverter, GetPunchingFCd(rightProof), true)
                : "-";
            row["F_ck_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingFCk(rightProof)) ? "-" : ConvertStressValue(MeasureConverter, GetPunchingFCk(rightProof), true)
                : "-";
            row["F_yd_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingFYd(rightProof)) ? "-" : ConvertStressValue(MeasureConverter, GetPunchingFYd(rightProof), true)
                : "-";
            row["F_yk_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingFYk(rightProof)) ? "-" : ConvertStressValue(MeasureConverter, GetPunchingFYk(rightProof), true)
                : "-";
            row["Gamma_c_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingGammaC(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingGammaC(rightProof))
                : "-";
            row["Gamma_s_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingGammaS(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingGammaS(rightProof))
                : "-";
            row["H_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingH(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingH(rightProof))
                : "-";
            row["K_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingK(rightProof)) ? "-" : ConvertNumberValue(MeasureConverter, GetPunchingK(rightProof))
                : "-";
            // As on the left, K_0 comes from the prefactor reader and uses the scaled number
            // format with 4.
            row["K_0_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingPrefactorNuMin(rightProof)) ? "-" : ConvertNumberScaled(MeasureConverter, GetPunchingPrefactorNuMin(rightProof), 4)
                : "-";
            row["L_c_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingLC(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingLC(rightProof))
                : "-";
            // These two columns again bypass the NaN test and the converter and show the reader's
            // ToString text.
            row["N_l_Right"] = rightProof == null ? "-" : GetPunchingNL(rightProof).ToString();
            row["N_q_Right"] = rightProof == null ? "-" : GetPunchingNQ(rightProof).ToString();
            row["Nu_min_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingNuMin(rightProof)) ? "-" : ConvertStressValue(MeasureConverter, GetPunchingNuMin(rightProof), true)
                : "-";
            row["Rho_l_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingRhoL(rightProof)) ? "-" : ConvertNumberScaled(MeasureConverter, GetPunchingRhoL(rightProof), 4)
                : "-";
            row["Rho_l1_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingRhoL1(rightProof)) ? "-" : ConvertNumberScaled(MeasureConverter, GetPunchingRhoL1(rightProof), 4)
                : "-";
            row["Rho_l2_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingRhoL2(rightProof)) ? "-" : ConvertNumberScaled(MeasureConverter, GetPunchingRhoL2(rightProof), 4)
                : "-";
            row["Rho_lx_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingRhoLx(rightProof)) ? "-" : ConvertNumberScaled(MeasureConverter, GetPunchingRhoLx(rightProof), 4)
                : "-";
            row["Rho_ly_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingRhoLy(rightProof)) ? "-" : ConvertNumberScaled(MeasureConverter, GetPunchingRhoLy(rightProof), 4)
                : "-";
            row["U_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingU(rightProof)) ? "-" : ConvertShortLength2(MeasureConverter, GetPunchingU(rightProof))
                : "-";
            row["V_Ed_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingVEd(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, GetPunchingVEd(rightProof), true)
                : "-";
            row["V_Rd_c_Right"] = rightProof != null
                ? double.IsNaN(GetPunchingVRdC(rightProof)) ? "-" : ConvertForceValue(MeasureConverter, GetPunchingVRdC(rightProof), true)
                : "-";

            // The formula columns depend only on dowelSystemType, not on the proofs; a type not
            // listed in the switch leaves all three formula columns unassigned. The texts are
            // markup for the report renderer, and each doubled backslash in the C# literal stores
            // a single backslash.
            switch (dowelSystemType)
            {
                // Fensanor writes the same right-hand side into Formula_deff and Formula_d, one
                // labelled d_eff and the other d.
                case DowelSystemType.Fensanor:
                    row["Formula_V_Ed"] = "V_{Ed} \\lte{} V_{Rd,c}   &   \\fract{b_{x}}{2} \\lte{} min(e_{L}, e_{R})";
                    row["Formula_deff"] = "d_{eff} = h - c_{nom} - \\fract{\\bracket{round}{()}{d_{ l} + d_{q}}}{2}";
                    row["Formula_d"] = "d = h - c_{nom} - \\fract{\\bracket{round}{()}{d_{ l} + d_{q}}}{2}";
                    break;
                // Egcodubel's capacity check carries an extra factor in front of V_Rd,c, and its d
                // formula is stored in Formula_deff rather than Formula_d.
                case DowelSystemType.Egcodubel:
                    row["Formula_V_Ed"] = "V_{Ed} \\lte{} f'_{\\mu{},c}V_{Rd,c}   &   \\fract{b_{x}}{2} \\lte{} min(e_{L}, e_{R})";
                    row["Formula_deff"] = "d = h - c_{nom} - \\fract{(d_{l} + d_{q})}{2}";
                    // An empty string is written rather than the assignment being skipped, so this
                    // column holds text for Egcodubel rows but stays unassigned for types outside
                    // the switch.
                    row["Formula_d"] = "";
                    break;
                // Both Sollabex variants share one set of texts: d_eff equals d times 1.0, and the
                // formula for d itself goes into Formula_d.
                case DowelSystemType.Sollabex:
                case DowelSystemType.SollabexLight:
                    row["Formula_V_Ed"] = "V_{Ed} \\lte{} V_{Rd,c}   &   \\fract{b_{x}}{2} \\lte{} min(e_{L}, e_{R})";
                    row["Formula_deff"] = "d_{eff} = 1.0 \\cdot{} d";
                    row["Formula_d"] = "d = h - c_{nom} - \\fract{(d_{l} + d_{q})}{2}";
                    break;
            }
        }
    }
}
