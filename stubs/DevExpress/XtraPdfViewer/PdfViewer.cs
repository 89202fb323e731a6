// Stand-in for DevExpress WinForms (XtraPdfViewer): no PDF renderer is at hand, so the viewer names the loaded
// file and opens it in the system's PDF program on a click.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.XtraPdfViewer
{
    public enum PdfZoomMode { Custom, ActualSize, PageLevel, FitToWidth, FitToVisible }
    public enum PdfNavigationPanePageVisibility { Default, None, Bookmarks, Thumbnails, Attachments }

    public class PdfViewer : UserControl
    {
        readonly LinkLabel _link = new LinkLabel { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        public PdfViewer()
        {
            BackColor = SystemColors.AppWorkspace;
            Controls.Add(_link);
            _link.LinkClicked += (s, e) => { if (IsDocumentOpened) try { Process.Start(DocumentFilePath); } catch (Exception) { } };
        }

        public PdfZoomMode ZoomMode { get; set; }
        public PdfNavigationPanePageVisibility NavigationPanePageVisibility { get; set; }
        public string DocumentFilePath { get; private set; }
        public bool IsDocumentOpened => DocumentFilePath != null;

        public void LoadDocument(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException(path);
            DocumentFilePath = path;
            _link.Text = Path.GetFileName(path) + " (" + new FileInfo(path).Length + " байт): открыть";
        }

        public void CloseDocument() { DocumentFilePath = null; _link.Text = ""; }
    }
}
