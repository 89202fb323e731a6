namespace DrasaVex.Client.Desktop.Navigator
{
    partial class ExecutiveOrEnvoyListViewModel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExecutiveOrEnvoyListViewModel));
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ImageIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ColumnImages = new DevExpress.Utils.ImageCollection();
            this.ItemName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Position = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PowerOfAttorney = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnImages)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.gridControl.Size = new System.Drawing.Size(663, 456);
            this.gridControl.TabIndex = 5;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.Load += new System.EventHandler(this.gridControl_Load);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ImageIndex,
            this.ItemName,
            this.Position,
            this.PowerOfAttorney,
            this.Id,
            this.gridColumn1});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsBehavior.ReadOnly = true;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsFind.FindNullPrompt = "Ведите текст для поиска";
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_RowCellStyle);
            this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView_PopupMenuShowing);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            this.gridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseUp);
            this.gridView.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
            this.gridView.GotFocus += new System.EventHandler(this.gridView_GotFocus);
            // 
            // ImageIndex
            // 
            this.ImageIndex.Caption = "gridColumn1";
            this.ImageIndex.ColumnEdit = this.repositoryItemImageComboBox1;
            this.ImageIndex.FieldName = "ImageIndex";
            this.ImageIndex.Name = "ImageIndex";
            this.ImageIndex.OptionsColumn.AllowEdit = false;
            this.ImageIndex.OptionsColumn.AllowSize = false;
            this.ImageIndex.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ImageIndex.OptionsColumn.FixedWidth = true;
            this.ImageIndex.OptionsColumn.ReadOnly = true;
            this.ImageIndex.OptionsColumn.ShowCaption = false;
            this.ImageIndex.OptionsFilter.AllowAutoFilter = false;
            this.ImageIndex.OptionsFilter.AllowFilter = false;
            this.ImageIndex.Visible = true;
            this.ImageIndex.VisibleIndex = 0;
            this.ImageIndex.Width = 20;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.ColumnImages;
            // 
            // ColumnImages
            // 
            this.ColumnImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ColumnImages.ImageStream")));
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ArrowUp, "ArrowUp", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 0);
            this.ColumnImages.Images.SetKeyName(0, "ArrowUp");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Employee, "Employee", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 1);
            this.ColumnImages.Images.SetKeyName(1, "Employee");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Box, "Box", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 2);
            this.ColumnImages.Images.SetKeyName(2, "Box");
            // 
            // ItemName
            // 
            this.ItemName.Caption = "ФИО / Наименование";
            this.ItemName.FieldName = "ItemName";
            this.ItemName.MinWidth = 150;
            this.ItemName.Name = "ItemName";
            this.ItemName.Visible = true;
            this.ItemName.VisibleIndex = 1;
            this.ItemName.Width = 288;
            // 
            // Position
            // 
            this.Position.Caption = "Должность";
            this.Position.FieldName = "Position";
            this.Position.MinWidth = 150;
            this.Position.Name = "Position";
            this.Position.Visible = true;
            this.Position.VisibleIndex = 2;
            this.Position.Width = 200;
            // 
            // PowerOfAttorney
            // 
            this.PowerOfAttorney.Caption = "Доверенность";
            this.PowerOfAttorney.FieldName = "PowerOfAttorney";
            this.PowerOfAttorney.MinWidth = 200;
            this.PowerOfAttorney.Name = "PowerOfAttorney";
            this.PowerOfAttorney.Visible = true;
            this.PowerOfAttorney.VisibleIndex = 3;
            this.PowerOfAttorney.Width = 200;
            // 
            // Id
            // 
            this.Id.Caption = "gridColumn1";
            this.Id.FieldName = "Id";
            this.Id.Name = "Id";
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Анедиректорли";
            this.gridColumn1.FieldName = "IsChiefExecutive";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // ExecutiveOrEnvoyListViewModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Name = "ExecutiveOrEnvoyListViewModel";
            this.Size = new System.Drawing.Size(663, 456);
            this.Load += new System.EventHandler(this.ExecutiveOrEnvoyListViewModel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnImages)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn ImageIndex;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn ItemName;
        private DevExpress.XtraGrid.Columns.GridColumn Position;
        private DevExpress.XtraGrid.Columns.GridColumn PowerOfAttorney;
        private DevExpress.XtraGrid.Columns.GridColumn Id;
        private System.Windows.Forms.BindingSource bindingSource;
        private DevExpress.Utils.ImageCollection ColumnImages;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    }
}
