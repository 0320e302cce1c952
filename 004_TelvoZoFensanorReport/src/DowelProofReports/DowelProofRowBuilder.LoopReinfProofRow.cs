/*
 * Fills one report row that sets a loop-reinforcement proof for the left side of a joint next to
 * the one for the right side. FillProofRow adds a row to the given table and writes the position
 * and joint section ids. It then writes each named column twice: the _Left value comes from proof
 * v and the _Right value from proof u. A missing proof or a NaN value becomes "-". Other values go
 * through the MeasureConverter member, and proof states through the Localizer member.
 */
using System;
using System.Data;
using ReportingCore;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;

namespace DowelProofReports
{
	internal partial class DowelProofRowBuilder : ProjectReportBase
	{
        /// <summary>
        /// The left proof is v and the right proof is u, against their order in the parameter list.
        /// Either may be null, and the row is still written with placeholders. Column names are
        /// passed as strings, so they must match the columns of table e exactly, including the
        /// lower-case "isVisible".
        /// </summary>
        protected virtual void FillProofRow(DataTable e, int o, int t, ConcreteLoopReinfProof u, ConcreteLoopReinfProof v, string w, DowelSystemType x)
        {
            // AddDataRow gets an empty value array and returns an object that is cast to DataRow.
            // Every later SetDataRowValue writes into this one row, so the row takes all of its
            // values after it is created.
            var y = (DataRow)AddDataRow(GetDataTableRows(e), Array.Empty<object>());
            SetDataRowValue(y, "PositionId", o);
            SetDataRowValue(y, "JointSectionId", t);
            // IsHorizontal and ProofName are only set when the right proof u exists. With u null,
            // both stay unset even when v is present.
            if (u != null)
            {
                // The position is read from the left proof when there is one, else from the right.
                // For example, with v null and u present, the flag comes from u's position.
                SetDataRowValue(y, "IsHorizontal", v != null ? ReadElementHorizontalLoadDowel(ReadProofPosition(v)) : ReadElementHorizontalLoadDowel(ReadProofPosition(u)));
                // A null, empty or whitespace-only name leaves ProofName unset rather than writing
                // a blank.
                if (!string.IsNullOrWhiteSpace(w))
                {
                    SetDataRowValue(y, "ProofName", w);
                }
            }

            // isVisible is set to true only when a left proof exists. With v null the column is
            // never set here, not set to false.
            if (v != null)
            {
                SetDataRowValue(y, "isVisible", true);
            }

            // Each left column follows one pattern: null v gives "-", a NaN reading gives "-", and
            // any other value is converted by its kind (force, area, stress, length or plain
            // number). Force, area and stress converters get true as a third argument.
            SetDataRowValue(y, "Action_Left", v != null ? (IsNotANumber(ReadProofAction(v)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(v), true)) : "-");
            // This column is always filled, even when v is null. Only ProofState.Ok gives the
            // "provided" text; a missing proof or any other state gives "not provided".
            SetDataRowValue(y, "ProofState_Left", v != null && ReadProofState(v) == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided"));
            // Utilization has no NaN check, unlike its neighbours. The stored value is divided by
            // 100 before P0 formatting, which multiplies by 100 again and rounds to a whole
            // percent. For example, 87.4 becomes 0.874 and shows as 87 percent, laid out by the
            // current culture.
            SetDataRowValue(y, "Utilization_Left", v != null ? FormatText("{0:P0}", (ReadProofUtilization(v)) / 100d) : "-");
            SetDataRowValue(y, "Resistance_Left", v != null ? (IsNotANumber(ReadProofResistance(v)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(v), true)) : "-");
            SetDataRowValue(y, "A_Left", v != null ? (IsNotANumber(ReadLoopA(v)) ? "-" : ConvertAreaValue(MeasureConverter, ReadLoopA(v), true)) : "-");
            SetDataRowValue(y, "A_s_req_cap_Left", v != null ? (IsNotANumber(ReadLoopAsReqCap(v)) ? "-" : ConvertAreaValue(MeasureConverter, ReadLoopAsReqCap(v), true)) : "-");
            SetDataRowValue(y, "A_s_req_loop_Left", v != null ? (IsNotANumber(ReadLoopAsReqLoop(v)) ? "-" : ConvertAreaValue(MeasureConverter, ReadLoopAsReqLoop(v), true)) : "-");
            // Lengths such as B, d_loop and d_cap use ConvertShortLength2, which takes no flag
            // argument.
            SetDataRowValue(y, "B_Left", v != null ? (IsNotANumber(ReadLoopB(v)) ? "-" : ConvertShortLength2(MeasureConverter, ReadLoopB(v))) : "-");
            SetDataRowValue(y, "F_1_Left", v != null ? (IsNotANumber(ReadLoopF1(v)) ? "-" : ConvertForceValue(MeasureConverter, ReadLoopF1(v), true)) : "-");
            SetDataRowValue(y, "F_2_Left", v != null ? (IsNotANumber(ReadLoopF2(v)) ? "-" : ConvertForceValue(MeasureConverter, ReadLoopF2(v), true)) : "-");
            SetDataRowValue(y, "F_ck_Left", v != null ? (IsNotANumber(ReadLoopFck(v)) ? "-" : ConvertStressValue(MeasureConverter, ReadLoopFck(v), true)) : "-");
            SetDataRowValue(y, "F_yk_Left", v != null ? (IsNotANumber(ReadLoopFyk(v)) ? "-" : ConvertStressValue(MeasureConverter, ReadLoopFyk(v), true)) : "-");
            SetDataRowValue(y, "F_cd_Left", v != null ? (IsNotANumber(ReadLoopFcd(v)) ? "-" : ConvertStressValue(MeasureConverter, ReadLoopFcd(v), true)) : "-");
            SetDataRowValue(y, "F_yd_Left", v != null ? (IsNotANumber(ReadLoopFyd(v)) ? "-" : ConvertStressValue(MeasureConverter, ReadLoopFyd(v), true)) : "-");
            // The total-area columns follow the same area conversion as the required areas above.
            SetDataRowValue(y, "A_s_tot_cap_Left", v != null ? (IsNotANumber(ReadLoopAsTotCap(v)) ? "-" : ConvertAreaValue(MeasureConverter, ReadLoopAsTotCap(v), true)) : "-");
            SetDataRowValue(y, "A_s_tot_loop_Left", v != null ? (IsNotANumber(ReadLoopAsTotLoop(v)) ? "-" : ConvertAreaValue(MeasureConverter, ReadLoopAsTotLoop(v), true)) : "-");
            // The gamma factors are written through ConvertNumberValue with no unit flag, so they
            // come out as plain numbers.
            SetDataRowValue(y, "Gamma_c_Left", v != null ? (IsNotANumber(ReadLoopGammaC(v)) ? "-" : ConvertNumberValue(MeasureConverter, ReadLoopGammaC(v))) : "-");
            SetDataRowValue(y, "Gamma_s_Left", v != null ? (IsNotANumber(ReadLoopGammaS(v)) ? "-" : ConvertNumberValue(MeasureConverter, ReadLoopGammaS(v))) : "-");
            SetDataRowValue(y, "Sigma_Ed_loop_Left", v != null ? (IsNotANumber(ReadLoopSigmaEdLoop(v)) ? "-" : ConvertStressValue(MeasureConverter, ReadLoopSigmaEdLoop(v), true)) : "-");
            SetDataRowValue(y, "V_Ed_Left", v != null ? (IsNotANumber(ReadLoopVEd(v)) ? "-" : ConvertForceValue(MeasureConverter, ReadLoopVEd(v), true)) : "-");
            // Alpha and the leg and loop counts go through ConvertNumberScaled with 0 as the last
            // argument.
            SetDataRowValue(y, "alpha_Left", v != null ? (IsNotANumber(ReadLoopAlphaCc(v)) ? "-" : ConvertNumberScaled(MeasureConverter, ReadLoopAlphaCc(v), 0)) : "-");
            SetDataRowValue(y, "d_loop_Left", v != null ? (IsNotANumber(ReadLoopDLoop(v)) ? "-" : ConvertShortLength2(MeasureConverter, ReadLoopDLoop(v))) : "-");
            SetDataRowValue(y, "d_cap_Left", v != null ? (IsNotANumber(ReadLoopDCap(v)) ? "-" : ConvertShortLength2(MeasureConverter, ReadLoopDCap(v))) : "-");
            SetDataRowValue(y, "n_l_loop_Left", v != null ? (IsNotANumber(ReadLoopNLegsLoop(v)) ? "-" : ConvertNumberScaled(MeasureConverter, ReadLoopNLegsLoop(v), 0)) : "-");
            SetDataRowValue(y, "n_l_cap_Left", v != null ? (IsNotANumber(ReadLoopNLegsCap(v)) ? "-" : ConvertNumberScaled(MeasureConverter, ReadLoopNLegsCap(v), 0)) : "-");
            SetDataRowValue(y, "n_loop_Left", v != null ? (IsNotANumber(ReadLoopNLoop(v)) ? "-" : ConvertNumberScaled(MeasureConverter, ReadLoopNLoop(v), 0)) : "-");
            SetDataRowValue(y, "n_cap_Left", v != null ? (IsNotANumber(ReadLoopNCap(v)) ? "-" : ConvertNumberScaled(MeasureConverter, ReadLoopNCap(v), 0)) : "-");
            // The right-hand columns repeat the left-hand block field for field, in the same order
            // and with the same converters, but read from u. A change to one side's column has to
            // be copied to the other side to keep the two aligned.
            SetDataRowValue(y, "Action_Right", u != null ? (IsNotANumber(ReadProofAction(u)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(u), true)) : "-");
            // Same rule as the left state: a missing or non-Ok right proof gives the "not
            // provided" text.
            SetDataRowValue(y, "ProofState_Right", u != null && ReadProofState(u) == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided"));
            // As on the left, there is no NaN check here, and the value is divided by 100 before
            // percent formatting.
            SetDataRowValue(y, "Utilization_Right", u != null ? FormatText("{0:P0}", (ReadProofUtilization(u)) / 100d) : "-");
            SetDataRowValue(y, "Resistance_Right", u != null ? (IsNotANumber(ReadProofResistance(u)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(u), true)) : "-");
            SetDataRowValue(y, "A_Right", u != null ? (IsNotANumber(ReadLoopA(u)) ? "-" : ConvertAreaValue(MeasureConverter, ReadLoopA(u), true)) : "-");
            SetDataRowValue(y, "A_s_req_cap_Right", u != null ? (IsNotANumber(ReadLoopAsReqCap(u)) ? "-" : ConvertAreaValue(MeasureConverter, ReadLoopAsReqCap(u), true)) : "-");
            SetDataRowValue(y, "A_s_req_loop_Right", u != null ? (IsNotANumber(ReadLoopAsReqLoop(u)) ? "-" : ConvertAreaValue(MeasureConverter, ReadLoopAsReqLoop(u), true)) : "-");
            SetDataRowValue(y, "B_Right", u != null ? (IsNotANumber(ReadLoopB(u)) ? "-" : ConvertShortLength2(MeasureConverter, ReadLoopB(u))) : "-");
            SetDataRowValue(y, "F_1_Right", u != null ? (IsNotANumber(ReadLoopF1(u)) ? "-" : ConvertForceValue(MeasureConverter, ReadLoopF1(u), true)) : "-");
            SetDataRowValue(y, "F_2_Right", u != null ? (IsNotANumber(ReadLoopF2(u)) ? "-" : ConvertForceValue(MeasureConverter, ReadLoopF2(u), true)) : "-");
            SetDataRowValue(y, "F_ck_Right", u != null ? (IsNotANumber(ReadLoopFck(u)) ? "-" : ConvertStressValue(MeasureConverter, ReadLoopFck(u), true)) : "-");
            SetDataRowValue(y, "F_yk_Right", u != null ? (IsNotANumber(ReadLoopFyk(u)) ? "-" : ConvertStressValue(MeasureConverter, ReadLoopFyk(u), true)) : "-");
            SetDataRowValue(y, "F_cd_Right", u != null ? (IsNotANumber(ReadLoopFcd(u)) ? "-" : ConvertStressValue(MeasureConverter, ReadLoopFcd(u), true)) : "-");
            SetDataRowValue(y, "F_yd_Right", u != null ? (IsNotANumber(ReadLoopFyd(u)) ? "-" : ConvertStressValue(MeasureConverter, ReadLoopFyd(u), true)) : "-");
            SetDataRowValue(y, "A_s_tot_cap_Right", u != null ? (IsNotANumber(ReadLoopAsTotCap(u)) ? "-" : ConvertAreaValue(MeasureConverter, ReadLoopAsTotCap(u), true)) : "-");
            SetDataRowValue(y, "A_s_tot_loop_Right", u != null ? (IsNotANumber(ReadLoopAsTotLoop(u)) ? "-" : ConvertAreaValue(MeasureConverter, ReadLoopAsTotLoop(u), true)) : "-");
            SetDataRowValue(y, "Gamma_c_Right", u != null ? (IsNotANumber(ReadLoopGammaC(u)) ? "-" : ConvertNumberValue(MeasureConverter, ReadLoopGammaC(u))) : "-");
            SetDataRowValue(y, "Gamma_s_Right", u != null ? (IsNotANumber(ReadLoopGammaS(u)) ? "-" : ConvertNumberValue(MeasureConverter, ReadLoopGammaS(u))) : "-");
            SetDataRowValue(y, "Sigma_Ed_loop_Right", u != null ? (IsNotANumber(ReadLoopSigmaEdLoop(u)) ? "-" : ConvertStressValue(MeasureConverter, ReadLoopSigmaEdLoop(u), true)) : "-");
            SetDataRowValue(y, "V_Ed_Right", u != null ? (IsNotANumber(ReadLoopVEd(u)) ? "-" : ConvertForceValue(MeasureConverter, ReadLoopVEd(u), true)) : "-");
            SetDataRowValue(y, "alpha_Right", u != null ? (IsNotANumber(ReadLoopAlphaCc(u)) ? "-" : ConvertNumberScaled(MeasureConverter, ReadLoopAlphaCc(u), 0)) : "-");
            SetDataRowValue(y, "d_loop_Right", u != null ? (IsNotANumber(ReadLoopDLoop(u)) ? "-" : ConvertShortLength2(MeasureConverter, ReadLoopDLoop(u))) : "-");
            SetDataRowValue(y, "d_cap_Right", u != null ? (IsNotANumber(ReadLoopDCap(u)) ? "-" : ConvertShortLength2(MeasureConverter, ReadLoopDCap(u))) : "-");
            SetDataRowValue(y, "n_l_loop_Right", u != null ? (IsNotANumber(ReadLoopNLegsLoop(u)) ? "-" : ConvertNumberScaled(MeasureConverter, ReadLoopNLegsLoop(u), 0)) : "-");
            SetDataRowValue(y, "n_l_cap_Right", u != null ? (IsNotANumber(ReadLoopNLegsCap(u)) ? "-" : ConvertNumberScaled(MeasureConverter, ReadLoopNLegsCap(u), 0)) : "-");
            SetDataRowValue(y, "n_loop_Right", u != null ? (IsNotANumber(ReadLoopNLoop(u)) ? "-" : ConvertNumberScaled(MeasureConverter, ReadLoopNLoop(u), 0)) : "-");
            // This is the last column written. The row is not returned; the caller reaches it only
            // through table e.
            SetDataRowValue(y, "n_cap_Right", u != null ? (IsNotANumber(ReadLoopNCap(u)) ? "-" : ConvertNumberScaled(MeasureConverter, ReadLoopNCap(u), 0)) : "-");
        }
	}
}
