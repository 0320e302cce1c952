// Part of the stand-in for DevExpress XtraReports v17.1 (report engine): DevExpress.XtraPrinting types
// (paddings, styles, alignment, export options and the pages of a created document).
using System;
using System.Collections.Generic;

namespace DevExpress.XtraPrinting
{
    public struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
            Dpi = dpi;
        }

        public int Left { get; }

        public int Right { get; }

        public int Top { get; }

        public int Bottom { get; }

        public float Dpi { get; }
    }

    public class BrickStyle
    {
        public PaddingInfo Padding { get; set; }
    }

    public enum TextAlignment
    {
        TopLeft
    }

    [Flags]
    public enum BorderSide
    {
        None = 0,
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8,
        All = Left | Top | Right | Bottom
    }

    public enum ImageSizeMode
    {
        Normal,
        StretchImage,
        ZoomImage
    }

    public enum PdfJpegImageQuality
    {
        Highest,
        High,
        Medium,
        Low,
        Lowest
    }

    public enum XlsxExportMode
    {
        SingleFile
    }

    public class ExportOptions
    {
        public PdfExportOptions Pdf { get; } = new PdfExportOptions();

        public XlsxExportOptions Xlsx { get; } = new XlsxExportOptions();
    }

    public class PdfExportOptions
    {
        /// <summary>Content streams are Flate-compressed.</summary>
        public bool Compressed { get; set; }

        /// <summary>Held only: the stand-in notes images as text lines.</summary>
        public bool ConvertImagesToJpeg { get; set; }

        public PdfJpegImageQuality ImageQuality { get; set; } = PdfJpegImageQuality.Highest;

        public PdfDocumentOptions DocumentOptions { get; } = new PdfDocumentOptions();
    }

    public class PdfDocumentOptions
    {
        public string Application { get; set; }

        public string Author { get; set; }

        public string Subject { get; set; }

        public string Title { get; set; }
    }

    public class XlsxExportOptions
    {
        public XlsxExportMode ExportMode { get; set; }

        public bool ShowGridLines { get; set; } = true;
    }

    /// <summary>One page of a created document: its size in points and its lines.</summary>
    public class Page
    {
        internal Page(float width, float height)
        {
            Width = width;
            Height = height;
        }

        internal float Width { get; }

        internal float Height { get; }

        internal List<PageLine> Lines { get; } = new List<PageLine>();
    }

    /// <summary>One printed line: a label's text, a table row's cells, or a data row with its column names.</summary>
    internal sealed class PageLine
    {
        internal PageLine(string[] cells, string[] columns = null)
        {
            Cells = cells;
            Columns = columns;
        }

        internal string[] Cells { get; }

        internal string[] Columns { get; }

        internal string Text
        {
            get
            {
                if (Columns == null)
                    return String.Join(" | ", Cells);
                var pairs = new string[Cells.Length];
                for (int i = 0; i < Cells.Length; i++)
                    pairs[i] = Columns[i] + "=" + Cells[i];
                return String.Join("; ", pairs);
            }
        }
    }
}
