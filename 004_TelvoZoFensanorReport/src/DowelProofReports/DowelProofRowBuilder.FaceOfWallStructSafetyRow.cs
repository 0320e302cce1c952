/*
 * Builds one report row for the face-of-wall structural safety check of a joint section, with the
 * left and right proofs side by side. The method appends a row to the passed table and keys it by
 * position and joint section. It then writes each proof's result and input quantities to columns
 * ending in _Left and _Right. A missing proof, or a quantity that is NaN, shows as "-". Present
 * values go through MeasureConverter's unit conversions, and state text comes from Localizer. If
 * both proofs are null the row is still added, holding only the ids, the name, dashes and the
 * not-provided state.
 */
using System;
using System.Data;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// Places the specified proofs in the passed table
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void FillFaceOfWallStructSafetyRow(global::System.Data.DataTable table, int positionId, int jointSectionId, global::TelvoZo.Fensanor.Entities.FaceOfWallProof rightProof, global::TelvoZo.Fensanor.Entities.FaceOfWallProof leftProof, string proofName, global::TelvoZo.Fensanor.Entities.DowelSystemType dowelSystemType)
        {
            // The row is added to the table before any value is set, with no initial values, so
            // any column not written below keeps the table's default. Values are written by column
            // name, so each name used here has to match a column of the passed table.
            DataRow row = (DataRow)AddDataRow(GetDataTableRows(table), Array.Empty<object>());
            SetDataRowValue(row, "PositionId", positionId);
            SetDataRowValue(row, "JointSectionId", jointSectionId);
            // IsHorizontal is read from the left proof's position when there is a left proof, and
            // otherwise from the right proof's position. When both proofs are null the column is
            // not written at all and keeps its default.
            if (leftProof != null || rightProof != null)
            {
                SetDataRowValue(row, "IsHorizontal", leftProof != null ? ReadElementHorizontalLoadDowel(ReadProofPosition(leftProof)) : ReadElementHorizontalLoadDowel(ReadProofPosition(rightProof)));
            }
            SetDataRowValue(row, "ProofName", proofName);
            // isVisible is only ever set to true here, and only when at least one side has a
            // proof. A row with no proofs keeps the column's default value.
            if (leftProof != null || rightProof != null)
            {
                SetDataRowValue(row, "isVisible", true);
            }

            // The left block runs the same way for every column. It shows "-" when leftProof is
            // null. Otherwise the getter is read, and if the value is NaN the cell also shows "-".
            // Only a real number reaches the converter, so the getter is called twice per column.
            SetDataRowValue(row, "FaceOfWallType_Left", leftProof == null ? "-" : ReadFaceOfWallProofType(leftProof).ToString());
            // The (object) cast on "-" gives both branches of the conditional a common type,
            // because the conversion helpers and the string otherwise differ. A cell therefore
            // holds either a converted value or the dash string.
            SetDataRowValue(row, "Action_Left", leftProof != null && !IsNotANumber(ReadProofAction(leftProof)) ? ConvertForceValue(MeasureConverter, ReadProofAction(leftProof), true) : (object)"-");
            // Unlike the other columns, a null proof here does not give "-". Its state text falls
            // through to "not provided", just as for any proof whose state is not Ok. Only
            // ProofState.Ok yields the "provided" text.
            SetDataRowValue(row, "ProofState_Left", leftProof != null && ReadProofState(leftProof) == global::TelvoZo.Fensanor.Entities.ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided"));
            // Utilization is stored as a percentage, so it is divided by 100 before the P0 format,
            // which multiplies by 100 and shows no decimals. For example, 87.4 becomes 0.874 and
            // displays as 87 percent. There is no NaN check on this column; only a null proof
            // gives "-".
            SetDataRowValue(row, "Utilization_Left", leftProof != null ? FormatText("{0:P0}", ReadProofUtilization(leftProof) / 100.0) : (object)"-");
            SetDataRowValue(row, "Resistance_Left", leftProof != null && !IsNotANumber(ReadProofResistance(leftProof)) ? ConvertForceValue(MeasureConverter, ReadProofResistance(leftProof), true) : (object)"-");
            // Cross-sectional area values go through ConvertAreaValue. Forces such as Action and
            // Resistance use ConvertForceValue. The stresses further down use ConvertStressValue.
            // Each of these is passed true as its last argument.
            SetDataRowValue(row, "A_sw_v_Left", leftProof != null && !IsNotANumber(GetWallAS(leftProof)) ? ConvertAreaValue(MeasureConverter, GetWallAS(leftProof), true) : (object)"-");
            // The coefficient columns, alpha, beta, gamma, nu and C_nom, use ConvertNumberValue
            // with no extra flag.
            SetDataRowValue(row, "Alpha_cc_Left", leftProof != null && !IsNotANumber(GetWallAlphaCc(leftProof)) ? ConvertNumberValue(MeasureConverter, GetWallAlphaCc(leftProof)) : (object)"-");
            SetDataRowValue(row, "Alpha_cw_Left", leftProof != null && !IsNotANumber(GetWallAlphaCw(leftProof)) ? ConvertNumberValue(MeasureConverter, GetWallAlphaCw(leftProof)) : (object)"-");
            // Wall dimensions such as B_w, D_re, E, T, T_sv and Z are converted with
            // ConvertShortLength2, which differs from the L column further down.
            SetDataRowValue(row, "B_w_Left", leftProof != null && !IsNotANumber(GetWallBw(leftProof)) ? ConvertShortLength2(MeasureConverter, GetWallBw(leftProof)) : (object)"-");
            SetDataRowValue(row, "Beta_1_Left", leftProof != null && !IsNotANumber(GetWallBeta1(leftProof)) ? ConvertNumberValue(MeasureConverter, GetWallBeta1(leftProof)) : (object)"-");
            SetDataRowValue(row, "Beta_2_Left", leftProof != null && !IsNotANumber(GetWallBeta2(leftProof)) ? ConvertNumberValue(MeasureConverter, GetWallBeta2(leftProof)) : (object)"-");
            SetDataRowValue(row, "C_nom_Left", leftProof != null && !IsNotANumber(GetWallCNom(leftProof)) ? ConvertNumberValue(MeasureConverter, GetWallCNom(leftProof)) : (object)"-");
            SetDataRowValue(row, "D_re_h_Left", leftProof != null && !IsNotANumber(GetWallDReH(leftProof)) ? ConvertShortLength2(MeasureConverter, GetWallDReH(leftProof)) : (object)"-");
            SetDataRowValue(row, "D_re_v_Left", leftProof != null && !IsNotANumber(GetWallDReV(leftProof)) ? ConvertShortLength2(MeasureConverter, GetWallDReV(leftProof)) : (object)"-");
            SetDataRowValue(row, "E_Left", leftProof != null && !IsNotANumber(GetWallE(leftProof)) ? ConvertShortLength2(MeasureConverter, GetWallE(leftProof)) : (object)"-");
            SetDataRowValue(row, "F_cd_Left", leftProof != null && !IsNotANumber(GetWallFCd(leftProof)) ? ConvertStressValue(MeasureConverter, GetWallFCd(leftProof), true) : (object)"-");
            SetDataRowValue(row, "F_ck_Left", leftProof != null && !IsNotANumber(GetWallFCk(leftProof)) ? ConvertStressValue(MeasureConverter, GetWallFCk(leftProof), true) : (object)"-");
            SetDataRowValue(row, "F_yd_Left", leftProof != null && !IsNotANumber(GetWallFYd(leftProof)) ? ConvertStressValue(MeasureConverter, GetWallFYd(leftProof), true) : (object)"-");
            SetDataRowValue(row, "F_yk_Left", leftProof != null && !IsNotANumber(GetWallFYk(leftProof)) ? ConvertStressValue(MeasureConverter, GetWallFYk(leftProof), true) : (object)"-");
            SetDataRowValue(row, "Gamma_c_Left", leftProof != null && !IsNotANumber(GetWallGammaC(leftProof)) ? ConvertNumberValue(MeasureConverter, GetWallGammaC(leftProof)) : (object)"-");
            SetDataRowValue(row, "Gamma_s_Left", leftProof != null && !IsNotANumber(GetWallGammaS(leftProof)) ? ConvertNumberValue(MeasureConverter, GetWallGammaS(leftProof)) : (object)"-");
            // Both moment columns, M_rd and M_sd, go through ApplyMomentConversion with the same
            // true argument that the force and stress conversions get.
            SetDataRowValue(row, "M_rd_Left", leftProof != null && !IsNotANumber(GetWallMRd(leftProof)) ? ApplyMomentConversion(MeasureConverter, GetWallMRd(leftProof), true) : (object)"-");
            SetDataRowValue(row, "M_sd_Left", leftProof != null && !IsNotANumber(GetWallMSd(leftProof)) ? ApplyMomentConversion(MeasureConverter, GetWallMSd(leftProof), true) : (object)"-");
            SetDataRowValue(row, "Nu_1_Left", leftProof != null && !IsNotANumber(GetWallNu1(leftProof)) ? ConvertNumberValue(MeasureConverter, GetWallNu1(leftProof)) : (object)"-");
            SetDataRowValue(row, "Nu_2_Left", leftProof != null && !IsNotANumber(GetWallNu2(leftProof)) ? ConvertNumberValue(MeasureConverter, GetWallNu2(leftProof)) : (object)"-");
            SetDataRowValue(row, "T_Left", leftProof != null && !IsNotANumber(GetWallT(leftProof)) ? ConvertShortLength2(MeasureConverter, GetWallT(leftProof)) : (object)"-");
            SetDataRowValue(row, "T_sv_Left", leftProof != null && !IsNotANumber(GetWallTS(leftProof)) ? ConvertShortLength2(MeasureConverter, GetWallTS(leftProof)) : (object)"-");
            SetDataRowValue(row, "V_Ed_Left", leftProof != null && !IsNotANumber(GetWallVEd(leftProof)) ? ConvertForceValue(MeasureConverter, GetWallVEd(leftProof), true) : (object)"-");
            SetDataRowValue(row, "V_Rd_c_Left", leftProof != null && !IsNotANumber(GetWallVRdC(leftProof)) ? ConvertForceValue(MeasureConverter, GetWallVRdC(leftProof), true) : (object)"-");
            SetDataRowValue(row, "Z_Left", leftProof != null && !IsNotANumber(GetWallZ(leftProof)) ? ConvertShortLength2(MeasureConverter, GetWallZ(leftProof)) : (object)"-");
            SetDataRowValue(row, "Z_ld_Left", leftProof != null && !IsNotANumber(GetWallZld(leftProof)) ? ConvertForceValue(MeasureConverter, GetWallZld(leftProof), true) : (object)"-");
            SetDataRowValue(row, "Z_rd_Left", leftProof != null && !IsNotANumber(GetWallZrd(leftProof)) ? ConvertForceValue(MeasureConverter, GetWallZrd(leftProof), true) : (object)"-");
            // N_v is the only column formatted with ConvertNumberScaled, and it passes 0 as the
            // extra argument.
            SetDataRowValue(row, "N_v_Left", leftProof != null && !IsNotANumber(GetWallNv(leftProof)) ? ConvertNumberScaled(MeasureConverter, GetWallNv(leftProof), 0) : (object)"-");
            // The total length L uses ApplyLengthConversion rather than ConvertShortLength2, so it
            // is shown in a different length format from the other dimensions.
            SetDataRowValue(row, "L_Left", leftProof != null && !IsNotANumber(GetWallLTot(leftProof)) ? ApplyLengthConversion(MeasureConverter, GetWallLTot(leftProof), true) : (object)"-");
            // V_Ed_c is the last left column. Any column added to the left block needs a matching
            // _Right entry below so both sides of the row stay aligned.
            SetDataRowValue(row, "V_Ed_c_Left", leftProof != null && !IsNotANumber(GetWallVEdC(leftProof)) ? ConvertForceValue(MeasureConverter, GetWallVEdC(leftProof), true) : (object)"-");

            // The right block mirrors the left one column for column. It uses the same getters,
            // the same conversions and the same "-" rules, and it reads rightProof into columns
            // ending in _Right.
            SetDataRowValue(row, "FaceOfWallType_Right", rightProof == null ? "-" : ReadFaceOfWallProofType(rightProof).ToString());
            SetDataRowValue(row, "Action_Right", rightProof != null && !IsNotANumber(ReadProofAction(rightProof)) ? ConvertForceValue(MeasureConverter, ReadProofAction(rightProof), true) : (object)"-");
            // As on the left, a null right proof gives the localized "not provided" text rather
            // than "-".
            SetDataRowValue(row, "ProofState_Right", rightProof != null && ReadProofState(rightProof) == global::TelvoZo.Fensanor.Entities.ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided"));
            // The same percentage scaling applies here, with no NaN check, and "-" appears only
            // when rightProof is null.
            SetDataRowValue(row, "Utilization_Right", rightProof != null ? FormatText("{0:P0}", ReadProofUtilization(rightProof) / 100.0) : (object)"-");
            SetDataRowValue(row, "Resistance_Right", rightProof != null && !IsNotANumber(ReadProofResistance(rightProof)) ? ConvertForceValue(MeasureConverter, ReadProofResistance(rightProof), true) : (object)"-");
            // Area is converted with ConvertAreaValue with the true flag, matching A_sw_v_Left.
            SetDataRowValue(row, "A_sw_v_Right", rightProof != null && !IsNotANumber(GetWallAS(rightProof)) ? ConvertAreaValue(MeasureConverter, GetWallAS(rightProof), true) : (object)"-");
            SetDataRowValue(row, "Alpha_cc_Right", rightProof != null && !IsNotANumber(GetWallAlphaCc(rightProof)) ? ConvertNumberValue(MeasureConverter, GetWallAlphaCc(rightProof)) : (object)"-");
            SetDataRowValue(row, "Alpha_cw_Right", rightProof != null && !IsNotANumber(GetWallAlphaCw(rightProof)) ? ConvertNumberValue(MeasureConverter, GetWallAlphaCw(rightProof)) : (object)"-");
            // The right-side wall dimensions use ConvertShortLength2, matching the left side.
            SetDataRowValue(row, "B_w_Right", rightProof != null && !IsNotANumber(GetWallBw(rightProof)) ? ConvertShortLength2(MeasureConverter, GetWallBw(rightProof)) : (object)"-");
            SetDataRowValue(row, "Beta_1_Right", rightProof != null && !IsNotANumber(GetWallBeta1(rightProof)) ? ConvertNumberValue(MeasureConverter, GetWallBeta1(rightProof)) : (object)"-");
            SetDataRowValue(row, "Beta_2_Right", rightProof != null && !IsNotANumber(GetWallBeta2(rightProof)) ? ConvertNumberValue(MeasureConverter, GetWallBeta2(rightProof)) : (object)"-");
            SetDataRowValue(row, "C_nom_Right", rightProof != null && !IsNotANumber(GetWallCNom(rightProof)) ? ConvertNumberValue(MeasureConverter, GetWallCNom(rightProof)) : (object)"-");
            SetDataRowValue(row, "D_re_h_Right", rightProof != null && !IsNotANumber(GetWallDReH(rightProof)) ? ConvertShortLength2(MeasureConverter, GetWallDReH(rightProof)) : (object)"-");
            SetDataRowValue(row, "D_re_v_Right", rightProof != null && !IsNotANumber(GetWallDReV(rightProof)) ? ConvertShortLength2(MeasureConverter, GetWallDReV(rightProof)) : (object)"-");
            SetDataRowValue(row, "E_Right", rightProof != null && !IsNotANumber(GetWallE(rightProof)) ? ConvertShortLength2(MeasureConverter, GetWallE(rightProof)) : (object)"-");
            // The stress columns, F_cd, F_ck, F_yd and F_yk, use ConvertStressValue, as on the
            // left.
            SetDataRowValue(row, "F_cd_Right", rightProof != null && !IsNotANumber(GetWallFCd(rightProof)) ? ConvertStressValue(MeasureConverter, GetWallFCd(rightProof), true) : (object)"-");
            SetDataRowValue(row, "F_ck_Right", rightProof != null && !IsNotANumber(GetWallFCk(rightProof)) ? ConvertStressValue(MeasureConverter, GetWallFCk(rightProof), true) : (object)"-");
            SetDataRowValue(row, "F_yd_Right", rightProof != null && !IsNotANumber(GetWallFYd(rightProof)) ? ConvertStressValue(MeasureConverter, GetWallFYd(rightProof), true) : (object)"-");
            SetDataRowValue(row, "F_yk_Right", rightProof != null && !IsNotANumber(GetWallFYk(rightProof)) ? ConvertStressValue(MeasureConverter, GetWallFYk(rightProof), true) : (object)"-");
            SetDataRowValue(row, "Gamma_c_Right", rightProof != null && !IsNotANumber(GetWallGammaC(rightProof)) ? ConvertNumberValue(MeasureConverter, GetWallGammaC(rightProof)) : (object)"-");
            SetDataRowValue(row, "Gamma_s_Right", rightProof != null && !IsNotANumber(GetWallGammaS(rightProof)) ? ConvertNumberValue(MeasureConverter, GetWallGammaS(rightProof)) : (object)"-");
            // The moment columns again go through ApplyMomentConversion with true, as on the left.
            SetDataRowValue(row, "M_rd_Right", rightProof != null && !IsNotANumber(GetWallMRd(rightProof)) ? ApplyMomentConversion(MeasureConverter, GetWallMRd(rightProof), true) : (object)"-");
            SetDataRowValue(row, "M_sd_Right", rightProof != null && !IsNotANumber(GetWallMSd(rightProof)) ? ApplyMomentConversion(MeasureConverter, GetWallMSd(rightProof), true) : (object)"-");
            SetDataRowValue(row, "Nu_1_Right", rightProof != null && !IsNotANumber(GetWallNu1(rightProof)) ? ConvertNumberValue(MeasureConverter, GetWallNu1(rightProof)) : (object)"-");
            SetDataRowValue(row, "Nu_2_Right", rightProof != null && !IsNotANumber(GetWallNu2(rightProof)) ? ConvertNumberValue(MeasureConverter, GetWallNu2(rightProof)) : (object)"-");
            SetDataRowValue(row, "T_Right", rightProof != null && !IsNotANumber(GetWallT(rightProof)) ? ConvertShortLength2(MeasureConverter, GetWallT(rightProof)) : (object)"-");
            SetDataRowValue(row, "T_sv_Right", rightProof != null && !IsNotANumber(GetWallTS(rightProof)) ? ConvertShortLength2(MeasureConverter, GetWallTS(rightProof)) : (object)"-");
            // The shear and tie forces, V_Ed, V_Rd_c, Z_ld and Z_rd, use ConvertForceValue with
            // true.
            SetDataRowValue(row, "V_Ed_Right", rightProof != null && !IsNotANumber(GetWallVEd(rightProof)) ? ConvertForceValue(MeasureConverter, GetWallVEd(rightProof), true) : (object)"-");
            SetDataRowValue(row, "V_Rd_c_Right", rightProof != null && !IsNotANumber(GetWallVRdC(rightProof)) ? ConvertForceValue(MeasureConverter, GetWallVRdC(rightProof), true) : (object)"-");
            SetDataRowValue(row, "Z_Right", rightProof != null && !IsNotANumber(GetWallZ(rightProof)) ? ConvertShortLength2(MeasureConverter, GetWallZ(rightProof)) : (object)"-");
            SetDataRowValue(row, "Z_ld_Right", rightProof != null && !IsNotANumber(GetWallZld(rightProof)) ? ConvertForceValue(MeasureConverter, GetWallZld(rightProof), true) : (object)"-");
            SetDataRowValue(row, "Z_rd_Right", rightProof != null && !IsNotANumber(GetWallZrd(rightProof)) ? ConvertForceValue(MeasureConverter, GetWallZrd(rightProof), true) : (object)"-");
            // N_v uses ConvertNumberScaled with 0, mirroring N_v_Left.
            SetDataRowValue(row, "N_v_Right", rightProof != null && !IsNotANumber(GetWallNv(rightProof)) ? ConvertNumberScaled(MeasureConverter, GetWallNv(rightProof), 0) : (object)"-");
            // The total length uses ApplyLengthConversion here as well, unlike the right-side
            // short dimensions.
            SetDataRowValue(row, "L_Right", rightProof != null && !IsNotANumber(GetWallLTot(rightProof)) ? ApplyLengthConversion(MeasureConverter, GetWallLTot(rightProof), true) : (object)"-");
            // V_Ed_c is the final column written. Nothing is returned, because the method's only
            // effect is the row it has already added to the table.
            SetDataRowValue(row, "V_Ed_c_Right", rightProof != null && !IsNotANumber(GetWallVEdC(rightProof)) ? ConvertForceValue(MeasureConverter, GetWallVEdC(rightProof), true) : (object)"-");
        }
    }
}
