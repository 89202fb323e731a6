namespace DrasaVex.Client.Desktop.Forms.OperationGroup
{
    partial class OperationGroup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationGroup));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnUnselectWork = new DevExpress.XtraEditors.SimpleButton();
            this.ColumnImages = new DevExpress.Utils.ImageCollection(this.components);
            this.btnSelectReady = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnselectReady = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectSend = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnselectSend = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectUtoch = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnSelectUtoch = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectWork = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnAllSelect = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.pnlChangeStatus = new DevExpress.XtraEditors.PanelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.slueExecutor = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.signerInfoListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarrantId2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarrantName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.slueAccGeneral = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarrantId1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarrantName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cbExecutor = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbAccGeneral = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.slueEnvoy = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colType3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarrantId3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarrantName3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cbEnvoy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.slueHead = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.searchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarrantId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarrantName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cbHead = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dE = new DevExpress.XtraEditors.DateEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.gC = new DevExpress.XtraGrid.GridControl();
            this.gV = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIsSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colDocFormTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colCorrectionNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstanceNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKpp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReportSlotName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKoName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocumentId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChangeStatus)).BeginInit();
            this.pnlChangeStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slueExecutor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signerInfoListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slueAccGeneral.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExecutor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAccGeneral.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slueEnvoy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnvoy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slueHead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dE.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnUnselectWork);
            this.panelControl1.Controls.Add(this.btnSelectReady);
            this.panelControl1.Controls.Add(this.btnUnselectReady);
            this.panelControl1.Controls.Add(this.btnSelectSend);
            this.panelControl1.Controls.Add(this.btnUnselectSend);
            this.panelControl1.Controls.Add(this.btnSelectUtoch);
            this.panelControl1.Controls.Add(this.btnUnSelectUtoch);
            this.panelControl1.Controls.Add(this.btnSelectWork);
            this.panelControl1.Controls.Add(this.btnUnSelectAll);
            this.panelControl1.Controls.Add(this.btnAllSelect);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 246);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(906, 113);
            this.panelControl1.TabIndex = 1;
            // 
            // btnUnselectWork
            // 
            this.btnUnselectWork.ImageIndex = 2;
            this.btnUnselectWork.ImageList = this.ColumnImages;
            this.btnUnselectWork.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnUnselectWork.Location = new System.Drawing.Point(155, 58);
            this.btnUnselectWork.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnselectWork.Name = "btnUnselectWork";
            this.btnUnselectWork.Size = new System.Drawing.Size(59, 28);
            this.btnUnselectWork.TabIndex = 9;
            this.btnUnselectWork.Text = "-";
            this.btnUnselectWork.ToolTip = "Снять пометку с документов в состоянии \"В работе\"";
            this.btnUnselectWork.Click += new System.EventHandler(this.btnUnselectWork_Click);
            // 
            // ColumnImages
            // 
            this.ColumnImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ColumnImages.ImageStream")));
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ArrowUp, "ArrowUp", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 0);
            this.ColumnImages.Images.SetKeyName(0, "ArrowUp");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_gray, "document_gray", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 1);
            this.ColumnImages.Images.SetKeyName(1, "document_gray");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_red, "document_red", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 2);
            this.ColumnImages.Images.SetKeyName(2, "document_red");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_green, "document_green", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 3);
            this.ColumnImages.Images.SetKeyName(3, "document_green");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_blue, "document_blue", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 4);
            this.ColumnImages.Images.SetKeyName(4, "document_blue");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.document_blue_cross, "document_blue_cross", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 5);
            this.ColumnImages.Images.SetKeyName(5, "document_blue_cross");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Paper1, "Paper1", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 6);
            this.ColumnImages.Images.SetKeyName(6, "Paper1");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.UsbDrive, "UsbDrive", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 7);
            this.ColumnImages.Images.SetKeyName(7, "UsbDrive");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Folder1, "Folder1", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 8);
            this.ColumnImages.Images.SetKeyName(8, "Folder1");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.addfile_16x16, "addfile_16x16", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 9);
            this.ColumnImages.Images.SetKeyName(9, "addfile_16x16");
            // 
            // btnSelectReady
            // 
            this.btnSelectReady.ImageIndex = 3;
            this.btnSelectReady.ImageList = this.ColumnImages;
            this.btnSelectReady.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnSelectReady.Location = new System.Drawing.Point(222, 22);
            this.btnSelectReady.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSelectReady.Name = "btnSelectReady";
            this.btnSelectReady.Size = new System.Drawing.Size(59, 28);
            this.btnSelectReady.TabIndex = 8;
            this.btnSelectReady.Text = "+";
            this.btnSelectReady.ToolTip = "Пометить все документы в состоянии \"Готов к сдаче\"";
            this.btnSelectReady.Click += new System.EventHandler(this.btnSelectReady_Click);
            // 
            // btnUnselectReady
            // 
            this.btnUnselectReady.ImageIndex = 3;
            this.btnUnselectReady.ImageList = this.ColumnImages;
            this.btnUnselectReady.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnUnselectReady.Location = new System.Drawing.Point(222, 58);
            this.btnUnselectReady.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnselectReady.Name = "btnUnselectReady";
            this.btnUnselectReady.Size = new System.Drawing.Size(59, 28);
            this.btnUnselectReady.TabIndex = 7;
            this.btnUnselectReady.Text = "-";
            this.btnUnselectReady.ToolTip = "Снять пометку с документов в состоянии \"Готов к сдаче\"";
            this.btnUnselectReady.Click += new System.EventHandler(this.btnUnselectReady_Click);
            // 
            // btnSelectSend
            // 
            this.btnSelectSend.ImageIndex = 4;
            this.btnSelectSend.ImageList = this.ColumnImages;
            this.btnSelectSend.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnSelectSend.Location = new System.Drawing.Point(288, 21);
            this.btnSelectSend.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSelectSend.Name = "btnSelectSend";
            this.btnSelectSend.Size = new System.Drawing.Size(59, 28);
            this.btnSelectSend.TabIndex = 6;
            this.btnSelectSend.Text = "+";
            this.btnSelectSend.ToolTip = "Пометить документы в состоянии \"Сдан\"";
            this.btnSelectSend.Click += new System.EventHandler(this.btnSelectSend_Click);
            // 
            // btnUnselectSend
            // 
            this.btnUnselectSend.ImageIndex = 4;
            this.btnUnselectSend.ImageList = this.ColumnImages;
            this.btnUnselectSend.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnUnselectSend.Location = new System.Drawing.Point(288, 58);
            this.btnUnselectSend.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnselectSend.Name = "btnUnselectSend";
            this.btnUnselectSend.Size = new System.Drawing.Size(59, 28);
            this.btnUnselectSend.TabIndex = 5;
            this.btnUnselectSend.Text = "-";
            this.btnUnselectSend.ToolTip = "Снять пометку с документов в состоянии \"Сдан\"";
            this.btnUnselectSend.Click += new System.EventHandler(this.btnUnselectSend_Click);
            // 
            // btnSelectUtoch
            // 
            this.btnSelectUtoch.ImageIndex = 5;
            this.btnSelectUtoch.ImageList = this.ColumnImages;
            this.btnSelectUtoch.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnSelectUtoch.Location = new System.Drawing.Point(357, 22);
            this.btnSelectUtoch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSelectUtoch.Name = "btnSelectUtoch";
            this.btnSelectUtoch.Size = new System.Drawing.Size(59, 28);
            this.btnSelectUtoch.TabIndex = 4;
            this.btnSelectUtoch.Text = "+";
            this.btnSelectUtoch.ToolTip = "Пометить несозданные документы";
            this.btnSelectUtoch.Click += new System.EventHandler(this.btnSelectUtoch_Click);
            // 
            // btnUnSelectUtoch
            // 
            this.btnUnSelectUtoch.ImageIndex = 5;
            this.btnUnSelectUtoch.ImageList = this.ColumnImages;
            this.btnUnSelectUtoch.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnUnSelectUtoch.Location = new System.Drawing.Point(357, 58);
            this.btnUnSelectUtoch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnSelectUtoch.Name = "btnUnSelectUtoch";
            this.btnUnSelectUtoch.Size = new System.Drawing.Size(59, 28);
            this.btnUnSelectUtoch.TabIndex = 3;
            this.btnUnSelectUtoch.Text = "-";
            this.btnUnSelectUtoch.ToolTip = "Снять пометку с несозданных документов";
            this.btnUnSelectUtoch.Click += new System.EventHandler(this.btnUnSelectUtoch_Click);
            // 
            // btnSelectWork
            // 
            this.btnSelectWork.ImageIndex = 2;
            this.btnSelectWork.ImageList = this.ColumnImages;
            this.btnSelectWork.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnSelectWork.Location = new System.Drawing.Point(155, 22);
            this.btnSelectWork.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSelectWork.Name = "btnSelectWork";
            this.btnSelectWork.Size = new System.Drawing.Size(59, 28);
            this.btnSelectWork.TabIndex = 2;
            this.btnSelectWork.Text = "+";
            this.btnSelectWork.ToolTip = "Пометить документы в состоянии \"В работе\"";
            this.btnSelectWork.Click += new System.EventHandler(this.btnSelectWork_Click);
            // 
            // btnUnSelectAll
            // 
            this.btnUnSelectAll.Location = new System.Drawing.Point(15, 58);
            this.btnUnSelectAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnSelectAll.Name = "btnUnSelectAll";
            this.btnUnSelectAll.Size = new System.Drawing.Size(133, 28);
            this.btnUnSelectAll.TabIndex = 1;
            this.btnUnSelectAll.Text = "Снять все отметки";
            this.btnUnSelectAll.Click += new System.EventHandler(this.btnUnSelectAll_Click);
            // 
            // btnAllSelect
            // 
            this.btnAllSelect.Location = new System.Drawing.Point(15, 22);
            this.btnAllSelect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAllSelect.Name = "btnAllSelect";
            this.btnAllSelect.Size = new System.Drawing.Size(133, 28);
            this.btnAllSelect.TabIndex = 100;
            this.btnAllSelect.Text = "Пометить всё";
            this.btnAllSelect.Click += new System.EventHandler(this.btnAllSelect_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnCancel);
            this.panelControl2.Controls.Add(this.btnOK);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 653);
            this.panelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(906, 68);
            this.panelControl2.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(756, 21);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(122, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // btnOK
            // 
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.Location = new System.Drawing.Point(615, 21);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(111, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.pnlChangeStatus);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupControl1.Location = new System.Drawing.Point(0, 358);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(906, 295);
            this.groupControl1.TabIndex = 3;
            this.groupControl1.Text = "groupControl1";
            // 
            // pnlChangeStatus
            // 
            this.pnlChangeStatus.Controls.Add(this.groupControl2);
            this.pnlChangeStatus.Controls.Add(this.labelControl6);
            this.pnlChangeStatus.Controls.Add(this.slueEnvoy);
            this.pnlChangeStatus.Controls.Add(this.cbEnvoy);
            this.pnlChangeStatus.Controls.Add(this.slueHead);
            this.pnlChangeStatus.Controls.Add(this.cbHead);
            this.pnlChangeStatus.Controls.Add(this.dE);
            this.pnlChangeStatus.Controls.Add(this.labelControl5);
            this.pnlChangeStatus.Controls.Add(this.labelControl4);
            this.pnlChangeStatus.Controls.Add(this.labelControl1);
            this.pnlChangeStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChangeStatus.Location = new System.Drawing.Point(2, 2);
            this.pnlChangeStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlChangeStatus.Name = "pnlChangeStatus";
            this.pnlChangeStatus.Size = new System.Drawing.Size(902, 291);
            this.pnlChangeStatus.TabIndex = 0;
            this.pnlChangeStatus.Visible = false;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.slueExecutor);
            this.groupControl2.Controls.Add(this.labelControl2);
            this.groupControl2.Controls.Add(this.slueAccGeneral);
            this.groupControl2.Controls.Add(this.labelControl3);
            this.groupControl2.Controls.Add(this.cbExecutor);
            this.groupControl2.Controls.Add(this.cbAccGeneral);
            this.groupControl2.Location = new System.Drawing.Point(0, 118);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(904, 131);
            this.groupControl2.TabIndex = 29;
            this.groupControl2.Text = "Дополнительные подписывающие лица для печатных форм отчетности в ФСРАР и некоторых других типов документов";
            // 
            // slueExecutor
            // 
            this.slueExecutor.EditValue = "";
            this.slueExecutor.Enabled = false;
            this.slueExecutor.Location = new System.Drawing.Point(516, 94);
            this.slueExecutor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.slueExecutor.Name = "slueExecutor";
            this.slueExecutor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.slueExecutor.Properties.DataSource = this.signerInfoListBindingSource;
            this.slueExecutor.Properties.DisplayMember = "Name";
            this.slueExecutor.Properties.NullText = "";
            this.slueExecutor.Properties.ValueMember = "Id";
            this.slueExecutor.Properties.View = this.gridView2;
            this.slueExecutor.Size = new System.Drawing.Size(266, 22);
            this.slueExecutor.TabIndex = 26;
            // 
            // signerInfoListBindingSource
            // 
            this.signerInfoListBindingSource.DataSource = typeof(DrasaVex.Domain.Signers.Info.SignerInfoList);
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType2,
            this.colId2,
            this.colWarrantId2,
            this.colName3,
            this.colWarrantName2});
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsCustomization.AllowColumnMoving = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView2.OptionsCustomization.AllowSort = false;
            this.gridView2.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView2.OptionsFilter.AllowFilterEditor = false;
            this.gridView2.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridView2.OptionsFilter.AllowMRUFilterList = false;
            this.gridView2.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.gridView2.OptionsFind.AllowFindPanel = false;
            this.gridView2.OptionsMenu.EnableColumnMenu = false;
            this.gridView2.OptionsMenu.EnableFooterMenu = false;
            this.gridView2.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // colType2
            // 
            this.colType2.FieldName = "Type";
            this.colType2.Name = "colType2";
            this.colType2.OptionsColumn.ReadOnly = true;
            // 
            // colId2
            // 
            this.colId2.FieldName = "Id";
            this.colId2.Name = "colId2";
            this.colId2.OptionsColumn.ReadOnly = true;
            // 
            // colWarrantId2
            // 
            this.colWarrantId2.FieldName = "WarrantId";
            this.colWarrantId2.Name = "colWarrantId2";
            this.colWarrantId2.OptionsColumn.ReadOnly = true;
            // 
            // colName3
            // 
            this.colName3.Caption = "Должностное лицо";
            this.colName3.FieldName = "Name";
            this.colName3.Name = "colName3";
            this.colName3.OptionsColumn.ReadOnly = true;
            this.colName3.Visible = true;
            this.colName3.VisibleIndex = 0;
            // 
            // colWarrantName2
            // 
            this.colWarrantName2.Caption = "Доверенность по умолчанию";
            this.colWarrantName2.FieldName = "WarrantName";
            this.colWarrantName2.Name = "colWarrantName2";
            this.colWarrantName2.OptionsColumn.ReadOnly = true;
            this.colWarrantName2.Visible = true;
            this.colWarrantName2.VisibleIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(467, 38);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(76, 16);
            this.labelControl2.TabIndex = 15;
            this.labelControl2.Text = "Исполнитель";
            // 
            // slueAccGeneral
            // 
            this.slueAccGeneral.EditValue = "";
            this.slueAccGeneral.Enabled = false;
            this.slueAccGeneral.Location = new System.Drawing.Point(48, 94);
            this.slueAccGeneral.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.slueAccGeneral.Name = "slueAccGeneral";
            this.slueAccGeneral.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.slueAccGeneral.Properties.DataSource = this.signerInfoListBindingSource;
            this.slueAccGeneral.Properties.DisplayMember = "Name";
            this.slueAccGeneral.Properties.NullText = "";
            this.slueAccGeneral.Properties.ValueMember = "Id";
            this.slueAccGeneral.Properties.View = this.gridView3;
            this.slueAccGeneral.Size = new System.Drawing.Size(266, 22);
            this.slueAccGeneral.TabIndex = 27;
            // 
            // gridView3
            // 
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType1,
            this.colId1,
            this.colWarrantId1,
            this.colName2,
            this.colWarrantName1});
            this.gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsCustomization.AllowColumnMoving = false;
            this.gridView3.OptionsCustomization.AllowFilter = false;
            this.gridView3.OptionsCustomization.AllowGroup = false;
            this.gridView3.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView3.OptionsCustomization.AllowSort = false;
            this.gridView3.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView3.OptionsFilter.AllowFilterEditor = false;
            this.gridView3.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridView3.OptionsFilter.AllowMRUFilterList = false;
            this.gridView3.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.gridView3.OptionsFind.AllowFindPanel = false;
            this.gridView3.OptionsMenu.EnableColumnMenu = false;
            this.gridView3.OptionsMenu.EnableFooterMenu = false;
            this.gridView3.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            // 
            // colType1
            // 
            this.colType1.FieldName = "Type";
            this.colType1.Name = "colType1";
            this.colType1.OptionsColumn.ReadOnly = true;
            // 
            // colId1
            // 
            this.colId1.FieldName = "Id";
            this.colId1.Name = "colId1";
            this.colId1.OptionsColumn.ReadOnly = true;
            // 
            // colWarrantId1
            // 
            this.colWarrantId1.FieldName = "WarrantId";
            this.colWarrantId1.Name = "colWarrantId1";
            this.colWarrantId1.OptionsColumn.ReadOnly = true;
            // 
            // colName2
            // 
            this.colName2.Caption = "Должностное лицо";
            this.colName2.FieldName = "Name";
            this.colName2.Name = "colName2";
            this.colName2.OptionsColumn.ReadOnly = true;
            this.colName2.Visible = true;
            this.colName2.VisibleIndex = 0;
            // 
            // colWarrantName1
            // 
            this.colWarrantName1.Caption = "Доверенность по уиолчанию";
            this.colWarrantName1.FieldName = "WarrantName";
            this.colWarrantName1.Name = "colWarrantName1";
            this.colWarrantName1.OptionsColumn.ReadOnly = true;
            this.colWarrantName1.Visible = true;
            this.colWarrantName1.VisibleIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(16, 38);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(113, 16);
            this.labelControl3.TabIndex = 16;
            this.labelControl3.Text = "Главный бухгалтер";
            // 
            // cbExecutor
            // 
            this.cbExecutor.Location = new System.Drawing.Point(467, 62);
            this.cbExecutor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbExecutor.Name = "cbExecutor";
            this.cbExecutor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbExecutor.Properties.Items.AddRange(new object[] {
            "По умолчанию для комплекта отчётности",
            "Подпись отсутствует",
            "Подписывать следующим лицом:"});
            this.cbExecutor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbExecutor.Size = new System.Drawing.Size(344, 22);
            this.cbExecutor.TabIndex = 22;
            this.cbExecutor.EditValueChanged += new System.EventHandler(this.cbExecutor_EditValueChanged);
            // 
            // cbAccGeneral
            // 
            this.cbAccGeneral.Location = new System.Drawing.Point(16, 62);
            this.cbAccGeneral.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbAccGeneral.Name = "cbAccGeneral";
            this.cbAccGeneral.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbAccGeneral.Properties.Items.AddRange(new object[] {
            "По умолчанию для комплекта отчётности",
            "Подпись отсутствует",
            "Подписывать следующим лицом:"});
            this.cbAccGeneral.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbAccGeneral.Size = new System.Drawing.Size(344, 22);
            this.cbAccGeneral.TabIndex = 23;
            this.cbAccGeneral.EditValueChanged += new System.EventHandler(this.cbAccGeneral_EditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(13, 6);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(230, 16);
            this.labelControl6.TabIndex = 28;
            this.labelControl6.Text = "Подписи на утверждаемых документах";
            // 
            // slueEnvoy
            // 
            this.slueEnvoy.EditValue = "";
            this.slueEnvoy.Enabled = false;
            this.slueEnvoy.Location = new System.Drawing.Point(516, 89);
            this.slueEnvoy.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.slueEnvoy.Name = "slueEnvoy";
            this.slueEnvoy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.slueEnvoy.Properties.DataSource = this.signerInfoListBindingSource;
            this.slueEnvoy.Properties.DisplayMember = "Name";
            this.slueEnvoy.Properties.NullText = "";
            this.slueEnvoy.Properties.ValueMember = "Id";
            this.slueEnvoy.Properties.View = this.gridView1;
            this.slueEnvoy.Size = new System.Drawing.Size(266, 22);
            this.slueEnvoy.TabIndex = 25;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType3,
            this.colId3,
            this.colWarrantId3,
            this.colName4,
            this.colWarrantName3});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridView1.OptionsFilter.AllowMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.gridView1.OptionsFind.AllowFindPanel = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colType3
            // 
            this.colType3.FieldName = "Type";
            this.colType3.Name = "colType3";
            this.colType3.OptionsColumn.ReadOnly = true;
            // 
            // colId3
            // 
            this.colId3.FieldName = "Id";
            this.colId3.Name = "colId3";
            this.colId3.OptionsColumn.ReadOnly = true;
            // 
            // colWarrantId3
            // 
            this.colWarrantId3.FieldName = "WarrantId";
            this.colWarrantId3.Name = "colWarrantId3";
            this.colWarrantId3.OptionsColumn.ReadOnly = true;
            // 
            // colName4
            // 
            this.colName4.Caption = "Должностное лицо или организация-представитель";
            this.colName4.FieldName = "Name";
            this.colName4.Name = "colName4";
            this.colName4.OptionsColumn.ReadOnly = true;
            this.colName4.Visible = true;
            this.colName4.VisibleIndex = 0;
            // 
            // colWarrantName3
            // 
            this.colWarrantName3.Caption = "Доверенность по умолчанию";
            this.colWarrantName3.FieldName = "WarrantName";
            this.colWarrantName3.Name = "colWarrantName3";
            this.colWarrantName3.OptionsColumn.ReadOnly = true;
            this.colWarrantName3.Visible = true;
            this.colWarrantName3.VisibleIndex = 1;
            // 
            // cbEnvoy
            // 
            this.cbEnvoy.Location = new System.Drawing.Point(467, 57);
            this.cbEnvoy.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbEnvoy.Name = "cbEnvoy";
            this.cbEnvoy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbEnvoy.Properties.Items.AddRange(new object[] {
            "По умолчанию для комплекта отчётности",
            "Подпись отсутствует",
            "Подписывать следующим лицом:"});
            this.cbEnvoy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEnvoy.Size = new System.Drawing.Size(344, 22);
            this.cbEnvoy.TabIndex = 24;
            this.cbEnvoy.EditValueChanged += new System.EventHandler(this.cbEnvoy_EditValueChanged);
            // 
            // slueHead
            // 
            this.slueHead.EditValue = "";
            this.slueHead.Enabled = false;
            this.slueHead.Location = new System.Drawing.Point(48, 89);
            this.slueHead.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.slueHead.Name = "slueHead";
            this.slueHead.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.slueHead.Properties.DataSource = this.signerInfoListBindingSource;
            this.slueHead.Properties.DisplayMember = "Name";
            this.slueHead.Properties.NullText = "";
            this.slueHead.Properties.ValueMember = "Id";
            this.slueHead.Properties.View = this.searchLookUpEdit1View;
            this.slueHead.Size = new System.Drawing.Size(266, 22);
            this.slueHead.TabIndex = 21;
            // 
            // searchLookUpEdit1View
            // 
            this.searchLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType,
            this.colId,
            this.colWarrantId,
            this.colName1,
            this.colWarrantName});
            this.searchLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.searchLookUpEdit1View.Name = "searchLookUpEdit1View";
            this.searchLookUpEdit1View.OptionsCustomization.AllowColumnMoving = false;
            this.searchLookUpEdit1View.OptionsCustomization.AllowFilter = false;
            this.searchLookUpEdit1View.OptionsCustomization.AllowGroup = false;
            this.searchLookUpEdit1View.OptionsCustomization.AllowQuickHideColumns = false;
            this.searchLookUpEdit1View.OptionsCustomization.AllowSort = false;
            this.searchLookUpEdit1View.OptionsFilter.AllowColumnMRUFilterList = false;
            this.searchLookUpEdit1View.OptionsFilter.AllowFilterEditor = false;
            this.searchLookUpEdit1View.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.searchLookUpEdit1View.OptionsFilter.AllowMRUFilterList = false;
            this.searchLookUpEdit1View.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.searchLookUpEdit1View.OptionsFind.AllowFindPanel = false;
            this.searchLookUpEdit1View.OptionsFind.ClearFindOnClose = false;
            this.searchLookUpEdit1View.OptionsMenu.EnableColumnMenu = false;
            this.searchLookUpEdit1View.OptionsMenu.EnableFooterMenu = false;
            this.searchLookUpEdit1View.OptionsMenu.EnableGroupPanelMenu = false;
            this.searchLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.searchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // colType
            // 
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.OptionsColumn.ReadOnly = true;
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            this.colId.OptionsColumn.ReadOnly = true;
            // 
            // colWarrantId
            // 
            this.colWarrantId.FieldName = "WarrantId";
            this.colWarrantId.Name = "colWarrantId";
            this.colWarrantId.OptionsColumn.ReadOnly = true;
            // 
            // colName1
            // 
            this.colName1.Caption = "Должностное лицо";
            this.colName1.FieldName = "Name";
            this.colName1.Name = "colName1";
            this.colName1.OptionsColumn.ReadOnly = true;
            this.colName1.Visible = true;
            this.colName1.VisibleIndex = 0;
            // 
            // colWarrantName
            // 
            this.colWarrantName.Caption = "Доверенность по умолчанию";
            this.colWarrantName.FieldName = "WarrantName";
            this.colWarrantName.Name = "colWarrantName";
            this.colWarrantName.OptionsColumn.ReadOnly = true;
            this.colWarrantName.Visible = true;
            this.colWarrantName.VisibleIndex = 1;
            // 
            // cbHead
            // 
            this.cbHead.Location = new System.Drawing.Point(13, 57);
            this.cbHead.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbHead.Name = "cbHead";
            this.cbHead.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHead.Properties.Items.AddRange(new object[] {
            "По умолчанию для комплекта отчётности",
            "Подпись отсутствует",
            "Подписывать следующим лицом:"});
            this.cbHead.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbHead.Size = new System.Drawing.Size(344, 22);
            this.cbHead.TabIndex = 20;
            this.cbHead.EditValueChanged += new System.EventHandler(this.cbHead_EditValueChanged);
            // 
            // dE
            // 
            this.dE.EditValue = null;
            this.dE.Location = new System.Drawing.Point(136, 263);
            this.dE.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dE.Name = "dE";
            this.dE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dE.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dE.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dE.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.dE_Properties_BeforeShowMenu);
            this.dE.Size = new System.Drawing.Size(138, 22);
            this.dE.TabIndex = 19;
            this.dE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dE_KeyDown);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(13, 250);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(117, 43);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "Дата документа";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(467, 33);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(312, 16);
            this.labelControl4.TabIndex = 17;
            this.labelControl4.Text = "Представитель (физическое или юридическое лицо)";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 33);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(81, 16);
            this.labelControl1.TabIndex = 14;
            this.labelControl1.Text = "Руководитель";
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(DrasaVex.Domain.DocumentGroup.Edit.DocumentGroupEditList);
            // 
            // gC
            // 
            this.gC.DataSource = this.bindingSource1;
            this.gC.Dock = System.Windows.Forms.DockStyle.Top;
            this.gC.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gC.Location = new System.Drawing.Point(0, 0);
            this.gC.MainView = this.gV;
            this.gC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gC.Name = "gC";
            this.gC.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1,
            this.repositoryItemMemoEdit1});
            this.gC.Size = new System.Drawing.Size(906, 246);
            this.gC.TabIndex = 4;
            this.gC.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gV});
            // 
            // gV
            // 
            this.gV.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gV.Appearance.HeaderPanel.Options.UseFont = true;
            this.gV.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIsSelected,
            this.colState,
            this.colDocFormTypeName,
            this.colCorrectionNumber,
            this.colInstanceNumber,
            this.colPeriod,
            this.colInn,
            this.colKpp,
            this.colName,
            this.colReportSlotName,
            this.colKoName,
            this.colDocumentId,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.gV.GridControl = this.gC;
            this.gV.Name = "gV";
            this.gV.OptionsCustomization.AllowColumnMoving = false;
            this.gV.OptionsCustomization.AllowFilter = false;
            this.gV.OptionsCustomization.AllowGroup = false;
            this.gV.OptionsCustomization.AllowQuickHideColumns = false;
            this.gV.OptionsCustomization.AllowSort = false;
            this.gV.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gV.OptionsFilter.AllowFilterEditor = false;
            this.gV.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gV.OptionsFind.AllowFindPanel = false;
            this.gV.OptionsMenu.EnableColumnMenu = false;
            this.gV.OptionsMenu.EnableFooterMenu = false;
            this.gV.OptionsMenu.EnableGroupPanelMenu = false;
            this.gV.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gV.OptionsView.RowAutoHeight = true;
            this.gV.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gV.OptionsView.ShowGroupPanel = false;
            // 
            // colIsSelected
            // 
            this.colIsSelected.Caption = " ";
            this.colIsSelected.FieldName = "IsSelected";
            this.colIsSelected.Name = "colIsSelected";
            this.colIsSelected.Visible = true;
            this.colIsSelected.VisibleIndex = 0;
            this.colIsSelected.Width = 33;
            // 
            // colState
            // 
            this.colState.Caption = " ";
            this.colState.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colState.FieldName = "State";
            this.colState.Name = "colState";
            this.colState.OptionsColumn.AllowEdit = false;
            this.colState.OptionsColumn.ReadOnly = true;
            this.colState.OptionsColumn.ShowCaption = false;
            this.colState.Visible = true;
            this.colState.VisibleIndex = 1;
            this.colState.Width = 26;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 5)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.ColumnImages;
            // 
            // colDocFormTypeName
            // 
            this.colDocFormTypeName.Caption = "Документ";
            this.colDocFormTypeName.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colDocFormTypeName.FieldName = "ReportSlotName";
            this.colDocFormTypeName.Name = "colDocFormTypeName";
            this.colDocFormTypeName.OptionsColumn.ReadOnly = true;
            this.colDocFormTypeName.Visible = true;
            this.colDocFormTypeName.VisibleIndex = 2;
            this.colDocFormTypeName.Width = 120;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // colCorrectionNumber
            // 
            this.colCorrectionNumber.AppearanceCell.Options.UseTextOptions = true;
            this.colCorrectionNumber.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCorrectionNumber.Caption = "№ ут.";
            this.colCorrectionNumber.FieldName = "CorrectionNumber";
            this.colCorrectionNumber.Name = "colCorrectionNumber";
            this.colCorrectionNumber.OptionsColumn.ReadOnly = true;
            this.colCorrectionNumber.Visible = true;
            this.colCorrectionNumber.VisibleIndex = 3;
            this.colCorrectionNumber.Width = 40;
            // 
            // colInstanceNumber
            // 
            this.colInstanceNumber.AppearanceCell.Options.UseTextOptions = true;
            this.colInstanceNumber.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colInstanceNumber.Caption = "№ экз.";
            this.colInstanceNumber.FieldName = "InstanceNumber";
            this.colInstanceNumber.Name = "colInstanceNumber";
            this.colInstanceNumber.OptionsColumn.ReadOnly = true;
            this.colInstanceNumber.Visible = true;
            this.colInstanceNumber.VisibleIndex = 4;
            this.colInstanceNumber.Width = 41;
            // 
            // colPeriod
            // 
            this.colPeriod.AppearanceCell.Options.UseTextOptions = true;
            this.colPeriod.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colPeriod.Caption = "Период";
            this.colPeriod.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colPeriod.FieldName = "Period";
            this.colPeriod.Name = "colPeriod";
            this.colPeriod.OptionsColumn.ReadOnly = true;
            this.colPeriod.Visible = true;
            this.colPeriod.VisibleIndex = 5;
            this.colPeriod.Width = 86;
            // 
            // colInn
            // 
            this.colInn.Caption = "ИНН";
            this.colInn.FieldName = "Inn";
            this.colInn.Name = "colInn";
            this.colInn.OptionsColumn.ReadOnly = true;
            this.colInn.Visible = true;
            this.colInn.VisibleIndex = 6;
            this.colInn.Width = 82;
            // 
            // colKpp
            // 
            this.colKpp.Caption = "КПП";
            this.colKpp.FieldName = "Kpp";
            this.colKpp.Name = "colKpp";
            this.colKpp.OptionsColumn.ReadOnly = true;
            this.colKpp.Visible = true;
            this.colKpp.VisibleIndex = 7;
            this.colKpp.Width = 81;
            // 
            // colName
            // 
            this.colName.AppearanceCell.Options.UseTextOptions = true;
            this.colName.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colName.Caption = "Наименование / ФИО";
            this.colName.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 8;
            this.colName.Width = 120;
            // 
            // colReportSlotName
            // 
            this.colReportSlotName.Caption = "Комплект отчётности";
            this.colReportSlotName.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colReportSlotName.FieldName = "ReportStreamName";
            this.colReportSlotName.Name = "colReportSlotName";
            this.colReportSlotName.OptionsColumn.ReadOnly = true;
            this.colReportSlotName.Visible = true;
            this.colReportSlotName.VisibleIndex = 9;
            this.colReportSlotName.Width = 120;
            // 
            // colKoName
            // 
            this.colKoName.Caption = "К. орган";
            this.colKoName.FieldName = "KoName";
            this.colKoName.Name = "colKoName";
            this.colKoName.OptionsColumn.ReadOnly = true;
            this.colKoName.Visible = true;
            this.colKoName.VisibleIndex = 10;
            this.colKoName.Width = 83;
            // 
            // colDocumentId
            // 
            this.colDocumentId.FieldName = "DocumentId";
            this.colDocumentId.Name = "colDocumentId";
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "gridColumn1";
            this.gridColumn1.FieldName = "RowId";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "gridColumn2";
            this.gridColumn2.FieldName = "Result";
            this.gridColumn2.Name = "gridColumn2";
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "gridColumn3";
            this.gridColumn3.FieldName = "ResultLog";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // OperationGroup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(906, 721);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.gC);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.panelControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OperationGroup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Групповые операции";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OperationGroup_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ColumnImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlChangeStatus)).EndInit();
            this.pnlChangeStatus.ResumeLayout(false);
            this.pnlChangeStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slueExecutor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signerInfoListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slueAccGeneral.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExecutor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAccGeneral.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slueEnvoy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnvoy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slueHead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dE.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnSelectWork;
        private DevExpress.XtraEditors.SimpleButton btnUnSelectAll;
        private DevExpress.XtraEditors.SimpleButton btnAllSelect;
        private DevExpress.XtraEditors.SimpleButton btnUnselectWork;
        private DevExpress.Utils.ImageCollection ColumnImages;
        private DevExpress.XtraEditors.SimpleButton btnSelectReady;
        private DevExpress.XtraEditors.SimpleButton btnUnselectReady;
        private DevExpress.XtraEditors.SimpleButton btnSelectSend;
        private DevExpress.XtraEditors.SimpleButton btnUnselectSend;
        private DevExpress.XtraEditors.SimpleButton btnSelectUtoch;
        private DevExpress.XtraEditors.SimpleButton btnUnSelectUtoch;
        private DevExpress.XtraEditors.PanelControl pnlChangeStatus;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraGrid.GridControl gC;
        private DevExpress.XtraGrid.Views.Grid.GridView gV;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colState;
        private DevExpress.XtraGrid.Columns.GridColumn colDocFormTypeName;
        private DevExpress.XtraGrid.Columns.GridColumn colCorrectionNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colInstanceNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriod;
        private DevExpress.XtraGrid.Columns.GridColumn colInn;
        private DevExpress.XtraGrid.Columns.GridColumn colKpp;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colReportSlotName;
        private DevExpress.XtraGrid.Columns.GridColumn colKoName;
        private DevExpress.XtraGrid.Columns.GridColumn colDocumentId;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private System.Windows.Forms.BindingSource signerInfoListBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SearchLookUpEdit slueAccGeneral;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn colType1;
        private DevExpress.XtraGrid.Columns.GridColumn colId1;
        private DevExpress.XtraGrid.Columns.GridColumn colWarrantId1;
        private DevExpress.XtraGrid.Columns.GridColumn colName2;
        private DevExpress.XtraGrid.Columns.GridColumn colWarrantName1;
        private DevExpress.XtraEditors.SearchLookUpEdit slueExecutor;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn colType2;
        private DevExpress.XtraGrid.Columns.GridColumn colId2;
        private DevExpress.XtraGrid.Columns.GridColumn colWarrantId2;
        private DevExpress.XtraGrid.Columns.GridColumn colName3;
        private DevExpress.XtraGrid.Columns.GridColumn colWarrantName2;
        private DevExpress.XtraEditors.SearchLookUpEdit slueEnvoy;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colType3;
        private DevExpress.XtraGrid.Columns.GridColumn colId3;
        private DevExpress.XtraGrid.Columns.GridColumn colWarrantId3;
        private DevExpress.XtraGrid.Columns.GridColumn colName4;
        private DevExpress.XtraGrid.Columns.GridColumn colWarrantName3;
        private DevExpress.XtraEditors.ComboBoxEdit cbEnvoy;
        private DevExpress.XtraEditors.ComboBoxEdit cbAccGeneral;
        private DevExpress.XtraEditors.ComboBoxEdit cbExecutor;
        private DevExpress.XtraEditors.SearchLookUpEdit slueHead;
        private DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colWarrantId;
        private DevExpress.XtraGrid.Columns.GridColumn colName1;
        private DevExpress.XtraGrid.Columns.GridColumn colWarrantName;
        private DevExpress.XtraEditors.ComboBoxEdit cbHead;
        private DevExpress.XtraEditors.DateEdit dE;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
    }
}
