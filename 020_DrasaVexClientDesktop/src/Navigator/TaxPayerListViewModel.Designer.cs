namespace DrasaVex.Client.Desktop.Navigator
{
	partial class TaxPayerListViewModel : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaxPayerListViewModel));
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SubjectType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ColumnImages = new DevExpress.Utils.ImageCollection(this.components);
            this.TaxPayerName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Inn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kpp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Ogrn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Address = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.gridControl.Size = new System.Drawing.Size(708, 607);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.Load += new System.EventHandler(this.gridControl1_Load);
            this.gridControl.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SubjectType,
            this.TaxPayerName,
            this.Inn,
            this.Kpp,
            this.Id,
            this.Ogrn,
            this.Address});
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
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvAllTaxPayers_RowCellStyle);
            this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvAllTaxPayers_PopupMenuShowing);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvAllTaxPayers_FocusedRowChanged);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvAllTaxPayers_KeyDown);
            this.gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gvAllTaxPayers_MouseDown);
            this.gridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gvAllTaxPayers_MouseUp);
            this.gridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gvAllTaxPayers_MouseMove);
            this.gridView.DoubleClick += new System.EventHandler(this.gvAllTaxPayers_DoubleClick);
            this.gridView.GotFocus += new System.EventHandler(this.gvAllTaxPayers_GotFocus);
            // 
            // SubjectType
            // 
            this.SubjectType.Caption = "gridColumn1";
            this.SubjectType.ColumnEdit = this.repositoryItemImageComboBox1;
            this.SubjectType.FieldName = "SubjectType";
            this.SubjectType.Name = "SubjectType";
            this.SubjectType.OptionsColumn.AllowEdit = false;
            this.SubjectType.OptionsColumn.AllowFocus = false;
            this.SubjectType.OptionsColumn.AllowSize = false;
            this.SubjectType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.SubjectType.OptionsColumn.FixedWidth = true;
            this.SubjectType.OptionsColumn.ShowCaption = false;
            this.SubjectType.OptionsFilter.AllowAutoFilter = false;
            this.SubjectType.OptionsFilter.AllowFilter = false;
            this.SubjectType.Visible = true;
            this.SubjectType.VisibleIndex = 0;
            this.SubjectType.Width = 20;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.ColumnImages;
            // 
            // ColumnImages
            // 
            this.ColumnImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ColumnImages.ImageStream")));
            this.ColumnImages.InsertImage(DrasaVex.Client.Desktop.Properties.Resources.Employee, "Employee", typeof(DrasaVex.Client.Desktop.Properties.Resources), 0);
            this.ColumnImages.Images.SetKeyName(0, "Employee");
            this.ColumnImages.InsertImage(DrasaVex.Client.Desktop.Properties.Resources.Building, "Building", typeof(DrasaVex.Client.Desktop.Properties.Resources), 1);
            this.ColumnImages.Images.SetKeyName(1, "Building");
            // 
            // TaxPayerName
            // 
            this.TaxPayerName.Caption = "Налогоплательщик";
            this.TaxPayerName.FieldName = "TaxPayerName";
            this.TaxPayerName.Name = "TaxPayerName";
            this.TaxPayerName.Visible = true;
            this.TaxPayerName.VisibleIndex = 1;
            this.TaxPayerName.Width = 223;
            // 
            // Inn
            // 
            this.Inn.Caption = "ИНН";
            this.Inn.FieldName = "Inn";
            this.Inn.Name = "Inn";
            this.Inn.Visible = true;
            this.Inn.VisibleIndex = 2;
            this.Inn.Width = 100;
            // 
            // Kpp
            // 
            this.Kpp.Caption = "КПП";
            this.Kpp.FieldName = "Kpp";
            this.Kpp.Name = "Kpp";
            this.Kpp.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Kpp.Visible = true;
            this.Kpp.VisibleIndex = 3;
            this.Kpp.Width = 100;
            // 
            // Id
            // 
            this.Id.Caption = "gridColumn1";
            this.Id.FieldName = "Id";
            this.Id.Name = "Id";
            // 
            // Ogrn
            // 
            this.Ogrn.Caption = "ОГРН / ОГРНИП";
            this.Ogrn.FieldName = "Ogrn";
            this.Ogrn.Name = "Ogrn";
            this.Ogrn.Visible = true;
            this.Ogrn.VisibleIndex = 4;
            this.Ogrn.Width = 100;
            // 
            // Address
            // 
            this.Address.Caption = "Адрес почтовый";
            this.Address.FieldName = "Address";
            this.Address.Name = "Address";
            this.Address.Visible = true;
            this.Address.VisibleIndex = 5;
            this.Address.Width = 300;
            // 
            // TaxPayerListViewModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Name = "TaxPayerListViewModel";
            this.Size = new System.Drawing.Size(708, 607);
            this.Load += new System.EventHandler(this.TaxPayerListViewModel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnImages)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraGrid.Columns.GridColumn TaxPayerName;
		private DevExpress.XtraGrid.Columns.GridColumn Inn;
		private DevExpress.XtraGrid.Columns.GridColumn Kpp;
		private System.Windows.Forms.BindingSource bindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn SubjectType;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
		private DevExpress.Utils.ImageCollection ColumnImages;
		private DevExpress.XtraGrid.Columns.GridColumn Id;
		private DevExpress.XtraGrid.Columns.GridColumn Ogrn;
		private DevExpress.XtraGrid.Columns.GridColumn Address;


	}
}
