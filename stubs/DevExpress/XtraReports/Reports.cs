// Stand-in for DevExpress WinForms (XtraReports.UI): a report of bands holding labels at fixed places; the print
// tool draws the bands one under another on a page and shows them in a print preview.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }

    public class StylePriority
    {
        public bool UseBackColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
    }

    public class XRControlCollection : Collection<XRControl>
    {
        public void AddRange(XRControl[] controls) { foreach (var c in controls) Add(c); }
    }

    [ToolboxItem(false), DesignTimeVisible(false)]
    public class XRControl : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public float HeightF { get => SizeF.Height; set => SizeF = new SizeF(SizeF.Width, value); }
        public float Dpi { get; set; } = 100f;
        public PaddingInfo Padding { get; set; }
        public BorderSide Borders { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public float BorderWidth { get; set; } = 1f;
        public TextAlignment TextAlignment { get; set; } = TextAlignment.TopLeft;
        public Font Font { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public XRControlCollection Controls { get; } = new XRControlCollection();

        internal virtual void Draw(Graphics g, PointF origin, Font parentFont)
        {
            if (!Visible) return;
            var r = new RectangleF(origin.X + LocationFloat.X, origin.Y + LocationFloat.Y, SizeF.Width, SizeF.Height);
            var font = Font ?? parentFont ?? Control.DefaultFont;
            if (!BackColor.IsEmpty && BackColor != Color.Transparent) using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
            using (var pen = new Pen(BorderColor, BorderWidth))
            {
                if ((Borders & BorderSide.Left) != 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
                if ((Borders & BorderSide.Top) != 0) g.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
                if ((Borders & BorderSide.Right) != 0) g.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
                if ((Borders & BorderSide.Bottom) != 0) g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
            }
            if (!string.IsNullOrEmpty(Text))
            {
                int a = (int)TextAlignment;
                var f = new StringFormat
                {
                    Alignment = (a & (2 | 32 | 512)) != 0 ? StringAlignment.Center : (a & (4 | 64 | 1024)) != 0 ? StringAlignment.Far : StringAlignment.Near,
                    LineAlignment = (a & (1 | 2 | 4 | 8)) != 0 ? StringAlignment.Near : (a & (256 | 512 | 1024 | 2048)) != 0 ? StringAlignment.Far : StringAlignment.Center,
                };
                if (!WordWrap) f.FormatFlags |= StringFormatFlags.NoWrap;
                var tr = new RectangleF(r.X + Padding.Left, r.Y + Padding.Top, r.Width - Padding.Left - Padding.Right, r.Height - Padding.Top - Padding.Bottom);
                using (var b = new SolidBrush(ForeColor.IsEmpty ? Color.Black : ForeColor)) g.DrawString(Text, font, b, tr, f);
            }
            foreach (var c in Controls) c.Draw(g, r.Location, font);
        }
    }

    public class XRLabel : XRControl { }

    public class Band : XRControl
    {
        internal override void Draw(Graphics g, PointF origin, Font parentFont)
        {
            foreach (var c in Controls) c.Draw(g, origin, Font ?? parentFont);
        }
    }

    public class DetailBand : Band { }
    public class ReportHeaderBand : Band { }
    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }
    public class ReportFooterBand : Band { }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }

    public class BandCollection : Collection<Band>
    {
        public void AddRange(Band[] bands) { foreach (var b in bands) Add(b); }
    }

    public class XtraReport : Band, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public BandCollection Bands { get; } = new BandCollection();
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public int PageHeight { get; set; } = 1100;
        public int PageWidth { get; set; } = 850;
        /// <summary>
        /// Landscape, PaperKind and ReportUnit are stored but never used in this stub, so PageWidth
        /// and PageHeight are taken directly as bitmap pixels. In DevExpress, Landscape turns the
        /// page and ReportUnit sets the unit of every size and position.
        /// </summary>
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; }
        public ReportUnit ReportUnit { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// DataSource is never read here. RenderPage draws each band once and puts everything on a
        /// single bitmap page, whereas DevExpress repeats the detail band for every data record and
        /// breaks the output into pages.
        /// </summary>
        public object DataSource { get; set; }
        public string DisplayName { get; set; }

        // Draws the bands one under another, the top margin band first.
        internal Bitmap RenderPage()
        {
            var bmp = new Bitmap(Math.Max(1, PageWidth), Math.Max(1, PageHeight));
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                float y = 0;
                foreach (var b in Bands.OrderBy(b => b is TopMarginBand ? 0 : b is ReportHeaderBand ? 1 : b is PageHeaderBand ? 2 : b is DetailBand ? 3 : b is BottomMarginBand ? 9 : 5))
                {
                    b.Draw(g, new PointF(b is TopMarginBand || b is BottomMarginBand ? 0 : Margins.Left, y), Font);
                    y += b.HeightF;
                }
            }
            return bmp;
        }

        public void ShowPreviewDialog() { using (var t = new ReportPrintTool(this)) t.ShowPreviewDialog(); }
        public void ShowPreview() => ShowPreviewDialog();
    }

    public class ReportPrintTool : IDisposable
    {
        readonly XtraReport _report;
        public ReportPrintTool(XtraReport report) { _report = report; }
        public XtraReport Report => _report;

        public void ShowPreviewDialog()
        {
            using (var page = _report.RenderPage())
            using (var doc = new PrintDocument())
            {
                doc.PrintPage += (s, e) => { e.Graphics.DrawImage(page, e.PageBounds); e.HasMorePages = false; };
                using (var dlg = new PrintPreviewDialog { Document = doc, Width = 900, Height = 1000, Text = _report.DisplayName ?? _report.Name }) dlg.ShowDialog();
            }
        }

        public void ShowRibbonPreviewDialog() => ShowPreviewDialog();
        public void ShowPreview() => ShowPreviewDialog();
        public void Print() { using (var page = _report.RenderPage()) using (var doc = new PrintDocument()) { doc.PrintPage += (s, e) => e.Graphics.DrawImage(page, e.PageBounds); doc.Print(); } }
        public void Dispose() { }
    }
}

namespace DevExpress.XtraReports.Services { internal static class NamespaceMarker { } }
