namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023
{
    using DrasaVex.Client.Main.Common.Controls;

    partial class ReestrBox
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
            this.theList = new DrasaVex.Client.Main.Common.Controls.OiBandedGridControl();
            this.theListView = new DrasaVex.Client.Main.Common.Controls.OiBandedGridView();
            this.gridBand1 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.gridBand6 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theColOrderNum = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColIsCancelling = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColIsAdjusted = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColSnils = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColSurname = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColName = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColPatronymic = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColBirthDate = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColPassport = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColTariffCode = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.gridBand2 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.gridBand7 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theColF1 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColF2 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColF3 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.gridBand8 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theColFQ = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColFP = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColFY = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.gridBand3 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.gridBand9 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theColB1 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColB2 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColB3 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.gridBand10 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theColBQ = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColBP = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColBY = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.gridBand4 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.gridBand11 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theColC1 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColC2 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColC3 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.gridBand12 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theColCQ = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColCP = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColCY = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.gridBand5 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.gridBand13 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theColT1 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColT2 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColT3 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.gridBand14 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theColTQ = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColTP = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColTY = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theTabs = new DevExpress.XtraTab.XtraTabControl();
            this.theTabSheets = new DevExpress.XtraTab.XtraTabPage();
            this.theTabSummary = new DevExpress.XtraTab.XtraTabPage();
            this.theSummFrame = new DevExpress.XtraEditors.GroupControl();
            this.theDetailByTariffCode = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theSummList = new DrasaVex.Client.Main.Common.Controls.OiBandedGridControl();
            this.theSummListView = new DrasaVex.Client.Main.Common.Controls.OiBandedGridView();
            this.gridBand15 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theColSumTariff = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColSumSubDocsCount = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theColSumSubRecsCount = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.gridBand16 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theSColF1 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColF2 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColF3 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColFQ = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColFP = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColFY = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.gridBand17 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theSColB1 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColB2 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColB3 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColBQ = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColBP = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColBY = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.gridBand18 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theSColC1 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColC2 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColC3 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColCQ = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColCP = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColCY = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.gridBand19 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridBand();
            this.theSColT1 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColT2 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColT3 = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColTQ = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColTP = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theSColTY = new DrasaVex.Client.Main.Common.Controls.OiBandedGridColumn();
            this.theTabOtherSummary = new DevExpress.XtraTab.XtraTabPage();
            this.theOtherSummary = new DrasaVex.Client.Main.Common.Controls.XWebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTabs)).BeginInit();
            this.theTabs.SuspendLayout();
            this.theTabSheets.SuspendLayout();
            this.theTabSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theSummFrame)).BeginInit();
            this.theSummFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailByTariffCode.Properties)).BeginInit();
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
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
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
            this.theListView.Appearance.BandPanel.Options.UseTextOptions = true;
            this.theListView.Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theListView.Appearance.BandPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theListView.Appearance.BandPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.theListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theListView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theListView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theListView.Appearance.HorzLine.Options.UseBackColor = true;
            this.theListView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theListView.Appearance.VertLine.Options.UseBackColor = true;
            this.theListView.AppearancePrint.FooterPanel.FontSizeDelta = -2;
            this.theListView.AppearancePrint.FooterPanel.Options.UseFont = true;
            this.theListView.AppearancePrint.HeaderPanel.FontSizeDelta = -2;
            this.theListView.AppearancePrint.HeaderPanel.Options.UseFont = true;
            this.theListView.AppearancePrint.HeaderPanel.Options.UseTextOptions = true;
            this.theListView.AppearancePrint.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theListView.AppearancePrint.Row.FontSizeDelta = -2;
            this.theListView.AppearancePrint.Row.Options.UseFont = true;
            this.theListView.AppearancePrint.Row.Options.UseTextOptions = true;
            this.theListView.AppearancePrint.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theListView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.gridBand2,
            this.gridBand3,
            this.gridBand4,
            this.gridBand5});
            this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.theColOrderNum,
            this.theColIsCancelling,
            this.theColIsAdjusted,
            this.theColSnils,
            this.theColSurname,
            this.theColName,
            this.theColPatronymic,
            this.theColBirthDate,
            this.theColPassport,
            this.theColTariffCode,
            this.theColF1,
            this.theColF2,
            this.theColF3,
            this.theColFQ,
            this.theColFP,
            this.theColFY,
            this.theColB1,
            this.theColB2,
            this.theColB3,
            this.theColBQ,
            this.theColBP,
            this.theColBY,
            this.theColC1,
            this.theColC2,
            this.theColC3,
            this.theColCQ,
            this.theColCP,
            this.theColCY,
            this.theColT1,
            this.theColT2,
            this.theColT3,
            this.theColTQ,
            this.theColTP,
            this.theColTY});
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
            this.theListView.OptionsView.AllowCellMerge = true;
            this.theListView.OptionsView.ColumnAutoWidth = false;
            this.theListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.theListView.OptionsView.ShowFooter = true;
            this.theListView.OptionsView.ShowGroupPanel = false;
            this.theListView.XShowOiStockPopups = DrasaVex.Client.Main.Common.Controls.OiGridStockPopup.AddToEnd;
            this.theListView.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.theListView_CellMerge);
            this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
            this.theListView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.theListView_PopupMenuShowing);
            // 
            // gridBand1
            // 
            this.gridBand1.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand6});
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.RowCount = 2;
            this.gridBand1.VisibleIndex = 0;
            this.gridBand1.Width = 779;
            // 
            // gridBand6
            // 
            this.gridBand6.Columns.Add(this.theColOrderNum);
            this.gridBand6.Columns.Add(this.theColIsCancelling);
            this.gridBand6.Columns.Add(this.theColIsAdjusted);
            this.gridBand6.Columns.Add(this.theColSnils);
            this.gridBand6.Columns.Add(this.theColSurname);
            this.gridBand6.Columns.Add(this.theColName);
            this.gridBand6.Columns.Add(this.theColPatronymic);
            this.gridBand6.Columns.Add(this.theColBirthDate);
            this.gridBand6.Columns.Add(this.theColPassport);
            this.gridBand6.Columns.Add(this.theColTariffCode);
            this.gridBand6.Name = "gridBand6";
            this.gridBand6.VisibleIndex = 0;
            this.gridBand6.Width = 779;
            // 
            // theColOrderNum
            // 
            this.theColOrderNum.Caption = "№ свед";
            this.theColOrderNum.FieldName = "Num";
            this.theColOrderNum.Name = "theColOrderNum";
            this.theColOrderNum.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "Num", "Итого:")});
            this.theColOrderNum.ToolTip = "Порядковый номер сведения";
            this.theColOrderNum.Visible = true;
            // 
            // theColIsCancelling
            // 
            this.theColIsCancelling.AppearanceCell.Options.UseTextOptions = true;
            this.theColIsCancelling.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColIsCancelling.Caption = "Анн.";
            this.theColIsCancelling.FieldName = "IsCancellingStr";
            this.theColIsCancelling.Name = "theColIsCancelling";
            this.theColIsCancelling.ToolTip = "Сведение является аннулирующим";
            this.theColIsCancelling.Visible = true;
            this.theColIsCancelling.Width = 48;
            // 
            // theColIsAdjusted
            // 
            this.theColIsAdjusted.AppearanceCell.Options.UseTextOptions = true;
            this.theColIsAdjusted.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColIsAdjusted.Caption = "У";
            this.theColIsAdjusted.FieldName = "IsAdjustedStr";
            this.theColIsAdjusted.Name = "theColIsAdjusted";
            this.theColIsAdjusted.ToolTip = "Уточнено в более поздних документах";
            this.theColIsAdjusted.Width = 24;
            // 
            // theColSnils
            // 
            this.theColSnils.Caption = "СНИЛС";
            this.theColSnils.FieldName = "Snils";
            this.theColSnils.Name = "theColSnils";
            this.theColSnils.Visible = true;
            this.theColSnils.Width = 102;
            // 
            // theColSurname
            // 
            this.theColSurname.Caption = "Фамилия";
            this.theColSurname.FieldName = "Surname";
            this.theColSurname.Name = "theColSurname";
            this.theColSurname.Visible = true;
            this.theColSurname.Width = 105;
            // 
            // theColName
            // 
            this.theColName.Caption = "Имя";
            this.theColName.FieldName = "Name";
            this.theColName.Name = "theColName";
            this.theColName.Visible = true;
            this.theColName.Width = 98;
            // 
            // theColPatronymic
            // 
            this.theColPatronymic.Caption = "Отчество";
            this.theColPatronymic.FieldName = "Patronymic";
            this.theColPatronymic.Name = "theColPatronymic";
            this.theColPatronymic.Visible = true;
            this.theColPatronymic.Width = 105;
            // 
            // theColBirthDate
            // 
            this.theColBirthDate.AppearanceCell.Options.UseTextOptions = true;
            this.theColBirthDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColBirthDate.Caption = "Дата рождения";
            this.theColBirthDate.FieldName = "BirthDate";
            this.theColBirthDate.Name = "theColBirthDate";
            this.theColBirthDate.Visible = true;
            // 
            // theColPassport
            // 
            this.theColPassport.Caption = "Паспортные данные";
            this.theColPassport.FieldName = "Passport";
            this.theColPassport.Name = "theColPassport";
            this.theColPassport.Visible = true;
            this.theColPassport.Width = 110;
            // 
            // theColTariffCode
            // 
            this.theColTariffCode.AppearanceCell.Options.UseTextOptions = true;
            this.theColTariffCode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColTariffCode.Caption = "Категор./ доп. тариф";
            this.theColTariffCode.FieldName = "TariffCode";
            this.theColTariffCode.Name = "theColTariffCode";
            this.theColTariffCode.Visible = true;
            this.theColTariffCode.Width = 61;
            // 
            // gridBand2
            // 
            this.gridBand2.Caption = "Сумма выплат и иных вознаграждений";
            this.gridBand2.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand7,
            this.gridBand8});
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.RowCount = 2;
            this.gridBand2.VisibleIndex = 1;
            this.gridBand2.Width = 510;
            // 
            // gridBand7
            // 
            this.gridBand7.Caption = "стр. 140";
            this.gridBand7.Columns.Add(this.theColF1);
            this.gridBand7.Columns.Add(this.theColF2);
            this.gridBand7.Columns.Add(this.theColF3);
            this.gridBand7.Name = "gridBand7";
            this.gridBand7.VisibleIndex = 0;
            this.gridBand7.Width = 255;
            // 
            // theColF1
            // 
            this.theColF1.Caption = "1-й месяц1";
            this.theColF1.DisplayFormat.FormatString = "0.00";
            this.theColF1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColF1.FieldName = "Fees1";
            this.theColF1.Name = "theColF1";
            this.theColF1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Fees1", "{0:0.00}")});
            this.theColF1.Visible = true;
            this.theColF1.Width = 85;
            // 
            // theColF2
            // 
            this.theColF2.Caption = "2-й месяц1";
            this.theColF2.DisplayFormat.FormatString = "0.00";
            this.theColF2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColF2.FieldName = "Fees2";
            this.theColF2.Name = "theColF2";
            this.theColF2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Fees2", "{0:0.00}")});
            this.theColF2.Visible = true;
            this.theColF2.Width = 85;
            // 
            // theColF3
            // 
            this.theColF3.Caption = "3-й месяц1";
            this.theColF3.DisplayFormat.FormatString = "0.00";
            this.theColF3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColF3.FieldName = "Fees3";
            this.theColF3.Name = "theColF3";
            this.theColF3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Fees3", "{0:0.00}")});
            this.theColF3.Visible = true;
            this.theColF3.Width = 85;
            // 
            // gridBand8
            // 
            this.gridBand8.Caption = "по всем категориям";
            this.gridBand8.Columns.Add(this.theColFQ);
            this.gridBand8.Columns.Add(this.theColFP);
            this.gridBand8.Columns.Add(this.theColFY);
            this.gridBand8.Name = "gridBand8";
            this.gridBand8.VisibleIndex = 1;
            this.gridBand8.Width = 255;
            // 
            // theColFQ
            // 
            this.theColFQ.Caption = "всего за 3 месяца1";
            this.theColFQ.DisplayFormat.FormatString = "0.00";
            this.theColFQ.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColFQ.FieldName = "VTotalFeesQ";
            this.theColFQ.Name = "theColFQ";
            this.theColFQ.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTotalFeesQ", "{0:0.00}")});
            this.theColFQ.Visible = true;
            this.theColFQ.Width = 85;
            // 
            // theColFP
            // 
            this.theColFP.Caption = "всего за прошлые периоды1";
            this.theColFP.DisplayFormat.FormatString = "0.00";
            this.theColFP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColFP.FieldName = "VTotalFeesP";
            this.theColFP.Name = "theColFP";
            this.theColFP.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTotalFeesP", "{0:0.00}")});
            this.theColFP.Visible = true;
            this.theColFP.Width = 85;
            // 
            // theColFY
            // 
            this.theColFY.Caption = "всего с начала года1";
            this.theColFY.DisplayFormat.FormatString = "0.00";
            this.theColFY.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColFY.FieldName = "VTotalFeesY";
            this.theColFY.Name = "theColFY";
            this.theColFY.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTotalFeesY", "{0:0.00}")});
            this.theColFY.Visible = true;
            this.theColFY.Width = 85;
            // 
            // gridBand3
            // 
            this.gridBand3.Caption = "База для исчисления страховых взносов на обязательное пенсионное страхование в пр" +
    "еделах предельной величины";
            this.gridBand3.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand9,
            this.gridBand10});
            this.gridBand3.Name = "gridBand3";
            this.gridBand3.RowCount = 2;
            this.gridBand3.VisibleIndex = 2;
            this.gridBand3.Width = 510;
            // 
            // gridBand9
            // 
            this.gridBand9.Caption = "стр. 150";
            this.gridBand9.Columns.Add(this.theColB1);
            this.gridBand9.Columns.Add(this.theColB2);
            this.gridBand9.Columns.Add(this.theColB3);
            this.gridBand9.Name = "gridBand9";
            this.gridBand9.VisibleIndex = 0;
            this.gridBand9.Width = 255;
            // 
            // theColB1
            // 
            this.theColB1.Caption = "1-й месяц2";
            this.theColB1.DisplayFormat.FormatString = "0.00";
            this.theColB1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColB1.FieldName = "Base1";
            this.theColB1.Name = "theColB1";
            this.theColB1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Base1", "{0:0.00}")});
            this.theColB1.Visible = true;
            this.theColB1.Width = 85;
            // 
            // theColB2
            // 
            this.theColB2.Caption = "2-й месяц2";
            this.theColB2.DisplayFormat.FormatString = "0.00";
            this.theColB2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColB2.FieldName = "Base2";
            this.theColB2.Name = "theColB2";
            this.theColB2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Base2", "{0:0.00}")});
            this.theColB2.Visible = true;
            this.theColB2.Width = 85;
            // 
            // theColB3
            // 
            this.theColB3.Caption = "3-й месяц2";
            this.theColB3.DisplayFormat.FormatString = "0.00";
            this.theColB3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColB3.FieldName = "Base3";
            this.theColB3.Name = "theColB3";
            this.theColB3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Base3", "{0:0.00}")});
            this.theColB3.Visible = true;
            this.theColB3.Width = 85;
            // 
            // gridBand10
            // 
            this.gridBand10.Caption = "по всем категориям";
            this.gridBand10.Columns.Add(this.theColBQ);
            this.gridBand10.Columns.Add(this.theColBP);
            this.gridBand10.Columns.Add(this.theColBY);
            this.gridBand10.Name = "gridBand10";
            this.gridBand10.VisibleIndex = 1;
            this.gridBand10.Width = 255;
            // 
            // theColBQ
            // 
            this.theColBQ.Caption = "всего за 3 месяца2";
            this.theColBQ.DisplayFormat.FormatString = "0.00";
            this.theColBQ.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColBQ.FieldName = "VTotalBaseQ";
            this.theColBQ.Name = "theColBQ";
            this.theColBQ.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTotalBaseQ", "{0:0.00}")});
            this.theColBQ.Visible = true;
            this.theColBQ.Width = 85;
            // 
            // theColBP
            // 
            this.theColBP.Caption = "всего за прошлые периоды2";
            this.theColBP.DisplayFormat.FormatString = "0.00";
            this.theColBP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColBP.FieldName = "VTotalBaseP";
            this.theColBP.Name = "theColBP";
            this.theColBP.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTotalBaseP", "{0:0.00}")});
            this.theColBP.Visible = true;
            this.theColBP.Width = 85;
            // 
            // theColBY
            // 
            this.theColBY.Caption = "всего с начала года2";
            this.theColBY.DisplayFormat.FormatString = "0.00";
            this.theColBY.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColBY.FieldName = "VTotalBaseY";
            this.theColBY.Name = "theColBY";
            this.theColBY.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTotalBaseY", "{0:0.00}")});
            this.theColBY.Visible = true;
            this.theColBY.Width = 85;
            // 
            // gridBand4
            // 
            this.gridBand4.Caption = "в том числе по гражданско-правовым договорам";
            this.gridBand4.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand11,
            this.gridBand12});
            this.gridBand4.Name = "gridBand4";
            this.gridBand4.RowCount = 2;
            this.gridBand4.VisibleIndex = 3;
            this.gridBand4.Width = 510;
            // 
            // gridBand11
            // 
            this.gridBand11.Caption = "стр. 160";
            this.gridBand11.Columns.Add(this.theColC1);
            this.gridBand11.Columns.Add(this.theColC2);
            this.gridBand11.Columns.Add(this.theColC3);
            this.gridBand11.Name = "gridBand11";
            this.gridBand11.VisibleIndex = 0;
            this.gridBand11.Width = 255;
            // 
            // theColC1
            // 
            this.theColC1.Caption = "1-й месяц3";
            this.theColC1.DisplayFormat.FormatString = "0.00";
            this.theColC1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColC1.FieldName = "CivilBase1";
            this.theColC1.Name = "theColC1";
            this.theColC1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CivilBase1", "{0:0.00}")});
            this.theColC1.Visible = true;
            this.theColC1.Width = 85;
            // 
            // theColC2
            // 
            this.theColC2.Caption = "2-й месяц3";
            this.theColC2.DisplayFormat.FormatString = "0.00";
            this.theColC2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColC2.FieldName = "CivilBase2";
            this.theColC2.Name = "theColC2";
            this.theColC2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CivilBase2", "{0:0.00}")});
            this.theColC2.Visible = true;
            this.theColC2.Width = 85;
            // 
            // theColC3
            // 
            this.theColC3.Caption = "3-й месяц3";
            this.theColC3.DisplayFormat.FormatString = "0.00";
            this.theColC3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColC3.FieldName = "CivilBase3";
            this.theColC3.Name = "theColC3";
            this.theColC3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CivilBase3", "{0:0.00}")});
            this.theColC3.Visible = true;
            this.theColC3.Width = 85;
            // 
            // gridBand12
            // 
            this.gridBand12.Caption = "по всем категориям";
            this.gridBand12.Columns.Add(this.theColCQ);
            this.gridBand12.Columns.Add(this.theColCP);
            this.gridBand12.Columns.Add(this.theColCY);
            this.gridBand12.Name = "gridBand12";
            this.gridBand12.VisibleIndex = 1;
            this.gridBand12.Width = 255;
            // 
            // theColCQ
            // 
            this.theColCQ.Caption = "всего за 3 месяца3";
            this.theColCQ.DisplayFormat.FormatString = "0.00";
            this.theColCQ.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColCQ.FieldName = "VTotalCivilBaseQ";
            this.theColCQ.Name = "theColCQ";
            this.theColCQ.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTotalCivilBaseQ", "{0:0.00}")});
            this.theColCQ.Visible = true;
            this.theColCQ.Width = 85;
            // 
            // theColCP
            // 
            this.theColCP.Caption = "всего за прошлые периоды3";
            this.theColCP.DisplayFormat.FormatString = "0.00";
            this.theColCP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColCP.FieldName = "VTotalCivilBaseP";
            this.theColCP.Name = "theColCP";
            this.theColCP.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTotalCivilBaseP", "{0:0.00}")});
            this.theColCP.Visible = true;
            this.theColCP.Width = 85;
            // 
            // theColCY
            // 
            this.theColCY.Caption = "всего с начала года3";
            this.theColCY.DisplayFormat.FormatString = "0.00";
            this.theColCY.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColCY.FieldName = "VTotalCivilBaseY";
            this.theColCY.Name = "theColCY";
            this.theColCY.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTotalCivilBaseY", "{0:0.00}")});
            this.theColCY.Visible = true;
            this.theColCY.Width = 85;
            // 
            // gridBand5
            // 
            this.gridBand5.Caption = "Сумма исчисленных страховых взносов с базы исчисления страховых взносов, не прев" +
    "ышающих предельную величину";
            this.gridBand5.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand13,
            this.gridBand14});
            this.gridBand5.Name = "gridBand5";
            this.gridBand5.RowCount = 2;
            this.gridBand5.VisibleIndex = 4;
            this.gridBand5.Width = 510;
            // 
            // gridBand13
            // 
            this.gridBand13.Caption = "стр. 170";
            this.gridBand13.Columns.Add(this.theColT1);
            this.gridBand13.Columns.Add(this.theColT2);
            this.gridBand13.Columns.Add(this.theColT3);
            this.gridBand13.Name = "gridBand13";
            this.gridBand13.VisibleIndex = 0;
            this.gridBand13.Width = 255;
            // 
            // theColT1
            // 
            this.theColT1.Caption = "1-й месяц4";
            this.theColT1.DisplayFormat.FormatString = "0.00";
            this.theColT1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColT1.FieldName = "Tax1";
            this.theColT1.Name = "theColT1";
            this.theColT1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Tax1", "{0:0.00}")});
            this.theColT1.Visible = true;
            this.theColT1.Width = 85;
            // 
            // theColT2
            // 
            this.theColT2.Caption = "2-й месяц4";
            this.theColT2.DisplayFormat.FormatString = "0.00";
            this.theColT2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColT2.FieldName = "Tax2";
            this.theColT2.Name = "theColT2";
            this.theColT2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Tax2", "{0:0.00}")});
            this.theColT2.Visible = true;
            this.theColT2.Width = 85;
            // 
            // theColT3
            // 
            this.theColT3.Caption = "3-й месяц4";
            this.theColT3.DisplayFormat.FormatString = "0.00";
            this.theColT3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColT3.FieldName = "Tax3";
            this.theColT3.Name = "theColT3";
            this.theColT3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Tax3", "{0:0.00}")});
            this.theColT3.Visible = true;
            this.theColT3.Width = 85;
            // 
            // gridBand14
            // 
            this.gridBand14.Caption = "по всем категориям";
            this.gridBand14.Columns.Add(this.theColTQ);
            this.gridBand14.Columns.Add(this.theColTP);
            this.gridBand14.Columns.Add(this.theColTY);
            this.gridBand14.Name = "gridBand14";
            this.gridBand14.VisibleIndex = 1;
            this.gridBand14.Width = 255;
            // 
            // theColTQ
            // 
            this.theColTQ.Caption = "всего за 3 месяца4";
            this.theColTQ.DisplayFormat.FormatString = "0.00";
            this.theColTQ.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColTQ.FieldName = "VTotalTaxQ";
            this.theColTQ.Name = "theColTQ";
            this.theColTQ.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTotalTaxQ", "{0:0.00}")});
            this.theColTQ.Visible = true;
            this.theColTQ.Width = 85;
            // 
            // theColTP
            // 
            this.theColTP.Caption = "всего за прошлые периоды4";
            this.theColTP.DisplayFormat.FormatString = "0.00";
            this.theColTP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColTP.FieldName = "VTotalTaxP";
            this.theColTP.Name = "theColTP";
            this.theColTP.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTotalTaxP", "{0:0.00}")});
            this.theColTP.Visible = true;
            this.theColTP.Width = 85;
            // 
            // theColTY
            // 
            this.theColTY.Caption = "всего с начала года4";
            this.theColTY.DisplayFormat.FormatString = "0.00";
            this.theColTY.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColTY.FieldName = "VTotalTaxY";
            this.theColTY.Name = "theColTY";
            this.theColTY.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTotalTaxY", "{0:0.00}")});
            this.theColTY.Visible = true;
            this.theColTY.Width = 85;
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
            this.theSummFrame.Controls.Add(this.theDetailByTariffCode);
            this.theSummFrame.Controls.Add(this.labelControl1);
            this.theSummFrame.Location = new System.Drawing.Point(0, 0);
            this.theSummFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theSummFrame.Name = "theSummFrame";
            this.theSummFrame.ShowCaption = false;
            this.theSummFrame.Size = new System.Drawing.Size(1136, 46);
            this.theSummFrame.TabIndex = 11;
            // 
            // theDetailByTariffCode
            // 
            this.theDetailByTariffCode.Location = new System.Drawing.Point(143, 14);
            this.theDetailByTariffCode.Name = "theDetailByTariffCode";
            this.theDetailByTariffCode.Properties.Caption = "Коду категории / доптарифа";
            this.theDetailByTariffCode.Size = new System.Drawing.Size(260, 19);
            this.theDetailByTariffCode.TabIndex = 1;
            this.theDetailByTariffCode.CheckedChanged += new System.EventHandler(this.theDetailByTariffCode_CheckedChanged);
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
            this.theSummListView.Appearance.BandPanel.Options.UseTextOptions = true;
            this.theSummListView.Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theSummListView.Appearance.BandPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theSummListView.Appearance.BandPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theSummListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.theSummListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theSummListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theSummListView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theSummListView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theSummListView.Appearance.HorzLine.Options.UseBackColor = true;
            this.theSummListView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theSummListView.Appearance.VertLine.Options.UseBackColor = true;
            this.theSummListView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand15,
            this.gridBand16,
            this.gridBand17,
            this.gridBand18,
            this.gridBand19});
            this.theSummListView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.theColSumTariff,
            this.theColSumSubDocsCount,
            this.theColSumSubRecsCount,
            this.theSColF1,
            this.theSColF2,
            this.theSColF3,
            this.theSColFQ,
            this.theSColFP,
            this.theSColFY,
            this.theSColB1,
            this.theSColB2,
            this.theSColB3,
            this.theSColBQ,
            this.theSColBP,
            this.theSColBY,
            this.theSColC1,
            this.theSColC2,
            this.theSColC3,
            this.theSColCQ,
            this.theSColCP,
            this.theSColCY,
            this.theSColT1,
            this.theSColT2,
            this.theSColT3,
            this.theSColTQ,
            this.theSColTP,
            this.theSColTY});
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
            this.theSummListView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.theSummListView_CustomSummaryCalculate);
            // 
            // gridBand15
            // 
            this.gridBand15.Columns.Add(this.theColSumTariff);
            this.gridBand15.Columns.Add(this.theColSumSubDocsCount);
            this.gridBand15.Columns.Add(this.theColSumSubRecsCount);
            this.gridBand15.Name = "gridBand15";
            this.gridBand15.RowCount = 2;
            this.gridBand15.VisibleIndex = 0;
            this.gridBand15.Width = 168;
            // 
            // theColSumTariff
            // 
            this.theColSumTariff.AppearanceCell.Options.UseTextOptions = true;
            this.theColSumTariff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColSumTariff.Caption = "Тип/ Катег./ Тариф";
            this.theColSumTariff.FieldName = "VTariffOrType";
            this.theColSumTariff.Name = "theColSumTariff";
            this.theColSumTariff.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.theColSumTariff.Visible = true;
            this.theColSumTariff.Width = 48;
            // 
            // theColSumSubDocsCount
            // 
            this.theColSumSubDocsCount.AppearanceCell.Options.UseTextOptions = true;
            this.theColSumSubDocsCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theColSumSubDocsCount.Caption = "Кол-во сведений";
            this.theColSumSubDocsCount.FieldName = "SubDocsCount";
            this.theColSumSubDocsCount.Name = "theColSumSubDocsCount";
            this.theColSumSubDocsCount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "SubDocsCount", "{0:0}")});
            this.theColSumSubDocsCount.ToolTip = "Количество сведений [содержащих указанную категорию или доптариф]";
            this.theColSumSubDocsCount.Visible = true;
            this.theColSumSubDocsCount.Width = 60;
            // 
            // theColSumSubRecsCount
            // 
            this.theColSumSubRecsCount.AppearanceCell.Options.UseTextOptions = true;
            this.theColSumSubRecsCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theColSumSubRecsCount.Caption = "Кол-во катег./ тарифов";
            this.theColSumSubRecsCount.FieldName = "SubRecsCount";
            this.theColSumSubRecsCount.Name = "theColSumSubRecsCount";
            this.theColSumSubRecsCount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SubRecsCount", "{0:0}")});
            this.theColSumSubRecsCount.ToolTip = "Количество записей с такой категорией или дополнительным тарифом";
            this.theColSumSubRecsCount.Visible = true;
            this.theColSumSubRecsCount.Width = 60;
            // 
            // gridBand16
            // 
            this.gridBand16.Caption = "Сумма выплат и иных вознаграждений (140)";
            this.gridBand16.Columns.Add(this.theSColF1);
            this.gridBand16.Columns.Add(this.theSColF2);
            this.gridBand16.Columns.Add(this.theSColF3);
            this.gridBand16.Columns.Add(this.theSColFQ);
            this.gridBand16.Columns.Add(this.theSColFP);
            this.gridBand16.Columns.Add(this.theSColFY);
            this.gridBand16.Name = "gridBand16";
            this.gridBand16.RowCount = 2;
            this.gridBand16.VisibleIndex = 1;
            this.gridBand16.Width = 510;
            // 
            // theSColF1
            // 
            this.theSColF1.Caption = "1-й месяц1";
            this.theSColF1.DisplayFormat.FormatString = "0.00";
            this.theSColF1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColF1.FieldName = "Fees1";
            this.theSColF1.Name = "theSColF1";
            this.theSColF1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Fees1", "{0:0.00}")});
            this.theSColF1.Visible = true;
            this.theSColF1.Width = 85;
            // 
            // theSColF2
            // 
            this.theSColF2.Caption = "2-й месяц1";
            this.theSColF2.DisplayFormat.FormatString = "0.00";
            this.theSColF2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColF2.FieldName = "Fees2";
            this.theSColF2.Name = "theSColF2";
            this.theSColF2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Fees2", "{0:0.00}")});
            this.theSColF2.Visible = true;
            this.theSColF2.Width = 85;
            // 
            // theSColF3
            // 
            this.theSColF3.Caption = "3-й месяц1";
            this.theSColF3.DisplayFormat.FormatString = "0.00";
            this.theSColF3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColF3.FieldName = "Fees3";
            this.theSColF3.Name = "theSColF3";
            this.theSColF3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Fees3", "{0:0.00}")});
            this.theSColF3.Visible = true;
            this.theSColF3.Width = 85;
            // 
            // theSColFQ
            // 
            this.theSColFQ.Caption = "всего за три месяца1";
            this.theSColFQ.DisplayFormat.FormatString = "0.00";
            this.theSColFQ.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColFQ.FieldName = "VFeesQ";
            this.theSColFQ.Name = "theSColFQ";
            this.theSColFQ.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VFeesQ", "{0:0.00}")});
            this.theSColFQ.Visible = true;
            this.theSColFQ.Width = 85;
            // 
            // theSColFP
            // 
            this.theSColFP.Caption = "всего за прошлые периоды1";
            this.theSColFP.DisplayFormat.FormatString = "0.00";
            this.theSColFP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColFP.FieldName = "FeesPast";
            this.theSColFP.Name = "theSColFP";
            this.theSColFP.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "FeesPast", "{0:0.00}")});
            this.theSColFP.Visible = true;
            this.theSColFP.Width = 85;
            // 
            // theSColFY
            // 
            this.theSColFY.Caption = "всего с начала года1";
            this.theSColFY.DisplayFormat.FormatString = "0.00";
            this.theSColFY.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColFY.FieldName = "VFeesY";
            this.theSColFY.Name = "theSColFY";
            this.theSColFY.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VFeesY", "{0:0.00}")});
            this.theSColFY.Visible = true;
            this.theSColFY.Width = 85;
            // 
            // gridBand17
            // 
            this.gridBand17.Caption = "База для исчисления страховых взносов на обязательное пенсионное страхование в пр" +
    "еделах предельной величины (150)";
            this.gridBand17.Columns.Add(this.theSColB1);
            this.gridBand17.Columns.Add(this.theSColB2);
            this.gridBand17.Columns.Add(this.theSColB3);
            this.gridBand17.Columns.Add(this.theSColBQ);
            this.gridBand17.Columns.Add(this.theSColBP);
            this.gridBand17.Columns.Add(this.theSColBY);
            this.gridBand17.Name = "gridBand17";
            this.gridBand17.RowCount = 2;
            this.gridBand17.VisibleIndex = 2;
            this.gridBand17.Width = 510;
            // 
            // theSColB1
            // 
            this.theSColB1.Caption = "1-й месяц2";
            this.theSColB1.DisplayFormat.FormatString = "0.00";
            this.theSColB1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColB1.FieldName = "Base1";
            this.theSColB1.Name = "theSColB1";
            this.theSColB1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Base1", "{0:0.00}")});
            this.theSColB1.Visible = true;
            this.theSColB1.Width = 85;
            // 
            // theSColB2
            // 
            this.theSColB2.Caption = "2-й месяц2";
            this.theSColB2.DisplayFormat.FormatString = "0.00";
            this.theSColB2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColB2.FieldName = "Base2";
            this.theSColB2.Name = "theSColB2";
            this.theSColB2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Base2", "{0:0.00}")});
            this.theSColB2.Visible = true;
            this.theSColB2.Width = 85;
            // 
            // theSColB3
            // 
            this.theSColB3.Caption = "3-й месяц2";
            this.theSColB3.DisplayFormat.FormatString = "0.00";
            this.theSColB3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColB3.FieldName = "Base3";
            this.theSColB3.Name = "theSColB3";
            this.theSColB3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Base3", "{0:0.00}")});
            this.theSColB3.Visible = true;
            this.theSColB3.Width = 85;
            // 
            // theSColBQ
            // 
            this.theSColBQ.Caption = "всего за три месяца2";
            this.theSColBQ.DisplayFormat.FormatString = "0.00";
            this.theSColBQ.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColBQ.FieldName = "VBaseQ";
            this.theSColBQ.Name = "theSColBQ";
            this.theSColBQ.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VBaseQ", "{0:0.00}")});
            this.theSColBQ.Visible = true;
            this.theSColBQ.Width = 85;
            // 
            // theSColBP
            // 
            this.theSColBP.Caption = "всего за прошлые периоды2";
            this.theSColBP.DisplayFormat.FormatString = "0.00";
            this.theSColBP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColBP.FieldName = "BasePast";
            this.theSColBP.Name = "theSColBP";
            this.theSColBP.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "BasePast", "{0:0.00}")});
            this.theSColBP.Visible = true;
            this.theSColBP.Width = 85;
            // 
            // theSColBY
            // 
            this.theSColBY.Caption = "всего с начала года2";
            this.theSColBY.DisplayFormat.FormatString = "0.00";
            this.theSColBY.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColBY.FieldName = "VBaseY";
            this.theSColBY.Name = "theSColBY";
            this.theSColBY.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VBaseY", "{0:0.00}")});
            this.theSColBY.Visible = true;
            this.theSColBY.Width = 85;
            // 
            // gridBand18
            // 
            this.gridBand18.Caption = "в том числе по гражданско-правовым договорам (160)";
            this.gridBand18.Columns.Add(this.theSColC1);
            this.gridBand18.Columns.Add(this.theSColC2);
            this.gridBand18.Columns.Add(this.theSColC3);
            this.gridBand18.Columns.Add(this.theSColCQ);
            this.gridBand18.Columns.Add(this.theSColCP);
            this.gridBand18.Columns.Add(this.theSColCY);
            this.gridBand18.Name = "gridBand18";
            this.gridBand18.RowCount = 2;
            this.gridBand18.VisibleIndex = 3;
            this.gridBand18.Width = 510;
            // 
            // theSColC1
            // 
            this.theSColC1.Caption = "1-й месяц3";
            this.theSColC1.DisplayFormat.FormatString = "0.00";
            this.theSColC1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColC1.FieldName = "CivilBase1";
            this.theSColC1.Name = "theSColC1";
            this.theSColC1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CivilBase1", "{0:0.00}")});
            this.theSColC1.Visible = true;
            this.theSColC1.Width = 85;
            // 
            // theSColC2
            // 
            this.theSColC2.Caption = "2-й месяц3";
            this.theSColC2.DisplayFormat.FormatString = "0.00";
            this.theSColC2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColC2.FieldName = "CivilBase2";
            this.theSColC2.Name = "theSColC2";
            this.theSColC2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CivilBase2", "{0:0.00}")});
            this.theSColC2.Visible = true;
            this.theSColC2.Width = 85;
            // 
            // theSColC3
            // 
            this.theSColC3.Caption = "3-й месяц3";
            this.theSColC3.DisplayFormat.FormatString = "0.00";
            this.theSColC3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColC3.FieldName = "CivilBase3";
            this.theSColC3.Name = "theSColC3";
            this.theSColC3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CivilBase3", "{0:0.00}")});
            this.theSColC3.Visible = true;
            this.theSColC3.Width = 85;
            // 
            // theSColCQ
            // 
            this.theSColCQ.Caption = "всего за три месяца3";
            this.theSColCQ.DisplayFormat.FormatString = "0.00";
            this.theSColCQ.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColCQ.FieldName = "VCivilBaseQ";
            this.theSColCQ.Name = "theSColCQ";
            this.theSColCQ.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VCivilBaseQ", "{0:0.00}")});
            this.theSColCQ.Visible = true;
            this.theSColCQ.Width = 85;
            // 
            // theSColCP
            // 
            this.theSColCP.Caption = "всего за прошлые периоды3";
            this.theSColCP.DisplayFormat.FormatString = "0.00";
            this.theSColCP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColCP.FieldName = "CivilBasePast";
            this.theSColCP.Name = "theSColCP";
            this.theSColCP.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CivilBasePast", "{0:0.00}")});
            this.theSColCP.Visible = true;
            this.theSColCP.Width = 85;
            // 
            // theSColCY
            // 
            this.theSColCY.Caption = "всего с начала года3";
            this.theSColCY.DisplayFormat.FormatString = "0.00";
            this.theSColCY.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColCY.FieldName = "VCivilBaseY";
            this.theSColCY.Name = "theSColCY";
            this.theSColCY.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VCivilBaseY", "{0:0.00}")});
            this.theSColCY.Visible = true;
            this.theSColCY.Width = 85;
            // 
            // gridBand19
            // 
            this.gridBand19.Caption = "Сумма исчисленных страховых взносов с базы исчисления страховых взносов, не прев" +
    "ышающих предельную величину (170)";
            this.gridBand19.Columns.Add(this.theSColT1);
            this.gridBand19.Columns.Add(this.theSColT2);
            this.gridBand19.Columns.Add(this.theSColT3);
            this.gridBand19.Columns.Add(this.theSColTQ);
            this.gridBand19.Columns.Add(this.theSColTP);
            this.gridBand19.Columns.Add(this.theSColTY);
            this.gridBand19.Name = "gridBand19";
            this.gridBand19.RowCount = 2;
            this.gridBand19.VisibleIndex = 4;
            this.gridBand19.Width = 510;
            // 
            // theSColT1
            // 
            this.theSColT1.Caption = "1-й месяц4";
            this.theSColT1.DisplayFormat.FormatString = "0.00";
            this.theSColT1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColT1.FieldName = "Tax1";
            this.theSColT1.Name = "theSColT1";
            this.theSColT1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Tax1", "{0:0.00}")});
            this.theSColT1.Visible = true;
            this.theSColT1.Width = 85;
            // 
            // theSColT2
            // 
            this.theSColT2.Caption = "2-й месяц4";
            this.theSColT2.DisplayFormat.FormatString = "0.00";
            this.theSColT2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColT2.FieldName = "Tax2";
            this.theSColT2.Name = "theSColT2";
            this.theSColT2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Tax2", "{0:0.00}")});
            this.theSColT2.Visible = true;
            this.theSColT2.Width = 85;
            // 
            // theSColT3
            // 
            this.theSColT3.Caption = "3-й месяц4";
            this.theSColT3.DisplayFormat.FormatString = "0.00";
            this.theSColT3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColT3.FieldName = "Tax3";
            this.theSColT3.Name = "theSColT3";
            this.theSColT3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Tax3", "{0:0.00}")});
            this.theSColT3.Visible = true;
            this.theSColT3.Width = 85;
            // 
            // theSColTQ
            // 
            this.theSColTQ.Caption = "всего за три месяца4";
            this.theSColTQ.DisplayFormat.FormatString = "0.00";
            this.theSColTQ.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColTQ.FieldName = "VTaxQ";
            this.theSColTQ.Name = "theSColTQ";
            this.theSColTQ.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTaxQ", "{0:0.00}")});
            this.theSColTQ.Visible = true;
            this.theSColTQ.Width = 85;
            // 
            // theSColTP
            // 
            this.theSColTP.Caption = "всего за прошлые периоды4";
            this.theSColTP.DisplayFormat.FormatString = "0.00";
            this.theSColTP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColTP.FieldName = "TaxPast";
            this.theSColTP.Name = "theSColTP";
            this.theSColTP.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TaxPast", "{0:0.00}")});
            this.theSColTP.Visible = true;
            this.theSColTP.Width = 85;
            // 
            // theSColTY
            // 
            this.theSColTY.Caption = "всего с начала года4";
            this.theSColTY.DisplayFormat.FormatString = "0.00";
            this.theSColTY.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theSColTY.FieldName = "VTaxY";
            this.theSColTY.Name = "theSColTY";
            this.theSColTY.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "VTaxY", "{0:0.00}")});
            this.theSColTY.Visible = true;
            this.theSColTY.Width = 85;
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
            ((System.ComponentModel.ISupportInitialize)(this.theDetailByTariffCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSummList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSummListView)).EndInit();
            this.theTabOtherSummary.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.SimpleButton theRecalc;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private OiBandedGridControl theList;
        private DevExpress.XtraTab.XtraTabControl theTabs;
        private DevExpress.XtraTab.XtraTabPage theTabSheets;
        private DevExpress.XtraTab.XtraTabPage theTabSummary;
        private DevExpress.XtraTab.XtraTabPage theTabOtherSummary;
        private XWebBrowser theOtherSummary;
        private OiBandedGridControl theSummList;
        private OiBandedGridView theSummListView;
        private OiBandedGridColumn theColSumTariff;
        private OiBandedGridColumn theColSumSubDocsCount;
        private OiBandedGridColumn theColSumSubRecsCount;
        private DevExpress.XtraEditors.GroupControl theSummFrame;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit theDetailByTariffCode;
        private OiBandedGridView theListView;
        private OiBandedGridColumn theColOrderNum;
        private OiBandedGridColumn theColIsCancelling;
        private OiBandedGridColumn theColIsAdjusted;
        private OiBandedGridColumn theColSurname;
        private OiBandedGridColumn theColName;
        private OiBandedGridColumn theColPatronymic;
        private OiBandedGridColumn theColSnils;
        private OiBandedGridColumn theColBirthDate;
        private OiBandedGridColumn theColPassport;
        private OiBandedGridColumn theColTariffCode;
        private OiBandedGridColumn theColF1;
        private OiBandedGridColumn theColF2;
        private OiBandedGridColumn theColF3;
        private OiBandedGridColumn theColFQ;
        private OiBandedGridColumn theColFP;
        private OiBandedGridColumn theColFY;
        private OiBandedGridColumn theColB1;
        private OiBandedGridColumn theColB2;
        private OiBandedGridColumn theColB3;
        private OiBandedGridColumn theColBQ;
        private OiBandedGridColumn theColBP;
        private OiBandedGridColumn theColBY;
        private OiBandedGridColumn theColC1;
        private OiBandedGridColumn theColC2;
        private OiBandedGridColumn theColC3;
        private OiBandedGridColumn theColCQ;
        private OiBandedGridColumn theColCP;
        private OiBandedGridColumn theColCY;
        private OiBandedGridColumn theColT1;
        private OiBandedGridColumn theColT2;
        private OiBandedGridColumn theColT3;
        private OiBandedGridColumn theColTQ;
        private OiBandedGridColumn theColTP;
        private OiBandedGridColumn theColTY;
        private OiBandedGridBand gridBand1;
        private OiBandedGridBand gridBand6;
        private OiBandedGridBand gridBand2;
        private OiBandedGridBand gridBand7;
        private OiBandedGridBand gridBand8;
        private OiBandedGridBand gridBand3;
        private OiBandedGridBand gridBand9;
        private OiBandedGridBand gridBand10;
        private OiBandedGridBand gridBand4;
        private OiBandedGridBand gridBand11;
        private OiBandedGridBand gridBand12;
        private OiBandedGridBand gridBand5;
        private OiBandedGridBand gridBand13;
        private OiBandedGridBand gridBand14;
        private OiBandedGridColumn theSColF1;
        private OiBandedGridColumn theSColF2;
        private OiBandedGridColumn theSColF3;
        private OiBandedGridColumn theSColFQ;
        private OiBandedGridColumn theSColFP;
        private OiBandedGridColumn theSColFY;
        private OiBandedGridColumn theSColB1;
        private OiBandedGridColumn theSColB2;
        private OiBandedGridColumn theSColB3;
        private OiBandedGridColumn theSColBQ;
        private OiBandedGridColumn theSColBP;
        private OiBandedGridColumn theSColBY;
        private OiBandedGridColumn theSColC1;
        private OiBandedGridColumn theSColC2;
        private OiBandedGridColumn theSColC3;
        private OiBandedGridColumn theSColCQ;
        private OiBandedGridColumn theSColCP;
        private OiBandedGridColumn theSColCY;
        private OiBandedGridColumn theSColT1;
        private OiBandedGridColumn theSColT2;
        private OiBandedGridColumn theSColT3;
        private OiBandedGridColumn theSColTQ;
        private OiBandedGridColumn theSColTP;
        private OiBandedGridColumn theSColTY;
        private OiBandedGridBand gridBand15;
        private OiBandedGridBand gridBand16;
        private OiBandedGridBand gridBand17;
        private OiBandedGridBand gridBand18;
        private OiBandedGridBand gridBand19;
    }
}
