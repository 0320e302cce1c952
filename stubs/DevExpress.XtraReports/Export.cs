// Part of the stand-in for DevExpress XtraReports v17.1 (report engine): the PDF and XLSX writers of a created
// document. PDF: one page per document page, its lines in Helvetica; XLSX: one sheet, a row per line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting
{
    internal static class PdfExport
    {
        internal static void Write(Stream stream, IList<Page> pages, PdfExportOptions options)
        {
            var body = new MemoryStream();
            var offsets = new List<long>();
            Action<string> write = text => { var bytes = Encoding.ASCII.GetBytes(text); body.Write(bytes, 0, bytes.Length); };
            Action<int, string> obj = (number, content) => { offsets.Add(body.Position); write(number + " 0 obj\n" + content + "\nendobj\n"); };

            write("%PDF-1.4\n");
            var kids = String.Join(" ", pages.Select((page, i) => (5 + 2 * i) + " 0 R"));
            obj(1, "<< /Type /Catalog /Pages 2 0 R >>");
            obj(2, "<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            obj(3, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            var document = options.DocumentOptions;
            obj(4, "<< /Producer (DevExpress XtraReports stand-in)" + Info("Title", document.Title) + Info("Author", document.Author)
                + Info("Subject", document.Subject) + Info("Creator", document.Application) + " >>");
            for (int i = 0; i < pages.Count; i++) {
                var page = pages[i];
                obj(5 + 2 * i, String.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>",
                    page.Width, page.Height, 6 + 2 * i));
                var content = Encoding.ASCII.GetBytes(Content(page));
                var filter = String.Empty;
                if (options.Compressed) {
                    content = Deflate(content);
                    filter = " /Filter /FlateDecode";
                }
                offsets.Add(body.Position);
                write((6 + 2 * i) + " 0 obj\n<< /Length " + content.Length + filter + " >>\nstream\n");
                body.Write(content, 0, content.Length);
                write("\nendstream\nendobj\n");
            }

            long xref = body.Position;
            var table = new StringBuilder("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                table.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            table.Append("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R /Info 4 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            write(table.ToString());
            body.WriteTo(stream);
        }

        /// <summary>The page's lines, broken to the page width, top down from the margin.</summary>
        private static string Content(Page page)
        {
            var text = new StringBuilder();
            text.AppendFormat(CultureInfo.InvariantCulture, "BT\n/F1 {0:0.##} Tf\n{1:0.##} TL\n{2:0.##} {3:0.##} Td\n",
                DocumentBuilder.FontSize, DocumentBuilder.Leading, DocumentBuilder.Margin, page.Height - DocumentBuilder.Margin - DocumentBuilder.FontSize);
            foreach (var line in page.Lines)
                foreach (var part in DocumentBuilder.Wrap(line.Text, DocumentBuilder.CharsPerLine(page.Width)))
                    text.Append(PdfString(part)).Append(" Tj T*\n");
            return text.Append("ET\n").ToString();
        }

        private static string Info(string key, string value)
        {
            return String.IsNullOrEmpty(value) ? String.Empty : " /" + key + " " + PdfString(value);
        }

        /// <summary>A PDF string in WinAnsi code points, all bytes outside printable ASCII written as octal escapes.</summary>
        private static string PdfString(string value)
        {
            var text = new StringBuilder("(");
            foreach (var c in value) {
                int code = WinAnsi(c);
                if (code == '(' || code == ')' || code == '\\')
                    text.Append('\\').Append((char)code);
                else if (code < 32 || code > 126)
                    text.Append('\\').Append(Convert.ToString(code, 8).PadLeft(3, '0'));
                else
                    text.Append((char)code);
            }
            return text.Append(')').ToString();
        }

        private static int WinAnsi(char c)
        {
            if (c >= 32 && c <= 126 || c >= 160 && c <= 255)
                return c;
            switch (c) {
                case '\u20ac': return 0x80;
                case '\u2013': return 0x96;
                case '\u2014': return 0x97;
                case '\u2018': return 0x91;
                case '\u2019': return 0x92;
                case '\u201c': return 0x93;
                case '\u201d': return 0x94;
                case '\u2022': return 0x95;
                case '\u2026': return 0x85;
                default: return '?';
            }
        }

        /// <summary>zlib stream (header, deflate data, Adler-32) as FlateDecode reads it.</summary>
        private static byte[] Deflate(byte[] data)
        {
            var output = new MemoryStream();
            output.WriteByte(0x78);
            output.WriteByte(0x9C);
            using (var deflate = new DeflateStream(output, CompressionMode.Compress, true))
                deflate.Write(data, 0, data.Length);
            uint a = 1, b = 0;
            foreach (var value in data) {
                a = (a + value) % 65521;
                b = (b + a) % 65521;
            }
            uint adler = (b << 16) | a;
            output.Write(new[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
            return output.ToArray();
        }
    }

    internal static class XlsxExport
    {
        private const string MainNs = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string RelNs = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private const string PackageRelNs = "http://schemas.openxmlformats.org/package/2006/relationships";

        /// <summary>
        /// One sheet: a row per line (table rows and data rows a cell per value); a row of column names before each
        /// run of data rows of one table.
        /// </summary>
        internal static void Write(Stream stream, IList<Page> pages, XlsxExportOptions options)
        {
            var sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n<worksheet xmlns=\"" + MainNs + "\">");
            sheet.Append("<sheetViews><sheetView workbookViewId=\"0\"" + (options.ShowGridLines ? "" : " showGridLines=\"0\"") + "/></sheetViews><sheetData>");
            int rowNumber = 0;
            string[] columns = null;
            foreach (var line in pages.SelectMany(page => page.Lines)) {
                if (line.Columns != null && line.Columns != columns)
                    AppendRow(sheet, ++rowNumber, line.Columns);
                columns = line.Columns;
                AppendRow(sheet, ++rowNumber, line.Cells);
            }
            sheet.Append("</sheetData></worksheet>");

            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true)) {
                AddEntry(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
                    + "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>"
                    + "</Types>");
                AddEntry(zip, "_rels/.rels", "<Relationships xmlns=\"" + PackageRelNs + "\">"
                    + "<Relationship Id=\"rId1\" Type=\"" + RelNs + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                AddEntry(zip, "xl/workbook.xml", "<workbook xmlns=\"" + MainNs + "\" xmlns:r=\"" + RelNs + "\">"
                    + "<sheets><sheet name=\"Report\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                AddEntry(zip, "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + PackageRelNs + "\">"
                    + "<Relationship Id=\"rId1\" Type=\"" + RelNs + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                AddEntry(zip, "xl/worksheets/sheet1.xml", sheet.ToString());
            }
        }

        private static void AppendRow(StringBuilder sheet, int rowNumber, string[] cells)
        {
            sheet.Append("<row r=\"").Append(rowNumber).Append("\">");
            for (int i = 0; i < cells.Length; i++) {
                if (String.IsNullOrEmpty(cells[i]))
                    continue;
                var text = new string(cells[i].Where(c => c >= ' ' || c == '\t' || c == '\n' || c == '\r').ToArray());
                sheet.Append("<c r=\"").Append(ColumnName(i)).Append(rowNumber).Append("\" t=\"inlineStr\"><is><t xml:space=\"preserve\">")
                    .Append(SecurityElement.Escape(text)).Append("</t></is></c>");
            }
            sheet.Append("</row>");
        }

        private static string ColumnName(int index)
        {
            var name = String.Empty;
            for (index++; index > 0; index = (index - 1) / 26)
                name = (char)('A' + (index - 1) % 26) + name;
            return name;
        }

        private static void AddEntry(ZipArchive zip, string name, string xml)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                writer.Write(xml.StartsWith("<?xml", StringComparison.Ordinal) ? xml : "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n" + xml);
        }
    }
}
