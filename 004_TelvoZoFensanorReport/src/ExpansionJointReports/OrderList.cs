/*
 * Builds the order list report data. First a lookup table is built that gives each joint section
 * of the selected positions a letter and an index within its position. Then one order row is
 * written for each dowel connection whose selection is an element, and the order table is added to
 * the data set produced by the base report. BuildReportData fixes the order of these steps. The
 * section table has to exist before FillOrderList runs, because FillOrderList finds each
 * connection's section by matching section objects against it. GetElements supplies per-position
 * element totals, which FillOrderList multiplies by the identical-position count.
 */
using TelvoZo.Fensanor.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using torronia.Toolkit.Collections;
using ReportingCore;
namespace ExpansionJointReports
{
    internal class ExpansionJointOrderListReport : ProjectReportBase
    {
        /// <summary>
        /// Creates the order list datatable
        /// </summary>
        /// <returns>An empty order list datatable</returns>
        protected virtual DataTable CreateOrderListSchema()
        {
            DataTable table = new DataTable("OrderList");

            table.Columns.Add("PositionId", typeof(Int32));
            table.Columns.Add("JointSectionId", typeof(int));
            table.Columns.Add("JointSectionName", typeof(string));
            table.Columns.Add("PositionNumber", typeof(string));
            table.Columns.Add("Description", typeof(string));
            table.Columns.Add("IdenticalPositions", typeof(int));
            table.Columns.Add("FensanorElement", typeof(string));
            table.Columns.Add("SinglePosQuantity", typeof(int));
            table.Columns.Add("TotalPosQuantity", typeof(int));
            table.Columns.Add("FensanorQuantity", typeof(int));
            table.Columns.Add("TotalJointWidth", typeof(string));
            table.Columns.Add("LateralDowelMovement", typeof(string));
            // Set on every row that is added, comparing the section width against the element's
            // joint width range.
            table.Columns.Add("IsJointWidthOutOfRange", typeof(bool));
            // Running number of the row within its position, starting at 1.
            table.Columns.Add("JointCount", typeof(int));
            // Number of ordered positions reached so far, including the row's own position.
            table.Columns.Add("PositionCount", typeof(int));

            return table;
        }

