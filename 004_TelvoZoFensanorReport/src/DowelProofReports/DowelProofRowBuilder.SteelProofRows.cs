/*
 * Fills one report row per steel proof of a dowel joint, showing the left and right proof values
 * side by side in a DataTable together with formula strings that depend on the dowel system type.
 * Each value is read from the proof through a getter delegate and passed to FormatProofValue. That
 * method returns "-" when the proof is missing or the value is NaN, and otherwise converts the
 * value through MeasureConverter as a force, stress, volume, plain number or short length.
 * Short-length precision on the shared MeasureConverter is raised to 3 only for the X columns and
 * then restored.
 */
using System;
using System.Data;

using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// Builds one row from a left proof (ll) and a right proof (rl), either of which may be
        /// null; each column name ends in _Left or _Right to match its side.
        /// </summary>
        protected virtual void FillProofRows(DataTable inputTable, int posId, int jointSectionId, SteelProof rl, SteelProof ll, string proofName, DowelSystemType systemType)
        {
            // Rows.Add with no values creates a row and attaches it to the table at once, so every
            // column assigned below must already exist in inputTable.
            DataRow row = inputTable.Rows.Add();

            row["PositionId"] = posId;
            row["JointSectionId"] = jointSectionId;
            // The horizontal flag comes from the left proof whenever it exists and falls back to
            // the right proof only when ll is null.
            row["IsHorizontal"] = ll != null ? ReadElementHorizontalLoadDowel(ReadProofPosition(ll)) : ReadElementHorizontalLoadDowel(ReadProofPosition(rl));

            row["ProofName"] = proofName;

            // isVisible is set only when at least one side has a proof; with both null the column
            // keeps its default value.
            if (ll != null || rl != null)
            {
                row["isVisible"] = true;
            }

            row["Action_Left"] = FormatForce(ll, ReadProofAction);
            // Unlike the right side, a null left proof yields the localized not-provided text
            // instead of "-", so the left column is never blank.
            row["ProofState_Left"] = (ll != null && ReadProofState(ll) == ProofState.Ok) ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided");
            // Utilization is divided by 100 before P0 formatting, which multiplies by 100 again
            // and rounds to a whole percent: 85.4 becomes 0.854 and prints as about 85 %.
            row["Utilization_Left"] = (ll != null) ? string.Format("{0:P0}", ReadProofUtilization(ll) / 100d) : "-";
            row["Resistance_Left"] = FormatForce(ll, ReadProofResistance);
            row["D_k_Left"] = FormatShortLength(ll, GetSteelDK);
            row["D_o_Left"] = FormatShortLength(ll, GetSteelDO);
            row["F_stroke_Mu_L_Left"] = FormatNumber(ll, GetSteelFStrokeMuL);
            row["F_stroke_Mu_Q_Left"] = FormatNumber(ll, GetSteelFStrokeMuQ);
            row["F_yk_Left"] = FormatStress(ll, GetSteelFYk2);
            row["Gamma_s_Left"] = FormatNumber(ll, GetSteelGammaS);
            row["Gamma_s_ab_Left"] = FormatNumber(ll, GetSteelGammaSAb);
            row["V_Ed_Left"] = FormatForce(ll, GetSteelVEd);
            row["V_Rd_1_Left"] = FormatForce(ll, GetSteelVRd1);
            row["V_Rd_2_Left"] = FormatForce(ll, GetSteelVRd2);
            row["V_Rd_s_Left"] = FormatForce(ll, GetSteelVRdS);
            row["V_pl_Rd_Left"] = FormatForce(ll, GetSteelVplRd);
            row["W_pl_Left"] = FormatVolume(ll, GetSteelWpl);
            row["Z_Left"] = FormatShortLength(ll, GetSteelZ);
            row["D_ab_Left"] = FormatShortLength(ll, GetSteelDAb);
            row["F_yk_ab_Left"] = FormatStress(ll, GetSteelFYkAb);
            row["V_Rd_ab_Left"] = FormatForce(ll, GetSteelVRdAb);
            row["L_acb_Left"] = FormatShortLength(ll, GetSteelLAcb);
            row["L_cor_Left"] = FormatShortLength(ll, GetSteelCorrectionFactor);
            row["V_Rd_el_Left"] = FormatForce(ll, GetSteelVRdEl);

            // Saves the current short-length precision so it can be put back once X has been
            // formatted.
            int precision = GetShortLengthPrecision(MeasureConverter);
            SetShortLengthPrecision(MeasureConverter, 3);
            row["X_Left"] = FormatShortLength(ll, GetSteelX);
            // Restoring here keeps every later short-length column at the caller's precision
            // rather than at 3.
            SetShortLengthPrecision(MeasureConverter, precision);

            row["F_sp_Left"] = FormatNumber(ll, GetSteelFSp);
            // With a proof present, this compares V_Rd2 with half of V_pl_Rd to choose the formula
            // text. For example, V_Rd2 = 40 and V_pl_Rd = 100 gives 40 <= 50, so the first text is
            // used. A null proof gives "-".
            row["Formula_V_Rds_Left"] = (ll != null) ? (GetSteelVRd2(ll) <= GetSteelVplRd(ll) / 2) ? "V_{Rd2} \\lte{} V_{Rd,pl} / 2 ==>  V_{Rd,s} = V_{Rd,2}" : "V_{Rd2} \\gt{} V_{Rd,pl} / 2 ==>  V_{Rd,s} = V_{Rd,1}" : "-";

            // The right side repeats the left-side columns in the same order, reading from rl.
            row["Action_Right"] = FormatForce(rl, ReadProofAction);
            // A null right proof gives "-"; otherwise the state maps Ok to the provided text and
            // any other state to the not-provided text.
            row["ProofState_Right"] = (rl != null) ? (ReadProofState(rl) == ProofState.Ok) ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided") : "-";
            row["Utilization_Right"] = (rl != null) ? string.Format("{0:P0}", ReadProofUtilization(rl) / 100d) : "-";
            row["Resistance_Right"] = FormatForce(rl, ReadProofResistance);
            row["D_k_Right"] = FormatShortLength(rl, GetSteelDK);
            row["D_o_Right"] = FormatShortLength(rl, GetSteelDO);
            row["F_stroke_Mu_L_Right"] = FormatNumber(rl, GetSteelFStrokeMuL);
            row["F_stroke_Mu_Q_Right"] = FormatNumber(rl, GetSteelFStrokeMuQ);
            row["F_yk_Right"] = FormatStress(rl, GetSteelFYk2);
            row["Gamma_s_Right"] = FormatNumber(rl, GetSteelGammaS);
            row["Gamma_s_ab_Right"] = FormatNumber(rl, GetSteelGammaSAb);
            row["V_Ed_Right"] = FormatForce(rl, GetSteelVEd);
            row["V_Rd_1_Right"] = FormatForce(rl, GetSteelVRd1);
            row["V_Rd_2_Right"] = FormatForce(rl, GetSteelVRd2);
            row["V_Rd_s_Right"] = FormatForce(rl, GetSteelVRdS);
            row["V_pl_Rd_Right"] = FormatForce(rl, GetSteelVplRd);
            row["W_pl_Right"] = FormatVolume(rl, GetSteelWpl);
            row["Z_Right"] = FormatShortLength(rl, GetSteelZ);
            row["D_ab_Right"] = FormatShortLength(rl, GetSteelDAb);
            row["F_yk_ab_Right"] = FormatStress(rl, GetSteelFYkAb);
            row["V_Rd_ab_Right"] = FormatForce(rl, GetSteelVRdAb);
            row["L_acb_Right"] = FormatShortLength(rl, GetSteelLAcb);
            row["L_cor_Right"] = FormatShortLength(rl, GetSteelCorrectionFactor);
            row["V_Rd_el_Right"] = FormatForce(rl, GetSteelVRdEl);

            // Precision is read again rather than reused, so whatever value MeasureConverter holds
            // at this point is the one restored below.
            precision = GetShortLengthPrecision(MeasureConverter);
            SetShortLengthPrecision(MeasureConverter, 3);
            row["X_Right"] = FormatShortLength(rl, GetSteelX);
            SetShortLengthPrecision(MeasureConverter, precision);

            row["F_sp_Right"] = FormatNumber(rl, GetSteelFSp);
            // Same V_Rd2 against V_pl_Rd / 2 selection as on the left, evaluated on the right
            // proof.
            row["Formula_V_Rds_Right"] = (rl != null) ? (GetSteelVRd2(rl) <= GetSteelVplRd(rl) / 2) ? "V_{Rd2} \\lte{} V_{Rd,pl} / 2 ==>  V_{Rd,s} = V_{Rd,2}" : "V_{Rd2} \\gt{} V_{Rd,pl} / 2 ==>  V_{Rd,s} = V_{Rd,1}" : "-";

            // Formula columns are shared by both sides and depend only on systemType. Fensanor and
            // Sollabex fill all seven formula columns. SollabexLight and Egcodubel leave Formula_x
            // and Formula_V_Rd,ab unset. FensanorDnd, and any value not listed, sets none of them.
            switch (systemType)
            {
                case DowelSystemType.Fensanor:
                    // The doubled backslashes are C# escapes, so the stored text holds
                    // single-backslash commands such as \lte{} and \cdot{}.
                    row["Formula_V_Ed"] = "V_{Ed} \\lte{} min (f'_{\\mu{},L} \\cdot{} f'_{\\mu{},Q} \\cdot{} V_{Rd,s} , V_{Rd,ab})";
                    row["Formula_W_pl"] = "W_{pl} = \\fract{d_{ k}^{3}}{6}";
                    row["Formula_V_pl_Rd"] = "V_{pl,Rd} = \\fract{d_{ k}^{ 2}}{4} \\pi{} \\cdot{}  \\bracket{round}{()}{\\fract{f_{yk}}{ \\sqrt2{3} \\cdot{} \\gamma{}_{s}}}";
                    row["Formula_V_Rd1"] = "V_{Rd,1} = V_{pl,Rd} \\cdot{} \\bracket{round}{()}{\\bracket{round}{()}{1-V_{pl,Rd}\\cdot{} z} / \\bracket{round}{()}{8 \\cdot{} f_{yk} / \\gamma{}_{s} \\cdot{} W_{pl}}}";
                    row["Formula_V_Rd2"] = "V_{Rd,2} = \\bracket{round}{()}{2 \\cdot{} f_{yk} / \\gamma{}_{s} W_{pl}} / z";
                    row["Formula_x"] = "x = \\fract{0.5 \\cdot{} z + 5 \\cdot{} d_{ k} - 10}{5 \\cdot{} d_{ k} - 10 - 0.5 \\cdot{} min(d_{ ab}, 25)}";
                    row["Formula_V_Rd,ab"] = "V_{Rd,ab} = \\fract{d_{ ab}^{ 2} \\cdot{} \\pi{}}{4} \\cdot{} \\fract{f_{ yk,ab}}{\\gamma{}_{s,ab}} \\cdot{} 2 \\cdot{} cos(25) \\cdot{} \\fract{1}{x}";
                    break;
                case DowelSystemType.SollabexLight:
                    // This bound uses V_{Rd,El} in place of the Fensanor V_{Rd,ab}, which matches
                    // the missing x and V_Rd,ab formulas in this case.
                    row["Formula_V_Ed"] = "V_{Ed} \\lte{} min(f'_{\\mu{},L} \\cdot{} f'_{\\mu{},Q} \\cdot{} V_{Rd,s}, V_{Rd,El})";
                    row["Formula_W_pl"] = "W_{pl} = \\fract{d_{ k}^{3}}{6}";
                    row["Formula_V_pl_Rd"] = "V_{pl,Rd} = \\fract{d_{ k}^{ 2}}{4} \\pi{} \\cdot{}  \\bracket{round}{()}{\\fract{f_{yk}}{ \\sqrt2{3} \\cdot{} \\gamma{}_{s}}}";
                    row["Formula_V_Rd1"] = "V_{Rd,1} = V_{pl,Rd} \\cdot{} \\bracket{round}{()}{\\bracket{round}{()}{1-V_{pl,Rd} \\cdot{} (z+l_{ab} + f_{sp} \\cdot{} d_{o})}(4\\cdot{}f_{yk}/\\gamma{}_{s}\\cdot{}W_{pl})}";
                    row["Formula_V_Rd2"] = "V_{Rd,2} = \\bracket{round}{()}{f_{yk} / \\gamma{}_{s} W_{pl}} / (z + l_{ab} + f_{sp} \\cdot{} d_{o})";
                    break;
                case DowelSystemType.Sollabex:
                    // This bound takes the minimum of all three terms, combining both limits from
                    // the Fensanor and SollabexLight cases.
                    row["Formula_V_Ed"] = "V_{Ed} \\lte{} min(f'_{\\mu{},L} \\cdot{} f'_{\\mu{},Q} \\cdot{} V_{Rd,s} , V_{Rd,El} , V_{Rd,ab})";
                    row["Formula_W_pl"] = "W_{pl} = \\fract{d_{ k}^{3}}{6}";
                    row["Formula_V_pl_Rd"] = "V_{pl,Rd} = \\fract{d_{ k}^{ 2}}{4} \\pi{} \\cdot{}  \\bracket{round}{()}{\\fract{f_{yk}}{ \\sqrt2{3} \\cdot{} \\gamma{}_{s}}}";
                    row["Formula_V_Rd1"] = "V_{Rd,1} = V_{pl,Rd} \\cdot{} \\bracket{round}{()}{\\bracket{round}{()}{1-V_{pl,Rd} \\cdot{} (z+l_{acb}+f_{sp} \\cdot{} d_{o})}(4\\cdot{}f_{yk}/\\gamma{}_{s}\\cdot{}W_{pl})}";
                    row["Formula_V_Rd2"] = "V_{Rd,2} = \\bracket{round}{()}{f_{yk} / \\gamma{}_{s} W_{pl}} / (z + l_{ab} + f_{sp} \\cdot{} d_{o})";
                    row["Formula_x"] = "x = \\fract{0.5 \\cdot{} z + 5 \\cdot{} d_{ k} - 10}{5 \\cdot{} d_{ k} - 10 - 0.5 \\cdot{} min(d_{ ab}, 25)}";
                    row["Formula_V_Rd,ab"] = "V_{Rd,ab} = \\fract{d_{ ab}^{ 2} \\cdot{} \\pi{}}{4} \\cdot{} \\fract{f_{ yk,ab}}{\\gamma{}_{s,ab}} \\cdot{} 2 \\cdot{} cos(25) \\cdot{} \\fract{1}{x}";
                    break;
                case DowelSystemType.Egcodubel:
                    // The check has no min term, so V_Ed is compared only with the reduced
                    // V_{Rd,s}.
                    row["Formula_V_Ed"] = "V_{Ed} \\lte{} f'_{\\mu{},L} \\cdot{} f'_{\\mu{},Q} \\cdot{} V_{Rd,s}";
                    row["Formula_W_pl"] = "W_{pl} = \\fract{d_{ k}^{3}}{6}";
                    row["Formula_V_pl_Rd"] = "V_{pl,Rd} = \\fract{d_{ k}^{ 2}}{4} \\pi{} \\cdot{}  \\bracket{round}{()}{\\fract{f_{yk}}{ \\sqrt2{3} \\cdot{} \\gamma{}_{s}}}";
                    row["Formula_V_Rd1"] = "V_{Rd,1} = V_{pl,Rd} \\cdot{} \\bracket{round}{()}{\\bracket{round}{()}{1-V_{pl,Rd} \\cdot{} (z/2+f_{sp} \\cdot{} d_{o})}/(4\\cdot{}f_{yk}/\\gamma{}_{s}\\cdot{} W_{pl})}";
                    row["Formula_V_Rd2"] = "V_{Rd,2} = \\bracket{round}{()}{f_{yk} / \\gamma{}_{s} W_{pl}} / (z /2 + f_{sp} \\cdot{} d_{o})";
                    break;
                case DowelSystemType.FensanorDnd:
                    break;
            }
        }

        /// <summary>
        /// Returns object so that a cell can hold either the "-" string or whatever the converter
        /// produces. For a null proof, getValue is never called.
        /// </summary>
        private object FormatProofValue(SteelProof proof, Func<object, double> getValue, Func<double, object> convert)
        {
            if (proof == null)
            {
                return "-";
            }

            double value = getValue(proof);
            // A NaN from the getter is shown as "-" just like a missing proof, so the converters
            // never receive NaN.
            return double.IsNaN(value) ? "-" : convert(value);
        }

        private object FormatForce(SteelProof proof, Func<object, double> getValue)
        {
            // Formats force values by passing true as the converter's third argument, the same as
            // the stress and volume wrappers.
            return FormatProofValue(proof, getValue, value => ConvertForceValue(MeasureConverter, value, true));
        }

        private object FormatStress(SteelProof proof, Func<object, double> getValue)
        {
            return FormatProofValue(proof, getValue, value => ConvertStressValue(MeasureConverter, value, true));
        }

        private object FormatVolume(SteelProof proof, Func<object, double> getValue)
        {
            return FormatProofValue(proof, getValue, value => InvokeConvertVolume(MeasureConverter, value, true));
        }

        private object FormatNumber(SteelProof proof, Func<object, double> getValue)
        {
            // Unlike the force, stress and volume wrappers, this conversion takes no third
            // argument.
            return FormatProofValue(proof, getValue, value => ConvertNumberValue(MeasureConverter, value));
        }

        private object FormatShortLength(SteelProof proof, Func<object, double> getValue)
        {
            // Passes the same MeasureConverter whose short-length precision FillProofRows changes
            // around the X columns.
            return FormatProofValue(proof, getValue, value => ConvertShortLength2(MeasureConverter, value));
        }
    }
}
