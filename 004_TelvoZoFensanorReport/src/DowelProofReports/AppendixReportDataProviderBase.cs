/*
 * Turns the loads of a project into flat DataTables for a report appendix, with one table each for
 * point loads, uniform line loads and line loads. Each Create method defines a table's columns.
 * The matching Add method walks positions, then expansion-joint sections, then the loads of each
 * section's dowel connection, and adds one row per matching load, or one per waypoint for line
 * loads. BuildPointLoadTable does both steps for point loads in one call. Values go through the
 * shared MeasureConverter, NaN is shown as "-", and the position's load type and dowel system
 * decide which load columns are filled.
 */
namespace DowelProofReports
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;

    using TelvoZo.Fensanor.Entities;
    using TelvoZo.Fensanor.Services;

    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// Returns a new PointLoad table with one row per point load in the selected positions. Its
        /// row logic is the same as AddPointLoadRows, so the two give the same rows only while they
        /// are edited together. An empty positions sequence gives a table with columns and no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable BuildPointLoadTable(FensanorProject project, IEnumerable<ProjectPosition> positions)
        {
            // The columns come from CreatePointLoadTable. Every name written below must exist
            // there, because the DataRow indexer throws ArgumentException for an unknown column.
            DataTable ds = CreatePointLoadTable();

            // i indexes the whole project, not the filtered list, so PositionId is the position's
            // place in the project. With project positions A, B and C and only A and C passed in,
            // the rows get PositionId 1 and 3.
            for (int i = 0; i < project.Positions.Count(); i++)
            {
                var position = project.Positions.ElementAt(i);
                // Enumerable.Contains uses the collection's own Contains or default equality, so a
                // position passed in must equal the one stored in the project to produce rows.
                if (positions.Contains(position))
                {
                    for (int j = 0; j < position.ExpansionJoint.Sections.Count; j++)
                    {
                        var expansionJointSection = position.ExpansionJoint.Sections.ElementAt(j);

                        // A section without a dowel connection adds no rows but still uses up its
                        // index. If only the second of three sections lacks a connection,
                        // JointSectionId takes the values 1 and 3.
                        if (expansionJointSection.DowelConnection != null)
                        {
                            // k counts every load of the connection, whatever its kind, so
                            // PointLoadNumber is the load's place in the mixed list. Loads
                            // [UniformLineLoad, PointLoad] give the point load number 2.
                            for (int k = 0; k < expansionJointSection.DowelConnection.Loads.Count; k++)
                            {
                                Load load = expansionJointSection.DowelConnection.Loads.ElementAt(k);

                                if (load is PointLoad)
                                {
                                    if (expansionJointSection.DowelConnection.Loads.Contains((load as PointLoad)))
                                    {
                                        // Rows.Add() with no values creates and appends a row with
                                        // default cells, and any column not assigned below stays
                                        // DBNull.
                                        DataRow row = ds.Rows.Add();
                                        row["PositionId"] = i + 1;
                                        row["JointSectionId"] = j + 1;
                                        // Position is converted even when the value is NaN, while
                                        // PointLoadPosition shows "-" for NaN. Both read the same
                                        // load Position.
                                        row["Position"] = ((MeasureConverterBase)MeasureConverter).ConvertLength(((PointLoad)load).Position, true);
                                        row["PointLoadNumber"] = k + 1;
                                        row["PointLoadPosition"] = double.IsNaN(((PointLoad)load).Position) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertLength(((PointLoad)load).Position, true);
                                        // The column is declared as IsDnd. Column lookup by name
                                        // falls back to a case-insensitive match, so IsDND writes
                                        // that column.
                                        row["IsDND"] = position.DowelSystemType == DowelSystemType.FensanorDnd ? true : false;
                                        row["IsDesignLoad"] = position.LoadType == LoadType.Design ? true : false;
                                        // The two load-type checks are independent ifs. A LoadType
                                        // other than Characteristic or Design fills no load
                                        // columns and leaves DesignLoadType DBNull, while
                                        // IsDesignLoad is still set to false.
                                        if (position.LoadType == LoadType.Characteristic)
                                        {
                                            row["DesignLoadType"] = false;
                                            // Each force shows "-" when it is NaN and the
                                            // converter's output otherwise. The cast to
                                            // MeasureConverterBase throws InvalidCastException if
                                            // MeasureConverter is of another type.
                                            row["PointLoadCharPermLoad"] = double.IsNaN(((PointLoad)load).CharPermanentLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(((PointLoad)load).CharPermanentLoad, true);
                                            row["PointLoadCharVarLoad"] = double.IsNaN(((PointLoad)load).CharVariableLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(((PointLoad)load).CharVariableLoad, true);
                                        }
                                        if (position.LoadType == LoadType.Design)
                                        {
                                            // Design rows split by dowel system. FensanorDnd fills
                                            // DynamicLoad and AmplitudenLoad, and every other
                                            // system fills DesignLoad, so each design row leaves
                                            // the other set of columns DBNull.
                                            if (position.DowelSystemType == DowelSystemType.FensanorDnd)
                                            {
                                                row["DesignLoadType"] = true;
                                                row["DynamicLoad"] = double.IsNaN(((PointLoad)load).DynamicLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(((PointLoad)load).DynamicLoad, true);
                                                row["AmplitudenLoad"] = double.IsNaN(((PointLoad)load).DynamicLoadAmplitude) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(((PointLoad)load).DynamicLoadAmplitude, true);
                                            }
                                            else
                                            {
                                                row["DesignLoadType"] = true;
                                                row["DesignLoad"] = double.IsNaN(((PointLoad)load).DesignLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(((PointLoad)load).DesignLoad, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ds;
        }

        /// <summary>
        /// Defines the PointLoad schema that BuildPointLoadTable uses and AddPointLoadRows expects.
        /// The measure columns are typed string so converted values and the "-" placeholder fit in
        /// the same column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable CreatePointLoadTable()
        {
            DataTable ds = new DataTable("PointLoad");

            ds.Columns.Add("PositionId", typeof(int));
            ds.Columns.Add("JointSectionId", typeof(int));

            ds.Columns.Add("DesignLoadType", typeof(bool));
            ds.Columns.Add("IsDnd", typeof(bool));
            ds.Columns.Add("IsDesignLoad", typeof(bool));

            ds.Columns.Add("Position", typeof(string));
            ds.Columns.Add("PointLoadNumber", typeof(int));
            ds.Columns.Add("PointLoadPosition", typeof(string));
            ds.Columns.Add("PointLoadCharPermLoad", typeof(string));
            ds.Columns.Add("PointLoadCharVarLoad", typeof(string));
            ds.Columns.Add("JointLoadDrawing", typeof(byte[]));
            ds.Columns.Add("DesignLoad", typeof(string));
            ds.Columns.Add("DynamicLoad", typeof(string));
            ds.Columns.Add("AmplitudenLoad", typeof(string));

            return ds;
        }

        /// <summary>
        /// Appends point-load rows to a table the caller supplies, using the same rules as
        /// BuildPointLoadTable. The table needs every column from CreatePointLoadTable. Existing
        /// rows are kept, so calling this twice on one table adds each load twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddPointLoadRows(DataTable ds, FensanorProject project, IEnumerable<ProjectPosition> positions)
        {
            // PositionId counts over all project positions here too, as in the uniform and line
            // load builders, so one position gets the same id in every table.
            for (int i = 0; i < project.Positions.Count(); i++)
            {
                var position = project.Positions.ElementAt(i);
                if (positions.Contains(position))
                {
                    // Each selected position needs a non-null ExpansionJoint with Sections,
                    // because only DowelConnection is tested for null.
                    for (int j = 0; j < position.ExpansionJoint.Sections.Count; j++)
                    {
                        var expansionJointSection = position.ExpansionJoint.Sections.ElementAt(j);

                        if (expansionJointSection.DowelConnection != null)
                        {
                            for (int k = 0; k < expansionJointSection.DowelConnection.Loads.Count; k++)
                            {
                                Load load = expansionJointSection.DowelConnection.Loads.ElementAt(k);

                                if (load is PointLoad)
                                {
                                    if (expansionJointSection.DowelConnection.Loads.Contains((load as PointLoad)))
                                    {
                                        DataRow row = ds.Rows.Add();
                                        row["PositionId"] = i + 1;
                                        row["JointSectionId"] = j + 1;
                                        row["Position"] = ((MeasureConverterBase)MeasureConverter).ConvertLength(((PointLoad)load).Position, true);
                                        row["PointLoadNumber"] = k + 1;
                                        row["PointLoadPosition"] = double.IsNaN(((PointLoad)load).Position) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertLength(((PointLoad)load).Position, true);
                                        row["IsDND"] = position.DowelSystemType == DowelSystemType.FensanorDnd ? true : false;
                                        row["IsDesignLoad"] = position.LoadType == LoadType.Design ? true : false;
                                        // The Characteristic rows set DesignLoadType false and
                                        // fill the permanent and variable columns. The Design rows
                                        // set it true and fill either the dynamic pair or
                                        // DesignLoad, as BuildPointLoadTable does.
                                        if (position.LoadType == LoadType.Characteristic)
                                        {
                                            row["DesignLoadType"] = false;
                                            row["PointLoadCharPermLoad"] = double.IsNaN(((PointLoad)load).CharPermanentLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(((PointLoad)load).CharPermanentLoad, true);
                                            row["PointLoadCharVarLoad"] = double.IsNaN(((PointLoad)load).CharVariableLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(((PointLoad)load).CharVariableLoad, true);
                                        }
                                        if (position.LoadType == LoadType.Design)
                                        {
                                            if (position.DowelSystemType == DowelSystemType.FensanorDnd)
                                            {
                                                row["DesignLoadType"] = true;
                                                row["DynamicLoad"] = double.IsNaN(((PointLoad)load).DynamicLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(((PointLoad)load).DynamicLoad, true);
                                                row["AmplitudenLoad"] = double.IsNaN(((PointLoad)load).DynamicLoadAmplitude) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(((PointLoad)load).DynamicLoadAmplitude, true);
                                            }
                                            else
                                            {
                                                row["DesignLoadType"] = true;
                                                row["DesignLoad"] = double.IsNaN(((PointLoad)load).DesignLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(((PointLoad)load).DesignLoad, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Defines the UniformLineLoad schema read by AddUniformLineLoadRows. It has start and end
        /// positions instead of a single position, and its load columns hold force-per-length
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateUniformLineLoadTable()
        {
            DataTable ds = new DataTable("UniformLineLoad");

            ds.Columns.Add("PositionId", typeof(int));
            ds.Columns.Add("JointSectionId", typeof(int));

            ds.Columns.Add("DesignLoadType", typeof(bool));

            ds.Columns.Add("UniformLineLoadNumber", typeof(string));
            ds.Columns.Add("StartPosition", typeof(string));
            ds.Columns.Add("EndPosition", typeof(string));
            ds.Columns.Add("UniformLineLoadCharPermLoad", typeof(string));
            ds.Columns.Add("UniformLineLoadCharVarLoad", typeof(string));
            ds.Columns.Add("DesignLoad", typeof(string));
            ds.Columns.Add("DynamicLoad", typeof(string));
            ds.Columns.Add("AmplitudenLoad", typeof(string));
            ds.Columns.Add("IsDnd", typeof(bool));
            ds.Columns.Add("IsDesignLoad", typeof(bool));

            return ds;
        }

        /// <summary>
        /// Appends one row per UniformLineLoad found in the selected positions' dowel connections.
        /// Load values go through ConvertForcePerLength rather than ConvertForce, and this matches
        /// the line-load builder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddUniformLineLoadRows(DataTable ds, FensanorProject project, IEnumerable<ProjectPosition> positions)
        {
            for (int i = 0; i < project.Positions.Count(); i++)
            {
                var position = project.Positions.ElementAt(i);
                if (positions.Contains(position))
                {
                    for (int j = 0; j < position.ExpansionJoint.Sections.Count; j++)
                    {
                        var expansionJointSection = position.ExpansionJoint.Sections.ElementAt(j);

                        if (expansionJointSection.DowelConnection != null)
                        {
                            for (int k = 0; k < expansionJointSection.DowelConnection.Loads.Count; k++)
                            {
                                // loads is read from the connection on every pass of k. The
                                // Contains test below checks the same collection the load was
                                // taken from.
                                IReadOnlyCollection<Load> loads = expansionJointSection.DowelConnection.Loads;
                                Load load = expansionJointSection.DowelConnection.Loads.ElementAt(k);

                                if (load is UniformLineLoad)
                                {
                                    UniformLineLoad line = load as UniformLineLoad;

                                    if (loads.Contains(line))
                                    {
                                        DataRow row = ds.Rows.Add();

                                        row["PositionId"] = i + 1;
                                        row["JointSectionId"] = j + 1;

                                        // The number is the load's index among all loads of the
                                        // connection plus one, so with loads [PointLoad,
                                        // PointLoad, UniformLineLoad] it is 3. It is written into
                                        // a column declared as string.
                                        row["UniformLineLoadNumber"] = k + 1;
                                        // Start and end are each converted on their own and shown
                                        // as "-" when NaN, so a load with only one end set still
                                        // shows the other.
                                        row["StartPosition"] = double.IsNaN(line.StartPosition) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertLength(line.StartPosition, true);
                                        row["EndPosition"] = double.IsNaN(line.EndPosition) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertLength(line.EndPosition, true);

                                        row["IsDND"] = position.DowelSystemType == DowelSystemType.FensanorDnd ? true : false;

                                        row["IsDesignLoad"] = position.LoadType == LoadType.Design ? true : false;

                                        // The load-type split matches the point-load builders.
                                        // Characteristic fills the permanent and variable columns,
                                        // and Design fills the dynamic pair for FensanorDnd or
                                        // DesignLoad otherwise. Any other type leaves
                                        // DesignLoadType DBNull.
                                        if (position.LoadType == LoadType.Characteristic)
                                        {
                                            row["DesignLoadType"] = false;
                                            row["UniformLineLoadCharPermLoad"] = double.IsNaN(line.CharPermanentLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForcePerLength(line.CharPermanentLoad, true);
                                            row["UniformLineLoadCharVarLoad"] = double.IsNaN(line.CharVariableLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForcePerLength(line.CharVariableLoad, true);
                                        }
                                        if (position.LoadType == LoadType.Design)
                                        {
                                            if (position.DowelSystemType == DowelSystemType.FensanorDnd)
                                            {
                                                row["DesignLoadType"] = true;
                                                row["DynamicLoad"] = double.IsNaN(line.DynamicLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForcePerLength(line.DynamicLoad, true);
                                                row["AmplitudenLoad"] = double.IsNaN(line.DynamicLoadAmplitude) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForcePerLength(line.DynamicLoadAmplitude, true);
                                            }
                                            else
                                            {
                                                row["DesignLoadType"] = true;
                                                row["DesignLoad"] = double.IsNaN(line.DesignLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForcePerLength(line.DesignLoad, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Defines the LineLoad schema. A line load is given by waypoints, so each row carries the
        /// load number and the waypoint number next to that waypoint's position and loads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateLineLoadTable()
        {
            DataTable ds = new DataTable("LineLoad");

            ds.Columns.Add("PositionId", typeof(int));
            ds.Columns.Add("JointSectionId", typeof(int));

            ds.Columns.Add("LineLoadNumber", typeof(int));
            ds.Columns.Add("LineLoadWaypoint", typeof(string));

            ds.Columns.Add("LineLoadPosition", typeof(string));
            ds.Columns.Add("LineLoadCharPermLoad", typeof(string));
            ds.Columns.Add("LineLoadCharVarLoad", typeof(string));

            ds.Columns.Add("IsDnd", typeof(bool));
            ds.Columns.Add("IsDesignLoad", typeof(bool));

            ds.Columns.Add("DesignLoad", typeof(string));
            ds.Columns.Add("DynamicLoad", typeof(string));
            ds.Columns.Add("AmplitudenLoad", typeof(string));

            ds.Columns.Add("DesignLoadType", typeof(bool));

            return ds;
        }

        /// <summary>
        /// Unlike the other two builders, this one adds one row per waypoint of each LineLoad
        /// rather than one row per load. It does not test the load against the connection's Loads
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddLineLoadRows(DataTable ds, FensanorProject project, IEnumerable<ProjectPosition> positions)
        {
            for (int i = 0; i < project.Positions.Count(); i++)
            {
                var position = project.Positions.ElementAt(i);
                if (positions.Contains(position))
                {
                    for (int j = 0; j < position.ExpansionJoint.Sections.Count; j++)
                    {
                        var expansionJointSection = position.ExpansionJoint.Sections.ElementAt(j);

                        if (expansionJointSection.DowelConnection != null)
                        {
                            for (int k = 0; k < expansionJointSection.DowelConnection.Loads.Count; k++)
                            {
                                Load load = expansionJointSection.DowelConnection.Loads.ElementAt(k);

                                if (load is LineLoad)
                                {
                                    LineLoad line = load as LineLoad;

                                    // A line load with no waypoints adds no rows. Loads
                                    // [PointLoad, LineLoad with three waypoints] give three rows
                                    // with LineLoadNumber 2 and LineLoadWaypoint 1, 2 and 3.
                                    for (int l = 0; l < line.Waypoints.Count(); l++)
                                    {
                                        LineLoadWaypoint waypoint = line.Waypoints.ElementAt(l);
                                        DataRow row = ds.Rows.Add();
                                        row["PositionId"] = i + 1;
                                        row["JointSectionId"] = j + 1;

                                        row["LineLoadNumber"] = k + 1;
                                        row["LineLoadWaypoint"] = l + 1;

                                        // Position, loads and dynamic values are read from the
                                        // waypoint rather than the line load, so each row shows
                                        // the values at that point, with "-" for NaN.
                                        row["LineLoadPosition"] = double.IsNaN(waypoint.Position) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertLength(waypoint.Position, true);

                                        row["IsDND"] = position.DowelSystemType == DowelSystemType.FensanorDnd ? true : false;

                                        row["IsDesignLoad"] = position.LoadType == LoadType.Design ? true : false;

                                        // The same load-type split as the other builders applies
                                        // per waypoint. Each waypoint row of one load gets the
                                        // same DesignLoadType, IsDnd and IsDesignLoad, since these
                                        // depend only on the position.
                                        if (position.LoadType == LoadType.Characteristic)
                                        {
                                            row["DesignLoadType"] = false;
                                            row["LineLoadCharPermLoad"] = double.IsNaN(waypoint.CharPermanentLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForcePerLength(waypoint.CharPermanentLoad, true);
                                            row["LineLoadCharVarLoad"] = double.IsNaN(waypoint.CharVariableLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForcePerLength(waypoint.CharVariableLoad, true);
                                        }

                                        if (position.LoadType == LoadType.Design)
                                        {
                                            if (position.DowelSystemType == DowelSystemType.FensanorDnd)
                                            {
                                                row["DesignLoadType"] = true;
                                                row["DynamicLoad"] = double.IsNaN(waypoint.DynamicLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForcePerLength(waypoint.DynamicLoad, true);
                                                row["AmplitudenLoad"] = double.IsNaN(waypoint.DynamicLoadAmplitude) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForcePerLength(waypoint.DynamicLoadAmplitude, true);
                                            }
                                            else
                                            {
                                                row["DesignLoadType"] = true;
                                                row["DesignLoad"] = double.IsNaN(waypoint.DesignLoad) ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForcePerLength(waypoint.DesignLoad, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
