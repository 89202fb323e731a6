using DrasaVex.Client.Main.Common.Controls;

namespace DrasaVex.Client.Main.Export {

	partial class PilotXmlViewerForm {

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PilotXmlViewerForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theStatus = new DevExpress.XtraEditors.LabelControl();
			this.theSizeInfo = new DevExpress.XtraEditors.LabelControl();
			this.thePosInfo = new DevExpress.XtraEditors.LabelControl();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.theSearch = new DevExpress.XtraEditors.SimpleButton();
			this.theViewXsdResults = new DevExpress.XtraEditors.CheckButton();
			this.theOpenInIE = new DevExpress.XtraEditors.SimpleButton();
			this.theOpenInBrowser = new DevExpress.XtraEditors.SimpleButton();
			this.theRunWordpad = new DevExpress.XtraEditors.SimpleButton();
			this.theRunNotepadPlus = new DevExpress.XtraEditors.SimpleButton();
			this.theRunXmlNotepad = new DevExpress.XtraEditors.SimpleButton();
			this.theRunNotepad = new DevExpress.XtraEditors.SimpleButton();
			this.theRunXmlSpy = new DevExpress.XtraEditors.SimpleButton();
			this.theOpenFolder = new DevExpress.XtraEditors.SimpleButton();
			this.theViewByXml = new DevExpress.XtraEditors.CheckButton();
			this.theViewByText = new DevExpress.XtraEditors.CheckButton();
			this.theLFiles = new DevExpress.XtraEditors.LabelControl();
			this.theFiles = new DevExpress.XtraEditors.ComboBoxEdit();
			this.theHSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
			this.theText = new System.Windows.Forms.RichTextBox();
			this.theWeb = new XWebBrowser();
			this.thePdf = new DevExpress.XtraPdfViewer.PdfViewer();
			this.theVSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
			this.theXsdList = new DevExpress.XtraGrid.GridControl();
			this.theXsdListView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.theColXsdType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColXsdMessage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColXsdRow = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColXsdCol = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theFiles.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theHSplitContainer)).BeginInit();
			this.theHSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theVSplitContainer)).BeginInit();
			this.theVSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theXsdList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theXsdListView)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theStatus);
			this.theBottomPanel.Controls.Add(this.theSizeInfo);
			this.theBottomPanel.Controls.Add(this.thePosInfo);
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 764);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(1183, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theStatus
			// 
			this.theStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theStatus.Appearance.Options.UseFont = true;
			this.theStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theStatus.Location = new System.Drawing.Point(649, 22);
			this.theStatus.Name = "theStatus";
			this.theStatus.Size = new System.Drawing.Size(290, 16);
			this.theStatus.TabIndex = 6;
			this.theStatus.Text = "0";
			// 
			// theSizeInfo
			// 
			this.theSizeInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theSizeInfo.Appearance.Options.UseFont = true;
			this.theSizeInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theSizeInfo.Location = new System.Drawing.Point(341, 22);
			this.theSizeInfo.Name = "theSizeInfo";
			this.theSizeInfo.Size = new System.Drawing.Size(290, 16);
			this.theSizeInfo.TabIndex = 5;
			this.theSizeInfo.Text = "0";
			// 
			// thePosInfo
			// 
			this.thePosInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.thePosInfo.Appearance.Options.UseFont = true;
			this.thePosInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.thePosInfo.Location = new System.Drawing.Point(16, 22);
			this.thePosInfo.Name = "thePosInfo";
			this.thePosInfo.Size = new System.Drawing.Size(310, 16);
			this.thePosInfo.TabIndex = 4;
			this.thePosInfo.Text = "0";
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(1056, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(115, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Закрыть";
			// 
			// theOK
			// 
			this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
			this.theOK.Location = new System.Drawing.Point(926, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(115, 32);
			this.theOK.TabIndex = 0;
			this.theOK.Text = "Сохранить";
			this.theOK.Visible = false;
			this.theOK.Click += new System.EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(1183, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.theSearch);
			this.groupControl1.Controls.Add(this.theViewXsdResults);
			this.groupControl1.Controls.Add(this.theOpenInIE);
			this.groupControl1.Controls.Add(this.theOpenInBrowser);
			this.groupControl1.Controls.Add(this.theRunWordpad);
			this.groupControl1.Controls.Add(this.theRunNotepadPlus);
			this.groupControl1.Controls.Add(this.theRunXmlNotepad);
			this.groupControl1.Controls.Add(this.theRunNotepad);
			this.groupControl1.Controls.Add(this.theRunXmlSpy);
			this.groupControl1.Controls.Add(this.theOpenFolder);
			this.groupControl1.Controls.Add(this.theViewByXml);
			this.groupControl1.Controls.Add(this.theViewByText);
			this.groupControl1.Controls.Add(this.theLFiles);
			this.groupControl1.Controls.Add(this.theFiles);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.ShowCaption = false;
			this.groupControl1.Size = new System.Drawing.Size(1183, 109);
			this.groupControl1.TabIndex = 4;
			// 
			// theSearch
			// 
			this.theSearch.Appearance.Options.UseTextOptions = true;
			this.theSearch.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theSearch.Image = ((System.Drawing.Image)(resources.GetObject("theSearch.Image")));
			this.theSearch.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.theSearch.Location = new System.Drawing.Point(284, 10);
			this.theSearch.Name = "theSearch";
			this.theSearch.Size = new System.Drawing.Size(80, 62);
			this.theSearch.TabIndex = 5;
			this.theSearch.Text = "Поиск";
			this.theSearch.Click += new System.EventHandler(this.theSearch_Click);
			// 
			// theViewXsdResults
			// 
			this.theViewXsdResults.Image = ((System.Drawing.Image)(resources.GetObject("theViewXsdResults.Image")));
			this.theViewXsdResults.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.theViewXsdResults.Location = new System.Drawing.Point(184, 10);
			this.theViewXsdResults.Name = "theViewXsdResults";
			this.theViewXsdResults.Size = new System.Drawing.Size(80, 62);
			this.theViewXsdResults.TabIndex = 4;
			this.theViewXsdResults.Text = "ФЛК";
			this.theViewXsdResults.ToolTip = "Выполнить форматно-логический контроль и отобразить/спрятать результаты";
			this.theViewXsdResults.CheckedChanged += new System.EventHandler(this.theViewXsdResults_CheckedChanged);
			// 
			// theOpenInIE
			// 
			this.theOpenInIE.Appearance.Options.UseTextOptions = true;
			this.theOpenInIE.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theOpenInIE.Image = ((System.Drawing.Image)(resources.GetObject("theOpenInIE.Image")));
			this.theOpenInIE.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.theOpenInIE.Location = new System.Drawing.Point(986, 10);
			this.theOpenInIE.Name = "theOpenInIE";
			this.theOpenInIE.Size = new System.Drawing.Size(80, 62);
			this.theOpenInIE.TabIndex = 13;
			this.theOpenInIE.Text = "IE";
			this.theOpenInIE.Click += new System.EventHandler(this.theOpenInIE_Click);
			// 
			// theOpenInBrowser
			// 
			this.theOpenInBrowser.Appearance.Options.UseTextOptions = true;
			this.theOpenInBrowser.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theOpenInBrowser.Image = ((System.Drawing.Image)(resources.GetObject("theOpenInBrowser.Image")));
			this.theOpenInBrowser.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.theOpenInBrowser.Location = new System.Drawing.Point(900, 10);
			this.theOpenInBrowser.Name = "theOpenInBrowser";
			this.theOpenInBrowser.Size = new System.Drawing.Size(80, 62);
			this.theOpenInBrowser.TabIndex = 12;
			this.theOpenInBrowser.Text = "Браузер";
			this.theOpenInBrowser.Click += new System.EventHandler(this.theOpenInBrowser_Click);
			// 
			// theRunWordpad
			// 
			this.theRunWordpad.Appearance.Options.UseTextOptions = true;
			this.theRunWordpad.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theRunWordpad.Image = ((System.Drawing.Image)(resources.GetObject("theRunWordpad.Image")));
			this.theRunWordpad.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.theRunWordpad.Location = new System.Drawing.Point(814, 10);
			this.theRunWordpad.Name = "theRunWordpad";
			this.theRunWordpad.Size = new System.Drawing.Size(80, 62);
			this.theRunWordpad.TabIndex = 11;
			this.theRunWordpad.Text = "WordPad";
			this.theRunWordpad.Click += new System.EventHandler(this.theRunWordpad_Click);
			// 
			// theRunNotepadPlus
			// 
			this.theRunNotepadPlus.Appearance.Options.UseTextOptions = true;
			this.theRunNotepadPlus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theRunNotepadPlus.Image = ((System.Drawing.Image)(resources.GetObject("theRunNotepadPlus.Image")));
			this.theRunNotepadPlus.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.theRunNotepadPlus.Location = new System.Drawing.Point(728, 10);
			this.theRunNotepadPlus.Name = "theRunNotepadPlus";
			this.theRunNotepadPlus.Size = new System.Drawing.Size(80, 62);
			this.theRunNotepadPlus.TabIndex = 10;
			this.theRunNotepadPlus.Text = "Notepad++";
			this.theRunNotepadPlus.Click += new System.EventHandler(this.theRunNotepadPlus_Click);
			// 
			// theRunXmlNotepad
			// 
			this.theRunXmlNotepad.Appearance.Options.UseTextOptions = true;
			this.theRunXmlNotepad.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theRunXmlNotepad.Image = ((System.Drawing.Image)(resources.GetObject("theRunXmlNotepad.Image")));
			this.theRunXmlNotepad.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.theRunXmlNotepad.Location = new System.Drawing.Point(642, 10);
			this.theRunXmlNotepad.Name = "theRunXmlNotepad";
			this.theRunXmlNotepad.Size = new System.Drawing.Size(80, 62);
			this.theRunXmlNotepad.TabIndex = 9;
			this.theRunXmlNotepad.Text = "Xml Notepad";
			this.theRunXmlNotepad.Click += new System.EventHandler(this.theRunXmlNotepad_Click);
			// 
			// theRunNotepad
			// 
			this.theRunNotepad.Appearance.Options.UseTextOptions = true;
			this.theRunNotepad.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theRunNotepad.Image = ((System.Drawing.Image)(resources.GetObject("theRunNotepad.Image")));
			this.theRunNotepad.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.theRunNotepad.Location = new System.Drawing.Point(556, 10);
			this.theRunNotepad.Name = "theRunNotepad";
			this.theRunNotepad.Size = new System.Drawing.Size(80, 62);
			this.theRunNotepad.TabIndex = 8;
			this.theRunNotepad.Text = "Notepad";
			this.theRunNotepad.Click += new System.EventHandler(this.theRunNotepad_Click);
			// 
			// theRunXmlSpy
			// 
			this.theRunXmlSpy.Appearance.Options.UseTextOptions = true;
			this.theRunXmlSpy.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theRunXmlSpy.Image = ((System.Drawing.Image)(resources.GetObject("theRunXmlSpy.Image")));
			this.theRunXmlSpy.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.theRunXmlSpy.Location = new System.Drawing.Point(470, 10);
			this.theRunXmlSpy.Name = "theRunXmlSpy";
			this.theRunXmlSpy.Size = new System.Drawing.Size(80, 62);
			this.theRunXmlSpy.TabIndex = 7;
			this.theRunXmlSpy.Text = "Xml Spy";
			this.theRunXmlSpy.Click += new System.EventHandler(this.theRunXmlSpy_Click);
			// 
			// theOpenFolder
			// 
			this.theOpenFolder.Appearance.Options.UseTextOptions = true;
			this.theOpenFolder.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theOpenFolder.Image = ((System.Drawing.Image)(resources.GetObject("theOpenFolder.Image")));
			this.theOpenFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.theOpenFolder.Location = new System.Drawing.Point(384, 10);
			this.theOpenFolder.Name = "theOpenFolder";
			this.theOpenFolder.Size = new System.Drawing.Size(80, 62);
			this.theOpenFolder.TabIndex = 6;
			this.theOpenFolder.Text = "Откр. папку";
			this.theOpenFolder.Click += new System.EventHandler(this.theOpenFolder_Click);
			// 
			// theViewByXml
			// 
			this.theViewByXml.Image = ((System.Drawing.Image)(resources.GetObject("theViewByXml.Image")));
			this.theViewByXml.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.theViewByXml.Location = new System.Drawing.Point(98, 10);
			this.theViewByXml.Name = "theViewByXml";
			this.theViewByXml.Size = new System.Drawing.Size(80, 62);
			this.theViewByXml.TabIndex = 3;
			this.theViewByXml.Text = "Вид \"Xml\"";
			this.theViewByXml.CheckedChanged += new System.EventHandler(this.theViewByXml_CheckedChanged);
			// 
			// theViewByText
			// 
			this.theViewByText.Image = ((System.Drawing.Image)(resources.GetObject("theViewByText.Image")));
			this.theViewByText.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.theViewByText.Location = new System.Drawing.Point(12, 10);
			this.theViewByText.Name = "theViewByText";
			this.theViewByText.Size = new System.Drawing.Size(80, 62);
			this.theViewByText.TabIndex = 2;
			this.theViewByText.Text = "Вид \"Текст\"";
			this.theViewByText.CheckedChanged += new System.EventHandler(this.theViewByText_CheckedChanged);
			// 
			// theLFiles
			// 
			this.theLFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                    )));
			this.theLFiles.Appearance.Options.UseTextOptions = true;
			this.theLFiles.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theLFiles.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.theLFiles.Location = new System.Drawing.Point(5, 87);
			this.theLFiles.Name = "theLFiles";
			this.theLFiles.Size = new System.Drawing.Size(79, 13);
			this.theLFiles.TabIndex = 0;
			this.theLFiles.Text = "Файл(ы):";
			// 
			// theFiles
			// 
			this.theFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theFiles.Location = new System.Drawing.Point(90, 84);
			this.theFiles.Name = "theFiles";
			this.theFiles.Properties.AutoComplete = false;
			this.theFiles.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theFiles.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.theFiles.Size = new System.Drawing.Size(1081, 20);
			this.theFiles.TabIndex = 1;
			this.theFiles.SelectedIndexChanged += new System.EventHandler(this.theFiles_SelectedIndexChanged);
			// 
			// theHSplitContainer
			// 
			this.theHSplitContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.theHSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			this.theHSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.theHSplitContainer.Name = "theHSplitContainer";
			// 
			// theHSplitContainer.Panel1
			// 
			this.theHSplitContainer.Panel1.Controls.Add(this.theText);
			this.theHSplitContainer.Panel1.Text = "Panel1";
			// 
			// theHSplitContainer.Panel2
			// 
			this.theHSplitContainer.Panel2.Controls.Add(this.theWeb);
			this.theHSplitContainer.Panel2.Text = "Panel2";
			this.theHSplitContainer.Size = new System.Drawing.Size(948, 167);
			this.theHSplitContainer.SplitterPosition = 470;
			this.theHSplitContainer.TabIndex = 6;
			this.theHSplitContainer.Text = "splitContainerControl1";
			// 
			// theText
			// 
			this.theText.BackColor = System.Drawing.SystemColors.Window;
			this.theText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.theText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.theText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theText.Location = new System.Drawing.Point(0, 0);
			this.theText.Name = "theText";
			this.theText.ReadOnly = true;
			this.theText.Size = new System.Drawing.Size(470, 163);
			this.theText.TabIndex = 0;
			this.theText.Text = "";
			this.theText.WordWrap = false;
			this.theText.SelectionChanged += new System.EventHandler(this.theText_SelectionChanged);
			// 
			// theWeb
			// 
			this.theWeb.AllowWebBrowserDrop = false;
			this.theWeb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.theWeb.IsWebBrowserContextMenuEnabled = false;
			this.theWeb.Location = new System.Drawing.Point(0, 0);
			this.theWeb.MinimumSize = new System.Drawing.Size(20, 20);
			this.theWeb.Name = "theWeb";
			this.theWeb.Size = new System.Drawing.Size(469, 163);
			this.theWeb.TabIndex = 5;
			// 
			// thePdf
			// 
			this.thePdf.Location = new System.Drawing.Point(1000, 277);
			this.thePdf.Name = "thePdf";
			this.thePdf.NavigationPanePageVisibility = DevExpress.XtraPdfViewer.PdfNavigationPanePageVisibility.None;
			this.thePdf.Size = new System.Drawing.Size(160, 144);
			this.thePdf.TabIndex = 7;
			this.thePdf.Visible = false;
			this.thePdf.ZoomMode = DevExpress.XtraPdfViewer.PdfZoomMode.PageLevel;
			// 
			// theVSplitContainer
			// 
			this.theVSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			this.theVSplitContainer.Horizontal = false;
			this.theVSplitContainer.Location = new System.Drawing.Point(0, 115);
			this.theVSplitContainer.Name = "theVSplitContainer";
			// 
			// theVSplitContainer.Panel1
			// 
			this.theVSplitContainer.Panel1.Controls.Add(this.theHSplitContainer);
			this.theVSplitContainer.Panel1.Text = "Panel1";
			// 
			// theVSplitContainer.Panel2
			// 
			this.theVSplitContainer.Panel2.Controls.Add(this.theXsdList);
			this.theVSplitContainer.Panel2.Text = "Panel2";
			this.theVSplitContainer.Size = new System.Drawing.Size(962, 595);
			this.theVSplitContainer.SplitterPosition = 397;
			this.theVSplitContainer.TabIndex = 8;
			this.theVSplitContainer.Text = "splitContainerControl1";
			// 
			// theXsdList
			// 
			this.theXsdList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.theXsdList.Location = new System.Drawing.Point(0, 0);
			this.theXsdList.MainView = this.theXsdListView;
			this.theXsdList.Name = "theXsdList";
			this.theXsdList.Size = new System.Drawing.Size(962, 193);
			this.theXsdList.TabIndex = 3;
			this.theXsdList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theXsdListView});
			// 
			// theXsdListView
			// 
			this.theXsdListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.theXsdListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theXsdListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theXsdListView.Appearance.Row.Options.UseTextOptions = true;
			this.theXsdListView.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theXsdListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColXsdType,
            this.theColXsdMessage,
            this.theColXsdRow,
            this.theColXsdCol});
			this.theXsdListView.GridControl = this.theXsdList;
			this.theXsdListView.Name = "theXsdListView";
			this.theXsdListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.theXsdListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.theXsdListView.OptionsBehavior.Editable = false;
			this.theXsdListView.OptionsCustomization.AllowColumnMoving = false;
			this.theXsdListView.OptionsCustomization.AllowFilter = false;
			this.theXsdListView.OptionsCustomization.AllowGroup = false;
			this.theXsdListView.OptionsCustomization.AllowQuickHideColumns = false;
			this.theXsdListView.OptionsCustomization.AllowSort = false;
			this.theXsdListView.OptionsDetail.EnableMasterViewMode = false;
			this.theXsdListView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theXsdListView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.theXsdListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
			this.theXsdListView.OptionsView.ShowGroupPanel = false;
			this.theXsdListView.RowHeight = 24;
			this.theXsdListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theXsdListView_RowClick);
			// 
			// theColXsdType
			// 
			this.theColXsdType.Caption = "Вид";
			this.theColXsdType.FieldName = "VLevelName";
			this.theColXsdType.Name = "theColXsdType";
			this.theColXsdType.OptionsColumn.FixedWidth = true;
			this.theColXsdType.Visible = true;
			this.theColXsdType.VisibleIndex = 0;
			this.theColXsdType.Width = 80;
			// 
			// theColXsdMessage
			// 
			this.theColXsdMessage.Caption = "Текст";
			this.theColXsdMessage.FieldName = "VMessage";
			this.theColXsdMessage.Name = "theColXsdMessage";
			this.theColXsdMessage.Visible = true;
			this.theColXsdMessage.VisibleIndex = 1;
			this.theColXsdMessage.Width = 744;
			// 
			// theColXsdRow
			// 
			this.theColXsdRow.Caption = "Стр";
			this.theColXsdRow.FieldName = "VRowNum";
			this.theColXsdRow.Name = "theColXsdRow";
			this.theColXsdRow.OptionsColumn.FixedWidth = true;
			this.theColXsdRow.Visible = true;
			this.theColXsdRow.VisibleIndex = 2;
			this.theColXsdRow.Width = 50;
			// 
			// theColXsdCol
			// 
			this.theColXsdCol.Caption = "Кол";
			this.theColXsdCol.FieldName = "VColNum";
			this.theColXsdCol.Name = "theColXsdCol";
			this.theColXsdCol.OptionsColumn.FixedWidth = true;
			this.theColXsdCol.Visible = true;
			this.theColXsdCol.VisibleIndex = 3;
			this.theColXsdCol.Width = 50;
			// 
			// PilotXmlViewerForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(1183, 823);
			this.Controls.Add(this.theVSplitContainer);
			this.Controls.Add(this.thePdf);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.theBottomPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(1086, 600);
			this.Name = "PilotXmlViewerForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Баланс-2Н: Просмотр файлов выгрузки";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PilotXmlViewerForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theFiles.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theHSplitContainer)).EndInit();
			this.theHSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theVSplitContainer)).EndInit();
			this.theVSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theXsdList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theXsdListView)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LabelControl theLFiles;
		private DevExpress.XtraEditors.ComboBoxEdit theFiles;
		private XWebBrowser theWeb;
		private DevExpress.XtraEditors.SplitContainerControl theHSplitContainer;
		private DevExpress.XtraEditors.CheckButton theViewByXml;
		private DevExpress.XtraEditors.CheckButton theViewByText;
		private DevExpress.XtraEditors.LabelControl thePosInfo;
		private DevExpress.XtraEditors.LabelControl theSizeInfo;
		private System.Windows.Forms.RichTextBox theText;
		private DevExpress.XtraEditors.SimpleButton theOpenFolder;
		private DevExpress.XtraEditors.SimpleButton theRunXmlSpy;
		private DevExpress.XtraEditors.SimpleButton theRunNotepad;
		private DevExpress.XtraEditors.SimpleButton theRunXmlNotepad;
		private DevExpress.XtraEditors.SimpleButton theRunNotepadPlus;
		private DevExpress.XtraEditors.SimpleButton theRunWordpad;
		private DevExpress.XtraEditors.SimpleButton theOpenInBrowser;
		private DevExpress.XtraEditors.SimpleButton theOpenInIE;
		private DevExpress.XtraEditors.LabelControl theStatus;
		private DevExpress.XtraPdfViewer.PdfViewer thePdf;
		private DevExpress.XtraEditors.SplitContainerControl theVSplitContainer;
		private DevExpress.XtraGrid.GridControl theXsdList;
		private DevExpress.XtraGrid.Views.Grid.GridView theXsdListView;
		private DevExpress.XtraGrid.Columns.GridColumn theColXsdType;
		private DevExpress.XtraGrid.Columns.GridColumn theColXsdMessage;
		private DevExpress.XtraGrid.Columns.GridColumn theColXsdRow;
		private DevExpress.XtraGrid.Columns.GridColumn theColXsdCol;
		private DevExpress.XtraEditors.CheckButton theViewXsdResults;
        private DevExpress.XtraEditors.SimpleButton theSearch;
	}
}
