namespace DrasaVex.Client.Desktop.Navigator
{
    using DrasaVex.Client.Desktop.Properties;

    partial class ReportStreamDetailsViewModel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportStreamDetailsViewModel));
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ImageIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ColumnImages = new DevExpress.Utils.ImageCollection(this.components);
            this.PeriodAlias = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DocumnetsInProgress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DocumentsReady = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DocumentsSent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PeriodIndex = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.gridControl.Size = new System.Drawing.Size(512, 460);
            this.gridControl.TabIndex = 3;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.Load += new System.EventHandler(this.gridControl_Load);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ImageIndex,
            this.PeriodAlias,
            this.DocumnetsInProgress,
            this.DocumentsReady,
            this.DocumentsSent,
            this.Id,
            this.PeriodIndex});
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
            this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView_PopupMenuShowing);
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
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Calendar, "Calendar", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 1);
            this.ColumnImages.Images.SetKeyName(1, "Calendar");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.FileInFolder, "FileInFolder", typeof(global::DrasaVex.Client.Desktop.Properties.Resources), 2);
            this.ColumnImages.Images.SetKeyName(2, "FileInFolder");
            // 
            // PeriodAlias
            // 
            this.PeriodAlias.Caption = "Год";
            this.PeriodAlias.FieldName = "PeriodAlias";
            this.PeriodAlias.Name = "PeriodAlias";
            this.PeriodAlias.Visible = true;
            this.PeriodAlias.VisibleIndex = 1;
            this.PeriodAlias.Width = 150;
            // 
            // DocumnetsInProgress
            // 
            this.DocumnetsInProgress.AppearanceCell.Options.UseTextOptions = true;
            this.DocumnetsInProgress.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DocumnetsInProgress.Caption = "В работе";
            this.DocumnetsInProgress.FieldName = "DocumnetsInProgress";
            this.DocumnetsInProgress.Image = global::DrasaVex.Client.Desktop.Properties.Resources.InProgress_red_16;
            this.DocumnetsInProgress.Name = "DocumnetsInProgress";
            this.DocumnetsInProgress.Visible = true;
            this.DocumnetsInProgress.VisibleIndex = 2;
            // 
            // DocumentsReady
            // 
            this.DocumentsReady.AppearanceCell.Options.UseTextOptions = true;
            this.DocumentsReady.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DocumentsReady.Caption = "Готово";
            this.DocumentsReady.FieldName = "DocumentsReady";
            this.DocumentsReady.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Ready_green_16;
            this.DocumentsReady.Name = "DocumentsReady";
            this.DocumentsReady.Visible = true;
            this.DocumentsReady.VisibleIndex = 3;
            // 
            // DocumentsSent
            // 
            this.DocumentsSent.AppearanceCell.Options.UseTextOptions = true;
            this.DocumentsSent.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DocumentsSent.Caption = "Сдано";
            this.DocumentsSent.FieldName = "DocumentsSent";
            this.DocumentsSent.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Passed_blue_16;
            this.DocumentsSent.Name = "DocumentsSent";
            this.DocumentsSent.Visible = true;
            this.DocumentsSent.VisibleIndex = 4;
            // 
            // Id
            // 
            this.Id.Caption = "gridColumn1";
            this.Id.FieldName = "Id";
            this.Id.Name = "Id";
            // 
            // PeriodIndex
            // 
            this.PeriodIndex.Caption = "PeriodIndex";
            this.PeriodIndex.FieldName = "PeriodIndex";
            this.PeriodIndex.Name = "PeriodIndex";
            // 
            // ReportStreamDetailsViewModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Name = "ReportStreamDetailsViewModel";
            this.Size = new System.Drawing.Size(512, 460);
            this.Load += new System.EventHandler(this.ReportStreamDetailsViewModel_Load);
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
        private DevExpress.XtraGrid.Columns.GridColumn ImageIndex;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn PeriodAlias;
        private DevExpress.XtraGrid.Columns.GridColumn Id;
        private DevExpress.Utils.ImageCollection ColumnImages;
        private System.Windows.Forms.BindingSource bindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn DocumnetsInProgress;
        private DevExpress.XtraGrid.Columns.GridColumn DocumentsReady;
        private DevExpress.XtraGrid.Columns.GridColumn DocumentsSent;
        private DevExpress.XtraGrid.Columns.GridColumn PeriodIndex;
    }
}
