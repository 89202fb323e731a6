namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport {
   partial class NdflMassImportFilesLinkingForm {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose( bool disposing ) {
         if( disposing && ( components != null ) ) {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code

      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( NdflMassImportFilesLinkingForm ) );
         this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
         this.theCancel = new DevExpress.XtraEditors.SimpleButton();
         this.theOK = new DevExpress.XtraEditors.SimpleButton();
         this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
         this.theList = new DevExpress.XtraGrid.GridControl();
         this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.theColFiles = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColCanImport = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColConclusion = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColFileInn = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColFileKpp = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColFileOrg = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColFileImns = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColFilePeriod = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColFileOktmo = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColASCount = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColASInn = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColASKpp = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColASImns = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColASOktmo = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColASName = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColOrg = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColParentOrg = new DevExpress.XtraGrid.Columns.GridColumn();
         this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
         this.theChangeAccStream = new DevExpress.XtraEditors.SimpleButton();
         this.theDontImport = new DevExpress.XtraEditors.SimpleButton();
         this.theMoveImportedFiles = new DevExpress.XtraEditors.CheckEdit();
         this.theBrowseMoveImportedFolder = new DevExpress.XtraEditors.SimpleButton();
         this.theMoveImportedFolder = new DevExpress.XtraEditors.TextEdit();
         ( (System.ComponentModel.ISupportInitialize)( this.theBottomPanel ) ).BeginInit();
         this.theBottomPanel.SuspendLayout();
         ( (System.ComponentModel.ISupportInitialize)( this.theBottomSeparator ) ).BeginInit();
         ( (System.ComponentModel.ISupportInitialize)( this.theList ) ).BeginInit();
         ( (System.ComponentModel.ISupportInitialize)( this.theListView ) ).BeginInit();
         ( (System.ComponentModel.ISupportInitialize)( this.theMoveImportedFiles.Properties ) ).BeginInit();
         ( (System.ComponentModel.ISupportInitialize)( this.theMoveImportedFolder.Properties ) ).BeginInit();
         this.SuspendLayout();
         // 
         // theBottomPanel
         // 
         this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.theBottomPanel.Controls.Add( this.theCancel );
         this.theBottomPanel.Controls.Add( this.theOK );
         this.theBottomPanel.Controls.Add( this.theBottomSeparator );
         this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.theBottomPanel.Location = new System.Drawing.Point( 0, 652 );
         this.theBottomPanel.Name = "theBottomPanel";
         this.theBottomPanel.Size = new System.Drawing.Size( 1233, 59 );
         this.theBottomPanel.TabIndex = 2;
         // 
         // theCancel
         // 
         this.theCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
         this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.theCancel.Image = ( (System.Drawing.Image)( resources.GetObject( "theCancel.Image" ) ) );
         this.theCancel.Location = new System.Drawing.Point( 1106, 15 );
         this.theCancel.Name = "theCancel";
         this.theCancel.Size = new System.Drawing.Size( 115, 32 );
         this.theCancel.TabIndex = 1;
         this.theCancel.Text = "Отменить";
         // 
         // theOK
         // 
         this.theOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
         this.theOK.Image = ( (System.Drawing.Image)( resources.GetObject( "theOK.Image" ) ) );
         this.theOK.Location = new System.Drawing.Point( 914, 15 );
         this.theOK.Name = "theOK";
         this.theOK.Size = new System.Drawing.Size( 177, 32 );
         this.theOK.TabIndex = 0;
         this.theOK.Text = "Выполнить загрузку";
         this.theOK.Click += new System.EventHandler( this.theOK_Click );
         // 
         // theBottomSeparator
         // 
         this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
         this.theBottomSeparator.Location = new System.Drawing.Point( 0, 0 );
         this.theBottomSeparator.Name = "theBottomSeparator";
         this.theBottomSeparator.Padding = new System.Windows.Forms.Padding( 0 );
         this.theBottomSeparator.Size = new System.Drawing.Size( 1233, 10 );
         this.theBottomSeparator.TabIndex = 3;
         this.theBottomSeparator.TabStop = false;
         // 
         // theList
         // 
         this.theList.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
            | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
         this.theList.Location = new System.Drawing.Point( 12, 31 );
         this.theList.MainView = this.theListView;
         this.theList.Name = "theList";
         this.theList.Size = new System.Drawing.Size( 1209, 564 );
         this.theList.TabIndex = 3;
         this.theList.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView} );
         // 
         // theListView
         // 
         this.theListView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
         this.theListView.Appearance.HorzLine.Options.UseBackColor = true;
         this.theListView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
         this.theListView.Appearance.VertLine.Options.UseBackColor = true;
         this.theListView.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColFiles,
            this.theColCanImport,
            this.theColConclusion,
            this.theColFileInn,
            this.theColFileKpp,
            this.theColFileOrg,
            this.theColFileImns,
            this.theColFilePeriod,
            this.theColFileOktmo,
            this.theColASCount,
            this.theColASInn,
            this.theColASKpp,
            this.theColASImns,
            this.theColASOktmo,
            this.theColASName,
            this.theColOrg,
            this.theColParentOrg} );
         this.theListView.GridControl = this.theList;
         this.theListView.Name = "theListView";
         this.theListView.OptionsBehavior.Editable = false;
         this.theListView.OptionsBehavior.ReadOnly = true;
         this.theListView.OptionsCustomization.AllowFilter = false;
         this.theListView.OptionsCustomization.AllowGroup = false;
         this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
         this.theListView.OptionsCustomization.AllowSort = false;
         this.theListView.OptionsMenu.EnableColumnMenu = false;
         this.theListView.OptionsMenu.EnableFooterMenu = false;
         this.theListView.OptionsMenu.EnableGroupPanelMenu = false;
         this.theListView.OptionsMenu.ShowAutoFilterRowItem = false;
         this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
         this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
         this.theListView.OptionsView.ColumnAutoWidth = false;
         this.theListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
         this.theListView.OptionsView.ShowGroupPanel = false;
         this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler( this.theListView_RowClick );
         this.theListView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler( this.theListView_CustomDrawCell );
         this.theListView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler( this.theListView_SelectionChanged );
         this.theListView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler( this.theListView_FocusedRowChanged );
         // 
         // theColFiles
         // 
         this.theColFiles.AppearanceHeader.Options.UseTextOptions = true;
         this.theColFiles.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColFiles.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColFiles.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColFiles.Caption = "Файл(ы)";
         this.theColFiles.FieldName = "FilesStr";
         this.theColFiles.Name = "theColFiles";
         this.theColFiles.Visible = true;
         this.theColFiles.VisibleIndex = 0;
         this.theColFiles.Width = 123;
         // 
         // theColCanImport
         // 
         this.theColCanImport.AppearanceCell.Options.UseTextOptions = true;
         this.theColCanImport.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColCanImport.AppearanceHeader.Options.UseTextOptions = true;
         this.theColCanImport.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColCanImport.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColCanImport.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColCanImport.Caption = "Будет загружен?";
         this.theColCanImport.FieldName = "CanImportStr";
         this.theColCanImport.Name = "theColCanImport";
         this.theColCanImport.Visible = true;
         this.theColCanImport.VisibleIndex = 1;
         // 
         // theColConclusion
         // 
         this.theColConclusion.AppearanceHeader.Options.UseTextOptions = true;
         this.theColConclusion.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColConclusion.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColConclusion.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColConclusion.Caption = "Текст ошибки / Комментарий";
         this.theColConclusion.FieldName = "Conclusion";
         this.theColConclusion.Name = "theColConclusion";
         this.theColConclusion.Visible = true;
         this.theColConclusion.VisibleIndex = 2;
         this.theColConclusion.Width = 213;
         // 
         // theColFileInn
         // 
         this.theColFileInn.AppearanceHeader.Options.UseTextOptions = true;
         this.theColFileInn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColFileInn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColFileInn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColFileInn.Caption = "ИНН из файла";
         this.theColFileInn.FieldName = "FileInn";
         this.theColFileInn.Name = "theColFileInn";
         this.theColFileInn.Visible = true;
         this.theColFileInn.VisibleIndex = 3;
         this.theColFileInn.Width = 97;
         // 
         // theColFileKpp
         // 
         this.theColFileKpp.AppearanceHeader.Options.UseTextOptions = true;
         this.theColFileKpp.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColFileKpp.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColFileKpp.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColFileKpp.Caption = "КПП из файла";
         this.theColFileKpp.FieldName = "FileKpp";
         this.theColFileKpp.Name = "theColFileKpp";
         this.theColFileKpp.Visible = true;
         this.theColFileKpp.VisibleIndex = 4;
         this.theColFileKpp.Width = 82;
         // 
         // theColFileOrg
         // 
         this.theColFileOrg.AppearanceHeader.Options.UseTextOptions = true;
         this.theColFileOrg.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColFileOrg.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColFileOrg.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColFileOrg.Caption = "Наименование/ФИО из файла";
         this.theColFileOrg.FieldName = "FileOrg";
         this.theColFileOrg.Name = "theColFileOrg";
         this.theColFileOrg.Visible = true;
         this.theColFileOrg.VisibleIndex = 5;
         this.theColFileOrg.Width = 133;
         // 
         // theColFileImns
         // 
         this.theColFileImns.AppearanceHeader.Options.UseTextOptions = true;
         this.theColFileImns.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColFileImns.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColFileImns.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColFileImns.Caption = "ИФНС из файла";
         this.theColFileImns.FieldName = "FileImns";
         this.theColFileImns.Name = "theColFileImns";
         this.theColFileImns.Visible = true;
         this.theColFileImns.VisibleIndex = 6;
         this.theColFileImns.Width = 66;
         // 
         // theColFilePeriod
         // 
         this.theColFilePeriod.AppearanceHeader.Options.UseTextOptions = true;
         this.theColFilePeriod.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColFilePeriod.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColFilePeriod.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColFilePeriod.Caption = "Период из файла";
         this.theColFilePeriod.FieldName = "FilePeriod";
         this.theColFilePeriod.Name = "theColFilePeriod";
         this.theColFilePeriod.Visible = true;
         this.theColFilePeriod.VisibleIndex = 7;
         this.theColFilePeriod.Width = 81;
         // 
         // theColFileOktmo
         // 
         this.theColFileOktmo.AppearanceHeader.Options.UseTextOptions = true;
         this.theColFileOktmo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColFileOktmo.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColFileOktmo.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColFileOktmo.Caption = "ОКТМО/ОКАТО из файла";
         this.theColFileOktmo.FieldName = "FileOktmo";
         this.theColFileOktmo.Name = "theColFileOktmo";
         this.theColFileOktmo.Visible = true;
         this.theColFileOktmo.VisibleIndex = 8;
         this.theColFileOktmo.Width = 100;
         // 
         // theColASCount
         // 
         this.theColASCount.AppearanceCell.Options.UseTextOptions = true;
         this.theColASCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColASCount.AppearanceHeader.Options.UseTextOptions = true;
         this.theColASCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColASCount.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColASCount.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColASCount.Caption = "Подходящих комплектов отчетности";
         this.theColASCount.FieldName = "ASCount";
         this.theColASCount.Name = "theColASCount";
         this.theColASCount.Visible = true;
         this.theColASCount.VisibleIndex = 9;
         this.theColASCount.Width = 81;
         // 
         // theColASInn
         // 
         this.theColASInn.AppearanceHeader.Options.UseTextOptions = true;
         this.theColASInn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColASInn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColASInn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColASInn.Caption = "Комплект отчетности: ИНН";
         this.theColASInn.FieldName = "ASInn";
         this.theColASInn.Name = "theColASInn";
         this.theColASInn.Visible = true;
         this.theColASInn.VisibleIndex = 10;
         this.theColASInn.Width = 91;
         // 
         // theColASKpp
         // 
         this.theColASKpp.AppearanceHeader.Options.UseTextOptions = true;
         this.theColASKpp.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColASKpp.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColASKpp.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColASKpp.Caption = "КПП";
         this.theColASKpp.FieldName = "ASKpp";
         this.theColASKpp.Name = "theColASKpp";
         this.theColASKpp.Visible = true;
         this.theColASKpp.VisibleIndex = 11;
         // 
         // theColASImns
         // 
         this.theColASImns.AppearanceHeader.Options.UseTextOptions = true;
         this.theColASImns.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColASImns.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColASImns.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColASImns.Caption = "ИФНС";
         this.theColASImns.FieldName = "ASImns";
         this.theColASImns.Name = "theColASImns";
         this.theColASImns.Visible = true;
         this.theColASImns.VisibleIndex = 12;
         // 
         // theColASOktmo
         // 
         this.theColASOktmo.AppearanceHeader.Options.UseTextOptions = true;
         this.theColASOktmo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColASOktmo.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColASOktmo.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColASOktmo.Caption = "ОКТМО или ОКАТО";
         this.theColASOktmo.FieldName = "ASOktmo";
         this.theColASOktmo.Name = "theColASOktmo";
         this.theColASOktmo.Visible = true;
         this.theColASOktmo.VisibleIndex = 13;
         this.theColASOktmo.Width = 100;
         // 
         // theColASName
         // 
         this.theColASName.AppearanceHeader.Options.UseTextOptions = true;
         this.theColASName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColASName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColASName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColASName.Caption = "Наименование комплекта отчетности";
         this.theColASName.FieldName = "ASName";
         this.theColASName.Name = "theColASName";
         this.theColASName.Visible = true;
         this.theColASName.VisibleIndex = 14;
         this.theColASName.Width = 125;
         // 
         // theColOrg
         // 
         this.theColOrg.AppearanceHeader.Options.UseTextOptions = true;
         this.theColOrg.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColOrg.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColOrg.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColOrg.Caption = "Наименование налогоплательщика/ ФИО";
         this.theColOrg.FieldName = "OrgName";
         this.theColOrg.Name = "theColOrg";
         this.theColOrg.Visible = true;
         this.theColOrg.VisibleIndex = 15;
         this.theColOrg.Width = 139;
         // 
         // theColParentOrg
         // 
         this.theColParentOrg.AppearanceHeader.Options.UseTextOptions = true;
         this.theColParentOrg.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColParentOrg.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColParentOrg.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theColParentOrg.Caption = "Головная организация";
         this.theColParentOrg.FieldName = "ParentOrg";
         this.theColParentOrg.Name = "theColParentOrg";
         this.theColParentOrg.Visible = true;
         this.theColParentOrg.VisibleIndex = 16;
         this.theColParentOrg.Width = 215;
         // 
         // labelControl1
         // 
         this.labelControl1.Location = new System.Drawing.Point( 12, 12 );
         this.labelControl1.Name = "labelControl1";
         this.labelControl1.Size = new System.Drawing.Size( 362, 13 );
         this.labelControl1.TabIndex = 4;
         this.labelControl1.Text = "Проверьте и подтвердите, куда будут загружены выбранные файлы:";
         // 
         // theChangeAccStream
         // 
         this.theChangeAccStream.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
         this.theChangeAccStream.Location = new System.Drawing.Point( 12, 608 );
         this.theChangeAccStream.Name = "theChangeAccStream";
         this.theChangeAccStream.Size = new System.Drawing.Size( 275, 32 );
         this.theChangeAccStream.TabIndex = 5;
         this.theChangeAccStream.Text = "Выбрать или изменить комплект отчетности";
         this.theChangeAccStream.Click += new System.EventHandler( this.theChangeAccStream_Click );
         // 
         // theDontImport
         // 
         this.theDontImport.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
         this.theDontImport.Location = new System.Drawing.Point( 306, 608 );
         this.theDontImport.Name = "theDontImport";
         this.theDontImport.Size = new System.Drawing.Size( 193, 32 );
         this.theDontImport.TabIndex = 6;
         this.theDontImport.Text = "Пометить как \"Не загружать\"";
         this.theDontImport.Click += new System.EventHandler( this.theDontImport_Click );
         // 
         // theMoveImportedFiles
         // 
         this.theMoveImportedFiles.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
         this.theMoveImportedFiles.Location = new System.Drawing.Point( 537, 616 );
         this.theMoveImportedFiles.Name = "theMoveImportedFiles";
         this.theMoveImportedFiles.Properties.Caption = "Переместить загруженные файлы в папку:";
         this.theMoveImportedFiles.Size = new System.Drawing.Size( 251, 19 );
         this.theMoveImportedFiles.TabIndex = 7;
         this.theMoveImportedFiles.CheckedChanged += new System.EventHandler( this.theMoveImportedFiles_CheckedChanged );
         // 
         // theBrowseMoveImportedFolder
         // 
         this.theBrowseMoveImportedFolder.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
         this.theBrowseMoveImportedFolder.Image = ( (System.Drawing.Image)( resources.GetObject( "theBrowseMoveImportedFolder.Image" ) ) );
         this.theBrowseMoveImportedFolder.Location = new System.Drawing.Point( 1125, 613 );
         this.theBrowseMoveImportedFolder.Name = "theBrowseMoveImportedFolder";
         this.theBrowseMoveImportedFolder.Size = new System.Drawing.Size( 96, 26 );
         this.theBrowseMoveImportedFolder.TabIndex = 9;
         this.theBrowseMoveImportedFolder.Text = "Выбор ...";
         this.theBrowseMoveImportedFolder.Click += new System.EventHandler( this.theBrowseMoveImportedFolder_Click );
         // 
         // theMoveImportedFolder
         // 
         this.theMoveImportedFolder.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
         this.theMoveImportedFolder.Location = new System.Drawing.Point( 790, 616 );
         this.theMoveImportedFolder.Name = "theMoveImportedFolder";
         this.theMoveImportedFolder.Size = new System.Drawing.Size( 329, 20 );
         this.theMoveImportedFolder.TabIndex = 8;
         // 
         // NdflMassImportFilesLinkingForm
         // 
         this.AcceptButton = this.theOK;
         this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.theCancel;
         this.ClientSize = new System.Drawing.Size( 1233, 711 );
         this.Controls.Add( this.theBrowseMoveImportedFolder );
         this.Controls.Add( this.theMoveImportedFolder );
         this.Controls.Add( this.theMoveImportedFiles );
         this.Controls.Add( this.theDontImport );
         this.Controls.Add( this.theChangeAccStream );
         this.Controls.Add( this.labelControl1 );
         this.Controls.Add( this.theList );
         this.Controls.Add( this.theBottomPanel );
         this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
         this.MinimizeBox = false;
         this.MinimumSize = new System.Drawing.Size( 1100, 340 );
         this.Name = cFormName;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Предварительный анализ загружаемых файлов";
         ( (System.ComponentModel.ISupportInitialize)( this.theBottomPanel ) ).EndInit();
         this.theBottomPanel.ResumeLayout( false );
         ( (System.ComponentModel.ISupportInitialize)( this.theBottomSeparator ) ).EndInit();
         ( (System.ComponentModel.ISupportInitialize)( this.theList ) ).EndInit();
         ( (System.ComponentModel.ISupportInitialize)( this.theListView ) ).EndInit();
         ( (System.ComponentModel.ISupportInitialize)( this.theMoveImportedFiles.Properties ) ).EndInit();
         ( (System.ComponentModel.ISupportInitialize)( this.theMoveImportedFolder.Properties ) ).EndInit();
         this.ResumeLayout( false );
         this.PerformLayout();
      }

      #endregion

      private DevExpress.XtraEditors.PanelControl theBottomPanel;
      private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
      private DevExpress.XtraEditors.SimpleButton theCancel;
      private DevExpress.XtraEditors.SimpleButton theOK;
      private DevExpress.XtraGrid.GridControl theList;
      private DevExpress.XtraGrid.Views.Grid.GridView theListView;
      private DevExpress.XtraEditors.LabelControl labelControl1;
      private DevExpress.XtraGrid.Columns.GridColumn theColFiles;
      private DevExpress.XtraGrid.Columns.GridColumn theColConclusion;
      private DevExpress.XtraGrid.Columns.GridColumn theColFileInn;
      private DevExpress.XtraGrid.Columns.GridColumn theColFileKpp;
      private DevExpress.XtraGrid.Columns.GridColumn theColFileOrg;
      private DevExpress.XtraGrid.Columns.GridColumn theColFileImns;
      private DevExpress.XtraGrid.Columns.GridColumn theColFilePeriod;
      private DevExpress.XtraGrid.Columns.GridColumn theColASCount;
      private DevExpress.XtraGrid.Columns.GridColumn theColASInn;
      private DevExpress.XtraGrid.Columns.GridColumn theColASKpp;
      private DevExpress.XtraGrid.Columns.GridColumn theColASImns;
      private DevExpress.XtraGrid.Columns.GridColumn theColASName;
      private DevExpress.XtraGrid.Columns.GridColumn theColOrg;
      private DevExpress.XtraGrid.Columns.GridColumn theColParentOrg;
      private DevExpress.XtraGrid.Columns.GridColumn theColCanImport;
      private DevExpress.XtraEditors.SimpleButton theChangeAccStream;
      private DevExpress.XtraEditors.SimpleButton theDontImport;
      private DevExpress.XtraGrid.Columns.GridColumn theColFileOktmo;
      private DevExpress.XtraGrid.Columns.GridColumn theColASOktmo;
      private DevExpress.XtraEditors.CheckEdit theMoveImportedFiles;
      private DevExpress.XtraEditors.SimpleButton theBrowseMoveImportedFolder;
      private DevExpress.XtraEditors.TextEdit theMoveImportedFolder;
   }
}
