namespace DrasaVex.Client.Main.Controller.UserInterface
{
    partial class CoincidenceForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoincidenceForm));
            this.gc = new DevExpress.XtraGrid.GridControl();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNumSheet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNameSheet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderNumSheet = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            this.SuspendLayout();
            // 
            // gc
            // 
            this.gc.DataSource = this.bindingSource1;
            this.gc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc.Location = new System.Drawing.Point(0, 0);
            this.gc.MainView = this.gv;
            this.gc.Name = "gc";
            this.gc.Size = new System.Drawing.Size(443, 250);
            this.gc.TabIndex = 0;
            this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv});
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(CoincidenceRow);
            // 
            // gv
            // 
            this.gv.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNumSheet,
            this.colNameSheet,
            this.colOrderNumSheet});
            this.gv.GridControl = this.gc;
            this.gv.Name = "gv";
            this.gv.OptionsBehavior.Editable = false;
            this.gv.OptionsBehavior.ReadOnly = true;
            this.gv.OptionsCustomization.AllowColumnMoving = false;
            this.gv.OptionsCustomization.AllowFilter = false;
            this.gv.OptionsCustomization.AllowGroup = false;
            this.gv.OptionsCustomization.AllowQuickHideColumns = false;
            this.gv.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gv.OptionsFilter.AllowFilterEditor = false;
            this.gv.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gv.OptionsFilter.AllowMRUFilterList = false;
            this.gv.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.gv.OptionsFind.AllowFindPanel = false;
            this.gv.OptionsMenu.EnableColumnMenu = false;
            this.gv.OptionsMenu.EnableFooterMenu = false;
            this.gv.OptionsMenu.EnableGroupPanelMenu = false;
            this.gv.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gv.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gv.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gv.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.gv.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv.OptionsView.ShowColumnHeaders = false;
            this.gv.OptionsView.ShowGroupPanel = false;
            this.gv.OptionsView.ShowIndicator = false;
            this.gv.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gv_FocusedRowChanged);
            this.gv.Click += new System.EventHandler(this.gv_Click);
            // 
            // colNumSheet
            // 
            this.colNumSheet.FieldName = "NumSheet";
            this.colNumSheet.Name = "colNumSheet";
            this.colNumSheet.OptionsColumn.FixedWidth = true;
            // 
            // colNameSheet
            // 
            this.colNameSheet.FieldName = "NameSheet";
            this.colNameSheet.Name = "colNameSheet";
            this.colNameSheet.Visible = true;
            this.colNameSheet.VisibleIndex = 1;
            // 
            // colOrderNumSheet
            // 
            this.colOrderNumSheet.FieldName = "OrderNumSheet";
            this.colOrderNumSheet.Name = "colOrderNumSheet";
            this.colOrderNumSheet.OptionsColumn.FixedWidth = true;
            this.colOrderNumSheet.Visible = true;
            this.colOrderNumSheet.VisibleIndex = 0;
            // 
            // CoincidenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 250);
            this.Controls.Add(this.gc);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CoincidenceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Совпадающие имена листов: владелец - № счёта ";
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gc;
        private DevExpress.XtraGrid.Views.Grid.GridView gv;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraGrid.Columns.GridColumn colNumSheet;
        private DevExpress.XtraGrid.Columns.GridColumn colNameSheet;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderNumSheet;
    }
}
