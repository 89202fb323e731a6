namespace DrasaVex.Client.PrintDoc.Visual
{
  partial class OptionsForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      this.cmdOK = new DevExpress.XtraEditors.SimpleButton();
      this.cmdDefault = new DevExpress.XtraEditors.SimpleButton();
      this.cmdCancel = new DevExpress.XtraEditors.SimpleButton();
      this.tabPane1 = new DevExpress.XtraBars.Navigation.TabPane();
      this.tabNavigationPage1 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
      this.thePrintInWorkingFrame = new DevExpress.XtraEditors.GroupControl();
      this.thePrintInWorking = new DevExpress.XtraEditors.RadioGroup();
      this.theTdpPrintingFrame = new DevExpress.XtraEditors.GroupControl();
      this.theTdpPrinting = new DevExpress.XtraEditors.RadioGroup();
      this.theOpenWebPage = new DevExpress.XtraEditors.SimpleButton();
      this.theURL = new DevExpress.XtraEditors.TextEdit();
      this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
      this.tabNavigationPage2 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.theClearSwapFolderOption = new DevExpress.XtraEditors.RadioGroup();
      this.cmdSelectFolder = new DevExpress.XtraEditors.SimpleButton();
      this.theMaxCountPageInSwapFile = new DevExpress.XtraEditors.TextEdit();
      this.thePathSwapFolderRoot = new DevExpress.XtraEditors.TextEdit();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.tabNavigationPage3 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
      this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
      this.theAllowSwappingOption = new DevExpress.XtraEditors.RadioGroup();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
      ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).BeginInit();
      this.tabPane1.SuspendLayout();
      this.tabNavigationPage1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.thePrintInWorkingFrame)).BeginInit();
      this.thePrintInWorkingFrame.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.thePrintInWorking.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTdpPrintingFrame)).BeginInit();
      this.theTdpPrintingFrame.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theTdpPrinting.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theURL.Properties)).BeginInit();
      this.tabNavigationPage2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theClearSwapFolderOption.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMaxCountPageInSwapFile.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.thePathSwapFolderRoot.Properties)).BeginInit();
      this.tabNavigationPage3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
      this.groupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theAllowSwappingOption.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // cmdOK
      // 
      this.cmdOK.Image = ((System.Drawing.Image)(resources.GetObject("cmdOK.Image")));
      this.cmdOK.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      this.cmdOK.ImageToTextIndent = 5;
      this.cmdOK.Location = new System.Drawing.Point(134, 285);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new System.Drawing.Size(90, 25);
      this.cmdOK.TabIndex = 0;
      this.cmdOK.Text = "ОК";
      this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
      // 
      // cmdDefault
      // 
      this.cmdDefault.Location = new System.Drawing.Point(235, 285);
      this.cmdDefault.Name = "cmdDefault";
      this.cmdDefault.Size = new System.Drawing.Size(90, 25);
      this.cmdDefault.TabIndex = 1;
      this.cmdDefault.Text = "По умолчанию";
      this.cmdDefault.Click += new System.EventHandler(this.cmdDefault_Click);
      // 
      // cmdCancel
      // 
      this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
      this.cmdCancel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      this.cmdCancel.ImageToTextIndent = 5;
      this.cmdCancel.Location = new System.Drawing.Point(336, 285);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(90, 25);
      this.cmdCancel.TabIndex = 2;
      this.cmdCancel.Text = "Отменить";
      this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
      // 
      // tabPane1
      // 
      this.tabPane1.Controls.Add(this.tabNavigationPage1);
      this.tabPane1.Controls.Add(this.tabNavigationPage2);
      this.tabPane1.Controls.Add(this.tabNavigationPage3);
      this.tabPane1.Location = new System.Drawing.Point(5, 5);
      this.tabPane1.Name = "tabPane1";
      this.tabPane1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tabNavigationPage1,
            this.tabNavigationPage2,
            this.tabNavigationPage3});
      this.tabPane1.RegularSize = new System.Drawing.Size(549, 272);
      this.tabPane1.SelectedPage = this.tabNavigationPage1;
      this.tabPane1.Size = new System.Drawing.Size(549, 272);
      this.tabPane1.TabIndex = 3;
      this.tabPane1.Text = "tabPane1";
      // 
      // tabNavigationPage1
      // 
      this.tabNavigationPage1.Caption = "Основные настройки";
      this.tabNavigationPage1.Controls.Add(this.thePrintInWorkingFrame);
      this.tabNavigationPage1.Controls.Add(this.theTdpPrintingFrame);
      this.tabNavigationPage1.Name = "tabNavigationPage1";
      this.tabNavigationPage1.Size = new System.Drawing.Size(531, 227);
      // 
      // thePrintInWorkingFrame
      // 
      this.thePrintInWorkingFrame.Controls.Add(this.thePrintInWorking);
      this.thePrintInWorkingFrame.Location = new System.Drawing.Point(3, 120);
      this.thePrintInWorkingFrame.Name = "thePrintInWorkingFrame";
      this.thePrintInWorkingFrame.Size = new System.Drawing.Size(525, 103);
      this.thePrintInWorkingFrame.TabIndex = 1;
      this.thePrintInWorkingFrame.Text = " При печати документов в состоянии \"В работе\" ";
      this.thePrintInWorkingFrame.Visible = false;
      // 
      // thePrintInWorking
      // 
      this.thePrintInWorking.Location = new System.Drawing.Point(6, 24);
      this.thePrintInWorking.Name = "thePrintInWorking";
      this.thePrintInWorking.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Разрешать печать без дополнительных вопросов"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Выдавать предупреждение о том, что не все необходимые данные могут быть напечатаны"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Предлагать ввести недостающие сведения")});
      this.thePrintInWorking.Size = new System.Drawing.Size(514, 70);
      this.thePrintInWorking.TabIndex = 0;
      // 
      // theTdpPrintingFrame
      // 
      this.theTdpPrintingFrame.Controls.Add(this.theTdpPrinting);
      this.theTdpPrintingFrame.Controls.Add(this.theOpenWebPage);
      this.theTdpPrintingFrame.Controls.Add(this.theURL);
      this.theTdpPrintingFrame.Controls.Add(this.labelControl6);
      this.theTdpPrintingFrame.Controls.Add(this.labelControl5);
      this.theTdpPrintingFrame.Location = new System.Drawing.Point(3, 4);
      this.theTdpPrintingFrame.Name = "theTdpPrintingFrame";
      this.theTdpPrintingFrame.Size = new System.Drawing.Size(525, 103);
      this.theTdpPrintingFrame.TabIndex = 0;
      this.theTdpPrintingFrame.Text = " Печать машиноориентированных вариантов бланков со штрихкодом PDF417 (для сканиро" +
    "вания) ";
      // 
      // theTdpPrinting
      // 
      this.theTdpPrinting.Location = new System.Drawing.Point(6, 24);
      this.theTdpPrinting.Name = "theTdpPrinting";
      this.theTdpPrinting.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Не использовать этот вариант печатных бланков"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Всегда использовать этот вариант, если имеются соответствующие печатные бланки"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Задавать вопрос при печати")});
      this.theTdpPrinting.Size = new System.Drawing.Size(224, 70);
      this.theTdpPrinting.TabIndex = 0;
      // 
      // theOpenWebPage
      // 
      this.theOpenWebPage.Image = ((System.Drawing.Image)(resources.GetObject("theOpenWebPage.Image")));
      this.theOpenWebPage.Location = new System.Drawing.Point(465, 56);
      this.theOpenWebPage.Name = "theOpenWebPage";
      this.theOpenWebPage.Size = new System.Drawing.Size(38, 38);
      this.theOpenWebPage.TabIndex = 4;
      this.theOpenWebPage.ToolTip = "Перети на сайт для установки...";
      this.theOpenWebPage.Click += new System.EventHandler(this.theOpenWebPage_Click);
      // 
      // theURL
      // 
      this.theURL.EditValue = "https://www.downloads.example/print";
      this.theURL.Location = new System.Drawing.Point(90, 72);
      this.theURL.Name = "theURL";
      this.theURL.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
      this.theURL.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
      this.theURL.Properties.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.theURL.Properties.Appearance.Options.UseBackColor = true;
      this.theURL.Properties.Appearance.Options.UseFont = true;
      this.theURL.Properties.Appearance.Options.UseForeColor = true;
      this.theURL.Properties.Appearance.Options.UseTextOptions = true;
      this.theURL.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.theURL.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theURL.Size = new System.Drawing.Size(344, 18);
      this.theURL.TabIndex = 3;
      this.theURL.TabStop = false;
      this.theURL.ToolTip = "Двойным кликом можно перейти по ссылке...";
      this.theURL.DoubleClick += new System.EventHandler(this.textEdit1_DoubleClick);
      // 
      // labelControl6
      // 
      this.labelControl6.Appearance.Options.UseTextOptions = true;
      this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl6.Location = new System.Drawing.Point(5, 52);
      this.labelControl6.Name = "labelControl6";
      this.labelControl6.Size = new System.Drawing.Size(514, 13);
      this.labelControl6.TabIndex = 2;
      this.labelControl6.Text = "Данный модуль и шаблоны к нему можно установить с:";
      // 
      // labelControl5
      // 
      this.labelControl5.Appearance.Options.UseTextOptions = true;
      this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl5.Location = new System.Drawing.Point(6, 32);
      this.labelControl5.Name = "labelControl5";
      this.labelControl5.Size = new System.Drawing.Size(514, 13);
      this.labelControl5.TabIndex = 1;
      this.labelControl5.Text = "Модуль печати PDF417 не установлен.";
      // 
      // tabNavigationPage2
      // 
      this.tabNavigationPage2.Caption = "Настройка папки";
      this.tabNavigationPage2.Controls.Add(this.groupControl1);
      this.tabNavigationPage2.Controls.Add(this.cmdSelectFolder);
      this.tabNavigationPage2.Controls.Add(this.theMaxCountPageInSwapFile);
      this.tabNavigationPage2.Controls.Add(this.thePathSwapFolderRoot);
      this.tabNavigationPage2.Controls.Add(this.labelControl4);
      this.tabNavigationPage2.Controls.Add(this.labelControl3);
      this.tabNavigationPage2.Controls.Add(this.labelControl1);
      this.tabNavigationPage2.Name = "tabNavigationPage2";
      this.tabNavigationPage2.Size = new System.Drawing.Size(531, 227);
      // 
      // groupControl1
      // 
      this.groupControl1.Controls.Add(this.theClearSwapFolderOption);
      this.groupControl1.Location = new System.Drawing.Point(34, 87);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(430, 103);
      this.groupControl1.TabIndex = 6;
      this.groupControl1.Text = "Когда очищать данную папку от временных файлов";
      // 
      // theClearSwapFolderOption
      // 
      this.theClearSwapFolderOption.Location = new System.Drawing.Point(6, 24);
      this.theClearSwapFolderOption.Name = "theClearSwapFolderOption";
      this.theClearSwapFolderOption.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Не очищать"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Перед каждым формированием печатных форм документов"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "После завершения работы с временными файлами")});
      this.theClearSwapFolderOption.Size = new System.Drawing.Size(417, 70);
      this.theClearSwapFolderOption.TabIndex = 0;
      // 
      // cmdSelectFolder
      // 
      this.cmdSelectFolder.Image = ((System.Drawing.Image)(resources.GetObject("cmdSelectFolder.Image")));
      this.cmdSelectFolder.Location = new System.Drawing.Point(473, 48);
      this.cmdSelectFolder.Name = "cmdSelectFolder";
      this.cmdSelectFolder.Size = new System.Drawing.Size(38, 38);
      toolTipItem1.Text = "Выбор...";
      superToolTip1.Items.Add(toolTipItem1);
      this.cmdSelectFolder.SuperTip = superToolTip1;
      this.cmdSelectFolder.TabIndex = 5;
      this.cmdSelectFolder.Click += new System.EventHandler(this.cmdSelectFolder_Click);
      // 
      // theMaxCountPageInSwapFile
      // 
      this.theMaxCountPageInSwapFile.Location = new System.Drawing.Point(422, 198);
      this.theMaxCountPageInSwapFile.Name = "theMaxCountPageInSwapFile";
      this.theMaxCountPageInSwapFile.Size = new System.Drawing.Size(45, 20);
      this.theMaxCountPageInSwapFile.TabIndex = 4;
      // 
      // thePathSwapFolderRoot
      // 
      this.thePathSwapFolderRoot.Location = new System.Drawing.Point(34, 58);
      this.thePathSwapFolderRoot.Name = "thePathSwapFolderRoot";
      this.thePathSwapFolderRoot.Size = new System.Drawing.Size(433, 20);
      this.thePathSwapFolderRoot.TabIndex = 3;
      // 
      // labelControl4
      // 
      this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.UseControlBounds;
      this.labelControl4.Location = new System.Drawing.Point(34, 195);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(372, 26);
      this.labelControl4.TabIndex = 2;
      this.labelControl4.Text = "Максимальное количество страниц в одном временном файле (1-3000). Комфортные знач" +
    "ения порядка 100-200 страниц.";
      // 
      // labelControl3
      // 
      this.labelControl3.Location = new System.Drawing.Point(34, 39);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(299, 13);
      this.labelControl3.TabIndex = 1;
      this.labelControl3.Text = "Папка для временных файлов печатных форм документов";
      // 
      // labelControl1
      // 
      this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.UseControlBounds;
      this.labelControl1.Location = new System.Drawing.Point(34, 3);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(489, 26);
      this.labelControl1.TabIndex = 0;
      this.labelControl1.Text = "При формировании печатных форм групп документов или некоторых больших документов" +
    ", может потребоваться создавать временные файлы на диске.";
      // 
      // tabNavigationPage3
      // 
      this.tabNavigationPage3.Caption = "Разрешения создания файлов";
      this.tabNavigationPage3.Controls.Add(this.groupControl2);
      this.tabNavigationPage3.Controls.Add(this.labelControl2);
      this.tabNavigationPage3.Name = "tabNavigationPage3";
      this.tabNavigationPage3.Size = new System.Drawing.Size(531, 227);
      // 
      // groupControl2
      // 
      this.groupControl2.Controls.Add(this.theAllowSwappingOption);
      this.groupControl2.Location = new System.Drawing.Point(4, 36);
      this.groupControl2.Name = "groupControl2";
      this.groupControl2.Size = new System.Drawing.Size(524, 103);
      this.groupControl2.TabIndex = 2;
      this.groupControl2.Text = "Разрешить создание временных файлов?";
      // 
      // theAllowSwappingOption
      // 
      this.theAllowSwappingOption.Location = new System.Drawing.Point(12, 24);
      this.theAllowSwappingOption.Name = "theAllowSwappingOption";
      this.theAllowSwappingOption.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Не разрешать (не будет столь больших документов)."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Разрешать только для тех документов, которые могут оказаться очень большими."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Разрешать для всех документов.")});
      this.theAllowSwappingOption.Size = new System.Drawing.Size(496, 70);
      this.theAllowSwappingOption.TabIndex = 0;
      // 
      // labelControl2
      // 
      this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.UseControlBounds;
      this.labelControl2.Location = new System.Drawing.Point(16, 3);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(512, 26);
      this.labelControl2.TabIndex = 1;
      this.labelControl2.Text = "При формировании печатных форм некоторых очень больших документов может не хватат" +
    "ь оперативной памяти. В таких случаях программа может создавать временные файлы" +
    " на диске.";
      // 
      // OptionsForm
      // 
      this.AcceptButton = this.cmdOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(560, 319);
      this.Controls.Add(this.tabPane1);
      this.Controls.Add(this.cmdCancel);
      this.Controls.Add(this.cmdDefault);
      this.Controls.Add(this.cmdOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "OptionsForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Настройка печати";
      ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
      this.tabPane1.ResumeLayout(false);
      this.tabNavigationPage1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.thePrintInWorkingFrame)).EndInit();
      this.thePrintInWorkingFrame.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.thePrintInWorking.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTdpPrintingFrame)).EndInit();
      this.theTdpPrintingFrame.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theTdpPrinting.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theURL.Properties)).EndInit();
      this.tabNavigationPage2.ResumeLayout(false);
      this.tabNavigationPage2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theClearSwapFolderOption.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMaxCountPageInSwapFile.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.thePathSwapFolderRoot.Properties)).EndInit();
      this.tabNavigationPage3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
      this.groupControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theAllowSwappingOption.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.SimpleButton cmdOK;
    private DevExpress.XtraEditors.SimpleButton cmdDefault;
    private DevExpress.XtraEditors.SimpleButton cmdCancel;
    private DevExpress.XtraBars.Navigation.TabPane tabPane1;
    private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage1;
    private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage2;
    private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage3;
    private DevExpress.XtraEditors.GroupControl theTdpPrintingFrame;
    private DevExpress.XtraEditors.GroupControl thePrintInWorkingFrame;
    private DevExpress.XtraEditors.RadioGroup thePrintInWorking;
    private DevExpress.XtraEditors.RadioGroup theTdpPrinting;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.TextEdit thePathSwapFolderRoot;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private DevExpress.XtraEditors.RadioGroup theClearSwapFolderOption;
    private DevExpress.XtraEditors.SimpleButton cmdSelectFolder;
    private DevExpress.XtraEditors.TextEdit theMaxCountPageInSwapFile;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    private DevExpress.XtraEditors.GroupControl groupControl2;
    private DevExpress.XtraEditors.RadioGroup theAllowSwappingOption;
    private DevExpress.XtraEditors.TextEdit theURL;
    private DevExpress.XtraEditors.LabelControl labelControl6;
    private DevExpress.XtraEditors.LabelControl labelControl5;
    private DevExpress.XtraEditors.SimpleButton theOpenWebPage;
  }
}
