using System.Linq;

namespace DrasaVex.Client.Desktop.Navigator
{
    partial class ReportPeriodListViewModel
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.BindingSource Bs
        {
            get { return bindingSource; }
        }

        public System.Collections.Generic.List<string[]> GetList()
        {
            var list = new System.Collections.Generic.List<string[]>();

            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                list.Add(new[] { column.FieldName, column.Caption, column.Width.ToString() });
            }
            list.Remove(list.FirstOrDefault(r => r[0] == "ImageIndex"));

            return list;
        }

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

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportPeriodListViewModel));
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colImageIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ColumnImages = new DevExpress.Utils.ImageCollection(this.components);
            this.LevelName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DocumnetsInProgress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DocumentsReady = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DocumentsSent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Id = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.gridControl.Size = new System.Drawing.Size(628, 524);
            this.gridControl.TabIndex = 4;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.Load += new System.EventHandler(this.gridControl_Load);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colImageIndex,
            this.LevelName,
            this.DocumnetsInProgress,
            this.DocumentsReady,
            this.DocumentsSent,
            this.Id});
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
            this.gridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.GridViewOnCustomUnboundColumnData);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            this.gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseDown);
            this.gridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseUp);
            this.gridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseMove);
            this.gridView.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
            this.gridView.GotFocus += new System.EventHandler(this.gridView_GotFocus);
            // 
            // colImageIndex
            // 
            this.colImageIndex.Caption = "gridColumn1";
            this.colImageIndex.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colImageIndex.FieldName = "ImageIndex";
            this.colImageIndex.Name = "colImageIndex";
            this.colImageIndex.OptionsColumn.AllowEdit = false;
            this.colImageIndex.OptionsColumn.AllowSize = false;
            this.colImageIndex.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colImageIndex.OptionsColumn.FixedWidth = true;
            this.colImageIndex.OptionsColumn.ReadOnly = true;
            this.colImageIndex.OptionsColumn.ShowCaption = false;
            this.colImageIndex.OptionsFilter.AllowAutoFilter = false;
            this.colImageIndex.OptionsFilter.AllowFilter = false;
            this.colImageIndex.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colImageIndex.Visible = true;
            this.colImageIndex.VisibleIndex = 0;
            this.colImageIndex.Width = 20;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8, 8),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 9, 9),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10, 10),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 11, 11),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 12, 12)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.ColumnImages;
            // 
            // ColumnImages
            // 
            this.ColumnImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ColumnImages.ImageStream")));
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ArrowUp, "ArrowUp", typeof(DrasaVex.Client.Desktop.Properties.Resources), 0);
            this.ColumnImages.Images.SetKeyName(0, "ArrowUp");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Calendar, "Calendar", typeof(DrasaVex.Client.Desktop.Properties.Resources), 1);
            this.ColumnImages.Images.SetKeyName(1, "Calendar");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PQuarter, "PQuarter", typeof(DrasaVex.Client.Desktop.Properties.Resources), 2);
            this.ColumnImages.Images.SetKeyName(2, "PQuarter");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PMonth, "PMonth", typeof(DrasaVex.Client.Desktop.Properties.Resources), 3);
            this.ColumnImages.Images.SetKeyName(3, "PMonth");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PElse, "PElse", typeof(DrasaVex.Client.Desktop.Properties.Resources), 4);
            this.ColumnImages.Images.SetKeyName(4, "PElse");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Letter, "Letter", typeof(DrasaVex.Client.Desktop.Properties.Resources), 5);
            this.ColumnImages.Images.SetKeyName(5, "Letter");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PMonth_E, "PMonth_E", typeof(DrasaVex.Client.Desktop.Properties.Resources), 6);
            this.ColumnImages.Images.SetKeyName(6, "PMonth_E");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PMonth_F, "PMonth_F", typeof(DrasaVex.Client.Desktop.Properties.Resources), 7);
            this.ColumnImages.Images.SetKeyName(7, "PMonth_F");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PQuarter_E, "PQuarter_E", typeof(DrasaVex.Client.Desktop.Properties.Resources), 8);
            this.ColumnImages.Images.SetKeyName(8, "PQuarter_E");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PQuarter_F, "PQuarter_F", typeof(DrasaVex.Client.Desktop.Properties.Resources), 9);
            this.ColumnImages.Images.SetKeyName(9, "PQuarter_F");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PElse_E, "PElse_E", typeof(DrasaVex.Client.Desktop.Properties.Resources), 10);
            this.ColumnImages.Images.SetKeyName(10, "PElse_E");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PElse_F, "PElse_F", typeof(DrasaVex.Client.Desktop.Properties.Resources), 11);
            this.ColumnImages.Images.SetKeyName(11, "PElse_F");
            this.ColumnImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.archive, "archive", typeof(DrasaVex.Client.Desktop.Properties.Resources), 12);
            this.ColumnImages.Images.SetKeyName(12, "archive");
            // 
            // LevelName
            // 
            this.LevelName.Caption = "Период";
            this.LevelName.FieldName = "LevelName";
            this.LevelName.Name = "LevelName";
            this.LevelName.Visible = true;
            this.LevelName.VisibleIndex = 1;
            this.LevelName.Width = 150;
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
            // ReportPeriodListViewModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ReportPeriodListViewModel";
            this.Size = new System.Drawing.Size(628, 524);
            this.Load += new System.EventHandler(this.ReportPeriodListViewModel_Load);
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
        private DevExpress.XtraGrid.Columns.GridColumn colImageIndex;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn LevelName;
        private DevExpress.XtraGrid.Columns.GridColumn DocumnetsInProgress;
        private DevExpress.XtraGrid.Columns.GridColumn DocumentsReady;
        private DevExpress.XtraGrid.Columns.GridColumn DocumentsSent;
        private DevExpress.XtraGrid.Columns.GridColumn Id;
        private DevExpress.Utils.ImageCollection ColumnImages;
        private System.Windows.Forms.BindingSource bindingSource;
    }
}
