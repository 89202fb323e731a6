namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    partial class VerifyUk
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerifyUk));
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabTemplate = new DevExpress.XtraTab.XtraTabPage();
            this.gc = new DevExpress.XtraGrid.GridControl();
            this.b2TemplateErrorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colErrorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colCondition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJustification = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLeftSide = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOperationMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRightSide = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDifference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTab = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRow = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.colClientNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCuratorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategoryClient = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.xtraTabBigData = new DevExpress.XtraTab.XtraTabPage();
            this.gcBD = new DevExpress.XtraGrid.GridControl();
            this.b2BigDataErrorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvBD = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colError = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSection = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRow1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.xtraTabPfr = new DevExpress.XtraTab.XtraTabPage();
            this.gcPfr = new DevExpress.XtraGrid.GridControl();
            this.gcPfrView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColPfrFio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.theColPfrPlace = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColPfrErrorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColPfrMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabCrs = new DevExpress.XtraTab.XtraTabPage();
            this.gcCrs = new DevExpress.XtraGrid.GridControl();
            this.b2CrsErrorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvCrs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOrderSheet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheet1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colError1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colPropertys = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.b2TemplateErrorBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.xtraTabBigData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.b2BigDataErrorBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.xtraTabPfr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPfr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcPfrView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit3)).BeginInit();
            this.xtraTabCrs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcCrs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.b2CrsErrorBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCrs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabTemplate;
            this.xtraTabControl.Size = new System.Drawing.Size(1419, 999);
            this.xtraTabControl.TabIndex = 1;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabTemplate,
            this.xtraTabBigData,
            this.xtraTabPfr,
            this.xtraTabCrs});
            this.xtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabTemplate
            // 
            this.xtraTabTemplate.Controls.Add(this.gc);
            this.xtraTabTemplate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.xtraTabTemplate.Name = "xtraTabTemplate";
            this.xtraTabTemplate.Size = new System.Drawing.Size(1409, 957);
            this.xtraTabTemplate.Text = "Результат проверки";
            // 
            // gc
            // 
            this.gc.DataSource = this.b2TemplateErrorBindingSource;
            this.gc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gc.Location = new System.Drawing.Point(0, 0);
            this.gc.MainView = this.gv;
            this.gc.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gc.Name = "gc";
            this.gc.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.repositoryItemImageComboBox1});
            this.gc.Size = new System.Drawing.Size(1409, 957);
            this.gc.TabIndex = 0;
            this.gc.ToolTipController = this.toolTipController1;
            this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv});
            // 
            // b2TemplateErrorBindingSource
            // 
            this.b2TemplateErrorBindingSource.DataSource = typeof(DrasaVex.Client.Main.Controller.VerifyKS.Result.B2TemplateError);
            // 
            // gv
            // 
            this.gv.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gv.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gv.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCode,
            this.colErrorType,
            this.colCondition,
            this.colJustification,
            this.colLeftSide,
            this.colOperationMark,
            this.colRightSide,
            this.colDifference,
            this.colTab,
            this.colSheet,
            this.colRow,
            this.colSign,
            this.gridColumn1,
            this.colClientNum,
            this.colCuratorCode,
            this.colCategoryClient});
            this.gv.GridControl = this.gc;
            this.gv.GroupCount = 1;
            this.gv.Name = "gv";
            this.gv.OptionsBehavior.Editable = false;
            this.gv.OptionsCustomization.AllowColumnMoving = false;
            this.gv.OptionsCustomization.AllowFilter = false;
            this.gv.OptionsCustomization.AllowGroup = false;
            this.gv.OptionsCustomization.AllowQuickHideColumns = false;
            this.gv.OptionsCustomization.AllowSort = false;
            this.gv.OptionsMenu.EnableColumnMenu = false;
            this.gv.OptionsMenu.EnableFooterMenu = false;
            this.gv.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gv.OptionsView.RowAutoHeight = true;
            this.gv.OptionsView.ShowGroupPanel = false;
            this.gv.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSign, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gv.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gv_RowClick);
            this.gv.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridView1_CustomDrawGroupRow);
            this.gv.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gv_RowCellStyle);
            // 
            // colCode
            // 
            this.colCode.AppearanceCell.Options.UseTextOptions = true;
            this.colCode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCode.Caption = "Номер ошибки";
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            this.colCode.OptionsColumn.FixedWidth = true;
            this.colCode.Visible = true;
            this.colCode.VisibleIndex = 0;
            this.colCode.Width = 90;
            // 
            // colErrorType
            // 
            this.colErrorType.AppearanceCell.Options.UseTextOptions = true;
            this.colErrorType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colErrorType.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colErrorType.Caption = "Формулировка ошибки";
            this.colErrorType.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colErrorType.FieldName = "ErrorType";
            this.colErrorType.Name = "colErrorType";
            this.colErrorType.Visible = true;
            this.colErrorType.VisibleIndex = 1;
            this.colErrorType.Width = 84;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // colCondition
            // 
            this.colCondition.Caption = "Проверочное соотношение Должно выполняться следующее условие";
            this.colCondition.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colCondition.FieldName = "Condition";
            this.colCondition.Name = "colCondition";
            this.colCondition.Visible = true;
            this.colCondition.VisibleIndex = 2;
            this.colCondition.Width = 180;
            // 
            // colJustification
            // 
            this.colJustification.Caption = "Обоснование";
            this.colJustification.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colJustification.FieldName = "Justification";
            this.colJustification.Name = "colJustification";
            this.colJustification.Visible = true;
            this.colJustification.VisibleIndex = 3;
            this.colJustification.Width = 100;
            // 
            // colLeftSide
            // 
            this.colLeftSide.AppearanceCell.Options.UseTextOptions = true;
            this.colLeftSide.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colLeftSide.Caption = "Значение левой части выражения";
            this.colLeftSide.FieldName = "LeftSide";
            this.colLeftSide.Name = "colLeftSide";
            this.colLeftSide.Visible = true;
            this.colLeftSide.VisibleIndex = 4;
            this.colLeftSide.Width = 77;
            // 
            // colOperationMark
            // 
            this.colOperationMark.AppearanceCell.Options.UseTextOptions = true;
            this.colOperationMark.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOperationMark.Caption = "Должно быть";
            this.colOperationMark.FieldName = "OperationMark";
            this.colOperationMark.Name = "colOperationMark";
            this.colOperationMark.OptionsColumn.FixedWidth = true;
            this.colOperationMark.Visible = true;
            this.colOperationMark.VisibleIndex = 5;
            this.colOperationMark.Width = 55;
            // 
            // colRightSide
            // 
            this.colRightSide.AppearanceCell.Options.UseTextOptions = true;
            this.colRightSide.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colRightSide.Caption = "Значение правой части выражения";
            this.colRightSide.FieldName = "RightSide";
            this.colRightSide.Name = "colRightSide";
            this.colRightSide.Visible = true;
            this.colRightSide.VisibleIndex = 6;
            this.colRightSide.Width = 77;
            // 
            // colDifference
            // 
            this.colDifference.AppearanceCell.Options.UseTextOptions = true;
            this.colDifference.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDifference.Caption = "Отклонение";
            this.colDifference.FieldName = "Difference";
            this.colDifference.Name = "colDifference";
            this.colDifference.Visible = true;
            this.colDifference.VisibleIndex = 7;
            this.colDifference.Width = 69;
            // 
            // colTab
            // 
            this.colTab.Caption = ":";
            this.colTab.FieldName = "Tab";
            this.colTab.Name = "colTab";
            this.colTab.Width = 23;
            // 
            // colSheet
            // 
            this.colSheet.AppearanceCell.Options.UseTextOptions = true;
            this.colSheet.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colSheet.Caption = "№ листа";
            this.colSheet.FieldName = "Sheet";
            this.colSheet.Name = "colSheet";
            this.colSheet.OptionsColumn.FixedWidth = true;
            this.colSheet.Visible = true;
            this.colSheet.VisibleIndex = 8;
            this.colSheet.Width = 80;
            // 
            // colRow
            // 
            this.colRow.AppearanceCell.Options.UseTextOptions = true;
            this.colRow.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colRow.Caption = "№ динамич. строки";
            this.colRow.FieldName = "Row";
            this.colRow.Name = "colRow";
            this.colRow.OptionsColumn.FixedWidth = true;
            this.colRow.Visible = true;
            this.colRow.VisibleIndex = 9;
            this.colRow.Width = 50;
            // 
            // colSign
            // 
            this.colSign.Caption = "Признак";
            this.colSign.FieldName = "Sign";
            this.colSign.Name = "colSign";
            this.colSign.Width = 20;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = " ";
            this.gridColumn1.ColumnEdit = this.repositoryItemImageComboBox1;
            this.gridColumn1.FieldName = "IsExistPositionError";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 10;
            this.gridColumn1.Width = 20;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0)});
            this.repositoryItemImageComboBox1.LargeImages = this.imageCollection1;
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "LinkStripped_16.png");
            // 
            // colClientNum
            // 
            this.colClientNum.Caption = "Номер клиента";
            this.colClientNum.FieldName = "ClientNum";
            this.colClientNum.Name = "colClientNum";
            this.colClientNum.Visible = true;
            this.colClientNum.VisibleIndex = 11;
            this.colClientNum.Width = 61;
            // 
            // colCuratorCode
            // 
            this.colCuratorCode.Caption = "Код куратора";
            this.colCuratorCode.FieldName = "CuratorCode";
            this.colCuratorCode.Name = "colCuratorCode";
            this.colCuratorCode.Visible = true;
            this.colCuratorCode.VisibleIndex = 12;
            this.colCuratorCode.Width = 61;
            // 
            // colCategoryClient
            // 
            this.colCategoryClient.Caption = "Категория клиента";
            this.colCategoryClient.FieldName = "ClientCategory";
            this.colCategoryClient.Name = "colCategoryClient";
            this.colCategoryClient.Visible = true;
            this.colCategoryClient.VisibleIndex = 13;
            this.colCategoryClient.Width = 70;
            // 
            // xtraTabBigData
            // 
            this.xtraTabBigData.Controls.Add(this.gcBD);
            this.xtraTabBigData.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.xtraTabBigData.Name = "xtraTabBigData";
            this.xtraTabBigData.Size = new System.Drawing.Size(1409, 957);
            this.xtraTabBigData.Text = "Результат проверки разделов с большими данными";
            // 
            // gcBD
            // 
            this.gcBD.DataSource = this.b2BigDataErrorBindingSource;
            this.gcBD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcBD.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gcBD.Location = new System.Drawing.Point(0, 0);
            this.gcBD.MainView = this.gvBD;
            this.gcBD.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gcBD.MenuManager = this.barManager1;
            this.gcBD.Name = "gcBD";
            this.gcBD.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit2});
            this.gcBD.Size = new System.Drawing.Size(1409, 957);
            this.gcBD.TabIndex = 0;
            this.gcBD.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBD});
            // 
            // b2BigDataErrorBindingSource
            // 
            this.b2BigDataErrorBindingSource.DataSource = typeof(DrasaVex.Client.Main.Controller.VerifyKS.Result.B2BigDataError);
            // 
            // gvBD
            // 
            this.gvBD.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvBD.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvBD.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCount,
            this.colError,
            this.colSection,
            this.colRow1,
            this.colColumn,
            this.colEType});
            this.gvBD.GridControl = this.gcBD;
            this.gvBD.GroupCount = 1;
            this.gvBD.Name = "gvBD";
            this.gvBD.OptionsBehavior.Editable = false;
            this.gvBD.OptionsCustomization.AllowColumnMoving = false;
            this.gvBD.OptionsCustomization.AllowFilter = false;
            this.gvBD.OptionsCustomization.AllowGroup = false;
            this.gvBD.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvBD.OptionsCustomization.AllowSort = false;
            this.gvBD.OptionsMenu.EnableColumnMenu = false;
            this.gvBD.OptionsMenu.EnableFooterMenu = false;
            this.gvBD.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvBD.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gvBD.OptionsView.RowAutoHeight = true;
            this.gvBD.OptionsView.ShowGroupPanel = false;
            this.gvBD.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSection, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvBD.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gvBD_RowClick);
            this.gvBD.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gvBD_CustomDrawGroupRow);
            this.gvBD.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvBD_RowCellStyle);
            this.gvBD.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvBD_FocusedRowChanged);
            this.gvBD.GotFocus += new System.EventHandler(this.gvBD_GotFocus);
            // 
            // colCount
            // 
            this.colCount.Caption = "Графа";
            this.colCount.ColumnEdit = this.repositoryItemMemoEdit2;
            this.colCount.FieldName = "Count";
            this.colCount.Name = "colCount";
            this.colCount.Visible = true;
            this.colCount.VisibleIndex = 0;
            this.colCount.Width = 200;
            // 
            // repositoryItemMemoEdit2
            // 
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // colError
            // 
            this.colError.Caption = "Текст ошибки";
            this.colError.ColumnEdit = this.repositoryItemMemoEdit2;
            this.colError.FieldName = "Error";
            this.colError.Name = "colError";
            this.colError.Visible = true;
            this.colError.VisibleIndex = 1;
            this.colError.Width = 722;
            // 
            // colSection
            // 
            this.colSection.Caption = "Раздел:";
            this.colSection.FieldName = "Section";
            this.colSection.Name = "colSection";
            this.colSection.Visible = true;
            this.colSection.VisibleIndex = 2;
            this.colSection.Width = 224;
            // 
            // colRow1
            // 
            this.colRow1.Caption = "Строка";
            this.colRow1.FieldName = "Row";
            this.colRow1.Name = "colRow1";
            this.colRow1.Width = 224;
            // 
            // colColumn
            // 
            this.colColumn.Caption = "Колонка:";
            this.colColumn.FieldName = "Column";
            this.colColumn.Name = "colColumn";
            this.colColumn.Width = 230;
            // 
            // colEType
            // 
            this.colEType.Caption = "Тип ошибки";
            this.colEType.FieldName = "ErrorType";
            this.colEType.Name = "colEType";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barButtonItem7});
            this.barManager1.MaxItemId = 7;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Right;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7)});
            this.bar1.Offset = 3;
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.OnlyMenu;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.Text = "Tools";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Hint = "Закрыть протокол";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.Image")));
            this.barButtonItem2.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.LargeImage")));
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Hint = "Экспорт протокола в HTML";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.Image")));
            this.barButtonItem1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.LargeImage")));
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Hint = "Экспорт в Excel";
            this.barButtonItem4.Id = 3;
            this.barButtonItem4.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.Image")));
            this.barButtonItem4.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.LargeImage")));
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Hint = "Режим отображения";
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.Image")));
            this.barButtonItem3.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.LargeImage")));
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Hint = "Открыть протокол в блокноте";
            this.barButtonItem6.Id = 5;
            this.barButtonItem6.ImageOptions.Image = global::DrasaVex.Client.Main.Controller.Properties.Resources.notepad;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Hint = "Экспорт полного протокола в CSV";
            this.barButtonItem5.Id = 4;
            this.barButtonItem5.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.Image")));
            this.barButtonItem5.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.LargeImage")));
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "Экспорт протокола в БД SQLite";
            this.barButtonItem7.Hint = "Экспорт протокола в БД SQLite";
            this.barButtonItem7.Id = 6;
            this.barButtonItem7.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.ImageOptions.Image")));
            this.barButtonItem7.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.ImageOptions.LargeImage")));
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.barDockControlTop.Size = new System.Drawing.Size(1471, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 999);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.barDockControlBottom.Size = new System.Drawing.Size(1471, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 999);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1419, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.barDockControlRight.Size = new System.Drawing.Size(52, 999);
            // 
            // xtraTabPfr
            // 
            this.xtraTabPfr.Controls.Add(this.gcPfr);
            this.xtraTabPfr.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.xtraTabPfr.Name = "xtraTabPfr";
            this.xtraTabPfr.Size = new System.Drawing.Size(1409, 957);
            this.xtraTabPfr.Text = "Результат проверки ПФР-разделов";
            // 
            // gcPfr
            // 
            this.gcPfr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcPfr.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gcPfr.Location = new System.Drawing.Point(0, 0);
            this.gcPfr.MainView = this.gcPfrView;
            this.gcPfr.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gcPfr.Name = "gcPfr";
            this.gcPfr.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit3});
            this.gcPfr.Size = new System.Drawing.Size(1409, 957);
            this.gcPfr.TabIndex = 1;
            this.gcPfr.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gcPfrView});
            // 
            // gcPfrView
            // 
            this.gcPfrView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColPfrFio,
            this.theColPfrPlace,
            this.theColPfrErrorType,
            this.theColPfrMessage});
            this.gcPfrView.GridControl = this.gcPfr;
            this.gcPfrView.Name = "gcPfrView";
            this.gcPfrView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gcPfrView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gcPfrView.OptionsBehavior.Editable = false;
            this.gcPfrView.OptionsCustomization.AllowColumnMoving = false;
            this.gcPfrView.OptionsCustomization.AllowFilter = false;
            this.gcPfrView.OptionsCustomization.AllowGroup = false;
            this.gcPfrView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gcPfrView.OptionsCustomization.AllowSort = false;
            this.gcPfrView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gcPfrView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gcPfrView.OptionsView.RowAutoHeight = true;
            this.gcPfrView.OptionsView.ShowDetailButtons = false;
            this.gcPfrView.OptionsView.ShowGroupPanel = false;
            this.gcPfrView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gcPfrView_CustomDrawCell);
            this.gcPfrView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gcPfrView_FocusedRowChanged);
            // 
            // theColPfrFio
            // 
            this.theColPfrFio.Caption = "ФИО";
            this.theColPfrFio.ColumnEdit = this.repositoryItemMemoEdit3;
            this.theColPfrFio.FieldName = "Fio";
            this.theColPfrFio.Name = "theColPfrFio";
            this.theColPfrFio.Visible = true;
            this.theColPfrFio.VisibleIndex = 0;
            this.theColPfrFio.Width = 160;
            // 
            // repositoryItemMemoEdit3
            // 
            this.repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
            // 
            // theColPfrPlace
            // 
            this.theColPfrPlace.Caption = "Место";
            this.theColPfrPlace.ColumnEdit = this.repositoryItemMemoEdit3;
            this.theColPfrPlace.FieldName = "Place";
            this.theColPfrPlace.Name = "theColPfrPlace";
            this.theColPfrPlace.Visible = true;
            this.theColPfrPlace.VisibleIndex = 1;
            this.theColPfrPlace.Width = 175;
            // 
            // theColPfrErrorType
            // 
            this.theColPfrErrorType.Caption = "Тип ошибки";
            this.theColPfrErrorType.FieldName = "ErrorType";
            this.theColPfrErrorType.Name = "theColPfrErrorType";
            this.theColPfrErrorType.Visible = true;
            this.theColPfrErrorType.VisibleIndex = 2;
            this.theColPfrErrorType.Width = 120;
            // 
            // theColPfrMessage
            // 
            this.theColPfrMessage.Caption = "Текст ошибки или предупреждения";
            this.theColPfrMessage.ColumnEdit = this.repositoryItemMemoEdit3;
            this.theColPfrMessage.FieldName = "Message";
            this.theColPfrMessage.Name = "theColPfrMessage";
            this.theColPfrMessage.Visible = true;
            this.theColPfrMessage.VisibleIndex = 3;
            this.theColPfrMessage.Width = 467;
            // 
            // xtraTabCrs
            // 
            this.xtraTabCrs.Controls.Add(this.gcCrs);
            this.xtraTabCrs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.xtraTabCrs.Name = "xtraTabCrs";
            this.xtraTabCrs.Size = new System.Drawing.Size(1409, 957);
            this.xtraTabCrs.Text = "Результаты проверки ОЭСР-разделов";
            // 
            // gcCrs
            // 
            this.gcCrs.DataSource = this.b2CrsErrorBindingSource;
            this.gcCrs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcCrs.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gcCrs.Location = new System.Drawing.Point(0, 0);
            this.gcCrs.MainView = this.gvCrs;
            this.gcCrs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gcCrs.Name = "gcCrs";
            this.gcCrs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit4,
            this.repositoryItemTextEdit1,
            this.repositoryItemMemoEdit5});
            this.gcCrs.Size = new System.Drawing.Size(1409, 957);
            this.gcCrs.TabIndex = 1;
            this.gcCrs.ToolTipController = this.toolTipController1;
            this.gcCrs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCrs});
            // 
            // b2CrsErrorBindingSource
            // 
            this.b2CrsErrorBindingSource.DataSource = typeof(DrasaVex.Client.Main.Controller.VerifyKS.Result.B2CrsError);
            // 
            // gvCrs
            // 
            this.gvCrs.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvCrs.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvCrs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOrderSheet,
            this.colSheet1,
            this.colSheetId,
            this.colCaption,
            this.colError1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.colPropertys,
            this.gridColumn6});
            this.gvCrs.GridControl = this.gcCrs;
            this.gvCrs.Name = "gvCrs";
            this.gvCrs.OptionsBehavior.Editable = false;
            this.gvCrs.OptionsCustomization.AllowColumnMoving = false;
            this.gvCrs.OptionsCustomization.AllowFilter = false;
            this.gvCrs.OptionsCustomization.AllowGroup = false;
            this.gvCrs.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvCrs.OptionsCustomization.AllowSort = false;
            this.gvCrs.OptionsMenu.EnableColumnMenu = false;
            this.gvCrs.OptionsMenu.EnableFooterMenu = false;
            this.gvCrs.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvCrs.OptionsView.AllowCellMerge = true;
            this.gvCrs.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gvCrs.OptionsView.RowAutoHeight = true;
            this.gvCrs.OptionsView.ShowGroupPanel = false;
            this.gvCrs.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gvCrs_RowClick);
            this.gvCrs.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gvCrs_CellMerge);
            this.gvCrs.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvCrs_RowCellStyle);
            this.gvCrs.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvCrs_RowStyle);
            this.gvCrs.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvCrs_FocusedRowChanged);
            // 
            // colOrderSheet
            // 
            this.colOrderSheet.FieldName = "OrderSheet";
            this.colOrderSheet.Name = "colOrderSheet";
            // 
            // colSheet1
            // 
            this.colSheet1.FieldName = "Sheet";
            this.colSheet1.Name = "colSheet1";
            // 
            // colSheetId
            // 
            this.colSheetId.FieldName = "SheetId";
            this.colSheetId.Name = "colSheetId";
            // 
            // colCaption
            // 
            this.colCaption.Caption = "Заголовок";
            this.colCaption.ColumnEdit = this.repositoryItemMemoEdit4;
            this.colCaption.FieldName = "Caption";
            this.colCaption.Name = "colCaption";
            this.colCaption.OptionsColumn.FixedWidth = true;
            this.colCaption.Visible = true;
            this.colCaption.VisibleIndex = 0;
            this.colCaption.Width = 295;
            // 
            // repositoryItemMemoEdit4
            // 
            this.repositoryItemMemoEdit4.Name = "repositoryItemMemoEdit4";
            // 
            // colError1
            // 
            this.colError1.Caption = "Ошибки";
            this.colError1.ColumnEdit = this.repositoryItemMemoEdit4;
            this.colError1.FieldName = "Error";
            this.colError1.Name = "colError1";
            this.colError1.Visible = true;
            this.colError1.VisibleIndex = 2;
            this.colError1.Width = 473;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Номер клиента";
            this.gridColumn2.FieldName = "ClientNo";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 3;
            this.gridColumn2.Width = 35;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Куратор клиента";
            this.gridColumn3.FieldName = "ClientCurator";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 4;
            this.gridColumn3.Width = 35;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Категория клиента";
            this.gridColumn4.FieldName = "ClientCategory";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 5;
            this.gridColumn4.Width = 44;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Код ошибки";
            this.gridColumn5.ColumnEdit = this.repositoryItemMemoEdit5;
            this.gridColumn5.FieldName = "ErrorCode";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 1;
            this.gridColumn5.Width = 40;
            // 
            // repositoryItemMemoEdit5
            // 
            this.repositoryItemMemoEdit5.Appearance.Options.UseTextOptions = true;
            this.repositoryItemMemoEdit5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemMemoEdit5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.repositoryItemMemoEdit5.Name = "repositoryItemMemoEdit5";
            // 
            // colPropertys
            // 
            this.colPropertys.FieldName = "Propertys";
            this.colPropertys.Name = "colPropertys";
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "gridColumn6";
            this.gridColumn6.FieldName = "ErrorLevel";
            this.gridColumn6.Name = "gridColumn6";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.Appearance.Options.UseTextOptions = true;
            this.repositoryItemTextEdit1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "*.html";
            // 
            // VerifyUk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "VerifyUk";
            this.Size = new System.Drawing.Size(1471, 999);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabTemplate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.b2TemplateErrorBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.xtraTabBigData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcBD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.b2BigDataErrorBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.xtraTabPfr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcPfr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcPfrView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit3)).EndInit();
            this.xtraTabCrs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcCrs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.b2CrsErrorBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCrs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabTemplate;
        private DevExpress.XtraGrid.GridControl gc;
        private DevExpress.XtraGrid.Views.Grid.GridView gv;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabPage xtraTabBigData;
        private DevExpress.XtraGrid.GridControl gcBD;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBD;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPfr;
        private System.Windows.Forms.BindingSource b2TemplateErrorBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorType;
        private DevExpress.XtraGrid.Columns.GridColumn colCondition;
        private DevExpress.XtraGrid.Columns.GridColumn colJustification;
        private DevExpress.XtraGrid.Columns.GridColumn colLeftSide;
        private DevExpress.XtraGrid.Columns.GridColumn colOperationMark;
        private DevExpress.XtraGrid.Columns.GridColumn colRightSide;
        private DevExpress.XtraGrid.Columns.GridColumn colDifference;
        private DevExpress.XtraGrid.Columns.GridColumn colTab;
        private DevExpress.XtraGrid.Columns.GridColumn colSheet;
        private DevExpress.XtraGrid.Columns.GridColumn colRow;
        private DevExpress.XtraGrid.Columns.GridColumn colSign;
        private System.Windows.Forms.BindingSource b2BigDataErrorBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colCount;
        private DevExpress.XtraGrid.Columns.GridColumn colError;
        private DevExpress.XtraGrid.Columns.GridColumn colSection;
        private DevExpress.XtraGrid.Columns.GridColumn colRow1;
        private DevExpress.XtraGrid.Columns.GridColumn colColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private DevExpress.XtraGrid.GridControl gcPfr;
        private DevExpress.XtraGrid.Views.Grid.GridView gcPfrView;
        private DevExpress.XtraGrid.Columns.GridColumn theColPfrFio;
        private DevExpress.XtraGrid.Columns.GridColumn theColPfrPlace;
        private DevExpress.XtraGrid.Columns.GridColumn theColPfrMessage;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn theColPfrErrorType;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraTab.XtraTabPage xtraTabCrs;
        private DevExpress.XtraGrid.GridControl gcCrs;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCrs;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit4;
        private System.Windows.Forms.BindingSource b2CrsErrorBindingSource;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderSheet;
        private DevExpress.XtraGrid.Columns.GridColumn colSheet1;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetId;
        private DevExpress.XtraGrid.Columns.GridColumn colCaption;
        private DevExpress.XtraGrid.Columns.GridColumn colError1;
        private DevExpress.XtraGrid.Columns.GridColumn colPropertys;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn colClientNum;
        private DevExpress.XtraGrid.Columns.GridColumn colCuratorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCategoryClient;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraGrid.Columns.GridColumn colEType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
    }
}
