/*
 * Turns the design results of selected project positions into rows of a dataset's report tables,
 * with one table per proof kind. It walks every project position, keeps those in the selected set,
 * and for each dowel connection result finds its joint-section id in a lookup table. It then
 * collects the right-side and left-side concrete proofs from whichever load-combination result
 * type governs. Left proofs are indexed by report name so that each right proof can be written
 * together with the left proof of the same name. Left proofs with no right partner are written
 * afterwards with a null right side, and the dataset passed in is filled in place and returned.
 */
using TelvoZo.Fensanor.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DowelProofReports {
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase {
        /// <summary>
        /// Parameters: e is the project whose Positions are walked, o the positions to report, t a
        /// lookup table with JointSectionObject and JointSectionId columns, and u the dataset whose
        /// named tables receive rows. Nothing in u is cleared first, so a second call on the same
        /// dataset adds a second set of rows. The method is virtual, so a derived builder can
        /// replace the whole table-filling pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataSet FillProofTables2(TelvoZo.Fensanor.Entities.FensanorProject e, System.Collections.Generic.ICollection<TelvoZo.Fensanor.Entities.ProjectPosition> o, System.Data.DataTable t, System.Data.DataSet u) {
            // Loops by index over all project positions rather than over o, because v + 1 becomes
            // the position number in every row. Numbering therefore follows the whole project:
            // with positions A, B, C and only A and C selected, rows carry 1 and 3. Count and
            // ElementAt are evaluated again on each pass.
            for (int v = 0; v < System.Linq.Enumerable.Count<TelvoZo.Fensanor.Entities.ProjectPosition>(e.Positions); v++) {
                TelvoZo.Fensanor.Entities.ProjectPosition w = System.Linq.Enumerable.ElementAt<TelvoZo.Fensanor.Entities.ProjectPosition>(e.Positions, v);
                // Membership uses the equality that o's Contains applies. Skipped positions still
                // use up a number.
                if (o.Contains(w)) {
                    // Each dowel connection result of the position's design result is reported
                    // separately, and all of its rows share the same position number.
                    for (int x = 0; x < System.Linq.Enumerable.Count<TelvoZo.Fensanor.Entities.DowelConnectionResult>(w.DesignResult.DowelConnectionResults); x++) {
                        TelvoZo.Fensanor.Entities.DowelConnectionResult y = System.Linq.Enumerable.ElementAt<TelvoZo.Fensanor.Entities.DowelConnectionResult>(w.DesignResult.DowelConnectionResults, x);
                        // The selected element result's GovLoadCombinationResult decides which of
                        // the type branches below supplies the proofs.
                        TelvoZo.Fensanor.Entities.IElementResult z = y.SelectedElementResult;

                        // Stays 0 when no row of t matches, so rows for a connection with no
                        // listed section carry joint-section id 0.
                        int aa = 0;
                        // Linear scan of the lookup table; the first matching row wins and the
                        // loop breaks.
                        for (int ab = 0; ab < t.Rows.Count; ab++) {
                            object ac = t.Rows[ab]["JointSectionObject"];
                            // The id is converted before the comparison, so every row scanned up
                            // to the match must hold a value convertible to int, not only the
                            // matching row.
                            int ad = System.Convert.ToInt32(t.Rows[ab]["JointSectionId"]);
                            // The comparison calls Equals on the connection's
                            // ExpansionJointSection with the stored row object. That section must
                            // therefore be non-null, or this line throws.
                            if (((object)y.DowelConnection.ExpansionJointSection).Equals(ac)) {
                                aa = ad;
                                break;
                            }
                        }

                        // ae holds the right proofs and af the left proofs. Both stay null when
                        // the governing result is none of the four types checked or its proof
                        // containers are null, and then this connection writes no rows.
                        System.Collections.Generic.IEnumerable<TelvoZo.Fensanor.Entities.IProof> ae = null, af = null;
                        // Left proofs keyed by report name. Entries are removed as they are
                        // paired, so after the right-side loop only unpaired left proofs remain.
                        System.Collections.Generic.Dictionary<string, TelvoZo.Fensanor.Entities.Proof> ag = new System.Collections.Generic.Dictionary<string, TelvoZo.Fensanor.Entities.Proof>();

                        // The type checks are separate ifs, not else-ifs. A result matching a
                        // later check would overwrite ae and af set by an earlier one.
                        if (z.GovLoadCombinationResult is TelvoZo.Fensanor.Entities.EnLoadCombinationResult) {
                            TelvoZo.Fensanor.Entities.EnLoadCombinationResult ah = z.GovLoadCombinationResult as TelvoZo.Fensanor.Entities.EnLoadCombinationResult;
                            if (ah.ProofsRight != null) {
                                // Both sides are filtered through GetConcreteProofs with the
                                // connection's SelectedReinforcementResultType, and this branch
                                // uses the result as is.
                                ae = ah.ProofsRight.GetConcreteProofs(y.SelectedReinforcementResultType);
                            }
                            if (ah.ProofsLeft != null) {
                                af = ah.ProofsLeft.GetConcreteProofs(y.SelectedReinforcementResultType);
                            }
                        }
                        // This branch gets the same sides but also thins each list, so that of
                        // certain pairs of proofs only one is reported.
                        if (z.GovLoadCombinationResult is TelvoZo.Fensanor.Entities.DndLoadCombinationResult) {
                            TelvoZo.Fensanor.Entities.DndLoadCombinationResult ai = z.GovLoadCombinationResult as TelvoZo.Fensanor.Entities.DndLoadCombinationResult;
                            if (ai.ProofsRight != null) {
                                ae = ai.ProofsRight.GetConcreteProofs(y.SelectedReinforcementResultType);
                                // Materialised into a list so that entries can be removed before
                                // reporting.
                                System.Collections.Generic.List<TelvoZo.Fensanor.Entities.IProof> aj = ae.ToList();

                                // The guard tests Capacity, not Count. A list built from an empty
                                // sequence has capacity 0, so filtering is skipped in that case.
                                if(aj.Capacity != 0) {

                                    // When the Exists check passes, Single requires exactly one
                                    // match for both the IsDynamicAmplified and the
                                    // LacksDynamicAmplitude predicates and throws
                                    // InvalidOperationException otherwise. The
                                    // LacksDynamicAmplitude proof is then removed. Example: [edge
                                    // matched by IsDynamicAmplified, edge matched by
                                    // LacksDynamicAmplitude, punching] becomes [first edge,
                                    // punching].
                                    if(aj.Exists(PredicateCache.Instance.EdgeProofHasDynamicAmplitude)) {
                                        if(aj.Single(PredicateCache.Instance.EdgeProofIsDynamicAmplified) != null) {
                                            aj.Remove(aj.Single(PredicateCache.Instance.EdgeProofLacksDynamicAmplitude));
                                        }
                                    }

                                    // The same exactly-one rule and removal applies to the
                                    // punching pair.
                                    if(aj.Exists(PredicateCache.Instance.PunchingProofHasDynamicAmplitude)) {
                                        if(aj.Single(PredicateCache.Instance.PunchingProofIsDynamicAmplified) != null) {
                                            aj.Remove(aj.Single(PredicateCache.Instance.PunchingProofLacksDynamicAmplitude));
                                        }
                                    }

                                    // The same rule applies to the longitudinal-reinforcement
                                    // pair.
                                    if(aj.Exists(PredicateCache.Instance.LongReinfProofHasDynamicAmplitude)) {
                                        if(aj.Single(PredicateCache.Instance.LongReinfProofIsDynamicAmplified) != null) {
                                            aj.Remove(aj.Single(PredicateCache.Instance.LongReinfProofLacksDynamicAmplitude));
                                        }
                                    }

                                    // The same rule applies to the no-reinforcement pair.
                                    if(aj.Exists(PredicateCache.Instance.NoReinfProofHasDynamicAmplitude)) {
                                        if(aj.Single(PredicateCache.Instance.NoReinfProofIsDynamicAmplified) != null) {
                                            aj.Remove(aj.Single(PredicateCache.Instance.NoReinfProofLacksDynamicAmplitude));
                                        }
                                    }
                                }
                                // The thinned list replaces the unfiltered sequence as the
                                // right-side proofs.
                                ae = aj;
                            }
                            // The left side is thinned the same way but through its own set of
                            // predicates (MatchesAmplitude, AmplitudeActive, AmplitudeInactive).
                            if (ai.ProofsLeft != null) {
                                af = ai.ProofsLeft.GetConcreteProofs(y.SelectedReinforcementResultType);
                                System.Collections.Generic.List<TelvoZo.Fensanor.Entities.IProof> ak = af.ToList();

                                // Capacity guard as on the right side: an empty left list skips
                                // the four checks.
                                if(ak.Capacity != 0) {

                                    // Once Exists passes, exactly one proof must match
                                    // AmplitudeActive and exactly one must match
                                    // AmplitudeInactive, or Single throws. The AmplitudeInactive
                                    // one is removed.
                                    if(ak.Exists(PredicateCache.Instance.EdgeProofMatchesAmplitude)) {
                                        if(ak.Single(PredicateCache.Instance.EdgeProofAmplitudeActive) != null) {
                                            ak.Remove(ak.Single(PredicateCache.Instance.EdgeProofAmplitudeInactive));
                                        }
                                    }

                                    // Punching pair, same rule.
                                    if(ak.Exists(PredicateCache.Instance.PunchingProofMatchesAmplitude)) {
                                        if(ak.Single(PredicateCache.Instance.PunchingProofAmplitudeActive) != null) {
                                            ak.Remove(ak.Single(PredicateCache.Instance.PunchingProofAmplitudeInactive));
                                        }
                                    }

                                    // Longitudinal-reinforcement pair, same rule.
                                    if(ak.Exists(PredicateCache.Instance.LongReinfProofMatchesAmplitude)) {
                                        if(ak.Single(PredicateCache.Instance.LongReinfProofAmplitudeActive) != null) {
                                            ak.Remove(ak.Single(PredicateCache.Instance.LongReinfProofAmplitudeInactive));
                                        }
                                    }

                                    // No-reinforcement pair, same rule.
                                    if(ak.Exists(PredicateCache.Instance.NoReinfProofMatchesAmplitude)) {
                                        if(ak.Single(PredicateCache.Instance.NoReinfProofAmplitudeActive) != null) {
                                            ak.Remove(ak.Single(PredicateCache.Instance.NoReinfProofAmplitudeInactive));
                                        }
                                    }

                                }
                                // The thinned list replaces the left-side proofs used for pairing
                                // below.
                                af = ak;
                            }
                        }
                        // This branch takes both sides unfiltered, like the first one.
                        if (z.GovLoadCombinationResult is TelvoZo.Fensanor.Entities.SiaLoadCombinationResult) {

                            TelvoZo.Fensanor.Entities.SiaLoadCombinationResult al = z.GovLoadCombinationResult as TelvoZo.Fensanor.Entities.SiaLoadCombinationResult;
                            if (al.ProofsRight != null) {
                                ae = al.ProofsRight.GetConcreteProofs(y.SelectedReinforcementResultType);
                            }
                            if (al.ProofsLeft != null) {
                                af = al.ProofsLeft.GetConcreteProofs(y.SelectedReinforcementResultType);
                            }
                        }
                        // This branch also takes both sides unfiltered.
                        if (z.GovLoadCombinationResult is TelvoZo.Fensanor.Entities.AusLoadCombinationResult) {

                            TelvoZo.Fensanor.Entities.AusLoadCombinationResult am = z.GovLoadCombinationResult as TelvoZo.Fensanor.Entities.AusLoadCombinationResult;
                            if (am.ProofsRight != null) {
                                ae = am.ProofsRight.GetConcreteProofs(y.SelectedReinforcementResultType);
                            }
                            if (am.ProofsLeft != null) {
                                af = am.ProofsLeft.GetConcreteProofs(y.SelectedReinforcementResultType);
                            }
                        }

                        // Left proofs are indexed before the right ones are written, so pairing
                        // can look each one up by name.
                        if (af != null) {
                            foreach (TelvoZo.Fensanor.Entities.IProof ah in af) {
                                // Each IProof must be a Proof, or the cast throws
                                // InvalidCastException.
                                TelvoZo.Fensanor.Entities.Proof ai = (TelvoZo.Fensanor.Entities.Proof)ah;
                                string aj = GetReportName(ai);
                                // Add throws ArgumentException if two left proofs produce the same
                                // report name.
                                ag.Add(aj, ai);
                            }
                        }

                        // Only a holder: each branch below reassigns it to the dataset's table for
                        // that proof kind, so this new table never receives rows.
                        DataTable ah1 = new System.Data.DataTable();
                        // Right proofs drive the output. Each one is written once per matching
                        // type branch, with its left partner if one exists.
                        if (ae != null) {
                            foreach (TelvoZo.Fensanor.Entities.IProof ai in ae) {
                                TelvoZo.Fensanor.Entities.Proof aj = (TelvoZo.Fensanor.Entities.Proof)ai;
                                string ak = GetReportName(aj);
                                // Pairing by report name. Example: right names {A, B} and left
                                // names {B, C} give A with a null left, B with its left partner,
                                // and C later on its own.
                                TelvoZo.Fensanor.Entities.Proof al = null;
                                if (ag.ContainsKey(ak)) {
                                    al = ag[ak];
                                    // Removal keeps a paired left proof out of the unpaired pass
                                    // below.
                                    ag.Remove(ak);
                                }
                                // The type checks are independent ifs. A proof matching none
                                // writes nothing, and a type passing several checks is written
                                // once per branch. Every call gets the table, position number v +
                                // 1, joint-section id aa, right proof, left proof, report name and
                                // the position's dowel system type.
                                if (aj is TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof) {
                                    // Table names are used as spelled here and again in the
                                    // unpaired block below. Both must match the names in u, so a
                                    // rename needs changing in both places.
                                    ah1 = u.Tables["ConcreteNoReinfProof"];
                                    // The left partner is cast with as, so it arrives as null when
                                    // it has the same name but a different type.
                                    FillProofRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof, al as TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof, ak, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof) {
                                    ah1 = u.Tables["ConcreteLongReinfProof"];
                                    FillProofRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof, al as TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof, ak, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.EnConcretePunchingProof) {
                                    ah1 = u.Tables["ConcretePunchingProof"];
                                    FillProofRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.EnConcretePunchingProof, al as TelvoZo.Fensanor.Entities.EnConcretePunchingProof, ak, w.DowelSystemType);
                                }
                                // Shear, suspension-reinforcement, strut and edge proofs go
                                // through different row helpers than the plain FillProofRow ones.
                                // Each helper takes the same argument list.
                                if (aj is TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof) {
                                    ah1 = u.Tables["EnConcreteShearReinfProof"];
                                    AddShearProofRows(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof, al as TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof, ak, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.SuspReinfSteelProof) {
                                    ah1 = u.Tables["SuspReinfEndOfWallProof"];
                                    AddProofRows(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.SuspReinfSteelProof, al as TelvoZo.Fensanor.Entities.SuspReinfSteelProof, ak, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof) {
                                    ah1 = u.Tables["ConcreteStrutEndOfWallProof"];
                                    PopulateProofRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof, al as TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof, ak, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof) {
                                    ah1 = u.Tables["ConcreteLoopReinfProof"];
                                    FillProofRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof, al as TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof, ak, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.ConcreteEdgeProof) {
                                    ah1 = u.Tables["ConcreteEdgeProof"];
                                    AddProofRows(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.ConcreteEdgeProof, al as TelvoZo.Fensanor.Entities.ConcreteEdgeProof, ak, w.DowelSystemType);
                                }
                                // Face-of-wall proofs are split by ProofType across four tables. A
                                // ProofType other than the four listed writes no row.
                                if (aj is TelvoZo.Fensanor.Entities.FaceOfWallProof) {
                                    if ((aj as TelvoZo.Fensanor.Entities.FaceOfWallProof).ProofType == TelvoZo.Fensanor.Entities.FaceOfWallProofType.ConcreteStrut) {
                                        ah1 = u.Tables["FaceofWallConcreteStrutProof"];
                                        FillFaceOfWallConcreteStrutRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.FaceOfWallProof, al as TelvoZo.Fensanor.Entities.FaceOfWallProof, ak, w.DowelSystemType);
                                    } else if ((aj as TelvoZo.Fensanor.Entities.FaceOfWallProof).ProofType == TelvoZo.Fensanor.Entities.FaceOfWallProofType.HorizontalReinf) {
                                        ah1 = u.Tables["FaceofWallHorizontalProof"];
                                        FillFaceOfWallHorizontalRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.FaceOfWallProof, al as TelvoZo.Fensanor.Entities.FaceOfWallProof, ak, w.DowelSystemType);
                                    } else if ((aj as TelvoZo.Fensanor.Entities.FaceOfWallProof).ProofType == TelvoZo.Fensanor.Entities.FaceOfWallProofType.StructSafety) {
                                        ah1 = u.Tables["FaceofWallStructSafetyProof"];
                                        FillFaceOfWallStructSafetyRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.FaceOfWallProof, al as TelvoZo.Fensanor.Entities.FaceOfWallProof, ak, w.DowelSystemType);
                                    } else if ((aj as TelvoZo.Fensanor.Entities.FaceOfWallProof).ProofType == TelvoZo.Fensanor.Entities.FaceOfWallProofType.VerticalReinf) {
                                        ah1 = u.Tables["FaceofWallVerticalProof"];
                                        FillProofRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.FaceOfWallProof, al as TelvoZo.Fensanor.Entities.FaceOfWallProof, ak, w.DowelSystemType);
                                    }
                                }
                                // Proof types for the Dnd branch go to their own tables, using the
                                // edge, punching and FillProofRows helpers.
                                if (aj is TelvoZo.Fensanor.Entities.DndConcreteEdgeProof) {
                                    ah1 = u.Tables["DndConcreteEdgeProof"];
                                    FillEdgeProofRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.DndConcreteEdgeProof, al as TelvoZo.Fensanor.Entities.DndConcreteEdgeProof, ak, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.DndConcretePunchingProof) {
                                    ah1 = u.Tables["DndConcretePunchingProof"];
                                    AddPunchingProofRows(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.DndConcretePunchingProof, al as TelvoZo.Fensanor.Entities.DndConcretePunchingProof, ak, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof) {
                                    ah1 = u.Tables["DNDConcreteLongReinfProof"];
                                    FillProofRows(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof, al as TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof, ak, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof) {
                                    ah1 = u.Tables["DNDConcreteNoReinfProof"];
                                    FillProofRows(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof, al as TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof, ak, w.DowelSystemType);
                                }
                                // Sia longitudinal proofs are the only ones written through
                                // FillProofColumns.
                                if (aj is TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof) {
                                    ah1 = u.Tables["SiaConcreteLOngReinfProof"];
                                    FillProofColumns(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof, al as TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof, ak, w.DowelSystemType);
                                }
                                // The three proof types for the Aus branch all use FillProofRow,
                                // each with its own table.
                                if (aj is TelvoZo.Fensanor.Entities.AusConcreteLongReinfProof) {
                                    ah1 = u.Tables["AusConcreteLongReinfProof"];
                                    FillProofRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.AusConcreteLongReinfProof, al as TelvoZo.Fensanor.Entities.AusConcreteLongReinfProof, ak, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.AusConcreteWebCrushingProof) {
                                    ah1 = u.Tables["AusConcreteWebCrushingProof"];
                                    FillProofRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.AusConcreteWebCrushingProof, al as TelvoZo.Fensanor.Entities.AusConcreteWebCrushingProof, ak, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.AusConcretePunchingProof) {
                                    ah1 = u.Tables["AusConcretePunchingProof"];
                                    FillProofRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.AusConcretePunchingProof, al as TelvoZo.Fensanor.Entities.AusConcretePunchingProof, ak, w.DowelSystemType);
                                }
                                // Girder longitudinal proofs use AddGirderProofRow.
                                if (aj is TelvoZo.Fensanor.Entities.LongReinfGirderProof) {
                                    ah1 = u.Tables["LongReinfGirderProof"];
                                    AddGirderProofRow(ah1, (v + 1), aa, aj as TelvoZo.Fensanor.Entities.LongReinfGirderProof, al as TelvoZo.Fensanor.Entities.LongReinfGirderProof, ak, w.DowelSystemType);
                                }
                            }
                        }
                        // What remains in ag are left proofs whose report name had no right proof.
                        // Their row order follows dictionary enumeration.
                        if (ag != null) {
                            foreach (System.Collections.Generic.KeyValuePair<string, TelvoZo.Fensanor.Entities.Proof> ah in ag) {
                                // ai stays null, so every call below passes null as the right
                                // proof and the left proof in the next slot. This keeps the
                                // right-then-left argument order used above.
                                TelvoZo.Fensanor.Entities.Proof ai = null;
                                TelvoZo.Fensanor.Entities.Proof aj = ah.Value;
                                // Mirrors the dispatch above branch for branch. The dictionary key
                                // is passed as the report name, which is the same value
                                // GetReportName produced.
                                if (aj is TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof) {
                                    ah1 = u.Tables["ConcreteNoReinfProof"];
                                    FillProofRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof, aj as TelvoZo.Fensanor.Entities.EnConcreteNoReinfProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof) {
                                    ah1 = u.Tables["ConcreteLongReinfProof"];
                                    FillProofRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof, aj as TelvoZo.Fensanor.Entities.EnConcreteLongReinfProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.EnConcretePunchingProof) {
                                    ah1 = u.Tables["ConcretePunchingProof"];
                                    FillProofRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.EnConcretePunchingProof, aj as TelvoZo.Fensanor.Entities.EnConcretePunchingProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof) {
                                    ah1 = u.Tables["EnConcreteShearReinfProof"];
                                    AddShearProofRows(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof, aj as TelvoZo.Fensanor.Entities.EnConcreteShearReinfProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.SuspReinfSteelProof) {
                                    ah1 = u.Tables["SuspReinfEndOfWallProof"];
                                    AddProofRows(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.SuspReinfSteelProof, aj as TelvoZo.Fensanor.Entities.SuspReinfSteelProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof) {
                                    ah1 = u.Tables["ConcreteStrutEndOfWallProof"];
                                    PopulateProofRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof, aj as TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof) {
                                    ah1 = u.Tables["ConcreteLoopReinfProof"];
                                    FillProofRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof, aj as TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.ConcreteEdgeProof) {
                                    ah1 = u.Tables["ConcreteEdgeProof"];
                                    AddProofRows(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.ConcreteEdgeProof, aj as TelvoZo.Fensanor.Entities.ConcreteEdgeProof, ah.Key, w.DowelSystemType);
                                }
                                // Same face-of-wall split by ProofType as above; other ProofType
                                // values are skipped.
                                if (aj is TelvoZo.Fensanor.Entities.FaceOfWallProof) {
                                    if ((aj as TelvoZo.Fensanor.Entities.FaceOfWallProof).ProofType == TelvoZo.Fensanor.Entities.FaceOfWallProofType.ConcreteStrut) {
                                        ah1 = u.Tables["FaceofWallConcreteStrutProof"];
                                        FillFaceOfWallConcreteStrutRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.FaceOfWallProof, aj as TelvoZo.Fensanor.Entities.FaceOfWallProof, ah.Key, w.DowelSystemType);
                                    } else if ((aj as TelvoZo.Fensanor.Entities.FaceOfWallProof).ProofType == TelvoZo.Fensanor.Entities.FaceOfWallProofType.HorizontalReinf) {
                                        ah1 = u.Tables["FaceofWallHorizontalProof"];
                                        FillFaceOfWallHorizontalRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.FaceOfWallProof, aj as TelvoZo.Fensanor.Entities.FaceOfWallProof, ah.Key, w.DowelSystemType);
                                    } else if ((aj as TelvoZo.Fensanor.Entities.FaceOfWallProof).ProofType == TelvoZo.Fensanor.Entities.FaceOfWallProofType.StructSafety) {
                                        ah1 = u.Tables["FaceofWallStructSafetyProof"];
                                        FillFaceOfWallStructSafetyRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.FaceOfWallProof, aj as TelvoZo.Fensanor.Entities.FaceOfWallProof, ah.Key, w.DowelSystemType);
                                    } else if ((aj as TelvoZo.Fensanor.Entities.FaceOfWallProof).ProofType == TelvoZo.Fensanor.Entities.FaceOfWallProofType.VerticalReinf) {
                                        ah1 = u.Tables["FaceofWallVerticalProof"];
                                        FillProofRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.FaceOfWallProof, aj as TelvoZo.Fensanor.Entities.FaceOfWallProof, ah.Key, w.DowelSystemType);
                                    }
                                }
                                // Proof types for the Dnd branch, unpaired left side.
                                if (aj is TelvoZo.Fensanor.Entities.DndConcreteEdgeProof) {
                                    ah1 = u.Tables["DndConcreteEdgeProof"];
                                    FillEdgeProofRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.DndConcreteEdgeProof, aj as TelvoZo.Fensanor.Entities.DndConcreteEdgeProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.DndConcretePunchingProof) {
                                    ah1 = u.Tables["DndConcretePunchingProof"];
                                    AddPunchingProofRows(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.DndConcretePunchingProof, aj as TelvoZo.Fensanor.Entities.DndConcretePunchingProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof) {
                                    ah1 = u.Tables["DNDConcreteLongReinfProof"];
                                    FillProofRows(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof, aj as TelvoZo.Fensanor.Entities.DndConcreteLongReinfProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof) {
                                    ah1 = u.Tables["DNDConcreteNoReinfProof"];
                                    FillProofRows(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof, aj as TelvoZo.Fensanor.Entities.DndConcreteNoReinfProof, ah.Key, w.DowelSystemType);
                                }
                                // Sia longitudinal proofs, unpaired left side, still through
                                // FillProofColumns.
                                if (aj is TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof) {
                                    ah1 = u.Tables["SiaConcreteLOngReinfProof"];
                                    FillProofColumns(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof, aj as TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.AusConcreteLongReinfProof) {
                                    ah1 = u.Tables["AusConcreteLongReinfProof"];
                                    FillProofRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.AusConcreteLongReinfProof, aj as TelvoZo.Fensanor.Entities.AusConcreteLongReinfProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.AusConcreteWebCrushingProof) {
                                    ah1 = u.Tables["AusConcreteWebCrushingProof"];
                                    FillProofRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.AusConcreteWebCrushingProof, aj as TelvoZo.Fensanor.Entities.AusConcreteWebCrushingProof, ah.Key, w.DowelSystemType);
                                }
                                if (aj is TelvoZo.Fensanor.Entities.AusConcretePunchingProof) {
                                    ah1 = u.Tables["AusConcretePunchingProof"];
                                    FillProofRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.AusConcretePunchingProof, aj as TelvoZo.Fensanor.Entities.AusConcretePunchingProof, ah.Key, w.DowelSystemType);
                                }
                                // Girder proofs, unpaired left side.
                                if (aj is TelvoZo.Fensanor.Entities.LongReinfGirderProof) {
                                    ah1 = u.Tables["LongReinfGirderProof"];
                                    AddGirderProofRow(ah1, (v + 1), aa, ai as TelvoZo.Fensanor.Entities.LongReinfGirderProof, aj as TelvoZo.Fensanor.Entities.LongReinfGirderProof, ah.Key, w.DowelSystemType);
                                }
                            }
                        }
                    }
                }
            }
            // Returns the same dataset instance that was passed in, now holding the added rows.
            return u;
        }
    }
}
