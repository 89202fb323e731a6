namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common
{
  partial class RateSelectForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RateSelectForm));
      this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
      this.theCancel = new DevExpress.XtraEditors.SimpleButton();
      this.theOK = new DevExpress.XtraEditors.SimpleButton();
      this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
      this.theInfo = new DevExpress.XtraEditors.LabelControl();
      this.theList = new DevExpress.XtraGrid.GridControl();
      this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.theColCode = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theColName = new DevExpress.XtraGrid.Columns.GridColumn();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
      this.theBottomPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
      this.SuspendLayout();
      // 
      // theBottomPanel
      // 
      this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theBottomPanel.Controls.Add(this.theCancel);
      this.theBottomPanel.Controls.Add(this.theOK);
      this.theBottomPanel.Controls.Add(this.theBottomSeparator);
      this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.theBottomPanel.Location = new System.Drawing.Point(0, 383);
      this.theBottomPanel.Name = "theBottomPanel";
      this.theBottomPanel.Size = new System.Drawing.Size(867, 59);
      this.theBottomPanel.TabIndex = 2;
      // 
      // theCancel
      // 
      this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
      this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
      this.theCancel.Location = new System.Drawing.Point(740, 15);
      this.theCancel.Name = "theCancel";
      this.theCancel.Size = new System.Drawing.Size(115, 32);
      this.theCancel.TabIndex = 2;
      this.theCancel.Text = "Отменить";
      // 
      // theOK
      // 
      this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
      this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
      this.theOK.Location = new System.Drawing.Point(610, 15);
      this.theOK.Name = "theOK";
      this.theOK.Size = new System.Drawing.Size(115, 32);
      this.theOK.TabIndex = 1;
      this.theOK.Text = "OK";
      this.theOK.Click += new System.EventHandler(this.theOK_Click);
      // 
      // theBottomSeparator
      // 
      this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
      this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
      this.theBottomSeparator.Name = "theBottomSeparator";
      this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
      this.theBottomSeparator.Size = new System.Drawing.Size(867, 10);
      this.theBottomSeparator.TabIndex = 3;
      this.theBottomSeparator.TabStop = false;
      // 
      // theInfo
      // 
      this.theInfo.Location = new System.Drawing.Point(12, 12);
      this.theInfo.Name = "theInfo";
      this.theInfo.Size = new System.Drawing.Size(134, 13);
      this.theInfo.TabIndex = 3;
      this.theInfo.Text = "Укажите основной тариф:";
      // 
      // theList
      // 
      this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theList.Location = new System.Drawing.Point(12, 31);
      this.theList.MainView = this.theListView;
      this.theList.Name = "theList";
      this.theList.Size = new System.Drawing.Size(843, 346);
      this.theList.TabIndex = 0;
      this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
      // 
      // theListView
      // 
      this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColCode,
            this.theColName});
      this.theListView.GridControl = this.theList;
      this.theListView.Name = "theListView";
      this.theListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.theListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.theListView.OptionsBehavior.Editable = false;
      this.theListView.OptionsCustomization.AllowColumnMoving = false;
      this.theListView.OptionsCustomization.AllowFilter = false;
      this.theListView.OptionsCustomization.AllowGroup = false;
      this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
      this.theListView.OptionsCustomization.AllowSort = false;
      this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
      this.theListView.OptionsView.ShowDetailButtons = false;
      this.theListView.OptionsView.ShowGroupPanel = false;
      this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
      // 
      // theColCode
      // 
      this.theColCode.Caption = "Тариф";
      this.theColCode.FieldName = "Code";
      this.theColCode.Name = "theColCode";
      this.theColCode.Visible = true;
      this.theColCode.VisibleIndex = 0;
      this.theColCode.Width = 107;
      // 
      // theColName
      // 
      this.theColName.Caption = "Наименование";
      this.theColName.FieldName = "Name";
      this.theColName.Name = "theColName";
      this.theColName.Visible = true;
      this.theColName.VisibleIndex = 1;
      this.theColName.Width = 618;
      // 
      // RateSelectForm
      // 
      this.AcceptButton = this.theOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.theCancel;
      this.ClientSize = new System.Drawing.Size(867, 442);
      this.Controls.Add(this.theList);
      this.Controls.Add(this.theInfo);
      this.Controls.Add(this.theBottomPanel);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = cFormName;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "(Название окна)";
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
      this.theBottomPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private DevExpress.XtraEditors.PanelControl theBottomPanel;
    private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
    private DevExpress.XtraEditors.SimpleButton theCancel;
    private DevExpress.XtraEditors.SimpleButton theOK;
    private DevExpress.XtraEditors.LabelControl theInfo;
    private DevExpress.XtraGrid.GridControl theList;
    private DevExpress.XtraGrid.Views.Grid.GridView theListView;
    private DevExpress.XtraGrid.Columns.GridColumn theColCode;
    private DevExpress.XtraGrid.Columns.GridColumn theColName;
  }
}
