namespace DrasaVex.Client.Security.Admin
{
	partial class PermissionForm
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
			DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PermissionForm));
			this.tabPane = new DevExpress.XtraBars.Navigation.TabPane();
			this.tpGlobalAction = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.gcGlobal = new DevExpress.XtraGrid.GridControl();
			this.gvGlobal = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.rceGrant = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.tpTpActions = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.btnUncheckAllTaxPayer = new DevExpress.XtraEditors.SimpleButton();
			this.gcTaxPayer = new DevExpress.XtraGrid.GridControl();
			this.gvTaxPayer = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.btnRevokeAllTaxPayer = new DevExpress.XtraEditors.SimpleButton();
			this.btnGrantAllTaxPayer = new DevExpress.XtraEditors.SimpleButton();
			this.tpBranchActions = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
			this.btnUncheckAllBranch = new DevExpress.XtraEditors.SimpleButton();
			this.gcBranch = new DevExpress.XtraGrid.GridControl();
			this.gvBranch = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.repositoryItemPictureEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.btnRwevokeAllBranch = new DevExpress.XtraEditors.SimpleButton();
			this.btmGrantAllBranch = new DevExpress.XtraEditors.SimpleButton();
			this.tpStreamActions = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
			this.btnUncheckAllStreams = new DevExpress.XtraEditors.SimpleButton();
			this.gcReportStream = new DevExpress.XtraGrid.GridControl();
			this.gvReportStream = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemMemoEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.btnRevokeAllStream = new DevExpress.XtraEditors.SimpleButton();
			this.btnGrantAllStream = new DevExpress.XtraEditors.SimpleButton();
			this.tpDocActions = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
			this.lbSelectedDocTypes = new DevExpress.XtraEditors.LabelControl();
			this.gcSelectedDocs = new DevExpress.XtraGrid.GridControl();
			this.gvSelectedDocs = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemPictureEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.repositoryItemCheckEdit12 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEdit13 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemMemoEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.gridPermMultiBlock = new DevExpress.XtraGrid.GridControl();
			this.gvPermMultiBlock = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPermBlockId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderNum = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDisplayText = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEdit11 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.btnDeletePermDocType = new DevExpress.XtraEditors.SimpleButton();
			this.btnEditPermDocType = new DevExpress.XtraEditors.SimpleButton();
			this.gcDocTypeActions = new DevExpress.XtraEditors.GroupControl();
			this.btnUncheckAllDoc = new DevExpress.XtraEditors.SimpleButton();
			this.gcPermMultiBlockActions = new DevExpress.XtraGrid.GridControl();
			this.gvPermMultiBlockActions = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit10 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemMemoEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.btnRevokeAllDoc = new DevExpress.XtraEditors.SimpleButton();
			this.btnGrantAllDoc = new DevExpress.XtraEditors.SimpleButton();
			this.btnDecOrderNum = new DevExpress.XtraEditors.SimpleButton();
			this.btnAddPermDocType = new DevExpress.XtraEditors.SimpleButton();
			this.btnIncOrderNum = new DevExpress.XtraEditors.SimpleButton();
			this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.tpTaxPayers = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			this.btnTaxPayerListEdit = new DevExpress.XtraEditors.SimpleButton();
			this.gcTaxPayers = new DevExpress.XtraGrid.GridControl();
			this.gvTaxPayers = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colPic = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemPictureEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit14 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.tpBranchOffices = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			this.gcBranches = new DevExpress.XtraGrid.GridControl();
			this.gvBranches = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemPictureEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.btnBrancOfficeListEdit = new DevExpress.XtraEditors.SimpleButton();
			this.tpReportStreams = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.gcReportStreams = new DevExpress.XtraGrid.GridControl();
			this.gvReportStreams = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemPictureEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.gridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn27 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsUseInRole = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit15 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.lbCaption = new DevExpress.XtraEditors.LabelControl();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.tabPane)).BeginInit();
			this.tabPane.SuspendLayout();
			this.tpGlobalAction.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcGlobal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvGlobal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rceGrant)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
			this.tpTpActions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcTaxPayer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvTaxPayer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit6)).BeginInit();
			this.tpBranchActions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
			this.groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcBranch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvBranch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).BeginInit();
			this.tpStreamActions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
			this.groupControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcReportStream)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvReportStream)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit3)).BeginInit();
			this.tpDocActions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
			this.groupControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcSelectedDocs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvSelectedDocs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridPermMultiBlock)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvPermMultiBlock)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gcDocTypeActions)).BeginInit();
			this.gcDocTypeActions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcPermMultiBlockActions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvPermMultiBlockActions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
			this.groupControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.tpTaxPayers.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcTaxPayers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvTaxPayers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit14)).BeginInit();
			this.tpBranchOffices.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcBranches)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvBranches)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			this.tpReportStreams.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcReportStreams)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvReportStreams)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabPane
			// 
			this.tabPane.Controls.Add(this.tpGlobalAction);
			this.tabPane.Controls.Add(this.tpTpActions);
			this.tabPane.Controls.Add(this.tpBranchActions);
			this.tabPane.Controls.Add(this.tpStreamActions);
			this.tabPane.Controls.Add(this.tpDocActions);
			this.tabPane.Controls.Add(this.tpTaxPayers);
			this.tabPane.Controls.Add(this.tpBranchOffices);
			this.tabPane.Controls.Add(this.tpReportStreams);
			this.tabPane.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabPane.Location = new System.Drawing.Point(0, 66);
			this.tabPane.Name = "tabPane";
			this.tabPane.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
			this.tpTaxPayers,
			this.tpBranchOffices,
			this.tpReportStreams,
			this.tpGlobalAction,
			this.tpTpActions,
			this.tpBranchActions,
			this.tpStreamActions,
			this.tpDocActions});
			this.tabPane.RegularSize = new System.Drawing.Size(790, 509);
			this.tabPane.SelectedPage = this.tpTpActions;
			this.tabPane.Size = new System.Drawing.Size(790, 509);
			this.tabPane.TabIndex = 0;
			this.tabPane.Text = "tabPane1";
			// 
			// tpGlobalAction
			// 
			this.tpGlobalAction.Caption = "Общие действия";
			this.tpGlobalAction.Controls.Add(this.groupControl1);
			this.tpGlobalAction.Name = "tpGlobalAction";
			this.tpGlobalAction.Size = new System.Drawing.Size(772, 464);
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.gcGlobal);
			this.groupControl1.Controls.Add(this.labelControl7);
			this.groupControl1.Controls.Add(this.labelControl6);
			this.groupControl1.Controls.Add(this.labelControl5);
			this.groupControl1.Controls.Add(this.labelControl4);
			this.groupControl1.Controls.Add(this.labelControl3);
			this.groupControl1.Location = new System.Drawing.Point(3, 3);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(766, 289);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "Действия, не связанные с конкретным налогоплательщиком, комплектом отчетности и т.п.";
			// 
			// gcGlobal
			// 
			this.gcGlobal.Location = new System.Drawing.Point(5, 23);
			this.gcGlobal.MainView = this.gvGlobal;
			this.gcGlobal.Name = "gcGlobal";
			this.gcGlobal.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemPictureEdit1,
			this.rceGrant,
			this.repositoryItemCheckEdit2});
			this.gcGlobal.Size = new System.Drawing.Size(756, 148);
			this.gcGlobal.TabIndex = 18;
			this.gcGlobal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvGlobal});
			// 
			// gvGlobal
			// 
			this.gvGlobal.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn1,
			this.gridColumn2,
			this.gridColumn3});
			this.gvGlobal.GridControl = this.gcGlobal;
			this.gvGlobal.Name = "gvGlobal";
			this.gvGlobal.OptionsCustomization.AllowColumnMoving = false;
			this.gvGlobal.OptionsCustomization.AllowFilter = false;
			this.gvGlobal.OptionsCustomization.AllowGroup = false;
			this.gvGlobal.OptionsCustomization.AllowQuickHideColumns = false;
			this.gvGlobal.OptionsCustomization.AllowSort = false;
			this.gvGlobal.OptionsMenu.EnableColumnMenu = false;
			this.gvGlobal.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvGlobal.OptionsView.ShowGroupPanel = false;
			this.gvGlobal.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvGlobal.OptionsView.ShowIndicator = false;
			this.gvGlobal.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvGlobal.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvGlobal_CellValueChanged);
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "Разрешено";
			this.gridColumn1.ColumnEdit = this.rceGrant;
			this.gridColumn1.FieldName = "Grant";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.OptionsColumn.AllowSize = false;
			this.gridColumn1.OptionsColumn.FixedWidth = true;
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			this.gridColumn1.Width = 66;
			// 
			// rceGrant
			// 
			this.rceGrant.AutoHeight = false;
			this.rceGrant.Name = "rceGrant";
			this.rceGrant.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
			// 
			// gridColumn2
			// 
			this.gridColumn2.Caption = "Запрещено";
			this.gridColumn2.ColumnEdit = this.repositoryItemCheckEdit2;
			this.gridColumn2.FieldName = "Revoke";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.OptionsColumn.AllowSize = false;
			this.gridColumn2.OptionsColumn.FixedWidth = true;
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 1;
			this.gridColumn2.Width = 65;
			// 
			// repositoryItemCheckEdit2
			// 
			this.repositoryItemCheckEdit2.AutoHeight = false;
			this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
			this.repositoryItemCheckEdit2.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit2_EditValueChanged);
			// 
			// gridColumn3
			// 
			this.gridColumn3.Caption = "Действие";
			this.gridColumn3.FieldName = "Description";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.OptionsColumn.AllowEdit = false;
			this.gridColumn3.Visible = true;
			this.gridColumn3.VisibleIndex = 2;
			this.gridColumn3.Width = 548;
			// 
			// repositoryItemPictureEdit1
			// 
			this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
			this.repositoryItemPictureEdit1.ZoomAccelerationFactor = 1D;
			// 
			// labelControl7
			// 
			this.labelControl7.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 148);
			this.labelControl7.Appearance.Options.UseForeColor = true;
			this.labelControl7.Location = new System.Drawing.Point(5, 260);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(439, 13);
			this.labelControl7.TabIndex = 5;
			this.labelControl7.Text = "- редактирование документа при наличии документооборота в официальной стадии.";
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 148);
			this.labelControl6.Appearance.Options.UseForeColor = true;
			this.labelControl6.Location = new System.Drawing.Point(5, 241);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(179, 13);
			this.labelControl6.TabIndex = 4;
			this.labelControl6.Text = "- закрытие комплекта отчетности;";
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 148);
			this.labelControl5.Appearance.Options.UseForeColor = true;
			this.labelControl5.Location = new System.Drawing.Point(5, 222);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(264, 13);
			this.labelControl5.TabIndex = 3;
			this.labelControl5.Text = "- изменение версии бланков отчетных документов;";
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 148);
			this.labelControl4.Appearance.Options.UseForeColor = true;
			this.labelControl4.Location = new System.Drawing.Point(5, 203);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(171, 13);
			this.labelControl4.TabIndex = 2;
			this.labelControl4.Text = "- слияние комплекта отчетности;";
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 148);
			this.labelControl3.Appearance.Options.UseForeColor = true;
			this.labelControl3.Location = new System.Drawing.Point(5, 184);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(181, 13);
			this.labelControl3.TabIndex = 1;
			this.labelControl3.Text = "Специальные операции включают:";
			// 
			// tpTpActions
			// 
			this.tpTpActions.Caption = "Действия с налогоплательщиками";
			this.tpTpActions.Controls.Add(this.groupControl2);
			this.tpTpActions.Name = "tpTpActions";
			this.tpTpActions.Size = new System.Drawing.Size(772, 464);
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.btnUncheckAllTaxPayer);
			this.groupControl2.Controls.Add(this.gcTaxPayer);
			this.groupControl2.Controls.Add(this.btnRevokeAllTaxPayer);
			this.groupControl2.Controls.Add(this.btnGrantAllTaxPayer);
			this.groupControl2.Location = new System.Drawing.Point(3, 3);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(766, 229);
			this.groupControl2.TabIndex = 1;
			this.groupControl2.Text = "Действия со всеми налогоплательщиками (головными организациями или предпринимателями)";
			// 
			// btnUncheckAllTaxPayer
			// 
			this.btnUncheckAllTaxPayer.Location = new System.Drawing.Point(227, 182);
			this.btnUncheckAllTaxPayer.Name = "btnUncheckAllTaxPayer";
			this.btnUncheckAllTaxPayer.Size = new System.Drawing.Size(129, 25);
			this.btnUncheckAllTaxPayer.TabIndex = 10;
			this.btnUncheckAllTaxPayer.Text = "Снять все отметки";
			this.btnUncheckAllTaxPayer.Click += new System.EventHandler(this.btnUncheckAllTaxPayer_Click);
			// 
			// gcTaxPayer
			// 
			this.gcTaxPayer.Location = new System.Drawing.Point(5, 23);
			this.gcTaxPayer.MainView = this.gvTaxPayer;
			this.gcTaxPayer.Name = "gcTaxPayer";
			this.gcTaxPayer.Size = new System.Drawing.Size(756, 147);
			this.gcTaxPayer.TabIndex = 9;
			this.gcTaxPayer.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvTaxPayer});
			// 
			// gvTaxPayer
			// 
			this.gvTaxPayer.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gvTaxPayer.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn4,
			this.gridColumn5,
			this.gridColumn6});
			this.gvTaxPayer.GridControl = this.gcTaxPayer;
			this.gvTaxPayer.Name = "gvTaxPayer";
			this.gvTaxPayer.OptionsCustomization.AllowColumnMoving = false;
			this.gvTaxPayer.OptionsCustomization.AllowColumnResizing = false;
			this.gvTaxPayer.OptionsCustomization.AllowFilter = false;
			this.gvTaxPayer.OptionsCustomization.AllowGroup = false;
			this.gvTaxPayer.OptionsCustomization.AllowQuickHideColumns = false;
			this.gvTaxPayer.OptionsCustomization.AllowRowSizing = true;
			this.gvTaxPayer.OptionsCustomization.AllowSort = false;
			this.gvTaxPayer.OptionsMenu.EnableColumnMenu = false;
			this.gvTaxPayer.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvTaxPayer.OptionsView.RowAutoHeight = true;
			this.gvTaxPayer.OptionsView.ShowGroupPanel = false;
			this.gvTaxPayer.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvTaxPayer.OptionsView.ShowIndicator = false;
			this.gvTaxPayer.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn4
			// 
			this.gridColumn4.Caption = "Разрешено";
			repositoryItemCheckEdit3.AutoHeight = false;
			repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
			this.gridColumn4.ColumnEdit = repositoryItemCheckEdit3;
			this.gridColumn4.FieldName = "Grant";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.OptionsColumn.AllowSize = false;
			this.gridColumn4.OptionsColumn.FixedWidth = true;
			this.gridColumn4.Visible = true;
			this.gridColumn4.VisibleIndex = 0;
			this.gridColumn4.Width = 66;
			// 
			// gridColumn5
			// 
			this.gridColumn5.Caption = "Запрещено";
			this.gridColumn5.ColumnEdit = repositoryItemCheckEdit3;
			this.gridColumn5.FieldName = "Revoke";
			this.gridColumn5.Name = "gridColumn5";
			this.gridColumn5.OptionsColumn.AllowSize = false;
			this.gridColumn5.OptionsColumn.FixedWidth = true;
			this.gridColumn5.Visible = true;
			this.gridColumn5.VisibleIndex = 1;
			this.gridColumn5.Width = 66;
			// 
			// gridColumn6
			// 
			this.gridColumn6.Caption = "Действие";
			repositoryItemMemoEdit6.Name = "repositoryItemMemoEdit6";
			this.gridColumn6.ColumnEdit = repositoryItemMemoEdit6;
			this.gridColumn6.FieldName = "Description";
			this.gridColumn6.Name = "gridColumn6";
			this.gridColumn6.OptionsColumn.AllowEdit = false;
			this.gridColumn6.Visible = true;
			this.gridColumn6.VisibleIndex = 2;
			this.gridColumn6.Width = 700;
			// 
			// btnRevokeAllTaxPayer
			// 
			this.btnRevokeAllTaxPayer.Location = new System.Drawing.Point(116, 182);
			this.btnRevokeAllTaxPayer.Name = "btnRevokeAllTaxPayer";
			this.btnRevokeAllTaxPayer.Size = new System.Drawing.Size(105, 25);
			this.btnRevokeAllTaxPayer.TabIndex = 8;
			this.btnRevokeAllTaxPayer.Text = "Запретить всё";
			this.btnRevokeAllTaxPayer.Click += new System.EventHandler(this.btnRevokeAllTaxPayer_Click);
			// 
			// btnGrantAllTaxPayer
			// 
			this.btnGrantAllTaxPayer.Location = new System.Drawing.Point(5, 182);
			this.btnGrantAllTaxPayer.Name = "btnGrantAllTaxPayer";
			this.btnGrantAllTaxPayer.Size = new System.Drawing.Size(105, 25);
			this.btnGrantAllTaxPayer.TabIndex = 7;
			this.btnGrantAllTaxPayer.Text = "Разрешить всё";
			this.btnGrantAllTaxPayer.Click += new System.EventHandler(this.btnGrantAllTaxPayer_Click);
			// 
			// tpBranchActions
			// 
			this.tpBranchActions.Caption = "Действия с обособленными подразделениями";
			this.tpBranchActions.Controls.Add(this.groupControl3);
			this.tpBranchActions.Name = "tpBranchActions";
			this.tpBranchActions.Size = new System.Drawing.Size(772, 464);
			// 
			// groupControl3
			// 
			this.groupControl3.Controls.Add(this.btnUncheckAllBranch);
			this.groupControl3.Controls.Add(this.gcBranch);
			this.groupControl3.Controls.Add(this.btnRwevokeAllBranch);
			this.groupControl3.Controls.Add(this.btmGrantAllBranch);
			this.groupControl3.Location = new System.Drawing.Point(0, 3);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size(769, 229);
			this.groupControl3.TabIndex = 2;
			this.groupControl3.Text = "Действия со всеми обособленными подразделениями";
			// 
			// btnUncheckAllBranch
			// 
			this.btnUncheckAllBranch.Location = new System.Drawing.Point(229, 189);
			this.btnUncheckAllBranch.Name = "btnUncheckAllBranch";
			this.btnUncheckAllBranch.Size = new System.Drawing.Size(129, 25);
			this.btnUncheckAllBranch.TabIndex = 21;
			this.btnUncheckAllBranch.Text = "Снять все отметки";
			this.btnUncheckAllBranch.Click += new System.EventHandler(this.btnUncheckAllBranch_Click);
			// 
			// gcBranch
			// 
			this.gcBranch.Location = new System.Drawing.Point(7, 23);
			this.gcBranch.MainView = this.gvBranch;
			this.gcBranch.Name = "gcBranch";
			this.gcBranch.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemPictureEdit3,
			this.repositoryItemCheckEdit5,
			this.repositoryItemCheckEdit6,
			this.repositoryItemMemoEdit2});
			this.gcBranch.Size = new System.Drawing.Size(757, 155);
			this.gcBranch.TabIndex = 20;
			this.gcBranch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvBranch});
			// 
			// gvBranch
			// 
			this.gvBranch.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn7,
			this.gridColumn8,
			this.gridColumn9});
			this.gvBranch.GridControl = this.gcBranch;
			this.gvBranch.Name = "gvBranch";
			this.gvBranch.OptionsCustomization.AllowColumnMoving = false;
			this.gvBranch.OptionsCustomization.AllowFilter = false;
			this.gvBranch.OptionsCustomization.AllowGroup = false;
			this.gvBranch.OptionsCustomization.AllowQuickHideColumns = false;
			this.gvBranch.OptionsCustomization.AllowSort = false;
			this.gvBranch.OptionsMenu.EnableColumnMenu = false;
			this.gvBranch.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvBranch.OptionsView.RowAutoHeight = true;
			this.gvBranch.OptionsView.ShowGroupPanel = false;
			this.gvBranch.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvBranch.OptionsView.ShowIndicator = false;
			this.gvBranch.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn7
			// 
			this.gridColumn7.Caption = "Разрешено";
			this.gridColumn7.ColumnEdit = this.repositoryItemCheckEdit5;
			this.gridColumn7.FieldName = "Grant";
			this.gridColumn7.Name = "gridColumn7";
			this.gridColumn7.OptionsColumn.AllowSize = false;
			this.gridColumn7.OptionsColumn.FixedWidth = true;
			this.gridColumn7.Visible = true;
			this.gridColumn7.VisibleIndex = 0;
			this.gridColumn7.Width = 66;
			// 
			// repositoryItemCheckEdit5
			// 
			this.repositoryItemCheckEdit5.AutoHeight = false;
			this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
			this.repositoryItemCheckEdit5.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit5_EditValueChanged);
			// 
			// gridColumn8
			// 
			this.gridColumn8.Caption = "Запрещено";
			this.gridColumn8.ColumnEdit = this.repositoryItemCheckEdit6;
			this.gridColumn8.FieldName = "Revoke";
			this.gridColumn8.Name = "gridColumn8";
			this.gridColumn8.OptionsColumn.AllowSize = false;
			this.gridColumn8.OptionsColumn.FixedWidth = true;
			this.gridColumn8.Visible = true;
			this.gridColumn8.VisibleIndex = 1;
			this.gridColumn8.Width = 65;
			// 
			// repositoryItemCheckEdit6
			// 
			this.repositoryItemCheckEdit6.AutoHeight = false;
			this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
			this.repositoryItemCheckEdit6.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit6_EditValueChanged);
			// 
			// gridColumn9
			// 
			this.gridColumn9.Caption = "Действие";
			this.gridColumn9.ColumnEdit = this.repositoryItemMemoEdit2;
			this.gridColumn9.FieldName = "Description";
			this.gridColumn9.Name = "gridColumn9";
			this.gridColumn9.OptionsColumn.AllowEdit = false;
			this.gridColumn9.Visible = true;
			this.gridColumn9.VisibleIndex = 2;
			this.gridColumn9.Width = 548;
			// 
			// repositoryItemMemoEdit2
			// 
			this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
			// 
			// repositoryItemPictureEdit3
			// 
			this.repositoryItemPictureEdit3.Name = "repositoryItemPictureEdit3";
			this.repositoryItemPictureEdit3.ZoomAccelerationFactor = 1D;
			// 
			// btnRwevokeAllBranch
			// 
			this.btnRwevokeAllBranch.Location = new System.Drawing.Point(118, 189);
			this.btnRwevokeAllBranch.Name = "btnRwevokeAllBranch";
			this.btnRwevokeAllBranch.Size = new System.Drawing.Size(105, 25);
			this.btnRwevokeAllBranch.TabIndex = 8;
			this.btnRwevokeAllBranch.Text = "Запретить всё";
			this.btnRwevokeAllBranch.Click += new System.EventHandler(this.btnRwevokeAllBranch_Click);
			// 
			// btmGrantAllBranch
			// 
			this.btmGrantAllBranch.Location = new System.Drawing.Point(7, 189);
			this.btmGrantAllBranch.Name = "btmGrantAllBranch";
			this.btmGrantAllBranch.Size = new System.Drawing.Size(105, 25);
			this.btmGrantAllBranch.TabIndex = 7;
			this.btmGrantAllBranch.Text = "Разрешить всё";
			this.btmGrantAllBranch.Click += new System.EventHandler(this.btmGrantAllBranch_Click);
			// 
			// tpStreamActions
			// 
			this.tpStreamActions.Caption = "Действия с комплектами отчетности";
			this.tpStreamActions.Controls.Add(this.groupControl4);
			this.tpStreamActions.Name = "tpStreamActions";
			this.tpStreamActions.Size = new System.Drawing.Size(772, 464);
			// 
			// groupControl4
			// 
			this.groupControl4.Controls.Add(this.btnUncheckAllStreams);
			this.groupControl4.Controls.Add(this.gcReportStream);
			this.groupControl4.Controls.Add(this.btnRevokeAllStream);
			this.groupControl4.Controls.Add(this.btnGrantAllStream);
			this.groupControl4.Location = new System.Drawing.Point(0, 3);
			this.groupControl4.Name = "groupControl4";
			this.groupControl4.Size = new System.Drawing.Size(769, 172);
			this.groupControl4.TabIndex = 3;
			this.groupControl4.Text = "Действия со всеми комплектами отчетности";
			// 
			// btnUncheckAllStreams
			// 
			this.btnUncheckAllStreams.Location = new System.Drawing.Point(229, 130);
			this.btnUncheckAllStreams.Name = "btnUncheckAllStreams";
			this.btnUncheckAllStreams.Size = new System.Drawing.Size(129, 25);
			this.btnUncheckAllStreams.TabIndex = 22;
			this.btnUncheckAllStreams.Text = "Снять все отметки";
			this.btnUncheckAllStreams.Click += new System.EventHandler(this.btnUncheckAllStreams_Click);
			// 
			// gcReportStream
			// 
			this.gcReportStream.Location = new System.Drawing.Point(7, 23);
			this.gcReportStream.MainView = this.gvReportStream;
			this.gcReportStream.Name = "gcReportStream";
			this.gcReportStream.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit7,
			this.repositoryItemCheckEdit8,
			this.repositoryItemMemoEdit3});
			this.gcReportStream.Size = new System.Drawing.Size(757, 96);
			this.gcReportStream.TabIndex = 21;
			this.gcReportStream.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvReportStream});
			// 
			// gvReportStream
			// 
			this.gvReportStream.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn10,
			this.gridColumn11,
			this.gridColumn12});
			this.gvReportStream.GridControl = this.gcReportStream;
			this.gvReportStream.Name = "gvReportStream";
			this.gvReportStream.OptionsCustomization.AllowColumnMoving = false;
			this.gvReportStream.OptionsCustomization.AllowFilter = false;
			this.gvReportStream.OptionsCustomization.AllowGroup = false;
			this.gvReportStream.OptionsCustomization.AllowQuickHideColumns = false;
			this.gvReportStream.OptionsCustomization.AllowSort = false;
			this.gvReportStream.OptionsMenu.EnableColumnMenu = false;
			this.gvReportStream.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvReportStream.OptionsView.RowAutoHeight = true;
			this.gvReportStream.OptionsView.ShowGroupPanel = false;
			this.gvReportStream.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvReportStream.OptionsView.ShowIndicator = false;
			this.gvReportStream.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn10
			// 
			this.gridColumn10.Caption = "Разрешено";
			this.gridColumn10.ColumnEdit = this.repositoryItemCheckEdit7;
			this.gridColumn10.FieldName = "Grant";
			this.gridColumn10.Name = "gridColumn10";
			this.gridColumn10.OptionsColumn.AllowSize = false;
			this.gridColumn10.OptionsColumn.FixedWidth = true;
			this.gridColumn10.Visible = true;
			this.gridColumn10.VisibleIndex = 0;
			this.gridColumn10.Width = 66;
			// 
			// repositoryItemCheckEdit7
			// 
			this.repositoryItemCheckEdit7.AutoHeight = false;
			this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
			this.repositoryItemCheckEdit7.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit7_EditValueChanged);
			// 
			// gridColumn11
			// 
			this.gridColumn11.Caption = "Запрещено";
			this.gridColumn11.ColumnEdit = this.repositoryItemCheckEdit8;
			this.gridColumn11.FieldName = "Revoke";
			this.gridColumn11.Name = "gridColumn11";
			this.gridColumn11.OptionsColumn.AllowSize = false;
			this.gridColumn11.OptionsColumn.FixedWidth = true;
			this.gridColumn11.Visible = true;
			this.gridColumn11.VisibleIndex = 1;
			this.gridColumn11.Width = 65;
			// 
			// repositoryItemCheckEdit8
			// 
			this.repositoryItemCheckEdit8.AutoHeight = false;
			this.repositoryItemCheckEdit8.Name = "repositoryItemCheckEdit8";
			this.repositoryItemCheckEdit8.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit8_EditValueChanged);
			// 
			// gridColumn12
			// 
			this.gridColumn12.Caption = "Действие";
			this.gridColumn12.ColumnEdit = this.repositoryItemMemoEdit3;
			this.gridColumn12.FieldName = "Description";
			this.gridColumn12.Name = "gridColumn12";
			this.gridColumn12.OptionsColumn.AllowEdit = false;
			this.gridColumn12.OptionsColumn.AllowSize = false;
			this.gridColumn12.OptionsColumn.FixedWidth = true;
			this.gridColumn12.Visible = true;
			this.gridColumn12.VisibleIndex = 2;
			this.gridColumn12.Width = 548;
			// 
			// repositoryItemMemoEdit3
			// 
			this.repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
			// 
			// btnRevokeAllStream
			// 
			this.btnRevokeAllStream.Location = new System.Drawing.Point(118, 130);
			this.btnRevokeAllStream.Name = "btnRevokeAllStream";
			this.btnRevokeAllStream.Size = new System.Drawing.Size(105, 25);
			this.btnRevokeAllStream.TabIndex = 8;
			this.btnRevokeAllStream.Text = "Запретить всё";
			this.btnRevokeAllStream.Click += new System.EventHandler(this.btnRevokeAllStream_Click);
			// 
			// btnGrantAllStream
			// 
			this.btnGrantAllStream.Location = new System.Drawing.Point(7, 130);
			this.btnGrantAllStream.Name = "btnGrantAllStream";
			this.btnGrantAllStream.Size = new System.Drawing.Size(105, 25);
			this.btnGrantAllStream.TabIndex = 7;
			this.btnGrantAllStream.Text = "Разрешить всё";
			this.btnGrantAllStream.Click += new System.EventHandler(this.btnGrantAllStream_Click);
			// 
			// tpDocActions
			// 
			this.tpDocActions.Caption = "Действия с документами";
			this.tpDocActions.Controls.Add(this.groupControl5);
			this.tpDocActions.Name = "tpDocActions";
			this.tpDocActions.Size = new System.Drawing.Size(772, 464);
			// 
			// groupControl5
			// 
			this.groupControl5.Controls.Add(this.lbSelectedDocTypes);
			this.groupControl5.Controls.Add(this.gcSelectedDocs);
			this.groupControl5.Controls.Add(this.gridPermMultiBlock);
			this.groupControl5.Controls.Add(this.btnDeletePermDocType);
			this.groupControl5.Controls.Add(this.btnEditPermDocType);
			this.groupControl5.Controls.Add(this.gcDocTypeActions);
			this.groupControl5.Controls.Add(this.btnDecOrderNum);
			this.groupControl5.Controls.Add(this.btnAddPermDocType);
			this.groupControl5.Controls.Add(this.btnIncOrderNum);
			this.groupControl5.Controls.Add(this.groupControl6);
			this.groupControl5.Controls.Add(this.labelControl11);
			this.groupControl5.Location = new System.Drawing.Point(3, 3);
			this.groupControl5.Name = "groupControl5";
			this.groupControl5.Size = new System.Drawing.Size(766, 448);
			this.groupControl5.TabIndex = 0;
			this.groupControl5.Text = "Действия со всеми документами";
			// 
			// lbSelectedDocTypes
			// 
			this.lbSelectedDocTypes.Location = new System.Drawing.Point(307, 23);
			this.lbSelectedDocTypes.Name = "lbSelectedDocTypes";
			this.lbSelectedDocTypes.Size = new System.Drawing.Size(212, 13);
			this.lbSelectedDocTypes.TabIndex = 25;
			this.lbSelectedDocTypes.Text = "Выбранное правило распространяется ...";
			this.lbSelectedDocTypes.Visible = false;
			// 
			// gcSelectedDocs
			// 
			this.gcSelectedDocs.Location = new System.Drawing.Point(307, 42);
			this.gcSelectedDocs.MainView = this.gvSelectedDocs;
			this.gcSelectedDocs.Name = "gcSelectedDocs";
			this.gcSelectedDocs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemPictureEdit6,
			this.repositoryItemCheckEdit12,
			this.repositoryItemCheckEdit13,
			this.repositoryItemMemoEdit5});
			this.gcSelectedDocs.Size = new System.Drawing.Size(454, 145);
			this.gcSelectedDocs.TabIndex = 24;
			this.gcSelectedDocs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvSelectedDocs});
			this.gcSelectedDocs.Visible = false;
			// 
			// gvSelectedDocs
			// 
			this.gvSelectedDocs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn16,
			this.gridColumn19});
			this.gvSelectedDocs.GridControl = this.gcSelectedDocs;
			this.gvSelectedDocs.Name = "gvSelectedDocs";
			this.gvSelectedDocs.OptionsCustomization.AllowColumnMoving = false;
			this.gvSelectedDocs.OptionsCustomization.AllowFilter = false;
			this.gvSelectedDocs.OptionsCustomization.AllowGroup = false;
			this.gvSelectedDocs.OptionsCustomization.AllowQuickHideColumns = false;
			this.gvSelectedDocs.OptionsCustomization.AllowSort = false;
			this.gvSelectedDocs.OptionsMenu.EnableColumnMenu = false;
			this.gvSelectedDocs.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvSelectedDocs.OptionsView.RowAutoHeight = true;
			this.gvSelectedDocs.OptionsView.ShowColumnHeaders = false;
			this.gvSelectedDocs.OptionsView.ShowDetailButtons = false;
			this.gvSelectedDocs.OptionsView.ShowGroupPanel = false;
			this.gvSelectedDocs.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvSelectedDocs.OptionsView.ShowIndicator = false;
			this.gvSelectedDocs.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvSelectedDocs.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn19, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gvSelectedDocs.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvDocs_CustomUnboundColumnData);
			// 
			// gridColumn16
			// 
			this.gridColumn16.FieldName = "DocTypeId";
			this.gridColumn16.Name = "gridColumn16";
			// 
			// gridColumn19
			// 
			this.gridColumn19.FieldName = "DisplayText";
			this.gridColumn19.Name = "gridColumn19";
			this.gridColumn19.OptionsColumn.AllowEdit = false;
			this.gridColumn19.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.gridColumn19.Visible = true;
			this.gridColumn19.VisibleIndex = 0;
			// 
			// repositoryItemPictureEdit6
			// 
			this.repositoryItemPictureEdit6.Name = "repositoryItemPictureEdit6";
			this.repositoryItemPictureEdit6.ZoomAccelerationFactor = 1D;
			// 
			// repositoryItemCheckEdit12
			// 
			this.repositoryItemCheckEdit12.AutoHeight = false;
			this.repositoryItemCheckEdit12.Name = "repositoryItemCheckEdit12";
			// 
			// repositoryItemCheckEdit13
			// 
			this.repositoryItemCheckEdit13.AutoHeight = false;
			this.repositoryItemCheckEdit13.Name = "repositoryItemCheckEdit13";
			// 
			// repositoryItemMemoEdit5
			// 
			this.repositoryItemMemoEdit5.Name = "repositoryItemMemoEdit5";
			// 
			// gridPermMultiBlock
			// 
			gridLevelNode1.RelationName = "Level1";
			this.gridPermMultiBlock.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
			gridLevelNode1});
			this.gridPermMultiBlock.Location = new System.Drawing.Point(40, 42);
			this.gridPermMultiBlock.MainView = this.gvPermMultiBlock;
			this.gridPermMultiBlock.Name = "gridPermMultiBlock";
			this.gridPermMultiBlock.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemPictureEdit2,
			this.repositoryItemCheckEdit4,
			this.repositoryItemCheckEdit11,
			this.repositoryItemMemoEdit1});
			this.gridPermMultiBlock.Size = new System.Drawing.Size(162, 145);
			this.gridPermMultiBlock.TabIndex = 23;
			this.gridPermMultiBlock.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvPermMultiBlock});
			// 
			// gvPermMultiBlock
			// 
			this.gvPermMultiBlock.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colId,
			this.colPermBlockId,
			this.colOrderNum,
			this.colDisplayText});
			this.gvPermMultiBlock.GridControl = this.gridPermMultiBlock;
			this.gvPermMultiBlock.Name = "gvPermMultiBlock";
			this.gvPermMultiBlock.OptionsCustomization.AllowColumnMoving = false;
			this.gvPermMultiBlock.OptionsCustomization.AllowFilter = false;
			this.gvPermMultiBlock.OptionsCustomization.AllowGroup = false;
			this.gvPermMultiBlock.OptionsCustomization.AllowQuickHideColumns = false;
			this.gvPermMultiBlock.OptionsCustomization.AllowSort = false;
			this.gvPermMultiBlock.OptionsMenu.EnableColumnMenu = false;
			this.gvPermMultiBlock.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvPermMultiBlock.OptionsView.RowAutoHeight = true;
			this.gvPermMultiBlock.OptionsView.ShowColumnHeaders = false;
			this.gvPermMultiBlock.OptionsView.ShowDetailButtons = false;
			this.gvPermMultiBlock.OptionsView.ShowGroupPanel = false;
			this.gvPermMultiBlock.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvPermMultiBlock.OptionsView.ShowIndicator = false;
			this.gvPermMultiBlock.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvPermMultiBlock.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colOrderNum, DevExpress.Data.ColumnSortOrder.Descending)});
			this.gvPermMultiBlock.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPermMultiBlock_FocusedRowChanged);
			this.gvPermMultiBlock.DoubleClick += new System.EventHandler(this.gvPermMultiBlock_DoubleClick);
			// 
			// colId
			// 
			this.colId.FieldName = "Id";
			this.colId.Name = "colId";
			// 
			// colPermBlockId
			// 
			this.colPermBlockId.FieldName = "PermBlockId";
			this.colPermBlockId.Name = "colPermBlockId";
			// 
			// colOrderNum
			// 
			this.colOrderNum.FieldName = "OrderNum";
			this.colOrderNum.Name = "colOrderNum";
			// 
			// colDisplayText
			// 
			this.colDisplayText.FieldName = "DisplayText";
			this.colDisplayText.Name = "colDisplayText";
			this.colDisplayText.OptionsColumn.AllowEdit = false;
			this.colDisplayText.Visible = true;
			this.colDisplayText.VisibleIndex = 0;
			// 
			// repositoryItemPictureEdit2
			// 
			this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
			this.repositoryItemPictureEdit2.ZoomAccelerationFactor = 1D;
			// 
			// repositoryItemCheckEdit4
			// 
			this.repositoryItemCheckEdit4.AutoHeight = false;
			this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
			// 
			// repositoryItemCheckEdit11
			// 
			this.repositoryItemCheckEdit11.AutoHeight = false;
			this.repositoryItemCheckEdit11.Name = "repositoryItemCheckEdit11";
			// 
			// repositoryItemMemoEdit1
			// 
			this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
			// 
			// btnDeletePermDocType
			// 
			this.btnDeletePermDocType.Image = ((System.Drawing.Image)(resources.GetObject("btnDeletePermDocType.Image")));
			this.btnDeletePermDocType.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnDeletePermDocType.Location = new System.Drawing.Point(9, 100);
			this.btnDeletePermDocType.Name = "btnDeletePermDocType";
			this.btnDeletePermDocType.Size = new System.Drawing.Size(25, 25);
			this.btnDeletePermDocType.TabIndex = 21;
			this.btnDeletePermDocType.ToolTip = "Удалить список правил";
			this.btnDeletePermDocType.Click += new System.EventHandler(this.btnDeletePermDocType_Click);
			// 
			// btnEditPermDocType
			// 
			this.btnEditPermDocType.Image = ((System.Drawing.Image)(resources.GetObject("btnEditPermDocType.Image")));
			this.btnEditPermDocType.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnEditPermDocType.Location = new System.Drawing.Point(9, 69);
			this.btnEditPermDocType.Name = "btnEditPermDocType";
			this.btnEditPermDocType.Size = new System.Drawing.Size(25, 25);
			this.btnEditPermDocType.TabIndex = 20;
			this.btnEditPermDocType.ToolTip = "Изменить список правил";
			this.btnEditPermDocType.Click += new System.EventHandler(this.btnEditPermDocType_Click);
			// 
			// gcDocTypeActions
			// 
			this.gcDocTypeActions.Controls.Add(this.btnUncheckAllDoc);
			this.gcDocTypeActions.Controls.Add(this.gcPermMultiBlockActions);
			this.gcDocTypeActions.Controls.Add(this.btnRevokeAllDoc);
			this.gcDocTypeActions.Controls.Add(this.btnGrantAllDoc);
			this.gcDocTypeActions.Location = new System.Drawing.Point(9, 193);
			this.gcDocTypeActions.Name = "gcDocTypeActions";
			this.gcDocTypeActions.Size = new System.Drawing.Size(752, 246);
			this.gcDocTypeActions.TabIndex = 19;
			this.gcDocTypeActions.Text = "Действия с документами выбранного правила";
			this.gcDocTypeActions.Visible = false;
			// 
			// btnUncheckAllDoc
			// 
			this.btnUncheckAllDoc.Location = new System.Drawing.Point(227, 215);
			this.btnUncheckAllDoc.Name = "btnUncheckAllDoc";
			this.btnUncheckAllDoc.Size = new System.Drawing.Size(129, 25);
			this.btnUncheckAllDoc.TabIndex = 22;
			this.btnUncheckAllDoc.Text = "Снять все отметки";
			this.btnUncheckAllDoc.Click += new System.EventHandler(this.btnUncheckAllDoc_Click);
			// 
			// gcPermMultiBlockActions
			// 
			this.gcPermMultiBlockActions.Location = new System.Drawing.Point(5, 23);
			this.gcPermMultiBlockActions.MainView = this.gvPermMultiBlockActions;
			this.gcPermMultiBlockActions.Name = "gcPermMultiBlockActions";
			this.gcPermMultiBlockActions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit9,
			this.repositoryItemCheckEdit10,
			this.repositoryItemMemoEdit4});
			this.gcPermMultiBlockActions.Size = new System.Drawing.Size(742, 186);
			this.gcPermMultiBlockActions.TabIndex = 21;
			this.gcPermMultiBlockActions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvPermMultiBlockActions});
			// 
			// gvPermMultiBlockActions
			// 
			this.gvPermMultiBlockActions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn13,
			this.gridColumn14,
			this.gridColumn15});
			this.gvPermMultiBlockActions.GridControl = this.gcPermMultiBlockActions;
			this.gvPermMultiBlockActions.Name = "gvPermMultiBlockActions";
			this.gvPermMultiBlockActions.OptionsCustomization.AllowColumnMoving = false;
			this.gvPermMultiBlockActions.OptionsCustomization.AllowFilter = false;
			this.gvPermMultiBlockActions.OptionsCustomization.AllowGroup = false;
			this.gvPermMultiBlockActions.OptionsCustomization.AllowQuickHideColumns = false;
			this.gvPermMultiBlockActions.OptionsCustomization.AllowSort = false;
			this.gvPermMultiBlockActions.OptionsMenu.EnableColumnMenu = false;
			this.gvPermMultiBlockActions.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvPermMultiBlockActions.OptionsView.RowAutoHeight = true;
			this.gvPermMultiBlockActions.OptionsView.ShowGroupPanel = false;
			this.gvPermMultiBlockActions.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvPermMultiBlockActions.OptionsView.ShowIndicator = false;
			this.gvPermMultiBlockActions.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn13
			// 
			this.gridColumn13.Caption = "Разрешено";
			this.gridColumn13.ColumnEdit = this.repositoryItemCheckEdit9;
			this.gridColumn13.FieldName = "Grant";
			this.gridColumn13.Name = "gridColumn13";
			this.gridColumn13.OptionsColumn.AllowSize = false;
			this.gridColumn13.OptionsColumn.FixedWidth = true;
			this.gridColumn13.Visible = true;
			this.gridColumn13.VisibleIndex = 0;
			this.gridColumn13.Width = 65;
			// 
			// repositoryItemCheckEdit9
			// 
			this.repositoryItemCheckEdit9.AutoHeight = false;
			this.repositoryItemCheckEdit9.Name = "repositoryItemCheckEdit9";
			this.repositoryItemCheckEdit9.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit9_EditValueChanged);
			// 
			// gridColumn14
			// 
			this.gridColumn14.Caption = "Запрещено";
			this.gridColumn14.ColumnEdit = this.repositoryItemCheckEdit10;
			this.gridColumn14.FieldName = "Revoke";
			this.gridColumn14.Name = "gridColumn14";
			this.gridColumn14.OptionsColumn.AllowSize = false;
			this.gridColumn14.OptionsColumn.FixedWidth = true;
			this.gridColumn14.Visible = true;
			this.gridColumn14.VisibleIndex = 1;
			this.gridColumn14.Width = 65;
			// 
			// repositoryItemCheckEdit10
			// 
			this.repositoryItemCheckEdit10.AutoHeight = false;
			this.repositoryItemCheckEdit10.Name = "repositoryItemCheckEdit10";
			this.repositoryItemCheckEdit10.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit10_EditValueChanged);
			// 
			// gridColumn15
			// 
			this.gridColumn15.Caption = "Действие";
			this.gridColumn15.ColumnEdit = this.repositoryItemMemoEdit4;
			this.gridColumn15.FieldName = "Description";
			this.gridColumn15.Name = "gridColumn15";
			this.gridColumn15.OptionsColumn.AllowEdit = false;
			this.gridColumn15.Visible = true;
			this.gridColumn15.VisibleIndex = 2;
			this.gridColumn15.Width = 539;
			// 
			// repositoryItemMemoEdit4
			// 
			this.repositoryItemMemoEdit4.Name = "repositoryItemMemoEdit4";
			// 
			// btnRevokeAllDoc
			// 
			this.btnRevokeAllDoc.Location = new System.Drawing.Point(116, 216);
			this.btnRevokeAllDoc.Name = "btnRevokeAllDoc";
			this.btnRevokeAllDoc.Size = new System.Drawing.Size(105, 25);
			this.btnRevokeAllDoc.TabIndex = 15;
			this.btnRevokeAllDoc.Text = "Запретить всё";
			this.btnRevokeAllDoc.Click += new System.EventHandler(this.btnRevokeAllDoc_Click);
			// 
			// btnGrantAllDoc
			// 
			this.btnGrantAllDoc.Location = new System.Drawing.Point(5, 216);
			this.btnGrantAllDoc.Name = "btnGrantAllDoc";
			this.btnGrantAllDoc.Size = new System.Drawing.Size(105, 25);
			this.btnGrantAllDoc.TabIndex = 14;
			this.btnGrantAllDoc.Text = "Разрешить всё";
			this.btnGrantAllDoc.Click += new System.EventHandler(this.btnGrantAllDoc_Click);
			// 
			// btnDecOrderNum
			// 
			this.btnDecOrderNum.Image = ((System.Drawing.Image)(resources.GetObject("btnDecOrderNum.Image")));
			this.btnDecOrderNum.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnDecOrderNum.Location = new System.Drawing.Point(9, 162);
			this.btnDecOrderNum.Name = "btnDecOrderNum";
			this.btnDecOrderNum.Size = new System.Drawing.Size(25, 25);
			this.btnDecOrderNum.TabIndex = 12;
			this.btnDecOrderNum.ToolTip = "Переместить правило на одну позицию ниже";
			this.btnDecOrderNum.Click += new System.EventHandler(this.btnDecOrderNum_Click);
			// 
			// btnAddPermDocType
			// 
			this.btnAddPermDocType.Image = ((System.Drawing.Image)(resources.GetObject("btnAddPermDocType.Image")));
			this.btnAddPermDocType.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnAddPermDocType.Location = new System.Drawing.Point(9, 42);
			this.btnAddPermDocType.Name = "btnAddPermDocType";
			this.btnAddPermDocType.Size = new System.Drawing.Size(25, 25);
			this.btnAddPermDocType.TabIndex = 18;
			this.btnAddPermDocType.ToolTip = "Добавить список правил";
			this.btnAddPermDocType.Click += new System.EventHandler(this.btnAddPermDocType_Click);
			// 
			// btnIncOrderNum
			// 
			this.btnIncOrderNum.Image = ((System.Drawing.Image)(resources.GetObject("btnIncOrderNum.Image")));
			this.btnIncOrderNum.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnIncOrderNum.Location = new System.Drawing.Point(9, 131);
			this.btnIncOrderNum.Name = "btnIncOrderNum";
			this.btnIncOrderNum.Size = new System.Drawing.Size(25, 25);
			this.btnIncOrderNum.TabIndex = 11;
			this.btnIncOrderNum.ToolTip = "Переместить правило на одну позицию выше";
			this.btnIncOrderNum.Click += new System.EventHandler(this.btnIncOrderNum_Click);
			// 
			// groupControl6
			// 
			this.groupControl6.Controls.Add(this.pictureBox2);
			this.groupControl6.Location = new System.Drawing.Point(208, 42);
			this.groupControl6.Name = "groupControl6";
			this.groupControl6.Size = new System.Drawing.Size(78, 145);
			this.groupControl6.TabIndex = 17;
			this.groupControl6.Text = "Приоритет";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(9, 27);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(60, 100);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 15;
			this.pictureBox2.TabStop = false;
			// 
			// labelControl11
			// 
			this.labelControl11.Location = new System.Drawing.Point(40, 23);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(79, 13);
			this.labelControl11.TabIndex = 1;
			this.labelControl11.Text = "Список правил:";
			// 
			// tpTaxPayers
			// 
			this.tpTaxPayers.Caption = "Налогоплательщики";
			this.tpTaxPayers.Controls.Add(this.btnTaxPayerListEdit);
			this.tpTaxPayers.Controls.Add(this.gcTaxPayers);
			this.tpTaxPayers.Name = "tpTaxPayers";
			this.tpTaxPayers.Size = new System.Drawing.Size(772, 464);
			// 
			// btnTaxPayerListEdit
			// 
			this.btnTaxPayerListEdit.Location = new System.Drawing.Point(664, 3);
			this.btnTaxPayerListEdit.Name = "btnTaxPayerListEdit";
			this.btnTaxPayerListEdit.Size = new System.Drawing.Size(100, 25);
			this.btnTaxPayerListEdit.TabIndex = 27;
			this.btnTaxPayerListEdit.Text = "Изменить ...";
			this.btnTaxPayerListEdit.Click += new System.EventHandler(this.btnTaxPayerListEdit_Click);
			// 
			// gcTaxPayers
			// 
			this.gcTaxPayers.Location = new System.Drawing.Point(3, 3);
			this.gcTaxPayers.MainView = this.gvTaxPayers;
			this.gcTaxPayers.Name = "gcTaxPayers";
			this.gcTaxPayers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit14,
			this.repositoryItemPictureEdit7});
			this.gcTaxPayers.Size = new System.Drawing.Size(655, 438);
			this.gcTaxPayers.TabIndex = 26;
			this.gcTaxPayers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvTaxPayers});
			// 
			// gvTaxPayers
			// 
			this.gvTaxPayers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colPic,
			this.gridColumn17,
			this.gridColumn20});
			this.gvTaxPayers.GridControl = this.gcTaxPayers;
			this.gvTaxPayers.Name = "gvTaxPayers";
			this.gvTaxPayers.OptionsCustomization.AllowColumnMoving = false;
			this.gvTaxPayers.OptionsCustomization.AllowFilter = false;
			this.gvTaxPayers.OptionsCustomization.AllowGroup = false;
			this.gvTaxPayers.OptionsCustomization.AllowQuickHideColumns = false;
			this.gvTaxPayers.OptionsCustomization.AllowSort = false;
			this.gvTaxPayers.OptionsMenu.EnableColumnMenu = false;
			this.gvTaxPayers.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvTaxPayers.OptionsView.EnableAppearanceEvenRow = true;
			this.gvTaxPayers.OptionsView.ShowGroupPanel = false;
			this.gvTaxPayers.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvTaxPayers.OptionsView.ShowIndicator = false;
			this.gvTaxPayers.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvTaxPayers.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn20, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gvTaxPayers.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvTaxPayers_CustomUnboundColumnData);
			// 
			// colPic
			// 
			this.colPic.Caption = " ";
			this.colPic.ColumnEdit = this.repositoryItemPictureEdit7;
			this.colPic.FieldName = "Icon";
			this.colPic.Name = "colPic";
			this.colPic.OptionsColumn.AllowSize = false;
			this.colPic.OptionsColumn.FixedWidth = true;
			this.colPic.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.colPic.Visible = true;
			this.colPic.VisibleIndex = 0;
			this.colPic.Width = 20;
			// 
			// repositoryItemPictureEdit7
			// 
			this.repositoryItemPictureEdit7.Name = "repositoryItemPictureEdit7";
			this.repositoryItemPictureEdit7.ZoomAccelerationFactor = 1D;
			// 
			// gridColumn17
			// 
			this.gridColumn17.Caption = "gridColumn3";
			this.gridColumn17.FieldName = "Id";
			this.gridColumn17.Name = "gridColumn17";
			// 
			// gridColumn20
			// 
			this.gridColumn20.Caption = "Наименование налогоплательщика";
			this.gridColumn20.FieldName = "Name";
			this.gridColumn20.Name = "gridColumn20";
			this.gridColumn20.OptionsColumn.AllowEdit = false;
			this.gridColumn20.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.gridColumn20.Visible = true;
			this.gridColumn20.VisibleIndex = 1;
			this.gridColumn20.Width = 529;
			// 
			// repositoryItemCheckEdit14
			// 
			this.repositoryItemCheckEdit14.AutoHeight = false;
			this.repositoryItemCheckEdit14.Name = "repositoryItemCheckEdit14";
			// 
			// tpBranchOffices
			// 
			this.tpBranchOffices.Caption = "Обособленные подразделения";
			this.tpBranchOffices.Controls.Add(this.gcBranches);
			this.tpBranchOffices.Controls.Add(this.btnBrancOfficeListEdit);
			this.tpBranchOffices.Name = "tpBranchOffices";
			this.tpBranchOffices.Size = new System.Drawing.Size(772, 464);
			// 
			// gcBranches
			// 
			this.gcBranches.Location = new System.Drawing.Point(3, 3);
			this.gcBranches.MainView = this.gvBranches;
			this.gcBranches.Name = "gcBranches";
			this.gcBranches.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit1,
			this.repositoryItemPictureEdit8});
			this.gcBranches.Size = new System.Drawing.Size(655, 441);
			this.gcBranches.TabIndex = 33;
			this.gcBranches.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvBranches});
			// 
			// gvBranches
			// 
			this.gvBranches.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn21,
			this.gridColumn22,
			this.gridColumn23,
			this.gridColumn24});
			this.gvBranches.GridControl = this.gcBranches;
			this.gvBranches.Name = "gvBranches";
			this.gvBranches.OptionsCustomization.AllowColumnMoving = false;
			this.gvBranches.OptionsCustomization.AllowFilter = false;
			this.gvBranches.OptionsCustomization.AllowGroup = false;
			this.gvBranches.OptionsCustomization.AllowQuickHideColumns = false;
			this.gvBranches.OptionsCustomization.AllowSort = false;
			this.gvBranches.OptionsMenu.EnableColumnMenu = false;
			this.gvBranches.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvBranches.OptionsView.ColumnAutoWidth = false;
			this.gvBranches.OptionsView.EnableAppearanceEvenRow = true;
			this.gvBranches.OptionsView.ShowGroupPanel = false;
			this.gvBranches.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvBranches.OptionsView.ShowIndicator = false;
			this.gvBranches.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvBranches.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn23, DevExpress.Data.ColumnSortOrder.Ascending),
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn24, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gvBranches.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvBranches_CustomUnboundColumnData);
			// 
			// gridColumn21
			// 
			this.gridColumn21.Caption = " ";
			this.gridColumn21.ColumnEdit = this.repositoryItemPictureEdit8;
			this.gridColumn21.FieldName = "Icon";
			this.gridColumn21.Name = "gridColumn21";
			this.gridColumn21.OptionsColumn.AllowSize = false;
			this.gridColumn21.OptionsColumn.FixedWidth = true;
			this.gridColumn21.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.gridColumn21.Visible = true;
			this.gridColumn21.VisibleIndex = 0;
			this.gridColumn21.Width = 20;
			// 
			// repositoryItemPictureEdit8
			// 
			this.repositoryItemPictureEdit8.Name = "repositoryItemPictureEdit8";
			this.repositoryItemPictureEdit8.ZoomAccelerationFactor = 1D;
			// 
			// gridColumn22
			// 
			this.gridColumn22.Caption = "gridColumn3";
			this.gridColumn22.FieldName = "Id";
			this.gridColumn22.Name = "gridColumn22";
			// 
			// gridColumn23
			// 
			this.gridColumn23.Caption = "Обособленное подразделение";
			this.gridColumn23.FieldName = "Name";
			this.gridColumn23.Name = "gridColumn23";
			this.gridColumn23.OptionsColumn.AllowEdit = false;
			this.gridColumn23.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.gridColumn23.Visible = true;
			this.gridColumn23.VisibleIndex = 1;
			this.gridColumn23.Width = 380;
			// 
			// gridColumn24
			// 
			this.gridColumn24.Caption = "Головная организация";
			this.gridColumn24.FieldName = "HeadName";
			this.gridColumn24.Name = "gridColumn24";
			this.gridColumn24.OptionsColumn.AllowEdit = false;
			this.gridColumn24.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.gridColumn24.Visible = true;
			this.gridColumn24.VisibleIndex = 2;
			this.gridColumn24.Width = 380;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// btnBrancOfficeListEdit
			// 
			this.btnBrancOfficeListEdit.Location = new System.Drawing.Point(664, 3);
			this.btnBrancOfficeListEdit.Name = "btnBrancOfficeListEdit";
			this.btnBrancOfficeListEdit.Size = new System.Drawing.Size(100, 25);
			this.btnBrancOfficeListEdit.TabIndex = 28;
			this.btnBrancOfficeListEdit.Text = "Изменить ...";
			this.btnBrancOfficeListEdit.Click += new System.EventHandler(this.btnBrancOfficeListEdit_Click);
			// 
			// tpReportStreams
			// 
			this.tpReportStreams.Caption = "Комплекты документов/отчетности";
			this.tpReportStreams.Controls.Add(this.simpleButton1);
			this.tpReportStreams.Controls.Add(this.gcReportStreams);
			this.tpReportStreams.Name = "tpReportStreams";
			this.tpReportStreams.Size = new System.Drawing.Size(772, 464);
			// 
			// simpleButton1
			// 
			this.simpleButton1.Location = new System.Drawing.Point(662, 3);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(100, 25);
			this.simpleButton1.TabIndex = 40;
			this.simpleButton1.Text = "Изменить ...";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// gcReportStreams
			// 
			this.gcReportStreams.Location = new System.Drawing.Point(3, 3);
			this.gcReportStreams.MainView = this.gvReportStreams;
			this.gcReportStreams.Name = "gcReportStreams";
			this.gcReportStreams.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit15,
			this.repositoryItemPictureEdit9});
			this.gcReportStreams.Size = new System.Drawing.Size(650, 444);
			this.gcReportStreams.TabIndex = 39;
			this.gcReportStreams.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvReportStreams});
			// 
			// gvReportStreams
			// 
			this.gvReportStreams.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn25,
			this.gridColumn26,
			this.gridColumn27,
			this.colIsUseInRole,
			this.gridColumn28,
			this.gridColumn18});
			this.gvReportStreams.GridControl = this.gcReportStreams;
			this.gvReportStreams.Name = "gvReportStreams";
			this.gvReportStreams.OptionsCustomization.AllowColumnMoving = false;
			this.gvReportStreams.OptionsCustomization.AllowFilter = false;
			this.gvReportStreams.OptionsCustomization.AllowGroup = false;
			this.gvReportStreams.OptionsCustomization.AllowQuickHideColumns = false;
			this.gvReportStreams.OptionsCustomization.AllowSort = false;
			this.gvReportStreams.OptionsMenu.EnableColumnMenu = false;
			this.gvReportStreams.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvReportStreams.OptionsView.ColumnAutoWidth = false;
			this.gvReportStreams.OptionsView.EnableAppearanceEvenRow = true;
			this.gvReportStreams.OptionsView.ShowGroupPanel = false;
			this.gvReportStreams.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvReportStreams.OptionsView.ShowIndicator = false;
			this.gvReportStreams.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvReportStreams.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn27, DevExpress.Data.ColumnSortOrder.Ascending),
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn28, DevExpress.Data.ColumnSortOrder.Ascending),
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn18, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gvReportStreams.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvReportStreams_CustomUnboundColumnData);
			// 
			// gridColumn25
			// 
			this.gridColumn25.Caption = " ";
			this.gridColumn25.ColumnEdit = this.repositoryItemPictureEdit9;
			this.gridColumn25.FieldName = "Icon";
			this.gridColumn25.Name = "gridColumn25";
			this.gridColumn25.OptionsColumn.AllowSize = false;
			this.gridColumn25.OptionsColumn.FixedWidth = true;
			this.gridColumn25.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.gridColumn25.Visible = true;
			this.gridColumn25.VisibleIndex = 0;
			this.gridColumn25.Width = 20;
			// 
			// repositoryItemPictureEdit9
			// 
			this.repositoryItemPictureEdit9.Name = "repositoryItemPictureEdit9";
			this.repositoryItemPictureEdit9.ZoomAccelerationFactor = 1D;
			// 
			// gridColumn26
			// 
			this.gridColumn26.Caption = "gridColumn3";
			this.gridColumn26.FieldName = "Id";
			this.gridColumn26.Name = "gridColumn26";
			// 
			// gridColumn27
			// 
			this.gridColumn27.Caption = "Комплект отчетности";
			this.gridColumn27.FieldName = "Name";
			this.gridColumn27.Name = "gridColumn27";
			this.gridColumn27.OptionsColumn.AllowEdit = false;
			this.gridColumn27.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.gridColumn27.Visible = true;
			this.gridColumn27.VisibleIndex = 1;
			this.gridColumn27.Width = 250;
			// 
			// colIsUseInRole
			// 
			this.colIsUseInRole.Caption = " ";
			this.colIsUseInRole.FieldName = "IsUseInRole";
			this.colIsUseInRole.Name = "colIsUseInRole";
			// 
			// gridColumn28
			// 
			this.gridColumn28.Caption = "Владелец комплекта отчетности";
			this.gridColumn28.FieldName = "OwnerName";
			this.gridColumn28.Name = "gridColumn28";
			this.gridColumn28.OptionsColumn.AllowEdit = false;
			this.gridColumn28.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.gridColumn28.Visible = true;
			this.gridColumn28.VisibleIndex = 2;
			this.gridColumn28.Width = 250;
			// 
			// gridColumn18
			// 
			this.gridColumn18.Caption = "Головная организация";
			this.gridColumn18.FieldName = "HeadOwnerName";
			this.gridColumn18.Name = "gridColumn18";
			this.gridColumn18.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.gridColumn18.Visible = true;
			this.gridColumn18.VisibleIndex = 3;
			this.gridColumn18.Width = 250;
			// 
			// repositoryItemCheckEdit15
			// 
			this.repositoryItemCheckEdit15.AutoHeight = false;
			this.repositoryItemCheckEdit15.Name = "repositoryItemCheckEdit15";
			// 
			// lbCaption
			// 
			this.lbCaption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbCaption.Appearance.Options.UseFont = true;
			this.lbCaption.Appearance.Options.UseTextOptions = true;
			this.lbCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lbCaption.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.lbCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lbCaption.Location = new System.Drawing.Point(59, 12);
			this.lbCaption.Name = "lbCaption";
			this.lbCaption.Size = new System.Drawing.Size(660, 52);
			this.lbCaption.TabIndex = 2;
			this.lbCaption.Text = resources.GetString("lbCaption.Text");
			// 
			// pictureBox
			// 
			this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
			this.pictureBox.Location = new System.Drawing.Point(11, 14);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(32, 32);
			this.pictureBox.TabIndex = 1;
			this.pictureBox.TabStop = false;
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.lbCaption);
			this.panelControl1.Controls.Add(this.pictureBox);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(790, 66);
			this.panelControl1.TabIndex = 6;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.btnCancel.Location = new System.Drawing.Point(681, 581);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 25);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Отмена";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
			this.btnOk.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.btnOk.Location = new System.Drawing.Point(575, 581);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(100, 25);
			this.btnOk.TabIndex = 7;
			this.btnOk.Text = "ОК";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// PermissionForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(790, 618);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.tabPane);
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PermissionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Просмотр и редактирование базовых прав всех пользователей и ролей";
			this.Load += new System.EventHandler(this.PermissionForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.tabPane)).EndInit();
			this.tabPane.ResumeLayout(false);
			this.tpGlobalAction.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcGlobal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvGlobal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rceGrant)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
			this.tpTpActions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcTaxPayer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvTaxPayer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit6)).EndInit();
			this.tpBranchActions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcBranch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvBranch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).EndInit();
			this.tpStreamActions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
			this.groupControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcReportStream)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvReportStream)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit3)).EndInit();
			this.tpDocActions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
			this.groupControl5.ResumeLayout(false);
			this.groupControl5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcSelectedDocs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvSelectedDocs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridPermMultiBlock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvPermMultiBlock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gcDocTypeActions)).EndInit();
			this.gcDocTypeActions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcPermMultiBlockActions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvPermMultiBlockActions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
			this.groupControl6.ResumeLayout(false);
			this.groupControl6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.tpTaxPayers.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcTaxPayers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvTaxPayers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit14)).EndInit();
			this.tpBranchOffices.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcBranches)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvBranches)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			this.tpReportStreams.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcReportStreams)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvReportStreams)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private DevExpress.XtraBars.Navigation.TabPane tabPane;
		private DevExpress.XtraBars.Navigation.TabNavigationPage tpGlobalAction;
		private DevExpress.XtraBars.Navigation.TabNavigationPage tpTpActions;
		private System.Windows.Forms.PictureBox pictureBox;
		private DevExpress.XtraEditors.LabelControl lbCaption;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraBars.Navigation.TabNavigationPage tpBranchActions;
		private DevExpress.XtraBars.Navigation.TabNavigationPage tpStreamActions;
		private DevExpress.XtraBars.Navigation.TabNavigationPage tpDocActions;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.SimpleButton btnRevokeAllTaxPayer;
		private DevExpress.XtraEditors.SimpleButton btnGrantAllTaxPayer;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private DevExpress.XtraEditors.SimpleButton btnRwevokeAllBranch;
		private DevExpress.XtraEditors.SimpleButton btmGrantAllBranch;
		private DevExpress.XtraEditors.GroupControl groupControl4;
		private DevExpress.XtraEditors.SimpleButton btnRevokeAllStream;
		private DevExpress.XtraEditors.SimpleButton btnGrantAllStream;
		private DevExpress.XtraEditors.GroupControl groupControl5;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.GroupControl groupControl6;
		private System.Windows.Forms.PictureBox pictureBox2;
		private DevExpress.XtraEditors.SimpleButton btnDecOrderNum;
		private DevExpress.XtraEditors.SimpleButton btnDeletePermDocType;
		private DevExpress.XtraEditors.SimpleButton btnEditPermDocType;
		private DevExpress.XtraEditors.GroupControl gcDocTypeActions;
		private DevExpress.XtraEditors.SimpleButton btnRevokeAllDoc;
		private DevExpress.XtraEditors.SimpleButton btnGrantAllDoc;
		private DevExpress.XtraEditors.SimpleButton btnAddPermDocType;
		private DevExpress.XtraEditors.SimpleButton btnIncOrderNum;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraGrid.GridControl gcGlobal;
		private DevExpress.XtraGrid.Views.Grid.GridView gvGlobal;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rceGrant;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraGrid.GridControl gcBranch;
		private DevExpress.XtraGrid.Views.Grid.GridView gvBranch;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit3;
		private DevExpress.XtraGrid.GridControl gcReportStream;
		private DevExpress.XtraGrid.Views.Grid.GridView gvReportStream;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit7;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit8;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit3;
		private DevExpress.XtraGrid.GridControl gcPermMultiBlockActions;
		private DevExpress.XtraGrid.Views.Grid.GridView gvPermMultiBlockActions;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit10;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit4;
		private DevExpress.XtraGrid.GridControl gcTaxPayer;
		private DevExpress.XtraGrid.Views.Grid.GridView gvTaxPayer;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
		private DevExpress.XtraEditors.SimpleButton btnUncheckAllTaxPayer;
		private DevExpress.XtraEditors.SimpleButton btnUncheckAllBranch;
		private DevExpress.XtraEditors.SimpleButton btnUncheckAllStreams;
		private DevExpress.XtraEditors.SimpleButton btnUncheckAllDoc;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraGrid.GridControl gridPermMultiBlock;
		private DevExpress.XtraGrid.Views.Grid.GridView gvPermMultiBlock;
		private DevExpress.XtraGrid.Columns.GridColumn colId;
		private DevExpress.XtraGrid.Columns.GridColumn colPermBlockId;
		private DevExpress.XtraGrid.Columns.GridColumn colOrderNum;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayText;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit11;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
		private DevExpress.XtraEditors.LabelControl lbSelectedDocTypes;
		private DevExpress.XtraGrid.GridControl gcSelectedDocs;
		private DevExpress.XtraGrid.Views.Grid.GridView gvSelectedDocs;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit6;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit12;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit13;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit5;
		private DevExpress.XtraBars.Navigation.TabNavigationPage tpTaxPayers;
		private DevExpress.XtraEditors.SimpleButton btnTaxPayerListEdit;
		private DevExpress.XtraGrid.GridControl gcTaxPayers;
		private DevExpress.XtraGrid.Views.Grid.GridView gvTaxPayers;
		private DevExpress.XtraGrid.Columns.GridColumn colPic;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit7;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit14;
		private DevExpress.XtraBars.Navigation.TabNavigationPage tpBranchOffices;
		private DevExpress.XtraEditors.SimpleButton btnBrancOfficeListEdit;
		private DevExpress.XtraGrid.GridControl gcBranches;
		private DevExpress.XtraGrid.Views.Grid.GridView gvBranches;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit8;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraBars.Navigation.TabNavigationPage tpReportStreams;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraGrid.GridControl gcReportStreams;
		private DevExpress.XtraGrid.Views.Grid.GridView gvReportStreams;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn25;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit9;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn26;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn27;
		private DevExpress.XtraGrid.Columns.GridColumn colIsUseInRole;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn28;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit15;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
	}
}
