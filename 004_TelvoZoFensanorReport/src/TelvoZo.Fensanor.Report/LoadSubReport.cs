using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    /// <summary>Loads of a joint section: point, uniform line, line and horizontal loads, and the drawing of the loads on the joint.</summary>
    public class LoadSubReport : SectionSubReport
    {
        public LoadSubReport()
            : base("<<Report.LoadSubReport.Title>>",
                ReportLayout.Band(0, "PointLoad", ReportLayout.SectionFilter,
                    new XRControl[] { ReportLayout.Table("xrTablePointLoadHeader", ReportLayout.Row("<<Report.LoadSubReport.PointLoad>>",
                        "<<Report.LoadSubReport.Position>>", "<<Report.LoadSubReport.CharPermLoad>>", "<<Report.LoadSubReport.CharVarLoad>>",
                        "<<Report.LoadSubReport.DesignLoad>>", "<<Report.LoadSubReport.DynamicLoad>>", "<<Report.LoadSubReport.AmplitudeLoad>>")) },
                    ReportLayout.Table("xrTablePointLoad", ReportLayout.Row("[PointLoadNumber]", "[PointLoadPosition]", "[PointLoadCharPermLoad]",
                        "[PointLoadCharVarLoad]", "[DesignLoad]", "[DynamicLoad]", "[AmplitudenLoad]"))),
                ReportLayout.Band(1, "UniformLineLoad", ReportLayout.SectionFilter,
                    new XRControl[] { ReportLayout.Table("xrTableUniformLineLoadHeader", ReportLayout.Row("<<Report.LoadSubReport.UniformLineLoad>>",
                        "<<Report.LoadSubReport.StartPosition>>", "<<Report.LoadSubReport.EndPosition>>", "<<Report.LoadSubReport.CharPermLoad>>",
                        "<<Report.LoadSubReport.CharVarLoad>>", "<<Report.LoadSubReport.DesignLoad>>", "<<Report.LoadSubReport.DynamicLoad>>",
                        "<<Report.LoadSubReport.AmplitudeLoad>>")) },
                    ReportLayout.Table("xrTableUniformLineLoad", ReportLayout.Row("[UniformLineLoadNumber]", "[StartPosition]", "[EndPosition]",
                        "[UniformLineLoadCharPermLoad]", "[UniformLineLoadCharVarLoad]", "[DesignLoad]", "[DynamicLoad]", "[AmplitudenLoad]"))),
                ReportLayout.Band(2, "LineLoad", ReportLayout.SectionFilter,
                    new XRControl[] { ReportLayout.Table("xrTableLineLoadHeader", ReportLayout.Row("<<Report.LoadSubReport.LineLoad>>",
                        "<<Report.LoadSubReport.Waypoint>>", "<<Report.LoadSubReport.Position>>", "<<Report.LoadSubReport.CharPermLoad>>",
                        "<<Report.LoadSubReport.CharVarLoad>>", "<<Report.LoadSubReport.DesignLoad>>", "<<Report.LoadSubReport.DynamicLoad>>",
                        "<<Report.LoadSubReport.AmplitudeLoad>>")) },
                    ReportLayout.Table("xrTableLineLoad", ReportLayout.Row("[LineLoadNumber]", "[LineLoadWaypoint]", "[LineLoadPosition]",
                        "[LineLoadCharPermLoad]", "[LineLoadCharVarLoad]", "[DesignLoad]", "[DynamicLoad]", "[AmplitudenLoad]"))),
                ReportLayout.Band(3, "HorizontalLoad", ReportLayout.SectionFilter,
                    new XRControl[] { ReportLayout.Table("xrTableHorizontalLoadHeader", ReportLayout.Row("<<Report.LoadSubReport.HorizontalLoad>>",
                        "", "<<Report.LoadSubReport.CharPermLoad>>", "<<Report.LoadSubReport.CharVarLoad>>", "<<Report.LoadSubReport.DesignLoad>>",
                        "<<Report.LoadSubReport.DynamicLoad>>", "<<Report.LoadSubReport.AmplitudeLoad>>")) },
                    ReportLayout.Table("xrTableHorizontalLoad", ReportLayout.Row("[HorizontalLoadNumber]", "[Title]", "[HorizontalLoadCharPermLoad]",
                        "[HorizontalLoadCharVarLoad]", "[DesignLoad]", "[DynamicLoad]", "[AmplitudenLoad]"))),
                ReportLayout.Band(4, "Picture", ReportLayout.SectionFilter, null,
                    ReportLayout.Picture("xrPictureJointLoadDrawing", "JointLoadDrawing")))
        {
        }
    }
}
