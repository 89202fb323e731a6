/*
 * Shows an HTML text section in an embedded browser and loads it only on the first activation.
 * OnActivated sets IsDataLoaded before calling LoadData. LoadData runs IntLoadData and turns any
 * exception into an error message box. IntLoadData takes the page from BuildHtmlText, which wraps
 * the TextNode value in a fixed HTML page with a style sheet, or falls back to a blank page.
 * Setting DocEditor also stores that editor's PfrSide, and the other IPfrControl members are empty
 * or return false.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.ComponentModel;
using System.Xml.Linq;
using DrasaVex.Client.Interface.Pfr;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Module.Interface.Pfr;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using System.Text;

namespace DrasaVex.Client.Main.Pfr.HtmlBox
{
    public class HtmlBoxControl : DevExpress.XtraEditors.XtraUserControl, IHtmlBoxControl, IPfrControl
    {
        private IContainer components;
        private XWebBrowser theBrowser;
        private IPfrEditorSide fPfrSide;
        private IFormDocument2 fDocEditor;

        public Guid DocId { get; set; }
        public XElement TextNode { get; set; }
        public bool ReadOnly { get; set; }
        public string Code { get; set; }
        public string PageCode { get; set; }
        public PfrControlType ControlType { get { return PfrControlType.HtmlText; } }

        /// <summary>
        /// Set on the first activation and never cleared, so later activations do not rebuild the
        /// page, even after TextNode changes.
        /// </summary>
        public Boolean IsDataLoaded { get; private set; }

        public HtmlBoxControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IPfrControl

        public void OnActivated()
        {
            // The flag is set before loading, so a load that throws is not retried on a later
            // activation and its error box appears only once.
            if (IsDataLoaded) return;
            IsDataLoaded = true;
            LoadData();
        }

        public void OnDeactivated()
        {
        }

        void IPfrControl.ErrorsChanged()
        {
        }

        void IPfrControl.CommitEditing()
        {
        }

        void IPfrControl.VolumeChanged(String aVolumeCode, Boolean aFullReload)
        {
        }

        Boolean IPfrControl.HasSubDoc(Int64 aSubDocID)
        {
            return false;
        }

        void IPfrControl.SelectSubDoc(Int64 aSubDocID)
        {
        }

        #endregion IPfrControl

        private void LoadData()
        {
            try {
                IntLoadData();
            } catch (Exception e) {
                // Only the exception message reaches the user; the exception itself is not
                // rethrown, so activation always completes.
                LoadDataError(e.Message);
            }
        }

        private void IntLoadData()
        {
            String htmlText = BuildHtmlText();
            // BuildHtmlText returns null when TextNode is null, so the browser gets this minimal
            // page instead of null or empty input.
            if (htmlText.IsNullOrEmpty()) htmlText = "<html><body>&nbsp;</body></html>";
            theBrowser.DisplayHtml(htmlText);
        }

        private void LoadDataError(String aMessage)
        {
            OiDialogs.ErrorMsgBox("Ошибка загрузки раздела персучета: \r\n" + aMessage, null);
        }

        public IFormDocument2 DocEditor
        {
            get { return fDocEditor; }
            set
            {
                fDocEditor = value;
                // PfrSide is read once, when the editor is assigned; a null editor also clears
                // fPfrSide.
                fPfrSide = fDocEditor == null ? null : fDocEditor.PfrSide;
            }
        }

        #region Прочие методы

        private String BuildHtmlText()
        {
            // A null result tells IntLoadData to show the blank fallback page.
            if (TextNode == null) return null;

            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<!DOCTYPE html>");
            sb.AppendLine("<html><head>");
            sb.AppendLine("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");
            // This HTML comment is written to the page as it stands; nothing in this method
            // replaces it.
            sb.AppendLine("<!--EncodingPlaceholder-->");

		    sb.Append(@"
<style>
body {    
    font-family: sans-serif;
    font-size: 100%;
    //background-color:   #ffffee;
}
h1 {
    padding: 0.5em 0.4em 0.5em 1em;
    margin: 2em 0 0.2em 0;
    font-size: 115%;
    font-weight: bold;
}
h2 {
    padding: 0.5em 0.4em 0.5em 1em;
    margin: 2em 0 0.2em 0;
    font-size: 105%;
    font-weight: bold;
    font-style: italic;
}
p {
    padding-left: 1.5em;
}
table, th, td {
    border:             1px solid #C0C0C0;
}
table {
    border-width:       2px;
    border-collapse:    collapse;
    empty-cells:        show;
    margin-left:        26px;
    margin-top:         12px;
    margin-bottom:      12px;
}
td {
    padding:            4px 8px;
    vertical-align:     top;
}
td p {
    margin-left:        0;
}
th p {
    margin-left:        0;
}
td.left {
    text-align:         left;
}
td.center {
    text-align:         center;
}
td.right {
    text-align:         right;
}
tr.footer {
    background-color:   #eef8ff;
}
tr.footer > td {
    border-top-width:   2px;
    border-bottom-width:2px;
    font-weight:        bold;
}
tr.header {
    background-color:   #eef8ff;
}
tr.header > td, th {
    border-top-width:   2px;
    border-bottom-width:2px;
    padding:            4px 8px;
    vertical-align:     middle;
    text-align:         center;
    font-weight:        bold;
}
hr {
    margin-top:         2em;
    margin-bottom:      2em;
}
li {
    margin-top:         0.5em;
    margin-bottom:      0.5em;
}
</style>
");
            sb.AppendLine("</head>");
            sb.AppendLine("<title> ... </title>");
            sb.AppendLine("<body>");
            // The node text is appended without encoding, so it is rendered as markup inside the
            // body rather than as plain text.
            sb.Append(TextNode.Value);
            sb.AppendLine("</body>");
            sb.AppendLine("</html>");

            return sb.ToString();
        }

        #endregion Прочие методы

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // For Ctrl+P, base.ProcessCmdKey is skipped, so the command-key handling of the parent
            // controls never sees this key combination.
            if (keyData == (Keys.P | Keys.Control)) return false; // Запрет Ctrl+P на печать HTML-макета
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            theBrowser = new DrasaVex.Client.Main.Common.Controls.XWebBrowser();
            SuspendLayout();
            // 
            // theBrowser
            // 
            theBrowser.AllowNavigation = false;
            theBrowser.AllowWebBrowserDrop = false;
            theBrowser.Dock = DockStyle.Fill;
            theBrowser.IsWebBrowserContextMenuEnabled = false;
            theBrowser.Location = new System.Drawing.Point(0, 0);
            theBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            theBrowser.Name = "theBrowser";
            theBrowser.Size = new System.Drawing.Size(687, 557);
            theBrowser.TabIndex = 0;
            theBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // HtmlBoxControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(theBrowser);
            Name = "HtmlBoxControl";
            Size = new System.Drawing.Size(687, 557);
            ResumeLayout(false);
        }

        #endregion
    }
}
