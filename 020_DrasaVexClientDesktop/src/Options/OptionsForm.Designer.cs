namespace DrasaVex.Client.Desktop.Options
{
    partial class OptionsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.tabKonturExtern = new DevExpress.XtraBars.Navigation.TabPane();
            this.tpView = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.rgViewBold = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.cheShowClosedBranch = new DevExpress.XtraEditors.CheckEdit();
            this.SkinsLookup = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.b2NSkinInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.chShow4Years = new DevExpress.XtraEditors.CheckEdit();
            this.chHideArch = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.rgDocView = new DevExpress.XtraEditors.RadioGroup();
            this.chWithoutMonthReport = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.rbDocSort = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.colorPickEdit1 = new DevExpress.XtraEditors.ColorPickEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.tpUpdate = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.lbDir = new DevExpress.XtraEditors.LabelControl();
            this.beDir = new DevExpress.XtraEditors.ButtonEdit();
            this.ceInternetUpd = new DevExpress.XtraEditors.CheckEdit();
            this.ceLocalNetUpd = new DevExpress.XtraEditors.CheckEdit();
            this.ceDoNotUpd = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tpPrint = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.tabPane1 = new DevExpress.XtraBars.Navigation.TabPane();
            this.tabNavigationPage1 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.cmdDefault = new DevExpress.XtraEditors.SimpleButton();
            this.thePrintInWorkingFrame = new DevExpress.XtraEditors.GroupControl();
            this.thePrintInWorking = new DevExpress.XtraEditors.RadioGroup();
            this.theTdpPrintingFrame = new DevExpress.XtraEditors.GroupControl();
            this.theTdpPrinting = new DevExpress.XtraEditors.RadioGroup();
            this.theOpenWebPage = new DevExpress.XtraEditors.SimpleButton();
            this.theURL = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tabNavigationPage2 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.theClearSwapFolderOption = new DevExpress.XtraEditors.RadioGroup();
            this.cmdSelectFolder = new DevExpress.XtraEditors.SimpleButton();
            this.theMaxCountPageInSwapFile = new DevExpress.XtraEditors.TextEdit();
            this.thePathSwapFolderRoot = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.tabNavigationPage3 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
            this.theAllowSwappingOption = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.tpPfr = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.thePfrEndFormsList = new DevExpress.XtraGrid.GridControl();
            this.thePfrEndFormsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.thePfrEFColCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thePfrEFColLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.tabNavigationPage4 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.chk_timer_ke = new DevExpress.XtraEditors.CheckEdit();
            this.cePossibleSendToWork = new DevExpress.XtraEditors.CheckEdit();
            this.tabNavigationPage5 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.beDefaultImportExcelPath = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.cbConstMessageRefId = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.tabKonturExtern)).BeginInit();
            this.tabKonturExtern.SuspendLayout();
            this.tpView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgViewBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cheShowClosedBranch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SkinsLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.b2NSkinInfoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chShow4Years.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chHideArch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgDocView.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chWithoutMonthReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbDocSort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEdit1.Properties)).BeginInit();
            this.tpUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceInternetUpd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLocalNetUpd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceDoNotUpd.Properties)).BeginInit();
            this.tpPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).BeginInit();
            this.tabPane1.SuspendLayout();
            this.tabNavigationPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thePrintInWorkingFrame)).BeginInit();
            this.thePrintInWorkingFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thePrintInWorking.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTdpPrintingFrame)).BeginInit();
            this.theTdpPrintingFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theTdpPrinting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theURL.Properties)).BeginInit();
            this.tabNavigationPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theClearSwapFolderOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMaxCountPageInSwapFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePathSwapFolderRoot.Properties)).BeginInit();
            this.tabNavigationPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
            this.groupControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAllowSwappingOption.Properties)).BeginInit();
            this.tpPfr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thePfrEndFormsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePfrEndFormsView)).BeginInit();
            this.tabNavigationPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk_timer_ke.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePossibleSendToWork.Properties)).BeginInit();
            this.tabNavigationPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beDefaultImportExcelPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbConstMessageRefId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabKonturExtern
            // 
            this.tabKonturExtern.Controls.Add(this.tpView);
            this.tabKonturExtern.Controls.Add(this.tpUpdate);
            this.tabKonturExtern.Controls.Add(this.tpPrint);
            this.tabKonturExtern.Controls.Add(this.tpPfr);
            this.tabKonturExtern.Controls.Add(this.tabNavigationPage4);
            this.tabKonturExtern.Controls.Add(this.tabNavigationPage5);
            this.tabKonturExtern.Location = new System.Drawing.Point(0, 0);
            this.tabKonturExtern.Name = "tabKonturExtern";
            this.tabKonturExtern.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tpView,
            this.tpUpdate,
            this.tpPrint,
            this.tpPfr,
            this.tabNavigationPage4,
            this.tabNavigationPage5});
            this.tabKonturExtern.RegularSize = new System.Drawing.Size(594, 441);
            this.tabKonturExtern.SelectedPage = this.tpView;
            this.tabKonturExtern.Size = new System.Drawing.Size(594, 441);
            this.tabKonturExtern.TabIndex = 0;
            this.tabKonturExtern.Text = "tabPane1";
            // 
            // tpView
            // 
            this.tpView.Caption = "Вид";
            this.tpView.Controls.Add(this.rgViewBold);
            this.tpView.Controls.Add(this.labelControl14);
            this.tpView.Controls.Add(this.cheShowClosedBranch);
            this.tpView.Controls.Add(this.SkinsLookup);
            this.tpView.Controls.Add(this.labelControl11);
            this.tpView.Controls.Add(this.chShow4Years);
            this.tpView.Controls.Add(this.chHideArch);
            this.tpView.Controls.Add(this.groupControl2);
            this.tpView.Controls.Add(this.chWithoutMonthReport);
            this.tpView.Controls.Add(this.labelControl2);
            this.tpView.Controls.Add(this.groupControl3);
            this.tpView.Controls.Add(this.labelControl1);
            this.tpView.Controls.Add(this.groupControl1);
            this.tpView.Name = "tpView";
            this.tpView.Size = new System.Drawing.Size(576, 396);
            // 
            // rgViewBold
            // 
            this.rgViewBold.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rgViewBold.Location = new System.Drawing.Point(0, 330);
            this.rgViewBold.Name = "rgViewBold";
            this.rgViewBold.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.rgViewBold.Properties.Appearance.Options.UseBackColor = true;
            this.rgViewBold.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Включить, выделяя цветом"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Включить, выделяя жирным"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Выключить")});
            this.rgViewBold.Size = new System.Drawing.Size(576, 35);
            this.rgViewBold.TabIndex = 8;
            this.rgViewBold.SelectedIndexChanged += new System.EventHandler(this.rgViewBold_SelectedIndexChanged);
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl14.Appearance.Options.UseBackColor = true;
            this.labelControl14.Appearance.Options.UseFont = true;
            this.labelControl14.Appearance.Options.UseTextOptions = true;
            this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl14.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl14.Location = new System.Drawing.Point(0, 303);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl14.Size = new System.Drawing.Size(577, 27);
            this.labelControl14.TabIndex = 55;
            this.labelControl14.Text = "Выделение ожидаемых для подготовки форм документов";
            // 
            // cheShowClosedBranch
            // 
            this.cheShowClosedBranch.Location = new System.Drawing.Point(3, 83);
            this.cheShowClosedBranch.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cheShowClosedBranch.Name = "cheShowClosedBranch";
            this.cheShowClosedBranch.Properties.Caption = "Показывать закрытые обособленные подразделения отдельно";
            this.cheShowClosedBranch.Size = new System.Drawing.Size(382, 19);
            this.cheShowClosedBranch.TabIndex = 54;
            this.cheShowClosedBranch.CheckedChanged += new System.EventHandler(this.cheShowClosedBranch_CheckedChanged);
            // 
            // SkinsLookup
            // 
            this.SkinsLookup.Location = new System.Drawing.Point(0, 277);
            this.SkinsLookup.Name = "SkinsLookup";
            this.SkinsLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SkinsLookup.Properties.DataSource = this.b2NSkinInfoBindingSource;
            this.SkinsLookup.Properties.DisplayMember = "Caption";
            this.SkinsLookup.Properties.NullText = "";
            this.SkinsLookup.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.SkinsLookup.Properties.ShowClearButton = false;
            this.SkinsLookup.Properties.ShowFooter = false;
            this.SkinsLookup.Properties.ValueMember = "Name";
            this.SkinsLookup.Properties.View = this.gridView1;
            this.SkinsLookup.Size = new System.Drawing.Size(211, 20);
            this.SkinsLookup.TabIndex = 53;
            this.SkinsLookup.EditValueChanged += new System.EventHandler(this.SkinsLookup_EditValueChanged);
            // 
            // b2NSkinInfoBindingSource
            // 
            this.b2NSkinInfoBindingSource.DataSource = typeof(OptionsForm.B2NSkinInfo);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn1
            // 
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.FieldName = "Icon";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            this.gridColumn2.Width = 50;
            // 
            // gridColumn3
            // 
            this.gridColumn3.FieldName = "Caption";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            this.gridColumn3.Width = 350;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl11.Appearance.Options.UseBackColor = true;
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Appearance.Options.UseTextOptions = true;
            this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl11.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl11.Location = new System.Drawing.Point(0, 244);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl11.Size = new System.Drawing.Size(575, 27);
            this.labelControl11.TabIndex = 7;
            this.labelControl11.Text = "Тема оформления программы";
            // 
            // chShow4Years
            // 
            this.chShow4Years.Location = new System.Drawing.Point(279, 31);
            this.chShow4Years.Name = "chShow4Years";
            this.chShow4Years.Properties.Caption = "Показывать только последние 4 года";
            this.chShow4Years.Size = new System.Drawing.Size(244, 19);
            this.chShow4Years.TabIndex = 2;
            this.chShow4Years.CheckedChanged += new System.EventHandler(this.chShow4Years_CheckedChanged);
            // 
            // chHideArch
            // 
            this.chHideArch.Location = new System.Drawing.Point(3, 57);
            this.chHideArch.Name = "chHideArch";
            this.chHideArch.Properties.Caption = "Скрывать помеченное признаком \"Архивный\"";
            this.chHideArch.Size = new System.Drawing.Size(293, 19);
            this.chHideArch.TabIndex = 1;
            this.chHideArch.CheckedChanged += new System.EventHandler(this.chHideArch_CheckedChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl2.AppearanceCaption.Options.UseFont = true;
            this.groupControl2.Controls.Add(this.rgDocView);
            this.groupControl2.Location = new System.Drawing.Point(0, 146);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(575, 36);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = "Документы";
            // 
            // rgDocView
            // 
            this.rgDocView.Dock = System.Windows.Forms.DockStyle.Top;
            this.rgDocView.Location = new System.Drawing.Point(2, 2);
            this.rgDocView.Name = "rgDocView";
            this.rgDocView.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.rgDocView.Properties.Appearance.Options.UseBackColor = true;
            this.rgDocView.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Показывать все возможные документы"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Показывать только созданные документы")});
            this.rgDocView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rgDocView.Size = new System.Drawing.Size(571, 36);
            this.rgDocView.TabIndex = 2;
            this.rgDocView.SelectedIndexChanged += new System.EventHandler(this.rgDocView_SelectedIndexChanged);
            // 
            // chWithoutMonthReport
            // 
            this.chWithoutMonthReport.Location = new System.Drawing.Point(3, 31);
            this.chWithoutMonthReport.Name = "chWithoutMonthReport";
            this.chWithoutMonthReport.Properties.Caption = "Скрывать ежемесячную отчетность";
            this.chWithoutMonthReport.Size = new System.Drawing.Size(244, 19);
            this.chWithoutMonthReport.TabIndex = 0;
            this.chWithoutMonthReport.CheckedChanged += new System.EventHandler(this.chWithoutMonthReport_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.Options.UseBackColor = true;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl2.Location = new System.Drawing.Point(0, 113);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl2.Size = new System.Drawing.Size(575, 27);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "Вид отображения списка документов";
            // 
            // groupControl3
            // 
            this.groupControl3.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl3.AppearanceCaption.Options.UseFont = true;
            this.groupControl3.Controls.Add(this.rbDocSort);
            this.groupControl3.Location = new System.Drawing.Point(0, 181);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(575, 60);
            this.groupControl3.TabIndex = 3;
            this.groupControl3.Text = "Сортировка документов";
            // 
            // rbDocSort
            // 
            this.rbDocSort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbDocSort.Location = new System.Drawing.Point(2, 20);
            this.rbDocSort.Name = "rbDocSort";
            this.rbDocSort.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.rbDocSort.Properties.Appearance.Options.UseBackColor = true;
            this.rbDocSort.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "По алфавиту"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "По значимости")});
            this.rbDocSort.Size = new System.Drawing.Size(571, 38);
            this.rbDocSort.TabIndex = 7;
            this.rbDocSort.SelectedIndexChanged += new System.EventHandler(this.rbDocSort_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseBackColor = true;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl1.Size = new System.Drawing.Size(576, 27);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Вид отображения комплектов, периодов и обособленных подразделений";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.colorPickEdit1);
            this.groupControl1.Controls.Add(this.labelControl15);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupControl1.Location = new System.Drawing.Point(0, 365);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(576, 31);
            this.groupControl1.TabIndex = 56;
            this.groupControl1.Text = "groupControl1";
            // 
            // colorPickEdit1
            // 
            this.colorPickEdit1.EditValue = System.Drawing.Color.Empty;
            this.colorPickEdit1.Location = new System.Drawing.Point(111, 5);
            this.colorPickEdit1.Name = "colorPickEdit1";
            this.colorPickEdit1.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEdit1.Size = new System.Drawing.Size(223, 20);
            this.colorPickEdit1.TabIndex = 2;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(6, 8);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(86, 13);
            this.labelControl15.TabIndex = 1;
            this.labelControl15.Text = "Цвет выделения";
            // 
            // tpUpdate
            // 
            this.tpUpdate.Caption = "Обновление";
            this.tpUpdate.Controls.Add(this.groupControl4);
            this.tpUpdate.Controls.Add(this.labelControl3);
            this.tpUpdate.Name = "tpUpdate";
            this.tpUpdate.Size = new System.Drawing.Size(575, 395);
            // 
            // groupControl4
            // 
            this.groupControl4.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl4.AppearanceCaption.Options.UseFont = true;
            this.groupControl4.Controls.Add(this.lbDir);
            this.groupControl4.Controls.Add(this.beDir);
            this.groupControl4.Controls.Add(this.ceInternetUpd);
            this.groupControl4.Controls.Add(this.ceLocalNetUpd);
            this.groupControl4.Controls.Add(this.ceDoNotUpd);
            this.groupControl4.Location = new System.Drawing.Point(0, 34);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.ShowCaption = false;
            this.groupControl4.Size = new System.Drawing.Size(575, 125);
            this.groupControl4.TabIndex = 3;
            this.groupControl4.Text = "Тип обновления программы";
            // 
            // lbDir
            // 
            this.lbDir.Enabled = false;
            this.lbDir.Location = new System.Drawing.Point(21, 60);
            this.lbDir.Name = "lbDir";
            this.lbDir.Size = new System.Drawing.Size(206, 13);
            this.lbDir.TabIndex = 9;
            this.lbDir.Text = "Папка с обновлениями в локальной сети";
            // 
            // beDir
            // 
            this.beDir.Enabled = false;
            this.beDir.Location = new System.Drawing.Point(233, 57);
            this.beDir.Name = "beDir";
            this.beDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beDir.Size = new System.Drawing.Size(337, 20);
            this.beDir.TabIndex = 8;
            this.beDir.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnDir_ButtonClick);
            // 
            // ceInternetUpd
            // 
            this.ceInternetUpd.Location = new System.Drawing.Point(5, 96);
            this.ceInternetUpd.Name = "ceInternetUpd";
            this.ceInternetUpd.Properties.Caption = "Применять web-обновление с сайта программы \"Баланс-2Н\"";
            this.ceInternetUpd.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceInternetUpd.Properties.RadioGroupIndex = 0;
            this.ceInternetUpd.Size = new System.Drawing.Size(402, 19);
            this.ceInternetUpd.TabIndex = 2;
            this.ceInternetUpd.TabStop = false;
            this.ceInternetUpd.CheckedChanged += new System.EventHandler(this.ceInternetUpd_CheckedChanged);
            // 
            // ceLocalNetUpd
            // 
            this.ceLocalNetUpd.Location = new System.Drawing.Point(5, 35);
            this.ceLocalNetUpd.Name = "ceLocalNetUpd";
            this.ceLocalNetUpd.Properties.Caption = "Применять обновление по локальной сети";
            this.ceLocalNetUpd.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceLocalNetUpd.Properties.RadioGroupIndex = 0;
            this.ceLocalNetUpd.Size = new System.Drawing.Size(308, 19);
            this.ceLocalNetUpd.TabIndex = 1;
            this.ceLocalNetUpd.TabStop = false;
            this.ceLocalNetUpd.CheckedChanged += new System.EventHandler(this.ceLocalNetUpd_CheckedChanged);
            // 
            // ceDoNotUpd
            // 
            this.ceDoNotUpd.Location = new System.Drawing.Point(5, 5);
            this.ceDoNotUpd.Name = "ceDoNotUpd";
            this.ceDoNotUpd.Properties.Caption = "Не проверять наличие обновлений";
            this.ceDoNotUpd.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceDoNotUpd.Properties.RadioGroupIndex = 0;
            this.ceDoNotUpd.Size = new System.Drawing.Size(308, 19);
            this.ceDoNotUpd.TabIndex = 0;
            this.ceDoNotUpd.TabStop = false;
            this.ceDoNotUpd.CheckedChanged += new System.EventHandler(this.ceDoNotUpd_CheckedChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.Options.UseBackColor = true;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl3.Location = new System.Drawing.Point(0, 0);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl3.Size = new System.Drawing.Size(575, 27);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "Тип обновления программы";
            // 
            // tpPrint
            // 
            this.tpPrint.Caption = "Печать";
            this.tpPrint.Controls.Add(this.tabPane1);
            this.tpPrint.Controls.Add(this.labelControl10);
            this.tpPrint.Name = "tpPrint";
            this.tpPrint.Size = new System.Drawing.Size(575, 395);
            // 
            // tabPane1
            // 
            this.tabPane1.Controls.Add(this.tabNavigationPage1);
            this.tabPane1.Controls.Add(this.tabNavigationPage2);
            this.tabPane1.Controls.Add(this.tabNavigationPage3);
            this.tabPane1.Location = new System.Drawing.Point(0, 34);
            this.tabPane1.Name = "tabPane1";
            this.tabPane1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tabNavigationPage1,
            this.tabNavigationPage2,
            this.tabNavigationPage3});
            this.tabPane1.RegularSize = new System.Drawing.Size(575, 295);
            this.tabPane1.SelectedPage = this.tabNavigationPage1;
            this.tabPane1.Size = new System.Drawing.Size(575, 295);
            this.tabPane1.TabIndex = 4;
            this.tabPane1.Text = "tabPane1";
            // 
            // tabNavigationPage1
            // 
            this.tabNavigationPage1.BackgroundPadding = new System.Windows.Forms.Padding(5);
            this.tabNavigationPage1.Caption = "Основные настройки";
            this.tabNavigationPage1.Controls.Add(this.cmdDefault);
            this.tabNavigationPage1.Controls.Add(this.thePrintInWorkingFrame);
            this.tabNavigationPage1.Controls.Add(this.theTdpPrintingFrame);
            this.tabNavigationPage1.Name = "tabNavigationPage1";
            this.tabNavigationPage1.Size = new System.Drawing.Size(563, 256);
            // 
            // cmdDefault
            // 
            this.cmdDefault.Location = new System.Drawing.Point(360, 229);
            this.cmdDefault.Name = "cmdDefault";
            this.cmdDefault.Size = new System.Drawing.Size(193, 25);
            this.cmdDefault.TabIndex = 5;
            this.cmdDefault.Text = "Настройки печати по умолчанию";
            this.cmdDefault.Click += new System.EventHandler(this.cmdDefault_Click);
            // 
            // thePrintInWorkingFrame
            // 
            this.thePrintInWorkingFrame.Controls.Add(this.thePrintInWorking);
            this.thePrintInWorkingFrame.Location = new System.Drawing.Point(3, 120);
            this.thePrintInWorkingFrame.Name = "thePrintInWorkingFrame";
            this.thePrintInWorkingFrame.Size = new System.Drawing.Size(550, 103);
            this.thePrintInWorkingFrame.TabIndex = 1;
            this.thePrintInWorkingFrame.Text = " При печати документов в состоянии \"В работе\" ";
            // 
            // thePrintInWorking
            // 
            this.thePrintInWorking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thePrintInWorking.Location = new System.Drawing.Point(2, 20);
            this.thePrintInWorking.Name = "thePrintInWorking";
            this.thePrintInWorking.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.thePrintInWorking.Properties.Appearance.Options.UseBackColor = true;
            this.thePrintInWorking.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Разрешать печать без дополнительных вопросов"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Выдавать предупреждение о том, что не все необходимые данные могут быть напечатаны"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Предлагать ввести недостающие сведения")});
            this.thePrintInWorking.Size = new System.Drawing.Size(546, 81);
            this.thePrintInWorking.TabIndex = 0;
            // 
            // theTdpPrintingFrame
            // 
            this.theTdpPrintingFrame.Controls.Add(this.theTdpPrinting);
            this.theTdpPrintingFrame.Controls.Add(this.theOpenWebPage);
            this.theTdpPrintingFrame.Controls.Add(this.theURL);
            this.theTdpPrintingFrame.Controls.Add(this.labelControl6);
            this.theTdpPrintingFrame.Controls.Add(this.labelControl5);
            this.theTdpPrintingFrame.Location = new System.Drawing.Point(3, 4);
            this.theTdpPrintingFrame.Name = "theTdpPrintingFrame";
            this.theTdpPrintingFrame.Size = new System.Drawing.Size(550, 103);
            this.theTdpPrintingFrame.TabIndex = 0;
            this.theTdpPrintingFrame.Text = " Печать машиноориентированных вариантов бланков со штрихкодом PDF417 (для сканирования) ";
            // 
            // theTdpPrinting
            // 
            this.theTdpPrinting.Location = new System.Drawing.Point(6, 25);
            this.theTdpPrinting.Name = "theTdpPrinting";
            this.theTdpPrinting.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.theTdpPrinting.Properties.Appearance.Options.UseBackColor = true;
            this.theTdpPrinting.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Не использовать этот вариант печатных бланков"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Всегда использовать этот вариант, если имеются соответствующие печатные бланки"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Задавать вопрос при печати")});
            this.theTdpPrinting.Size = new System.Drawing.Size(224, 70);
            this.theTdpPrinting.TabIndex = 0;
            // 
            // theOpenWebPage
            // 
            this.theOpenWebPage.Image = ((System.Drawing.Image)(resources.GetObject("theOpenWebPage.Image")));
            this.theOpenWebPage.Location = new System.Drawing.Point(465, 56);
            this.theOpenWebPage.Name = "theOpenWebPage";
            this.theOpenWebPage.Size = new System.Drawing.Size(38, 38);
            this.theOpenWebPage.TabIndex = 4;
            this.theOpenWebPage.ToolTip = "Перети на сайт для установки...";
            this.theOpenWebPage.Click += new System.EventHandler(this.theOpenWebPage_Click);
            // 
            // theURL
            // 
            this.theURL.EditValue = "https://www.vendor-site.example/download/?tab=1#print";
            this.theURL.Location = new System.Drawing.Point(90, 73);
            this.theURL.Name = "theURL";
            this.theURL.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.theURL.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.theURL.Properties.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.theURL.Properties.Appearance.Options.UseBackColor = true;
            this.theURL.Properties.Appearance.Options.UseFont = true;
            this.theURL.Properties.Appearance.Options.UseForeColor = true;
            this.theURL.Properties.Appearance.Options.UseTextOptions = true;
            this.theURL.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theURL.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theURL.Size = new System.Drawing.Size(344, 18);
            this.theURL.TabIndex = 3;
            this.theURL.TabStop = false;
            this.theURL.ToolTip = "Двойным кликом можно перейти по ссылке...";
            this.theURL.DoubleClick += new System.EventHandler(this.textEdit1_DoubleClick);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.Location = new System.Drawing.Point(5, 52);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(514, 13);
            this.labelControl6.TabIndex = 2;
            this.labelControl6.Text = "Данный модуль и шаблоны к нему можно установить с:";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(6, 31);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(514, 13);
            this.labelControl5.TabIndex = 1;
            this.labelControl5.Text = "Модуль печати PDF417 не установлен.";
            // 
            // tabNavigationPage2
            // 
            this.tabNavigationPage2.BackgroundPadding = new System.Windows.Forms.Padding(5);
            this.tabNavigationPage2.Caption = "Настройка папки";
            this.tabNavigationPage2.Controls.Add(this.groupControl5);
            this.tabNavigationPage2.Controls.Add(this.cmdSelectFolder);
            this.tabNavigationPage2.Controls.Add(this.theMaxCountPageInSwapFile);
            this.tabNavigationPage2.Controls.Add(this.thePathSwapFolderRoot);
            this.tabNavigationPage2.Controls.Add(this.labelControl4);
            this.tabNavigationPage2.Controls.Add(this.labelControl7);
            this.tabNavigationPage2.Controls.Add(this.labelControl8);
            this.tabNavigationPage2.Name = "tabNavigationPage2";
            this.tabNavigationPage2.Size = new System.Drawing.Size(563, 256);
            // 
            // groupControl5
            // 
            this.groupControl5.Controls.Add(this.theClearSwapFolderOption);
            this.groupControl5.Location = new System.Drawing.Point(3, 86);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(550, 103);
            this.groupControl5.TabIndex = 6;
            this.groupControl5.Text = "Когда очищать данную папку от временных файлов";
            // 
            // theClearSwapFolderOption
            // 
            this.theClearSwapFolderOption.Location = new System.Drawing.Point(6, 25);
            this.theClearSwapFolderOption.Name = "theClearSwapFolderOption";
            this.theClearSwapFolderOption.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.theClearSwapFolderOption.Properties.Appearance.Options.UseBackColor = true;
            this.theClearSwapFolderOption.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Не очищать"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Перед каждым формированием печатных форм документов"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "После завершения работы с временными файлами")});
            this.theClearSwapFolderOption.Size = new System.Drawing.Size(534, 70);
            this.theClearSwapFolderOption.TabIndex = 0;
            // 
            // cmdSelectFolder
            // 
            this.cmdSelectFolder.Image = ((System.Drawing.Image)(resources.GetObject("cmdSelectFolder.Image")));
            this.cmdSelectFolder.Location = new System.Drawing.Point(514, 49);
            this.cmdSelectFolder.Name = "cmdSelectFolder";
            this.cmdSelectFolder.Size = new System.Drawing.Size(39, 29);
            toolTipItem1.Text = "Выбор...";
            superToolTip1.Items.Add(toolTipItem1);
            this.cmdSelectFolder.SuperTip = superToolTip1;
            this.cmdSelectFolder.TabIndex = 5;
            this.cmdSelectFolder.Click += new System.EventHandler(this.cmdSelectFolder_Click);
            // 
            // theMaxCountPageInSwapFile
            // 
            this.theMaxCountPageInSwapFile.Location = new System.Drawing.Point(381, 195);
            this.theMaxCountPageInSwapFile.Name = "theMaxCountPageInSwapFile";
            this.theMaxCountPageInSwapFile.Size = new System.Drawing.Size(45, 20);
            this.theMaxCountPageInSwapFile.TabIndex = 4;
            // 
            // thePathSwapFolderRoot
            // 
            this.thePathSwapFolderRoot.Location = new System.Drawing.Point(3, 57);
            this.thePathSwapFolderRoot.Name = "thePathSwapFolderRoot";
            this.thePathSwapFolderRoot.Size = new System.Drawing.Size(505, 20);
            this.thePathSwapFolderRoot.TabIndex = 3;
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(3, 195);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(372, 26);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "Максимальное количество страниц в одном временном файле (1-3000). Комфортные значения порядка 100-200 страниц.";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(3, 39);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(299, 13);
            this.labelControl7.TabIndex = 1;
            this.labelControl7.Text = "Папка для временных файлов печатных форм документов";
            // 
            // labelControl8
            // 
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl8.Location = new System.Drawing.Point(3, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(545, 26);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "При формировании печатных форм групп документов или некоторых больших документов, может потребоваться создавать временные файлы на диске.";
            // 
            // tabNavigationPage3
            // 
            this.tabNavigationPage3.BackgroundPadding = new System.Windows.Forms.Padding(5);
            this.tabNavigationPage3.Caption = "Разрешения создания файлов";
            this.tabNavigationPage3.Controls.Add(this.groupControl6);
            this.tabNavigationPage3.Controls.Add(this.labelControl9);
            this.tabNavigationPage3.Name = "tabNavigationPage3";
            this.tabNavigationPage3.Size = new System.Drawing.Size(563, 256);
            // 
            // groupControl6
            // 
            this.groupControl6.Controls.Add(this.theAllowSwappingOption);
            this.groupControl6.Location = new System.Drawing.Point(4, 39);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.Size = new System.Drawing.Size(550, 103);
            this.groupControl6.TabIndex = 2;
            this.groupControl6.Text = "Разрешить создание временных файлов?";
            // 
            // theAllowSwappingOption
            // 
            this.theAllowSwappingOption.Location = new System.Drawing.Point(5, 25);
            this.theAllowSwappingOption.Name = "theAllowSwappingOption";
            this.theAllowSwappingOption.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.theAllowSwappingOption.Properties.Appearance.Options.UseBackColor = true;
            this.theAllowSwappingOption.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Не разрешать (не будет столь больших документов)."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Разрешать только для тех документов, которые могут оказаться очень большими."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Разрешать для всех документов.")});
            this.theAllowSwappingOption.Size = new System.Drawing.Size(537, 70);
            this.theAllowSwappingOption.TabIndex = 0;
            // 
            // labelControl9
            // 
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl9.Location = new System.Drawing.Point(4, 3);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(544, 26);
            this.labelControl9.TabIndex = 1;
            this.labelControl9.Text = "При формировании печатных форм некоторых очень больших документов может не хватать оперативной памяти. В таких случаях программа может создавать временные файлы на диске.";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl10.Appearance.Options.UseBackColor = true;
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Appearance.Options.UseTextOptions = true;
            this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl10.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl10.Location = new System.Drawing.Point(0, 0);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl10.Size = new System.Drawing.Size(575, 27);
            this.labelControl10.TabIndex = 5;
            this.labelControl10.Text = "Настройки печати";
            // 
            // tpPfr
            // 
            this.tpPfr.Caption = "РСВ, НДФЛ и ПФР";
            this.tpPfr.Controls.Add(this.thePfrEndFormsList);
            this.tpPfr.Controls.Add(this.labelControl12);
            this.tpPfr.Name = "tpPfr";
            this.tpPfr.Size = new System.Drawing.Size(575, 365);
            // 
            // thePfrEndFormsList
            // 
            this.thePfrEndFormsList.Location = new System.Drawing.Point(6, 34);
            this.thePfrEndFormsList.MainView = this.thePfrEndFormsView;
            this.thePfrEndFormsList.Name = "thePfrEndFormsList";
            this.thePfrEndFormsList.Size = new System.Drawing.Size(563, 315);
            this.thePfrEndFormsList.TabIndex = 3;
            this.thePfrEndFormsList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.thePfrEndFormsView});
            // 
            // thePfrEndFormsView
            // 
            this.thePfrEndFormsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.thePfrEFColCaption,
            this.thePfrEFColLimit});
            this.thePfrEndFormsView.GridControl = this.thePfrEndFormsList;
            this.thePfrEndFormsView.Name = "thePfrEndFormsView";
            this.thePfrEndFormsView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.thePfrEndFormsView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.thePfrEndFormsView.OptionsBehavior.Editable = false;
            this.thePfrEndFormsView.OptionsCustomization.AllowColumnMoving = false;
            this.thePfrEndFormsView.OptionsCustomization.AllowFilter = false;
            this.thePfrEndFormsView.OptionsCustomization.AllowGroup = false;
            this.thePfrEndFormsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.thePfrEndFormsView.OptionsCustomization.AllowSort = false;
            this.thePfrEndFormsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.thePfrEndFormsView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.thePfrEndFormsView.OptionsView.ShowDetailButtons = false;
            this.thePfrEndFormsView.OptionsView.ShowGroupPanel = false;
            this.thePfrEndFormsView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.thePfrEndFormsView_RowStyle);
            this.thePfrEndFormsView.DoubleClick += new System.EventHandler(this.thePfrEndFormsView_DoubleClick);
            // 
            // thePfrEFColCaption
            // 
            this.thePfrEFColCaption.AppearanceHeader.Options.UseTextOptions = true;
            this.thePfrEFColCaption.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.thePfrEFColCaption.Caption = "Отчетная форма";
            this.thePfrEFColCaption.FieldName = "Caption";
            this.thePfrEFColCaption.Name = "thePfrEFColCaption";
            this.thePfrEFColCaption.Visible = true;
            this.thePfrEFColCaption.VisibleIndex = 0;
            this.thePfrEFColCaption.Width = 100;
            // 
            // thePfrEFColLimit
            // 
            this.thePfrEFColLimit.AppearanceCell.Options.UseTextOptions = true;
            this.thePfrEFColLimit.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.thePfrEFColLimit.AppearanceHeader.Options.UseTextOptions = true;
            this.thePfrEFColLimit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.thePfrEFColLimit.Caption = "Кол-во";
            this.thePfrEFColLimit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.thePfrEFColLimit.FieldName = "PerSheafLimit";
            this.thePfrEFColLimit.Name = "thePfrEFColLimit";
            this.thePfrEFColLimit.Visible = true;
            this.thePfrEFColLimit.VisibleIndex = 1;
            this.thePfrEFColLimit.Width = 30;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl12.Appearance.Options.UseBackColor = true;
            this.labelControl12.Appearance.Options.UseFont = true;
            this.labelControl12.Appearance.Options.UseTextOptions = true;
            this.labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl12.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl12.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl12.Location = new System.Drawing.Point(0, 0);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl12.Size = new System.Drawing.Size(575, 27);
            this.labelControl12.TabIndex = 2;
            this.labelControl12.Text = "Количество сведений, выгружаемых в одну пачку";
            // 
            // tabNavigationPage4
            // 
            this.tabNavigationPage4.Caption = "Контур-Экстерн";
            this.tabNavigationPage4.Controls.Add(this.chk_timer_ke);
            this.tabNavigationPage4.Controls.Add(this.cePossibleSendToWork);
            this.tabNavigationPage4.Name = "tabNavigationPage4";
            this.tabNavigationPage4.Size = new System.Drawing.Size(576, 396);
            // 
            // chk_timer_ke
            // 
            this.chk_timer_ke.Location = new System.Drawing.Point(18, 67);
            this.chk_timer_ke.Name = "chk_timer_ke";
            this.chk_timer_ke.Properties.Caption = "Автоматически проверять статус документов, отправленных через Контур.Экстерн";
            this.chk_timer_ke.Size = new System.Drawing.Size(506, 19);
            this.chk_timer_ke.TabIndex = 2;
            // 
            // cePossibleSendToWork
            // 
            this.cePossibleSendToWork.Location = new System.Drawing.Point(18, 22);
            this.cePossibleSendToWork.Name = "cePossibleSendToWork";
            this.cePossibleSendToWork.Properties.Appearance.Options.UseTextOptions = true;
            this.cePossibleSendToWork.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cePossibleSendToWork.Properties.Caption = "Разрешить перевод документа в состояние \"В работе\" после того, как он был принят в ФНС (или другой контролирующий орган) через Контур.Экстерн ";
            this.cePossibleSendToWork.Size = new System.Drawing.Size(528, 30);
            this.cePossibleSendToWork.TabIndex = 0;
            // 
            // tabNavigationPage5
            // 
            this.tabNavigationPage5.Caption = "Экспорт";
            this.tabNavigationPage5.Controls.Add(this.beDefaultImportExcelPath);
            this.tabNavigationPage5.Controls.Add(this.labelControl16);
            this.tabNavigationPage5.Controls.Add(this.cbConstMessageRefId);
            this.tabNavigationPage5.Controls.Add(this.labelControl13);
            this.tabNavigationPage5.Controls.Add(this.spinEdit1);
            this.tabNavigationPage5.Name = "tabNavigationPage5";
            this.tabNavigationPage5.Size = new System.Drawing.Size(577, 394);
            // 
            // beDefaultImportExcelPath
            // 
            this.beDefaultImportExcelPath.Location = new System.Drawing.Point(13, 140);
            this.beDefaultImportExcelPath.Name = "beDefaultImportExcelPath";
            this.beDefaultImportExcelPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beDefaultImportExcelPath.Properties.ReadOnly = true;
            this.beDefaultImportExcelPath.Size = new System.Drawing.Size(549, 20);
            this.beDefaultImportExcelPath.TabIndex = 4;
            this.beDefaultImportExcelPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beDefaultExcelPath_ButtonClick);
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(13, 121);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(346, 13);
            this.labelControl16.TabIndex = 3;
            this.labelControl16.Text = "Папка для экспорта сведений в стандартизированные Excel-файлы";
            // 
            // cbConstMessageRefId
            // 
            this.cbConstMessageRefId.Location = new System.Drawing.Point(3, 66);
            this.cbConstMessageRefId.Name = "cbConstMessageRefId";
            this.cbConstMessageRefId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.cbConstMessageRefId.Properties.Appearance.Options.UseFont = true;
            this.cbConstMessageRefId.Properties.Appearance.Options.UseTextOptions = true;
            this.cbConstMessageRefId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cbConstMessageRefId.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cbConstMessageRefId.Properties.Caption = "(СКРЫТО) При получении в результате экспорта нескольких XML-файлов проставить всем одинаковое значение MessageRefId (в противном случае в каждом файле будет разное значение)";
            this.cbConstMessageRefId.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.cbConstMessageRefId.Size = new System.Drawing.Size(559, 28);
            this.cbConstMessageRefId.TabIndex = 2;
            this.cbConstMessageRefId.Visible = false;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(14, 29);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(419, 13);
            this.labelControl13.TabIndex = 1;
            this.labelControl13.Text = "Формировать файлы Отчета по стандарту ОЭСР (Big Data) размером не более, Mb";
            // 
            // spinEdit1
            // 
            this.spinEdit1.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinEdit1.Location = new System.Drawing.Point(462, 26);
            this.spinEdit1.Name = "spinEdit1";
            this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit1.Properties.IsFloatValue = false;
            this.spinEdit1.Properties.Mask.EditMask = "N00";
            this.spinEdit1.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinEdit1.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinEdit1.Size = new System.Drawing.Size(100, 20);
            this.spinEdit1.TabIndex = 0;
            this.spinEdit1.EditValueChanged += new System.EventHandler(this.spinEdit1_EditValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnCancel.Location = new System.Drawing.Point(471, 458);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Отмена";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnOk.Location = new System.Drawing.Point(352, 458);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 25);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "ОК";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(593, 495);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabKonturExtern);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки";
            ((System.ComponentModel.ISupportInitialize)(this.tabKonturExtern)).EndInit();
            this.tabKonturExtern.ResumeLayout(false);
            this.tpView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgViewBold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cheShowClosedBranch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SkinsLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.b2NSkinInfoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chShow4Years.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chHideArch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgDocView.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chWithoutMonthReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbDocSort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEdit1.Properties)).EndInit();
            this.tpUpdate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.groupControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceInternetUpd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLocalNetUpd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceDoNotUpd.Properties)).EndInit();
            this.tpPrint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
            this.tabPane1.ResumeLayout(false);
            this.tabNavigationPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thePrintInWorkingFrame)).EndInit();
            this.thePrintInWorkingFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thePrintInWorking.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTdpPrintingFrame)).EndInit();
            this.theTdpPrintingFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theTdpPrinting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theURL.Properties)).EndInit();
            this.tabNavigationPage2.ResumeLayout(false);
            this.tabNavigationPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theClearSwapFolderOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMaxCountPageInSwapFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePathSwapFolderRoot.Properties)).EndInit();
            this.tabNavigationPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
            this.groupControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theAllowSwappingOption.Properties)).EndInit();
            this.tpPfr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thePfrEndFormsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePfrEndFormsView)).EndInit();
            this.tabNavigationPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chk_timer_ke.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePossibleSendToWork.Properties)).EndInit();
            this.tabNavigationPage5.ResumeLayout(false);
            this.tabNavigationPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beDefaultImportExcelPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbConstMessageRefId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.Navigation.TabPane tabKonturExtern;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tpView;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tpUpdate;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tpPrint;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit chWithoutMonthReport;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit chShow4Years;
        private DevExpress.XtraEditors.CheckEdit chHideArch;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.CheckEdit ceInternetUpd;
        private DevExpress.XtraEditors.CheckEdit ceLocalNetUpd;
        private DevExpress.XtraEditors.CheckEdit ceDoNotUpd;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl lbDir;
        private DevExpress.XtraEditors.ButtonEdit beDir;
        private System.Windows.Forms.FolderBrowserDialog fbd;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraBars.Navigation.TabPane tabPane1;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage1;
        private DevExpress.XtraEditors.GroupControl thePrintInWorkingFrame;
        private DevExpress.XtraEditors.RadioGroup thePrintInWorking;
        private DevExpress.XtraEditors.GroupControl theTdpPrintingFrame;
        private DevExpress.XtraEditors.RadioGroup theTdpPrinting;
        private DevExpress.XtraEditors.SimpleButton theOpenWebPage;
        private DevExpress.XtraEditors.TextEdit theURL;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage2;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.XtraEditors.RadioGroup theClearSwapFolderOption;
        private DevExpress.XtraEditors.SimpleButton cmdSelectFolder;
        private DevExpress.XtraEditors.TextEdit theMaxCountPageInSwapFile;
        private DevExpress.XtraEditors.TextEdit thePathSwapFolderRoot;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage3;
        private DevExpress.XtraEditors.GroupControl groupControl6;
        private DevExpress.XtraEditors.RadioGroup theAllowSwappingOption;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.RadioGroup rbDocSort;
        private DevExpress.XtraEditors.RadioGroup rgDocView;
        private DevExpress.XtraEditors.SimpleButton cmdDefault;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private System.Windows.Forms.BindingSource b2NSkinInfoBindingSource;
        private DevExpress.XtraEditors.SearchLookUpEdit SkinsLookup;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tpPfr;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraGrid.GridControl thePfrEndFormsList;
        private DevExpress.XtraGrid.Views.Grid.GridView thePfrEndFormsView;
        private DevExpress.XtraGrid.Columns.GridColumn thePfrEFColCaption;
        private DevExpress.XtraGrid.Columns.GridColumn thePfrEFColLimit;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage4;
        private DevExpress.XtraEditors.CheckEdit cePossibleSendToWork;
        private DevExpress.XtraEditors.CheckEdit cheShowClosedBranch;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage5;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
        private DevExpress.XtraEditors.RadioGroup rgViewBold;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.ColorPickEdit colorPickEdit1;
        private DevExpress.XtraEditors.CheckEdit cbConstMessageRefId;
        private DevExpress.XtraEditors.ButtonEdit beDefaultImportExcelPath;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.CheckEdit chk_timer_ke;
    }
}
