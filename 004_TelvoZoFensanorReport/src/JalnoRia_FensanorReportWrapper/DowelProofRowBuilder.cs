namespace DowelProofReports {
    using System;
    using DevExpress.XtraReports.UI;
    using System.Data;

    using System.Collections.Generic;
    using System.Linq;
    using TelvoZo.Fensanor.Entities;
    using DevExpress.XtraReports.Parameters;

    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase {

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataTable CreateSegmentTable() {
            System.Data.DataTable segmentTable = new System.Data.DataTable("FensanorSegment");
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "Position", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "PositionId", this.GetTypeFromHandle(this.ResolveTypeHandle(16777219)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "JointSectionId", this.GetTypeFromHandle(this.ResolveTypeHandle(16777219)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "InstallationType", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "IsGirderToGirder", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "IsPlateToGirder", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "IsPlateToWall", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "IsWallToEndOfWall", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "IsWallToFaceOfWall", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "IsPlateToPlate", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "IsDowelConnection", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "DowelSystemType", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "FensanorDND", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "Fensanor", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "Sollabex", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "Egcodübel", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "SollabexLight", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "CharacteristicLoadType", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(segmentTable), "DesignLoadType", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            return segmentTable;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void FillSegmentRows(System.Data.DataTable dtFensanorSegment, FensanorProject fensanorProject, ICollection<ProjectPosition> selectedProjectPositions) {
            for (int i = 0; i < Enumerable.Count<ProjectPosition>(fensanorProject.Positions); i++) {
                ProjectPosition projectPosition = Enumerable.ElementAt<ProjectPosition>(fensanorProject.Positions, i);
                if (selectedProjectPositions.Contains(projectPosition)) {
                    DataRow newRow = dtFensanorSegment.Rows.Add(new object[] { });
                    newRow["Position"] = projectPosition;
                    newRow["PositionId"] = i + 1;
                    newRow["IsGirderToGirder"] = false;
                    newRow["IsPlateToGirder"] = false;
                    newRow["IsPlateToPlate"] = false;
                    newRow["IsPlateToWall"] = false;
                    newRow["IsWallToEndOfWall"] = false;
                    newRow["IsWallToFaceOfWall"] = false;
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
                            newRow["InstallationType"] = this.Localizer.Localize("Report.ConnSubReport.WallToWall");
                            newRow["IsWallToEndOfWall"] = true;
                            break;
                        case InstallationType.WallToFaceOfWall:
                            newRow["InstallationType"] = this.Localizer.Localize("Report.ConnSubReport.WallToOrthogonalWall");
                            newRow["IsWallToFaceOfWall"] = true;
                            break;
                    }
                    newRow["DowelSystemType"] = projectPosition.DowelSystemType;
                    switch (projectPosition.DowelSystemType) {
                        case DowelSystemType.Fensanor:
                            newRow["Fensanor"] = true;
                            break;
                        case DowelSystemType.FensanorDND:
                            newRow["FensanorDND"] = true;
                            break;
                        case DowelSystemType.FensanorManschette:
                            newRow["Egcodübel"] = true;
                            break;
                        case DowelSystemType.Sollabex:
                            newRow["Sollabex"] = true;
                            break;
                        case DowelSystemType.SollabexLight:
                            newRow["SollabexLight"] = true;
                            break;
                    }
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

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataTable CreateJointGeometryTable() {
            System.Data.DataTable jointGeometryTable = new System.Data.DataTable("JointGeometry");
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "PositionId", this.GetTypeFromHandle(this.ResolveTypeHandle(16777219)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "JointSectionId", this.GetTypeFromHandle(this.ResolveTypeHandle(16777219)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "JointSectionName", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "IsPictureWall", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "IsPicturePlate", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "Installationtyp", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));

            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "DowelConn", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "LoadTypeCharac", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));

            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "Doweltype", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "FireResistance", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "SectionStartNodeX", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "SectionStartNodeY", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "SectionEndNodeX", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "SectionEndNodeY", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "StartNodeThicknessConcreteElementLeft", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "StartNodeThicknessConcreteElementRight", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "EndNodeThicknessConcreteElementLeft", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "EndNodeThicknessConcreteElementRight", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "IsDowelConnection", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "GeometryDrawingLeft", this.GetTypeFromHandle(typeof(byte[]).TypeHandle));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "GeometryDrawingRight", this.GetTypeFromHandle(typeof(byte[]).TypeHandle));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "GeometryDrawing", this.GetTypeFromHandle(typeof(byte[]).TypeHandle));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "DesignMethod", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));

            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "SleeveMaterialType", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "CoatingMaterialType", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "ApplicationType", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));

            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "Egcodübel", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "isWallToFaceOfWall", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "isWallToEndOfWall", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "isSlabToWall", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "isSlabToGirder", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "isSlabToSlab", this.GetTypeFromHandle(this.ResolveTypeHandle(16777220)));

            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "HeigthOffset", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "HorizontalOffset", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "Supports", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "GirderWidth", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "JointWidth", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "WallHeight", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "WallLength", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            this.AddDataColumn(this.GetDataTableColumns(jointGeometryTable), "JointPosition", this.GetTypeFromHandle(this.ResolveTypeHandle(16777225)));
            return jointGeometryTable;
        }
    }
}
