/*
 * Turns the left-side and right-side proof results of one dowel position into rows of a report
 * DataTable, one row per proof label. Left proofs are first indexed by their report label. Each
 * right proof then either joins the left proof with the same label in one row or gets a row whose
 * left columns are dashes. Left proofs that were never matched get rows whose right columns are
 * dashes. Every row repeats the same dowel, joint and position data, formats numbers through the
 * inherited MeasureConverter and texts through Localizer, and prints zero or NaN values as a dash.
 */
namespace DowelProofReports
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;

    using TelvoZo.Fensanor.Entities;
    using TelvoZo.Fensanor.Report;
    using TelvoZo.Fensanor.Services;

    using torronia.Toolkit.Collections;
    using torronia.Toolkit.Geometry;

    /// <summary>Builds the report rows of the dowel connection proofs of a load combination.</summary>
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        #region Protected Methods

        /// <summary>Adds the proof rows of the load combination results to the report table.</summary>
        /// <param name="country">The localization of the country.</param>
        /// <param name="loadCombinationResult">The results of the load combination.</param>
        /// <param name="dndResult">The current result.</param>
        /// <param name="selectedElementResult">The selected element of the result.</param>
        /// <param name="proofsRight">The right proofs.</param>
        /// <param name="proofsLeft">The left proofs.</param>
        /// <param name="eccentricityIndex">The index of the selected eccentricity.</param>
        /// <param name="positionIndex">The index of the position.</param>
        /// <param name="reportRecordTable">The report <see cref="T:System.Data.DataTable">table</see> for the proofs.</param>
        /// <param name="isSteel">Is the proof of the dowel connection result calculated with material steel?</param>
        /// <param name="isOnlySteel">Is the proof of the dowel connection result calculated only with material steel?</param>
        /// <param name="isAustraliaLoadCombination">Not evaluated; the flag is derived from the country.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void AddProofRows(Country country, DndLoadCombinationResult loadCombinationResult, DowelConnectionResult dndResult, IElementResult selectedElementResult, IEnumerable<IProof> proofsRight, IEnumerable<IProof> proofsLeft, int eccentricityIndex, int positionIndex, DataTable reportRecordTable, bool isSteel, bool isOnlySteel, bool isAustraliaLoadCombination)
        {
            // Only the local copy changes, since the int is passed by value: a caller passing 0
            // gets PositionId 1 in every row, and its own variable keeps 0.
            positionIndex++;
            // Holds the left proofs that are still waiting for a right partner, keyed by report
            // label; matched entries are removed below, so whatever remains afterwards is
            // left-only.
            var leftProofs = new Dictionary<string, IProof>();

            if (proofsLeft != null)
            {
                // Left proofs are collected only when both the passed sequence and
                // loadCombinationResult.ProofsLeft are non-null; otherwise the dictionary stays
                // empty and every right proof lands in a right-only row.
                for (var i = 0; i < proofsLeft.Count(); i++)
                {
                    if (loadCombinationResult.ProofsLeft != null)
                    {
                        var proof = proofsLeft.ElementAt(i);
                        // The label comes from the whole left proof collection of the load
                        // combination together with the single proof, and it is the only key used
                        // to pair sides. Dictionary.Add throws ArgumentException if two left
                        // proofs produce the same label.
                        var proofName = GetDndProofReportLabel(loadCombinationResult.ProofsLeft, proof);
                        leftProofs.Add(proofName, proof);
                    }
                }
            }

            if (proofsRight != null)
            {
                // If proofsRight or loadCombinationResult.ProofsRight is null, no right-side rows
                // are written, and every collected left proof falls through to the left-only loop
                // at the end.
                for (var i = 0; i < proofsRight.Count(); i++)
                {
                    if (loadCombinationResult.ProofsRight != null)
                    {
                        var proof = proofsRight.ElementAt(i);
                        var proofName = GetDndProofReportLabel(loadCombinationResult.ProofsRight, proof);
                        // A label found on both sides yields one combined row. If two right proofs
                        // share a label, the first one consumes the left entry and the second one
                        // gets a right-only row.
                        if (leftProofs.ContainsKey(proofName))
                        {
                            // Rows.Add() with no values appends a row with default values to the
                            // table at once; the columns are then filled one by one, and each
                            // column name must exist in the table or the indexer throws.
                            var reportRecord = reportRecordTable.Rows.Add();

                            reportRecord["PositionId"] = positionIndex;
                            reportRecord["JointSectionId"] = eccentricityIndex;
                            // The Australia flag is computed here from the country code rather
                            // than taken from the isAustraliaLoadCombination parameter.
                            reportRecord["IsAustraliaLoadCombination"] = country.IsoCountryCode == "AS";
                            reportRecord["ProofName"] = proofName;
                            reportRecord["IsHorizontal"] = proof.Position.IsHorizontalLoadDowel;

                            reportRecord["IsSteel"] = isSteel;
                            reportRecord["IsOnlySteel"] = isOnlySteel;

                            reportRecord["DowelName"] = selectedElementResult.DowelSystemElement.GetElementName(dndResult.DowelConnection.TotalJointWidth, country);
                            // DowelConnId is the total number of positions of the selected
                            // element; the next two columns split that count by the
                            // horizontal-load flag. With 3 horizontal and 5 other positions, they
                            // read 8, 3 and 5.
                            reportRecord["DowelConnId"] = selectedElementResult.Positions.Count();

                            reportRecord["DowelConnIdHor"] = selectedElementResult.Positions
                            .Where(x => x.IsHorizontalLoadDowel == true).Count();
                            reportRecord["DowelConnIdVert"] = selectedElementResult.Positions
                            .Where(x => x.IsHorizontalLoadDowel == false).Count();

                            // Only a NaN joint width produces a dash; otherwise the shown value is
                            // width plus longitudinal movement. For example, 40 plus 10 is passed
                            // on as 50 to the short-length converter.
                            reportRecord["TotalJointWidth"] = double.IsNaN(dndResult.DowelConnection.ExpansionJointSection.Width) ? "-" : MeasureConverter.ConvertShortLength(dndResult.DowelConnection.ExpansionJointSection.Width + dndResult.DowelConnection.LongitudinalMovement);

                            // The lateral movement and each force below print a dash when the
                            // value is NaN or exactly zero, so a real zero never appears as a
                            // number.
                            reportRecord["LateralDowelMovement"] = double.IsNaN(dndResult.DowelConnection.LateralMovement) || dndResult.DowelConnection.LateralMovement == 0 ? "-" : MeasureConverter.ConvertShortLength(dndResult.DowelConnection.LateralMovement);

                            // The boolean argument passed to ConvertForce is always true in this
                            // method.
                            reportRecord["ActionLeft"] = double.IsNaN(leftProofs[proofName].Action) || leftProofs[proofName].Action == 0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(leftProofs[proofName].Action, true);
                            reportRecord["ProofStateLeft"] = leftProofs[proofName].ProofState == ProofState.Ok ? Localizer.Localize("Report.ProofProvided") : Localizer.Localize("Report.ProofNotProvided");
                            // Utilization is stored as a percentage number, so it is divided by
                            // 100 before the P0 format multiplies it back and rounds it. 87.4
                            // becomes 0.874 and prints as 87 % in the current culture's percent
                            // pattern.
                            reportRecord["UtilizationLeft"] = string.Format("{0:P0}", leftProofs[proofName].Utilization / 100);
                            reportRecord["ResistanceLeft"] = double.IsNaN(leftProofs[proofName].Resistance) || leftProofs[proofName].Resistance == 0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(leftProofs[proofName].Resistance, true);
                            reportRecord["ActionRight"] = double.IsNaN(proof.Action) || proof.Action == 0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(proof.Action, true);
                            reportRecord["ProofStateRight"] = proof.ProofState == ProofState.Ok ? Localizer.Localize("Report.ProofProvided") : Localizer.Localize("Report.ProofNotProvided");
                            reportRecord["UtilizationRight"] = string.Format("{0:P0}", proof.Utilization / 100);
                            reportRecord["ResistanceRight"] = double.IsNaN(proof.Resistance) || proof.Resistance == 0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(proof.Resistance, true);
                            // A combined row is marked not relevant only when both sides are
                            // NotRelevant; a single relevant side keeps the row relevant.
                            if (proof.ProofState == ProofState.NotRelevant && leftProofs[proofName].ProofState == ProofState.NotRelevant)
                            {
                                reportRecord["IsProofStateNOTRelevant"] = true;
                            }
                            else
                            {
                                reportRecord["IsProofStateNOTRelevant"] = false;
                            }

                            var jointWidthRange = dndResult.SelectedElementResult.DowelSystemElement.GetStandardJointWidthRange(country);
                            // The total width, which is joint width plus longitudinal movement, is
                            // checked against the element's standard range. A bound is tested only
                            // if the range includes it, and the comparisons are strict, so a width
                            // equal to a bound counts as in range. With an upper bound of 60, 50
                            // plus 15 gives 65, and the row is flagged. A NaN width fails both
                            // comparisons and gives false.
                            if (jointWidthRange.IncludesUpperBound && dndResult.DowelConnection.ExpansionJointSection.Width + dndResult.DowelConnection.LongitudinalMovement > jointWidthRange.UpperBound)
                            {
                                reportRecord["IsJointWidthOutOfRange"] = true;
                            }
                            else if (jointWidthRange.IncludesLowerBound && dndResult.DowelConnection.ExpansionJointSection.Width + dndResult.DowelConnection.LongitudinalMovement < jointWidthRange.LowerBound)
                            {
                                reportRecord["IsJointWidthOutOfRange"] = true;
                            }
                            else
                            {
                                reportRecord["IsJointWidthOutOfRange"] = false;
                            }

                            // Removing the matched entry keeps it from being written again as a
                            // left-only row at the end.
                            leftProofs.Remove(proofName);
                        }
                        else
                        {
                            // This is a right-only row: no left proof has this label, or that left
                            // proof was already used by an earlier right proof with the same
                            // label.
                            var reportRecord = reportRecordTable.Rows.Add();

                            reportRecord["PositionId"] = positionIndex;
                            reportRecord["JointSectionId"] = eccentricityIndex;
                            reportRecord["IsAustraliaLoadCombination"] = country.IsoCountryCode == "AS";
                            reportRecord["ProofName"] = proofName;
                            reportRecord["IsHorizontal"] = proof.Position.IsHorizontalLoadDowel;

                            reportRecord["IsSteel"] = isSteel;
                            reportRecord["IsOnlySteel"] = isOnlySteel;
                            reportRecord["DowelName"] = selectedElementResult.DowelSystemElement.GetElementName(dndResult.DowelConnection.TotalJointWidth, country);
                            reportRecord["DowelConnId"] = selectedElementResult.Positions.Count();

                            reportRecord["DowelConnIdHor"] = selectedElementResult.Positions
                            .Where(x => x.IsHorizontalLoadDowel == true).Count();
                            reportRecord["DowelConnIdVert"] = selectedElementResult.Positions
                            .Where(x => x.IsHorizontalLoadDowel == false).Count();

                            reportRecord["TotalJointWidth"] = double.IsNaN(dndResult.DowelConnection.ExpansionJointSection.Width) ? "-" : MeasureConverter.ConvertShortLength(dndResult.DowelConnection.ExpansionJointSection.Width + dndResult.DowelConnection.LongitudinalMovement);

                            reportRecord["LateralDowelMovement"] = double.IsNaN(dndResult.DowelConnection.LateralMovement) || dndResult.DowelConnection.LateralMovement == 0 ? "-" : MeasureConverter.ConvertShortLength(dndResult.DowelConnection.LateralMovement);

                            // The left columns get literal dashes rather than localized texts, so
                            // ProofStateLeft reads "-" instead of "proof not provided".
                            reportRecord["ActionLeft"] = "-";
                            reportRecord["ProofStateLeft"] = "-";
                            reportRecord["UtilizationLeft"] = "-";
                            reportRecord["ResistanceLeft"] = "-";
                            reportRecord["ActionRight"] = double.IsNaN(proof.Action) || proof.Action == 0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(proof.Action, true);
                            reportRecord["ProofStateRight"] = proof.ProofState == ProofState.Ok ? Localizer.Localize("Report.ProofProvided") : Localizer.Localize("Report.ProofNotProvided");
                            reportRecord["UtilizationRight"] = string.Format("{0:P0}", proof.Utilization / 100);
                            reportRecord["ResistanceRight"] = double.IsNaN(proof.Resistance) || proof.Resistance == 0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(proof.Resistance, true);
                            // With only one side present, the not-relevant flag depends on the
                            // right proof alone.
                            if (proof.ProofState == ProofState.NotRelevant)
                            {
                                reportRecord["IsProofStateNOTRelevant"] = true;
                            }
                            else
                            {
                                reportRecord["IsProofStateNOTRelevant"] = false;
                            }

                            // This is the same joint width range test as for combined rows; the
                            // result does not depend on the proof, so every row of one call gets
                            // the same flag.
                            var jointWidthRange = dndResult.SelectedElementResult.DowelSystemElement.GetStandardJointWidthRange(country);
                            if (jointWidthRange.IncludesUpperBound && dndResult.DowelConnection.ExpansionJointSection.Width + dndResult.DowelConnection.LongitudinalMovement > jointWidthRange.UpperBound)
                            {
                                reportRecord["IsJointWidthOutOfRange"] = true;
                            }
                            else if (jointWidthRange.IncludesLowerBound && dndResult.DowelConnection.ExpansionJointSection.Width + dndResult.DowelConnection.LongitudinalMovement < jointWidthRange.LowerBound)
                            {
                                reportRecord["IsJointWidthOutOfRange"] = true;
                            }
                            else
                            {
                                reportRecord["IsJointWidthOutOfRange"] = false;
                            }
                        }
                    }
                }
            }

            // Whatever is left in the dictionary had no right partner: either no right proofs were
            // available, or the labels did not match.
            if (leftProofs.Count() != 0)
            {
                // These rows come after all right-driven rows, so left-only proofs appear at the
                // end of this position's block in the table.
                foreach (var proof in leftProofs)
                {
                    var reportRecord = reportRecordTable.Rows.Add();
                    reportRecord["PositionId"] = positionIndex;
                    reportRecord["JointSectionId"] = eccentricityIndex;
                    reportRecord["IsAustraliaLoadCombination"] = country.IsoCountryCode == "AS";
                    reportRecord["ProofName"] = proof.Key;
                    // The horizontal flag comes from the left proof's own position, just as the
                    // other loops take it from the right proof.
                    reportRecord["IsHorizontal"] = proof.Value.Position.IsHorizontalLoadDowel;

                    reportRecord["IsSteel"] = isSteel;
                    reportRecord["IsOnlySteel"] = isOnlySteel;
                    reportRecord["DowelName"] = selectedElementResult.DowelSystemElement.GetElementName(dndResult.DowelConnection.TotalJointWidth, country);
                    reportRecord["DowelConnId"] = selectedElementResult.Positions.Count();

                    reportRecord["DowelConnIdHor"] = selectedElementResult.Positions
                    .Where(x => x.IsHorizontalLoadDowel == true).Count();
                    reportRecord["DowelConnIdVert"] = selectedElementResult.Positions
                    .Where(x => x.IsHorizontalLoadDowel == false).Count();

                    reportRecord["TotalJointWidth"] = double.IsNaN(dndResult.DowelConnection.ExpansionJointSection.Width) ? "-" : MeasureConverter.ConvertShortLength(dndResult.DowelConnection.ExpansionJointSection.Width + dndResult.DowelConnection.LongitudinalMovement);
                    reportRecord["LateralDowelMovement"] = double.IsNaN(dndResult.DowelConnection.LateralMovement) || dndResult.DowelConnection.LateralMovement == 0 ? "-" : MeasureConverter.ConvertShortLength(dndResult.DowelConnection.LateralMovement);
                    reportRecord["ActionLeft"] = double.IsNaN(proof.Value.Action) || proof.Value.Action == 0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(proof.Value.Action, true);
                    reportRecord["ProofStateLeft"] = proof.Value.ProofState == ProofState.Ok ? Localizer.Localize("Report.ProofProvided") : Localizer.Localize("Report.ProofNotProvided");
                    reportRecord["UtilizationLeft"] = string.Format("{0:P0}", proof.Value.Utilization / 100);
                    reportRecord["ResistanceLeft"] = double.IsNaN(proof.Value.Resistance) || proof.Value.Resistance == 0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(proof.Value.Resistance, true);
                    // The right columns are set to dashes for a left-only row, mirroring the
                    // right-only case above.
                    reportRecord["ActionRight"] = "-";
                    reportRecord["ProofStateRight"] = "-";
                    reportRecord["UtilizationRight"] = "-";
                    reportRecord["ResistanceRight"] = "-";
                    // The not-relevant flag here depends on the left proof alone.
                    if (proof.Value.ProofState == ProofState.NotRelevant)
                    {
                        reportRecord["IsProofStateNOTRelevant"] = true;
                    }
                    else
                    {
                        reportRecord["IsProofStateNOTRelevant"] = false;
                    }

                    // The joint width range test is repeated once per left-only row; it gives the
                    // same result as for the rows written earlier in this call.
                    var jointWidthRange = dndResult.SelectedElementResult.DowelSystemElement.GetStandardJointWidthRange(country);
                    if (jointWidthRange.IncludesUpperBound && dndResult.DowelConnection.ExpansionJointSection.Width + dndResult.DowelConnection.LongitudinalMovement > jointWidthRange.UpperBound)
                    {
                        reportRecord["IsJointWidthOutOfRange"] = true;
                    }
                    else if (jointWidthRange.IncludesLowerBound && dndResult.DowelConnection.ExpansionJointSection.Width + dndResult.DowelConnection.LongitudinalMovement < jointWidthRange.LowerBound)
                    {
                        reportRecord["IsJointWidthOutOfRange"] = true;
                    }
                    else
                    {
                        reportRecord["IsJointWidthOutOfRange"] = false;
                    }
                }
            }
        }
        #endregion
    }
}
