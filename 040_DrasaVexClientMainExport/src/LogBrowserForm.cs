/*
 * Shows an HTML log of the data being exported in an embedded browser inside a modal dialog. The
 * static Execute creates the form, shows it, and disposes it when the dialog closes. The HTML text
 * and a plain-text copy are kept in fields for the three bottom buttons. Save to file writes the
 * HTML to a file the user names. Copy places it on the clipboard in HTML and text formats. Open in
 * browser writes it to a temporary file and starts that file. A counter of refresh locks
 * suppresses RefreshControls while the form is still being built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace DrasaVex.Client.Main.Export
{
    //Форма, предназначенная для контроля экспортируемых данных.
    //Исходный контекст представляется в виде Html-текста: данные преобразованы в удобный для человека вид
    //Одновременно есть "родные" Html-теги, задающие стиль представления данных.

    public class LogBrowserForm : XtraForm
    {
        private const String cFormName = "LogBrowserForm";

        private IContainer components;
        private PanelControl theBottomPanel;
        private SeparatorControl theBottomSeparator;
        private SimpleButton theClose;
        private LayoutControl theClientLayout;
        private LayoutControlGroup theClientControlGroup;
        private XWebBrowser theLog;
        private LayoutControlItem layoutControlItem1;
        private SimpleButton theCopyToClipboard;
        private SimpleButton theSaveToFile;
        private SimpleButton theOpenInBrowser;

        /// <summary>
        /// The using block disposes the form once ShowDialog returns, so the caller never holds a
        /// form instance.
        /// </summary>
        public static void Execute(String aHtmlText, String aPlainText, String aCaption)
        {
            using (LogBrowserForm lForm = new LogBrowserForm())
            {
                lForm.IntExecute(aHtmlText, aPlainText, aCaption);
            }
        }
        /// <summary>
        /// The caption, fields and browser content are all set before ShowDialog, which blocks
        /// until the user closes the form.
        /// </summary>
        private void IntExecute(String aHtmlText, String aPlainText, String aCaption)
        {
            this.Text = aCaption;
            fHtmlText = aHtmlText;
            fPlainText = aPlainText;
            theLog.DisplayHtml(aHtmlText);
            RefreshControls();
            ShowDialog();
        }
        private String fHtmlText = "";
        private String fPlainText = "";

        /// <summary>
        /// Форма закрыта для внешних создателей
        /// </summary>
        private LogBrowserForm()
            : base()
        {
            // The lock is held during InitializeComponent, so any RefreshControls call raised
            // while controls are being created returns at once.
            fRefreshLocksCount++;
            InitializeComponent();
            fRefreshLocksCount--;
        }

        private void RefreshControls()
        {
            if (IsRefreshLocked())
                return;
        }

        #region Порядок обновления содержимого формы

        /// <summary>
        /// Locks nest: each LockRefresh needs a matching UnlockRefresh, and a refresh runs only
        /// when the count drops back to zero.
        /// </summary>
        private int fRefreshLocksCount;

        /// <summary>
        /// Поставить блокировку на обновление содержимого формы. Для работы обновления надо снять блокировку.
        /// </summary>
        private void LockRefresh()
        {
            fRefreshLocksCount++;
        }
        /// <summary>
        /// Снять блокировку на обновление содержимого формы.
        /// </summary>
        private void UnlockRefresh()
        {
            fRefreshLocksCount--;
            if (fRefreshLocksCount == 0)
                RefreshControls();
        }
        /// <summary>
        /// Проверить наличие блокировки на обновление содержимого формы
        /// </summary>
        private bool IsRefreshLocked()
        {
            return (fRefreshLocksCount > 0);
        }
        #endregion

        private void theSaveToFile_Click(object sender, EventArgs aArgs)
        {
            // A null or empty name means the user cancelled, so nothing is written.
            String lFile = OiDialogs.AskFileNameForSaving("Укажите имя файла", "Файлы HTML|*.html;*.htm|Все файлы|*", "", "ExportLogs", this, null);
            if (Stuff.IsNullOrEmpty(lFile))
                return;
            // A write error is shown in a message box and the form stays open.
            String lFileText = ExportResult.ConvertMemoryHtmlToFileHtml(fHtmlText, Encoding.UTF8);
            try
            {
                File.WriteAllText(lFile, lFileText, Encoding.UTF8);
            }
            catch (Exception lException)
            {
                OiDialogs.ErrorMsgBox(String.Format("Ошибка сохранения текста отчета в файл {0}:\n{1}", lFile, lException.Message), Text);
            }
        }

        private void theCopyToClipboard_Click(object sender, EventArgs e)
        {
            DataObject lDataObject = new DataObject();
            // The HTML format gets the text with its byte-offset header; both plain-text slots get
            // the same text, so a paste target can choose the form it supports.
            lDataObject.SetData(DataFormats.Html, BuildHtmlClipboardText(fHtmlText));
            lDataObject.SetData(DataFormats.Text, fPlainText);
            lDataObject.SetData(DataFormats.UnicodeText, fPlainText);

            Clipboard.Clear();
            Clipboard.SetDataObject(lDataObject);
        }

        /// <summary>
        /// Wraps the contents of the body in StartFragment and EndFragment markers and puts a
        /// Windows HTML clipboard header in front. If either body tag is missing, the text is
        /// returned unchanged, with no header.
        /// </summary>
        private String BuildHtmlClipboardText(String aText)
        {
            String lPrefixTag = "<body>";
            String lSuffixTag = "</body>";
            int lPrefixIndex = aText.IndexOf(lPrefixTag, StringComparison.InvariantCultureIgnoreCase);
            if (lPrefixIndex < 0)
                return aText;
            // The prefix keeps the opening body tag itself, so the fragment starts just after it.
            lPrefixIndex = lPrefixIndex + lPrefixTag.Length;
            int lSuffixIndex = aText.IndexOf(lSuffixTag, StringComparison.InvariantCultureIgnoreCase);
            if (lSuffixIndex < 0)
                return aText;
            String lPrefix = aText.Substring(0, lPrefixIndex) + "<!--StartFragment-->";
            String lFragment = aText.Substring(lPrefixIndex, lSuffixIndex - lPrefixIndex);
            String lSuffix = "<!--EndFragment-->" + aText.Substring(lSuffixIndex);
            Encoding lEncoding = Encoding.UTF8;
            // The header offsets count bytes, not characters, so lengths are measured in UTF-8,
            // where Cyrillic letters take two bytes each.
            int lPrefixLength = lEncoding.GetByteCount(lPrefix);
            int lLogLength = lEncoding.GetByteCount(lFragment);
            int lSuffixLength = lEncoding.GetByteCount(lSuffix);
            // The placeholder header is built only to measure its length. Every number is padded
            // to ten digits, so the final header has the same length, 100 bytes. For example, a
            // 40-byte prefix, 500-byte fragment and 60-byte suffix give StartHTML 100,
            // StartFragment 140, EndFragment 640 and EndHTML 700.
            String lHeader = "Version:0.9\nStartHTML:0000000000\nEndHTML:0000000000\nStartFragment:0000000000\nEndFragment:0000000000\n";
            int lHeaderLength = lEncoding.GetByteCount(lHeader);
            lHeader = "Version:0.9\nStartHTML:" + lHeaderLength.ToString().PadLeft(10, '0') + 
                "\nEndHTML:" + (lHeaderLength + lPrefixLength + lLogLength + lSuffixLength).ToString().PadLeft(10, '0') + 
                "\nStartFragment:" + (lHeaderLength + lPrefixLength).ToString().PadLeft(10, '0') +
                "\nEndFragment:" + (lHeaderLength + lPrefixLength + lLogLength).ToString().PadLeft(10, '0') + "\n";
            return lHeader + lPrefix + lFragment + lSuffix;
        }

        private void theOpenInBrowser_Click(object sender, EventArgs aArgs)
        {
            // The dot is removed from the random name and ".html" is appended, so the temporary
            // file gets a single HTML extension.
            String lFile = "B2Log-" + Path.GetRandomFileName().Replace(".","") + ".html";
            lFile = Path.Combine(Path.GetTempPath(), lFile);
            String lFileText = ExportResult.ConvertMemoryHtmlToFileHtml(fHtmlText, Encoding.UTF8);
            try
            {
                File.WriteAllText(lFile, lFileText, Encoding.UTF8);
            }
            catch (Exception lException)
            {
                OiDialogs.ErrorMsgBox(String.Format("Ошибка сохранения текста отчета во временный файл {0}:\n{1}", lFile, lException.Message), Text);
                // Returning here avoids trying to open a file that was not written.
                return;
            }
            try
            {
                // The path is quoted so that spaces in the temporary folder path stay part of a
                // single argument.
                System.Diagnostics.Process.Start("\"" + lFile + "\"");
            }
            catch (Exception lException)
            {
                OiDialogs.ErrorMsgBox(String.Format("Ошибка при запуске интернет-браузера:\n{0}", lException.Message), Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser fills the client area through the layout control, and the buttons sit on a
        /// panel docked to the bottom. Close returns Cancel and is the form's CancelButton, so
        /// Escape also closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LogBrowserForm));
            theBottomPanel = new PanelControl();
            theOpenInBrowser = new SimpleButton();
            theCopyToClipboard = new SimpleButton();
            theSaveToFile = new SimpleButton();
            theClose = new SimpleButton();
            theBottomSeparator = new SeparatorControl();
            theClientLayout = new LayoutControl();
            theLog = new XWebBrowser();
            theClientControlGroup = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            ((ISupportInitialize)theBottomPanel).BeginInit();
            theBottomPanel.SuspendLayout();
            ((ISupportInitialize)theBottomSeparator).BeginInit();
            ((ISupportInitialize)theClientLayout).BeginInit();
            theClientLayout.SuspendLayout();
            ((ISupportInitialize)theClientControlGroup).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            SuspendLayout();
            // 
            // theBottomPanel
            // 
            theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            theBottomPanel.Controls.Add(theOpenInBrowser);
            theBottomPanel.Controls.Add(theCopyToClipboard);
            theBottomPanel.Controls.Add(theSaveToFile);
            theBottomPanel.Controls.Add(theClose);
            theBottomPanel.Controls.Add(theBottomSeparator);
            theBottomPanel.Dock = DockStyle.Bottom;
            theBottomPanel.Location = new Point(0, 573);
            theBottomPanel.Name = "theBottomPanel";
            theBottomPanel.Size = new Size(1096, 59);
            theBottomPanel.TabIndex = 2;
            // 
            // theOpenInBrowser
            // 
            theOpenInBrowser.Image = Properties.Resources.Firefox_24;
            theOpenInBrowser.Location = new Point(392, 16);
            theOpenInBrowser.Name = "theOpenInBrowser";
            theOpenInBrowser.Size = new Size(172, 31);
            theOpenInBrowser.TabIndex = 3;
            theOpenInBrowser.Text = "Открыть в браузере";
            theOpenInBrowser.Click += new EventHandler(theOpenInBrowser_Click);
            // 
            // theCopyToClipboard
            // 
            theCopyToClipboard.Image = Properties.Resources.Copy_24x24;
            theCopyToClipboard.Location = new Point(175, 16);
            theCopyToClipboard.Name = "theCopyToClipboard";
            theCopyToClipboard.Size = new Size(211, 31);
            theCopyToClipboard.TabIndex = 2;
            theCopyToClipboard.Text = "Скопировать в буфер обмена";
            theCopyToClipboard.Click += new EventHandler(theCopyToClipboard_Click);
            // 
            // theSaveToFile
            // 
            theSaveToFile.Image = Properties.Resources.Save_24x24;
            theSaveToFile.Location = new Point(12, 16);
            theSaveToFile.Name = "theSaveToFile";
            theSaveToFile.Size = new Size(157, 31);
            theSaveToFile.TabIndex = 1;
            theSaveToFile.Text = "Сохранить в файл...";
            theSaveToFile.Click += new EventHandler(theSaveToFile_Click);
            // 
            // theClose
            // 
            theClose.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            theClose.DialogResult = DialogResult.Cancel;
            theClose.Image = (Image)resources.GetObject("theClose.Image");
            theClose.Location = new Point(969, 15);
            theClose.Name = "theClose";
            theClose.Size = new Size(115, 32);
            theClose.TabIndex = 4;
            theClose.Text = "Закрыть";
            // 
            // theBottomSeparator
            // 
            theBottomSeparator.Dock = DockStyle.Top;
            theBottomSeparator.Location = new Point(0, 0);
            theBottomSeparator.Name = "theBottomSeparator";
            theBottomSeparator.Padding = new Padding(0);
            theBottomSeparator.Size = new Size(1096, 10);
            theBottomSeparator.TabIndex = 3;
            theBottomSeparator.TabStop = false;
            // 
            // theClientLayout
            // 
            theClientLayout.Controls.Add(theLog);
            theClientLayout.Dock = DockStyle.Fill;
            theClientLayout.Location = new Point(0, 0);
            theClientLayout.Name = "theClientLayout";
            theClientLayout.Root = theClientControlGroup;
            theClientLayout.Size = new Size(1096, 573);
            theClientLayout.TabIndex = 3;
            // 
            // theLog
            // 
            theLog.AllowWebBrowserDrop = false;
            theLog.Location = new Point(2, 2);
            theLog.MinimumSize = new Size(20, 20);
            theLog.Name = "theLog";
            theLog.Size = new Size(1092, 569);
            theLog.TabIndex = 0;
            // 
            // theClientControlGroup
            // 
            theClientControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            theClientControlGroup.GroupBordersVisible = false;
            theClientControlGroup.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1 });
            theClientControlGroup.Location = new Point(0, 0);
            theClientControlGroup.Name = "Root";
            theClientControlGroup.OptionsItemText.TextToControlDistance = 8;
            theClientControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            theClientControlGroup.Size = new Size(1096, 573);
            theClientControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = theLog;
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(1096, 573);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // LogBrowserForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = theClose;
            ClientSize = new Size(1096, 632);
            Controls.Add(theClientLayout);
            Controls.Add(theBottomPanel);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimizeBox = false;
            Name = cFormName;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Контроль выгружаемых данных";
            ((ISupportInitialize)theBottomPanel).EndInit();
            theBottomPanel.ResumeLayout(false);
            ((ISupportInitialize)theBottomSeparator).EndInit();
            ((ISupportInitialize)theClientLayout).EndInit();
            theClientLayout.ResumeLayout(false);
            ((ISupportInitialize)theClientControlGroup).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ResumeLayout(false);
        }

    }
}
