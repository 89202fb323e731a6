using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DrasaVex.Client.Security.Admin.Dialog
{
  partial class SelectReportStreamsDialog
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
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Требуемый метод для поддержки конструктора — не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectReportStreamsDialog));
      this.gcReportStreams = new DevExpress.XtraGrid.GridControl();
      this.gvReportStreams = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.colPic = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
      this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colIsUseInRole = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.btnNext = new DevExpress.XtraEditors.SimpleButton();
      this.btnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
      this.btnCheckAll = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.gcReportStreams)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvReportStreams)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
      this.SuspendLayout();
      // 
      // gcReportStreams
      // 
      this.gcReportStreams.Location = new System.Drawing.Point(2, 24);
      this.gcReportStreams.MainView = this.gvReportStreams;
      this.gcReportStreams.Name = "gcReportStreams";
      this.gcReportStreams.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemPictureEdit1});
      this.gcReportStreams.Size = new System.Drawing.Size(698, 358);
      this.gcReportStreams.TabIndex = 38;
      this.gcReportStreams.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReportStreams});
      // 
      // gvReportStreams
      // 
      this.gvReportStreams.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.colPic,
            this.colId,
            this.gridColumn2,
            this.colIsUseInRole,
            this.gridColumn3});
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
      this.gvReportStreams.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
      this.gvReportStreams.OptionsView.ShowIndicator = false;
      this.gvReportStreams.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
      this.gvReportStreams.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn2, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn3, DevExpress.Data.ColumnSortOrder.Ascending)});
      this.gvReportStreams.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvReportStreams_RowStyle);
      this.gvReportStreams.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvReportStreams_CustomUnboundColumnData);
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
      this.gridColumn1.VisibleIndex = 0;
      this.gridColumn1.Width = 25;
      // 
      // repositoryItemCheckEdit1
      // 
      this.repositoryItemCheckEdit1.AutoHeight = false;
      this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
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
      this.colPic.VisibleIndex = 1;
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
      // gridColumn2
      // 
      this.gridColumn2.Caption = "Комплект отчетности";
      this.gridColumn2.FieldName = "Name";
      this.gridColumn2.Name = "gridColumn2";
      this.gridColumn2.OptionsColumn.AllowEdit = false;
      this.gridColumn2.Visible = true;
      this.gridColumn2.VisibleIndex = 2;
      this.gridColumn2.Width = 300;
      // 
      // colIsUseInRole
      // 
      this.colIsUseInRole.Caption = " ";
      this.colIsUseInRole.FieldName = "IsUseInRole";
      this.colIsUseInRole.Name = "colIsUseInRole";
      // 
      // gridColumn3
      // 
      this.gridColumn3.Caption = "Владелец комплекта отчетности";
      this.gridColumn3.FieldName = "OwnerName";
      this.gridColumn3.Name = "gridColumn3";
      this.gridColumn3.OptionsColumn.AllowEdit = false;
      this.gridColumn3.Visible = true;
      this.gridColumn3.VisibleIndex = 3;
      this.gridColumn3.Width = 300;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      this.btnCancel.Location = new System.Drawing.Point(600, 415);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(100, 25);
      this.btnCancel.TabIndex = 37;
      this.btnCancel.Text = "Отмена";
      // 
      // btnNext
      // 
      this.btnNext.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      this.btnNext.Location = new System.Drawing.Point(494, 415);
      this.btnNext.Name = "btnNext";
      this.btnNext.Size = new System.Drawing.Size(100, 25);
      this.btnNext.TabIndex = 36;
      this.btnNext.Text = "Далее >";
      this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
      // 
      // btnUncheckAll
      // 
      this.btnUncheckAll.Location = new System.Drawing.Point(120, 415);
      this.btnUncheckAll.Name = "btnUncheckAll";
      this.btnUncheckAll.Size = new System.Drawing.Size(105, 25);
      this.btnUncheckAll.TabIndex = 35;
      this.btnUncheckAll.Text = "Снять все отметки";
      this.btnUncheckAll.Click += new System.EventHandler(this.btnUncheckAll_Click);
      // 
      // btnCheckAll
      // 
      this.btnCheckAll.Location = new System.Drawing.Point(9, 415);
      this.btnCheckAll.Name = "btnCheckAll";
      this.btnCheckAll.Size = new System.Drawing.Size(105, 25);
      this.btnCheckAll.TabIndex = 34;
      this.btnCheckAll.Text = "Пометить всё";
      this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(2, 5);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(366, 13);
      this.labelControl1.TabIndex = 33;
      this.labelControl1.Text = "Выберите комплекты отчетности, к которым будут применяться права";
      // 
      // labelControl2
      // 
      this.labelControl2.Location = new System.Drawing.Point(2, 388);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(566, 13);
      this.labelControl2.TabIndex = 39;
      this.labelControl2.Text = "* Сиреневым цветом выделены комплекты отчетности, которые уже встречаются в други" +
    "х правах этой роли";
      // 
      // SelectReportStreamsDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(712, 452);
      this.Controls.Add(this.labelControl2);
      this.Controls.Add(this.gcReportStreams);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnNext);
      this.Controls.Add(this.btnUncheckAll);
      this.Controls.Add(this.btnCheckAll);
      this.Controls.Add(this.labelControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelectReportStreamsDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Выбор комплектов отчетности";
      this.Load += new System.EventHandler(this.SelectReportStreamsDialog_Load);
      ((System.ComponentModel.ISupportInitialize)(this.gcReportStreams)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvReportStreams)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private DevExpress.XtraGrid.GridControl gcReportStreams;
    private GridView gvReportStreams;
    private GridColumn gridColumn1;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private GridColumn colPic;
    private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.SimpleButton btnNext;
    private DevExpress.XtraEditors.SimpleButton btnUncheckAll;
    private DevExpress.XtraEditors.SimpleButton btnCheckAll;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private GridColumn gridColumn2;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private GridColumn colIsUseInRole;
    private GridColumn colId;
    private GridColumn gridColumn3;
  }
}