        /// <summary>
        /// Fills the order list datatable with the missing information
        /// </summary>
        /// <param name="CompareTable">The compare section datatable</param>
        /// <param name="table">The order list table</param>
        /// <param name="project">The current project</param>
        /// <param name="positions">The calculated and included positions</param>
        protected virtual void FillOrderList(DataTable CompareTable, DataTable table, FensanorProject project, ICollection<ProjectPosition> positions)
        {
            // Kept across all positions, so a position's rows carry its ordinal among ordered
            // positions: if positions 1 and 3 qualify and 2 does not, the rows of position 3 get
            // 2.
            int positionCount = 0;
            // q indexes project.Positions and not the filtered collection, so PositionId and the
            // "Position n" label keep the project numbering even when positions are skipped.
            for (int q = 0; q < project.Positions.Count(); q++)
            {
                var pos = project.Positions.ElementAt(q);
                if (positions.Contains(pos))
                {
                    // Restarts for each position, so row numbering begins again at 1.
                    int jointCount = 0;
                    if (pos.IncludeInOrderList)
                    {
                        // True when at least one connection result has an ElementResult selected;
                        // e.g. 3 results of which 1 is not an element gives 2 != 3, so the
                        // position is counted.
                        if (pos.DesignResult.DowelConnectionResults.Where(r => !(r.SelectedElementResult is ElementResult)).ToList().Count !=
                                pos.DesignResult.DowelConnectionResults.Count())
                        {
                            positionCount++;
                        }
                    }

                    // Element totals are computed once per position, before its connections are
                    // walked.
                    var elements = this.GetElements(pos, project);
                    DesignResult result = pos.DesignResult;
                    if (result != null)
                    {
                        for (int s = 0; s < result.DowelConnectionResults.Count(); s++)
                        {
                            var resultElement = result.DowelConnectionResults.ElementAt(s);
                            var elementResult = resultElement.SelectedElementResult as ElementResult;
                            string sectionLetter = "";

                            // CompareTable holds the sections of all filtered positions; the scan
                            // stops at the first row whose section object equals the connection's
                            // section.
                            for (int i = 0; i < CompareTable.Rows.Count; i++)
                            {
                                object part = CompareTable.Rows[i]["JointSectionObject"];
                                var jointSectionid = Convert.ToInt32(CompareTable.Rows[i]["JointSectionId"]);
                                var disName = Convert.ToString(CompareTable.Rows[i]["DisplayName"]);

                                if (resultElement.DowelConnection.ExpansionJointSection.Equals(part))
                                {
                                    sectionLetter = disName;

                                    // The section letter is still found, but connections without
                                    // an element selection and positions excluded from the order
                                    // list produce no row; break ends the scan.
                                    if (elementResult == null || !pos.IncludeInOrderList)
                                    {
                                        break;
                                    }

                                    // Incremented only when a row is actually added, so a
                                    // position's rows are numbered 1..n without gaps.
                                    ++jointCount;
                                    DataRow row = table.Rows.Add();
                                    row["PositionId"] = q + 1;
                                    row["JointSectionName"] = sectionLetter;
                                    row["JointCount"] = jointCount;
                                    row["PositionCount"] = positionCount;
                                    row["JointSectionId"] = jointSectionid;
                                    row["PositionNumber"] = string.Format("{0} {1}", Localizer.Localize("Report.OrderList.Position"), q + 1);
                                    // A null or empty description is shown as "-".
                                    row["Description"] = pos.Description == "" || pos.Description == null ? "-" : pos.Description;
                                    row["IdenticalPositions"] = pos.IdenticalPositionsCount;
                                    // The element name depends on the connection's total joint
                                    // width and the project country; an empty or null name is
                                    // shown as "-".
                                    row["FensanorElement"] = elementResult.DowelSystemElement.GetElementName(resultElement.DowelConnection.TotalJointWidth, project.Country) == "" || elementResult.DowelSystemElement.GetElementName(resultElement.DowelConnection.TotalJointWidth, project.Country) == null ? "-" : elementResult.DowelSystemElement.GetElementName(resultElement.DowelConnection.TotalJointWidth, project.Country);
                                    // Counts only this connection's element positions, whereas
                                    // TotalPosQuantity sums every connection of the position that
                                    // uses the same element name.
                                    row["SinglePosQuantity"] = elementResult.Positions.Count();
                                    // Section width plus longitudinal movement, e.g. 20 + 10 gives
                                    // 30 before conversion to the display unit.
                                    row["TotalJointWidth"] = MeasureConverter.ConvertShortLength(resultElement.DowelConnection.ExpansionJointSection.Width + resultElement.DowelConnection.LongitudinalMovement);
                                    // A lateral movement that is NaN or zero is shown as "-".
                                    row["LateralDowelMovement"] = double.IsNaN(resultElement.DowelConnection.LateralMovement) || (resultElement.DowelConnection.LateralMovement == 0 )? "-" : MeasureConverter.ConvertShortLength(resultElement.DowelConnection.LateralMovement);
                                    var jointWidthRange = resultElement.SelectedElementResult.DowelSystemElement.GetJointWidthRange(project.Country);

                                    // Only the section width, without longitudinal movement, is
                                    // tested. Each bound is checked only when its flag is set, and
                                    // a width equal to a bound counts as in range.
                                    if (jointWidthRange.IncludesUpperBound && resultElement.DowelConnection.ExpansionJointSection.Width > jointWidthRange.UpperBound)
                                    {
                                        row["IsJointWidthOutOfRange"] = true;
                                    }
                                    else if (jointWidthRange.IncludesLowerBound && resultElement.DowelConnection.ExpansionJointSection.Width < jointWidthRange.LowerBound)
                                    {
                                        row["IsJointWidthOutOfRange"] = true;
                                    }
                                    else
                                    {
                                        row["IsJointWidthOutOfRange"] = false;
                                    }

                                    // The keys are unique names, so at most one key matches. E.g.
                                    // connections using element "E" with 3 and 2 positions give 5,
                                    // and with IdenticalPositionsCount 4 the row gets 20. When no
                                    // key matches, the column is left unset.
                                    foreach (string element in elements.Keys)
                                    {
                                        if (element == elementResult.DowelSystemElement.GetElementName(resultElement.DowelConnection.TotalJointWidth, project.Country))
                                        {
                                            row["TotalPosQuantity"] = elements[element] * pos.IdenticalPositionsCount;
                                        }
                                    }
                                    // Stops after the first matching section, so each connection
                                    // yields at most one row.
                                    break;
                                }
                            }

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Gets all multiplied with the amount of identical positions FENSANOR&#174; dowel systems element for a given project position
        /// </summary>
        /// <param name="position">The project position</param>
        /// <param name="Project">The open project</param>
        /// <returns>Returns the type and the number of FENSANOR&#174; dowel systems needed to complete this position</returns>
        private Dictionary<string, int> GetElements(ProjectPosition position, FensanorProject Project)
        {
            // Keyed by element name, which depends on joint width and country, so an element whose
            // name changes with width is counted under separate keys.
            Dictionary<string, int> elements = new Dictionary<string, int>();
            DesignResult result = position.DesignResult;
            if (result != null)
            {
                // Check all dowel results
                for (int k = 0; k < result.DowelConnectionResults.Count(); k++)
                {
                    var dowel = result.DowelConnectionResults.ElementAt(k);
                    // Select only elements (because we want elements, not modules)
                    ElementResult eR = dowel.SelectedElementResult as ElementResult;
                    if (eR != null)
                    {
                        // The first occurrence of a name adds a zero entry so the following line
                        // can accumulate into it.
                        if (!elements.ContainsKey(eR.DowelSystemElement.GetElementName(dowel.DowelConnection.TotalJointWidth, Project.Country)))
                            elements.Add(eR.DowelSystemElement.GetElementName(dowel.DowelConnection.TotalJointWidth, Project.Country), 0);
                        elements[eR.DowelSystemElement.GetElementName(dowel.DowelConnection.TotalJointWidth, Project.Country)] += eR.Positions.Count();
                    }
                }
            }
            // Empty when the position has no design result or no connection has an element
            // selected.
            return elements;
        }



        /// <summary>
        /// Fills the compare section result list datatable
        /// </summary>
        /// <param name="table">The compare section datatable</param>
        /// <param name="project">The current project</param>
        /// <param name="positions">The calculated and included positions</param>
        /// <returns>A filled compared section datatable</returns>
        public virtual DataTable BuildSectionTable(DataTable table, FensanorProject project, ICollection<ProjectPosition> positions)
        {
            // The columns are added to the table that is passed in, so it must not already contain
            // them; DataTable throws on duplicate column names.
            table.Columns.Add("PositionId", typeof(Int32));
            table.Columns.Add("JointSectionId", typeof(int));
            table.Columns.Add("JointSectionObject", typeof(object));
            table.Columns.Add("DisplayName", typeof(string));

            // A section gets its letter by its index within the position: the first is "A", the
            // second "B".
            string[] seriesLetters = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

            for (int q = 0; q < project.Positions.Count(); q++)
            {
                var pos = project.Positions.ElementAt(q);
                if (positions.Contains(pos))
                {
                    // Index j restarts for each position, so the second section of any position
                    // gets JointSectionId 2 and "B"; PositionId tells the positions apart.
                    for (int j = 0; j < pos.ExpansionJoint.Sections.Count; ++j)
                    {
                        ExpansionJointSection section = pos.ExpansionJoint.Sections.ElementAt(j);
                        DataRow row = table.Rows.Add();
                        row["PositionId"] = q + 1;
                        // The section object itself is stored so FillOrderList can match
                        // connections to sections with Equals.
                        row["JointSectionObject"] = section;
                        row["JointSectionId"] = j + 1;
                        row["DisplayName"] = seriesLetters[j];

                    }
                }
            }

            return table;
        }


        public override DataSet BuildReportData(FensanorProject project, ICollection<ProjectPosition> positions)
        {
            // Used only as a lookup for FillOrderList and never added to the returned data set.
            DataTable compareTable = new DataTable("CompareSection");
            this.BuildSectionTable(compareTable, project, positions);
            // The base report data set is taken as the starting point, and the order list table is
            // appended to it.
            DataSet reportData = base.BuildReportData(project, positions);
            DataTable table = this.CreateOrderListSchema();
            // Runs after BuildSectionTable because it reads section letters and indexes from
            // compareTable.
            this.FillOrderList(compareTable, table,project, positions);
            reportData.Tables.Add(table);

            return reportData;
        }
    }
}
