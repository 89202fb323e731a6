// Stand-in for the Debenu Quick PDF Library (DLL edition 18.11): the members the parts call, over the served
// PDFsharp. Origin bottom-left, units points times SetScale. The canvas-DC calls need Windows GDI and fail here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace DebenuPDFLibraryDLL1811
{
    public class PDFLibrary
    {
        private sealed class TextStyle
        {
            public string Family = "Arial";
            public bool Bold;
            public double Size = 12;
            public int Align;
            public double Spacing;
            public XColor Color = XColors.Black;
            public TextStyle Clone() { return (TextStyle)MemberwiseClone(); }
        }

        static PDFLibrary()
        {
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new FileFontResolver();
        }

        private PdfDocument _doc = new PdfDocument();
        private int _page;
        private int _lastError;
        private double _scale = 1;
        private TextStyle _text = new TextStyle();
        private readonly Dictionary<string, TextStyle> _styles = new Dictionary<string, TextStyle>();
        private double _lineWidth = 1, _alpha = 1;
        private XColor _lineColor = XColors.Black, _fillColor = XColors.Black;
        private XGraphicsPath _path;
        private XPoint _pathPoint;

        public PDFLibrary() { _doc.AddPage(); _page = 1; }

        private int Fail(int code) { _lastError = code; return 0; }
        public int LastErrorCode() { return _lastError; }

        public int LoadFromFile(string fileName, string password)
        {
            try
            {
                _doc = string.IsNullOrEmpty(password) ? PdfReader.Open(fileName, PdfDocumentOpenMode.Modify) : PdfReader.Open(fileName, password, PdfDocumentOpenMode.Modify);
                _page = _doc.PageCount > 0 ? 1 : 0;
                return 1;
            }
            catch (Exception) { return Fail(File.Exists(fileName) ? 3 : 1); }
        }

        public int SaveToFile(string fileName)
        {
            try { _doc.Save(fileName); return 1; }
            catch (Exception) { return Fail(1); }
        }

        public int PageCount() { return _doc.PageCount; }

        public int NewPage()
        {
            var last = _doc.PageCount > 0 ? _doc.Pages[_doc.PageCount - 1] : null;
            var page = _doc.AddPage();
            if (last != null) { page.Width = last.Width; page.Height = last.Height; }
            _page = _doc.PageCount;
            return _page;
        }

        public int SelectPage(int pageNumber)
        {
            if (pageNumber < 1 || pageNumber > _doc.PageCount) return Fail(2);
            _page = pageNumber;
            return 1;
        }

        private PdfPage Page { get { return _doc.Pages[_page - 1]; } }

        public int SetPageSize(string paperName)
        {
            PageSize size;
            if (!Enum.TryParse(paperName, true, out size)) return Fail(2);
            Page.Size = size;
            return 1;
        }

        public int SetPageDimensions(double width, double height)
        {
            Page.Width = XUnit.FromPoint(width * _scale);
            Page.Height = XUnit.FromPoint(height * _scale);
            return 1;
        }

        public double PageWidth() { return Page.Width.Point / _scale; }
        public double PageHeight() { return Page.Height.Point / _scale; }

        // Pages are kept unrotated and measured from the bottom-left corner, so both are already in force.
        public int NormalizePage(int normalizeOptions) { return 1; }
        public int SetOrigin(int origin) { return origin == 0 ? 1 : Fail(2); }
        public int SetScale(double scale) { if (scale <= 0) return Fail(2); _scale = scale; return 1; }

        // Font names as "Family [Bold] {charset}".
        public int AddTrueTypeFont(string fontName, int embed)
        {
            // Quick PDF returns the new font's ID and loads the font, but here the call always
            // returns 1, ignores embed and only sets the family and boldness of the current text
            // style; the {charset} part is dropped.
            var name = fontName.Split('{')[0];
            _text.Bold = name.IndexOf("[Bold]", StringComparison.OrdinalIgnoreCase) >= 0;
            _text.Family = name.Replace("[Bold]", "").Trim();
            return 1;
        }

        public int SetTextSize(double textSize) { _text.Size = textSize; return 1; }
        /// <summary>
        /// Only 1 (centred) and 2 (right) change placement in DrawWrappedText, so any other value,
        /// Quick PDF's justified setting 3 included, draws left-aligned here.
        /// </summary>
        public int SetTextAlign(int textAlign) { _text.Align = textAlign; return 1; }
        public int SetTextSpacing(double spacing) { _text.Spacing = spacing; return 1; }
        public int SetTextColor(double red, double green, double blue) { _text.Color = Rgb(red, green, blue); return 1; }
        public int SaveStyle(string styleName) { _styles[styleName] = _text.Clone(); return 1; }

        public int ApplyStyle(string styleName)
        {
            TextStyle s;
            if (!_styles.TryGetValue(styleName, out s)) return Fail(2);
            _text = s.Clone();
            return 1;
        }

        // Percent 0 (opaque) to 100 (invisible), for what is drawn next.
        public int SetTransparency(int transparency) { _alpha = 1 - Math.Max(0, Math.Min(100, transparency)) / 100.0; return 1; }
        public int SetLineWidth(double lineWidth) { _lineWidth = lineWidth; return 1; }
        public int SetLineColor(double red, double green, double blue) { _lineColor = Rgb(red, green, blue); return 1; }
        public int SetFillColor(double red, double green, double blue) { _fillColor = Rgb(red, green, blue); return 1; }

        private static XColor Rgb(double r, double g, double b)
        {
            return XColor.FromArgb((int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255));
        }

        private XFont Font()
        {
            return new XFont(_text.Family, _text.Size, _text.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
        }

        private static XGraphics Measure()
        {
            return XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards, null);
        }

        private double Width(XGraphics g, XFont font, string text)
        {
            return g.MeasureString(text, font).Width + _text.Spacing * Math.Max(0, text.Length - 1);
        }

        public double GetTextWidth(string text)
        {
            using (var g = Measure()) return Width(g, Font(), text) / _scale;
        }

        public double GetTextHeight() { return Font().GetHeight() / _scale; }

        // Breaks at spaces; a word longer than the width keeps its own line.
        private List<string> Wrap(XGraphics g, XFont font, double width, string text)
        {
            var lines = new List<string>();
            foreach (var para in text.Replace("\r\n", "\n").Split('\n'))
            {
                var line = "";
                foreach (var word in para.Split(' '))
                {
                    var probe = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && Width(g, font, probe) > width) { lines.Add(line); line = word; }
                    else line = probe;
                }
                lines.Add(line);
            }
            return lines;
        }

        public double GetWrappedTextHeight(double width, string text)
        {
            var font = Font();
            using (var g = Measure()) return Wrap(g, font, width * _scale, text).Count * font.GetHeight() / _scale;
        }

        private XGraphics Draw()
        {
            return XGraphics.FromPdfPage(Page, XGraphicsPdfPageOptions.Append);
        }

        private double Y(double y) { return Page.Height.Point - y * _scale; }
        private XColor Alpha(XColor c) { return XColor.FromArgb((int)Math.Round(_alpha * 255), c.R, c.G, c.B); }

        // (left, top) is the baseline start of the first line; later lines go down the page.
        public int DrawWrappedText(double left, double top, double width, string text)
        {
            var font = Font();
            var brush = new XSolidBrush(Alpha(_text.Color));
            using (var g = Draw())
            {
                double y = Y(top), w = width * _scale, x0 = left * _scale;
                foreach (var line in Wrap(g, font, w, text))
                {
                    var lw = Width(g, font, line);
                    var x = _text.Align == 1 ? x0 + (w - lw) / 2 : _text.Align == 2 ? x0 + w - lw : x0;
                    if (_text.Spacing == 0) g.DrawString(line, font, brush, new XPoint(x, y), XStringFormats.BaseLineLeft);
                    else foreach (var ch in line)
                        {
                            var s = ch.ToString();
                            g.DrawString(s, font, brush, new XPoint(x, y), XStringFormats.BaseLineLeft);
                            x += g.MeasureString(s, font).Width + _text.Spacing;
                        }
                    y += font.GetHeight();
                }
            }
            return 1;
        }

        public int StartPath(double startX, double startY)
        {
            _path = new XGraphicsPath();
            _pathPoint = new XPoint(startX * _scale, Y(startY));
            return 1;
        }

        public int AddLineToPath(double endX, double endY)
        {
            if (_path == null) return Fail(2);
            var p = new XPoint(endX * _scale, Y(endY));
            _path.AddLine(_pathPoint, p);
            _pathPoint = p;
            return 1;
        }

        public int ClosePath() { if (_path == null) return Fail(2); _path.CloseFigure(); return 1; }

        private XPen Pen() { return new XPen(Alpha(_lineColor), _lineWidth * _scale); }
        private XBrush Brush() { return new XSolidBrush(Alpha(_fillColor)); }

        // drawOptions: 0 outline, 1 fill, 2 fill and outline.
        public int DrawPath(int drawOptions)
        {
            if (_path == null) return Fail(2);
            using (var g = Draw())
            {
                if (drawOptions == 0) g.DrawPath(Pen(), _path);
                else if (drawOptions == 1) g.DrawPath(Brush(), _path);
                else g.DrawPath(Pen(), Brush(), _path);
            }
            _path = null;
            return 1;
        }

        public int DrawArc(double centerX, double centerY, double radius, double startAngle, double endAngle, int pie, int drawOptions)
        {
            double r = radius * _scale, x = centerX * _scale - r, y = Y(centerY) - r, sweep = endAngle - startAngle;
            using (var g = Draw())
            {
                if (Math.Abs(sweep) >= 360)
                {
                    if (drawOptions == 0) g.DrawEllipse(Pen(), x, y, 2 * r, 2 * r);
                    else if (drawOptions == 1) g.DrawEllipse(Brush(), x, y, 2 * r, 2 * r);
                    else g.DrawEllipse(Pen(), Brush(), x, y, 2 * r, 2 * r);
                }
                else if (pie != 0)
                {
                    if (drawOptions == 0) g.DrawPie(Pen(), x, y, 2 * r, 2 * r, -startAngle, -sweep);
                    else if (drawOptions == 1) g.DrawPie(Brush(), x, y, 2 * r, 2 * r, -startAngle, -sweep);
                    else g.DrawPie(Pen(), Brush(), x, y, 2 * r, 2 * r, -startAngle, -sweep);
                }
                else g.DrawArc(Pen(), x, y, 2 * r, 2 * r, -startAngle, -sweep);
            }
            return 1;
        }

        // A Windows GDI device context to draw a page into: there is none on this machine.
        public IntPtr GetCanvasDC(int canvasWidth, int canvasHeight) { Fail(5); return IntPtr.Zero; }
        public int LoadFromCanvasDC(double dpi, int options) { return Fail(5); }
        public int NewPageFromCanvasDC(double dpi, int options) { return Fail(5); }
    }

    // Finds TrueType files for a family in the usual font folders; a metric-compatible or common sans
    // face stands in for a family that is not installed.
    internal sealed class FileFontResolver : IFontResolver
    {
        private static readonly Lazy<Dictionary<string, string>> Files = new Lazy<Dictionary<string, string>>(() =>
        {
            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var dirs = new[] { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/usr/local/share/fonts",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts") };
            foreach (var dir in dirs.Where(d => !string.IsNullOrEmpty(d) && Directory.Exists(d)))
                foreach (var f in Directory.GetFiles(dir, "*.ttf", SearchOption.AllDirectories))
                    if (!map.ContainsKey(Path.GetFileNameWithoutExtension(f))) map[Path.GetFileNameWithoutExtension(f)] = f;
            return map;
        });

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            var f = familyName.Replace(" ", "");
            var names = bold
                ? new[] { f + "bd", f + "-Bold", f + "Bold", "LiberationSans-Bold", "DejaVuSans-Bold", "FreeSansBold" }
                : new[] { f, f + "-Regular", "LiberationSans-Regular", "DejaVuSans", "FreeSans" };
            foreach (var n in names)
                if (Files.Value.ContainsKey(n)) return new FontResolverInfo(n);
            var any = Files.Value.Keys.FirstOrDefault();
            return any == null ? null : new FontResolverInfo(any, bold, italic);
        }

        public byte[] GetFont(string faceName) { return File.ReadAllBytes(Files.Value[faceName]); }
    }
}
