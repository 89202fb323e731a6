namespace DrasaVex.Client.Security.Admin.Dialog
{
    partial class SelectTaxPayersDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTaxPayersDialog));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.gcTaxPayers = new DevExpress.XtraGrid.GridControl();
            this.gvTaxPayers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPic = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsUseInRole = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gcTaxPayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxPayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(358, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Выберите налогоплательщиков, к которым будут применяться права";
            // 
            // btnUncheckAll
            // 
            this.btnUncheckAll.Location = new System.Drawing.Point(123, 435);
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.Size = new System.Drawing.Size(105, 25);
            this.btnUncheckAll.TabIndex = 21;
            this.btnUncheckAll.Text = "Снять все отметки";
            this.btnUncheckAll.Click += new System.EventHandler(this.btnUncheckAll_Click);
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.Location = new System.Drawing.Point(12, 435);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(105, 25);
            this.btnCheckAll.TabIndex = 20;
            this.btnCheckAll.Text = "Пометить всё";
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnCancel.Location = new System.Drawing.Point(488, 435);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Отмена";
            // 
            // btnNext
            // 
            this.btnNext.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnNext.Location = new System.Drawing.Point(382, 435);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(100, 25);
            this.btnNext.TabIndex = 22;
            this.btnNext.Text = "Далее >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 395);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(552, 13);
            this.labelControl2.TabIndex = 24;
            this.labelControl2.Text = "* Сиреневым цветом выделены налогоплательщики, которые уже встречаются в других правах этой роли";
            // 
            // gcTaxPayers
            // 
            this.gcTaxPayers.Location = new System.Drawing.Point(12, 31);
            this.gcTaxPayers.MainView = this.gvTaxPayers;
            this.gcTaxPayers.Name = "gcTaxPayers";
            this.gcTaxPayers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemPictureEdit1});
            this.gcTaxPayers.Size = new System.Drawing.Size(576, 358);
            this.gcTaxPayers.TabIndex = 25;
            this.gcTaxPayers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTaxPayers});
            // 
            // gvTaxPayers
            // 
            this.gvTaxPayers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPic,
            this.colId,
            this.gridColumn1,
            this.gridColumn2,
            this.colIsUseInRole});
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
            this.gvTaxPayers.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvTaxPayers_RowStyle);
            this.gvTaxPayers.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvTaxPayers_CustomUnboundColumnData);
            // 
            // colPic
            // 
            this.colPic.Caption = " ";
            this.colPic.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colPic.FieldName = "Icon";
            this.colPic.Name = "colPic";
            this.colPic.OptionsColumn.AllowSize = false;
            this.colPic.OptionsColumn.FixedWidth = true;
            this.colPic.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colPic.Visible = true;
            this.colPic.VisibleIndex = 0;
            this.colPic.Width = 20;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.ZoomAccelerationFactor = 1D;
            // 
            // colId
            // 
            this.colId.Caption = "gridColumn3";
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = " ";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.FieldName = "Check";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowSize = false;
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 25;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Наименование налогоплательщика";
            this.gridColumn2.FieldName = "Name";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            this.gridColumn2.Width = 529;
            // 
            // colIsUseInRole
            // 
            this.colIsUseInRole.Caption = " ";
            this.colIsUseInRole.FieldName = "IsUseInRole";
            this.colIsUseInRole.Name = "colIsUseInRole";
            // 
            // SelectTaxPayersDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 472);
            this.Controls.Add(this.gcTaxPayers);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnUncheckAll);
            this.Controls.Add(this.btnCheckAll);
            this.Controls.Add(this.labelControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTaxPayersDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Выбор налогоплательщиков";
            this.Load += new System.EventHandler(this.SelectTaxPayersDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcTaxPayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxPayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnUncheckAll;
        private DevExpress.XtraEditors.SimpleButton btnCheckAll;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraGrid.GridControl gcTaxPayers;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTaxPayers;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn colIsUseInRole;
        private DevExpress.XtraGrid.Columns.GridColumn colPic;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
    }
}
