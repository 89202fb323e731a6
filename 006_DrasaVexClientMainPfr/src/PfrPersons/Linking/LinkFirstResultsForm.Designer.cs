namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking
{
	partial class LinkFirstResultsForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkFirstResultsForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theLinkAll2 = new DevExpress.XtraEditors.SimpleButton();
			this.theLinkAllWarnings = new DevExpress.XtraEditors.SimpleButton();
			this.theLinkAllLightWarnings = new DevExpress.XtraEditors.SimpleButton();
			this.theLinkAllOK = new DevExpress.XtraEditors.SimpleButton();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.theList = new DevExpress.XtraGrid.GridControl();
			this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.theRowIcon = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theDecision = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theFileCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theFileSurname = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theFileName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theFilePatronymic = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theFileSnils = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theFileInn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theFilePassport = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theFileBirthDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theDictCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theDictSurname = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theDictName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theDictPatronymic = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theDictSnils = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theDictInn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theDictPassport = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theDictBirthDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theMessages = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theHeader = new DevExpress.XtraEditors.LabelControl();
			this.theCountsGroup = new DevExpress.XtraEditors.GroupControl();
			this.theDecNoLink = new DevExpress.XtraEditors.CheckEdit();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.theDecNew = new DevExpress.XtraEditors.CheckEdit();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.theDecLinkCount = new DevExpress.XtraEditors.CheckEdit();
			this.theHeavyWarningsCount = new DevExpress.XtraEditors.CheckEdit();
			this.theMidWarningsCount = new DevExpress.XtraEditors.CheckEdit();
			this.theLightWarningsCount = new DevExpress.XtraEditors.CheckEdit();
			this.theNoWarningsCount = new DevExpress.XtraEditors.CheckEdit();
			this.theOffDecision = new DevExpress.XtraEditors.CheckEdit();
			this.theOffWarning = new DevExpress.XtraEditors.CheckEdit();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.theAllCount = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCountsGroup)).BeginInit();
			this.theCountsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theDecNoLink.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theDecNew.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theDecLinkCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theHeavyWarningsCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theMidWarningsCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theLightWarningsCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theNoWarningsCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theOffDecision.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theOffWarning.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theLinkAll2);
			this.theBottomPanel.Controls.Add(this.theLinkAllWarnings);
			this.theBottomPanel.Controls.Add(this.theLinkAllLightWarnings);
			this.theBottomPanel.Controls.Add(this.theLinkAllOK);
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 723);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(1459, 65);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theLinkAll2
			// 
			this.theLinkAll2.Image = ((System.Drawing.Image)(resources.GetObject("theLinkAll2.Image")));
			this.theLinkAll2.Location = new System.Drawing.Point(808, 15);
			this.theLinkAll2.Name = "theLinkAll2";
			this.theLinkAll2.Size = new System.Drawing.Size(190, 32);
			this.theLinkAll2.TabIndex = 8;
			this.theLinkAll2.Text = "Связать всё связываемое";
			this.theLinkAll2.Click += new System.EventHandler(this.theLinkAll2_Click);
			// 
			// theLinkAllWarnings
			// 
			this.theLinkAllWarnings.Image = ((System.Drawing.Image)(resources.GetObject("theLinkAllWarnings.Image")));
			this.theLinkAllWarnings.Location = new System.Drawing.Point(517, 15);
			this.theLinkAllWarnings.Name = "theLinkAllWarnings";
			this.theLinkAllWarnings.Size = new System.Drawing.Size(274, 32);
			this.theLinkAllWarnings.TabIndex = 7;
			this.theLinkAllWarnings.Text = "Связать всё, не хуже \"средних замечаний\"";
			this.theLinkAllWarnings.Click += new System.EventHandler(this.theLinkAllWarnings_Click);
			// 
			// theLinkAllLightWarnings
			// 
			this.theLinkAllLightWarnings.Image = ((System.Drawing.Image)(resources.GetObject("theLinkAllLightWarnings.Image")));
			this.theLinkAllLightWarnings.Location = new System.Drawing.Point(237, 15);
			this.theLinkAllLightWarnings.Name = "theLinkAllLightWarnings";
			this.theLinkAllLightWarnings.Size = new System.Drawing.Size(265, 32);
			this.theLinkAllLightWarnings.TabIndex = 6;
			this.theLinkAllLightWarnings.Text = "Связать всё, не хуже \"лёгких замечаний\"";
			this.theLinkAllLightWarnings.Click += new System.EventHandler(this.theLinkAllLightWarnings_Click);
			// 
			// theLinkAllOK
			// 
			this.theLinkAllOK.Image = ((System.Drawing.Image)(resources.GetObject("theLinkAllOK.Image")));
			this.theLinkAllOK.Location = new System.Drawing.Point(21, 15);
			this.theLinkAllOK.Name = "theLinkAllOK";
			this.theLinkAllOK.Size = new System.Drawing.Size(200, 32);
			this.theLinkAllOK.TabIndex = 5;
			this.theLinkAllOK.Text = "Связать всё \"без замечаний\"";
			this.theLinkAllOK.Click += new System.EventHandler(this.theLinkAllOK_Click);
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(1332, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(115, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Закрыть";
			// 
			// theOK
			// 
			this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
			this.theOK.Location = new System.Drawing.Point(1202, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(115, 32);
			this.theOK.TabIndex = 0;
			this.theOK.Text = "Сохранить";
			this.theOK.Visible = false;
			this.theOK.Click += new System.EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(1459, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// theList
			// 
			this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theList.Location = new System.Drawing.Point(0, 35);
			this.theList.MainView = this.theListView;
			this.theList.Name = "theList";
			this.theList.Size = new System.Drawing.Size(1459, 594);
			this.theList.TabIndex = 3;
			this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
			// 
			// theListView
			// 
			this.theListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.theListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theListView.ColumnPanelRowHeight = 50;
			this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theRowIcon,
            this.theDecision,
            this.theFileCount,
            this.theFileSurname,
            this.theFileName,
            this.theFilePatronymic,
            this.theFileSnils,
            this.theFileInn,
            this.theFilePassport,
            this.theFileBirthDate,
            this.theDictCount,
            this.theDictSurname,
            this.theDictName,
            this.theDictPatronymic,
            this.theDictSnils,
            this.theDictInn,
            this.theDictPassport,
            this.theDictBirthDate,
            this.theMessages});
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
			this.theListView.OptionsDetail.EnableMasterViewMode = false;
			this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.theListView.OptionsView.ColumnAutoWidth = false;
			this.theListView.OptionsView.ShowGroupPanel = false;
			this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
			this.theListView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.theListView_CustomDrawCell);
			this.theListView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.theListView_CustomRowFilter);
			// 
			// theRowIcon
			// 
			this.theRowIcon.AppearanceCell.Options.UseTextOptions = true;
			this.theRowIcon.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theRowIcon.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.theRowIcon.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theRowIcon.Caption = "*";
			this.theRowIcon.Name = "theRowIcon";
			this.theRowIcon.Visible = true;
			this.theRowIcon.VisibleIndex = 0;
			this.theRowIcon.Width = 30;
			// 
			// theDecision
			// 
			this.theDecision.AppearanceHeader.Options.UseTextOptions = true;
			this.theDecision.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDecision.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDecision.Caption = "Решение";
			this.theDecision.FieldName = "VDecision";
			this.theDecision.Name = "theDecision";
			this.theDecision.Visible = true;
			this.theDecision.VisibleIndex = 1;
			this.theDecision.Width = 95;
			// 
			// theFileCount
			// 
			this.theFileCount.AppearanceCell.Options.UseTextOptions = true;
			this.theFileCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileCount.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFileCount.AppearanceHeader.Options.UseForeColor = true;
			this.theFileCount.AppearanceHeader.Options.UseTextOptions = true;
			this.theFileCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileCount.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFileCount.Caption = "Док: кол-во";
			this.theFileCount.FieldName = "VFileCount";
			this.theFileCount.Name = "theFileCount";
			this.theFileCount.Visible = true;
			this.theFileCount.VisibleIndex = 2;
			this.theFileCount.Width = 44;
			// 
			// theFileSurname
			// 
			this.theFileSurname.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFileSurname.AppearanceHeader.Options.UseForeColor = true;
			this.theFileSurname.AppearanceHeader.Options.UseTextOptions = true;
			this.theFileSurname.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileSurname.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFileSurname.Caption = "Документ: Фамилия";
			this.theFileSurname.FieldName = "VFileSurname";
			this.theFileSurname.Name = "theFileSurname";
			this.theFileSurname.Visible = true;
			this.theFileSurname.VisibleIndex = 3;
			this.theFileSurname.Width = 90;
			// 
			// theFileName
			// 
			this.theFileName.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFileName.AppearanceHeader.Options.UseForeColor = true;
			this.theFileName.AppearanceHeader.Options.UseTextOptions = true;
			this.theFileName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFileName.Caption = "Документ: Имя";
			this.theFileName.FieldName = "VFileName";
			this.theFileName.Name = "theFileName";
			this.theFileName.Visible = true;
			this.theFileName.VisibleIndex = 4;
			this.theFileName.Width = 80;
			// 
			// theFilePatronymic
			// 
			this.theFilePatronymic.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFilePatronymic.AppearanceHeader.Options.UseForeColor = true;
			this.theFilePatronymic.AppearanceHeader.Options.UseTextOptions = true;
			this.theFilePatronymic.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFilePatronymic.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFilePatronymic.Caption = "Документ: Отчество";
			this.theFilePatronymic.FieldName = "VFilePatronymic";
			this.theFilePatronymic.Name = "theFilePatronymic";
			this.theFilePatronymic.Visible = true;
			this.theFilePatronymic.VisibleIndex = 5;
			this.theFilePatronymic.Width = 90;
			// 
			// theFileSnils
			// 
			this.theFileSnils.AppearanceCell.Options.UseTextOptions = true;
			this.theFileSnils.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileSnils.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.theFileSnils.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFileSnils.AppearanceHeader.Options.UseFont = true;
			this.theFileSnils.AppearanceHeader.Options.UseForeColor = true;
			this.theFileSnils.AppearanceHeader.Options.UseTextOptions = true;
			this.theFileSnils.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileSnils.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFileSnils.Caption = "Документ: СНИЛС";
			this.theFileSnils.FieldName = "VFileSnils";
			this.theFileSnils.Name = "theFileSnils";
			this.theFileSnils.Visible = true;
			this.theFileSnils.VisibleIndex = 6;
			this.theFileSnils.Width = 88;
			// 
			// theFileInn
			// 
			this.theFileInn.AppearanceCell.Options.UseTextOptions = true;
			this.theFileInn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileInn.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.theFileInn.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFileInn.AppearanceHeader.Options.UseFont = true;
			this.theFileInn.AppearanceHeader.Options.UseForeColor = true;
			this.theFileInn.AppearanceHeader.Options.UseTextOptions = true;
			this.theFileInn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileInn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFileInn.Caption = "Документ: ИНН";
			this.theFileInn.FieldName = "VFileInn";
			this.theFileInn.Name = "theFileInn";
			this.theFileInn.Visible = true;
			this.theFileInn.VisibleIndex = 7;
			this.theFileInn.Width = 85;
			// 
			// theFilePassport
			// 
			this.theFilePassport.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFilePassport.AppearanceHeader.Options.UseForeColor = true;
			this.theFilePassport.AppearanceHeader.Options.UseTextOptions = true;
			this.theFilePassport.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFilePassport.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFilePassport.Caption = "Документ: Паспорт";
			this.theFilePassport.FieldName = "VFilePassport";
			this.theFilePassport.Name = "theFilePassport";
			this.theFilePassport.Visible = true;
			this.theFilePassport.VisibleIndex = 8;
			this.theFilePassport.Width = 90;
			// 
			// theFileBirthDate
			// 
			this.theFileBirthDate.AppearanceCell.Options.UseTextOptions = true;
			this.theFileBirthDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileBirthDate.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
			this.theFileBirthDate.AppearanceHeader.Options.UseForeColor = true;
			this.theFileBirthDate.AppearanceHeader.Options.UseTextOptions = true;
			this.theFileBirthDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theFileBirthDate.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theFileBirthDate.Caption = "Документ: Дата рождения";
			this.theFileBirthDate.FieldName = "VFileBirthDate";
			this.theFileBirthDate.Name = "theFileBirthDate";
			this.theFileBirthDate.Visible = true;
			this.theFileBirthDate.VisibleIndex = 9;
			// 
			// theDictCount
			// 
			this.theDictCount.AppearanceCell.Options.UseTextOptions = true;
			this.theDictCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictCount.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theDictCount.AppearanceHeader.Options.UseForeColor = true;
			this.theDictCount.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictCount.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictCount.Caption = "Спр-к: кол-во";
			this.theDictCount.FieldName = "VDictCount";
			this.theDictCount.Name = "theDictCount";
			this.theDictCount.Visible = true;
			this.theDictCount.VisibleIndex = 10;
			this.theDictCount.Width = 44;
			// 
			// theDictSurname
			// 
			this.theDictSurname.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theDictSurname.AppearanceHeader.Options.UseForeColor = true;
			this.theDictSurname.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictSurname.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictSurname.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictSurname.Caption = "Справочник: Фамилия";
			this.theDictSurname.FieldName = "VDictSurname";
			this.theDictSurname.Name = "theDictSurname";
			this.theDictSurname.Visible = true;
			this.theDictSurname.VisibleIndex = 11;
			this.theDictSurname.Width = 90;
			// 
			// theDictName
			// 
			this.theDictName.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theDictName.AppearanceHeader.Options.UseForeColor = true;
			this.theDictName.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictName.Caption = "Справочник: Имя";
			this.theDictName.FieldName = "VDictName";
			this.theDictName.Name = "theDictName";
			this.theDictName.Visible = true;
			this.theDictName.VisibleIndex = 12;
			this.theDictName.Width = 80;
			// 
			// theDictPatronymic
			// 
			this.theDictPatronymic.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theDictPatronymic.AppearanceHeader.Options.UseForeColor = true;
			this.theDictPatronymic.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictPatronymic.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictPatronymic.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictPatronymic.Caption = "Справочник: Отчество";
			this.theDictPatronymic.FieldName = "VDictPatronymic";
			this.theDictPatronymic.Name = "theDictPatronymic";
			this.theDictPatronymic.Visible = true;
			this.theDictPatronymic.VisibleIndex = 13;
			this.theDictPatronymic.Width = 90;
			// 
			// theDictSnils
			// 
			this.theDictSnils.AppearanceCell.Options.UseTextOptions = true;
			this.theDictSnils.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictSnils.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.theDictSnils.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theDictSnils.AppearanceHeader.Options.UseFont = true;
			this.theDictSnils.AppearanceHeader.Options.UseForeColor = true;
			this.theDictSnils.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictSnils.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictSnils.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictSnils.Caption = "Справочник: СНИЛС";
			this.theDictSnils.FieldName = "VDictSnils";
			this.theDictSnils.Name = "theDictSnils";
			this.theDictSnils.Visible = true;
			this.theDictSnils.VisibleIndex = 14;
			this.theDictSnils.Width = 88;
			// 
			// theDictInn
			// 
			this.theDictInn.AppearanceCell.Options.UseTextOptions = true;
			this.theDictInn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictInn.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.theDictInn.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theDictInn.AppearanceHeader.Options.UseFont = true;
			this.theDictInn.AppearanceHeader.Options.UseForeColor = true;
			this.theDictInn.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictInn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictInn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictInn.Caption = "Справочник: ИНН";
			this.theDictInn.FieldName = "VDictInn";
			this.theDictInn.Name = "theDictInn";
			this.theDictInn.Visible = true;
			this.theDictInn.VisibleIndex = 15;
			this.theDictInn.Width = 85;
			// 
			// theDictPassport
			// 
			this.theDictPassport.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theDictPassport.AppearanceHeader.Options.UseForeColor = true;
			this.theDictPassport.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictPassport.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictPassport.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictPassport.Caption = "Справочник: Паспорт";
			this.theDictPassport.FieldName = "VDictPassport";
			this.theDictPassport.Name = "theDictPassport";
			this.theDictPassport.Visible = true;
			this.theDictPassport.VisibleIndex = 16;
			this.theDictPassport.Width = 90;
			// 
			// theDictBirthDate
			// 
			this.theDictBirthDate.AppearanceCell.Options.UseTextOptions = true;
			this.theDictBirthDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictBirthDate.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theDictBirthDate.AppearanceHeader.Options.UseForeColor = true;
			this.theDictBirthDate.AppearanceHeader.Options.UseTextOptions = true;
			this.theDictBirthDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theDictBirthDate.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDictBirthDate.Caption = "Справочник: Дата рождения";
			this.theDictBirthDate.FieldName = "VDictBirthDate";
			this.theDictBirthDate.Name = "theDictBirthDate";
			this.theDictBirthDate.Visible = true;
			this.theDictBirthDate.VisibleIndex = 17;
			// 
			// theMessages
			// 
			this.theMessages.AppearanceHeader.Options.UseTextOptions = true;
			this.theMessages.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theMessages.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theMessages.Caption = "Комментарии, предупреждения";
			this.theMessages.FieldName = "VMessage";
			this.theMessages.Name = "theMessages";
			this.theMessages.Visible = true;
			this.theMessages.VisibleIndex = 18;
			this.theMessages.Width = 1000;
			// 
			// theHeader
			// 
			this.theHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theHeader.Appearance.Options.UseFont = true;
			this.theHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theHeader.Location = new System.Drawing.Point(12, 6);
			this.theHeader.Name = "theHeader";
			this.theHeader.Size = new System.Drawing.Size(1435, 23);
			this.theHeader.TabIndex = 4;
			this.theHeader.Text = "Примите решение по связываемым записям:";
			// 
			// theCountsGroup
			// 
			this.theCountsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCountsGroup.Controls.Add(this.theDecNoLink);
			this.theCountsGroup.Controls.Add(this.pictureBox7);
			this.theCountsGroup.Controls.Add(this.theDecNew);
			this.theCountsGroup.Controls.Add(this.pictureBox1);
			this.theCountsGroup.Controls.Add(this.theDecLinkCount);
			this.theCountsGroup.Controls.Add(this.theHeavyWarningsCount);
			this.theCountsGroup.Controls.Add(this.theMidWarningsCount);
			this.theCountsGroup.Controls.Add(this.theLightWarningsCount);
			this.theCountsGroup.Controls.Add(this.theNoWarningsCount);
			this.theCountsGroup.Controls.Add(this.theOffDecision);
			this.theCountsGroup.Controls.Add(this.theOffWarning);
			this.theCountsGroup.Controls.Add(this.pictureBox6);
			this.theCountsGroup.Controls.Add(this.labelControl2);
			this.theCountsGroup.Controls.Add(this.pictureBox5);
			this.theCountsGroup.Controls.Add(this.pictureBox4);
			this.theCountsGroup.Controls.Add(this.pictureBox3);
			this.theCountsGroup.Controls.Add(this.pictureBox2);
			this.theCountsGroup.Controls.Add(this.theAllCount);
			this.theCountsGroup.Controls.Add(this.labelControl1);
			this.theCountsGroup.Location = new System.Drawing.Point(0, 635);
			this.theCountsGroup.Name = "theCountsGroup";
			this.theCountsGroup.Size = new System.Drawing.Size(1459, 82);
			this.theCountsGroup.TabIndex = 5;
			this.theCountsGroup.Text = "Количество групп / сведений, фильтр:";
			// 
			// theDecNoLink
			// 
			this.theDecNoLink.Location = new System.Drawing.Point(849, 54);
			this.theDecNoLink.Name = "theDecNoLink";
			this.theDecNoLink.Properties.Caption = "Не связывать: 20000 / 20000";
			this.theDecNoLink.Size = new System.Drawing.Size(190, 19);
			this.theDecNoLink.TabIndex = 24;
			this.theDecNoLink.CheckedChanged += new System.EventHandler(this.theDecNoLink_CheckedChanged);
			// 
			// pictureBox7
			// 
			this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
			this.pictureBox7.Location = new System.Drawing.Point(819, 51);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(24, 24);
			this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox7.TabIndex = 23;
			this.pictureBox7.TabStop = false;
			// 
			// theDecNew
			// 
			this.theDecNew.Location = new System.Drawing.Point(577, 54);
			this.theDecNew.Name = "theDecNew";
			this.theDecNew.Properties.Caption = "Новая запись: 20000 / 20000";
			this.theDecNew.Size = new System.Drawing.Size(190, 19);
			this.theDecNew.TabIndex = 22;
			this.theDecNew.CheckedChanged += new System.EventHandler(this.theDecNew_CheckedChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(547, 51);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 21;
			this.pictureBox1.TabStop = false;
			// 
			// theDecLinkCount
			// 
			this.theDecLinkCount.Location = new System.Drawing.Point(351, 54);
			this.theDecLinkCount.Name = "theDecLinkCount";
			this.theDecLinkCount.Properties.Caption = "Связывать: 20000 / 20000";
			this.theDecLinkCount.Size = new System.Drawing.Size(190, 19);
			this.theDecLinkCount.TabIndex = 20;
			this.theDecLinkCount.CheckedChanged += new System.EventHandler(this.theDecLinkCount_CheckedChanged);
			// 
			// theHeavyWarningsCount
			// 
			this.theHeavyWarningsCount.Location = new System.Drawing.Point(1133, 25);
			this.theHeavyWarningsCount.Name = "theHeavyWarningsCount";
			this.theHeavyWarningsCount.Properties.Caption = "С серьёзными замечаниями: 20000 / 20000";
			this.theHeavyWarningsCount.Size = new System.Drawing.Size(253, 19);
			this.theHeavyWarningsCount.TabIndex = 19;
			this.theHeavyWarningsCount.CheckedChanged += new System.EventHandler(this.theHeavyWarningsCount_CheckedChanged);
			// 
			// theMidWarningsCount
			// 
			this.theMidWarningsCount.Location = new System.Drawing.Point(849, 25);
			this.theMidWarningsCount.Name = "theMidWarningsCount";
			this.theMidWarningsCount.Properties.Caption = "Со средними замечаниями: 20000 / 20000";
			this.theMidWarningsCount.Size = new System.Drawing.Size(248, 19);
			this.theMidWarningsCount.TabIndex = 18;
			this.theMidWarningsCount.CheckedChanged += new System.EventHandler(this.theMidWarningsCount_CheckedChanged);
			// 
			// theLightWarningsCount
			// 
			this.theLightWarningsCount.Location = new System.Drawing.Point(577, 25);
			this.theLightWarningsCount.Name = "theLightWarningsCount";
			this.theLightWarningsCount.Properties.Caption = "С лёгкими замечаниями: 20000 / 20000";
			this.theLightWarningsCount.Size = new System.Drawing.Size(236, 19);
			this.theLightWarningsCount.TabIndex = 17;
			this.theLightWarningsCount.CheckedChanged += new System.EventHandler(this.theLightWarningsCount_CheckedChanged);
			// 
			// theNoWarningsCount
			// 
			this.theNoWarningsCount.Location = new System.Drawing.Point(351, 25);
			this.theNoWarningsCount.Name = "theNoWarningsCount";
			this.theNoWarningsCount.Properties.Caption = "Без замечаний: 20000 / 20000";
			this.theNoWarningsCount.Size = new System.Drawing.Size(190, 19);
			this.theNoWarningsCount.TabIndex = 16;
			this.theNoWarningsCount.CheckedChanged += new System.EventHandler(this.theNoWarningsCount_CheckedChanged);
			// 
			// theOffDecision
			// 
			this.theOffDecision.Location = new System.Drawing.Point(253, 54);
			this.theOffDecision.Name = "theOffDecision";
			this.theOffDecision.Properties.Caption = "Все";
			this.theOffDecision.Size = new System.Drawing.Size(56, 19);
			this.theOffDecision.TabIndex = 15;
			this.theOffDecision.CheckedChanged += new System.EventHandler(this.theOffDecision_CheckedChanged);
			// 
			// theOffWarning
			// 
			this.theOffWarning.Location = new System.Drawing.Point(253, 25);
			this.theOffWarning.Name = "theOffWarning";
			this.theOffWarning.Properties.Caption = "Все";
			this.theOffWarning.Size = new System.Drawing.Size(56, 19);
			this.theOffWarning.TabIndex = 14;
			this.theOffWarning.CheckedChanged += new System.EventHandler(this.theOffWarning_CheckedChanged);
			// 
			// pictureBox6
			// 
			this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
			this.pictureBox6.Location = new System.Drawing.Point(321, 51);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(24, 24);
			this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox6.TabIndex = 12;
			this.pictureBox6.TabStop = false;
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl2.Location = new System.Drawing.Point(151, 51);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(92, 24);
			this.labelControl2.TabIndex = 11;
			this.labelControl2.Text = "Решение:";
			// 
			// pictureBox5
			// 
			this.pictureBox5.Image = global::DrasaVex.Client.Main.Pfr.Properties.Resources.ok_check_16;
			this.pictureBox5.Location = new System.Drawing.Point(321, 22);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(24, 24);
			this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox5.TabIndex = 9;
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = global::DrasaVex.Client.Main.Pfr.Properties.Resources.severe_warning_16;
			this.pictureBox4.Location = new System.Drawing.Point(1103, 22);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(24, 24);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox4.TabIndex = 7;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = global::DrasaVex.Client.Main.Pfr.Properties.Resources.warning_16;
			this.pictureBox3.Location = new System.Drawing.Point(819, 22);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(24, 24);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox3.TabIndex = 5;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::DrasaVex.Client.Main.Pfr.Properties.Resources.light_warning_16;
			this.pictureBox2.Location = new System.Drawing.Point(547, 22);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(24, 24);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox2.TabIndex = 3;
			this.pictureBox2.TabStop = false;
			// 
			// theAllCount
			// 
			this.theAllCount.Appearance.Options.UseTextOptions = true;
			this.theAllCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theAllCount.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theAllCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theAllCount.Location = new System.Drawing.Point(13, 24);
			this.theAllCount.Name = "theAllCount";
			this.theAllCount.Size = new System.Drawing.Size(132, 51);
			this.theAllCount.TabIndex = 2;
			this.theAllCount.Text = "Всего: 20000 / 20000";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.Location = new System.Drawing.Point(151, 22);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(92, 24);
			this.labelControl1.TabIndex = 1;
			this.labelControl1.Text = "По замечаниям:";
			// 
			// LinkFirstResultsForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(1459, 788);
			this.Controls.Add(this.theCountsGroup);
			this.Controls.Add(this.theHeader);
			this.Controls.Add(this.theList);
			this.Controls.Add(this.theBottomPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "LinkFirstResultsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Предварительные результаты связывания";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCountsGroup)).EndInit();
			this.theCountsGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theDecNoLink.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theDecNew.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theDecLinkCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theHeavyWarningsCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theMidWarningsCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theLightWarningsCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theNoWarningsCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theOffDecision.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theOffWarning.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraGrid.GridControl theList;
		private DevExpress.XtraGrid.Views.Grid.GridView theListView;
		private DevExpress.XtraGrid.Columns.GridColumn theDecision;
		private DevExpress.XtraGrid.Columns.GridColumn theFileCount;
		private DevExpress.XtraGrid.Columns.GridColumn theFileSurname;
		private DevExpress.XtraGrid.Columns.GridColumn theFileName;
		private DevExpress.XtraGrid.Columns.GridColumn theFilePatronymic;
		private DevExpress.XtraGrid.Columns.GridColumn theFileSnils;
		private DevExpress.XtraGrid.Columns.GridColumn theFileInn;
		private DevExpress.XtraGrid.Columns.GridColumn theFilePassport;
		private DevExpress.XtraGrid.Columns.GridColumn theFileBirthDate;
		private DevExpress.XtraGrid.Columns.GridColumn theDictCount;
		private DevExpress.XtraGrid.Columns.GridColumn theDictSurname;
		private DevExpress.XtraGrid.Columns.GridColumn theDictName;
		private DevExpress.XtraGrid.Columns.GridColumn theDictPatronymic;
		private DevExpress.XtraGrid.Columns.GridColumn theDictSnils;
		private DevExpress.XtraGrid.Columns.GridColumn theDictInn;
		private DevExpress.XtraGrid.Columns.GridColumn theDictPassport;
		private DevExpress.XtraGrid.Columns.GridColumn theDictBirthDate;
		private DevExpress.XtraGrid.Columns.GridColumn theMessages;
		private DevExpress.XtraEditors.LabelControl theHeader;
		private DevExpress.XtraGrid.Columns.GridColumn theRowIcon;
		private DevExpress.XtraEditors.SimpleButton theLinkAll2;
		private DevExpress.XtraEditors.SimpleButton theLinkAllWarnings;
		private DevExpress.XtraEditors.SimpleButton theLinkAllLightWarnings;
		private DevExpress.XtraEditors.SimpleButton theLinkAllOK;
		private DevExpress.XtraEditors.GroupControl theCountsGroup;
		private System.Windows.Forms.PictureBox pictureBox2;
		private DevExpress.XtraEditors.LabelControl theAllCount;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox6;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.CheckEdit theOffDecision;
		private DevExpress.XtraEditors.CheckEdit theOffWarning;
		private DevExpress.XtraEditors.CheckEdit theLightWarningsCount;
		private DevExpress.XtraEditors.CheckEdit theNoWarningsCount;
		private DevExpress.XtraEditors.CheckEdit theHeavyWarningsCount;
		private DevExpress.XtraEditors.CheckEdit theMidWarningsCount;
		private DevExpress.XtraEditors.CheckEdit theDecNoLink;
		private System.Windows.Forms.PictureBox pictureBox7;
		private DevExpress.XtraEditors.CheckEdit theDecNew;
		private System.Windows.Forms.PictureBox pictureBox1;
		private DevExpress.XtraEditors.CheckEdit theDecLinkCount;

	}
}
