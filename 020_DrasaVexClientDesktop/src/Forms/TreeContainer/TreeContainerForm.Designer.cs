namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    partial class TreeContainerForm
    {
        /// <summary>
        /// Document list: structure tree docked left, document grid (gvOP, bound to bindingSource1) filling the rest, status bar with the row count.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.xtraUserControl1 = new DevExpress.XtraEditors.XtraUserControl();
            this.Tree = new DevExpress.XtraTreeList.TreeList();
            this.TreeListImages = new DevExpress.Utils.ImageCollection(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.gcOP = new DevExpress.XtraGrid.GridControl();
            this.gvOP = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKpp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocFormTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImageIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colReportStreamId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayerName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKoName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTelecomChannel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHeadSign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccGeneralSign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSignedByAuthorizedRepresent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExecSign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSignDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocFormId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocFormNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocumentId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPayerId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStateAgencyOfficeId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStateAgencyOfficeCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriodId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKonStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocFssStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKonGuid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCanCorrect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCanInstantiate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstanceNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCorrectionNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKndCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExportFormatType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colScatterToDocTypeId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsHeadSigned = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHeadSignerId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsEnvoySigned = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEnvoySignerId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsAccountantSigned = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountantSignerId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsExecutorSigned = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExecutorSignerId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllowedHead = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllowedBranch = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.ColumnImages = new DevExpress.Utils.ImageCollection(this.components);
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.colCalcStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imgCheckStatuses = new DevExpress.Utils.ImageCollection(this.components);
            this.colCheckStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colXsdCheckStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fText = new DevExpress.XtraBars.BarStaticItem();
            this.imgKonDcStatus = new DevExpress.Utils.ImageCollection(this.components);
            this.imgWorkflowExist = new DevExpress.Utils.ImageCollection(this.components);
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox5 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.xtraUserControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            this.SuspendLayout();
            // Image lists: blank placeholders at the indexes the code reads (tree root 0 and branch 8, statuses up to 8, row icons up to 14).
            foreach (var images in new[] { this.TreeListImages, this.imageCollection, this.ColumnImages, this.imgCheckStatuses, this.imgKonDcStatus, this.imgWorkflowExist })
                for (int i = 0; i < 15; i++)
                    images.Images.Add(new System.Drawing.Bitmap(16, 16));
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockManager = this.dockManager1;
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.fText});
            this.barManager1.MaxItemId = 1;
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
            new DevExpress.XtraBars.LinkPersistInfo(this.fText)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // fText
            // 
            this.fText.Caption = "Всего 0";
            this.fText.Id = 0;
            this.fText.Name = "fText";
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.MenuManager = this.barManager1;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar"});
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Options.ShowCloseButton = false;
            this.dockPanel1.OriginalSize = new System.Drawing.Size(260, 200);
            this.dockPanel1.Size = new System.Drawing.Size(260, 500);
            this.dockPanel1.Text = "Структура";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.Tree);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // Tree
            // 
            this.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree.Name = "Tree";
            this.Tree.OptionsBehavior.Editable = false;
            this.Tree.SelectImageList = this.TreeListImages;
            // 
            // xtraUserControl1
            // 
            this.xtraUserControl1.Controls.Add(this.gcOP);
            this.xtraUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraUserControl1.Name = "xtraUserControl1";
            // 
            // gcOP
            // 
            this.gcOP.DataSource = this.bindingSource1;
            this.gcOP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcOP.MainView = this.gvOP;
            this.gcOP.MenuManager = this.barManager1;
            this.gcOP.Name = "gcOP";
            this.gcOP.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1,
            this.repositoryItemImageComboBox2,
            this.repositoryItemImageComboBox3,
            this.repositoryItemImageComboBox4,
            this.repositoryItemImageComboBox5,
            this.repositoryItemImageEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemMemoEdit1,
            this.repositoryItemMemoExEdit1});
            this.gcOP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOP});
            // 
            // gvOP
            // 
            this.gvOP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {

            this.colImageIndex,
            this.colDeliveryDate,
            this.colSignDate,
            this.gridColumn1,
            this.gridColumn2,
            this.colKndCode,
            this.colState,
            this.colCalcStatus,
            this.colCheckStatus,
            this.colXsdCheckStatus,
            this.colTelecomChannel,
            this.gridColumn3,
            this.colKpp,
            this.colPayerName,
            this.colKoName,
            this.colStateAgencyOfficeCode,
            this.colCorrectionNumber,
            this.colInstanceNumber,
            this.colNote,
            this.colHeadSign,
            this.colSignedByAuthorizedRepresent,
            this.colAccGeneralSign,
            this.colExecSign,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn4,
            this.colDocFormTypeName,
            this.colReportStreamId,
            this.colDocFormId,
            this.colDocFormNum,
            this.colDocumentId,
            this.colTaxPayerId,
            this.colStateAgencyOfficeId,
            this.colPeriodId,
            this.colDocStatus,
            this.colDocKonStatus,
            this.colDocFssStatus,
            this.colDocKonGuid,
            this.colCanCorrect,
            this.colCanInstantiate,
            this.colExportFormatType,
            this.colScatterToDocTypeId,
            this.colIsHeadSigned,
            this.colHeadSignerId,
            this.colIsEnvoySigned,
            this.colEnvoySignerId,
            this.colIsAccountantSigned,
            this.colAccountantSignerId,
            this.colIsExecutorSigned,
            this.colExecutorSignerId,
            this.colAllowedHead,
            this.colAllowedBranch,
            this.gridColumn7,
            this.gridColumn8});
            this.gvOP.GridControl = this.gcOP;
            this.gvOP.Name = "gvOP";
            this.gvOP.OptionsBehavior.Editable = false;
            this.gvOP.OptionsSelection.MultiSelect = true;
            this.gvOP.OptionsView.ShowGroupPanel = false;
            this.gvOP.RowCellStyle += this.gvOP_RowCellStyle;
            this.gvOP.PopupMenuShowing += this.gvOP_PopupMenuShowing;
            this.gvOP.DoubleClick += this.gvOP_DoubleClick;
            this.gvOP.CustomRowCellEdit += this.gvOP_CustomRowCellEdit;
            this.gvOP.SelectionChanged += this.gvOP_SelectionChanged;
            this.gvOP.CustomColumnDisplayText += this.gvOP_CustomColumnDisplayText;
            this.gvOP.MouseDown += this.gvOP_MouseDown;
            this.colImageIndex.Caption = "";
            this.colImageIndex.FieldName = "ImageIndex";
            this.colImageIndex.Name = "colImageIndex";
            this.colImageIndex.Visible = true;
            this.colImageIndex.VisibleIndex = 0;
            this.colDeliveryDate.Caption = "Срок сдачи";
            this.colDeliveryDate.FieldName = "DeliveryDate";
            this.colDeliveryDate.Name = "colDeliveryDate";
            this.colDeliveryDate.Visible = true;
            this.colDeliveryDate.VisibleIndex = 1;
            this.colSignDate.Caption = "Дата подписания";
            this.colSignDate.FieldName = "SignDate";
            this.colSignDate.Name = "colSignDate";
            this.colSignDate.Visible = true;
            this.colSignDate.VisibleIndex = 2;
            this.gridColumn1.Caption = "Документ";
            this.gridColumn1.FieldName = "ReportSlotName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 3;
            this.gridColumn2.Caption = "Период";
            this.gridColumn2.FieldName = "Period";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 4;
            this.colKndCode.Caption = "КНД";
            this.colKndCode.FieldName = "KndCode";
            this.colKndCode.Name = "colKndCode";
            this.colKndCode.Visible = true;
            this.colKndCode.VisibleIndex = 5;
            this.colState.Caption = "Состояние";
            this.colState.FieldName = "State";
            this.colState.Name = "colState";
            this.colState.Visible = true;
            this.colState.VisibleIndex = 6;
            this.colCalcStatus.Caption = "Расчет";
            this.colCalcStatus.FieldName = "CalcStatus";
            this.colCalcStatus.Name = "colCalcStatus";
            this.colCalcStatus.Visible = true;
            this.colCalcStatus.VisibleIndex = 7;
            this.colCheckStatus.Caption = "Проверка";
            this.colCheckStatus.FieldName = "CheckStatus";
            this.colCheckStatus.Name = "colCheckStatus";
            this.colCheckStatus.Visible = true;
            this.colCheckStatus.VisibleIndex = 8;
            this.colXsdCheckStatus.Caption = "XSD";
            this.colXsdCheckStatus.FieldName = "XsdCheckStatus";
            this.colXsdCheckStatus.Name = "colXsdCheckStatus";
            this.colXsdCheckStatus.Visible = true;
            this.colXsdCheckStatus.VisibleIndex = 9;
            this.colTelecomChannel.Caption = "Статус ТКС";
            this.colTelecomChannel.FieldName = "TelecomChannel";
            this.colTelecomChannel.Name = "colTelecomChannel";
            this.colTelecomChannel.Visible = true;
            this.colTelecomChannel.VisibleIndex = 10;
            this.gridColumn3.Caption = "ИНН";
            this.gridColumn3.FieldName = "PayerInn";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 11;
            this.colKpp.Caption = "КПП";
            this.colKpp.FieldName = "Kpp";
            this.colKpp.Name = "colKpp";
            this.colKpp.Visible = true;
            this.colKpp.VisibleIndex = 12;
            this.colPayerName.Caption = "Налогоплательщик";
            this.colPayerName.FieldName = "PayerName";
            this.colPayerName.Name = "colPayerName";
            this.colPayerName.Visible = true;
            this.colPayerName.VisibleIndex = 13;
            this.colKoName.Caption = "Контролирующий орган";
            this.colKoName.FieldName = "KoName";
            this.colKoName.Name = "colKoName";
            this.colKoName.Visible = true;
            this.colKoName.VisibleIndex = 14;
            this.colStateAgencyOfficeCode.Caption = "Код КО";
            this.colStateAgencyOfficeCode.FieldName = "StateAgencyOfficeCode";
            this.colStateAgencyOfficeCode.Name = "colStateAgencyOfficeCode";
            this.colStateAgencyOfficeCode.Visible = true;
            this.colStateAgencyOfficeCode.VisibleIndex = 15;
            this.colCorrectionNumber.Caption = "Номер корректировки";
            this.colCorrectionNumber.FieldName = "CorrectionNumber";
            this.colCorrectionNumber.Name = "colCorrectionNumber";
            this.colCorrectionNumber.Visible = true;
            this.colCorrectionNumber.VisibleIndex = 16;
            this.colInstanceNumber.Caption = "Экземпляр";
            this.colInstanceNumber.FieldName = "InstanceNumber";
            this.colInstanceNumber.Name = "colInstanceNumber";
            this.colInstanceNumber.Visible = true;
            this.colInstanceNumber.VisibleIndex = 17;
            this.colNote.Caption = "Примечание";
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            this.colNote.Visible = true;
            this.colNote.VisibleIndex = 18;
            this.colHeadSign.Caption = "Руководитель";
            this.colHeadSign.FieldName = "HeadSign";
            this.colHeadSign.Name = "colHeadSign";
            this.colHeadSign.Visible = true;
            this.colHeadSign.VisibleIndex = 19;
            this.colSignedByAuthorizedRepresent.Caption = "Представитель";
            this.colSignedByAuthorizedRepresent.FieldName = "SignedByAuthorizedRepresent";
            this.colSignedByAuthorizedRepresent.Name = "colSignedByAuthorizedRepresent";
            this.colSignedByAuthorizedRepresent.Visible = true;
            this.colSignedByAuthorizedRepresent.VisibleIndex = 20;
            this.colAccGeneralSign.Caption = "Главный бухгалтер";
            this.colAccGeneralSign.FieldName = "AccGeneralSign";
            this.colAccGeneralSign.Name = "colAccGeneralSign";
            this.colAccGeneralSign.Visible = true;
            this.colAccGeneralSign.VisibleIndex = 21;
            this.colExecSign.Caption = "Исполнитель";
            this.colExecSign.FieldName = "ExecSign";
            this.colExecSign.Name = "colExecSign";
            this.gridColumn5.Caption = "ДО сохранен";
            this.gridColumn5.FieldName = "WorkflowSaved";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 22;
            this.gridColumn6.Caption = "ДО Контур.Экстерн";
            this.gridColumn6.FieldName = "KEliteWorkflowExists";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 23;
            this.gridColumn4.Caption = "Номер документа";
            this.gridColumn4.FieldName = "DocNumber";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 24;
            this.colDocFormTypeName.Caption = "Вид документа";
            this.colDocFormTypeName.FieldName = "DocFormTypeName";
            this.colDocFormTypeName.Name = "colDocFormTypeName";
            this.colReportStreamId.Caption = "ReportStreamId";
            this.colReportStreamId.FieldName = "ReportStreamId";
            this.colReportStreamId.Name = "colReportStreamId";
            this.colDocFormId.Caption = "DocFormId";
            this.colDocFormId.FieldName = "DocFormId";
            this.colDocFormId.Name = "colDocFormId";
            this.colDocFormNum.Caption = "Номер формы";
            this.colDocFormNum.FieldName = "DocFormNum";
            this.colDocFormNum.Name = "colDocFormNum";
            this.colDocumentId.Caption = "DocumentId";
            this.colDocumentId.FieldName = "DocumentId";
            this.colDocumentId.Name = "colDocumentId";
            this.colTaxPayerId.Caption = "TaxPayerId";
            this.colTaxPayerId.FieldName = "TaxPayerId";
            this.colTaxPayerId.Name = "colTaxPayerId";
            this.colStateAgencyOfficeId.Caption = "StateAgencyOfficeId";
            this.colStateAgencyOfficeId.FieldName = "StateAgencyOfficeId";
            this.colStateAgencyOfficeId.Name = "colStateAgencyOfficeId";
            this.colPeriodId.Caption = "PeriodId";
            this.colPeriodId.FieldName = "PeriodId";
            this.colPeriodId.Name = "colPeriodId";
            this.colDocStatus.Caption = "DocStatus";
            this.colDocStatus.FieldName = "DocStatus";
            this.colDocStatus.Name = "colDocStatus";
            this.colDocKonStatus.Caption = "DocKonStatus";
            this.colDocKonStatus.FieldName = "DocKonStatus";
            this.colDocKonStatus.Name = "colDocKonStatus";
            this.colDocFssStatus.Caption = "DocFssStatus";
            this.colDocFssStatus.FieldName = "DocFssStatus";
            this.colDocFssStatus.Name = "colDocFssStatus";
            this.colDocKonGuid.Caption = "DocKonGuid";
            this.colDocKonGuid.FieldName = "DocKonGuid";
            this.colDocKonGuid.Name = "colDocKonGuid";
            this.colCanCorrect.Caption = "CanCorrect";
            this.colCanCorrect.FieldName = "CanCorrect";
            this.colCanCorrect.Name = "colCanCorrect";
            this.colCanInstantiate.Caption = "CanInstantiate";
            this.colCanInstantiate.FieldName = "CanInstantiate";
            this.colCanInstantiate.Name = "colCanInstantiate";
            this.colExportFormatType.Caption = "ExportFormatType";
            this.colExportFormatType.FieldName = "ExportFormatType";
            this.colExportFormatType.Name = "colExportFormatType";
            this.colScatterToDocTypeId.Caption = "ScatterToDocTypeId";
            this.colScatterToDocTypeId.FieldName = "ScatterToDocTypeId";
            this.colScatterToDocTypeId.Name = "colScatterToDocTypeId";
            this.colIsHeadSigned.Caption = "IsHeadSigned";
            this.colIsHeadSigned.FieldName = "IsHeadSigned";
            this.colIsHeadSigned.Name = "colIsHeadSigned";
            this.colHeadSignerId.Caption = "HeadSignerId";
            this.colHeadSignerId.FieldName = "HeadSignerId";
            this.colHeadSignerId.Name = "colHeadSignerId";
            this.colIsEnvoySigned.Caption = "IsEnvoySigned";
            this.colIsEnvoySigned.FieldName = "IsEnvoySigned";
            this.colIsEnvoySigned.Name = "colIsEnvoySigned";
            this.colEnvoySignerId.Caption = "EnvoySignerId";
            this.colEnvoySignerId.FieldName = "EnvoySignerId";
            this.colEnvoySignerId.Name = "colEnvoySignerId";
            this.colIsAccountantSigned.Caption = "IsAccountantSigned";
            this.colIsAccountantSigned.FieldName = "IsAccountantSigned";
            this.colIsAccountantSigned.Name = "colIsAccountantSigned";
            this.colAccountantSignerId.Caption = "AccountantSignerId";
            this.colAccountantSignerId.FieldName = "AccountantSignerId";
            this.colAccountantSignerId.Name = "colAccountantSignerId";
            this.colIsExecutorSigned.Caption = "IsExecutorSigned";
            this.colIsExecutorSigned.FieldName = "IsExecutorSigned";
            this.colIsExecutorSigned.Name = "colIsExecutorSigned";
            this.colExecutorSignerId.Caption = "ExecutorSignerId";
            this.colExecutorSignerId.FieldName = "ExecutorSignerId";
            this.colExecutorSignerId.Name = "colExecutorSignerId";
            this.colAllowedHead.Caption = "AllowedHead";
            this.colAllowedHead.FieldName = "AllowedHead";
            this.colAllowedHead.Name = "colAllowedHead";
            this.colAllowedBranch.Caption = "AllowedBranch";
            this.colAllowedBranch.FieldName = "AllowedBranch";
            this.colAllowedBranch.Name = "colAllowedBranch";
            this.gridColumn7.Caption = "TypeCode";
            this.gridColumn7.FieldName = "TypeCode";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn8.Caption = "TksStatus";
            this.gridColumn8.FieldName = "TksStatus";
            this.gridColumn8.Name = "gridColumn8";
            this.colNote.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colImageIndex.ColumnEdit = this.repositoryItemImageComboBox2;
            this.colImageIndex.OptionsColumn.ShowCaption = false;
            this.colCalcStatus.ColumnEdit = this.repositoryItemImageComboBox3;
            this.colCheckStatus.ColumnEdit = this.repositoryItemImageComboBox3;
            this.colXsdCheckStatus.ColumnEdit = this.repositoryItemImageComboBox3;
            // 
            // repositoryItemImageComboBox2: the row's icon as 021/034's DocumentGroupInfoList give it (0/1 a head's/branch's document,
            // 9..12 by its status, 13/14 a slot without one), from imageCollection, whose 2..8 are the KoName cell's (GetNumImage)
            // 
            this.repositoryItemImageComboBox2.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 9, 9),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10, 10),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 11, 11),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 12, 12),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 13, 13),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 14, 14)});
            this.repositoryItemImageComboBox2.LargeImages = this.imageCollection;
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            // 
            // repositoryItemImageComboBox3: the F7/F8/F9 statuses (DocCheckStatus 0..3) as the navigator's slot list draws them;
            // 4 (no XML format) and -1 (none yet) show nothing
            // 
            this.repositoryItemImageComboBox3.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, -1)});
            this.repositoryItemImageComboBox3.LargeImages = this.imgCheckStatuses;
            this.repositoryItemImageComboBox3.Name = "repositoryItemImageComboBox3";
            // 
            // popupMenu
            // 
            this.popupMenu.Manager = this.barManager1;
            this.popupMenu.Name = "popupMenu";
            // 
            // TreeContainerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 560);
            this.Controls.Add(this.xtraUserControl1);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TreeContainerForm";
            this.Text = "Список документов";
            this.FormClosed += this.TreeContainerForm_FormClosed;
            this.Load += this.TreeContainerForm_Load;
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.xtraUserControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Tree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
