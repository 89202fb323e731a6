namespace DrasaVex.Client.Desktop.Navigator
{
	partial class ReportStreamListViewModel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportStreamListViewModel));
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.ImageIndex = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.ColumnImages = new DevExpress.Utils.ImageCollection(this.components);
			this.ReportStreamName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.StateAgencyOfficeCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Kpp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Id = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Inn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Oktmo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.TaxPayerName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.SlaveCodeFss = new DevExpress.XtraGrid.Columns.GridColumn();
			this.RegCodeFss = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Giin = new DevExpress.XtraGrid.Columns.GridColumn();
			this.AbonentId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.ApplicantType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Swift = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Bik = new DevExpress.XtraGrid.Columns.GridColumn();
			this.AbonentIrsName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Okpo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.NonStructAddress = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Email = new DevExpress.XtraGrid.Columns.GridColumn();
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
			this.gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gridControl.Location = new System.Drawing.Point(0, 0);
			this.gridControl.MainView = this.gridView;
			this.gridControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gridControl.Name = "gridControl";
			this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
			this.gridControl.Size = new System.Drawing.Size(719, 682);
			this.gridControl.TabIndex = 2;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			this.gridControl.Load += new System.EventHandler(this.gridControl_Load);
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ImageIndex,
            this.ReportStreamName,
            this.StateAgencyOfficeCode,
            this.Kpp,
            this.Id,
            this.Inn,
            this.Oktmo,
            this.TaxPayerName,
            this.SlaveCodeFss,
            this.RegCodeFss,
            this.Giin,
            this.AbonentId,
            this.ApplicantType,
            this.Swift,
            this.Bik,
            this.AbonentIrsName,
            this.Okpo,
            this.NonStructAddress,
            this.Email});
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
			this.gridView.OptionsSelection.MultiSelect = true;
			this.gridView.OptionsView.ColumnAutoWidth = false;
			this.gridView.OptionsView.EnableAppearanceEvenRow = true;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_RowCellStyle);
			this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView_PopupMenuShowing);
			this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView_SelectionChanged);
			this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
			this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
			this.gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseDown);
			this.gridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseUp);
			this.gridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseMove);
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
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((object)(0)), 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((object)(1)), 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((object)(2)), 2)});
			this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
			this.repositoryItemImageComboBox1.SmallImages = this.ColumnImages;
			// 
			// ColumnImages
			// 
			this.ColumnImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ColumnImages.ImageStream")));
			this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ArrowUp, "ArrowUp", typeof(DrasaVex.Client.Desktop.Properties.Resources), 0);
			this.ColumnImages.Images.SetKeyName(0, "ArrowUp");
			this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Book, "Book", typeof(DrasaVex.Client.Desktop.Properties.Resources), 1);
			this.ColumnImages.Images.SetKeyName(1, "Book");
			this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ClosedStream, "ClosedStream", typeof(DrasaVex.Client.Desktop.Properties.Resources), 2);
			this.ColumnImages.Images.SetKeyName(2, "ClosedStream");
			// 
			// ReportStreamName
			// 
			this.ReportStreamName.Caption = "Наименование";
			this.ReportStreamName.FieldName = "ReportStreamShortName";
			this.ReportStreamName.Name = "ReportStreamName";
			this.ReportStreamName.Visible = true;
			this.ReportStreamName.VisibleIndex = 1;
			this.ReportStreamName.Width = 300;
			// 
			// StateAgencyOfficeCode
			// 
			this.StateAgencyOfficeCode.Caption = "К. орган";
			this.StateAgencyOfficeCode.FieldName = "StateAgencyOfficeCode";
			this.StateAgencyOfficeCode.Name = "StateAgencyOfficeCode";
			this.StateAgencyOfficeCode.Visible = true;
			this.StateAgencyOfficeCode.VisibleIndex = 3;
			this.StateAgencyOfficeCode.Width = 80;
			// 
			// Kpp
			// 
			this.Kpp.Caption = "КПП по месту сдачи";
			this.Kpp.FieldName = "Kpp";
			this.Kpp.Name = "Kpp";
			this.Kpp.Visible = true;
			this.Kpp.VisibleIndex = 4;
			this.Kpp.Width = 140;
			// 
			// Id
			// 
			this.Id.Caption = "gridColumn1";
			this.Id.FieldName = "Id";
			this.Id.Name = "Id";
			// 
			// Inn
			// 
			this.Inn.Caption = "ИНН";
			this.Inn.FieldName = "TaxPayerInn";
			this.Inn.Name = "Inn";
			this.Inn.Visible = true;
			this.Inn.VisibleIndex = 2;
			this.Inn.Width = 100;
			// 
			// Oktmo
			// 
			this.Oktmo.Caption = "ОКТМО";
			this.Oktmo.FieldName = "Oktmo";
			this.Oktmo.Name = "Oktmo";
			this.Oktmo.Visible = true;
			this.Oktmo.VisibleIndex = 5;
			this.Oktmo.Width = 100;
			// 
			// TaxPayerName
			// 
			this.TaxPayerName.Caption = "Налогоплательщик";
			this.TaxPayerName.FieldName = "TaxPayerName";
			this.TaxPayerName.Name = "TaxPayerName";
			this.TaxPayerName.Width = 250;
			// 
			// SlaveCodeFss
			// 
			this.SlaveCodeFss.Caption = "Код подчиненности ФСС";
			this.SlaveCodeFss.FieldName = "SlaveCodeFss";
			this.SlaveCodeFss.Name = "SlaveCodeFss";
			this.SlaveCodeFss.Width = 140;
			// 
			// RegCodeFss
			// 
			this.RegCodeFss.Caption = "Рег. номер в ТФОМС";
			this.RegCodeFss.FieldName = "RegCodeFss";
			this.RegCodeFss.Name = "RegCodeFss";
			this.RegCodeFss.Width = 120;
			// 
			// Giin
			// 
			this.Giin.Caption = "GIIN";
			this.Giin.FieldName = "Giin";
			this.Giin.Name = "Giin";
			this.Giin.Width = 120;
			// 
			// AbonentId
			// 
			this.AbonentId.Caption = "ИД абонента";
			this.AbonentId.FieldName = "AbonentId";
			this.AbonentId.Name = "AbonentId";
			this.AbonentId.Width = 150;
			// 
			// ApplicantType
			// 
			this.ApplicantType.Caption = "Вид заявителя";
			this.ApplicantType.FieldName = "ApplicantType";
			this.ApplicantType.Name = "ApplicantType";
			this.ApplicantType.Width = 100;
			// 
			// Swift
			// 
			this.Swift.Caption = "SWIFT";
			this.Swift.FieldName = "Swift";
			this.Swift.Name = "Swift";
			this.Swift.Width = 100;
			// 
			// Bik
			// 
			this.Bik.Caption = "БИК";
			this.Bik.FieldName = "Bik";
			this.Bik.Name = "Bik";
			// 
			// AbonentIrsName
			// 
			this.AbonentIrsName.Caption = "Наим. аб. в IRS";
			this.AbonentIrsName.FieldName = "AbonentIrsName";
			this.AbonentIrsName.Name = "AbonentIrsName";
			this.AbonentIrsName.Width = 250;
			// 
			// Okpo
			// 
			this.Okpo.Caption = "OKПO";
			this.Okpo.FieldName = "Okpo";
			this.Okpo.Name = "Okpo";
			this.Okpo.Width = 100;
			// 
			// NonStructAddress
			// 
			this.NonStructAddress.Caption = "Адрес (неструктурированная часть)";
			this.NonStructAddress.FieldName = "NonStructAddress";
			this.NonStructAddress.Name = "NonStructAddress";
			this.NonStructAddress.Width = 200;
			// 
			// Email
			// 
			this.Email.Caption = "E-mail";
			this.Email.FieldName = "Email";
			this.Email.Name = "Email";
			this.Email.Width = 100;
			// 
			// ReportStreamListViewModel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridControl);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "ReportStreamListViewModel";
			this.Size = new System.Drawing.Size(719, 682);
			this.Load += new System.EventHandler(this.AllReportPackagesViewModel_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ColumnImages)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private readonly System.Guid _navigatorId;
		private readonly DrasaVex.Domain.NavigatorReportStream.Criteria.NavigatorReportStreamCriteria _criteria;
		private readonly DevExpress.XtraBars.PopupMenu _contextMenu;
		private readonly DevExpress.XtraTreeList.Nodes.TreeListNode _focusedNode;
		private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo _hitInfo;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraGrid.Columns.GridColumn ImageIndex;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
		private DevExpress.XtraGrid.Columns.GridColumn ReportStreamName;
		private DevExpress.XtraGrid.Columns.GridColumn Id;
		private DevExpress.Utils.ImageCollection ColumnImages;
		private System.Windows.Forms.BindingSource bindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn StateAgencyOfficeCode;
		private DevExpress.XtraGrid.Columns.GridColumn Kpp;
		private DevExpress.XtraGrid.Columns.GridColumn Inn;
		private DevExpress.XtraGrid.Columns.GridColumn Oktmo;
		private DevExpress.XtraGrid.Columns.GridColumn SlaveCodeFss;
		private DevExpress.XtraGrid.Columns.GridColumn RegCodeFss;
		private DevExpress.XtraGrid.Columns.GridColumn Giin;
		private DevExpress.XtraGrid.Columns.GridColumn AbonentId;
		private DevExpress.XtraGrid.Columns.GridColumn ApplicantType;
		private DevExpress.XtraGrid.Columns.GridColumn Swift;
		private DevExpress.XtraGrid.Columns.GridColumn Bik;
		private DevExpress.XtraGrid.Columns.GridColumn AbonentIrsName;
		private DevExpress.XtraGrid.Columns.GridColumn Okpo;
		private DevExpress.XtraGrid.Columns.GridColumn NonStructAddress;
		private DevExpress.XtraGrid.Columns.GridColumn Email;
		private DevExpress.XtraGrid.Columns.GridColumn TaxPayerName;
	}
}
