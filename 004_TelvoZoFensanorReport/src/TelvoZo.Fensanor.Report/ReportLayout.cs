using System;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    /// <summary>
    /// The plain parts the report layouts are built of: captions (&lt;&lt;key&gt;&gt; texts the manager localizes), cells
    /// showing a [Column] of the current row, and detail report bands bound to a table of the report data.
    /// </summary>
    internal static class ReportLayout
    {
        /// <summary>Keeps the rows of the position and joint section the sub-report is printed for.</summary>
        internal const string SectionFilter = "[PositionId] = ?PositionId And [JointSectionId] = ?JointSectionId";

        internal const string PositionFilter = "[PositionId] = ?PositionId";

        internal static Parameter Parameter(string name, Type type)
        {
            return new Parameter { Name = name, Type = type, ValueInfo = type == typeof(bool) ? "False" : type == typeof(int) ? "0" : "" };
        }

        internal static XRLabel Label(string name, string text)
        {
            return new XRLabel { Name = name, Text = text, Dpi = 254F, SizeF = new System.Drawing.SizeF(1750F, 50F), Padding = new PaddingInfo(0, 0, 0, 0, 254F) };
        }

        /// <summary>The section title the parent report finds by its name "xrLblSectionTitle".</summary>
        internal static XRLabel SectionTitle(string text)
        {
            var label = Label("xrLblSectionTitle", text);
            label.Borders = BorderSide.Bottom;
            label.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            label.BeforePrint += (sender, e) => ((XRControl)sender).Bookmark = ((XRControl)sender).Text;
            return label;
        }

        /// <summary>A table row with a cell for each text.</summary>
        internal static XRTableRow Row(params string[] texts)
        {
            var row = new XRTableRow { Dpi = 254F, Weight = 1D };
            row.Cells.AddRange(texts.Select(text => new XRTableCell { Dpi = 254F, Text = text, Weight = 1D }).ToArray());
            return row;
        }

        internal static XRTable Table(string name, params XRTableRow[] rows)
        {
            var table = new XRTable { Name = name, Dpi = 254F, Borders = BorderSide.Bottom, SizeF = new System.Drawing.SizeF(1750F, 50F * rows.Length) };
            table.Rows.AddRange(rows);
            return table;
        }

        /// <summary>A table of caption and value rows: each pair is a &lt;&lt;key&gt;&gt; caption and the [Column] it shows.</summary>
        internal static XRTable RecordTable(string name, params string[] captionsAndFields)
        {
            var rows = new XRTableRow[captionsAndFields.Length / 2];
            for (int i = 0; i < rows.Length; i++)
                rows[i] = Row(captionsAndFields[2 * i], "[" + captionsAndFields[2 * i + 1] + "]");
            return Table(name, rows);
        }

        /// <summary>A picture box showing the image in the [Column] of the current row.</summary>
        internal static XRPictureBox Picture(string name, string field)
        {
            var picture = new XRPictureBox { Name = name, Dpi = 254F, Sizing = ImageSizeMode.ZoomImage, SizeF = new System.Drawing.SizeF(1750F, 800F) };
            picture.DataBindings.Add(new XRBinding("Image", null, field));
            return picture;
        }

        /// <summary>
        /// A detail report band printing <paramref name="detail"/> for each row of the table <paramref name="dataMember"/>
        /// that <paramref name="filter"/> keeps, <paramref name="header"/> above the first; nothing when no row is kept.
        /// </summary>
        internal static DetailReportBand Band(int level, string dataMember, string filter, XRControl[] header, params XRControl[] detail)
        {
            var band = new DetailReportBand { Name = "DetailReport" + dataMember, Dpi = 254F, Level = level, DataMember = dataMember, FilterString = filter };
            band.ReportPrintOptions.PrintOnEmptyDataSource = false;
            var detailBand = new DetailBand { Name = "Detail" + dataMember, Dpi = 254F };
            Stack(detailBand, detail);
            band.Bands.AddRange(new Band[] { detailBand });
            if (header != null && header.Length > 0) {
                var headerBand = new ReportHeaderBand { Name = "Header" + dataMember, Dpi = 254F };
                Stack(headerBand, header);
                band.Bands.AddRange(new Band[] { headerBand });
            }
            return band;
        }

        /// <summary>Adds the controls to the band one below the other, growing the band to hold them.</summary>
        private static void Stack(Band band, XRControl[] controls)
        {
            float top = 0F;
            foreach (var control in controls) {
                control.LocationFloat = new DevExpress.Utils.PointFloat(0F, top);
                top += control.HeightF;
            }
            band.Controls.AddRange(controls);
            band.HeightF = Math.Max(band.HeightF, top);
        }
    }
}
