namespace DrasaVex.Client.Solver.LicList {
    partial class LicMapForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicMapForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theOpenInExcel = new DevExpress.XtraEditors.SimpleButton();
            this.theOpenInBrowser = new DevExpress.XtraEditors.SimpleButton();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.theMainOrg = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfMainOrg = new DrasaVex.Client.Main.Common.Controls.OiGridView();
            this.theColOfMainOrg_Id = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theColOfMainOrg_Caption = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theClearFilter = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.theLicQuart = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.theLicYear = new DevExpress.XtraEditors.ComboBoxEdit();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.theHasntLic = new DevExpress.XtraEditors.CheckEdit();
            this.theHasLic = new DevExpress.XtraEditors.CheckEdit();
            this.theUseLicTerm = new DevExpress.XtraEditors.CheckEdit();
            this.theHideMonths = new DevExpress.XtraEditors.CheckEdit();
            this.theIsClosed = new DevExpress.XtraEditors.ComboBoxEdit();
            this.theAccStreamType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.thePlusYear = new DevExpress.XtraEditors.SimpleButton();
            this.theMinusYear = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theYear = new DevExpress.XtraEditors.ComboBoxEdit();
            this.theList = new DrasaVex.Client.Main.Common.Controls.OiGridControl();
            this.theListView = new DrasaVex.Client.Main.Common.Controls.OiGridView();
            this.theCAccType = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCellsMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.theCName = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCInn = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCKpp = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCContora = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCCloseTime = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCM01 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCM02 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCM03 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCQ1 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCM04 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCM05 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCM06 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCQ2 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCM07 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCM08 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCM09 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCQ3 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCM10 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCM11 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCM12 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCQ4 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCOther = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theCGlobalOther = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theMainOrg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfMainOrg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theLicQuart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theLicYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theHasntLic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theHasLic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theUseLicTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theHideMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsClosed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAccStreamType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCellsMemoEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theOpenInExcel);
            this.theBottomPanel.Controls.Add(this.theOpenInBrowser);
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 746);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(1573, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theOpenInExcel
            // 
            this.theOpenInExcel.Location = new System.Drawing.Point(228, 16);
            this.theOpenInExcel.Name = "theOpenInExcel";
            this.theOpenInExcel.Size = new System.Drawing.Size(190, 32);
            this.theOpenInExcel.TabIndex = 5;
            this.theOpenInExcel.Text = "Открыть в Excel";
            this.theOpenInExcel.Click += new System.EventHandler(this.theOpenInExcel_Click);
            // 
            // theOpenInBrowser
            // 
            this.theOpenInBrowser.Location = new System.Drawing.Point(22, 16);
            this.theOpenInBrowser.Name = "theOpenInBrowser";
            this.theOpenInBrowser.Size = new System.Drawing.Size(190, 32);
            this.theOpenInBrowser.TabIndex = 4;
            this.theOpenInBrowser.Text = "Открыть в браузере";
            this.theOpenInBrowser.Click += new System.EventHandler(this.theOpenInBrowser_Click);
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(1446, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 1;
            this.theCancel.Text = "Закрыть";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(1316, 15);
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
            this.theBottomSeparator.Size = new System.Drawing.Size(1573, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.theMainOrg);
            this.groupControl1.Controls.Add(this.theClearFilter);
            this.groupControl1.Controls.Add(this.groupControl2);
            this.groupControl1.Controls.Add(this.theHideMonths);
            this.groupControl1.Controls.Add(this.theIsClosed);
            this.groupControl1.Controls.Add(this.theAccStreamType);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.thePlusYear);
            this.groupControl1.Controls.Add(this.theMinusYear);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.theYear);
            this.groupControl1.Location = new System.Drawing.Point(8, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(1556, 157);
            this.groupControl1.TabIndex = 3;
            this.groupControl1.Text = "groupControl1";
            // 
            // theMainOrg
            // 
            this.theMainOrg.Location = new System.Drawing.Point(165, 121);
            this.theMainOrg.Name = "theMainOrg";
            this.theMainOrg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theMainOrg.Properties.DisplayMember = "Caption";
            this.theMainOrg.Properties.NullText = "";
            this.theMainOrg.Properties.PopupFormSize = new System.Drawing.Size(1000, 0);
            this.theMainOrg.Properties.ShowClearButton = false;
            this.theMainOrg.Properties.ShowFooter = false;
            this.theMainOrg.Properties.ValueMember = "SubjectID";
            this.theMainOrg.Properties.View = this.theViewOfMainOrg;
            this.theMainOrg.Size = new System.Drawing.Size(597, 20);
            this.theMainOrg.TabIndex = 44;
            this.theMainOrg.EditValueChanged += new System.EventHandler(this.theMainOrg_EditValueChanged);
            // 
            // theViewOfMainOrg
            // 
            this.theViewOfMainOrg.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfMainOrg_Id,
            this.theColOfMainOrg_Caption});
            this.theViewOfMainOrg.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfMainOrg.Name = "theViewOfMainOrg";
            this.theViewOfMainOrg.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfMainOrg.OptionsView.ShowColumnHeaders = false;
            this.theViewOfMainOrg.OptionsView.ShowGroupPanel = false;
            this.theViewOfMainOrg.OptionsView.ShowIndicator = false;
            // 
            // theColOfMainOrg_Id
            // 
            this.theColOfMainOrg_Id.Caption = "Id";
            this.theColOfMainOrg_Id.FieldName = "SubjectID";
            this.theColOfMainOrg_Id.Name = "theColOfMainOrg_Id";
            // 
            // theColOfMainOrg_Caption
            // 
            this.theColOfMainOrg_Caption.Caption = "ShortName";
            this.theColOfMainOrg_Caption.FieldName = "Caption";
            this.theColOfMainOrg_Caption.Name = "theColOfMainOrg_Caption";
            this.theColOfMainOrg_Caption.Visible = true;
            this.theColOfMainOrg_Caption.VisibleIndex = 0;
            this.theColOfMainOrg_Caption.Width = 1000;
            // 
            // theClearFilter
            // 
            this.theClearFilter.Location = new System.Drawing.Point(780, 18);
            this.theClearFilter.Name = "theClearFilter";
            this.theClearFilter.Size = new System.Drawing.Size(154, 33);
            this.theClearFilter.TabIndex = 12;
            this.theClearFilter.Text = "Очистить фильтр";
            this.theClearFilter.Click += new System.EventHandler(this.theClearFilter_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.labelControl6);
            this.groupControl2.Controls.Add(this.theLicQuart);
            this.groupControl2.Controls.Add(this.labelControl5);
            this.groupControl2.Controls.Add(this.theLicYear);
            this.groupControl2.Controls.Add(this.separatorControl1);
            this.groupControl2.Controls.Add(this.theHasntLic);
            this.groupControl2.Controls.Add(this.theHasLic);
            this.groupControl2.Controls.Add(this.theUseLicTerm);
            this.groupControl2.Location = new System.Drawing.Point(410, 9);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(352, 99);
            this.groupControl2.TabIndex = 11;
            this.groupControl2.Text = "groupControl2";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(224, 75);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(47, 13);
            this.labelControl6.TabIndex = 18;
            this.labelControl6.Text = "Квартал:";
            // 
            // theLicQuart
            // 
            this.theLicQuart.Location = new System.Drawing.Point(277, 72);
            this.theLicQuart.Name = "theLicQuart";
            this.theLicQuart.Properties.AutoComplete = false;
            this.theLicQuart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theLicQuart.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.theLicQuart.Size = new System.Drawing.Size(61, 20);
            this.theLicQuart.TabIndex = 17;
            this.theLicQuart.SelectedIndexChanged += new System.EventHandler(this.theLicQuart_SelectedIndexChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(248, 42);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(23, 13);
            this.labelControl5.TabIndex = 16;
            this.labelControl5.Text = "Год:";
            // 
            // theLicYear
            // 
            this.theLicYear.Location = new System.Drawing.Point(277, 39);
            this.theLicYear.Name = "theLicYear";
            this.theLicYear.Properties.AutoComplete = false;
            this.theLicYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theLicYear.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.theLicYear.Size = new System.Drawing.Size(61, 20);
            this.theLicYear.TabIndex = 15;
            this.theLicYear.SelectedIndexChanged += new System.EventHandler(this.theLicYear_SelectedIndexChanged);
            // 
            // separatorControl1
            // 
            this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl1.Location = new System.Drawing.Point(209, 5);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(10, 89);
            this.separatorControl1.TabIndex = 14;
            // 
            // theHasntLic
            // 
            this.theHasntLic.Location = new System.Drawing.Point(17, 71);
            this.theHasntLic.Name = "theHasntLic";
            this.theHasntLic.Properties.Caption = "Не имеет лицензии на...";
            this.theHasntLic.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theHasntLic.Properties.RadioGroupIndex = 1;
            this.theHasntLic.Size = new System.Drawing.Size(155, 19);
            this.theHasntLic.TabIndex = 13;
            this.theHasntLic.TabStop = false;
            this.theHasntLic.CheckedChanged += new System.EventHandler(this.theHasntLic_CheckedChanged);
            // 
            // theHasLic
            // 
            this.theHasLic.Location = new System.Drawing.Point(17, 39);
            this.theHasLic.Name = "theHasLic";
            this.theHasLic.Properties.Caption = "Имеет лицензию на...";
            this.theHasLic.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theHasLic.Properties.RadioGroupIndex = 1;
            this.theHasLic.Size = new System.Drawing.Size(142, 19);
            this.theHasLic.TabIndex = 12;
            this.theHasLic.TabStop = false;
            this.theHasLic.CheckedChanged += new System.EventHandler(this.theHasLic_CheckedChanged);
            // 
            // theUseLicTerm
            // 
            this.theUseLicTerm.Location = new System.Drawing.Point(17, 6);
            this.theUseLicTerm.Name = "theUseLicTerm";
            this.theUseLicTerm.Properties.Caption = "Наличие действующей лицензии";
            this.theUseLicTerm.Size = new System.Drawing.Size(202, 19);
            this.theUseLicTerm.TabIndex = 11;
            this.theUseLicTerm.CheckedChanged += new System.EventHandler(this.theUseLicTerm_CheckedChanged);
            // 
            // theHideMonths
            // 
            this.theHideMonths.Location = new System.Drawing.Point(243, 16);
            this.theHideMonths.Name = "theHideMonths";
            this.theHideMonths.Properties.Caption = "Не показывать месяцы";
            this.theHideMonths.Size = new System.Drawing.Size(153, 19);
            this.theHideMonths.TabIndex = 10;
            this.theHideMonths.CheckedChanged += new System.EventHandler(this.theHideMonths_CheckedChanged);
            // 
            // theIsClosed
            // 
            this.theIsClosed.Location = new System.Drawing.Point(165, 89);
            this.theIsClosed.Name = "theIsClosed";
            this.theIsClosed.Properties.AutoComplete = false;
            this.theIsClosed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theIsClosed.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.theIsClosed.Size = new System.Drawing.Size(231, 20);
            this.theIsClosed.TabIndex = 8;
            this.theIsClosed.SelectedIndexChanged += new System.EventHandler(this.theIsClosed_SelectedIndexChanged);
            // 
            // theAccStreamType
            // 
            this.theAccStreamType.Location = new System.Drawing.Point(165, 51);
            this.theAccStreamType.Name = "theAccStreamType";
            this.theAccStreamType.Properties.AutoComplete = false;
            this.theAccStreamType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theAccStreamType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.theAccStreamType.Size = new System.Drawing.Size(231, 20);
            this.theAccStreamType.TabIndex = 7;
            this.theAccStreamType.SelectedIndexChanged += new System.EventHandler(this.theAccStreamType_SelectedIndexChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(14, 124);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(183, 13);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Основная организация:";
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(14, 83);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(183, 26);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "Завершенность комплекта отчетности:";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(14, 54);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(183, 13);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Тип комплекта отчетности:";
            // 
            // thePlusYear
            // 
            this.thePlusYear.Location = new System.Drawing.Point(165, 9);
            this.thePlusYear.Name = "thePlusYear";
            this.thePlusYear.Size = new System.Drawing.Size(32, 31);
            this.thePlusYear.TabIndex = 3;
            this.thePlusYear.Text = ">";
            this.thePlusYear.Click += new System.EventHandler(this.thePlusYear_Click);
            // 
            // theMinusYear
            // 
            this.theMinusYear.Location = new System.Drawing.Point(127, 9);
            this.theMinusYear.Name = "theMinusYear";
            this.theMinusYear.Size = new System.Drawing.Size(32, 31);
            this.theMinusYear.TabIndex = 2;
            this.theMinusYear.Text = "<";
            this.theMinusYear.Click += new System.EventHandler(this.theMinusYear_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 18);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(23, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Год:";
            // 
            // theYear
            // 
            this.theYear.Location = new System.Drawing.Point(43, 15);
            this.theYear.Name = "theYear";
            this.theYear.Properties.AutoComplete = false;
            this.theYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theYear.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.theYear.Size = new System.Drawing.Size(78, 20);
            this.theYear.TabIndex = 0;
            this.theYear.SelectedIndexChanged += new System.EventHandler(this.theYear_SelectedIndexChanged);
            // 
            // theList
            // 
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(8, 171);
            this.theList.MainView = this.theListView;
            this.theList.Name = "theList";
            this.theList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.theCellsMemoEdit});
            this.theList.Size = new System.Drawing.Size(1556, 569);
            this.theList.TabIndex = 4;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
            // 
            // theListView
            // 
            this.theListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.theListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theListView.ColumnPanelRowHeight = 30;
            this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theCAccType,
            this.theCName,
            this.theCInn,
            this.theCKpp,
            this.theCContora,
            this.theCCloseTime,
            this.theCM01,
            this.theCM02,
            this.theCM03,
            this.theCQ1,
            this.theCM04,
            this.theCM05,
            this.theCM06,
            this.theCQ2,
            this.theCM07,
            this.theCM08,
            this.theCM09,
            this.theCQ3,
            this.theCM10,
            this.theCM11,
            this.theCM12,
            this.theCQ4,
            this.theCOther,
            this.theCGlobalOther});
            this.theListView.GridControl = this.theList;
            this.theListView.Name = "theListView";
            this.theListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.theListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.theListView.OptionsBehavior.Editable = false;
            this.theListView.OptionsCustomization.AllowColumnMoving = false;
            this.theListView.OptionsCustomization.AllowFilter = false;
            this.theListView.OptionsCustomization.AllowGroup = false;
            this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theListView.OptionsDetail.EnableMasterViewMode = false;
            this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theListView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theListView.OptionsView.ColumnAutoWidth = false;
            this.theListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.theListView.OptionsView.RowAutoHeight = true;
            this.theListView.OptionsView.ShowGroupPanel = false;
            this.theListView.XShowOiStockPopups = DrasaVex.Client.Main.Common.Controls.OiGridStockPopup.Copy;
            this.theListView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.theListView_CustomDrawCell);
            this.theListView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.theListView_CustomColumnSort);
            this.theListView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.theListView_CustomRowFilter);
            // 
            // theCAccType
            // 
            this.theCAccType.AppearanceCell.Options.UseTextOptions = true;
            this.theCAccType.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCAccType.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCAccType.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCAccType.Caption = "Тип КО";
            this.theCAccType.ColumnEdit = this.theCellsMemoEdit;
            this.theCAccType.FieldName = "VAccType";
            this.theCAccType.Name = "theCAccType";
            this.theCAccType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.theCAccType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.theCAccType.Visible = true;
            this.theCAccType.VisibleIndex = 0;
            // 
            // theCellsMemoEdit
            // 
            this.theCellsMemoEdit.Name = "theCellsMemoEdit";
            // 
            // theCName
            // 
            this.theCName.AppearanceCell.Options.UseTextOptions = true;
            this.theCName.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCName.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCName.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCName.Caption = "Наименование/ФИО";
            this.theCName.ColumnEdit = this.theCellsMemoEdit;
            this.theCName.FieldName = "VName";
            this.theCName.Name = "theCName";
            this.theCName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.theCName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.theCName.Visible = true;
            this.theCName.VisibleIndex = 1;
            this.theCName.Width = 120;
            // 
            // theCInn
            // 
            this.theCInn.AppearanceCell.Options.UseTextOptions = true;
            this.theCInn.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCInn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCInn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCInn.Caption = "ИНН";
            this.theCInn.ColumnEdit = this.theCellsMemoEdit;
            this.theCInn.FieldName = "VInn";
            this.theCInn.Name = "theCInn";
            this.theCInn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.theCInn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.theCInn.Visible = true;
            this.theCInn.VisibleIndex = 2;
            this.theCInn.Width = 90;
            // 
            // theCKpp
            // 
            this.theCKpp.AppearanceCell.Options.UseTextOptions = true;
            this.theCKpp.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCKpp.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCKpp.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCKpp.Caption = "КПП";
            this.theCKpp.ColumnEdit = this.theCellsMemoEdit;
            this.theCKpp.FieldName = "VKpp";
            this.theCKpp.Name = "theCKpp";
            this.theCKpp.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.theCKpp.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.theCKpp.Visible = true;
            this.theCKpp.VisibleIndex = 3;
            // 
            // theCContora
            // 
            this.theCContora.AppearanceCell.Options.UseTextOptions = true;
            this.theCContora.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCContora.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCContora.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCContora.Caption = "К.орг.";
            this.theCContora.ColumnEdit = this.theCellsMemoEdit;
            this.theCContora.FieldName = "VContora";
            this.theCContora.Name = "theCContora";
            this.theCContora.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.theCContora.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.theCContora.Visible = true;
            this.theCContora.VisibleIndex = 4;
            // 
            // theCCloseTime
            // 
            this.theCCloseTime.AppearanceCell.Options.UseTextOptions = true;
            this.theCCloseTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCCloseTime.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCCloseTime.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCCloseTime.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCCloseTime.Caption = "Закрыт";
            this.theCCloseTime.ColumnEdit = this.theCellsMemoEdit;
            this.theCCloseTime.FieldName = "VCloseTime";
            this.theCCloseTime.Name = "theCCloseTime";
            this.theCCloseTime.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.theCCloseTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.theCCloseTime.Visible = true;
            this.theCCloseTime.VisibleIndex = 5;
            this.theCCloseTime.Width = 60;
            // 
            // theCM01
            // 
            this.theCM01.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCM01.AppearanceCell.Options.UseFont = true;
            this.theCM01.AppearanceCell.Options.UseTextOptions = true;
            this.theCM01.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCM01.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCM01.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCM01.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCM01.Caption = "Янв";
            this.theCM01.ColumnEdit = this.theCellsMemoEdit;
            this.theCM01.FieldName = "VM01";
            this.theCM01.Name = "theCM01";
            this.theCM01.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCM01.Visible = true;
            this.theCM01.VisibleIndex = 6;
            this.theCM01.Width = 60;
            // 
            // theCM02
            // 
            this.theCM02.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCM02.AppearanceCell.Options.UseFont = true;
            this.theCM02.AppearanceCell.Options.UseTextOptions = true;
            this.theCM02.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCM02.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCM02.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCM02.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCM02.Caption = "Фев";
            this.theCM02.ColumnEdit = this.theCellsMemoEdit;
            this.theCM02.FieldName = "VM02";
            this.theCM02.Name = "theCM02";
            this.theCM02.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCM02.Visible = true;
            this.theCM02.VisibleIndex = 7;
            this.theCM02.Width = 60;
            // 
            // theCM03
            // 
            this.theCM03.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCM03.AppearanceCell.Options.UseFont = true;
            this.theCM03.AppearanceCell.Options.UseTextOptions = true;
            this.theCM03.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCM03.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCM03.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCM03.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCM03.Caption = "Мар";
            this.theCM03.ColumnEdit = this.theCellsMemoEdit;
            this.theCM03.FieldName = "VM03";
            this.theCM03.Name = "theCM03";
            this.theCM03.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCM03.Visible = true;
            this.theCM03.VisibleIndex = 8;
            this.theCM03.Width = 60;
            // 
            // theCQ1
            // 
            this.theCQ1.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCQ1.AppearanceCell.Options.UseFont = true;
            this.theCQ1.AppearanceCell.Options.UseTextOptions = true;
            this.theCQ1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCQ1.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCQ1.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCQ1.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCQ1.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.theCQ1.AppearanceHeader.Options.UseFont = true;
            this.theCQ1.Caption = "1 кв";
            this.theCQ1.ColumnEdit = this.theCellsMemoEdit;
            this.theCQ1.FieldName = "VQ1";
            this.theCQ1.Name = "theCQ1";
            this.theCQ1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCQ1.Visible = true;
            this.theCQ1.VisibleIndex = 9;
            this.theCQ1.Width = 60;
            // 
            // theCM04
            // 
            this.theCM04.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCM04.AppearanceCell.Options.UseFont = true;
            this.theCM04.AppearanceCell.Options.UseTextOptions = true;
            this.theCM04.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCM04.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCM04.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCM04.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCM04.Caption = "Апр";
            this.theCM04.ColumnEdit = this.theCellsMemoEdit;
            this.theCM04.FieldName = "VM04";
            this.theCM04.Name = "theCM04";
            this.theCM04.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCM04.Visible = true;
            this.theCM04.VisibleIndex = 10;
            this.theCM04.Width = 60;
            // 
            // theCM05
            // 
            this.theCM05.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCM05.AppearanceCell.Options.UseFont = true;
            this.theCM05.AppearanceCell.Options.UseTextOptions = true;
            this.theCM05.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCM05.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCM05.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCM05.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCM05.Caption = "Май";
            this.theCM05.ColumnEdit = this.theCellsMemoEdit;
            this.theCM05.FieldName = "VM05";
            this.theCM05.Name = "theCM05";
            this.theCM05.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCM05.Visible = true;
            this.theCM05.VisibleIndex = 11;
            this.theCM05.Width = 60;
            // 
            // theCM06
            // 
            this.theCM06.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCM06.AppearanceCell.Options.UseFont = true;
            this.theCM06.AppearanceCell.Options.UseTextOptions = true;
            this.theCM06.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCM06.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCM06.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCM06.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCM06.Caption = "Июн";
            this.theCM06.ColumnEdit = this.theCellsMemoEdit;
            this.theCM06.FieldName = "VM06";
            this.theCM06.Name = "theCM06";
            this.theCM06.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCM06.Visible = true;
            this.theCM06.VisibleIndex = 12;
            this.theCM06.Width = 60;
            // 
            // theCQ2
            // 
            this.theCQ2.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCQ2.AppearanceCell.Options.UseFont = true;
            this.theCQ2.AppearanceCell.Options.UseTextOptions = true;
            this.theCQ2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCQ2.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCQ2.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCQ2.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCQ2.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.theCQ2.AppearanceHeader.Options.UseFont = true;
            this.theCQ2.Caption = "2 кв";
            this.theCQ2.ColumnEdit = this.theCellsMemoEdit;
            this.theCQ2.FieldName = "VQ2";
            this.theCQ2.Name = "theCQ2";
            this.theCQ2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCQ2.Visible = true;
            this.theCQ2.VisibleIndex = 13;
            this.theCQ2.Width = 60;
            // 
            // theCM07
            // 
            this.theCM07.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCM07.AppearanceCell.Options.UseFont = true;
            this.theCM07.AppearanceCell.Options.UseTextOptions = true;
            this.theCM07.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCM07.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCM07.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCM07.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCM07.Caption = "Июл";
            this.theCM07.ColumnEdit = this.theCellsMemoEdit;
            this.theCM07.FieldName = "VM07";
            this.theCM07.Name = "theCM07";
            this.theCM07.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCM07.Visible = true;
            this.theCM07.VisibleIndex = 14;
            this.theCM07.Width = 60;
            // 
            // theCM08
            // 
            this.theCM08.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCM08.AppearanceCell.Options.UseFont = true;
            this.theCM08.AppearanceCell.Options.UseTextOptions = true;
            this.theCM08.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCM08.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCM08.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCM08.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCM08.Caption = "Авг";
            this.theCM08.ColumnEdit = this.theCellsMemoEdit;
            this.theCM08.FieldName = "VM08";
            this.theCM08.Name = "theCM08";
            this.theCM08.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCM08.Visible = true;
            this.theCM08.VisibleIndex = 15;
            this.theCM08.Width = 60;
            // 
            // theCM09
            // 
            this.theCM09.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCM09.AppearanceCell.Options.UseFont = true;
            this.theCM09.AppearanceCell.Options.UseTextOptions = true;
            this.theCM09.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCM09.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCM09.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCM09.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCM09.Caption = "Сен";
            this.theCM09.ColumnEdit = this.theCellsMemoEdit;
            this.theCM09.FieldName = "VM09";
            this.theCM09.Name = "theCM09";
            this.theCM09.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCM09.Visible = true;
            this.theCM09.VisibleIndex = 16;
            this.theCM09.Width = 60;
            // 
            // theCQ3
            // 
            this.theCQ3.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCQ3.AppearanceCell.Options.UseFont = true;
            this.theCQ3.AppearanceCell.Options.UseTextOptions = true;
            this.theCQ3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCQ3.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCQ3.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCQ3.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCQ3.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.theCQ3.AppearanceHeader.Options.UseFont = true;
            this.theCQ3.Caption = "3 кв";
            this.theCQ3.ColumnEdit = this.theCellsMemoEdit;
            this.theCQ3.FieldName = "VQ3";
            this.theCQ3.Name = "theCQ3";
            this.theCQ3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCQ3.Visible = true;
            this.theCQ3.VisibleIndex = 17;
            this.theCQ3.Width = 60;
            // 
            // theCM10
            // 
            this.theCM10.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCM10.AppearanceCell.Options.UseFont = true;
            this.theCM10.AppearanceCell.Options.UseTextOptions = true;
            this.theCM10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCM10.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCM10.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCM10.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCM10.Caption = "Окт";
            this.theCM10.ColumnEdit = this.theCellsMemoEdit;
            this.theCM10.FieldName = "VM10";
            this.theCM10.Name = "theCM10";
            this.theCM10.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCM10.Visible = true;
            this.theCM10.VisibleIndex = 18;
            this.theCM10.Width = 60;
            // 
            // theCM11
            // 
            this.theCM11.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCM11.AppearanceCell.Options.UseFont = true;
            this.theCM11.AppearanceCell.Options.UseTextOptions = true;
            this.theCM11.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCM11.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCM11.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCM11.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCM11.Caption = "Ноя";
            this.theCM11.ColumnEdit = this.theCellsMemoEdit;
            this.theCM11.FieldName = "VM11";
            this.theCM11.Name = "theCM11";
            this.theCM11.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCM11.Visible = true;
            this.theCM11.VisibleIndex = 19;
            this.theCM11.Width = 60;
            // 
            // theCM12
            // 
            this.theCM12.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCM12.AppearanceCell.Options.UseFont = true;
            this.theCM12.AppearanceCell.Options.UseTextOptions = true;
            this.theCM12.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCM12.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCM12.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCM12.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCM12.Caption = "Дек";
            this.theCM12.ColumnEdit = this.theCellsMemoEdit;
            this.theCM12.FieldName = "VM12";
            this.theCM12.Name = "theCM12";
            this.theCM12.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCM12.Visible = true;
            this.theCM12.VisibleIndex = 20;
            this.theCM12.Width = 60;
            // 
            // theCQ4
            // 
            this.theCQ4.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCQ4.AppearanceCell.Options.UseFont = true;
            this.theCQ4.AppearanceCell.Options.UseTextOptions = true;
            this.theCQ4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCQ4.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCQ4.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCQ4.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCQ4.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.theCQ4.AppearanceHeader.Options.UseFont = true;
            this.theCQ4.Caption = "4 кв";
            this.theCQ4.ColumnEdit = this.theCellsMemoEdit;
            this.theCQ4.FieldName = "VQ4";
            this.theCQ4.Name = "theCQ4";
            this.theCQ4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCQ4.Visible = true;
            this.theCQ4.VisibleIndex = 21;
            this.theCQ4.Width = 60;
            // 
            // theCOther
            // 
            this.theCOther.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCOther.AppearanceCell.Options.UseFont = true;
            this.theCOther.AppearanceCell.Options.UseTextOptions = true;
            this.theCOther.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCOther.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCOther.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCOther.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCOther.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.theCOther.AppearanceHeader.Options.UseFont = true;
            this.theCOther.Caption = "Иное";
            this.theCOther.ColumnEdit = this.theCellsMemoEdit;
            this.theCOther.FieldName = "VOther";
            this.theCOther.Name = "theCOther";
            this.theCOther.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCOther.Visible = true;
            this.theCOther.VisibleIndex = 22;
            this.theCOther.Width = 60;
            // 
            // theCGlobalOther
            // 
            this.theCGlobalOther.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.theCGlobalOther.AppearanceCell.Options.UseFont = true;
            this.theCGlobalOther.AppearanceCell.Options.UseTextOptions = true;
            this.theCGlobalOther.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theCGlobalOther.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.theCGlobalOther.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCGlobalOther.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCGlobalOther.Caption = "Прочее";
            this.theCGlobalOther.ColumnEdit = this.theCellsMemoEdit;
            this.theCGlobalOther.FieldName = "VGlobalOther";
            this.theCGlobalOther.Name = "theCGlobalOther";
            this.theCGlobalOther.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.theCGlobalOther.Width = 60;
            // 
            // LicMapForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(1573, 805);
            this.Controls.Add(this.theList);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.theBottomPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(985, 570);
            this.Name = "LicMapForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Карта лицензий";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theMainOrg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfMainOrg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theLicQuart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theLicYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theHasntLic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theHasLic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theUseLicTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theHideMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsClosed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAccStreamType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCellsMemoEdit)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DrasaVex.Client.Main.Common.Controls.OiGridControl theList;
        private DrasaVex.Client.Main.Common.Controls.OiGridView theListView;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCName;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCInn;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCKpp;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCContora;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCM01;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCM02;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCM03;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCQ1;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCM04;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCM05;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCM06;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCQ2;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCM07;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCM08;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCM09;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCQ3;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCM10;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCM11;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCM12;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCQ4;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCOther;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCGlobalOther;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit theYear;
        private DevExpress.XtraEditors.SimpleButton thePlusYear;
        private DevExpress.XtraEditors.SimpleButton theMinusYear;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit theIsClosed;
        private DevExpress.XtraEditors.ComboBoxEdit theAccStreamType;
        private DevExpress.XtraEditors.CheckEdit theHideMonths;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit theUseLicTerm;
        private DevExpress.XtraEditors.CheckEdit theHasntLic;
        private DevExpress.XtraEditors.CheckEdit theHasLic;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit theLicQuart;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ComboBoxEdit theLicYear;
        private DevExpress.XtraEditors.SimpleButton theClearFilter;
        private DevExpress.XtraEditors.SearchLookUpEdit theMainOrg;
        private DrasaVex.Client.Main.Common.Controls.OiGridView theViewOfMainOrg;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theColOfMainOrg_Id;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theColOfMainOrg_Caption;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCAccType;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit theCellsMemoEdit;
        private DevExpress.XtraEditors.SimpleButton theOpenInBrowser;
        private DrasaVex.Client.Main.Common.Controls.OiGridColumn theCCloseTime;
        private DevExpress.XtraEditors.SimpleButton theOpenInExcel;
    }
}
