/*
 * Builds the DataTables that a DevExpress dowel-proof report reads: a segment table with one row
 * per selected project position, and a joint geometry table whose columns are defined here but
 * which gets no rows in this code. CreateSegmentTable must run before FillSegmentRows, because
 * FillSegmentRows writes every cell by column name and relies on those exact names existing. Each
 * column is added through AddDataColumn, which takes the table's column collection, a name and a
 * Type; most types come from GetTypeFromHandle(ResolveTypeHandle(n)) with a numeric argument, and
 * the three drawing columns use byte[] directly.
 */
namespace DowelProofReports {
    using System;
    using DevExpress.XtraReports.UI;
    using System.Data;

    using System.Collections.Generic;
    using System.Linq;
    using TelvoZo.Fensanor.Entities;
    using DevExpress.XtraReports.Parameters;

    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase {

        /// <summary>
        /// Creates an empty table named "FensanorSegment"; its column names are the keys
        /// FillSegmentRows writes to, so renaming one here without changing it there makes the
        /// DataRow indexer throw an ArgumentException when the row is filled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataTable CreateSegmentTable() {
            System.Data.DataTable segmentTable = new System.Data.DataTable("FensanorSegment");
            // FillSegmentRows stores the ProjectPosition object itself in this column, not a name
            // or id.
            AddDataColumn(GetDataTableColumns(segmentTable), "Position", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(segmentTable), "PositionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            // FillSegmentRows never writes JointSectionId, so in rows it creates this cell keeps
            // the column's default value.
            AddDataColumn(GetDataTableColumns(segmentTable), "JointSectionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            AddDataColumn(GetDataTableColumns(segmentTable), "InstallationType", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(segmentTable), "IsGirderToGirder", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(segmentTable), "IsPlateToGirder", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(segmentTable), "IsPlateToWall", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(segmentTable), "IsWallToEndOfWall", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(segmentTable), "IsWallToFaceOfWall", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(segmentTable), "IsPlateToPlate", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // IsDowelConnection is also never written by FillSegmentRows, so it keeps the column
            // default there.
            AddDataColumn(GetDataTableColumns(segmentTable), "IsDowelConnection", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(segmentTable), "DowelSystemType", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(segmentTable), "FensanorDND", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(segmentTable), "Fensanor", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(segmentTable), "Sollabex", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // The name contains a non-ASCII "ü" and must match, character for character, the key
            // used in FillSegmentRows' Egcodubel case.
            AddDataColumn(GetDataTableColumns(segmentTable), "Egcodübel", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(segmentTable), "SollabexLight", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(segmentTable), "CharacteristicLoadType", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(segmentTable), "DesignLoadType", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            return segmentTable;
        }

        /// <summary>
        /// Walks the project's positions in their stored order and adds one row for each position
        /// found in selectedProjectPositions. Each row gets a 1-based PositionId, one localized
        /// installation text with a matching true flag, the raw dowel system value with its flag,
        /// and a load-type flag. The table must already have every column named here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void FillSegmentRows(System.Data.DataTable dtFensanorSegment, FensanorProject fensanorProject, ICollection<ProjectPosition> selectedProjectPositions) {
            // Positions is read through Count and ElementAt on each pass, and PositionId is the
            // index in the full list, not among selected ones. For example, with positions A, B
            // and C and only A and C selected, the rows get PositionId 1 and 3.
            for (int i = 0; i < Enumerable.Count<ProjectPosition>(fensanorProject.Positions); i++) {
                ProjectPosition projectPosition = Enumerable.ElementAt<ProjectPosition>(fensanorProject.Positions, i);
                // Selection is tested with the collection's Contains, so it uses that collection's
                // equality. A position listed twice in the selection still yields one row, because
                // the loop runs over project positions; a position appearing twice in Positions
                // yields two rows.
                if (selectedProjectPositions.Contains(projectPosition)) {
                    // An empty value array adds a row in which every column starts at its default
                    // value, and the assignments below then overwrite single cells.
                    DataRow newRow = dtFensanorSegment.Rows.Add(new object[] { });
                    newRow["Position"] = projectPosition;
                    newRow["PositionId"] = i + 1;
                    // All six installation flags are cleared first, so after the switch exactly
                    // one is true when the installation type matches a case, and all stay false
                    // otherwise.
                    newRow["IsGirderToGirder"] = false;
                    newRow["IsPlateToGirder"] = false;
                    newRow["IsPlateToPlate"] = false;
                    newRow["IsPlateToWall"] = false;
                    newRow["IsWallToEndOfWall"] = false;
                    newRow["IsWallToFaceOfWall"] = false;
                    // An installation type with no case here leaves the InstallationType text at
                    // its column default and every installation flag false.
                    switch (projectPosition.InstallationType) {
                        case InstallationType.GirderToGirder:
                            newRow["InstallationType"] = this.Localizer.Localize("Report.ConnSubReport.GirderToGirder");
                            newRow["IsGirderToGirder"] = true;
                            break;
                        case InstallationType.PlateToGirder:
                            newRow["InstallationType"] = this.Localizer.Localize("Report.ConnSubReport.PlateToGirder");
                            newRow["IsPlateToGirder"] = true;
                            break;
                        case InstallationType.PlateToPlate:
                            newRow["InstallationType"] = this.Localizer.Localize("Report.ConnSubReport.PlateToPlate");
                            newRow["IsPlateToPlate"] = true;
                            break;
                        case InstallationType.PlateToWall:
                            newRow["InstallationType"] = this.Localizer.Localize("Report.ConnSubReport.PlateToWall");
                            newRow["IsPlateToWall"] = true;
                            break;
                        case InstallationType.WallToEndOfWall:
                            // WallToEndOfWall uses the "WallToWall" resource key, and
                            // WallToFaceOfWall below uses "WallToOrthogonalWall"; the keys are not
                            // named after the enum members.
                            newRow["InstallationType"] = this.Localizer.Localize("Report.ConnSubReport.WallToWall");
                            newRow["IsWallToEndOfWall"] = true;
                            break;
                        case InstallationType.WallToFaceOfWall:
                            newRow["InstallationType"] = this.Localizer.Localize("Report.ConnSubReport.WallToOrthogonalWall");
                            newRow["IsWallToFaceOfWall"] = true;
                            break;
                    }
                    // Unlike the installation type, which is stored as localized text, the dowel
                    // system is stored as the enum value itself.
                    newRow["DowelSystemType"] = projectPosition.DowelSystemType;
                    // The five dowel system flags are not cleared first, so only the matching flag
                    // is set to true and the other four keep their column defaults. A value with
                    // no case leaves all five at their defaults.
                    switch (projectPosition.DowelSystemType) {
                        case DowelSystemType.Fensanor:
                            newRow["Fensanor"] = true;
                            break;
                        case DowelSystemType.FensanorDnd:
                            newRow["FensanorDND"] = true;
                            break;
                        case DowelSystemType.Egcodubel:
                            newRow["Egcodübel"] = true;
                            break;
                        case DowelSystemType.Sollabex:
                            newRow["Sollabex"] = true;
                            break;
                        case DowelSystemType.SollabexLight:
                            newRow["SollabexLight"] = true;
                            break;
                    }
                    // The load-type flags follow the same rule: only the matching one is set, and
                    // neither is set for a load type with no case here.
                    switch (projectPosition.LoadType) {
                        case LoadType.Characteristic:
                            newRow["CharacteristicLoadType"] = true;
                            break;
                        case LoadType.Design:
                            newRow["DesignLoadType"] = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Defines the columns of an empty "JointGeometry" table and returns it without rows. Only
        /// the column names and types are fixed here; whatever fills the rows must use these names
        /// exactly as written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataTable CreateJointGeometryTable() {
            System.Data.DataTable jointGeometryTable = new System.Data.DataTable("JointGeometry");
            // PositionId and JointSectionId also appear in the segment table, where PositionId
            // holds the 1-based index of the position in the project.
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "PositionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "JointSectionId", GetTypeFromHandle(ResolveTypeHandle(16777219)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "JointSectionName", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "IsPictureWall", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "IsPicturePlate", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // Column names here are used as they stand, including "Installationtyp", "Doweltype"
            // and, further down, "HeigthOffset". Any code that reads or writes these cells must
            // use the same spelling.
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "Installationtyp", GetTypeFromHandle(ResolveTypeHandle(16777225)));

            AddDataColumn(GetDataTableColumns(jointGeometryTable), "DowelConn", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "LoadTypeCharac", GetTypeFromHandle(ResolveTypeHandle(16777220)));

            AddDataColumn(GetDataTableColumns(jointGeometryTable), "Doweltype", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "FireResistance", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "SectionStartNodeX", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "SectionStartNodeY", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "SectionEndNodeX", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "SectionEndNodeY", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "StartNodeThicknessConcreteElementLeft", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "StartNodeThicknessConcreteElementRight", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "EndNodeThicknessConcreteElementLeft", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "EndNodeThicknessConcreteElementRight", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "IsDowelConnection", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // The three drawing columns are typed byte[] directly rather than through a resolved
            // handle, so they hold raw image bytes.
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "GeometryDrawingLeft", GetTypeFromHandle(typeof(byte[]).TypeHandle));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "GeometryDrawingRight", GetTypeFromHandle(typeof(byte[]).TypeHandle));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "GeometryDrawing", GetTypeFromHandle(typeof(byte[]).TypeHandle));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "DesignMethod", GetTypeFromHandle(ResolveTypeHandle(16777225)));

            AddDataColumn(GetDataTableColumns(jointGeometryTable), "SleeveMaterialType", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "CoatingMaterialType", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "ApplicationType", GetTypeFromHandle(ResolveTypeHandle(16777225)));

            AddDataColumn(GetDataTableColumns(jointGeometryTable), "Egcodübel", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            // These five flags begin with a lower-case "is", unlike the similar flags in the
            // segment table, and include slab names where the segment table uses plate names.
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "isWallToFaceOfWall", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "isWallToEndOfWall", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "isSlabToWall", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "isSlabToGirder", GetTypeFromHandle(ResolveTypeHandle(16777220)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "isSlabToSlab", GetTypeFromHandle(ResolveTypeHandle(16777220)));

            // The remaining dimension and position columns all take their type from the same
            // handle argument as the node and thickness columns above.
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "HeigthOffset", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "HorizontalOffset", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "Supports", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "GirderWidth", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "JointWidth", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "WallHeight", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "WallLength", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            AddDataColumn(GetDataTableColumns(jointGeometryTable), "JointPosition", GetTypeFromHandle(ResolveTypeHandle(16777225)));
            return jointGeometryTable;
        }
    }
}
