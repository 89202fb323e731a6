using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Export.Forms
{
   partial class ImportFilesForm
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFilesForm));
         this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
         this.theCancel = new DevExpress.XtraEditors.SimpleButton();
         this.theOK = new DevExpress.XtraEditors.SimpleButton();
         this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
         this.theOptionsPanel = new DevExpress.XtraEditors.PanelControl();
         this.thePreferBigDocs = new DevExpress.XtraEditors.CheckEdit();
         this.theStatus = new DevExpress.XtraEditors.ComboBoxEdit();
         this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
         this.theAlreadyExistsAction = new DevExpress.XtraEditors.ComboBoxEdit();
         this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
         this.theListPanel = new DevExpress.XtraEditors.PanelControl();
         this.theSelectedInfo = new DevExpress.XtraEditors.LabelControl();
         this.theViewFile = new DevExpress.XtraEditors.SimpleButton();
         this.theDeleteFile = new DevExpress.XtraEditors.SimpleButton();
         this.theAddFolder = new DevExpress.XtraEditors.SimpleButton();
         this.theAddFiles = new DevExpress.XtraEditors.SimpleButton();
         this.theFiles = new DevExpress.XtraGrid.GridControl();
         this.theFilesView = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.theColFileName = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColFolder = new DevExpress.XtraGrid.Columns.GridColumn();
         this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
         ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
         this.theBottomPanel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theOptionsPanel)).BeginInit();
         this.theOptionsPanel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.thePreferBigDocs.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theStatus.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theAlreadyExistsAction.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theListPanel)).BeginInit();
         this.theListPanel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theFiles)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theFilesView)).BeginInit();
         this.SuspendLayout();
         // 
         // theBottomPanel
         // 
         this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.theBottomPanel.Controls.Add(this.theCancel);
         this.theBottomPanel.Controls.Add(this.theOK);
         this.theBottomPanel.Controls.Add(this.theBottomSeparator);
         this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.theBottomPanel.Location = new System.Drawing.Point(0, 546);
         this.theBottomPanel.Name = "theBottomPanel";
         this.theBottomPanel.Size = new System.Drawing.Size(854, 59);
         this.theBottomPanel.TabIndex = 2;
         // 
         // theCancel
         // 
         this.theCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
         this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
         this.theCancel.Location = new System.Drawing.Point(727, 15);
         this.theCancel.Name = "theCancel";
         this.theCancel.Size = new System.Drawing.Size(115, 32);
         this.theCancel.TabIndex = 1;
         this.theCancel.Text = "Отменить";
         // 
         // theOK
         // 
         this.theOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
         this.theOK.Image = global::DrasaVex.Client.Main.Export.Properties.Resources.apply_32x32;
         this.theOK.Location = new System.Drawing.Point(554, 15);
         this.theOK.Name = "theOK";
         this.theOK.Size = new System.Drawing.Size(158, 32);
         this.theOK.TabIndex = 0;
         this.theOK.Text = "Загрузить";
         this.theOK.Click += new System.EventHandler(this.theOK_Click);
         // 
         // theBottomSeparator
         // 
         this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
         this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
         this.theBottomSeparator.Name = "theBottomSeparator";
         this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
         this.theBottomSeparator.Size = new System.Drawing.Size(854, 10);
         this.theBottomSeparator.TabIndex = 3;
         this.theBottomSeparator.TabStop = false;
         // 
         // theOptionsPanel
         // 
         this.theOptionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.theOptionsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.theOptionsPanel.Controls.Add(this.thePreferBigDocs);
         this.theOptionsPanel.Controls.Add(this.theStatus);
         this.theOptionsPanel.Controls.Add(this.labelControl3);
         this.theOptionsPanel.Controls.Add(this.theAlreadyExistsAction);
         this.theOptionsPanel.Controls.Add(this.labelControl2);
         this.theOptionsPanel.Location = new System.Drawing.Point(0, 411);
         this.theOptionsPanel.Margin = new System.Windows.Forms.Padding(0);
         this.theOptionsPanel.Name = "theOptionsPanel";
         this.theOptionsPanel.Size = new System.Drawing.Size(854, 132);
         this.theOptionsPanel.TabIndex = 3;
         // 
         // thePreferBigDocs
         // 
         this.thePreferBigDocs.Location = new System.Drawing.Point(336, 95);
         this.thePreferBigDocs.Name = "thePreferBigDocs";
         this.thePreferBigDocs.Properties.Caption = "Для НДС по возможности использовать вариант \"доп. лицензия\"";
         this.thePreferBigDocs.Size = new System.Drawing.Size(401, 19);
         this.thePreferBigDocs.TabIndex = 5;
         this.thePreferBigDocs.Visible = false;
         // 
         // theStatus
         // 
         this.theStatus.Location = new System.Drawing.Point(336, 59);
         this.theStatus.Name = "theStatus";
         this.theStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.theStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
         this.theStatus.Size = new System.Drawing.Size(337, 20);
         this.theStatus.TabIndex = 4;
         // 
         // labelControl3
         // 
         this.labelControl3.Appearance.Options.UseTextOptions = true;
         this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
         this.labelControl3.Location = new System.Drawing.Point(12, 62);
         this.labelControl3.Name = "labelControl3";
         this.labelControl3.Size = new System.Drawing.Size(306, 13);
         this.labelControl3.TabIndex = 3;
         this.labelControl3.Text = "Присвоить загруженному документу статус:";
         // 
         // theAlreadyExistsAction
         // 
         this.theAlreadyExistsAction.Location = new System.Drawing.Point(336, 23);
         this.theAlreadyExistsAction.Name = "theAlreadyExistsAction";
         this.theAlreadyExistsAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.theAlreadyExistsAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
         this.theAlreadyExistsAction.Size = new System.Drawing.Size(337, 20);
         this.theAlreadyExistsAction.TabIndex = 2;
         // 
         // labelControl2
         // 
         this.labelControl2.Appearance.Options.UseTextOptions = true;
         this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
         this.labelControl2.Location = new System.Drawing.Point(12, 17);
         this.labelControl2.Name = "labelControl2";
         this.labelControl2.Size = new System.Drawing.Size(306, 26);
         this.labelControl2.TabIndex = 1;
         this.labelControl2.Text = "Если загружаемый из файла документ уже присутствует в базе данных и находится в с" +
    "остоянии \"В работе\":";
         // 
         // theListPanel
         // 
         this.theListPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.theListPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.theListPanel.Controls.Add(this.theSelectedInfo);
         this.theListPanel.Controls.Add(this.theViewFile);
         this.theListPanel.Controls.Add(this.theDeleteFile);
         this.theListPanel.Controls.Add(this.theAddFolder);
         this.theListPanel.Controls.Add(this.theAddFiles);
         this.theListPanel.Controls.Add(this.theFiles);
         this.theListPanel.Controls.Add(this.labelControl1);
         this.theListPanel.Location = new System.Drawing.Point(0, 0);
         this.theListPanel.Margin = new System.Windows.Forms.Padding(0);
         this.theListPanel.Name = "theListPanel";
         this.theListPanel.Size = new System.Drawing.Size(854, 411);
         this.theListPanel.TabIndex = 4;
         // 
         // theSelectedInfo
         // 
         this.theSelectedInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.theSelectedInfo.Location = new System.Drawing.Point(687, 385);
         this.theSelectedInfo.Name = "theSelectedInfo";
         this.theSelectedInfo.Size = new System.Drawing.Size(92, 13);
         this.theSelectedInfo.TabIndex = 6;
         this.theSelectedInfo.Text = "Выбрано файлов: ";
         // 
         // theViewFile
         // 
         this.theViewFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.theViewFile.Location = new System.Drawing.Point(687, 182);
         this.theViewFile.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
         this.theViewFile.Name = "theViewFile";
         this.theViewFile.Size = new System.Drawing.Size(154, 35);
         this.theViewFile.TabIndex = 5;
         this.theViewFile.Text = "Просмотр";
         this.theViewFile.Click += new System.EventHandler(this.theViewFile_Click);
         // 
         // theDeleteFile
         // 
         this.theDeleteFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.theDeleteFile.Location = new System.Drawing.Point(687, 131);
         this.theDeleteFile.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
         this.theDeleteFile.Name = "theDeleteFile";
         this.theDeleteFile.Size = new System.Drawing.Size(154, 35);
         this.theDeleteFile.TabIndex = 4;
         this.theDeleteFile.Text = "Удалить";
         this.theDeleteFile.Click += new System.EventHandler(this.theDeleteFile_Click);
         // 
         // theAddFolder
         // 
         this.theAddFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.theAddFolder.Location = new System.Drawing.Point(687, 80);
         this.theAddFolder.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
         this.theAddFolder.Name = "theAddFolder";
         this.theAddFolder.Size = new System.Drawing.Size(154, 35);
         this.theAddFolder.TabIndex = 3;
         this.theAddFolder.Text = "Добавить из папки ...";
         this.theAddFolder.Click += new System.EventHandler(this.theAddFolder_Click);
         // 
         // theAddFiles
         // 
         this.theAddFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.theAddFiles.Location = new System.Drawing.Point(687, 29);
         this.theAddFiles.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
         this.theAddFiles.Name = "theAddFiles";
         this.theAddFiles.Size = new System.Drawing.Size(154, 35);
         this.theAddFiles.TabIndex = 2;
         this.theAddFiles.Text = "Добавить ...";
         this.theAddFiles.Click += new System.EventHandler(this.theAddFiles_Click);
         // 
         // theFiles
         // 
         this.theFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.theFiles.Location = new System.Drawing.Point(12, 26);
         this.theFiles.MainView = this.theFilesView;
         this.theFiles.Name = "theFiles";
         this.theFiles.Size = new System.Drawing.Size(661, 372);
         this.theFiles.TabIndex = 1;
         this.theFiles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theFilesView});
         // 
         // theFilesView
         // 
         this.theFilesView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
         this.theFilesView.Appearance.HorzLine.Options.UseBackColor = true;
         this.theFilesView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
         this.theFilesView.Appearance.VertLine.Options.UseBackColor = true;
         this.theFilesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColFileName,
            this.theColFolder});
         this.theFilesView.GridControl = this.theFiles;
         this.theFilesView.Name = "theFilesView";
         this.theFilesView.OptionsBehavior.Editable = false;
         this.theFilesView.OptionsBehavior.ReadOnly = true;
         this.theFilesView.OptionsCustomization.AllowFilter = false;
         this.theFilesView.OptionsCustomization.AllowGroup = false;
         this.theFilesView.OptionsCustomization.AllowQuickHideColumns = false;
         this.theFilesView.OptionsCustomization.AllowSort = false;
         this.theFilesView.OptionsMenu.EnableColumnMenu = false;
         this.theFilesView.OptionsMenu.EnableFooterMenu = false;
         this.theFilesView.OptionsMenu.EnableGroupPanelMenu = false;
         this.theFilesView.OptionsMenu.ShowAutoFilterRowItem = false;
         this.theFilesView.OptionsSelection.EnableAppearanceFocusedCell = false;
         this.theFilesView.OptionsSelection.EnableAppearanceHideSelection = false;
         this.theFilesView.OptionsSelection.MultiSelect = true;
         this.theFilesView.OptionsView.ShowGroupPanel = false;
         this.theFilesView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.theFilesView_SelectionChanged);
         // 
         // theColFileName
         // 
         this.theColFileName.Caption = "Имя файла";
         this.theColFileName.FieldName = "LocalFileName";
         this.theColFileName.Name = "theColFileName";
         this.theColFileName.Visible = true;
         this.theColFileName.VisibleIndex = 0;
         this.theColFileName.Width = 459;
         // 
         // theColFolder
         // 
         this.theColFolder.Caption = "Папка";
         this.theColFolder.FieldName = "Folder";
         this.theColFolder.Name = "theColFolder";
         this.theColFolder.Visible = true;
         this.theColFolder.VisibleIndex = 1;
         this.theColFolder.Width = 261;
         // 
         // labelControl1
         // 
         this.labelControl1.Location = new System.Drawing.Point(12, 7);
         this.labelControl1.Name = "labelControl1";
         this.labelControl1.Size = new System.Drawing.Size(214, 13);
         this.labelControl1.TabIndex = 0;
         this.labelControl1.Text = "Будут загружены следующие xml-файлы:";
         // 
         // ImportFilesForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.theCancel;
         this.ClientSize = new System.Drawing.Size(854, 605);
         this.Controls.Add(this.theListPanel);
         this.Controls.Add(this.theOptionsPanel);
         this.Controls.Add(this.theBottomPanel);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MinimizeBox = false;
         this.MinimumSize = new System.Drawing.Size(700, 500);
         this.Name = "ImportFilesForm";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Загрузка данных из xml-файлов формата ФНС, СФР и Росалкогольтабакконтроль";
         ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
         this.theBottomPanel.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theOptionsPanel)).EndInit();
         this.theOptionsPanel.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.thePreferBigDocs.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theStatus.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theAlreadyExistsAction.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theListPanel)).EndInit();
         this.theListPanel.ResumeLayout(false);
         this.theListPanel.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theFiles)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theFilesView)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion

      private PanelControl theBottomPanel;
      private SeparatorControl theBottomSeparator;
      private SimpleButton theCancel;
      private SimpleButton theOK;
      private PanelControl theOptionsPanel;
      private PanelControl theListPanel;
      private LabelControl labelControl1;
      private DevExpress.XtraGrid.GridControl theFiles;
      private DevExpress.XtraGrid.Views.Grid.GridView theFilesView;
      private DevExpress.XtraGrid.Columns.GridColumn theColFileName;
      private DevExpress.XtraGrid.Columns.GridColumn theColFolder;
      private SimpleButton theViewFile;
      private SimpleButton theDeleteFile;
      private SimpleButton theAddFolder;
      private SimpleButton theAddFiles;
      private LabelControl theSelectedInfo;
      private LabelControl labelControl2;
      private ComboBoxEdit theAlreadyExistsAction;
      private CheckEdit thePreferBigDocs;
      private ComboBoxEdit theStatus;
      private LabelControl labelControl3;
   }
}
