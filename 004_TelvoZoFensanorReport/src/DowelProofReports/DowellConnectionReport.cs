/*
 * Turns dowel connection design results into DataTables for a report: a two-sided spacing check
 * table, a one-sided spacing table schema, and a table of per-element-position coordinates and
 * loads. Both fill methods walk every project position by index, skip those not in the selection,
 * and take only dowel connection results that have a selected element result. For each one they
 * look up a joint section id by matching the connection's expansion joint section against the
 * JointSectionObject column of the given joint section table. Ids written to rows are 1-based
 * indices, and numbers are formatted through MeasureConverter, with NaN shown as "-". The table
 * passed to a fill method must already have the columns built by its matching Create method,
 * because rows are written by column name. GetReinforcementTypeText separately maps a
 * reinforcement definition to a localized label.
 */
namespace DowelProofReports
{
    using TelvoZo.Fensanor.Entities;
    using TelvoZo.Fensanor.Services;
    using System;
    using System.Collections.Generic;
    using DevExpress.XtraReports.UI;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;

    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// Picks a localized label from the Report.ReinfSubReport key group for the definition's
        /// reinforcement type, converting the LocalizeText result to string. Every key matches its
        /// enum member name except SuspendedShearReinforcement, which uses the key SuspendedShear,
        /// so renaming either side needs the resource key kept in step. Types not listed fall to
        /// the default branch and yield null rather than a fallback text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetReinforcementTypeText(ReinforcementDefinition definition)
        {
            ReinforcementType type = GetDefinitionReinforcementType(definition);
            switch (type)
            {
                case ReinforcementType.Shear:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.Shear").ToString();
                case ReinforcementType.SuspendedPos4:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.SuspendedPos4").ToString();
                case ReinforcementType.SuspendedGirder:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.SuspendedGirder").ToString();
                case ReinforcementType.Cap:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.Cap").ToString();
                case ReinforcementType.Loop:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.Loop").ToString();
                case ReinforcementType.Suspended:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.Suspended").ToString();
                case ReinforcementType.SuspendedPos1:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.SuspendedPos1").ToString();
                case ReinforcementType.SuspendedPos3:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.SuspendedPos3").ToString();
                case ReinforcementType.HorizontalApprovalSlabToWall:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.HorizontalApprovalSlabToWall").ToString();
                case ReinforcementType.Vertical:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.Vertical").ToString();
                case ReinforcementType.SuspendedLocal:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.SuspendedLocal").ToString();
                case ReinforcementType.SuspendedShearReinforcement:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.SuspendedShear").ToString();
                case ReinforcementType.Longitudinal:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.Longitudinal").ToString();
                case ReinforcementType.Horizontal:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.Horizontal").ToString();
                case ReinforcementType.HorizontalApprovalWallToWall:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.HorizontalApprovalWallToWall").ToString();
                case ReinforcementType.SuspendedPos2:
                    return LocalizeText(Localizer, "Report.ReinfSubReport.SuspendedPos2").ToString();
                // Any unlisted or newly added ReinforcementType returns null, so callers must
                // expect a missing label.
                default:
                    return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateDowelSpacingProofTable()
        {
            DataTable table = new DataTable("DowelSpacingProof");
            table.Columns.Add("PositionId", typeof(int));
            table.Columns.Add("JointSectionId", typeof(int));
            // Five measured values come first, then six minimums, including MinWallThickness,
            // which has no measured counterpart.
            table.Columns.Add("EdgeDistanceRight", typeof(string));
            table.Columns.Add("ElementWidthRight", typeof(string));
            table.Columns.Add("ElementHeightRight", typeof(string));
            table.Columns.Add("SideEdgeDistanceRight", typeof(string));
            table.Columns.Add("SpacingRight", typeof(string));
            table.Columns.Add("MinEdgeDistanceRight", typeof(string));
            table.Columns.Add("MinElementWidthRight", typeof(string));
            table.Columns.Add("MinElementHeightRight", typeof(string));
            table.Columns.Add("MinSideEdgeDistanceRight", typeof(string));
            table.Columns.Add("MinSpacingRight", typeof(string));
            table.Columns.Add("MinWallThicknessRight", typeof(string));
            table.Columns.Add("EdgeDistanceLeft", typeof(string));
            table.Columns.Add("ElementWidthLeft", typeof(string));
            table.Columns.Add("ElementHeightLeft", typeof(string));
            table.Columns.Add("SideEdgeDistanceLeft", typeof(string));
            table.Columns.Add("SpacingLeft", typeof(string));
            table.Columns.Add("MinEdgeDistanceLeft", typeof(string));
            table.Columns.Add("MinElementWidthLeft", typeof(string));
            table.Columns.Add("MinElementHeightLeft", typeof(string));
            table.Columns.Add("MinSideEdgeDistanceLeft", typeof(string));
            table.Columns.Add("MinSpacingLeft", typeof(string));
            table.Columns.Add("MinWallThicknessLeft", typeof(string));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FillDowelSpacingRows(DataTable spacingTable, FensanorProject project, ICollection<ProjectPosition> selectedPositions, DataTable jointSectionTable)
        {
            // Count() and ElementAt() on the positions enumerable re-enumerate it on each use, so
            // the cost grows with the square of the position count.
            for (int positionIndex = 0; positionIndex < project.Positions.Count(); positionIndex++)
            {
                ProjectPosition position = project.Positions.ElementAt(positionIndex);
                // Membership uses the collection's own Contains, so it depends on how
                // ProjectPosition defines equality.
                if (selectedPositions.Contains(position))
                {
                    for (int resultIndex = 0; resultIndex < position.DesignResult.DowelConnectionResults.Count(); resultIndex++)
                    {
                        // Reset for each result. If no joint section row matches, the row is
                        // written with JointSectionId 0, and the double is converted to the int
                        // column on assignment.
                        double jointSectionId = 0;
                        DowelConnectionResult connectionResult = position.DesignResult.DowelConnectionResults.ElementAt(resultIndex);
                        IElementResult selectedResult = connectionResult.SelectedElementResult;
                        if (selectedResult != null)
                        {
                            // The spacing values are read from the concrete ElementResult type
                            // rather than through the IElementResult interface.
                            ElementResult elementResult = selectedResult as ElementResult;
                            // Linear scan over the joint section table. The first row whose
                            // JointSectionObject equals the connection's expansion joint section
                            // supplies the id, and any later duplicates are ignored.
                            for (int rowIndex = 0; rowIndex < jointSectionTable.Rows.Count; rowIndex++)
                            {
                                object jointSectionObject = jointSectionTable.Rows[rowIndex]["JointSectionObject"];
                                int rowJointSectionId = Convert.ToInt32(jointSectionTable.Rows[rowIndex]["JointSectionId"]);
                                if (connectionResult.DowelConnection.ExpansionJointSection.Equals(jointSectionObject))
                                {
                                    jointSectionId = rowJointSectionId;
                                    break;
                                }

                            }

                            // Rows.Add() with no values appends a row whose columns start as
                            // DBNull. A side whose spacing result is null therefore leaves its
                            // eleven columns DBNull rather than "-".
                            DataRow row = spacingTable.Rows.Add();
                            row["PositionId"] = positionIndex + 1;
                            row["JointSectionId"] = jointSectionId;
                            // The right and left sides are filled independently, so a row can
                            // carry either side, both, or neither.
                            if (elementResult.DowelSpacingsRight != null)
                            {
                                DowelSpacingResult rightSpacing = elementResult.DowelSpacingsRight;
                                // NaN and an exact zero both become "-", so a genuine zero
                                // distance is never printed. Any other value goes through
                                // ConvertShortLength. For example, EdgeDistance 0 gives "-", while
                                // a positive value gives its formatted short length.
                                row["EdgeDistanceRight"] = double.IsNaN(rightSpacing.EdgeDistance) || rightSpacing.EdgeDistance == 0d ? "-" : MeasureConverter.ConvertShortLength(rightSpacing.EdgeDistance);
                                row["ElementWidthRight"] = double.IsNaN(rightSpacing.ElementWidth) || rightSpacing.ElementWidth == 0d ? "-" : MeasureConverter.ConvertShortLength(rightSpacing.ElementWidth);
                                row["ElementHeightRight"] = double.IsNaN(rightSpacing.ElementHeight) || rightSpacing.ElementHeight == 0d ? "-" : MeasureConverter.ConvertShortLength(rightSpacing.ElementHeight);
                                row["SideEdgeDistanceRight"] = double.IsNaN(rightSpacing.SideEdgeDistance) || rightSpacing.SideEdgeDistance == 0d ? "-" : MeasureConverter.ConvertShortLength(rightSpacing.SideEdgeDistance);
                                row["SpacingRight"] = double.IsNaN(rightSpacing.Spacing) || rightSpacing.Spacing == 0d ? "-" : MeasureConverter.ConvertShortLength(rightSpacing.Spacing);
                                row["MinEdgeDistanceRight"] = double.IsNaN(rightSpacing.MinEdgeDistance) || rightSpacing.MinEdgeDistance == 0d ? "-" : MeasureConverter.ConvertShortLength(rightSpacing.MinEdgeDistance);
                                row["MinElementWidthRight"] = double.IsNaN(rightSpacing.MinElementWidth) || rightSpacing.MinElementWidth == 0d ? "-" : MeasureConverter.ConvertShortLength(rightSpacing.MinElementWidth);
                                row["MinElementHeightRight"] = double.IsNaN(rightSpacing.MinElementHeight) || rightSpacing.MinElementHeight == 0d ? "-" : MeasureConverter.ConvertShortLength(rightSpacing.MinElementHeight);
                                row["MinSideEdgeDistanceRight"] = double.IsNaN(rightSpacing.MinSideEdgeDistance) || rightSpacing.MinSideEdgeDistance == 0d ? "-" : MeasureConverter.ConvertShortLength(rightSpacing.MinSideEdgeDistance);
                                row["MinSpacingRight"] = double.IsNaN(rightSpacing.MinSpacing) || rightSpacing.MinSpacing == 0d ? "-" : MeasureConverter.ConvertShortLength(rightSpacing.MinSpacing);
                                row["MinWallThicknessRight"] = double.IsNaN(rightSpacing.MinWallThickness) || rightSpacing.MinWallThickness == 0d ? "-" : MeasureConverter.ConvertShortLength(rightSpacing.MinWallThickness);
                            }

                            if (elementResult.DowelSpacingsLeft != null)
                            {
                                // Same NaN-or-zero rule as the right side, written into the
                                // Left-suffixed columns.
                                DowelSpacingResult leftSpacing = elementResult.DowelSpacingsLeft;
                                row["EdgeDistanceLeft"] = double.IsNaN(leftSpacing.EdgeDistance) || leftSpacing.EdgeDistance == 0d ? "-" : MeasureConverter.ConvertShortLength(leftSpacing.EdgeDistance);
                                row["ElementWidthLeft"] = double.IsNaN(leftSpacing.ElementWidth) || leftSpacing.ElementWidth == 0d ? "-" : MeasureConverter.ConvertShortLength(leftSpacing.ElementWidth);
                                row["ElementHeightLeft"] = double.IsNaN(leftSpacing.ElementHeight) || leftSpacing.ElementHeight == 0d ? "-" : MeasureConverter.ConvertShortLength(leftSpacing.ElementHeight);
                                row["SideEdgeDistanceLeft"] = double.IsNaN(leftSpacing.SideEdgeDistance) || leftSpacing.SideEdgeDistance == 0d ? "-" : MeasureConverter.ConvertShortLength(leftSpacing.SideEdgeDistance);
                                row["SpacingLeft"] = double.IsNaN(leftSpacing.Spacing) || leftSpacing.Spacing == 0d ? "-" : MeasureConverter.ConvertShortLength(leftSpacing.Spacing);
                                row["MinEdgeDistanceLeft"] = double.IsNaN(leftSpacing.MinEdgeDistance) || leftSpacing.MinEdgeDistance == 0d ? "-" : MeasureConverter.ConvertShortLength(leftSpacing.MinEdgeDistance);
                                row["MinElementWidthLeft"] = double.IsNaN(leftSpacing.MinElementWidth) || leftSpacing.MinElementWidth == 0d ? "-" : MeasureConverter.ConvertShortLength(leftSpacing.MinElementWidth);
                                row["MinElementHeightLeft"] = double.IsNaN(leftSpacing.MinElementHeight) || leftSpacing.MinElementHeight == 0d ? "-" : MeasureConverter.ConvertShortLength(leftSpacing.MinElementHeight);
                                row["MinSideEdgeDistanceLeft"] = double.IsNaN(leftSpacing.MinSideEdgeDistance) || leftSpacing.MinSideEdgeDistance == 0d ? "-" : MeasureConverter.ConvertShortLength(leftSpacing.MinSideEdgeDistance);
                                row["MinSpacingLeft"] = double.IsNaN(leftSpacing.MinSpacing) || leftSpacing.MinSpacing == 0d ? "-" : MeasureConverter.ConvertShortLength(leftSpacing.MinSpacing);
                                row["MinWallThicknessLeft"] = double.IsNaN(leftSpacing.MinWallThickness) || leftSpacing.MinWallThickness == 0d ? "-" : MeasureConverter.ConvertShortLength(leftSpacing.MinWallThickness);
                            }

                        }
                    }
                }

            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateDowelSpacingLeftProofTable()
        {
            DataTable table = new DataTable("DowelSpacingLeftProof");
            table.Columns.Add("PositionId", typeof(int));
            table.Columns.Add("JointSectionId", typeof(int));
            table.Columns.Add("EdgeDistance", typeof(string));
            table.Columns.Add("ElementWidth", typeof(string));
            table.Columns.Add("ElementHeight", typeof(string));
            table.Columns.Add("SideEdgeDistance", typeof(string));
            table.Columns.Add("Spacing", typeof(string));
            table.Columns.Add("MinEdgeDistance", typeof(string));
            table.Columns.Add("MinElementWidth", typeof(string));
            table.Columns.Add("MinElementHeight", typeof(string));
            table.Columns.Add("MinSideEdgeDistance", typeof(string));
            table.Columns.Add("MinSpacing", typeof(string));
            table.Columns.Add("MinWallThickness", typeof(string));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateDowelConnectionTable()
        {
            DataTable table = new DataTable("DowelConnection");
            table.Columns.Add("PositionId", typeof(int));
            table.Columns.Add("JointSectionId", typeof(int));
            table.Columns.Add("DowelConnResultIdId", typeof(int));
            table.Columns.Add("SelectedElementResultPosId", typeof(int));
            table.Columns.Add("isDND", typeof(bool));
            table.Columns.Add("X", typeof(string));
            table.Columns.Add("Y", typeof(string));
            table.Columns.Add("verticalLoad", typeof(string));
            table.Columns.Add("horizontalLoad", typeof(string));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FillDowelConnectionRows(DataTable connectionTable, FensanorProject project, IEnumerable<ProjectPosition> selectedPositions, DataTable jointSectionTable)
        {
            // Overwritten for every result before it is read, so its initial value never reaches a
            // row. It depends only on the position, so every row of one position gets the same
            // flag.
            bool isDnd = false;
            for (int positionIndex = 0; positionIndex < project.Positions.Count(); positionIndex++)
            {
                ProjectPosition position = project.Positions.ElementAt(positionIndex);
                if (selectedPositions.Contains(position))
                {
                    for (int resultIndex = 0; resultIndex < position.DesignResult.DowelConnectionResults.Count(); resultIndex++)
                    {
                        // Reset for each result. It stays 0 when no joint section row matches.
                        double jointSectionId = 0;
                        DowelConnectionResult connectionResult = position.DesignResult.DowelConnectionResults.ElementAt(resultIndex);
                        isDnd = position.DowelSystemType == DowelSystemType.FensanorDnd;

                        if (connectionResult.SelectedElementResult != null)
                        {
                            for (int elementPositionIndex = 0; elementPositionIndex < connectionResult.SelectedElementResult.Positions.Count(); elementPositionIndex++)
                            {
                                ElementPosition elementPosition = connectionResult.SelectedElementResult.Positions.ElementAt(elementPositionIndex);
                                // Fetches this element position's vertical, horizontal and dynamic
                                // load values under the governing load combination of the selected
                                // element result.
                                ElementPositionResult positionResult = connectionResult.SelectedElementResult.GovLoadCombinationResult.GetElementPositionResult(elementPosition);
                                // The lookup depends only on the connection result, so every
                                // element position of one result gets the same joint section id.
                                // The first matching row wins.
                                for (int rowIndex = 0; rowIndex < jointSectionTable.Rows.Count; rowIndex++)
                                {
                                    object jointSectionObject = jointSectionTable.Rows[rowIndex]["JointSectionObject"];
                                    int rowJointSectionId = Convert.ToInt32(jointSectionTable.Rows[rowIndex]["JointSectionId"]);
                                    if (connectionResult.DowelConnection.ExpansionJointSection.Equals(jointSectionObject))
                                    {
                                        jointSectionId = rowJointSectionId;
                                        break;
                                    }

                                }

                                DataRow row = connectionTable.Rows.Add();
                                row["PositionId"] = positionIndex + 1;
                                row["JointSectionId"] = jointSectionId;
                                // Both ids are 1-based loop indices. For example, the third
                                // element position of the second result gets DowelConnResultIdId 2
                                // and SelectedElementResultPosId 3.
                                row["DowelConnResultIdId"] = resultIndex + 1;
                                row["SelectedElementResultPosId"] = elementPositionIndex + 1;
                                // As with spacing values, NaN or an exact zero coordinate becomes
                                // "-". Other values are formatted through ConvertLength on
                                // MeasureConverterBase.
                                row["X"] = double.IsNaN(elementPosition.X) || elementPosition.X == 0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertLength(elementPosition.X, true);
                                row["Y"] = double.IsNaN(elementPosition.Y) || elementPosition.Y == 0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertLength(elementPosition.Y, true);
                                // Unlike coordinates and spacings, only NaN becomes "-" here. A
                                // zero load is formatted and shown.
                                row["verticalLoad"] = double.IsNaN(positionResult.VerticalLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(positionResult.VerticalLoad, true);
                                // For a FensanorDnd position, horizontalLoad holds the dynamic
                                // load amplitude instead of the horizontal load, and isDND marks
                                // that so a reader of the table can tell the two apart.
                                if(isDnd) {
                                    row["horizontalLoad"] = double.IsNaN(positionResult.DynamicLoadAmplitude) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(positionResult.DynamicLoadAmplitude, true);
                                    row["isDND"] = true;
                                }
                                else {
                                    // Non-DND positions store the ordinary horizontal load with
                                    // isDND false, so every row gets an explicit flag value.
                                    row["isDND"] = false;
                                    row["horizontalLoad"] = double.IsNaN(positionResult.HorizontalLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(positionResult.HorizontalLoad, true);
                                }

                            }

                        }

                    }

                }

            }

        }

    }
}
