namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
    partial class ReestrBox
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; grids and other controls are released
            // through the base Control disposal of the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Must run for both the disposing and the finalizer path.
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReestrBox));
            this.theRecalc = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.theList = new DrasaVex.Client.Main.Common.Controls.OiGridControl();
            this.theListView = new DrasaVex.Client.Main.Common.Controls.OiGridView();
            this.gridColumn1 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn14 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn2 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn3 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn4 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn5 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn18 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn6 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn7 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn8 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn16 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn9 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn10 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn11 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn12 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn13 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn29 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn23 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn22 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn21 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn20 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn19 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn16 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn1 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn2 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn3 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn4 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn5 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn6 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn7 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn8 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn9 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn10 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn11 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn12 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn13 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn14 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theTabs = new DevExpress.XtraTab.XtraTabControl();
            this.theTabSheets = new DevExpress.XtraTab.XtraTabPage();
            this.theTabSummary = new DevExpress.XtraTab.XtraTabPage();
            this.theSummFrame = new DevExpress.XtraEditors.GroupControl();
            this.theDetailRate = new DevExpress.XtraEditors.CheckEdit();
            this.theDetailStatus = new DevExpress.XtraEditors.CheckEdit();
            this.theDetailCorr = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theSummList = new DrasaVex.Client.Main.Common.Controls.OiGridControl();
            this.theSummListView = new DrasaVex.Client.Main.Common.Controls.OiGridView();
            this.theColSumCorrType = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theColSumResidentship = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theColSumRate = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn17 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn15 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn24 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn25 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn26 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn27 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn28 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn49 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn48 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn47 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn46 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn45 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn30 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn31 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn32 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn33 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn34 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn35 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn36 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn37 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn38 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn39 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn40 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn41 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn42 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn43 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn44 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theTabOtherSummary = new DevExpress.XtraTab.XtraTabPage();
            this.theOtherSummary = new DrasaVex.Client.Main.Common.Controls.XWebBrowser();
            this.oiGridColumn50 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTabs)).BeginInit();
            this.theTabs.SuspendLayout();
            this.theTabSheets.SuspendLayout();
            this.theTabSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theSummFrame)).BeginInit();
            this.theSummFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailCorr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSummList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSummListView)).BeginInit();
            this.theTabOtherSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // theRecalc
            // 
            this.theRecalc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theRecalc.Appearance.Options.UseFont = true;
            this.theRecalc.Location = new System.Drawing.Point(35, 15);
            this.theRecalc.Name = "theRecalc";
            this.theRecalc.Size = new System.Drawing.Size(126, 36);
            this.theRecalc.TabIndex = 0;
            this.theRecalc.Text = "Сформировать";
            this.theRecalc.Click += new System.EventHandler(this.theRecalc_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl3.Location = new System.Drawing.Point(187, 2);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(926, 61);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = resources.GetString("labelControl3.Text");
            // 
            // theList
            // 
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(0, 0);
            this.theList.MainView = this.theListView;
            this.theList.Name = "theList";
            this.theList.Size = new System.Drawing.Size(1136, 569);
            this.theList.TabIndex = 9;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
            // 
            // theListView
            // 
            this.theListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.theListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theListView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.theListView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theListView.Appearance.HorzLine.Options.UseBackColor = true;
            this.theListView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theListView.Appearance.VertLine.Options.UseBackColor = true;
            this.theListView.AppearancePrint.FooterPanel.FontSizeDelta = -2;
            this.theListView.AppearancePrint.FooterPanel.Options.UseFont = true;
            this.theListView.AppearancePrint.HeaderPanel.FontSizeDelta = -2;
            this.theListView.AppearancePrint.HeaderPanel.Options.UseFont = true;
            this.theListView.AppearancePrint.HeaderPanel.Options.UseTextOptions = true;
            this.theListView.AppearancePrint.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.theListView.AppearancePrint.Row.FontSizeDelta = -2;
            this.theListView.AppearancePrint.Row.Options.UseFont = true;
            this.theListView.AppearancePrint.Row.Options.UseTextOptions = true;
            this.theListView.AppearancePrint.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn14,
            this.oiGridColumn50,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.oiGridColumn18,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.oiGridColumn16,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13,
            this.oiGridColumn29,
            this.oiGridColumn23,
            this.oiGridColumn22,
            this.oiGridColumn21,
            this.oiGridColumn20,
            this.oiGridColumn19,
            this.gridColumn16,
            this.oiGridColumn1,
            this.oiGridColumn2,
            this.oiGridColumn3,
            this.oiGridColumn4,
            this.oiGridColumn5,
            this.oiGridColumn6,
            this.oiGridColumn7,
            this.oiGridColumn8,
            this.oiGridColumn9,
            this.oiGridColumn10,
            this.oiGridColumn11,
            this.oiGridColumn12,
            this.oiGridColumn13,
            this.oiGridColumn14});
            this.theListView.GridControl = this.theList;
            this.theListView.Name = "theListView";
            this.theListView.OptionsBehavior.Editable = false;
            this.theListView.OptionsBehavior.ReadOnly = true;
            this.theListView.OptionsCustomization.AllowFilter = false;
            this.theListView.OptionsCustomization.AllowGroup = false;
            this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theListView.OptionsCustomization.AllowSort = false;
            this.theListView.OptionsFind.AlwaysVisible = true;
            this.theListView.OptionsFind.FindNullPrompt = "Введите фрагмент ФИО, ИНН и т.п. для поиска...";
            this.theListView.OptionsMenu.EnableColumnMenu = false;
            this.theListView.OptionsMenu.EnableFooterMenu = false;
            this.theListView.OptionsMenu.EnableGroupPanelMenu = false;
            this.theListView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.theListView.OptionsPrint.AllowMultilineHeaders = true;
            this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theListView.OptionsView.ColumnAutoWidth = false;
            this.theListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.theListView.OptionsView.ShowFooter = true;
            this.theListView.OptionsView.ShowGroupPanel = false;
            this.theListView.XShowOiStockPopups = DrasaVex.Client.Main.Common.Controls.OiGridStockPopup.AddToEnd;
            this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
            this.theListView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.theListView_PopupMenuShowing);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "№ справки";
            this.gridColumn1.FieldName = "SheetNum";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "SheetNum", "Итого:")});
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn14
            // 
            this.gridColumn14.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn14.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn14.Caption = "Номер корр.";
            this.gridColumn14.FieldName = "CorrNum";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 1;
            this.gridColumn14.Width = 48;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Фамилия";
            this.gridColumn2.FieldName = "Surname";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 3;
            this.gridColumn2.Width = 105;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Имя";
            this.gridColumn3.FieldName = "Name";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 4;
            this.gridColumn3.Width = 98;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Отчество";
            this.gridColumn4.FieldName = "Patronymic";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 5;
            this.gridColumn4.Width = 105;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "ИНН";
            this.gridColumn5.FieldName = "Inn";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 6;
            this.gridColumn5.Width = 102;
            // 
            // oiGridColumn18
            // 
            this.oiGridColumn18.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn18.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn18.Caption = "Дата рождения";
            this.oiGridColumn18.FieldName = "BirthDate";
            this.oiGridColumn18.Name = "oiGridColumn18";
            this.oiGridColumn18.Visible = true;
            this.oiGridColumn18.VisibleIndex = 7;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Паспортные данные";
            this.gridColumn6.FieldName = "Passport";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 8;
            this.gridColumn6.Width = 110;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Статус";
            this.gridColumn7.FieldName = "Residentship";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 9;
            this.gridColumn7.Width = 115;
            // 
            // gridColumn8
            // 
            this.gridColumn8.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn8.Caption = "Ставка налога";
            this.gridColumn8.FieldName = "Rate";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 10;
            this.gridColumn8.Width = 61;
            // 
            // oiGridColumn16
            // 
            this.oiGridColumn16.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn16.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn16.Caption = "КБК";
            this.oiGridColumn16.FieldName = "Kbk";
            this.oiGridColumn16.Name = "oiGridColumn16";
            this.oiGridColumn16.Visible = true;
            this.oiGridColumn16.VisibleIndex = 11;
            this.oiGridColumn16.Width = 155;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Общая сумма дохода";
            this.gridColumn9.DisplayFormat.FormatString = "0.00";
            this.gridColumn9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn9.FieldName = "TotalIncome";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalIncome", "{0:0.00}")});
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 12;
            this.gridColumn9.Width = 85;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "Общая сумма вычетов";
            this.gridColumn10.DisplayFormat.FormatString = "0.00";
            this.gridColumn10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn10.FieldName = "TotalDeducts";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalDeducts", "{0:0.00}")});
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 13;
            this.gridColumn10.Width = 85;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Налоговая база";
            this.gridColumn11.DisplayFormat.FormatString = "0.00";
            this.gridColumn11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn11.FieldName = "TaxingIncome";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TaxingIncome", "{0:0.00}")});
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 14;
            this.gridColumn11.Width = 85;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "Сумма налога исчисленная";
            this.gridColumn12.DisplayFormat.FormatString = "0";
            this.gridColumn12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn12.FieldName = "CalculTax";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CalculTax", "{0:0}")});
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 15;
            this.gridColumn12.Width = 85;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "Сумма налога удержанная";
            this.gridColumn13.DisplayFormat.FormatString = "0";
            this.gridColumn13.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn13.FieldName = "TakenTax";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TakenTax", "{0:0}")});
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 16;
            this.gridColumn13.Width = 85;
            // 
            // oiGridColumn29
            // 
            this.oiGridColumn29.Caption = "Сумма налога перечисленная";
            this.oiGridColumn29.DisplayFormat.FormatString = "0";
            this.oiGridColumn29.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn29.FieldName = "TransferredTax";
            this.oiGridColumn29.Name = "oiGridColumn29";
            this.oiGridColumn29.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TransferredTax", "{0:0}")});
            this.oiGridColumn29.Visible = true;
            this.oiGridColumn29.VisibleIndex = 17;
            this.oiGridColumn29.Width = 85;
            // 
            // oiGridColumn23
            // 
            this.oiGridColumn23.Caption = "Сумма налога на прибыль к зачету";
            this.oiGridColumn23.DisplayFormat.FormatString = "0";
            this.oiGridColumn23.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn23.FieldName = "ProfitTaxCredit";
            this.oiGridColumn23.Name = "oiGridColumn23";
            this.oiGridColumn23.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ProfitTaxCredit", "{0:0}")});
            this.oiGridColumn23.Visible = true;
            this.oiGridColumn23.VisibleIndex = 18;
            this.oiGridColumn23.Width = 85;
            // 
            // oiGridColumn22
            // 
            this.oiGridColumn22.Caption = "Сумма излишне удержанного налога";
            this.oiGridColumn22.DisplayFormat.FormatString = "0";
            this.oiGridColumn22.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn22.FieldName = "OvertakenTax";
            this.oiGridColumn22.Name = "oiGridColumn22";
            this.oiGridColumn22.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "OvertakenTax", "{0:0}")});
            this.oiGridColumn22.Visible = true;
            this.oiGridColumn22.VisibleIndex = 19;
            this.oiGridColumn22.Width = 85;
            // 
            // oiGridColumn21
            // 
            this.oiGridColumn21.Caption = "Сумма неудержанного налога";
            this.oiGridColumn21.DisplayFormat.FormatString = "0";
            this.oiGridColumn21.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn21.FieldName = "NonTakenTax";
            this.oiGridColumn21.Name = "oiGridColumn21";
            this.oiGridColumn21.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NonTakenTax", "{0:0}")});
            this.oiGridColumn21.Visible = true;
            this.oiGridColumn21.VisibleIndex = 20;
            this.oiGridColumn21.Width = 85;
            // 
            // oiGridColumn20
            // 
            this.oiGridColumn20.Caption = "Сумма дохода, с которой не удержан налог";
            this.oiGridColumn20.DisplayFormat.FormatString = "0.00";
            this.oiGridColumn20.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn20.FieldName = "NonTakenIncome";
            this.oiGridColumn20.Name = "oiGridColumn20";
            this.oiGridColumn20.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NonTakenIncome", "{0:0.00}")});
            this.oiGridColumn20.Visible = true;
            this.oiGridColumn20.VisibleIndex = 21;
            this.oiGridColumn20.Width = 85;
            // 
            // oiGridColumn19
            // 
            this.oiGridColumn19.Caption = "Фиксированные авансовые платежи";
            this.oiGridColumn19.DisplayFormat.FormatString = "0";
            this.oiGridColumn19.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn19.FieldName = "AdvancePayment";
            this.oiGridColumn19.Name = "oiGridColumn19";
            this.oiGridColumn19.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "AdvancePayment", "{0:0}")});
            this.oiGridColumn19.Visible = true;
            this.oiGridColumn19.VisibleIndex = 22;
            this.oiGridColumn19.Width = 85;
            // 
            // gridColumn16
            // 
            this.gridColumn16.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn16.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn16.Caption = "Привязка к справочнику";
            this.gridColumn16.FieldName = "IsPDLinkedStr";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 23;
            // 
            // oiGridColumn1
            // 
            this.oiGridColumn1.Caption = "Коды доходов";
            this.oiGridColumn1.FieldName = "IncomeCodesStr";
            this.oiGridColumn1.Name = "oiGridColumn1";
            this.oiGridColumn1.Visible = true;
            this.oiGridColumn1.VisibleIndex = 24;
            this.oiGridColumn1.Width = 110;
            // 
            // oiGridColumn2
            // 
            this.oiGridColumn2.Caption = "Коды вычетов";
            this.oiGridColumn2.FieldName = "DeductCodesStr";
            this.oiGridColumn2.Name = "oiGridColumn2";
            this.oiGridColumn2.Visible = true;
            this.oiGridColumn2.VisibleIndex = 25;
            this.oiGridColumn2.Width = 90;
            // 
            // oiGridColumn3
            // 
            this.oiGridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn3.Caption = "1";
            this.oiGridColumn3.FieldName = "IsMonth01Str";
            this.oiGridColumn3.Name = "oiGridColumn3";
            this.oiGridColumn3.Visible = true;
            this.oiGridColumn3.VisibleIndex = 26;
            this.oiGridColumn3.Width = 24;
            // 
            // oiGridColumn4
            // 
            this.oiGridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn4.Caption = "2";
            this.oiGridColumn4.FieldName = "IsMonth02Str";
            this.oiGridColumn4.Name = "oiGridColumn4";
            this.oiGridColumn4.Visible = true;
            this.oiGridColumn4.VisibleIndex = 27;
            this.oiGridColumn4.Width = 24;
            // 
            // oiGridColumn5
            // 
            this.oiGridColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn5.Caption = "3";
            this.oiGridColumn5.FieldName = "IsMonth03Str";
            this.oiGridColumn5.Name = "oiGridColumn5";
            this.oiGridColumn5.Visible = true;
            this.oiGridColumn5.VisibleIndex = 28;
            this.oiGridColumn5.Width = 24;
            // 
            // oiGridColumn6
            // 
            this.oiGridColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn6.Caption = "4";
            this.oiGridColumn6.FieldName = "IsMonth04Str";
            this.oiGridColumn6.Name = "oiGridColumn6";
            this.oiGridColumn6.Visible = true;
            this.oiGridColumn6.VisibleIndex = 29;
            this.oiGridColumn6.Width = 24;
            // 
            // oiGridColumn7
            // 
            this.oiGridColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn7.Caption = "5";
            this.oiGridColumn7.FieldName = "IsMonth05Str";
            this.oiGridColumn7.Name = "oiGridColumn7";
            this.oiGridColumn7.Visible = true;
            this.oiGridColumn7.VisibleIndex = 30;
            this.oiGridColumn7.Width = 24;
            // 
            // oiGridColumn8
            // 
            this.oiGridColumn8.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn8.Caption = "6";
            this.oiGridColumn8.FieldName = "IsMonth06Str";
            this.oiGridColumn8.Name = "oiGridColumn8";
            this.oiGridColumn8.Visible = true;
            this.oiGridColumn8.VisibleIndex = 31;
            this.oiGridColumn8.Width = 24;
            // 
            // oiGridColumn9
            // 
            this.oiGridColumn9.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn9.Caption = "7";
            this.oiGridColumn9.FieldName = "IsMonth07Str";
            this.oiGridColumn9.Name = "oiGridColumn9";
            this.oiGridColumn9.Visible = true;
            this.oiGridColumn9.VisibleIndex = 32;
            this.oiGridColumn9.Width = 24;
            // 
            // oiGridColumn10
            // 
            this.oiGridColumn10.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn10.Caption = "8";
            this.oiGridColumn10.FieldName = "IsMonth08Str";
            this.oiGridColumn10.Name = "oiGridColumn10";
            this.oiGridColumn10.Visible = true;
            this.oiGridColumn10.VisibleIndex = 33;
            this.oiGridColumn10.Width = 24;
            // 
            // oiGridColumn11
            // 
            this.oiGridColumn11.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn11.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn11.Caption = "9";
            this.oiGridColumn11.FieldName = "IsMonth09Str";
            this.oiGridColumn11.Name = "oiGridColumn11";
            this.oiGridColumn11.Visible = true;
            this.oiGridColumn11.VisibleIndex = 34;
            this.oiGridColumn11.Width = 24;
            // 
            // oiGridColumn12
            // 
            this.oiGridColumn12.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn12.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn12.Caption = "10";
            this.oiGridColumn12.FieldName = "IsMonth10Str";
            this.oiGridColumn12.Name = "oiGridColumn12";
            this.oiGridColumn12.Visible = true;
            this.oiGridColumn12.VisibleIndex = 35;
            this.oiGridColumn12.Width = 24;
            // 
            // oiGridColumn13
            // 
            this.oiGridColumn13.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn13.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn13.Caption = "11";
            this.oiGridColumn13.FieldName = "IsMonth11Str";
            this.oiGridColumn13.Name = "oiGridColumn13";
            this.oiGridColumn13.Visible = true;
            this.oiGridColumn13.VisibleIndex = 36;
            this.oiGridColumn13.Width = 24;
            // 
            // oiGridColumn14
            // 
            this.oiGridColumn14.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn14.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn14.Caption = "12";
            this.oiGridColumn14.FieldName = "IsMonth12Str";
            this.oiGridColumn14.Name = "oiGridColumn14";
            this.oiGridColumn14.Visible = true;
            this.oiGridColumn14.VisibleIndex = 37;
            this.oiGridColumn14.Width = 24;
            // 
            // theTabs
            // 
            this.theTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theTabs.Location = new System.Drawing.Point(0, 69);
            this.theTabs.Name = "theTabs";
            this.theTabs.SelectedTabPage = this.theTabSheets;
            this.theTabs.Size = new System.Drawing.Size(1142, 597);
            this.theTabs.TabIndex = 10;
            this.theTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.theTabSheets,
            this.theTabSummary,
            this.theTabOtherSummary});
            // 
            // theTabSheets
            // 
            this.theTabSheets.Controls.Add(this.theList);
            this.theTabSheets.Name = "theTabSheets";
            this.theTabSheets.Size = new System.Drawing.Size(1136, 569);
            this.theTabSheets.Text = "Список сведений + ставок";
            // 
            // theTabSummary
            // 
            this.theTabSummary.Controls.Add(this.theSummFrame);
            this.theTabSummary.Controls.Add(this.theSummList);
            this.theTabSummary.Name = "theTabSummary";
            this.theTabSummary.Size = new System.Drawing.Size(1136, 569);
            this.theTabSummary.Text = "Итоговая таблица";
            // 
            // theSummFrame
            // 
            this.theSummFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theSummFrame.Controls.Add(this.theDetailRate);
            this.theSummFrame.Controls.Add(this.theDetailStatus);
            this.theSummFrame.Controls.Add(this.theDetailCorr);
            this.theSummFrame.Controls.Add(this.labelControl1);
            this.theSummFrame.Location = new System.Drawing.Point(0, 0);
            this.theSummFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theSummFrame.Name = "theSummFrame";
            this.theSummFrame.ShowCaption = false;
            this.theSummFrame.Size = new System.Drawing.Size(1136, 46);
            this.theSummFrame.TabIndex = 11;
            // 
            // theDetailRate
            // 
            this.theDetailRate.Location = new System.Drawing.Point(386, 14);
            this.theDetailRate.Name = "theDetailRate";
            this.theDetailRate.Properties.Caption = "Ставке/КБК";
            this.theDetailRate.Size = new System.Drawing.Size(121, 19);
            this.theDetailRate.TabIndex = 4;
            this.theDetailRate.CheckedChanged += new System.EventHandler(this.theDetailByRate_CheckedChanged);
            // 
            // theDetailStatus
            // 
            this.theDetailStatus.Location = new System.Drawing.Point(289, 14);
            this.theDetailStatus.Name = "theDetailStatus";
            this.theDetailStatus.Properties.Caption = "Статусу";
            this.theDetailStatus.Size = new System.Drawing.Size(91, 19);
            this.theDetailStatus.TabIndex = 3;
            this.theDetailStatus.CheckedChanged += new System.EventHandler(this.theDetailByStatus_CheckedChanged);
            // 
            // theDetailCorr
            // 
            this.theDetailCorr.Location = new System.Drawing.Point(143, 14);
            this.theDetailCorr.Name = "theDetailCorr";
            this.theDetailCorr.Properties.Caption = "Типу корректировки";
            this.theDetailCorr.Size = new System.Drawing.Size(140, 19);
            this.theDetailCorr.TabIndex = 1;
            this.theDetailCorr.CheckedChanged += new System.EventHandler(this.theDetailByCorr_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(104, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Детализировать по:";
            // 
            // theSummList
            // 
            this.theSummList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theSummList.Location = new System.Drawing.Point(0, 46);
            this.theSummList.MainView = this.theSummListView;
            this.theSummList.Margin = new System.Windows.Forms.Padding(0);
            this.theSummList.Name = "theSummList";
            this.theSummList.Size = new System.Drawing.Size(1136, 523);
            this.theSummList.TabIndex = 10;
            this.theSummList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theSummListView});
            // 
            // theSummListView
            // 
            this.theSummListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.theSummListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theSummListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theSummListView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.theSummListView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theSummListView.Appearance.HorzLine.Options.UseBackColor = true;
            this.theSummListView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theSummListView.Appearance.VertLine.Options.UseBackColor = true;
            this.theSummListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColSumCorrType,
            this.theColSumResidentship,
            this.theColSumRate,
            this.oiGridColumn17,
            this.oiGridColumn15,
            this.oiGridColumn24,
            this.oiGridColumn25,
            this.oiGridColumn26,
            this.oiGridColumn27,
            this.oiGridColumn28,
            this.oiGridColumn49,
            this.oiGridColumn48,
            this.oiGridColumn47,
            this.oiGridColumn46,
            this.oiGridColumn45,
            this.oiGridColumn30,
            this.oiGridColumn31,
            this.oiGridColumn32,
            this.oiGridColumn33,
            this.oiGridColumn34,
            this.oiGridColumn35,
            this.oiGridColumn36,
            this.oiGridColumn37,
            this.oiGridColumn38,
            this.oiGridColumn39,
            this.oiGridColumn40,
            this.oiGridColumn41,
            this.oiGridColumn42,
            this.oiGridColumn43,
            this.oiGridColumn44});
            this.theSummListView.GridControl = this.theSummList;
            this.theSummListView.Name = "theSummListView";
            this.theSummListView.OptionsBehavior.Editable = false;
            this.theSummListView.OptionsBehavior.ReadOnly = true;
            this.theSummListView.OptionsCustomization.AllowFilter = false;
            this.theSummListView.OptionsCustomization.AllowGroup = false;
            this.theSummListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theSummListView.OptionsCustomization.AllowSort = false;
            this.theSummListView.OptionsMenu.EnableColumnMenu = false;
            this.theSummListView.OptionsMenu.EnableFooterMenu = false;
            this.theSummListView.OptionsMenu.EnableGroupPanelMenu = false;
            this.theSummListView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.theSummListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theSummListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theSummListView.OptionsView.AllowCellMerge = true;
            this.theSummListView.OptionsView.ColumnAutoWidth = false;
            this.theSummListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.theSummListView.OptionsView.ShowFooter = true;
            this.theSummListView.OptionsView.ShowGroupPanel = false;
            this.theSummListView.XShowOiStockPopups = DrasaVex.Client.Main.Common.Controls.OiGridStockPopup.AddToEnd;
            this.theSummListView.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.theSummListView_CellMerge);
            // 
            // theColSumCorrType
            // 
            this.theColSumCorrType.AppearanceCell.Options.UseTextOptions = true;
            this.theColSumCorrType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColSumCorrType.Caption = "Тип";
            this.theColSumCorrType.FieldName = "CorrTypeStr";
            this.theColSumCorrType.Name = "theColSumCorrType";
            this.theColSumCorrType.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.theColSumCorrType.Visible = true;
            this.theColSumCorrType.VisibleIndex = 0;
            this.theColSumCorrType.Width = 48;
            // 
            // theColSumResidentship
            // 
            this.theColSumResidentship.Caption = "Статус";
            this.theColSumResidentship.FieldName = "ResidentshipStr";
            this.theColSumResidentship.Name = "theColSumResidentship";
            this.theColSumResidentship.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.theColSumResidentship.Visible = true;
            this.theColSumResidentship.VisibleIndex = 1;
            this.theColSumResidentship.Width = 115;
            // 
            // theColSumRate
            // 
            this.theColSumRate.AppearanceCell.Options.UseTextOptions = true;
            this.theColSumRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColSumRate.Caption = "Ставка налога, КБК";
            this.theColSumRate.FieldName = "RateStr";
            this.theColSumRate.Name = "theColSumRate";
            this.theColSumRate.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.theColSumRate.Visible = true;
            this.theColSumRate.VisibleIndex = 2;
            this.theColSumRate.Width = 170;
            // 
            // oiGridColumn17
            // 
            this.oiGridColumn17.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn17.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.oiGridColumn17.Caption = "Кол-во справок";
            this.oiGridColumn17.FieldName = "SubDocsCount";
            this.oiGridColumn17.Name = "oiGridColumn17";
            this.oiGridColumn17.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SubDocsCount", "0")});
            this.oiGridColumn17.Visible = true;
            this.oiGridColumn17.VisibleIndex = 3;
            this.oiGridColumn17.Width = 60;
            // 
            // oiGridColumn15
            // 
            this.oiGridColumn15.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn15.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.oiGridColumn15.Caption = "Кол-во ставок";
            this.oiGridColumn15.FieldName = "SheetsCount";
            this.oiGridColumn15.Name = "oiGridColumn15";
            this.oiGridColumn15.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SheetsCount", "0")});
            this.oiGridColumn15.Visible = true;
            this.oiGridColumn15.VisibleIndex = 4;
            this.oiGridColumn15.Width = 60;
            // 
            // oiGridColumn24
            // 
            this.oiGridColumn24.Caption = "Общая сумма дохода";
            this.oiGridColumn24.DisplayFormat.FormatString = "0.00";
            this.oiGridColumn24.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn24.FieldName = "TotalIncome";
            this.oiGridColumn24.Name = "oiGridColumn24";
            this.oiGridColumn24.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalIncome", "{0:0.00}")});
            this.oiGridColumn24.Visible = true;
            this.oiGridColumn24.VisibleIndex = 5;
            this.oiGridColumn24.Width = 85;
            // 
            // oiGridColumn25
            // 
            this.oiGridColumn25.Caption = "Общая сумма вычетов";
            this.oiGridColumn25.DisplayFormat.FormatString = "0.00";
            this.oiGridColumn25.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn25.FieldName = "TotalDeducts";
            this.oiGridColumn25.Name = "oiGridColumn25";
            this.oiGridColumn25.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalDeducts", "{0:0.00}")});
            this.oiGridColumn25.Visible = true;
            this.oiGridColumn25.VisibleIndex = 6;
            this.oiGridColumn25.Width = 85;
            // 
            // oiGridColumn26
            // 
            this.oiGridColumn26.Caption = "Налоговая база";
            this.oiGridColumn26.DisplayFormat.FormatString = "0.00";
            this.oiGridColumn26.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn26.FieldName = "TaxingIncome";
            this.oiGridColumn26.Name = "oiGridColumn26";
            this.oiGridColumn26.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TaxingIncome", "{0:0.00}")});
            this.oiGridColumn26.Visible = true;
            this.oiGridColumn26.VisibleIndex = 7;
            this.oiGridColumn26.Width = 85;
            // 
            // oiGridColumn27
            // 
            this.oiGridColumn27.Caption = "Сумма налога исчисленная";
            this.oiGridColumn27.DisplayFormat.FormatString = "0";
            this.oiGridColumn27.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn27.FieldName = "CalculTax";
            this.oiGridColumn27.Name = "oiGridColumn27";
            this.oiGridColumn27.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CalculTax", "{0:0}")});
            this.oiGridColumn27.Visible = true;
            this.oiGridColumn27.VisibleIndex = 8;
            this.oiGridColumn27.Width = 85;
            // 
            // oiGridColumn28
            // 
            this.oiGridColumn28.Caption = "Сумма налога удержанная";
            this.oiGridColumn28.DisplayFormat.FormatString = "0";
            this.oiGridColumn28.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn28.FieldName = "TakenTax";
            this.oiGridColumn28.Name = "oiGridColumn28";
            this.oiGridColumn28.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TakenTax", "{0:0}")});
            this.oiGridColumn28.Visible = true;
            this.oiGridColumn28.VisibleIndex = 9;
            this.oiGridColumn28.Width = 85;
            // 
            // oiGridColumn49
            // 
            this.oiGridColumn49.Caption = "Сумма налога перечисленная";
            this.oiGridColumn49.DisplayFormat.FormatString = "0";
            this.oiGridColumn49.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn49.FieldName = "TransferredTax";
            this.oiGridColumn49.Name = "oiGridColumn49";
            this.oiGridColumn49.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TransferredTax", "{0:0}")});
            this.oiGridColumn49.Visible = true;
            this.oiGridColumn49.VisibleIndex = 10;
            this.oiGridColumn49.Width = 85;
            // 
            // oiGridColumn48
            // 
            this.oiGridColumn48.Caption = "Сумма налога на прибыль к зачету";
            this.oiGridColumn48.DisplayFormat.FormatString = "0";
            this.oiGridColumn48.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn48.FieldName = "ProfitTaxCredit";
            this.oiGridColumn48.Name = "oiGridColumn48";
            this.oiGridColumn48.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ProfitTaxCredit", "{0:0}")});
            this.oiGridColumn48.Visible = true;
            this.oiGridColumn48.VisibleIndex = 11;
            this.oiGridColumn48.Width = 85;
            // 
            // oiGridColumn47
            // 
            this.oiGridColumn47.Caption = "Сумма излишне удержанного налога";
            this.oiGridColumn47.DisplayFormat.FormatString = "0";
            this.oiGridColumn47.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn47.FieldName = "OvertakenTax";
            this.oiGridColumn47.Name = "oiGridColumn47";
            this.oiGridColumn47.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "OvertakenTax", "{0:0}")});
            this.oiGridColumn47.Visible = true;
            this.oiGridColumn47.VisibleIndex = 12;
            this.oiGridColumn47.Width = 85;
            // 
            // oiGridColumn46
            // 
            this.oiGridColumn46.Caption = "Сумма неудержанного налога";
            this.oiGridColumn46.DisplayFormat.FormatString = "0";
            this.oiGridColumn46.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn46.FieldName = "NonTakenTax";
            this.oiGridColumn46.Name = "oiGridColumn46";
            this.oiGridColumn46.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NonTakenTax", "{0:0}")});
            this.oiGridColumn46.Visible = true;
            this.oiGridColumn46.VisibleIndex = 13;
            this.oiGridColumn46.Width = 85;
            // 
            // oiGridColumn45
            // 
            this.oiGridColumn45.Caption = "Сумма дохода, с которой не удержан налог";
            this.oiGridColumn45.DisplayFormat.FormatString = "0";
            this.oiGridColumn45.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn45.FieldName = "NonTakenIncome";
            this.oiGridColumn45.Name = "oiGridColumn45";
            this.oiGridColumn45.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NonTakenIncome", "{0:0.00}")});
            this.oiGridColumn45.Visible = true;
            this.oiGridColumn45.VisibleIndex = 14;
            this.oiGridColumn45.Width = 85;
            // 
            // oiGridColumn30
            // 
            this.oiGridColumn30.Caption = "Фиксированные авансовые платежи";
            this.oiGridColumn30.DisplayFormat.FormatString = "0";
            this.oiGridColumn30.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn30.FieldName = "AdvancePayment";
            this.oiGridColumn30.Name = "oiGridColumn30";
            this.oiGridColumn30.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "AdvancePayment", "{0:0}")});
            this.oiGridColumn30.Visible = true;
            this.oiGridColumn30.VisibleIndex = 15;
            this.oiGridColumn30.Width = 85;
            // 
            // oiGridColumn31
            // 
            this.oiGridColumn31.Caption = "Коды доходов";
            this.oiGridColumn31.FieldName = "IncomeCodesStr";
            this.oiGridColumn31.Name = "oiGridColumn31";
            this.oiGridColumn31.Visible = true;
            this.oiGridColumn31.VisibleIndex = 16;
            this.oiGridColumn31.Width = 110;
            // 
            // oiGridColumn32
            // 
            this.oiGridColumn32.Caption = "Коды вычетов";
            this.oiGridColumn32.FieldName = "DeductCodesStr";
            this.oiGridColumn32.Name = "oiGridColumn32";
            this.oiGridColumn32.Visible = true;
            this.oiGridColumn32.VisibleIndex = 17;
            this.oiGridColumn32.Width = 90;
            // 
            // oiGridColumn33
            // 
            this.oiGridColumn33.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn33.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn33.Caption = "1";
            this.oiGridColumn33.FieldName = "IsMonth01Str";
            this.oiGridColumn33.Name = "oiGridColumn33";
            this.oiGridColumn33.Visible = true;
            this.oiGridColumn33.VisibleIndex = 18;
            this.oiGridColumn33.Width = 24;
            // 
            // oiGridColumn34
            // 
            this.oiGridColumn34.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn34.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn34.Caption = "2";
            this.oiGridColumn34.FieldName = "IsMonth02Str";
            this.oiGridColumn34.Name = "oiGridColumn34";
            this.oiGridColumn34.Visible = true;
            this.oiGridColumn34.VisibleIndex = 19;
            this.oiGridColumn34.Width = 24;
            // 
            // oiGridColumn35
            // 
            this.oiGridColumn35.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn35.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn35.Caption = "3";
            this.oiGridColumn35.FieldName = "IsMonth03Str";
            this.oiGridColumn35.Name = "oiGridColumn35";
            this.oiGridColumn35.Visible = true;
            this.oiGridColumn35.VisibleIndex = 20;
            this.oiGridColumn35.Width = 24;
            // 
            // oiGridColumn36
            // 
            this.oiGridColumn36.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn36.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn36.Caption = "4";
            this.oiGridColumn36.FieldName = "IsMonth04Str";
            this.oiGridColumn36.Name = "oiGridColumn36";
            this.oiGridColumn36.Visible = true;
            this.oiGridColumn36.VisibleIndex = 21;
            this.oiGridColumn36.Width = 24;
            // 
            // oiGridColumn37
            // 
            this.oiGridColumn37.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn37.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn37.Caption = "5";
            this.oiGridColumn37.FieldName = "IsMonth05Str";
            this.oiGridColumn37.Name = "oiGridColumn37";
            this.oiGridColumn37.Visible = true;
            this.oiGridColumn37.VisibleIndex = 22;
            this.oiGridColumn37.Width = 24;
            // 
            // oiGridColumn38
            // 
            this.oiGridColumn38.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn38.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn38.Caption = "6";
            this.oiGridColumn38.FieldName = "IsMonth06Str";
            this.oiGridColumn38.Name = "oiGridColumn38";
            this.oiGridColumn38.Visible = true;
            this.oiGridColumn38.VisibleIndex = 23;
            this.oiGridColumn38.Width = 24;
            // 
            // oiGridColumn39
            // 
            this.oiGridColumn39.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn39.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn39.Caption = "7";
            this.oiGridColumn39.FieldName = "IsMonth07Str";
            this.oiGridColumn39.Name = "oiGridColumn39";
            this.oiGridColumn39.Visible = true;
            this.oiGridColumn39.VisibleIndex = 24;
            this.oiGridColumn39.Width = 24;
            // 
            // oiGridColumn40
            // 
            this.oiGridColumn40.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn40.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn40.Caption = "8";
            this.oiGridColumn40.FieldName = "IsMonth08Str";
            this.oiGridColumn40.Name = "oiGridColumn40";
            this.oiGridColumn40.Visible = true;
            this.oiGridColumn40.VisibleIndex = 25;
            this.oiGridColumn40.Width = 24;
            // 
            // oiGridColumn41
            // 
            this.oiGridColumn41.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn41.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn41.Caption = "9";
            this.oiGridColumn41.FieldName = "IsMonth09Str";
            this.oiGridColumn41.Name = "oiGridColumn41";
            this.oiGridColumn41.Visible = true;
            this.oiGridColumn41.VisibleIndex = 26;
            this.oiGridColumn41.Width = 24;
            // 
            // oiGridColumn42
            // 
            this.oiGridColumn42.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn42.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn42.Caption = "10";
            this.oiGridColumn42.FieldName = "IsMonth10Str";
            this.oiGridColumn42.Name = "oiGridColumn42";
            this.oiGridColumn42.Visible = true;
            this.oiGridColumn42.VisibleIndex = 27;
            this.oiGridColumn42.Width = 24;
            // 
            // oiGridColumn43
            // 
            this.oiGridColumn43.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn43.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn43.Caption = "11";
            this.oiGridColumn43.FieldName = "IsMonth11Str";
            this.oiGridColumn43.Name = "oiGridColumn43";
            this.oiGridColumn43.Visible = true;
            this.oiGridColumn43.VisibleIndex = 28;
            this.oiGridColumn43.Width = 24;
            // 
            // oiGridColumn44
            // 
            this.oiGridColumn44.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn44.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn44.Caption = "12";
            this.oiGridColumn44.FieldName = "IsMonth12Str";
            this.oiGridColumn44.Name = "oiGridColumn44";
            this.oiGridColumn44.Visible = true;
            this.oiGridColumn44.VisibleIndex = 29;
            this.oiGridColumn44.Width = 24;
            // 
            // theTabOtherSummary
            // 
            this.theTabOtherSummary.Controls.Add(this.theOtherSummary);
            this.theTabOtherSummary.Name = "theTabOtherSummary";
            this.theTabOtherSummary.PageVisible = false;
            this.theTabOtherSummary.Size = new System.Drawing.Size(1136, 569);
            this.theTabOtherSummary.Text = "Прочие итоговые данные";
            // 
            // theOtherSummary
            // 
            this.theOtherSummary.AllowNavigation = false;
            this.theOtherSummary.AllowWebBrowserDrop = false;
            this.theOtherSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOtherSummary.IsWebBrowserContextMenuEnabled = false;
            this.theOtherSummary.Location = new System.Drawing.Point(3, 3);
            this.theOtherSummary.MinimumSize = new System.Drawing.Size(20, 20);
            this.theOtherSummary.Name = "theOtherSummary";
            this.theOtherSummary.Size = new System.Drawing.Size(1130, 563);
            this.theOtherSummary.TabIndex = 1;
            this.theOtherSummary.WebBrowserShortcutsEnabled = false;
            // 
            // oiGridColumn50
            // 
            this.oiGridColumn50.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn50.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn50.Caption = "У";
            this.oiGridColumn50.FieldName = "IsAdjustedStr";
            this.oiGridColumn50.Name = "oiGridColumn50";
            this.oiGridColumn50.ToolTip = "Уточнено в более поздних документах";
            this.oiGridColumn50.Visible = true;
            this.oiGridColumn50.VisibleIndex = 2;
            this.oiGridColumn50.Width = 24;
            // 
            // ReestrBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theTabs);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.theRecalc);
            this.Name = "ReestrBox";
            this.Size = new System.Drawing.Size(1142, 666);
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTabs)).EndInit();
            this.theTabs.ResumeLayout(false);
            this.theTabSheets.ResumeLayout(false);
            this.theTabSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theSummFrame)).EndInit();
            this.theSummFrame.ResumeLayout(false);
            this.theSummFrame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailCorr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSummList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSummListView)).EndInit();
            this.theTabOtherSummary.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Starts a calculation. Its Click handler is wired in InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton theRecalc;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// Bound to the list of Reestr_2022.TItem. Each column's FieldName must match a TItem
        /// property, or the column shows empty.
        /// </summary>
        private Main.Common.Controls.OiGridControl theList;
        /// <summary>
        /// Read-only with sorting, grouping and filtering off; the footer shows per-column sums.
        /// </summary>
        private Main.Common.Controls.OiGridView theListView;
        private Main.Common.Controls.OiGridColumn gridColumn2;
        private Main.Common.Controls.OiGridColumn gridColumn3;
        private Main.Common.Controls.OiGridColumn gridColumn4;
        private Main.Common.Controls.OiGridColumn gridColumn5;
        private Main.Common.Controls.OiGridColumn gridColumn6;
        private Main.Common.Controls.OiGridColumn gridColumn7;
        private Main.Common.Controls.OiGridColumn gridColumn8;
        private Main.Common.Controls.OiGridColumn gridColumn9;
        private Main.Common.Controls.OiGridColumn gridColumn10;
        private Main.Common.Controls.OiGridColumn gridColumn11;
        private Main.Common.Controls.OiGridColumn gridColumn12;
        private Main.Common.Controls.OiGridColumn gridColumn13;
        private Main.Common.Controls.OiGridColumn gridColumn14;
        private Main.Common.Controls.OiGridColumn gridColumn16;
        /// <summary>
        /// Hidden in the constructor and shown only after a successful calculation.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl theTabs;
        private DevExpress.XtraTab.XtraTabPage theTabSheets;
        private DevExpress.XtraTab.XtraTabPage theTabSummary;
        private Main.Common.Controls.OiGridColumn oiGridColumn1;
        private Main.Common.Controls.OiGridColumn oiGridColumn2;
        private Main.Common.Controls.OiGridColumn oiGridColumn3;
        private Main.Common.Controls.OiGridColumn oiGridColumn4;
        private Main.Common.Controls.OiGridColumn oiGridColumn5;
        private Main.Common.Controls.OiGridColumn oiGridColumn6;
        private Main.Common.Controls.OiGridColumn oiGridColumn7;
        private Main.Common.Controls.OiGridColumn oiGridColumn8;
        private Main.Common.Controls.OiGridColumn oiGridColumn9;
        private Main.Common.Controls.OiGridColumn oiGridColumn10;
        private Main.Common.Controls.OiGridColumn oiGridColumn11;
        private Main.Common.Controls.OiGridColumn oiGridColumn12;
        private Main.Common.Controls.OiGridColumn oiGridColumn13;
        private Main.Common.Controls.OiGridColumn oiGridColumn14;
        private Main.Common.Controls.OiGridColumn gridColumn1;
        /// <summary>
        /// PageVisible is false at design time, so the HTML summary tab stays hidden unless it is
        /// shown elsewhere.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage theTabOtherSummary;
        /// <summary>
        /// Navigation, drop, context menu and shortcuts are turned off, so it only displays the
        /// HTML passed to it.
        /// </summary>
        private Main.Common.Controls.XWebBrowser theOtherSummary;
        /// <summary>
        /// Bound to the list built by RebuildSummary; its data source is replaced on every detail
        /// change.
        /// </summary>
        private Main.Common.Controls.OiGridControl theSummList;
        /// <summary>
        /// AllowCellMerge is on; which cells merge is decided entirely by
        /// theSummListView_CellMerge.
        /// </summary>
        private Main.Common.Controls.OiGridView theSummListView;
        /// <summary>
        /// The three grouping columns are matched by reference in CellMerge and shown or hidden by
        /// RebuildSummary. Replacing one of these instances breaks both.
        /// </summary>
        private Main.Common.Controls.OiGridColumn theColSumCorrType;
        private Main.Common.Controls.OiGridColumn theColSumResidentship;
        private Main.Common.Controls.OiGridColumn theColSumRate;
        private Main.Common.Controls.OiGridColumn oiGridColumn17;
        private Main.Common.Controls.OiGridColumn oiGridColumn24;
        private Main.Common.Controls.OiGridColumn oiGridColumn25;
        private Main.Common.Controls.OiGridColumn oiGridColumn26;
        private Main.Common.Controls.OiGridColumn oiGridColumn27;
        private Main.Common.Controls.OiGridColumn oiGridColumn28;
        private Main.Common.Controls.OiGridColumn oiGridColumn31;
        private Main.Common.Controls.OiGridColumn oiGridColumn32;
        private Main.Common.Controls.OiGridColumn oiGridColumn33;
        private Main.Common.Controls.OiGridColumn oiGridColumn34;
        private Main.Common.Controls.OiGridColumn oiGridColumn35;
        private Main.Common.Controls.OiGridColumn oiGridColumn36;
        private Main.Common.Controls.OiGridColumn oiGridColumn37;
        private Main.Common.Controls.OiGridColumn oiGridColumn38;
        private Main.Common.Controls.OiGridColumn oiGridColumn39;
        private Main.Common.Controls.OiGridColumn oiGridColumn40;
        private Main.Common.Controls.OiGridColumn oiGridColumn41;
        private Main.Common.Controls.OiGridColumn oiGridColumn42;
        private Main.Common.Controls.OiGridColumn oiGridColumn43;
        private Main.Common.Controls.OiGridColumn oiGridColumn44;
        private Main.Common.Controls.OiGridColumn oiGridColumn15;
        private DevExpress.XtraEditors.GroupControl theSummFrame;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// The three detail check boxes are persisted under the keys DetailCorr, DetailResidentship
        /// and DetailRate. Each of their CheckedChanged handlers saves all three and rebuilds the
        /// summary.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit theDetailCorr;
        private DevExpress.XtraEditors.CheckEdit theDetailRate;
        private DevExpress.XtraEditors.CheckEdit theDetailStatus;
        private Main.Common.Controls.OiGridColumn oiGridColumn16;
        private Main.Common.Controls.OiGridColumn oiGridColumn18;
        private Main.Common.Controls.OiGridColumn oiGridColumn29;
        private Main.Common.Controls.OiGridColumn oiGridColumn23;
        private Main.Common.Controls.OiGridColumn oiGridColumn22;
        private Main.Common.Controls.OiGridColumn oiGridColumn21;
        private Main.Common.Controls.OiGridColumn oiGridColumn20;
        private Main.Common.Controls.OiGridColumn oiGridColumn19;
        private Main.Common.Controls.OiGridColumn oiGridColumn49;
        private Main.Common.Controls.OiGridColumn oiGridColumn48;
        private Main.Common.Controls.OiGridColumn oiGridColumn47;
        private Main.Common.Controls.OiGridColumn oiGridColumn46;
        private Main.Common.Controls.OiGridColumn oiGridColumn45;
        private Main.Common.Controls.OiGridColumn oiGridColumn30;
        private Main.Common.Controls.OiGridColumn oiGridColumn50;
    }
}
