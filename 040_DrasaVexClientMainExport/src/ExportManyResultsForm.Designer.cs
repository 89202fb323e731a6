namespace DrasaVex.Client.Main.Export
{
	partial class ExportManyResultsForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportManyResultsForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theOpenFolder = new DevExpress.XtraEditors.SimpleButton();
			this.theOpenSelectedItemLog = new DevExpress.XtraEditors.SimpleButton();
			this.theOpenAllLog = new DevExpress.XtraEditors.SimpleButton();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.theList = new DevExpress.XtraGrid.GridControl();
			this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colRes = new DevExpress.XtraGrid.Columns.GridColumn();
			this.filesCountCol = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col0 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col6 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col7 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col8 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col9 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theMessage = new System.Windows.Forms.LinkLabel();
			this.theImage = new System.Windows.Forms.PictureBox();
			this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
			this.theSummaryImages = new System.Windows.Forms.ImageList(this.components);
			this.theViewSelectedFiles = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theViewSelectedFiles);
			this.theBottomPanel.Controls.Add(this.theOpenFolder);
			this.theBottomPanel.Controls.Add(this.theOpenSelectedItemLog);
			this.theBottomPanel.Controls.Add(this.theOpenAllLog);
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 553);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(1034, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theOpenFolder
			// 
			this.theOpenFolder.Location = new System.Drawing.Point(697, 16);
			this.theOpenFolder.Name = "theOpenFolder";
			this.theOpenFolder.Size = new System.Drawing.Size(189, 31);
			this.theOpenFolder.TabIndex = 7;
			this.theOpenFolder.Text = "Перейти в папку выгрузки";
			this.theOpenFolder.Click += new System.EventHandler(this.theOpenFolder_Click);
			// 
			// theOpenSelectedItemLog
			// 
			this.theOpenSelectedItemLog.Location = new System.Drawing.Point(207, 16);
			this.theOpenSelectedItemLog.Name = "theOpenSelectedItemLog";
			this.theOpenSelectedItemLog.Size = new System.Drawing.Size(276, 31);
			this.theOpenSelectedItemLog.TabIndex = 5;
			this.theOpenSelectedItemLog.Text = "Протокол выгрузки выделенного документа";
			this.theOpenSelectedItemLog.Click += new System.EventHandler(this.theOpenSelectedItemLog_Click);
			// 
			// theOpenAllLog
			// 
			this.theOpenAllLog.Location = new System.Drawing.Point(12, 16);
			this.theOpenAllLog.Name = "theOpenAllLog";
			this.theOpenAllLog.Size = new System.Drawing.Size(189, 31);
			this.theOpenAllLog.TabIndex = 4;
			this.theOpenAllLog.Text = "Весь протокол выгрузки";
			this.theOpenAllLog.Click += new System.EventHandler(this.theOpenAllLog_Click);
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(907, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(115, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Закрыть";
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(1034, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// theList
			// 
			this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theList.Location = new System.Drawing.Point(12, 140);
			this.theList.MainView = this.theListView;
			this.theList.Margin = new System.Windows.Forms.Padding(0);
			this.theList.Name = "theList";
			this.theList.Size = new System.Drawing.Size(1010, 410);
			this.theList.TabIndex = 4;
			this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
			// 
			// theListView
			// 
			this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRes,
            this.filesCountCol,
            this.col0,
            this.col1,
            this.col2,
            this.col3,
            this.col4,
            this.col5,
            this.col6,
            this.col7,
            this.col8,
            this.col9});
			this.theListView.GridControl = this.theList;
			this.theListView.Name = "theListView";
			this.theListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.theListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.theListView.OptionsBehavior.Editable = false;
			this.theListView.OptionsBehavior.ReadOnly = true;
			this.theListView.OptionsCustomization.AllowColumnMoving = false;
			this.theListView.OptionsCustomization.AllowFilter = false;
			this.theListView.OptionsCustomization.AllowGroup = false;
			this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
			this.theListView.OptionsCustomization.AllowSort = false;
			this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.theListView.OptionsView.ColumnAutoWidth = false;
			this.theListView.OptionsView.ShowGroupPanel = false;
			this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
			this.theListView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.theListView_CustomDrawCell);
			this.theListView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theListView_FocusedRowChanged);
			// 
			// colRes
			// 
			this.colRes.Caption = "Результаты выгрузки";
			this.colRes.FieldName = "Conclusion";
			this.colRes.MinWidth = 250;
			this.colRes.Name = "colRes";
			this.colRes.OptionsColumn.AllowEdit = false;
			this.colRes.Visible = true;
			this.colRes.VisibleIndex = 0;
			this.colRes.Width = 250;
			// 
			// filesCountCol
			// 
			this.filesCountCol.AppearanceCell.Options.UseTextOptions = true;
			this.filesCountCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.filesCountCol.AppearanceHeader.Options.UseTextOptions = true;
			this.filesCountCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.filesCountCol.Caption = "Файлов";
			this.filesCountCol.FieldName = "FilesCount";
			this.filesCountCol.MinWidth = 55;
			this.filesCountCol.Name = "filesCountCol";
			this.filesCountCol.OptionsColumn.AllowEdit = false;
			this.filesCountCol.Visible = true;
			this.filesCountCol.VisibleIndex = 1;
			this.filesCountCol.Width = 55;
			// 
			// col0
			// 
			this.col0.Caption = "Документ";
			this.col0.FieldName = "DocName";
			this.col0.MinWidth = 300;
			this.col0.Name = "col0";
			this.col0.OptionsColumn.AllowEdit = false;
			this.col0.Visible = true;
			this.col0.VisibleIndex = 2;
			this.col0.Width = 300;
			// 
			// col1
			// 
			this.col1.AppearanceCell.Options.UseTextOptions = true;
			this.col1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.col1.Caption = "№ экз";
			this.col1.FieldName = "InstanceNum";
			this.col1.MaxWidth = 100;
			this.col1.MinWidth = 40;
			this.col1.Name = "col1";
			this.col1.OptionsColumn.AllowEdit = false;
			this.col1.Visible = true;
			this.col1.VisibleIndex = 3;
			this.col1.Width = 40;
			// 
			// col2
			// 
			this.col2.AppearanceCell.Options.UseTextOptions = true;
			this.col2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.col2.Caption = "№ ут";
			this.col2.FieldName = "AdjustNum";
			this.col2.MaxWidth = 100;
			this.col2.MinWidth = 40;
			this.col2.Name = "col2";
			this.col2.OptionsColumn.AllowEdit = false;
			this.col2.Visible = true;
			this.col2.VisibleIndex = 4;
			this.col2.Width = 40;
			// 
			// col3
			// 
			this.col3.Caption = "Период";
			this.col3.FieldName = "PeriodName";
			this.col3.MaxWidth = 150;
			this.col3.MinWidth = 150;
			this.col3.Name = "col3";
			this.col3.OptionsColumn.AllowEdit = false;
			this.col3.Visible = true;
			this.col3.VisibleIndex = 5;
			this.col3.Width = 150;
			// 
			// col4
			// 
			this.col4.Caption = "ИНН";
			this.col4.FieldName = "Inn";
			this.col4.Name = "col4";
			this.col4.OptionsColumn.AllowEdit = false;
			this.col4.OptionsColumn.FixedWidth = true;
			this.col4.Visible = true;
			this.col4.VisibleIndex = 6;
			this.col4.Width = 90;
			// 
			// col5
			// 
			this.col5.Caption = "КПП";
			this.col5.FieldName = "Kpp";
			this.col5.Name = "col5";
			this.col5.OptionsColumn.AllowEdit = false;
			this.col5.OptionsColumn.FixedWidth = true;
			this.col5.Visible = true;
			this.col5.VisibleIndex = 7;
			this.col5.Width = 70;
			// 
			// col6
			// 
			this.col6.Caption = "Наименование/ФИО";
			this.col6.FieldName = "OrgName";
			this.col6.MinWidth = 150;
			this.col6.Name = "col6";
			this.col6.OptionsColumn.AllowEdit = false;
			this.col6.Visible = true;
			this.col6.VisibleIndex = 8;
			this.col6.Width = 150;
			// 
			// col7
			// 
			this.col7.Caption = "Комплект отчетности";
			this.col7.FieldName = "AccStream";
			this.col7.MinWidth = 150;
			this.col7.Name = "col7";
			this.col7.OptionsColumn.AllowEdit = false;
			this.col7.Visible = true;
			this.col7.VisibleIndex = 9;
			this.col7.Width = 150;
			// 
			// col8
			// 
			this.col8.Caption = "К.орг.";
			this.col8.FieldName = "Contora";
			this.col8.MinWidth = 50;
			this.col8.Name = "col8";
			this.col8.OptionsColumn.AllowEdit = false;
			this.col8.Visible = true;
			this.col8.VisibleIndex = 10;
			this.col8.Width = 50;
			// 
			// col9
			// 
			this.col9.Caption = "Головная организация";
			this.col9.FieldName = "MainOrg";
			this.col9.MinWidth = 150;
			this.col9.Name = "col9";
			this.col9.OptionsColumn.AllowEdit = false;
			this.col9.Visible = true;
			this.col9.VisibleIndex = 11;
			this.col9.Width = 150;
			// 
			// theMessage
			// 
			this.theMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theMessage.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theMessage.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.theMessage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.theMessage.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(192)))));
			this.theMessage.Location = new System.Drawing.Point(108, 9);
			this.theMessage.Name = "theMessage";
			this.theMessage.Size = new System.Drawing.Size(914, 115);
			this.theMessage.TabIndex = 5;
			this.theMessage.Text = "Выгрузка завершена.";
			this.theMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.theMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.theMessage_LinkClicked);
			// 
			// theImage
			// 
			this.theImage.Location = new System.Drawing.Point(24, 36);
			this.theImage.Name = "theImage";
			this.theImage.Size = new System.Drawing.Size(64, 64);
			this.theImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.theImage.TabIndex = 6;
			this.theImage.TabStop = false;
			// 
			// separatorControl1
			// 
			this.separatorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.separatorControl1.Location = new System.Drawing.Point(0, 127);
			this.separatorControl1.Name = "separatorControl1";
			this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
			this.separatorControl1.Size = new System.Drawing.Size(1034, 10);
			this.separatorControl1.TabIndex = 7;
			this.separatorControl1.TabStop = false;
			// 
			// theSummaryImages
			// 
			this.theSummaryImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("theSummaryImages.ImageStream")));
			this.theSummaryImages.TransparentColor = System.Drawing.Color.Transparent;
			this.theSummaryImages.Images.SetKeyName(0, "Success");
			this.theSummaryImages.Images.SetKeyName(1, "Fail");
			// 
			// theViewSelectedFiles
			// 
			this.theViewSelectedFiles.Location = new System.Drawing.Point(489, 16);
			this.theViewSelectedFiles.Name = "theViewSelectedFiles";
			this.theViewSelectedFiles.Size = new System.Drawing.Size(202, 31);
			this.theViewSelectedFiles.TabIndex = 6;
			this.theViewSelectedFiles.Text = "Файлы выделенного документа";
			this.theViewSelectedFiles.Click += new System.EventHandler(this.theViewSelectedFiles_Click);
			// 
			// ExportManyResultsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(1034, 612);
			this.Controls.Add(this.separatorControl1);
			this.Controls.Add(this.theImage);
			this.Controls.Add(this.theList);
			this.Controls.Add(this.theMessage);
			this.Controls.Add(this.theBottomPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(1050, 370);
			this.Name = cFormName;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Выгрузка документов";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraGrid.GridControl theList;
		private DevExpress.XtraGrid.Views.Grid.GridView theListView;
		private DevExpress.XtraGrid.Columns.GridColumn col0;
		private DevExpress.XtraGrid.Columns.GridColumn col1;
		private DevExpress.XtraGrid.Columns.GridColumn col2;
		private DevExpress.XtraGrid.Columns.GridColumn colRes;
		private DevExpress.XtraGrid.Columns.GridColumn col3;
		private DevExpress.XtraGrid.Columns.GridColumn col4;
		private DevExpress.XtraGrid.Columns.GridColumn col5;
		private DevExpress.XtraGrid.Columns.GridColumn col6;
		private DevExpress.XtraGrid.Columns.GridColumn col7;
		private DevExpress.XtraGrid.Columns.GridColumn col8;
		private DevExpress.XtraGrid.Columns.GridColumn col9;
		private DevExpress.XtraGrid.Columns.GridColumn filesCountCol;
		private DevExpress.XtraEditors.SimpleButton theOpenAllLog;
		private DevExpress.XtraEditors.SimpleButton theOpenSelectedItemLog;
		private System.Windows.Forms.LinkLabel theMessage;
		private System.Windows.Forms.PictureBox theImage;
		private DevExpress.XtraEditors.SimpleButton theOpenFolder;
		private DevExpress.XtraEditors.SeparatorControl separatorControl1;
		private System.Windows.Forms.ImageList theSummaryImages;
		private DevExpress.XtraEditors.SimpleButton theViewSelectedFiles;
	}
}
