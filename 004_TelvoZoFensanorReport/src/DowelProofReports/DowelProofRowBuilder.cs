/*
 * Turns the left and right proof results of one dowel connection position into rows of a report
 * DataTable, pairing the two sides by their report text. Left proofs are first gathered into a
 * dictionary keyed by that text. Each right proof then either takes its matching left entry and
 * fills both column groups, or fills only the right group and puts dashes on the left. Left
 * entries that are never matched are written last, with dashes on the right. Every row also
 * repeats the position, dowel, joint width and range-check columns, and numeric cells whose value
 * is NaN or zero show a dash.
 */
namespace DowelProofReports
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using torronia.Toolkit.Collections;
    using torronia.Toolkit.Geometry;
    using torronia.Toolkit.Localization;
    using TelvoZo.Fensanor.Entities;

    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// Appends one row per distinct proof name to data, so the table must already define every
        /// column written here, or the row indexer throws. Parameter i is a copy, so incrementing
        /// it inside the method leaves the caller's variable unchanged. culture feeds both the
        /// dowel name and the standard joint width range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddProofRows(
            Country culture,
            EnLoadCombinationResult loadCombination,
            DowelConnectionResult connectionResult,
            IElementResult elementResult,
            IEnumerable<IProof> iproofs,
            IEnumerable<IProof> jproofs,
            int dowelId,
            int i,
            DataTable data,
            bool isSteel,
            bool isOnlySteel,
            bool isAustraliaLoadCombination)
        {
            // Holds the left proofs that still wait for a right partner, keyed by report text.
            // Matched entries are removed in the right loop, so after that loop only left-only
            // proofs remain.
            var proofsList = new Dictionary<string, IProof>();
            // A caller passing 0 gets PositionId 1 on every row written by this call.
            i++;

            if (jproofs != null)
            {
                // Count() and ElementAt(j) are evaluated again on each pass, so the loop walks the
                // sequence by index.
                for (int j = 0; j < jproofs.Count(); j++)
                {
                    // When ProofsLeft is null, no left proof is collected, and every right proof
                    // ends up in the right-only branch.
                    if (loadCombination.ProofsLeft != null)
                    {
                        IProof proofLeft = jproofs.ElementAt(j);
                        string proofName = GetReportText(loadCombination.ProofsLeft, proofLeft);
                        // Dictionary.Add throws ArgumentException if two left proofs produce the
                        // same report text.
                        proofsList.Add(proofName, proofLeft);
                    }
                }
            }

            if (iproofs != null)
            {
                for (int j = 0; j < iproofs.Count(); j++)
                {
                    // When ProofsRight is null, no right rows are written, and every collected
                    // left proof falls through to the final loop.
                    if (loadCombination.ProofsRight != null)
                    {
                        IProof proofRight = iproofs.ElementAt(j);
                        string proofName = GetReportText(loadCombination.ProofsRight, proofRight);

                        // A name present on both sides yields a single combined row. Otherwise the
                        // right proof gets a row of its own.
                        if (proofsList.ContainsKey(proofName))
                        {
                            // Rows.Add() appends an empty row to the table first, and the cells
                            // are filled afterwards.
                            DataRow row = data.Rows.Add();
                            row["PositionId"] = i;
                            row["JointSectionId"] = dowelId;
                            // All three row kinds in this method set this column to false.
                            row["IsAustraliaLoadCombination"] = false;
                            row["ProofName"] = proofName;
                            row["IsHorizontal"] = proofRight.Position.IsHorizontalLoadDowel;
                            row["IsSteel"] = isSteel;
                            row["IsOnlySteel"] = isOnlySteel;
                            row["DowelName"] = elementResult.DowelSystemElement.GetElementName(connectionResult.DowelConnection.TotalJointWidth, culture);
                            // All positions, then the horizontal ones, then the rest. For example,
                            // 6 positions with 2 horizontal give 6, 2 and 4.
                            row["DowelConnId"] = elementResult.Positions.Count();
                            row["DowelConnIdHor"] = elementResult.Positions.Where((ElementPosition e) => e.IsHorizontalLoadDowel).Count();
                            row["DowelConnIdVert"] = elementResult.Positions.Where((ElementPosition e) => !e.IsHorizontalLoadDowel).Count();
                            // The shown width is the section width plus the longitudinal movement,
                            // e.g. 20 + 10 gives 30 before unit conversion. Only a NaN width gives
                            // a dash, so a NaN movement still goes through to the converter.
                            row["TotalJointWidth"] = double.IsNaN(connectionResult.DowelConnection.ExpansionJointSection.Width) ? "-" : MeasureConverter.ConvertShortLength(connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement);
                            // A lateral movement that is NaN or exactly 0 is shown as a dash
                            // rather than a converted length.
                            row["LateralDowelMovement"] = double.IsNaN(connectionResult.DowelConnection.LateralMovement) || connectionResult.DowelConnection.LateralMovement == 0 ? "-" : MeasureConverter.ConvertShortLength(connectionResult.DowelConnection.LateralMovement);
                            // Both sides use moment units only when the right proof is the right
                            // side's face-of-wall structural safety proof. The left values follow
                            // the right proof's test here.
                            if (proofRight is FaceOfWallProof && loadCombination.ProofsRight.StructSafetyFaceOfWall.Equals(proofRight))
                            {
                                // A NaN or exactly zero action or resistance is shown as "-"
                                // instead of a converted value.
                                row["ActionLeft"] = double.IsNaN(proofsList[proofName].Action) || proofsList[proofName].Action == 0 ? "-" : MeasureConverter.ConvertMoment(proofsList[proofName].Action, true);
                                row["ResistanceLeft"] = double.IsNaN(proofsList[proofName].Resistance) || proofsList[proofName].Resistance == 0 ? "-" : MeasureConverter.ConvertMoment(proofsList[proofName].Resistance, true);
                                row["ActionRight"] = double.IsNaN(proofRight.Action) || proofRight.Action == 0 ? "-" : MeasureConverter.ConvertMoment(proofRight.Action, true);
                                row["ResistanceRight"] = double.IsNaN(proofRight.Resistance) || proofRight.Resistance == 0 ? "-" : MeasureConverter.ConvertMoment(proofRight.Resistance, true);
                            }
                            else
                            {
                                row["ActionLeft"] = double.IsNaN(proofsList[proofName].Action) || proofsList[proofName].Action == 0 ? "-" : MeasureConverter.ConvertForce(proofsList[proofName].Action, true);
                                row["ResistanceLeft"] = double.IsNaN(proofsList[proofName].Resistance) || proofsList[proofName].Resistance == 0 ? "-" : MeasureConverter.ConvertForce(proofsList[proofName].Resistance, true);
                                row["ActionRight"] = double.IsNaN(proofRight.Action) || proofRight.Action == 0 ? "-" : MeasureConverter.ConvertForce(proofRight.Action, true);
                                row["ResistanceRight"] = double.IsNaN(proofRight.Resistance) || proofRight.Resistance == 0 ? "-" : MeasureConverter.ConvertForce(proofRight.Resistance, true);
                            }
                            // Any state other than Ok, NotRelevant included, gets the "not
                            // provided" text. Not-relevant proofs are flagged separately below.
                            row["ProofStateLeft"] = proofsList[proofName].ProofState == ProofState.Ok ? Localizer.Localize("Report.ProofProvided") : Localizer.Localize("Report.ProofNotProvided");
                            // Utilization is divided by 100 before P0 formatting. A stored 85
                            // becomes 0.85 and is shown as 85 percent, with no decimals, in the
                            // current culture's percent format.
                            row["UtilizationLeft"] = String.Format("{0:P0}", proofsList[proofName].Utilization / 100);
                            row["ProofStateRight"] = proofRight.ProofState == ProofState.Ok ? Localizer.Localize("Report.ProofProvided") : Localizer.Localize("Report.ProofNotProvided");
                            row["UtilizationRight"] = String.Format("{0:P0}", proofRight.Utilization / 100);

                            // This runs after the moment/force assignment, so the concrete loop
                            // reinforcement proof ends up in stress units, overwriting the four
                            // values set above.
                            if (proofName == Localizer.Localize("Report.ConcreteLoopReinfProof").ToString())
                            {
                                row["ActionLeft"] = double.IsNaN(proofsList[proofName].Action) || proofsList[proofName].Action == 0 ? "-" : MeasureConverter.ConvertStress(proofsList[proofName].Action, true);
                                row["ResistanceLeft"] = double.IsNaN(proofsList[proofName].Resistance) || proofsList[proofName].Resistance == 0 ? "-" : MeasureConverter.ConvertStress(proofsList[proofName].Resistance, true);
                                row["ActionRight"] = double.IsNaN(proofRight.Action) || proofRight.Action == 0 ? "-" : MeasureConverter.ConvertStress(proofRight.Action, true);
                                row["ResistanceRight"] = double.IsNaN(proofRight.Resistance) || proofRight.Resistance == 0 ? "-" : MeasureConverter.ConvertStress(proofRight.Resistance, true);
                            }

                            // A combined row counts as not relevant only when both sides are
                            // NotRelevant. One relevant side keeps the flag false.
                            if (proofRight.ProofState == ProofState.NotRelevant && proofsList[proofName].ProofState == ProofState.NotRelevant)
                            {
                                row["IsProofStateNOTRelevant"] = true;
                            }
                            else
                            {
                                row["IsProofStateNOTRelevant"] = false;
                            }

                            // The range comes from the connection's selected element, not from
                            // elementResult, and is compared against width plus longitudinal
                            // movement.
                            Range<Double> elementWidthRange = connectionResult.SelectedElementResult.DowelSystemElement.GetStandardJointWidthRange(culture);
                            // Each bound is checked only if the range includes it. With an upper
                            // bound of 40, a width of 30 and a movement of 15 give 45, so the row
                            // is flagged.
                            if (elementWidthRange.IncludesUpperBound &&
                                connectionResult.DowelConnection.ExpansionJointSection.Width +
                                connectionResult.DowelConnection.LongitudinalMovement > elementWidthRange.UpperBound)
                            {
                                row["IsJointWidthOutOfRange"] = true;
                            }
                            else if (elementWidthRange.IncludesLowerBound &&
                                connectionResult.DowelConnection.ExpansionJointSection.Width +
                                connectionResult.DowelConnection.LongitudinalMovement < elementWidthRange.LowerBound)
                            {
                                row["IsJointWidthOutOfRange"] = true;
                            }
                            else
                            {
                                // A sum equal to a bound is in range because the comparisons are
                                // strict. A NaN sum fails both comparisons and also lands here.
                                row["IsJointWidthOutOfRange"] = false;
                            }
                            // Removing the match keeps this left proof out of the final loop. A
                            // second right proof with the same name then finds no entry and gets a
                            // right-only row.
                            proofsList.Remove(proofName);
                        }
                        else
                        {
                            // Right-only row: the name exists on the right side, or its left
                            // partner was already consumed.
                            DataRow row = data.Rows.Add();
                            row["PositionId"] = i;
                            row["JointSectionId"] = dowelId;
                            row["IsAustraliaLoadCombination"] = false;
                            row["ProofName"] = proofName;
                            row["IsHorizontal"] = proofRight.Position.IsHorizontalLoadDowel;
                            row["IsSteel"] = isSteel;
                            row["IsOnlySteel"] = isOnlySteel;
                            row["DowelName"] = elementResult.DowelSystemElement.GetElementName(connectionResult.DowelConnection.TotalJointWidth, culture);
                            row["DowelConnId"] = elementResult.Positions.Count();
                            row["DowelConnIdHor"] = elementResult.Positions.Where((ElementPosition e) => e.IsHorizontalLoadDowel).Count();
                            row["DowelConnIdVert"] = elementResult.Positions.Where((ElementPosition e) => !e.IsHorizontalLoadDowel).Count();
                            row["TotalJointWidth"] = double.IsNaN(connectionResult.DowelConnection.ExpansionJointSection.Width) ? "-" : MeasureConverter.ConvertShortLength(connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement);
                            row["LateralDowelMovement"] = double.IsNaN(connectionResult.DowelConnection.LateralMovement) || connectionResult.DowelConnection.LateralMovement == 0 ? "-" : MeasureConverter.ConvertShortLength(connectionResult.DowelConnection.LateralMovement);
                            // The left column group is all dashes because this name has no left
                            // proof.
                            row["ActionLeft"] = "-";
                            row["ProofStateLeft"] = "-";
                            row["UtilizationLeft"] = "-";
                            row["ResistanceLeft"] = "-";
                            // The unit choice uses the same right-side face-of-wall test as the
                            // combined row.
                            if (proofRight is FaceOfWallProof && loadCombination.ProofsRight.StructSafetyFaceOfWall.Equals(proofRight))
                            {
                                row["ActionRight"] = double.IsNaN(proofRight.Action) || proofRight.Action == 0 ? "-" : MeasureConverter.ConvertMoment(proofRight.Action, true);
                                row["ResistanceRight"] = double.IsNaN(proofRight.Resistance) || proofRight.Resistance == 0 ? "-" : MeasureConverter.ConvertMoment(proofRight.Resistance, true);
                            }
                            else
                            {
                                row["ActionRight"] = double.IsNaN(proofRight.Action) || proofRight.Action == 0 ? "-" : MeasureConverter.ConvertForce(proofRight.Action, true);
                                row["ResistanceRight"] = double.IsNaN(proofRight.Resistance) || proofRight.Resistance == 0 ? "-" : MeasureConverter.ConvertForce(proofRight.Resistance, true);
                            }
                            row["ProofStateRight"] = proofRight.ProofState == ProofState.Ok ? Localizer.Localize("Report.ProofProvided") : Localizer.Localize("Report.ProofNotProvided");
                            row["UtilizationRight"] = String.Format("{0:P0}", proofRight.Utilization / 100);

                            // Overrides the right values just set, so this proof is reported in
                            // stress units.
                            if (proofName == Localizer.Localize("Report.ConcreteLoopReinfProof").ToString())
                            {
                                row["ActionRight"] = double.IsNaN(proofRight.Action) || proofRight.Action == 0 ? "-" : MeasureConverter.ConvertStress(proofRight.Action, true);
                                row["ResistanceRight"] = double.IsNaN(proofRight.Resistance) || proofRight.Resistance == 0 ? "-" : MeasureConverter.ConvertStress(proofRight.Resistance, true);
                            }

                            // With no left proof, only the right state decides the not-relevant
                            // flag.
                            if (proofRight.ProofState == ProofState.NotRelevant)
                            {
                                row["IsProofStateNOTRelevant"] = true;
                            }
                            else
                            {
                                row["IsProofStateNOTRelevant"] = false;
                            }

                            // Same range check as in the combined row, with the same strict bounds
                            // and the same NaN behavior.
                            Range<Double> elementWidthRange = connectionResult.SelectedElementResult.DowelSystemElement.GetStandardJointWidthRange(culture);
                            if (elementWidthRange.IncludesUpperBound &&
                                connectionResult.DowelConnection.ExpansionJointSection.Width +
                                connectionResult.DowelConnection.LongitudinalMovement > elementWidthRange.UpperBound)
                            {
                                row["IsJointWidthOutOfRange"] = true;
                            }
                            else if (elementWidthRange.IncludesLowerBound &&
                                connectionResult.DowelConnection.ExpansionJointSection.Width +
                                connectionResult.DowelConnection.LongitudinalMovement < elementWidthRange.LowerBound)
                            {
                                row["IsJointWidthOutOfRange"] = true;
                            }
                            else
                            {
                                row["IsJointWidthOutOfRange"] = false;
                            }
                        }
                    }
                }
            }

            // What remains are left proofs whose names no right proof matched.
            if (proofsList.Count() != 0)
            {
                // These rows come after all right-side rows, in the dictionary's enumeration
                // order.
                foreach (var proof in proofsList)
                {
                    DataRow row = data.Rows.Add();
                    row["PositionId"] = i;
                    row["JointSectionId"] = dowelId;
                    row["IsAustraliaLoadCombination"] = false;
                    row["ProofName"] = proof.Key;
                    row["IsHorizontal"] = proof.Value.Position.IsHorizontalLoadDowel;
                    row["IsSteel"] = isSteel;
                    row["IsOnlySteel"] = isOnlySteel;
                    row["DowelName"] = elementResult.DowelSystemElement.GetElementName(connectionResult.DowelConnection.TotalJointWidth, culture);
                    row["DowelConnId"] = elementResult.Positions.Count();
                    row["DowelConnIdHor"] = elementResult.Positions.Where((ElementPosition e) => e.IsHorizontalLoadDowel).Count();
                    row["DowelConnIdVert"] = elementResult.Positions.Where((ElementPosition e) => !e.IsHorizontalLoadDowel).Count();
                    row["TotalJointWidth"] = double.IsNaN(connectionResult.DowelConnection.ExpansionJointSection.Width) ? "-" : MeasureConverter.ConvertShortLength(connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement);
                    row["LateralDowelMovement"] = double.IsNaN(connectionResult.DowelConnection.LateralMovement) || connectionResult.DowelConnection.LateralMovement == 0 ? "-" : MeasureConverter.ConvertShortLength(connectionResult.DowelConnection.LateralMovement);
                    // Here the face-of-wall test uses ProofsLeft. Entries exist only when
                    // ProofsLeft was non-null during collection.
                    if (proof.Value is FaceOfWallProof && loadCombination.ProofsLeft.StructSafetyFaceOfWall.Equals(proof.Value))
                    {
                        row["ActionLeft"] = double.IsNaN(proof.Value.Action) || proof.Value.Action == 0 ? "-" : MeasureConverter.ConvertMoment(proof.Value.Action, true);
                        row["ResistanceLeft"] = double.IsNaN(proof.Value.Resistance) || proof.Value.Resistance == 0 ? "-" : MeasureConverter.ConvertMoment(proof.Value.Resistance, true);
                    }
                    else
                    {
                        row["ActionLeft"] = double.IsNaN(proof.Value.Action) || proof.Value.Action == 0 ? "-" : MeasureConverter.ConvertForce(proof.Value.Action, true);
                        row["ResistanceLeft"] = double.IsNaN(proof.Value.Resistance) || proof.Value.Resistance == 0 ? "-" : MeasureConverter.ConvertForce(proof.Value.Resistance, true);
                    }
                    row["ProofStateLeft"] = proof.Value.ProofState == ProofState.Ok ? Localizer.Localize("Report.ProofProvided") : Localizer.Localize("Report.ProofNotProvided");
                    row["UtilizationLeft"] = String.Format("{0:P0}", proof.Value.Utilization / 100);

                    // The stress override comes after the moment/force choice, so it wins for the
                    // concrete loop reinforcement proof.
                    if (proof.Key == Localizer.Localize("Report.ConcreteLoopReinfProof").ToString())
                    {
                        row["ActionLeft"] = double.IsNaN(proof.Value.Action) || proof.Value.Action == 0 ? "-" : MeasureConverter.ConvertStress(proof.Value.Action, true);
                        row["ResistanceLeft"] = double.IsNaN(proof.Value.Resistance) || proof.Value.Resistance == 0 ? "-" : MeasureConverter.ConvertStress(proof.Value.Resistance, true);
                    }
                    // The right column group is all dashes because this name has no right proof.
                    row["ActionRight"] = "-";
                    row["ProofStateRight"] = "-";
                    row["UtilizationRight"] = "-";
                    row["ResistanceRight"] = "-";

                    // Only the left state decides the not-relevant flag for a left-only row.
                    if (proof.Value.ProofState == ProofState.NotRelevant)
                    {
                        row["IsProofStateNOTRelevant"] = true;
                    }
                    else
                    {
                        row["IsProofStateNOTRelevant"] = false;
                    }

                    // Same range check again, so all three row kinds flag the joint width in the
                    // same way.
                    Range<Double> elementWidthRange = connectionResult.SelectedElementResult.DowelSystemElement.GetStandardJointWidthRange(culture);
                    if (elementWidthRange.IncludesUpperBound &&
                        connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement > elementWidthRange.UpperBound)
                    {
                        row["IsJointWidthOutOfRange"] = true;
                    }
                    else if (elementWidthRange.IncludesLowerBound &&
                        connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement < elementWidthRange.LowerBound)
                    {
                        row["IsJointWidthOutOfRange"] = true;
                    }
                    else
                    {
                        row["IsJointWidthOutOfRange"] = false;
                    }
                }
            }
        }
    }
}
