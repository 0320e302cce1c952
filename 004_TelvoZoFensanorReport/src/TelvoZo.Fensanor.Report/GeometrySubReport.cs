using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    /// <summary>Geometry of a joint section: the joint and its concrete elements with their drawings, the section, the supports.</summary>
    public class GeometrySubReport : SectionSubReport
    {
        public GeometrySubReport()
            : base("<<Report.GeometrySubReport.Title>>",
                ReportLayout.Band(0, "JointGeometry", ReportLayout.SectionFilter, null,
                    ReportLayout.RecordTable("xrTableJointGeometry",
                        "<<Report.GeometrySubReport.JointSection>>", "JointSectionName",
                        "<<Report.GeometrySubReport.InstallationType>>", "Installationtyp",
                        "<<Report.GeometrySubReport.SectionStart>>", "SectionStartNodeX",
                        "", "SectionStartNodeY",
                        "<<Report.GeometrySubReport.SectionEnd>>", "SectionEndNodeX",
                        "", "SectionEndNodeY",
                        "<<Report.GeometrySubReport.ThicknessStartLeft>>", "StartNodeThicknessConcreteElementLeft",
                        "<<Report.GeometrySubReport.ThicknessStartRight>>", "StartNodeThicknessConcreteElementRight",
                        "<<Report.GeometrySubReport.ThicknessEndLeft>>", "EndNodeThicknessConcreteElementLeft",
                        "<<Report.GeometrySubReport.ThicknessEndRight>>", "EndNodeThicknessConcreteElementRight",
                        "<<Report.GeometrySubReport.JointWidth>>", "JointWidth",
                        "<<Report.GeometrySubReport.HeightOffset>>", "HeigthOffset",
                        "<<Report.GeometrySubReport.HorizontalOffset>>", "HorizontalOffset",
                        "<<Report.GeometrySubReport.GirderWidth>>", "GirderWidth",
                        "<<Report.GeometrySubReport.WallHeight>>", "WallHeight",
                        "<<Report.GeometrySubReport.WallLength>>", "WallLength",
                        "<<Report.GeometrySubReport.JointPosition>>", "JointPosition",
                        "<<Report.GeometrySubReport.DesignMethod>>", "DesignMethod",
                        "<<Report.GeometrySubReport.Supports>>", "Supports"),
                    ReportLayout.Picture("xrPictureGeometryDrawing", "GeometryDrawing"),
                    ReportLayout.Picture("xrPictureGeometryDrawingLeft", "GeometryDrawingLeft"),
                    ReportLayout.Picture("xrPictureGeometryDrawingRight", "GeometryDrawingRight")),
                ReportLayout.Band(1, "JointSection", ReportLayout.SectionFilter, null,
                    ReportLayout.RecordTable("xrTableJointSection",
                        "[TableTitle]", "ConnectionTypeTitle",
                        "<<Report.GeometrySubReport.SectionLength>>", "length",
                        "<<Report.GeometrySubReport.UserDefinedWidth>>", "WidthUserDefinedSection")),
                ReportLayout.Band(2, "SupportGeometry", ReportLayout.SectionFilter, null,
                    ReportLayout.RecordTable("xrTableSupports", "<<Report.GeometrySubReport.Supports>>", "Supports")))
        {
        }
    }
}
