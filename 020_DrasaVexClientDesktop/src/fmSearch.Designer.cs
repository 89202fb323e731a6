namespace DrasaVex.Client.Desktop
{
    partial class fmSearch
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// <para/>Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmSearch));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btRecall = new DevExpress.XtraEditors.SimpleButton();
            this.sbExtraSearch = new DevExpress.XtraEditors.SimpleButton();
            this.il = new System.Windows.Forms.ImageList(this.components);
            this.sbSearch = new DevExpress.XtraEditors.SimpleButton();
            this.sbClose = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.bsi = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabBrif = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.cbBrifYear = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.cbBrifPeriod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.brifRepForms = new DevExpress.XtraGrid.GridControl();
            this.vBrifRepForms = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dummyRepForm = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colTermBrif = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemBreadCrumbEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemBreadCrumbEdit();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabDocProps = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.gcPFR = new DevExpress.XtraEditors.GroupControl();
            this.edPfrINN = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.edPfrName = new DevExpress.XtraEditors.TextEdit();
            this.edPfrPatronymic = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.edPfrSurname = new DevExpress.XtraEditors.TextEdit();
            this.gcNote = new DevExpress.XtraEditors.GroupControl();
            this.rbContain = new DevExpress.XtraEditors.CheckEdit();
            this.rbPresent = new DevExpress.XtraEditors.CheckEdit();
            this.rbNone = new DevExpress.XtraEditors.CheckEdit();
            this.rgLike = new DevExpress.XtraEditors.RadioGroup();
            this.teNote = new DevExpress.XtraEditors.TextEdit();
            this.gcSign = new DevExpress.XtraEditors.GroupControl();
            this.chPropSignDate = new DevExpress.XtraEditors.CheckEdit();
            this.dePropSignDateTo = new DevExpress.XtraEditors.DateEdit();
            this.dePropSignDateFrom = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cbSignHead = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.sbSignChifAcc = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.sbSignExec = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.sbSignEnvoy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.tabReportStream = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.gcStreams = new DevExpress.XtraEditors.GroupControl();
            this.gReportStream = new DevExpress.XtraGrid.GridControl();
            this.vReportStream = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDummy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dummyReportStream = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colStreamName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemBreadCrumbEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemBreadCrumbEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcStreamType = new DevExpress.XtraEditors.GroupControl();
            this.lbStreamTypes = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.gcOrgan = new DevExpress.XtraEditors.GroupControl();
            this.gAgency = new DevExpress.XtraGrid.GridControl();
            this.vAgency = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAgDummy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dummyAgency = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colAgCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabTaxPayer = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.G_AllTaxPayers = new DevExpress.XtraGrid.GridControl();
            this.vTaxPayer = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDummyTaxPayer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dummyTaxPayer = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colINN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKPP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegularName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemBreadCrumbEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemBreadCrumbEdit();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabFormPeriodStatus = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
            this.gRepForms = new DevExpress.XtraGrid.GridControl();
            this.vRepForms = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDummyRepForm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKND = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGUID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemBreadCrumbEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemBreadCrumbEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.lbDocumentStatus = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.gcPeriod = new DevExpress.XtraEditors.GroupControl();
            this.rchAll = new DevExpress.XtraEditors.CheckEdit();
            this.lbExtraMessage = new DevExpress.XtraEditors.LabelControl();
            this.rchYear = new DevExpress.XtraEditors.CheckEdit();
            this.cbPeriodY = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbPeriodP = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labP = new DevExpress.XtraEditors.LabelControl();
            this.rchDiapazon = new DevExpress.XtraEditors.CheckEdit();
            this.cbToM = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbFromM = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbToY = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbFromY = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labFromM = new DevExpress.XtraEditors.LabelControl();
            this.labToM = new DevExpress.XtraEditors.LabelControl();
            this.labToY = new DevExpress.XtraEditors.LabelControl();
            this.labFromY = new DevExpress.XtraEditors.LabelControl();
            this.labPTypes = new DevExpress.XtraEditors.LabelControl();
            this.lbPeriodTypes = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.Tabs = new DevExpress.XtraBars.Navigation.TabPane();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.tabBrif.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBrifYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBrifPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brifRepForms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vBrifRepForms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dummyRepForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBreadCrumbEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.tabDocProps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPFR)).BeginInit();
            this.gcPFR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edPfrINN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPfrName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPfrPatronymic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPfrSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcNote)).BeginInit();
            this.gcNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbContain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPresent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbNone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgLike.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSign)).BeginInit();
            this.gcSign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chPropSignDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePropSignDateTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePropSignDateTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePropSignDateFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePropSignDateFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSignHead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbSignChifAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbSignExec.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbSignEnvoy.Properties)).BeginInit();
            this.tabReportStream.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcStreams)).BeginInit();
            this.gcStreams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gReportStream)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vReportStream)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dummyReportStream)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBreadCrumbEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcStreamType)).BeginInit();
            this.gcStreamType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbStreamTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOrgan)).BeginInit();
            this.gcOrgan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gAgency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vAgency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dummyAgency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.tabTaxPayer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.G_AllTaxPayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vTaxPayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dummyTaxPayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBreadCrumbEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.tabFormPeriodStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
            this.groupControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gRepForms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vRepForms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBreadCrumbEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbDocumentStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcPeriod)).BeginInit();
            this.gcPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rchAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rchYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPeriodY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPeriodP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rchDiapazon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbToM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFromM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbToY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFromY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPeriodTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tabs)).BeginInit();
            this.Tabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.AutoSize = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btRecall);
            this.panelControl1.Controls.Add(this.sbExtraSearch);
            this.panelControl1.Controls.Add(this.sbSearch);
            this.panelControl1.Controls.Add(this.sbClose);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 687);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1011, 58);
            this.panelControl1.TabIndex = 100;
            // 
            // btRecall
            // 
            this.btRecall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btRecall.Image = ((System.Drawing.Image)(resources.GetObject("btRecall.Image")));
            this.btRecall.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btRecall.Location = new System.Drawing.Point(233, 12);
            this.btRecall.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btRecall.Name = "btRecall";
            this.btRecall.Size = new System.Drawing.Size(204, 34);
            this.btRecall.TabIndex = 1;
            this.btRecall.Text = "Последний запрос";
            this.btRecall.Click += new System.EventHandler(this.btRecall_Click);
            // 
            // sbExtraSearch
            // 
            this.sbExtraSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sbExtraSearch.ImageIndex = 0;
            this.sbExtraSearch.ImageList = this.il;
            this.sbExtraSearch.Location = new System.Drawing.Point(16, 12);
            this.sbExtraSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sbExtraSearch.Name = "sbExtraSearch";
            this.sbExtraSearch.Size = new System.Drawing.Size(204, 34);
            this.sbExtraSearch.TabIndex = 0;
            this.sbExtraSearch.Text = "Расширенный поиск";
            this.sbExtraSearch.Click += new System.EventHandler(this.sbExtraSearch_Click);
            // 
            // il
            // 
            this.il.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il.ImageStream")));
            this.il.TransparentColor = System.Drawing.Color.Transparent;
            this.il.Images.SetKeyName(0, "redo_32x32.png");
            this.il.Images.SetKeyName(1, "undo_32x32.png");
            // 
            // sbSearch
            // 
            this.sbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sbSearch.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Apply_16x16;
            this.sbSearch.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.sbSearch.Location = new System.Drawing.Point(758, 12);
            this.sbSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sbSearch.Name = "sbSearch";
            this.sbSearch.Size = new System.Drawing.Size(117, 34);
            this.sbSearch.TabIndex = 2;
            this.sbSearch.Text = "Найти";
            this.sbSearch.Click += new System.EventHandler(this.sbOK_Click);
            // 
            // sbClose
            // 
            this.sbClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbClose.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Cancel_16x16;
            this.sbClose.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.sbClose.Location = new System.Drawing.Point(882, 12);
            this.sbClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sbClose.Name = "sbClose";
            this.sbClose.Size = new System.Drawing.Size(117, 34);
            this.sbClose.TabIndex = 3;
            this.sbClose.Text = "Выход";
            this.sbClose.Click += new System.EventHandler(this.sbClose_Click);
            // 
            // barManager1
            // 
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItem1,
            this.bsi});
            this.barManager1.MaxItemId = 2;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsi)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "Поиск:";
            this.barStaticItem1.Id = 0;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // bsi
            // 
            this.bsi.Id = 1;
            this.bsi.Name = "bsi";
            this.bsi.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlTop.Size = new System.Drawing.Size(1011, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 745);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlBottom.Size = new System.Drawing.Size(1011, 34);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 745);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1011, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 745);
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // tabBrif
            // 
            this.tabBrif.Caption = "Простой интерфейс поиска";
            this.tabBrif.Controls.Add(this.labelControl13);
            this.tabBrif.Controls.Add(this.lblMessage);
            this.tabBrif.Controls.Add(this.cbBrifYear);
            this.tabBrif.Controls.Add(this.labelControl6);
            this.tabBrif.Controls.Add(this.cbBrifPeriod);
            this.tabBrif.Controls.Add(this.labelControl7);
            this.tabBrif.Controls.Add(this.groupControl3);
            this.tabBrif.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabBrif.Name = "tabBrif";
            this.tabBrif.Size = new System.Drawing.Size(989, 631);
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(20, 4);
            this.labelControl13.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(118, 16);
            this.labelControl13.TabIndex = 80;
            this.labelControl13.Text = "Период отчетности:";
            // 
            // lblMessage
            // 
            this.lblMessage.Appearance.Options.UseTextOptions = true;
            this.lblMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblMessage.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.lblMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMessage.Location = new System.Drawing.Point(376, 4);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblMessage.MaximumSize = new System.Drawing.Size(467, 62);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(385, 48);
            this.lblMessage.TabIndex = 79;
            this.lblMessage.Text = "Будут отображены документы отчетности \r\nза квартал, 3 месяца в пределах квартала" +
    "\r\nи интевал \"Иное\" за выбранный год";
            // 
            // cbBrifYear
            // 
            this.cbBrifYear.Location = new System.Drawing.Point(49, 27);
            this.cbBrifYear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbBrifYear.MenuManager = this.barManager1;
            this.cbBrifYear.Name = "cbBrifYear";
            this.cbBrifYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbBrifYear.Properties.DropDownRows = 5;
            this.cbBrifYear.Properties.Items.AddRange(new object[] {
            "2016",
            "2017"});
            this.cbBrifYear.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbBrifYear.Size = new System.Drawing.Size(64, 22);
            this.cbBrifYear.TabIndex = 75;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(20, 31);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(21, 16);
            this.labelControl6.TabIndex = 78;
            this.labelControl6.Text = "Год";
            // 
            // cbBrifPeriod
            // 
            this.cbBrifPeriod.Location = new System.Drawing.Point(188, 27);
            this.cbBrifPeriod.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbBrifPeriod.MenuManager = this.barManager1;
            this.cbBrifPeriod.Name = "cbBrifPeriod";
            this.cbBrifPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbBrifPeriod.Properties.DropDownRows = 25;
            this.cbBrifPeriod.Properties.Items.AddRange(new object[] {
            "Январь",
            "Февраль",
            "Март",
            "Апрель",
            "Май",
            "Июнь",
            "Июль",
            "Август",
            "Сентябрь",
            "Октябрь",
            "Ноябрь",
            "Декабрь"});
            this.cbBrifPeriod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbBrifPeriod.Size = new System.Drawing.Size(161, 22);
            this.cbBrifPeriod.TabIndex = 76;
            this.cbBrifPeriod.SelectedIndexChanged += new System.EventHandler(this.cbBrifPeriod_SelectedIndexChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(122, 31);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(55, 16);
            this.labelControl7.TabIndex = 77;
            this.labelControl7.Text = "интервал";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.brifRepForms);
            this.groupControl3.Location = new System.Drawing.Point(3, 59);
            this.groupControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(972, 576);
            this.groupControl3.TabIndex = 2;
            this.groupControl3.Text = "Отчетные формы, только существующие документы:";
            // 
            // brifRepForms
            // 
            this.brifRepForms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.brifRepForms.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.brifRepForms.Location = new System.Drawing.Point(2, 25);
            this.brifRepForms.MainView = this.vBrifRepForms;
            this.brifRepForms.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.brifRepForms.Name = "brifRepForms";
            this.brifRepForms.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemBreadCrumbEdit4,
            this.repositoryItemCheckEdit4,
            this.repositoryItemCheckEdit3});
            this.brifRepForms.Size = new System.Drawing.Size(968, 549);
            this.brifRepForms.TabIndex = 3;
            this.brifRepForms.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vBrifRepForms,
            this.gridView2});
            // 
            // vBrifRepForms
            // 
            this.vBrifRepForms.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn4,
            this.colTermBrif,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn11,
            this.gridColumn12});
            this.vBrifRepForms.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vBrifRepForms.GridControl = this.brifRepForms;
            this.vBrifRepForms.Name = "vBrifRepForms";
            this.vBrifRepForms.OptionsCustomization.AllowColumnMoving = false;
            this.vBrifRepForms.OptionsCustomization.AllowFilter = false;
            this.vBrifRepForms.OptionsCustomization.AllowQuickHideColumns = false;
            this.vBrifRepForms.OptionsEditForm.EditFormColumnCount = 0;
            this.vBrifRepForms.OptionsFind.AlwaysVisible = true;
            this.vBrifRepForms.OptionsFind.FindFilterColumns = "RegularName;KND";
            this.vBrifRepForms.OptionsFind.ShowCloseButton = false;
            this.vBrifRepForms.OptionsFind.ShowFindButton = false;
            this.vBrifRepForms.OptionsMenu.EnableColumnMenu = false;
            this.vBrifRepForms.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.vBrifRepForms.OptionsSelection.MultiSelect = true;
            this.vBrifRepForms.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            this.vBrifRepForms.OptionsSelection.UseIndicatorForSelection = false;
            this.vBrifRepForms.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.vBrifRepForms.OptionsView.EnableAppearanceOddRow = true;
            this.vBrifRepForms.OptionsView.ShowDetailButtons = false;
            this.vBrifRepForms.OptionsView.ShowGroupPanel = false;
            this.vBrifRepForms.OptionsView.ShowIndicator = false;
            this.vBrifRepForms.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.vBrifRepForms_CustomRowFilter);
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn4.Caption = "Выбор";
            this.gridColumn4.ColumnEdit = this.dummyRepForm;
            this.gridColumn4.FieldName = "Dummy";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 0;
            this.gridColumn4.Width = 54;
            // 
            // dummyRepForm
            // 
            this.dummyRepForm.AutoHeight = false;
            this.dummyRepForm.Name = "dummyRepForm";
            this.dummyRepForm.EditValueChanged += new System.EventHandler(this.dummyRepForm_EditValueChanged);
            // 
            // colTermBrif
            // 
            this.colTermBrif.Caption = "Срок действия";
            this.colTermBrif.FieldName = "Term";
            this.colTermBrif.Name = "colTermBrif";
            this.colTermBrif.OptionsColumn.AllowEdit = false;
            this.colTermBrif.OptionsColumn.AllowFocus = false;
            this.colTermBrif.OptionsColumn.TabStop = false;
            this.colTermBrif.Width = 144;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn6.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn6.Caption = "Наименование формы";
            this.gridColumn6.FieldName = "RegularName";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.OptionsColumn.AllowFocus = false;
            this.gridColumn6.OptionsColumn.ReadOnly = true;
            this.gridColumn6.OptionsColumn.TabStop = false;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            this.gridColumn6.Width = 534;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn7.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn7.Caption = "КНД";
            this.gridColumn7.FieldName = "KND";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.OptionsColumn.AllowFocus = false;
            this.gridColumn7.OptionsColumn.TabStop = false;
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 2;
            this.gridColumn7.Width = 101;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Описание";
            this.gridColumn8.FieldName = "Description";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.OptionsColumn.AllowFocus = false;
            this.gridColumn8.OptionsColumn.ReadOnly = true;
            this.gridColumn8.OptionsColumn.TabStop = false;
            this.gridColumn8.Width = 230;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Наименование типа";
            this.gridColumn11.FieldName = "FormVersion";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            this.gridColumn11.OptionsColumn.AllowFocus = false;
            this.gridColumn11.OptionsColumn.ReadOnly = true;
            this.gridColumn11.OptionsColumn.TabStop = false;
            this.gridColumn11.Width = 72;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "GUID";
            this.gridColumn12.FieldName = "Id";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.OptionsColumn.AllowEdit = false;
            this.gridColumn12.OptionsColumn.AllowFocus = false;
            this.gridColumn12.OptionsColumn.ReadOnly = true;
            this.gridColumn12.OptionsColumn.TabStop = false;
            this.gridColumn12.Width = 89;
            // 
            // repositoryItemBreadCrumbEdit4
            // 
            this.repositoryItemBreadCrumbEdit4.AutoHeight = false;
            this.repositoryItemBreadCrumbEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemBreadCrumbEdit4.Name = "repositoryItemBreadCrumbEdit4";
            this.repositoryItemBreadCrumbEdit4.Nodes.AddRange(new DevExpress.XtraEditors.BreadCrumbNode[] {
            new DevExpress.XtraEditors.BreadCrumbNode("string", "string")});
            // 
            // repositoryItemCheckEdit4
            // 
            this.repositoryItemCheckEdit4.AutoHeight = false;
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.brifRepForms;
            this.gridView2.Name = "gridView2";
            // 
            // tabDocProps
            // 
            this.tabDocProps.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabDocProps.Appearance.BorderColor = System.Drawing.Color.Black;
            this.tabDocProps.Appearance.Options.UseBackColor = true;
            this.tabDocProps.Appearance.Options.UseBorderColor = true;
            this.tabDocProps.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tabDocProps.Caption = "Дополнительно...";
            this.tabDocProps.Controls.Add(this.gcPFR);
            this.tabDocProps.Controls.Add(this.gcNote);
            this.tabDocProps.Controls.Add(this.gcSign);
            this.tabDocProps.Image = ((System.Drawing.Image)(resources.GetObject("tabDocProps.Image")));
            this.tabDocProps.ItemShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndTextWithoutHint;
            this.tabDocProps.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabDocProps.Name = "tabDocProps";
            this.tabDocProps.PageText = "";
            this.tabDocProps.Properties.ShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndTextWithoutHint;
            this.tabDocProps.Size = new System.Drawing.Size(989, 631);
            // 
            // gcPFR
            // 
            this.gcPFR.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.gcPFR.Controls.Add(this.edPfrINN);
            this.gcPFR.Controls.Add(this.labelControl12);
            this.gcPFR.Controls.Add(this.edPfrName);
            this.gcPFR.Controls.Add(this.edPfrPatronymic);
            this.gcPFR.Controls.Add(this.labelControl5);
            this.gcPFR.Controls.Add(this.labelControl4);
            this.gcPFR.Controls.Add(this.labelControl3);
            this.gcPFR.Controls.Add(this.edPfrSurname);
            this.gcPFR.Enabled = false;
            this.gcPFR.Location = new System.Drawing.Point(6, 352);
            this.gcPFR.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcPFR.Name = "gcPFR";
            this.gcPFR.Size = new System.Drawing.Size(952, 282);
            this.gcPFR.TabIndex = 3;
            this.gcPFR.Text = "Документы, содержащие сведения о физических лицах в комплектах отчетности РСВ, НД" +
    "ФЛ, ПФР:";
            this.gcPFR.Visible = false;
            // 
            // edPfrINN
            // 
            this.edPfrINN.Location = new System.Drawing.Point(101, 137);
            this.edPfrINN.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edPfrINN.MenuManager = this.barManager1;
            this.edPfrINN.Name = "edPfrINN";
            this.edPfrINN.Properties.Mask.EditMask = "\\%\\S+\\%";
            this.edPfrINN.Properties.Mask.ShowPlaceHolders = false;
            this.edPfrINN.Size = new System.Drawing.Size(234, 22);
            this.edPfrINN.TabIndex = 4;
            this.edPfrINN.EditValueChanged += new System.EventHandler(this.teNote_EditValueChanged);
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Options.UseTextOptions = true;
            this.labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl12.Location = new System.Drawing.Point(17, 140);
            this.labelControl12.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(70, 16);
            this.labelControl12.TabIndex = 37;
            this.labelControl12.Text = "ИНН";
            // 
            // edPfrName
            // 
            this.edPfrName.Location = new System.Drawing.Point(101, 73);
            this.edPfrName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edPfrName.MenuManager = this.barManager1;
            this.edPfrName.Name = "edPfrName";
            this.edPfrName.Properties.Mask.EditMask = "\\%\\S+\\%";
            this.edPfrName.Properties.Mask.ShowPlaceHolders = false;
            this.edPfrName.Size = new System.Drawing.Size(234, 22);
            this.edPfrName.TabIndex = 2;
            this.edPfrName.EditValueChanged += new System.EventHandler(this.teNote_EditValueChanged);
            // 
            // edPfrPatronymic
            // 
            this.edPfrPatronymic.Location = new System.Drawing.Point(101, 105);
            this.edPfrPatronymic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edPfrPatronymic.MenuManager = this.barManager1;
            this.edPfrPatronymic.Name = "edPfrPatronymic";
            this.edPfrPatronymic.Properties.Mask.EditMask = "\\%\\S+\\%";
            this.edPfrPatronymic.Properties.Mask.ShowPlaceHolders = false;
            this.edPfrPatronymic.Size = new System.Drawing.Size(234, 22);
            this.edPfrPatronymic.TabIndex = 3;
            this.edPfrPatronymic.EditValueChanged += new System.EventHandler(this.teNote_EditValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(17, 108);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(70, 16);
            this.labelControl5.TabIndex = 35;
            this.labelControl5.Text = "Отчество";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(17, 76);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(70, 16);
            this.labelControl4.TabIndex = 34;
            this.labelControl4.Text = "Имя";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(24, 44);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(70, 16);
            this.labelControl3.TabIndex = 33;
            this.labelControl3.Text = "Фамилия";
            // 
            // edPfrSurname
            // 
            this.edPfrSurname.Location = new System.Drawing.Point(101, 41);
            this.edPfrSurname.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edPfrSurname.MenuManager = this.barManager1;
            this.edPfrSurname.Name = "edPfrSurname";
            this.edPfrSurname.Properties.Mask.EditMask = "\\%\\S+\\%";
            this.edPfrSurname.Properties.Mask.ShowPlaceHolders = false;
            this.edPfrSurname.Size = new System.Drawing.Size(234, 22);
            this.edPfrSurname.TabIndex = 1;
            this.edPfrSurname.EditValueChanged += new System.EventHandler(this.teNote_EditValueChanged);
            // 
            // gcNote
            // 
            this.gcNote.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.gcNote.Controls.Add(this.rbContain);
            this.gcNote.Controls.Add(this.rbPresent);
            this.gcNote.Controls.Add(this.rbNone);
            this.gcNote.Controls.Add(this.rgLike);
            this.gcNote.Controls.Add(this.teNote);
            this.gcNote.Location = new System.Drawing.Point(328, 4);
            this.gcNote.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcNote.Name = "gcNote";
            this.gcNote.Size = new System.Drawing.Size(636, 341);
            this.gcNote.TabIndex = 2;
            this.gcNote.Text = "Примечание:";
            // 
            // rbContain
            // 
            this.rbContain.Location = new System.Drawing.Point(23, 112);
            this.rbContain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbContain.MenuManager = this.barManager1;
            this.rbContain.Name = "rbContain";
            this.rbContain.Properties.Caption = "Содержит текст с совпадением:";
            this.rbContain.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbContain.Properties.RadioGroupIndex = 999;
            this.rbContain.Size = new System.Drawing.Size(219, 20);
            this.rbContain.TabIndex = 2;
            this.rbContain.TabStop = false;
            this.rbContain.CheckedChanged += new System.EventHandler(this.rbContain_CheckedChanged);
            // 
            // rbPresent
            // 
            this.rbPresent.Location = new System.Drawing.Point(23, 78);
            this.rbPresent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbPresent.MenuManager = this.barManager1;
            this.rbPresent.Name = "rbPresent";
            this.rbPresent.Properties.Caption = "Присутствует";
            this.rbPresent.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPresent.Properties.RadioGroupIndex = 999;
            this.rbPresent.Size = new System.Drawing.Size(111, 20);
            this.rbPresent.TabIndex = 1;
            this.rbPresent.TabStop = false;
            this.rbPresent.CheckedChanged += new System.EventHandler(this.rbPresent_CheckedChanged);
            // 
            // rbNone
            // 
            this.rbNone.EditValue = true;
            this.rbNone.Location = new System.Drawing.Point(23, 43);
            this.rbNone.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbNone.MenuManager = this.barManager1;
            this.rbNone.Name = "rbNone";
            this.rbNone.Properties.Caption = "Нет";
            this.rbNone.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbNone.Properties.RadioGroupIndex = 999;
            this.rbNone.Size = new System.Drawing.Size(57, 20);
            this.rbNone.TabIndex = 0;
            this.rbNone.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
            // 
            // rgLike
            // 
            this.rgLike.Enabled = false;
            this.rgLike.Location = new System.Drawing.Point(23, 185);
            this.rgLike.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rgLike.MenuManager = this.barManager1;
            this.rgLike.Name = "rgLike";
            this.rgLike.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgLike.Properties.Appearance.Options.UseBackColor = true;
            this.rgLike.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgLike.Properties.Columns = 1;
            this.rgLike.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.rgLike.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Везде"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Слева"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Справа")});
            this.rgLike.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Columns;
            this.rgLike.Size = new System.Drawing.Size(161, 134);
            this.rgLike.TabIndex = 4;
            // 
            // teNote
            // 
            this.teNote.Enabled = false;
            this.teNote.Location = new System.Drawing.Point(23, 153);
            this.teNote.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.teNote.MenuManager = this.barManager1;
            this.teNote.Name = "teNote";
            this.teNote.Properties.Mask.EditMask = "\\%\\S+\\%";
            this.teNote.Properties.Mask.ShowPlaceHolders = false;
            this.teNote.Size = new System.Drawing.Size(607, 22);
            this.teNote.TabIndex = 3;
            this.teNote.EditValueChanged += new System.EventHandler(this.teNote_EditValueChanged);
            // 
            // gcSign
            // 
            this.gcSign.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcSign.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.gcSign.Appearance.BorderColor = System.Drawing.Color.Black;
            this.gcSign.Appearance.Options.UseBackColor = true;
            this.gcSign.Appearance.Options.UseBorderColor = true;
            this.gcSign.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.gcSign.Controls.Add(this.chPropSignDate);
            this.gcSign.Controls.Add(this.dePropSignDateTo);
            this.gcSign.Controls.Add(this.dePropSignDateFrom);
            this.gcSign.Controls.Add(this.labelControl2);
            this.gcSign.Controls.Add(this.labelControl1);
            this.gcSign.Controls.Add(this.cbSignHead);
            this.gcSign.Controls.Add(this.labelControl8);
            this.gcSign.Controls.Add(this.sbSignChifAcc);
            this.gcSign.Controls.Add(this.labelControl9);
            this.gcSign.Controls.Add(this.sbSignExec);
            this.gcSign.Controls.Add(this.labelControl10);
            this.gcSign.Controls.Add(this.sbSignEnvoy);
            this.gcSign.Controls.Add(this.labelControl11);
            this.gcSign.Location = new System.Drawing.Point(6, 4);
            this.gcSign.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcSign.Name = "gcSign";
            this.gcSign.Size = new System.Drawing.Size(315, 341);
            this.gcSign.TabIndex = 1;
            this.gcSign.Text = "Подписанные документы:";
            // 
            // chPropSignDate
            // 
            this.chPropSignDate.Location = new System.Drawing.Point(23, 34);
            this.chPropSignDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chPropSignDate.MenuManager = this.barManager1;
            this.chPropSignDate.Name = "chPropSignDate";
            this.chPropSignDate.Properties.Caption = "Дата подписания:";
            this.chPropSignDate.Size = new System.Drawing.Size(129, 20);
            this.chPropSignDate.TabIndex = 0;
            this.chPropSignDate.CheckedChanged += new System.EventHandler(this.chPropStatus_CheckedChanged);
            // 
            // dePropSignDateTo
            // 
            this.dePropSignDateTo.EditValue = new System.DateTime(2017, 2, 28, 0, 0, 0, 0);
            this.dePropSignDateTo.Location = new System.Drawing.Point(175, 66);
            this.dePropSignDateTo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dePropSignDateTo.MenuManager = this.barManager1;
            this.dePropSignDateTo.Name = "dePropSignDateTo";
            this.dePropSignDateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dePropSignDateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dePropSignDateTo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dePropSignDateTo.Size = new System.Drawing.Size(117, 22);
            this.dePropSignDateTo.TabIndex = 2;
            // 
            // dePropSignDateFrom
            // 
            this.dePropSignDateFrom.EditValue = new System.DateTime(2017, 2, 28, 0, 0, 0, 0);
            this.dePropSignDateFrom.Location = new System.Drawing.Point(38, 66);
            this.dePropSignDateFrom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dePropSignDateFrom.MenuManager = this.barManager1;
            this.dePropSignDateFrom.Name = "dePropSignDateFrom";
            this.dePropSignDateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dePropSignDateFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dePropSignDateFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dePropSignDateFrom.Size = new System.Drawing.Size(105, 22);
            this.dePropSignDateFrom.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(150, 70);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(17, 16);
            this.labelControl2.TabIndex = 40;
            this.labelControl2.Text = "ПО";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(23, 70);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(8, 16);
            this.labelControl1.TabIndex = 39;
            this.labelControl1.Text = "С";
            // 
            // cbSignHead
            // 
            this.cbSignHead.EditValue = "";
            this.cbSignHead.Location = new System.Drawing.Point(23, 128);
            this.cbSignHead.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbSignHead.MenuManager = this.barManager1;
            this.cbSignHead.Name = "cbSignHead";
            this.cbSignHead.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSignHead.Properties.DropDownRows = 25;
            this.cbSignHead.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSignHead.Size = new System.Drawing.Size(268, 22);
            this.cbSignHead.TabIndex = 3;
            this.cbSignHead.SelectedIndexChanged += new System.EventHandler(this.cbSignHead_SelectedIndexChanged);
            this.cbSignHead.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CB_KeyDown);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(23, 105);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(156, 16);
            this.labelControl8.TabIndex = 36;
            this.labelControl8.Text = "Подписано руководителем";
            // 
            // sbSignChifAcc
            // 
            this.sbSignChifAcc.EditValue = "";
            this.sbSignChifAcc.Location = new System.Drawing.Point(23, 183);
            this.sbSignChifAcc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sbSignChifAcc.MenuManager = this.barManager1;
            this.sbSignChifAcc.Name = "sbSignChifAcc";
            this.sbSignChifAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sbSignChifAcc.Properties.DropDownRows = 25;
            this.sbSignChifAcc.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.sbSignChifAcc.Size = new System.Drawing.Size(268, 22);
            this.sbSignChifAcc.TabIndex = 4;
            this.sbSignChifAcc.SelectedIndexChanged += new System.EventHandler(this.cbSignHead_SelectedIndexChanged);
            this.sbSignChifAcc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CB_KeyDown);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(24, 160);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(160, 16);
            this.labelControl9.TabIndex = 34;
            this.labelControl9.Text = "Подписано гл. бухгалтером";
            // 
            // sbSignExec
            // 
            this.sbSignExec.EditValue = "";
            this.sbSignExec.Location = new System.Drawing.Point(23, 239);
            this.sbSignExec.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sbSignExec.MenuManager = this.barManager1;
            this.sbSignExec.Name = "sbSignExec";
            this.sbSignExec.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sbSignExec.Properties.DropDownRows = 25;
            this.sbSignExec.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.sbSignExec.Size = new System.Drawing.Size(268, 22);
            this.sbSignExec.TabIndex = 5;
            this.sbSignExec.SelectedIndexChanged += new System.EventHandler(this.cbSignHead_SelectedIndexChanged);
            this.sbSignExec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CB_KeyDown);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(23, 215);
            this.labelControl10.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(150, 16);
            this.labelControl10.TabIndex = 32;
            this.labelControl10.Text = "Подписано исполнителем";
            // 
            // sbSignEnvoy
            // 
            this.sbSignEnvoy.EditValue = "";
            this.sbSignEnvoy.Location = new System.Drawing.Point(23, 294);
            this.sbSignEnvoy.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sbSignEnvoy.MenuManager = this.barManager1;
            this.sbSignEnvoy.Name = "sbSignEnvoy";
            this.sbSignEnvoy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sbSignEnvoy.Properties.DropDownRows = 25;
            this.sbSignEnvoy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.sbSignEnvoy.Size = new System.Drawing.Size(268, 22);
            this.sbSignEnvoy.TabIndex = 6;
            this.sbSignEnvoy.SelectedIndexChanged += new System.EventHandler(this.cbSignHead_SelectedIndexChanged);
            this.sbSignEnvoy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CB_KeyDown);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(23, 271);
            this.labelControl11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(163, 16);
            this.labelControl11.TabIndex = 30;
            this.labelControl11.Text = "Подписано представителем";
            // 
            // tabReportStream
            // 
            this.tabReportStream.Caption = "Комплекты документов/отчетности";
            this.tabReportStream.Controls.Add(this.gcStreams);
            this.tabReportStream.Controls.Add(this.gcStreamType);
            this.tabReportStream.Controls.Add(this.gcOrgan);
            this.tabReportStream.Image = ((System.Drawing.Image)(resources.GetObject("tabReportStream.Image")));
            this.tabReportStream.ItemShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndTextWithoutHint;
            this.tabReportStream.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabReportStream.Name = "tabReportStream";
            this.tabReportStream.Properties.ShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndTextWithoutHint;
            this.tabReportStream.Size = new System.Drawing.Size(989, 631);
            // 
            // gcStreams
            // 
            this.gcStreams.Controls.Add(this.gReportStream);
            this.gcStreams.Location = new System.Drawing.Point(6, 257);
            this.gcStreams.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcStreams.Name = "gcStreams";
            this.gcStreams.Size = new System.Drawing.Size(958, 378);
            this.gcStreams.TabIndex = 2;
            this.gcStreams.Text = "Комплекты документов/отчетности:";
            // 
            // gReportStream
            // 
            this.gReportStream.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gReportStream.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gReportStream.Location = new System.Drawing.Point(2, 25);
            this.gReportStream.MainView = this.vReportStream;
            this.gReportStream.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gReportStream.Name = "gReportStream";
            this.gReportStream.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemBreadCrumbEdit3,
            this.repositoryItemCheckEdit1,
            this.dummyReportStream});
            this.gReportStream.Size = new System.Drawing.Size(954, 351);
            this.gReportStream.TabIndex = 1;
            this.gReportStream.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vReportStream,
            this.gridView4});
            // 
            // vReportStream
            // 
            this.vReportStream.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDummy,
            this.colStreamName,
            this.gridColumn1,
            this.gridColumn3,
            this.gridColumn9,
            this.gridColumn10});
            this.vReportStream.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vReportStream.GridControl = this.gReportStream;
            this.vReportStream.Name = "vReportStream";
            this.vReportStream.OptionsCustomization.AllowColumnMoving = false;
            this.vReportStream.OptionsCustomization.AllowFilter = false;
            this.vReportStream.OptionsCustomization.AllowQuickHideColumns = false;
            this.vReportStream.OptionsEditForm.EditFormColumnCount = 0;
            this.vReportStream.OptionsFind.AlwaysVisible = true;
            this.vReportStream.OptionsFind.ShowCloseButton = false;
            this.vReportStream.OptionsFind.ShowFindButton = false;
            this.vReportStream.OptionsMenu.EnableColumnMenu = false;
            this.vReportStream.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.vReportStream.OptionsSelection.MultiSelect = true;
            this.vReportStream.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            this.vReportStream.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.False;
            this.vReportStream.OptionsSelection.ShowCheckBoxSelectorInPrintExport = DevExpress.Utils.DefaultBoolean.False;
            this.vReportStream.OptionsSelection.UseIndicatorForSelection = false;
            this.vReportStream.OptionsView.AllowHtmlDrawGroups = false;
            this.vReportStream.OptionsView.EnableAppearanceOddRow = true;
            this.vReportStream.OptionsView.ShowDetailButtons = false;
            this.vReportStream.OptionsView.ShowGroupPanel = false;
            this.vReportStream.OptionsView.ShowIndicator = false;
            this.vReportStream.DataSourceChanged += new System.EventHandler(this.vReportStream_DataSourceChanged);
            // 
            // colDummy
            // 
            this.colDummy.AppearanceHeader.Options.UseTextOptions = true;
            this.colDummy.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDummy.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colDummy.Caption = "Выбор";
            this.colDummy.ColumnEdit = this.dummyReportStream;
            this.colDummy.FieldName = "Dummy";
            this.colDummy.Name = "colDummy";
            this.colDummy.Visible = true;
            this.colDummy.VisibleIndex = 0;
            this.colDummy.Width = 55;
            // 
            // dummyReportStream
            // 
            this.dummyReportStream.AutoHeight = false;
            this.dummyReportStream.Name = "dummyReportStream";
            this.dummyReportStream.EditValueChanged += new System.EventHandler(this.dummyReportStream_EditValueChanged);
            // 
            // colStreamName
            // 
            this.colStreamName.AppearanceHeader.Options.UseTextOptions = true;
            this.colStreamName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStreamName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colStreamName.Caption = "Комплект отчетности";
            this.colStreamName.FieldName = "ReportStreamName";
            this.colStreamName.Name = "colStreamName";
            this.colStreamName.OptionsColumn.AllowEdit = false;
            this.colStreamName.OptionsColumn.AllowFocus = false;
            this.colStreamName.OptionsColumn.ReadOnly = true;
            this.colStreamName.OptionsColumn.TabStop = false;
            this.colStreamName.Visible = true;
            this.colStreamName.VisibleIndex = 1;
            this.colStreamName.Width = 178;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn1.Caption = "Код орг.";
            this.gridColumn1.FieldName = "StateAgencyCode";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowFocus = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.OptionsColumn.TabStop = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 2;
            this.gridColumn1.Width = 74;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn3.Caption = "ИНН";
            this.gridColumn3.FieldName = "ReportStreamSenderINN";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowFocus = false;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.OptionsColumn.TabStop = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            this.gridColumn3.Width = 100;
            // 
            // gridColumn9
            // 
            this.gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn9.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn9.Caption = "КПП";
            this.gridColumn9.FieldName = "ReportStreamSenderKPP";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.AllowEdit = false;
            this.gridColumn9.OptionsColumn.AllowFocus = false;
            this.gridColumn9.OptionsColumn.ReadOnly = true;
            this.gridColumn9.OptionsColumn.TabStop = false;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 4;
            this.gridColumn9.Width = 100;
            // 
            // gridColumn10
            // 
            this.gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn10.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn10.Caption = "Организация / ФИО";
            this.gridColumn10.FieldName = "ReportStreamSenderShortName";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            this.gridColumn10.OptionsColumn.AllowFocus = false;
            this.gridColumn10.OptionsColumn.ReadOnly = true;
            this.gridColumn10.OptionsColumn.TabStop = false;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 5;
            this.gridColumn10.Width = 300;
            // 
            // repositoryItemBreadCrumbEdit3
            // 
            this.repositoryItemBreadCrumbEdit3.AutoHeight = false;
            this.repositoryItemBreadCrumbEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemBreadCrumbEdit3.Name = "repositoryItemBreadCrumbEdit3";
            this.repositoryItemBreadCrumbEdit3.Nodes.AddRange(new DevExpress.XtraEditors.BreadCrumbNode[] {
            new DevExpress.XtraEditors.BreadCrumbNode("string", "string")});
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gReportStream;
            this.gridView4.Name = "gridView4";
            // 
            // gcStreamType
            // 
            this.gcStreamType.Controls.Add(this.lbStreamTypes);
            this.gcStreamType.Location = new System.Drawing.Point(8, 0);
            this.gcStreamType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcStreamType.Name = "gcStreamType";
            this.gcStreamType.Size = new System.Drawing.Size(341, 246);
            this.gcStreamType.TabIndex = 0;
            this.gcStreamType.Text = "Тип комплекта отчетности:";
            // 
            // lbStreamTypes
            // 
            this.lbStreamTypes.CheckOnClick = true;
            this.lbStreamTypes.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbStreamTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbStreamTypes.Location = new System.Drawing.Point(2, 25);
            this.lbStreamTypes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbStreamTypes.Name = "lbStreamTypes";
            this.lbStreamTypes.Size = new System.Drawing.Size(337, 219);
            this.lbStreamTypes.TabIndex = 0;
            this.lbStreamTypes.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.lbStreamTypes_ItemCheck);
            // 
            // gcOrgan
            // 
            this.gcOrgan.Controls.Add(this.gAgency);
            this.gcOrgan.Location = new System.Drawing.Point(353, 0);
            this.gcOrgan.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcOrgan.Name = "gcOrgan";
            this.gcOrgan.Size = new System.Drawing.Size(610, 246);
            this.gcOrgan.TabIndex = 1;
            this.gcOrgan.Text = "Контролирующий орган:";
            // 
            // gAgency
            // 
            this.gAgency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gAgency.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gAgency.Location = new System.Drawing.Point(2, 25);
            this.gAgency.MainView = this.vAgency;
            this.gAgency.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gAgency.MenuManager = this.barManager1;
            this.gAgency.Name = "gAgency";
            this.gAgency.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dummyAgency});
            this.gAgency.Size = new System.Drawing.Size(606, 219);
            this.gAgency.TabIndex = 0;
            this.gAgency.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vAgency,
            this.gridView3});
            // 
            // vAgency
            // 
            this.vAgency.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAgDummy,
            this.colAgCode,
            this.colAgName});
            this.vAgency.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vAgency.GridControl = this.gAgency;
            this.vAgency.Name = "vAgency";
            this.vAgency.OptionsCustomization.AllowColumnMoving = false;
            this.vAgency.OptionsCustomization.AllowColumnResizing = false;
            this.vAgency.OptionsCustomization.AllowGroup = false;
            this.vAgency.OptionsCustomization.AllowQuickHideColumns = false;
            this.vAgency.OptionsEditForm.EditFormColumnCount = 0;
            this.vAgency.OptionsFind.AlwaysVisible = true;
            this.vAgency.OptionsFind.ShowCloseButton = false;
            this.vAgency.OptionsFind.ShowFindButton = false;
            this.vAgency.OptionsMenu.EnableColumnMenu = false;
            this.vAgency.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.vAgency.OptionsSelection.MultiSelect = true;
            this.vAgency.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            this.vAgency.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.False;
            this.vAgency.OptionsSelection.ShowCheckBoxSelectorInPrintExport = DevExpress.Utils.DefaultBoolean.False;
            this.vAgency.OptionsSelection.UseIndicatorForSelection = false;
            this.vAgency.OptionsView.AllowHtmlDrawGroups = false;
            this.vAgency.OptionsView.EnableAppearanceOddRow = true;
            this.vAgency.OptionsView.ShowDetailButtons = false;
            this.vAgency.OptionsView.ShowGroupPanel = false;
            this.vAgency.OptionsView.ShowIndicator = false;
            this.vAgency.DataSourceChanged += new System.EventHandler(this.vAgency_DataSourceChanged);
            // 
            // colAgDummy
            // 
            this.colAgDummy.AppearanceHeader.Options.UseTextOptions = true;
            this.colAgDummy.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAgDummy.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colAgDummy.Caption = "Выбор";
            this.colAgDummy.ColumnEdit = this.dummyAgency;
            this.colAgDummy.FieldName = "Dummy";
            this.colAgDummy.Name = "colAgDummy";
            this.colAgDummy.Visible = true;
            this.colAgDummy.VisibleIndex = 0;
            this.colAgDummy.Width = 55;
            // 
            // dummyAgency
            // 
            this.dummyAgency.AutoHeight = false;
            this.dummyAgency.Name = "dummyAgency";
            this.dummyAgency.EditValueChanged += new System.EventHandler(this.dummyAgency_EditValueChanged);
            // 
            // colAgCode
            // 
            this.colAgCode.AppearanceHeader.Options.UseTextOptions = true;
            this.colAgCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAgCode.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colAgCode.Caption = "Код";
            this.colAgCode.FieldName = "StateAgencyCode";
            this.colAgCode.Name = "colAgCode";
            this.colAgCode.OptionsColumn.AllowEdit = false;
            this.colAgCode.OptionsColumn.AllowFocus = false;
            this.colAgCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAgCode.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colAgCode.OptionsColumn.AllowMove = false;
            this.colAgCode.OptionsColumn.AllowSize = false;
            this.colAgCode.OptionsColumn.ReadOnly = true;
            this.colAgCode.OptionsColumn.ShowInExpressionEditor = false;
            this.colAgCode.OptionsColumn.TabStop = false;
            this.colAgCode.Visible = true;
            this.colAgCode.VisibleIndex = 1;
            this.colAgCode.Width = 74;
            // 
            // colAgName
            // 
            this.colAgName.AppearanceHeader.Options.UseTextOptions = true;
            this.colAgName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAgName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colAgName.Caption = "Наименование";
            this.colAgName.FieldName = "ShortName";
            this.colAgName.Name = "colAgName";
            this.colAgName.OptionsColumn.AllowEdit = false;
            this.colAgName.OptionsColumn.AllowFocus = false;
            this.colAgName.OptionsColumn.AllowMove = false;
            this.colAgName.OptionsColumn.AllowSize = false;
            this.colAgName.OptionsColumn.FixedWidth = true;
            this.colAgName.OptionsColumn.ReadOnly = true;
            this.colAgName.OptionsColumn.TabStop = false;
            this.colAgName.Visible = true;
            this.colAgName.VisibleIndex = 2;
            this.colAgName.Width = 390;
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gAgency;
            this.gridView3.Name = "gridView3";
            // 
            // tabTaxPayer
            // 
            this.tabTaxPayer.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline) 
            | System.Drawing.FontStyle.Strikeout))));
            this.tabTaxPayer.Appearance.Options.UseFont = true;
            this.tabTaxPayer.AutoSize = true;
            this.tabTaxPayer.Caption = "Налогоплательщик";
            this.tabTaxPayer.Controls.Add(this.panelControl4);
            this.tabTaxPayer.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) 
            | System.Drawing.FontStyle.Underline) 
            | System.Drawing.FontStyle.Strikeout))));
            this.tabTaxPayer.Image = ((System.Drawing.Image)(resources.GetObject("tabTaxPayer.Image")));
            this.tabTaxPayer.ItemShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndTextWithoutHint;
            this.tabTaxPayer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabTaxPayer.Name = "tabTaxPayer";
            this.tabTaxPayer.PageText = "Налогоплательщик";
            this.tabTaxPayer.Properties.ShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndTextWithoutHint;
            this.tabTaxPayer.Size = new System.Drawing.Size(989, 631);
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.G_AllTaxPayers);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(989, 631);
            this.panelControl4.TabIndex = 3;
            // 
            // G_AllTaxPayers
            // 
            this.G_AllTaxPayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.G_AllTaxPayers.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.G_AllTaxPayers.Location = new System.Drawing.Point(2, 2);
            this.G_AllTaxPayers.MainView = this.vTaxPayer;
            this.G_AllTaxPayers.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.G_AllTaxPayers.Name = "G_AllTaxPayers";
            this.G_AllTaxPayers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemBreadCrumbEdit1,
            this.dummyTaxPayer});
            this.G_AllTaxPayers.Size = new System.Drawing.Size(985, 627);
            this.G_AllTaxPayers.TabIndex = 1;
            this.G_AllTaxPayers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vTaxPayer,
            this.gridView5});
            // 
            // vTaxPayer
            // 
            this.vTaxPayer.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDummyTaxPayer,
            this.colINN,
            this.colKPP,
            this.colRegularName});
            this.vTaxPayer.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vTaxPayer.GridControl = this.G_AllTaxPayers;
            this.vTaxPayer.Name = "vTaxPayer";
            this.vTaxPayer.OptionsCustomization.AllowColumnMoving = false;
            this.vTaxPayer.OptionsCustomization.AllowFilter = false;
            this.vTaxPayer.OptionsCustomization.AllowQuickHideColumns = false;
            this.vTaxPayer.OptionsEditForm.EditFormColumnCount = 0;
            this.vTaxPayer.OptionsFind.AlwaysVisible = true;
            this.vTaxPayer.OptionsFind.FindFilterColumns = "Inn;TaxPayerName;Kpp";
            this.vTaxPayer.OptionsFind.ShowCloseButton = false;
            this.vTaxPayer.OptionsFind.ShowFindButton = false;
            this.vTaxPayer.OptionsMenu.EnableColumnMenu = false;
            this.vTaxPayer.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.vTaxPayer.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            this.vTaxPayer.OptionsSelection.UseIndicatorForSelection = false;
            this.vTaxPayer.OptionsView.AllowHtmlDrawGroups = false;
            this.vTaxPayer.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.vTaxPayer.OptionsView.EnableAppearanceOddRow = true;
            this.vTaxPayer.OptionsView.ShowDetailButtons = false;
            this.vTaxPayer.OptionsView.ShowGroupPanel = false;
            this.vTaxPayer.OptionsView.ShowIndicator = false;
            this.vTaxPayer.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.vTaxPayer_CustomRowFilter);
            // 
            // colDummyTaxPayer
            // 
            this.colDummyTaxPayer.AppearanceHeader.Options.UseTextOptions = true;
            this.colDummyTaxPayer.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDummyTaxPayer.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colDummyTaxPayer.Caption = "Выбор";
            this.colDummyTaxPayer.ColumnEdit = this.dummyTaxPayer;
            this.colDummyTaxPayer.FieldName = "Dummy";
            this.colDummyTaxPayer.Name = "colDummyTaxPayer";
            this.colDummyTaxPayer.Visible = true;
            this.colDummyTaxPayer.VisibleIndex = 0;
            this.colDummyTaxPayer.Width = 40;
            // 
            // dummyTaxPayer
            // 
            this.dummyTaxPayer.AutoHeight = false;
            this.dummyTaxPayer.Name = "dummyTaxPayer";
            this.dummyTaxPayer.EditValueChanged += new System.EventHandler(this.dummyTaxPayer_EditValueChanged);
            // 
            // colINN
            // 
            this.colINN.AppearanceHeader.Options.UseTextOptions = true;
            this.colINN.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colINN.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colINN.Caption = "ИНН";
            this.colINN.FieldName = "Inn";
            this.colINN.Name = "colINN";
            this.colINN.OptionsColumn.AllowEdit = false;
            this.colINN.OptionsColumn.AllowFocus = false;
            this.colINN.OptionsColumn.ReadOnly = true;
            this.colINN.OptionsColumn.TabStop = false;
            this.colINN.Visible = true;
            this.colINN.VisibleIndex = 1;
            this.colINN.Width = 100;
            // 
            // colKPP
            // 
            this.colKPP.AppearanceHeader.Options.UseTextOptions = true;
            this.colKPP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKPP.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colKPP.Caption = "КПП";
            this.colKPP.FieldName = "Kpp";
            this.colKPP.Name = "colKPP";
            this.colKPP.OptionsColumn.AllowEdit = false;
            this.colKPP.OptionsColumn.AllowFocus = false;
            this.colKPP.OptionsColumn.ReadOnly = true;
            this.colKPP.OptionsColumn.TabStop = false;
            this.colKPP.Visible = true;
            this.colKPP.VisibleIndex = 2;
            this.colKPP.Width = 100;
            // 
            // colRegularName
            // 
            this.colRegularName.AppearanceHeader.Options.UseTextOptions = true;
            this.colRegularName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colRegularName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colRegularName.Caption = "Наименование / ФИО";
            this.colRegularName.FieldName = "TaxPayerName";
            this.colRegularName.Name = "colRegularName";
            this.colRegularName.OptionsColumn.AllowEdit = false;
            this.colRegularName.OptionsColumn.AllowFocus = false;
            this.colRegularName.OptionsColumn.ReadOnly = true;
            this.colRegularName.OptionsColumn.TabStop = false;
            this.colRegularName.Visible = true;
            this.colRegularName.VisibleIndex = 3;
            this.colRegularName.Width = 417;
            // 
            // repositoryItemBreadCrumbEdit1
            // 
            this.repositoryItemBreadCrumbEdit1.AutoHeight = false;
            this.repositoryItemBreadCrumbEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemBreadCrumbEdit1.Name = "repositoryItemBreadCrumbEdit1";
            this.repositoryItemBreadCrumbEdit1.Nodes.AddRange(new DevExpress.XtraEditors.BreadCrumbNode[] {
            new DevExpress.XtraEditors.BreadCrumbNode("string", "string")});
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.G_AllTaxPayers;
            this.gridView5.Name = "gridView5";
            // 
            // tabFormPeriodStatus
            // 
            this.tabFormPeriodStatus.Caption = "Формы, Период и Состояние документа";
            this.tabFormPeriodStatus.Controls.Add(this.groupControl7);
            this.tabFormPeriodStatus.Controls.Add(this.groupControl2);
            this.tabFormPeriodStatus.Controls.Add(this.gcPeriod);
            this.tabFormPeriodStatus.Image = ((System.Drawing.Image)(resources.GetObject("tabFormPeriodStatus.Image")));
            this.tabFormPeriodStatus.ItemShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndTextWithoutHint;
            this.tabFormPeriodStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabFormPeriodStatus.Name = "tabFormPeriodStatus";
            this.tabFormPeriodStatus.Properties.AppearanceCaption.Image = ((System.Drawing.Image)(resources.GetObject("tabFormPeriodStatus.Properties.AppearanceCaption.Image")));
            this.tabFormPeriodStatus.Properties.AppearanceCaption.Options.UseImage = true;
            this.tabFormPeriodStatus.Properties.ShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndTextWithoutHint;
            this.tabFormPeriodStatus.Size = new System.Drawing.Size(989, 631);
            // 
            // groupControl7
            // 
            this.groupControl7.Controls.Add(this.gRepForms);
            this.groupControl7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupControl7.Location = new System.Drawing.Point(0, 194);
            this.groupControl7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.Size = new System.Drawing.Size(989, 437);
            this.groupControl7.TabIndex = 2;
            this.groupControl7.Text = "Отчетные формы:";
            // 
            // gRepForms
            // 
            this.gRepForms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gRepForms.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gRepForms.Location = new System.Drawing.Point(2, 25);
            this.gRepForms.MainView = this.vRepForms;
            this.gRepForms.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gRepForms.Name = "gRepForms";
            this.gRepForms.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemBreadCrumbEdit2,
            this.repositoryItemCheckEdit2,
            this.dummyRepForm});
            this.gRepForms.Size = new System.Drawing.Size(985, 410);
            this.gRepForms.TabIndex = 3;
            this.gRepForms.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vRepForms,
            this.gridView6});
            // 
            // vRepForms
            // 
            this.vRepForms.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDummyRepForm,
            this.gridColumn2,
            this.colTerm,
            this.colKND,
            this.colDescription,
            this.colTypeName,
            this.colGUID});
            this.vRepForms.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vRepForms.GridControl = this.gRepForms;
            this.vRepForms.Name = "vRepForms";
            this.vRepForms.OptionsCustomization.AllowColumnMoving = false;
            this.vRepForms.OptionsCustomization.AllowFilter = false;
            this.vRepForms.OptionsCustomization.AllowQuickHideColumns = false;
            this.vRepForms.OptionsEditForm.EditFormColumnCount = 0;
            this.vRepForms.OptionsFind.AlwaysVisible = true;
            this.vRepForms.OptionsFind.FindFilterColumns = "RegularName;KND";
            this.vRepForms.OptionsFind.ShowCloseButton = false;
            this.vRepForms.OptionsFind.ShowFindButton = false;
            this.vRepForms.OptionsMenu.EnableColumnMenu = false;
            this.vRepForms.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.vRepForms.OptionsSelection.MultiSelect = true;
            this.vRepForms.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            this.vRepForms.OptionsSelection.UseIndicatorForSelection = false;
            this.vRepForms.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.vRepForms.OptionsView.EnableAppearanceOddRow = true;
            this.vRepForms.OptionsView.ShowDetailButtons = false;
            this.vRepForms.OptionsView.ShowGroupPanel = false;
            this.vRepForms.OptionsView.ShowIndicator = false;
            this.vRepForms.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.vRepForms_CustomRowFilter);
            this.vRepForms.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.vRepForms_CustomColumnDisplayText);
            // 
            // colDummyRepForm
            // 
            this.colDummyRepForm.AppearanceHeader.Options.UseTextOptions = true;
            this.colDummyRepForm.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDummyRepForm.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colDummyRepForm.Caption = "Выбор";
            this.colDummyRepForm.ColumnEdit = this.dummyRepForm;
            this.colDummyRepForm.FieldName = "Dummy";
            this.colDummyRepForm.Name = "colDummyRepForm";
            this.colDummyRepForm.OptionsColumn.AllowMove = false;
            this.colDummyRepForm.OptionsFilter.AllowFilter = false;
            this.colDummyRepForm.Visible = true;
            this.colDummyRepForm.VisibleIndex = 0;
            this.colDummyRepForm.Width = 60;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn2.Caption = "Наименование формы";
            this.gridColumn2.FieldName = "RegularName";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.AllowFocus = false;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.OptionsColumn.TabStop = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 535;
            // 
            // colTerm
            // 
            this.colTerm.AppearanceHeader.Options.UseTextOptions = true;
            this.colTerm.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTerm.Caption = "Срок действия";
            this.colTerm.FieldName = "Term";
            this.colTerm.Name = "colTerm";
            this.colTerm.OptionsColumn.AllowEdit = false;
            this.colTerm.OptionsColumn.AllowFocus = false;
            this.colTerm.OptionsColumn.TabStop = false;
            this.colTerm.OptionsFilter.AllowFilter = false;
            this.colTerm.Width = 160;
            // 
            // colKND
            // 
            this.colKND.AppearanceCell.Options.UseTextOptions = true;
            this.colKND.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKND.AppearanceHeader.Options.UseTextOptions = true;
            this.colKND.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKND.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colKND.Caption = "КНД";
            this.colKND.FieldName = "KND";
            this.colKND.Name = "colKND";
            this.colKND.OptionsColumn.AllowEdit = false;
            this.colKND.OptionsColumn.AllowFocus = false;
            this.colKND.OptionsColumn.TabStop = false;
            this.colKND.Visible = true;
            this.colKND.VisibleIndex = 2;
            this.colKND.Width = 60;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Описание";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.AllowFocus = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            this.colDescription.OptionsColumn.TabStop = false;
            this.colDescription.OptionsFilter.AllowFilter = false;
            this.colDescription.Width = 230;
            // 
            // colTypeName
            // 
            this.colTypeName.Caption = "Наименование типа";
            this.colTypeName.FieldName = "FormVersion";
            this.colTypeName.Name = "colTypeName";
            this.colTypeName.OptionsColumn.AllowEdit = false;
            this.colTypeName.OptionsColumn.AllowFocus = false;
            this.colTypeName.OptionsColumn.ReadOnly = true;
            this.colTypeName.OptionsColumn.TabStop = false;
            this.colTypeName.OptionsFilter.AllowFilter = false;
            this.colTypeName.Width = 72;
            // 
            // colGUID
            // 
            this.colGUID.Caption = "GUID";
            this.colGUID.FieldName = "Id";
            this.colGUID.Name = "colGUID";
            this.colGUID.OptionsColumn.AllowEdit = false;
            this.colGUID.OptionsColumn.AllowFocus = false;
            this.colGUID.OptionsColumn.ReadOnly = true;
            this.colGUID.OptionsColumn.TabStop = false;
            this.colGUID.OptionsFilter.AllowFilter = false;
            this.colGUID.Width = 89;
            // 
            // repositoryItemBreadCrumbEdit2
            // 
            this.repositoryItemBreadCrumbEdit2.AutoHeight = false;
            this.repositoryItemBreadCrumbEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemBreadCrumbEdit2.Name = "repositoryItemBreadCrumbEdit2";
            this.repositoryItemBreadCrumbEdit2.Nodes.AddRange(new DevExpress.XtraEditors.BreadCrumbNode[] {
            new DevExpress.XtraEditors.BreadCrumbNode("string", "string")});
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // gridView6
            // 
            this.gridView6.GridControl = this.gRepForms;
            this.gridView6.Name = "gridView6";
            // 
            // groupControl2
            // 
            this.groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.groupControl2.Controls.Add(this.lbDocumentStatus);
            this.groupControl2.Location = new System.Drawing.Point(0, 0);
            this.groupControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(219, 193);
            this.groupControl2.TabIndex = 0;
            this.groupControl2.Text = "Только документы в состоянии:";
            // 
            // lbDocumentStatus
            // 
            this.lbDocumentStatus.CheckOnClick = true;
            this.lbDocumentStatus.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbDocumentStatus.Location = new System.Drawing.Point(6, 32);
            this.lbDocumentStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbDocumentStatus.MultiColumn = true;
            this.lbDocumentStatus.Name = "lbDocumentStatus";
            this.lbDocumentStatus.Size = new System.Drawing.Size(208, 155);
            this.lbDocumentStatus.TabIndex = 4;
            // 
            // gcPeriod
            // 
            this.gcPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcPeriod.Controls.Add(this.rchAll);
            this.gcPeriod.Controls.Add(this.lbExtraMessage);
            this.gcPeriod.Controls.Add(this.rchYear);
            this.gcPeriod.Controls.Add(this.cbPeriodY);
            this.gcPeriod.Controls.Add(this.cbPeriodP);
            this.gcPeriod.Controls.Add(this.labP);
            this.gcPeriod.Controls.Add(this.rchDiapazon);
            this.gcPeriod.Controls.Add(this.cbToM);
            this.gcPeriod.Controls.Add(this.cbFromM);
            this.gcPeriod.Controls.Add(this.cbToY);
            this.gcPeriod.Controls.Add(this.cbFromY);
            this.gcPeriod.Controls.Add(this.labFromM);
            this.gcPeriod.Controls.Add(this.labToM);
            this.gcPeriod.Controls.Add(this.labToY);
            this.gcPeriod.Controls.Add(this.labFromY);
            this.gcPeriod.Controls.Add(this.labPTypes);
            this.gcPeriod.Controls.Add(this.lbPeriodTypes);
            this.gcPeriod.Location = new System.Drawing.Point(226, 0);
            this.gcPeriod.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcPeriod.Name = "gcPeriod";
            this.gcPeriod.Size = new System.Drawing.Size(767, 193);
            this.gcPeriod.TabIndex = 1;
            this.gcPeriod.Text = "Период отчетности:";
            // 
            // rchAll
            // 
            this.rchAll.Location = new System.Drawing.Point(12, 159);
            this.rchAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rchAll.MenuManager = this.barManager1;
            this.rchAll.Name = "rchAll";
            this.rchAll.Properties.Caption = "Все периоды";
            this.rchAll.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rchAll.Properties.RadioGroupIndex = 13;
            this.rchAll.Size = new System.Drawing.Size(105, 20);
            this.rchAll.TabIndex = 10;
            this.rchAll.TabStop = false;
            this.rchAll.CheckStateChanged += new System.EventHandler(this.rchAll_CheckStateChanged);
            // 
            // lbExtraMessage
            // 
            this.lbExtraMessage.Appearance.Options.UseTextOptions = true;
            this.lbExtraMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lbExtraMessage.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.lbExtraMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lbExtraMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lbExtraMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lbExtraMessage.Location = new System.Drawing.Point(579, 32);
            this.lbExtraMessage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbExtraMessage.Name = "lbExtraMessage";
            this.lbExtraMessage.Size = new System.Drawing.Size(175, 48);
            this.lbExtraMessage.TabIndex = 69;
            this.lbExtraMessage.Text = "Будут осуществлён поиск документов отчетности за выбранный интервал";
            // 
            // rchYear
            // 
            this.rchYear.Location = new System.Drawing.Point(12, 28);
            this.rchYear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rchYear.MenuManager = this.barManager1;
            this.rchYear.Name = "rchYear";
            this.rchYear.Properties.Caption = "Внутригодовой:";
            this.rchYear.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rchYear.Properties.RadioGroupIndex = 13;
            this.rchYear.Size = new System.Drawing.Size(120, 20);
            this.rchYear.TabIndex = 0;
            this.rchYear.TabStop = false;
            this.rchYear.CheckStateChanged += new System.EventHandler(this.rchYear_CheckStateChanged);
            // 
            // cbPeriodY
            // 
            this.cbPeriodY.Location = new System.Drawing.Point(198, 28);
            this.cbPeriodY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbPeriodY.MenuManager = this.barManager1;
            this.cbPeriodY.Name = "cbPeriodY";
            this.cbPeriodY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbPeriodY.Properties.DropDownRows = 5;
            this.cbPeriodY.Properties.Items.AddRange(new object[] {
            "2016",
            "2017"});
            this.cbPeriodY.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPeriodY.Size = new System.Drawing.Size(73, 22);
            this.cbPeriodY.TabIndex = 1;
            // 
            // cbPeriodP
            // 
            this.cbPeriodP.Location = new System.Drawing.Point(336, 28);
            this.cbPeriodP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbPeriodP.MenuManager = this.barManager1;
            this.cbPeriodP.Name = "cbPeriodP";
            this.cbPeriodP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbPeriodP.Properties.DropDownRows = 25;
            this.cbPeriodP.Properties.Items.AddRange(new object[] {
            "Январь",
            "Февраль",
            "Март",
            "Апрель",
            "Май",
            "Июнь",
            "Июль",
            "Август",
            "Сентябрь",
            "Октябрь",
            "Ноябрь",
            "Декабрь"});
            this.cbPeriodP.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPeriodP.Size = new System.Drawing.Size(190, 22);
            this.cbPeriodP.TabIndex = 2;
            // 
            // labP
            // 
            this.labP.Location = new System.Drawing.Point(285, 32);
            this.labP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labP.Name = "labP";
            this.labP.Size = new System.Drawing.Size(47, 16);
            this.labP.TabIndex = 68;
            this.labP.Text = "период:";
            // 
            // rchDiapazon
            // 
            this.rchDiapazon.Location = new System.Drawing.Point(12, 62);
            this.rchDiapazon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rchDiapazon.MenuManager = this.barManager1;
            this.rchDiapazon.Name = "rchDiapazon";
            this.rchDiapazon.Properties.Caption = "Диапазон:";
            this.rchDiapazon.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rchDiapazon.Properties.RadioGroupIndex = 13;
            this.rchDiapazon.Size = new System.Drawing.Size(87, 20);
            this.rchDiapazon.TabIndex = 3;
            this.rchDiapazon.TabStop = false;
            this.rchDiapazon.CheckStateChanged += new System.EventHandler(this.rchDiapazon_CheckStateChanged);
            // 
            // cbToM
            // 
            this.cbToM.Location = new System.Drawing.Point(261, 129);
            this.cbToM.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbToM.MenuManager = this.barManager1;
            this.cbToM.Name = "cbToM";
            this.cbToM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbToM.Properties.DropDownRows = 12;
            this.cbToM.Properties.Items.AddRange(new object[] {
            "Январь",
            "Февраль",
            "Март",
            "Апрель",
            "Май",
            "Июнь",
            "Июль",
            "Август",
            "Сентябрь",
            "Октябрь",
            "Ноябрь",
            "Декабрь"});
            this.cbToM.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbToM.Size = new System.Drawing.Size(106, 22);
            this.cbToM.TabIndex = 7;
            // 
            // cbFromM
            // 
            this.cbFromM.Location = new System.Drawing.Point(261, 94);
            this.cbFromM.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbFromM.MenuManager = this.barManager1;
            this.cbFromM.Name = "cbFromM";
            this.cbFromM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbFromM.Properties.DropDownRows = 12;
            this.cbFromM.Properties.Items.AddRange(new object[] {
            "Январь",
            "Февраль",
            "Март",
            "Апрель",
            "Май",
            "Июнь",
            "Июль",
            "Август",
            "Сентябрь",
            "Октябрь",
            "Ноябрь",
            "Декабрь"});
            this.cbFromM.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbFromM.Size = new System.Drawing.Size(106, 22);
            this.cbFromM.TabIndex = 5;
            // 
            // cbToY
            // 
            this.cbToY.Location = new System.Drawing.Point(139, 129);
            this.cbToY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbToY.MenuManager = this.barManager1;
            this.cbToY.Name = "cbToY";
            this.cbToY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbToY.Properties.Items.AddRange(new object[] {
            "2016",
            "2017"});
            this.cbToY.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbToY.Size = new System.Drawing.Size(64, 22);
            this.cbToY.TabIndex = 6;
            // 
            // cbFromY
            // 
            this.cbFromY.Location = new System.Drawing.Point(139, 94);
            this.cbFromY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbFromY.MenuManager = this.barManager1;
            this.cbFromY.Name = "cbFromY";
            this.cbFromY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbFromY.Properties.DropDownRows = 5;
            this.cbFromY.Properties.Items.AddRange(new object[] {
            "2016",
            "2017"});
            this.cbFromY.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbFromY.Size = new System.Drawing.Size(64, 22);
            this.cbFromY.TabIndex = 4;
            // 
            // labFromM
            // 
            this.labFromM.Location = new System.Drawing.Point(220, 97);
            this.labFromM.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labFromM.Name = "labFromM";
            this.labFromM.Size = new System.Drawing.Size(35, 16);
            this.labFromM.TabIndex = 66;
            this.labFromM.Text = "месяц";
            // 
            // labToM
            // 
            this.labToM.Location = new System.Drawing.Point(220, 133);
            this.labToM.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labToM.Name = "labToM";
            this.labToM.Size = new System.Drawing.Size(35, 16);
            this.labToM.TabIndex = 65;
            this.labToM.Text = "месяц";
            // 
            // labToY
            // 
            this.labToY.Location = new System.Drawing.Point(87, 133);
            this.labToY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labToY.Name = "labToY";
            this.labToY.Size = new System.Drawing.Size(42, 16);
            this.labToY.TabIndex = 64;
            this.labToY.Text = "По, год";
            // 
            // labFromY
            // 
            this.labFromY.Location = new System.Drawing.Point(94, 97);
            this.labFromY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labFromY.Name = "labFromY";
            this.labFromY.Size = new System.Drawing.Size(35, 16);
            this.labFromY.TabIndex = 63;
            this.labFromY.Text = "С, год";
            // 
            // labPTypes
            // 
            this.labPTypes.Location = new System.Drawing.Point(394, 69);
            this.labPTypes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labPTypes.Name = "labPTypes";
            this.labPTypes.Size = new System.Drawing.Size(102, 16);
            this.labPTypes.TabIndex = 55;
            this.labPTypes.Text = "Только периоды:";
            // 
            // lbPeriodTypes
            // 
            this.lbPeriodTypes.CheckOnClick = true;
            this.lbPeriodTypes.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbPeriodTypes.Location = new System.Drawing.Point(390, 89);
            this.lbPeriodTypes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbPeriodTypes.Name = "lbPeriodTypes";
            this.lbPeriodTypes.Size = new System.Drawing.Size(136, 65);
            this.lbPeriodTypes.TabIndex = 8;
            // 
            // Tabs
            // 
            this.Tabs.Controls.Add(this.tabReportStream);
            this.Tabs.Controls.Add(this.tabTaxPayer);
            this.Tabs.Controls.Add(this.tabFormPeriodStatus);
            this.Tabs.Controls.Add(this.tabDocProps);
            this.Tabs.Controls.Add(this.tabBrif);
            this.Tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tabs.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Tabs.Location = new System.Drawing.Point(0, 0);
            this.Tabs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Tabs.Name = "Tabs";
            this.Tabs.PageProperties.ShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndTextWithoutHint;
            this.Tabs.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tabFormPeriodStatus,
            this.tabTaxPayer,
            this.tabReportStream,
            this.tabDocProps,
            this.tabBrif});
            this.Tabs.RegularSize = new System.Drawing.Size(1011, 687);
            this.Tabs.SelectedPage = this.tabFormPeriodStatus;
            this.Tabs.Size = new System.Drawing.Size(1011, 687);
            this.Tabs.TabIndex = 0;
            this.Tabs.SelectedPageChanged += new DevExpress.XtraBars.Navigation.SelectedPageChangedEventHandler(this.Tabs_SelectedPageChanged);
            // 
            // fmSearch
            // 
            this.AcceptButton = this.sbSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.sbClose;
            this.ClientSize = new System.Drawing.Size(1011, 779);
            this.Controls.Add(this.Tabs);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(0, 800);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(860, 620);
            this.Name = "fmSearch";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Критерии поиска документов";
            this.Activated += new System.EventHandler(this.fmSearch_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmSearch_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fmSearch_FormClosed);
            this.Load += new System.EventHandler(this.fmSearch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.tabBrif.ResumeLayout(false);
            this.tabBrif.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBrifYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBrifPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.brifRepForms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vBrifRepForms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dummyRepForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBreadCrumbEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.tabDocProps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcPFR)).EndInit();
            this.gcPFR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edPfrINN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPfrName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPfrPatronymic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPfrSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcNote)).EndInit();
            this.gcNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbContain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPresent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbNone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgLike.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSign)).EndInit();
            this.gcSign.ResumeLayout(false);
            this.gcSign.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chPropSignDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePropSignDateTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePropSignDateTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePropSignDateFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePropSignDateFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSignHead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbSignChifAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbSignExec.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbSignEnvoy.Properties)).EndInit();
            this.tabReportStream.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcStreams)).EndInit();
            this.gcStreams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gReportStream)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vReportStream)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dummyReportStream)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBreadCrumbEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcStreamType)).EndInit();
            this.gcStreamType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbStreamTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOrgan)).EndInit();
            this.gcOrgan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gAgency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vAgency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dummyAgency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.tabTaxPayer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.G_AllTaxPayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vTaxPayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dummyTaxPayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBreadCrumbEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.tabFormPeriodStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
            this.groupControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gRepForms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vRepForms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBreadCrumbEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbDocumentStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcPeriod)).EndInit();
            this.gcPeriod.ResumeLayout(false);
            this.gcPeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rchAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rchYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPeriodY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPeriodP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rchDiapazon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbToM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFromM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbToY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFromY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPeriodTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tabs)).EndInit();
            this.Tabs.ResumeLayout(false);
            this.Tabs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
