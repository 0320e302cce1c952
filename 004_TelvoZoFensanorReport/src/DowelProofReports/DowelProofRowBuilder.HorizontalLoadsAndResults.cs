/*
 * Builds the DataTables behind the dowel proof report's horizontal-load, proof and
 * reinforcement-result sections. Each Create method returns an empty table with a fixed column
 * schema. The two Fill methods walk every project position in order, skip positions outside the
 * selection, and add rows from that position's joint sections or design results. Load values
 * become display strings through MeasureConverter, with NaN shown as "-". FillProofRows looks up
 * joint section ids in a dowel connection table that must already hold JointSectionObject and
 * JointSectionId columns, so that table has to be filled before proof rows are built.
 */
using DevExpress.XtraReports.UI;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using ReportingCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using torronia.Toolkit.Localization;
using torronia.Toolkit.Collections;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// Creates the empty schema for load rows. Which value columns a row gets depends on the
        /// position's LoadType and dowel system: characteristic rows use the two Char columns,
        /// non-DND design rows use DesignLoad, and DND design rows use DynamicLoad and
        /// AmplitudenLoad. Columns a row does not use stay DBNull, which lets report bindings tell
        /// which case applies.
        /// </summary>
        protected virtual DataTable CreateHorizontalLoadTable()
        {
            DataTable table = new DataTable("HorizontalLoad");

            table.Columns.Add("PositionId", typeof(int));
            table.Columns.Add("JointSectionId", typeof(int));
            table.Columns.Add("Title", typeof(string));
            table.Columns.Add("HorizontalLoadNumber", typeof(int));
            table.Columns.Add("HorizontalLoadCharPermLoad", typeof(string));
            table.Columns.Add("HorizontalLoadCharVarLoad", typeof(string));
            table.Columns.Add("DesignLoad", typeof(string));
            table.Columns.Add("DynamicLoad", typeof(string));
            table.Columns.Add("AmplitudenLoad", typeof(string));
            table.Columns.Add("DesignLoadType", typeof(bool));
            table.Columns.Add("IsDnd", typeof(bool));
            table.Columns.Add("IsDesignLoad", typeof(bool));

            return table;
        }
        /// <summary>
        /// Adds one row per horizontal load on every dowel connection of the selected positions, in
        /// project order, then section order, then load order.
        /// </summary>
        protected virtual void FillHorizontalLoadRows(DataTable table, FensanorProject fensanorProject, IEnumerable<ProjectPosition> selectedPositions)
        {
            // Index i runs over all positions, not only the selected ones, so PositionId is the
            // position's place in the whole project. For example, selecting only the third
            // position yields PositionId 3.
            for (int i = 0; i < fensanorProject.Positions.Count(); i++)
            {
                ProjectPosition position = fensanorProject.Positions.ElementAt(i);

                // The check runs once per position and may enumerate selectedPositions each time;
                // positions not in the selection still use up an index.
                if (selectedPositions.Contains(position))
                {
                    for (int j = 0; j < position.ExpansionJoint.Sections.Count; j++)
                    {
                        ExpansionJointSection section = position.ExpansionJoint.Sections.ElementAt(j);
                        // Sections without a dowel connection add no rows but still use up a j
                        // value, so JointSectionId can skip numbers.
                        if (section.DowelConnection != null)
                        {
                            // k counts every load, not only horizontal ones, so
                            // HorizontalLoadNumber is the load's place in the full list. For
                            // example, loads [vertical, horizontal] give the horizontal row the
                            // number 2.
                            for (int k = 0; k < section.DowelConnection.Loads.Count; k++)
                            {
                                Load load = section.DowelConnection.Loads.ElementAt(k);
                                if (load is HorizontalLoad)
                                {
                                    HorizontalLoad loadHor = load as HorizontalLoad;

                                    // Rows.Add() with no values appends a row that is already in
                                    // the table; each column not set below stays DBNull.
                                    var row = table.Rows.Add();
                                    row["PositionId"] = i + 1;
                                    row["JointSectionId"] = j + 1;
                                    row["HorizontalLoadNumber"] = k + 1;

                                    // Wall-to-wall installations give the same load the
                                    // vertical-load title.
                                    if (position.InstallationType == InstallationType.WallToEndOfWall || position.InstallationType == InstallationType.WallToFaceOfWall)
                                        row["Title"] = Localizer.Localize("Report.LoadSection.VerticalLoad");
                                    else
                                        row["Title"] = Localizer.Localize("Report.LoadSection.HorizontalLoad");

                                    // Column lookup by name in a DataTable falls back to
                                    // case-insensitive matching when no exact match exists, so
                                    // this writes the IsDnd column.
                                    row["IsDND"] = position.DowelSystemType == DowelSystemType.FensanorDnd ? true : false;
                                    row["IsDesignLoad"] = position.LoadType == LoadType.Design ? true : false;

                                    // Only Characteristic and Design fill value columns;
                                    // DesignLoadType is set only in these two cases.
                                    switch (position.LoadType)
                                    {
                                        case LoadType.Characteristic:

                                            // False marks the row as characteristic, so the report
                                            // shows the permanent and variable columns.
                                            row["DesignLoadType"] = false;

                                            // NaN means no value was given; "-" is written in
                                            // place of a converted force.
                                            row["HorizontalLoadCharPermLoad"] = double.IsNaN(loadHor.CharPermanentLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(loadHor.CharPermanentLoad, true);
                                            row["HorizontalLoadCharVarLoad"] = double.IsNaN(loadHor.CharVariableLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(loadHor.CharVariableLoad, true);
                                            break;

                                        case LoadType.Design:
                                            // DND design loads are reported as a dynamic load plus
                                            // its amplitude, and DesignLoad stays DBNull.
                                            if (position.DowelSystemType == DowelSystemType.FensanorDnd)
                                            {
                                                row["DesignLoadType"] = true;

                                                row["DynamicLoad"] = double.IsNaN(loadHor.DynamicLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(loadHor.DynamicLoad, true);
                                                row["AmplitudenLoad"] = double.IsNaN(loadHor.DynamicLoadAmplitude) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(loadHor.DynamicLoadAmplitude, true);
                                            }
                                            else
                                            {
                                                // Other design loads report a single design value,
                                                // and the dynamic columns stay DBNull.
                                                row["DesignLoadType"] = true;

                                                row["DesignLoad"] = double.IsNaN(loadHor.DesignLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(loadHor.DesignLoad, true);
                                            }
                                            break;

                                        // For any other load type the row keeps only ids, title
                                        // and flags, and DesignLoadType stays DBNull.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Creates the empty schema for proof rows. Each row carries left and right action, state,
        /// utilization and resistance side by side, plus dowel connection ids and flags for
        /// horizontal, steel and joint width checks.
        /// </summary>
        protected virtual DataTable CreateProofTable3()
        {
            DataTable table = new DataTable("Proof");

            table.Columns.Add("PositionId", typeof(int));
            table.Columns.Add("JointSectionId", typeof(int));
            table.Columns.Add("ProofName", typeof(string));
            table.Columns.Add("IsHorizontal", typeof(bool));
            table.Columns.Add("IsSteel", typeof(bool));
            table.Columns.Add("IsOnlySteel", typeof(bool));

            table.Columns.Add("DowelName", typeof(string));
            table.Columns.Add("DowelConnId", typeof(int));
            table.Columns.Add("DowelConnIdHor", typeof(int));
            table.Columns.Add("DowelConnIdVert", typeof(int));

            table.Columns.Add("TotalJointWidth", typeof(string));
            table.Columns.Add("LateralDowelMovement", typeof(string));
            table.Columns.Add("IsJointWidthOutOfRange", typeof(bool));
            table.Columns.Add("IsAustraliaLoadCombination", typeof(bool));

            table.Columns.Add("ActionLeft", typeof(string));
            table.Columns.Add("ProofStateLeft", typeof(string));
            table.Columns.Add("UtilizationLeft", typeof(string));
            table.Columns.Add("ResistanceLeft", typeof(string));
            table.Columns.Add("IsProofStateNOTRelevant", typeof(bool));

            table.Columns.Add("ActionRight", typeof(string));
            table.Columns.Add("ProofStateRight", typeof(string));
            table.Columns.Add("UtilizationRight", typeof(string));
            table.Columns.Add("ResistanceRight", typeof(string));

            return table;
        }
        /// <summary>
        /// Adds proof rows for each dowel connection result of the selected positions by handing
        /// the governing load combination's left and right proofs to AddProofRows or
        /// AddDowelProofRows. For each result, concrete proofs are passed before steel proofs, so
        /// their rows are appended in that order.
        /// </summary>
        protected virtual void FillProofRows(DataTable table, FensanorProject fensanorProject, ICollection<ProjectPosition> selectedPositions, DataTable dowelConnTables, bool showDimensionId)
        {
            for (int i = 0; i < fensanorProject.Positions.Count(); i++)
            {
                ProjectPosition position = fensanorProject.Positions.ElementAt(i);

                if (selectedPositions.Contains(position))
                {
                    // j runs over the position's design results, not over sections, so the section
                    // id comes from the lookup below and not from j.
                    for (int j = 0; j < position.DesignResult.DowelConnectionResults.Count(); j++)
                    {
                        // Stays 0 when no dowel connection row refers to this result's section.
                        int num = 0;

                        DowelConnectionResult dowelConnectionResult = position.DesignResult.DowelConnectionResults.ElementAt(j);
                        IElementResult elementResult = dowelConnectionResult.SelectedElementResult;
                        ExpansionJointSection expansionJointSection = dowelConnectionResult.DowelConnection.ExpansionJointSection;

                        // Linear search through the dowel connection table; the first row whose
                        // stored section object equals this result's section supplies the id.
                        for (int k = 0; k < dowelConnTables.Rows.Count; k++)
                        {
                            object sectionInRow = dowelConnTables.Rows[k]["JointSectionObject"];
                            int id = Convert.ToInt32(dowelConnTables.Rows[k]["JointSectionId"]);

                            if (expansionJointSection.Equals(sectionInRow))
                            {
                                num = id;
                                break;
                            }
                        }

                        // True exactly when the position is not designed with concrete proofs.
                        bool isVerticalAnchorPositionProof = position.DesignWithConcreteProofs ? false : true;

                        // The runtime type of the governing load combination result picks the
                        // branch. Each of the four checks is separate, and a null elementResult
                        // skips them all, so no rows are added for it.
                        if (elementResult != null && elementResult.GovLoadCombinationResult is EnLoadCombinationResult)
                        {
                            EnLoadCombinationResult result = elementResult.GovLoadCombinationResult as EnLoadCombinationResult;

                            // Concrete proofs are filtered by the reinforcement result type
                            // selected for this connection. A side without proofs is passed on as
                            // null rather than as an empty sequence.
                            IEnumerable<IProof> rightConcreteProofs = result.ProofsRight != null ? result.ProofsRight.GetConcreteProofs(dowelConnectionResult.SelectedReinforcementResultType) : null;
                            IEnumerable<IProof> leftConcreteProofs = result.ProofsLeft != null ? result.ProofsLeft.GetConcreteProofs(dowelConnectionResult.SelectedReinforcementResultType) : null;

                            // Right proofs are passed before left proofs. The false argument marks
                            // this call as the concrete pass.
                            AddProofRows(fensanorProject.Country, result, dowelConnectionResult, elementResult, rightConcreteProofs, leftConcreteProofs, num, i, table, false, isVerticalAnchorPositionProof, showDimensionId);

                            IEnumerable<IProof> proofsLeft = result.ProofsLeft != null ? result.ProofsLeft.GetSteelProofs() : null;
                            IEnumerable<IProof> proofsRight = result.ProofsRight != null ? result.ProofsRight.GetSteelProofs() : null;

                            // Same call with steel proofs; the true argument marks the steel pass.
                            AddProofRows(fensanorProject.Country, result, dowelConnectionResult, elementResult, proofsRight, proofsLeft, num, i, table, true, isVerticalAnchorPositionProof, showDimensionId);

                        }

                        // Australian combinations take the same concrete-then-steel steps but go
                        // through AddDowelProofRows.
                        if (elementResult != null && elementResult.GovLoadCombinationResult is AusLoadCombinationResult)
                        {
                            AusLoadCombinationResult result = elementResult.GovLoadCombinationResult as AusLoadCombinationResult;

                            IEnumerable<IProof> rightConcreteProofs = result.ProofsRight != null ? result.ProofsRight.GetConcreteProofs(dowelConnectionResult.SelectedReinforcementResultType) : null;
                            IEnumerable<IProof> leftConcreteProofs = result.ProofsLeft != null ? result.ProofsLeft.GetConcreteProofs(dowelConnectionResult.SelectedReinforcementResultType) : null;

                            AddDowelProofRows(fensanorProject.Country, result, dowelConnectionResult, elementResult, rightConcreteProofs, leftConcreteProofs, num, i, table, false, isVerticalAnchorPositionProof, showDimensionId);

                            IEnumerable<IProof> proofsLeft = result.ProofsLeft != null ? result.ProofsLeft.GetSteelProofs() : null;
                            IEnumerable<IProof> proofsRight = result.ProofsRight != null ? result.ProofsRight.GetSteelProofs() : null;

                            AddDowelProofRows(fensanorProject.Country, result, dowelConnectionResult, elementResult, proofsRight, proofsLeft, num, i, table, true, isVerticalAnchorPositionProof, showDimensionId);
                        }

                        // SIA combinations are handled the same way as EN combinations, through
                        // AddProofRows.
                        if (elementResult != null && elementResult.GovLoadCombinationResult is SiaLoadCombinationResult)
                        {
                            SiaLoadCombinationResult result = elementResult.GovLoadCombinationResult as SiaLoadCombinationResult;

                            IEnumerable<IProof> rightConcreteProofs = result.ProofsRight != null ? result.ProofsRight.GetConcreteProofs(dowelConnectionResult.SelectedReinforcementResultType) : null;
                            IEnumerable<IProof> leftConcreteProofs = result.ProofsLeft != null ? result.ProofsLeft.GetConcreteProofs(dowelConnectionResult.SelectedReinforcementResultType) : null;

                            AddProofRows(fensanorProject.Country, result, dowelConnectionResult, elementResult, rightConcreteProofs, leftConcreteProofs, num, i, table, false, isVerticalAnchorPositionProof, showDimensionId);

                            IEnumerable<IProof> proofsLeft = result.ProofsLeft != null ? result.ProofsLeft.GetSteelProofs() : null;
                            IEnumerable<IProof> proofsRight = result.ProofsRight != null ? result.ProofsRight.GetSteelProofs() : null;

                            AddProofRows(fensanorProject.Country, result, dowelConnectionResult, elementResult, proofsRight, proofsLeft, num, i, table, true, isVerticalAnchorPositionProof, showDimensionId);
                        }

                        // DND combinations are handled the same way as EN combinations, through
                        // AddProofRows.
                        if (elementResult != null && elementResult.GovLoadCombinationResult is DndLoadCombinationResult)
                        {
                            DndLoadCombinationResult result = elementResult.GovLoadCombinationResult as DndLoadCombinationResult;

                            IEnumerable<IProof> rightConcreteProofs = result.ProofsRight != null ? result.ProofsRight.GetConcreteProofs(dowelConnectionResult.SelectedReinforcementResultType) : null;
                            IEnumerable<IProof> leftConcreteProofs = result.ProofsLeft != null ? result.ProofsLeft.GetConcreteProofs(dowelConnectionResult.SelectedReinforcementResultType) : null;

                            AddProofRows(fensanorProject.Country, result, dowelConnectionResult, elementResult, rightConcreteProofs, leftConcreteProofs, num, i, table, false, isVerticalAnchorPositionProof, showDimensionId);

                            IEnumerable<IProof> proofsLeft = result.ProofsLeft != null ? result.ProofsLeft.GetSteelProofs() : null;
                            IEnumerable<IProof> proofsRight = result.ProofsRight != null ? result.ProofsRight.GetSteelProofs() : null;

                            AddProofRows(fensanorProject.Country, result, dowelConnectionResult, elementResult, proofsRight, proofsLeft, num, i, table, true, isVerticalAnchorPositionProof, showDimensionId);

                        }

                    }
                }
            }
        }
        /// <summary>
        /// Creates the empty schema for reinforcement results with both sides in one row: each
        /// Right column has a Left twin holding the same quantity for the other side.
        /// </summary>
        protected virtual DataTable CreateReinforcementResultTable()
        {
            DataTable reinforcementPlacementTable = new DataTable("ReinforcementResult");

            reinforcementPlacementTable.Columns.Add("PositionId", typeof(int));
            reinforcementPlacementTable.Columns.Add("JointSectionId", typeof(int));

            reinforcementPlacementTable.Columns.Add("IsHorizontal", typeof(bool));
            reinforcementPlacementTable.Columns.Add("IsShear", typeof(bool));

            reinforcementPlacementTable.Columns.Add("ResultName", typeof(string));
            reinforcementPlacementTable.Columns.Add("ResultNameRight", typeof(string));
            reinforcementPlacementTable.Columns.Add("DiameterRight", typeof(string));
            reinforcementPlacementTable.Columns.Add("HeightRight", typeof(string));
            reinforcementPlacementTable.Columns.Add("NumberOfBarsRight", typeof(string));
            reinforcementPlacementTable.Columns.Add("NumberOfLegsRight", typeof(string));
            reinforcementPlacementTable.Columns.Add("Spacing0Right", typeof(string));
            reinforcementPlacementTable.Columns.Add("Spacing1Right", typeof(string));
            reinforcementPlacementTable.Columns.Add("Spacing2Right", typeof(string));

            reinforcementPlacementTable.Columns.Add("ResultNameLeft", typeof(string));
            reinforcementPlacementTable.Columns.Add("DiameterLeft", typeof(string));
            reinforcementPlacementTable.Columns.Add("HeightLeft", typeof(string));
            reinforcementPlacementTable.Columns.Add("NumberOfBarsLeft", typeof(string));
            reinforcementPlacementTable.Columns.Add("NumberOfLegsLeft", typeof(string));
            reinforcementPlacementTable.Columns.Add("Spacing0Left", typeof(string));
            reinforcementPlacementTable.Columns.Add("Spacing1Left", typeof(string));
            reinforcementPlacementTable.Columns.Add("Spacing2Left", typeof(string));

            // Two separate flags for the selected reinforcement type, so a report band can bind to
            // each one directly.
            reinforcementPlacementTable.Columns.Add("isSelectedReinforcementTypeSHEAR", typeof(bool));
            reinforcementPlacementTable.Columns.Add("isSelectedReinforcementTypeNORMAL", typeof(bool));

            return reinforcementPlacementTable;
        }
        /// <summary>
        /// Creates an empty reinforcement schema with the same table name as the paired layout, but
        /// one side per row. LeftSide and RightSide tell which side a row describes, and SpacingL
        /// and SpacingT add two spacing values that the paired layout does not have.
        /// </summary>
        protected virtual DataTable CreateSideReinforcementResultTable()
        {
            DataTable reinforcementPlacementTable = new DataTable("ReinforcementResult");

            reinforcementPlacementTable.Columns.Add("PositionId", typeof(int));
            reinforcementPlacementTable.Columns.Add("JointSectionId", typeof(int));

            reinforcementPlacementTable.Columns.Add("IsHorizontal", typeof(bool));
            reinforcementPlacementTable.Columns.Add("IsShear", typeof(bool));

            reinforcementPlacementTable.Columns.Add("LeftSide", typeof(bool));
            reinforcementPlacementTable.Columns.Add("RightSide", typeof(bool));

            reinforcementPlacementTable.Columns.Add("ResultName", typeof(string));
            reinforcementPlacementTable.Columns.Add("Diameter", typeof(string));
            reinforcementPlacementTable.Columns.Add("Height", typeof(string));
            reinforcementPlacementTable.Columns.Add("NumberOfBars", typeof(string));
            reinforcementPlacementTable.Columns.Add("NumberOfLegs", typeof(string));
            reinforcementPlacementTable.Columns.Add("Spacing0", typeof(string));
            reinforcementPlacementTable.Columns.Add("Spacing1", typeof(string));
            reinforcementPlacementTable.Columns.Add("Spacing2", typeof(string));
            reinforcementPlacementTable.Columns.Add("SpacingL", typeof(string));
            reinforcementPlacementTable.Columns.Add("SpacingT", typeof(string));

            reinforcementPlacementTable.Columns.Add("isSelectedReinforcementTypeSHEAR", typeof(bool));
            reinforcementPlacementTable.Columns.Add("isSelectedReinforcementTypeNORMAL", typeof(bool));

            return reinforcementPlacementTable;
        }
    }
}
