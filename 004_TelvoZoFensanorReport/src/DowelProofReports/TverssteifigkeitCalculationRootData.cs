/*
 * Fills the steel proof tables of a report data set and defines the column layout of the concrete
 * proof table without reinforcement. FillProofTables walks the project positions and skips any
 * that are not selected. For each dowel connection result it looks up the joint section id, takes
 * the left and right steel proofs from the governing load combination result, and pairs them by
 * report name. Each pair goes to FillProofRows, FillProofRow or FillDeltaProofRow, together with a
 * table from deliverData chosen by proof type. CreateConcreteNoReinfProofTable builds an empty
 * table whose left and right columns mirror each other.
 */
namespace DowelProofReports
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using TelvoZo.Fensanor.Entities;

    using torronia.Toolkit.Localization;

    using ReportingCore;

    /// <summary>
    /// Builds the proof tables of the report data
    /// </summary>
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// Fills the steel proof tables for the selected positions
        /// </summary>
        /// <param name="project">project to report</param>
        /// <param name="rep_position">positions for which the proofs are reported</param>
        /// <param name="jointSections">table of the joint sections with their ids</param>
        /// <param name="deliverData">data set holding the proof tables</param>
        /// <returns>the filled data set</returns>
        protected virtual DataSet FillProofTables(FensanorProject project, ICollection<ProjectPosition> rep_position, DataTable jointSections, DataSet deliverData)
        {
            // i indexes project.Positions in enumeration order, and i + 1 is passed to every fill
            // call as the position number. Positions that are not selected still use up a number,
            // so if only the second position is selected its rows carry 2.
            for (int i = 0; i < project.Positions.Count(); i++)
            {
                ProjectPosition position = project.Positions.ElementAt(i);

                // Don't show protocol if no protocol are selected
                if (rep_position.Contains(position))
                {
                    for (int p = 0; p < position.DesignResult.DowelConnectionResults.Count(); p++)
                    {
                        var dowelConnectionResult = position.DesignResult.DowelConnectionResults.ElementAt(p);
                        // The selected element result's governing load combination result is the
                        // only source of proofs for this connection.
                        var elementResult = dowelConnectionResult.SelectedElementResult;

                        // jointSectionId stays 0 when no row holds an equal JointSectionObject.
                        // The break makes the first matching row win if several match.
                        int jointSectionId = 0;
                        for (int i1 = 0; i1 < jointSections.Rows.Count; i1++)
                        {
                            var jointSection = jointSections.Rows[i1]["JointSectionObject"];
                            // The id is read and converted for each row visited before the
                            // comparison is made, so every row up to the match needs a value that
                            // Convert.ToInt32 accepts.
                            int jointSectionIdValue = Convert.ToInt32(jointSections.Rows[i1]["JointSectionId"]);

                            if (dowelConnectionResult.DowelConnection.ExpansionJointSection.Equals(jointSection))
                            {
                                jointSectionId = jointSectionIdValue;
                                break;
                            }
                        }

                        // Both sequences stay null when the governing result is none of the four
                        // load combination types. In that case the dictionary stays empty and no
                        // rows are written for this connection.
                        IEnumerable<IProof> rightProofs = null;
                        IEnumerable<IProof> leftProofs = null;

                        Dictionary<string, Proof> leftProofsDictionary = new Dictionary<string, Proof>();

                        // The four type checks are independent and each sets both sides. The
                        // null-conditional calls give a null sequence for a side whose proofs
                        // object is null.
                        if (elementResult.GovLoadCombinationResult is EnLoadCombinationResult)
                        {
                            EnLoadCombinationResult loadCombination = elementResult.GovLoadCombinationResult as EnLoadCombinationResult;

                            rightProofs = loadCombination.ProofsRight?.GetSteelProofs();
                            leftProofs = loadCombination.ProofsLeft?.GetSteelProofs();
                        }

                        if (elementResult.GovLoadCombinationResult is DndLoadCombinationResult)
                        {
                            DndLoadCombinationResult loadCombination = elementResult.GovLoadCombinationResult as DndLoadCombinationResult;

                            rightProofs = loadCombination.ProofsRight?.GetSteelProofs();
                            leftProofs = loadCombination.ProofsLeft?.GetSteelProofs();
                        }

                        if (elementResult.GovLoadCombinationResult is SiaLoadCombinationResult)
                        {
                            SiaLoadCombinationResult loadCombination = elementResult.GovLoadCombinationResult as SiaLoadCombinationResult;

                            rightProofs = loadCombination.ProofsRight?.GetSteelProofs();
                            leftProofs = loadCombination.ProofsLeft?.GetSteelProofs();
                        }

                        if (elementResult.GovLoadCombinationResult is AusLoadCombinationResult)
                        {
                            AusLoadCombinationResult loadCombination = elementResult.GovLoadCombinationResult as AusLoadCombinationResult;

                            rightProofs = loadCombination.ProofsRight?.GetSteelProofs();
                            leftProofs = loadCombination.ProofsLeft?.GetSteelProofs();
                        }

                        if (leftProofs != null)
                        {
                            // Left proofs are keyed by report name. Dictionary.Add throws if two
                            // left proofs have the same name, and the cast to Proof throws for an
                            // IProof that is not a Proof.
                            foreach (var proof in leftProofs)
                            {
                                Proof trueProof = (Proof)proof;
                                string proofName = GetReportName(trueProof);
                                leftProofsDictionary.Add(proofName, trueProof);
                            }
                        }

                        // The table variable is reassigned before every fill call, so this new
                        // DataTable only serves as a starting value.
                        DataTable table = new DataTable();

                        if (rightProofs != null)
                        {
                            foreach (var proof in rightProofs)
                            {
                                Proof trueProof = (Proof)proof;

                                string proofName = GetReportName(trueProof);

                                // Pairing example: the left side has names A and B, and the right
                                // side has B and C. The right loop writes B with its left partner
                                // and C with a null left proof. The remaining-left loop then
                                // writes A with a null right proof.
                                Proof leftProof = null;

                                if (leftProofsDictionary.ContainsKey(proofName))
                                {
                                    leftProof = leftProofsDictionary[proofName];
                                    // Removing the matched name keeps this left proof from being
                                    // written a second time by the remaining-left loop.
                                    leftProofsDictionary.Remove(proofName);
                                }

                                // The right proof's type picks the table. If the left proof with
                                // the same name has another type, the as cast passes null for it.
                                // A proof that matches neither type writes no row.
                                if (trueProof is SteelProof)
                                {
                                    // DataSet.Tables returns null for a name it does not contain,
                                    // so deliverData must already hold tables with these exact
                                    // names.
                                    table = deliverData.Tables["SteelProof"];
                                    FillProofRows(table, i + 1, jointSectionId, trueProof as SteelProof, leftProof as SteelProof, proofName, position.DowelSystemType);
                                }

                                if (trueProof is DndSteelProof)
                                {
                                    // The two conditions on IsDynamicLoadAmplitude are
                                    // complementary, so exactly one table and helper is used.
                                    // Dynamic proofs go to FillProofRow, and the rest go to
                                    // FillDeltaProofRow in their own table.
                                    if ((trueProof as DndSteelProof).IsDynamicLoadAmplitude)
                                    {
                                        table = deliverData.Tables["DndSteelDynamicProof"];
                                        FillProofRow(table, i + 1, jointSectionId, trueProof as DndSteelProof, leftProof as DndSteelProof, proofName, position.DowelSystemType);
                                    }

                                    if (!(trueProof as DndSteelProof).IsDynamicLoadAmplitude)
                                    {
                                        table = deliverData.Tables["DndSteelNotDynamicProof"];
                                        FillDeltaProofRow(table, i + 1, jointSectionId, trueProof as DndSteelProof, leftProof as DndSteelProof, proofName, position.DowelSystemType);
                                    }
                                }
                            }
                        }

                        if (leftProofsDictionary != null)
                        {
                            // At this point the dictionary holds only left proofs whose name had
                            // no right proof.
                            foreach (var item in leftProofsDictionary)
                            {
                                // With trueProof null, the as casts pass null as the right-side
                                // argument, so these rows carry only left values.
                                Proof trueProof = null;
                                Proof leftProof = item.Value;

                                // Here the left proof's type picks the table, using the same
                                // mapping as the right loop.
                                if (leftProof is SteelProof)
                                {
                                    table = deliverData.Tables["SteelProof"];
                                    FillProofRows(table, i + 1, jointSectionId, trueProof as SteelProof, leftProof as SteelProof, item.Key, position.DowelSystemType);
                                }

                                if (leftProof is DndSteelProof)
                                {
                                    if ((leftProof as DndSteelProof).IsDynamicLoadAmplitude)
                                    {
                                        table = deliverData.Tables["DndSteelDynamicProof"];
                                        FillProofRow(table, i + 1, jointSectionId, trueProof as DndSteelProof, leftProof as DndSteelProof, item.Key, position.DowelSystemType);
                                    }

                                    if (!(leftProof as DndSteelProof).IsDynamicLoadAmplitude)
                                    {
                                        table = deliverData.Tables["DndSteelNotDynamicProof"];
                                        FillDeltaProofRow(table, i + 1, jointSectionId, trueProof as DndSteelProof, leftProof as DndSteelProof, item.Key, position.DowelSystemType);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // deliverData is filled in place, and the returned reference is the same data set that
            // was passed in.
            return deliverData;
        }

        /// <summary>
        /// Create whole concrete no reinforcement proof table 
        /// </summary>
        /// <returns>the empty concrete no reinforcement proof table</returns>
        protected virtual DataTable CreateConcreteNoReinfProofTable()
        {
            // JointSectionId and PositionId are int columns, which matches the integer ids and
            // position numbers used for the steel tables. The two flags are bool, and every value
            // column is typed string, so the values are stored as text.
            DataTable table = new DataTable("ConcreteNoReinfProof");
            table.Columns.Add("JointSectionId", typeof(int));
            table.Columns.Add("PositionId", typeof(int));

            table.Columns.Add("isVisible", typeof(bool));
            table.Columns.Add("IsHorizontal", typeof(bool));

            table.Columns.Add("ProofName", typeof(string));

            // Left block of 18 value columns: action, state, utilization and resistance, then the
            // input quantities from C_nom to V_Rd_c.
            table.Columns.Add("Action_Left", typeof(string));
            table.Columns.Add("ProofState_Left", typeof(string));
            table.Columns.Add("Utilization_Left", typeof(string));
            table.Columns.Add("Resistance_Left", typeof(string));
            table.Columns.Add("C_nom_Left", typeof(string));
            table.Columns.Add("D_Left", typeof(string));
            table.Columns.Add("D_l_Left", typeof(string));
            table.Columns.Add("E_Left", typeof(string));
            table.Columns.Add("F_ck_Left", typeof(string));
            table.Columns.Add("Gamma_c_Left", typeof(string));
            table.Columns.Add("H_Left", typeof(string));
            table.Columns.Add("K_Left", typeof(string));
            table.Columns.Add("K_1_Left", typeof(string));
            table.Columns.Add("K_2_Left", typeof(string));
            table.Columns.Add("K_0_Left", typeof(string));
            table.Columns.Add("Nu_min_Left", typeof(string));
            table.Columns.Add("V_Ed_Left", typeof(string));
            table.Columns.Add("V_Rd_c_Left", typeof(string));

            // The right block repeats the left block's 18 names in the same order with the _Right
            // suffix, so each quantity can be read side by side.
            table.Columns.Add("Action_Right", typeof(string));
            table.Columns.Add("ProofState_Right", typeof(string));
            table.Columns.Add("Utilization_Right", typeof(string));
            table.Columns.Add("Resistance_Right", typeof(string));
            table.Columns.Add("C_nom_Right", typeof(string));
            table.Columns.Add("D_Right", typeof(string));
            table.Columns.Add("D_l_Right", typeof(string));
            table.Columns.Add("E_Right", typeof(string));
            table.Columns.Add("F_ck_Right", typeof(string));
            table.Columns.Add("Gamma_c_Right", typeof(string));
            table.Columns.Add("H_Right", typeof(string));
            table.Columns.Add("K_Right", typeof(string));
            table.Columns.Add("K_1_Right", typeof(string));
            table.Columns.Add("K_2_Right", typeof(string));
            table.Columns.Add("K_0_Right", typeof(string));
            table.Columns.Add("Nu_min_Right", typeof(string));
            table.Columns.Add("V_Ed_Right", typeof(string));
            table.Columns.Add("V_Rd_c_Right", typeof(string));

            // The table is returned without rows.
            return table;
        }
    }
}
