namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
  {
  partial class AddIncomesAmbiguityForm
    {
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.PanelControl theBottomPanel;
    private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
    private DevExpress.XtraEditors.SimpleButton theCancel;
    private DevExpress.XtraEditors.SimpleButton theOK;
    private DevExpress.XtraEditors.LabelControl theTitle;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private DevExpress.XtraEditors.CheckEdit theIncForceAppend;
    private DevExpress.XtraEditors.CheckEdit theIncReplaceSum;
    private DevExpress.XtraEditors.CheckEdit theIncAddSum;
    private DevExpress.XtraEditors.CheckEdit theIncCancel;
    private DevExpress.XtraEditors.CheckEdit theIncDontChangeIncomesList;
    private DevExpress.XtraEditors.GroupControl groupControl2;
    private DevExpress.XtraEditors.CheckEdit theDedCancel;
    private DevExpress.XtraEditors.CheckEdit theDedSkipAllList;
    private DevExpress.XtraEditors.CheckEdit theDedDontChangeSum;
    private DevExpress.XtraEditors.CheckEdit theDedReplaceSum;
    private DevExpress.XtraEditors.CheckEdit theDedAddSum;
    private DevExpress.XtraEditors.CheckEdit theDedForceAppend;
    private DevExpress.XtraEditors.CheckEdit theDedReplaceAllList;
    private DevExpress.XtraEditors.CheckEdit theIncDontChangeSum;

    protected override void Dispose(bool disposing)
      {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
      }

    #region Windows Form Designer generated code

    private void InitializeComponent()
      {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddIncomesAmbiguityForm));
      this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
      this.theCancel = new DevExpress.XtraEditors.SimpleButton();
      this.theOK = new DevExpress.XtraEditors.SimpleButton();
      this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
      this.theTitle = new DevExpress.XtraEditors.LabelControl();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.theIncDontChangeSum = new DevExpress.XtraEditors.CheckEdit();
      this.theIncCancel = new DevExpress.XtraEditors.CheckEdit();
      this.theIncDontChangeIncomesList = new DevExpress.XtraEditors.CheckEdit();
      this.theIncReplaceSum = new DevExpress.XtraEditors.CheckEdit();
      this.theIncAddSum = new DevExpress.XtraEditors.CheckEdit();
      this.theIncForceAppend = new DevExpress.XtraEditors.CheckEdit();
      this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
      this.theDedCancel = new DevExpress.XtraEditors.CheckEdit();
      this.theDedSkipAllList = new DevExpress.XtraEditors.CheckEdit();
      this.theDedDontChangeSum = new DevExpress.XtraEditors.CheckEdit();
      this.theDedReplaceSum = new DevExpress.XtraEditors.CheckEdit();
      this.theDedAddSum = new DevExpress.XtraEditors.CheckEdit();
      this.theDedForceAppend = new DevExpress.XtraEditors.CheckEdit();
      this.theDedReplaceAllList = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
      this.theBottomPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theIncDontChangeSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncCancel.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncDontChangeIncomesList.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncReplaceSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncAddSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncForceAppend.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
      this.groupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theDedCancel.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedSkipAllList.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedDontChangeSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedReplaceSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedAddSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedForceAppend.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedReplaceAllList.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // theBottomPanel
      // 
      this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theBottomPanel.Controls.Add(this.theCancel);
      this.theBottomPanel.Controls.Add(this.theOK);
      this.theBottomPanel.Controls.Add(this.theBottomSeparator);
      this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.theBottomPanel.Location = new System.Drawing.Point(0, 637);
      this.theBottomPanel.Name = "theBottomPanel";
      this.theBottomPanel.Size = new System.Drawing.Size(744, 59);
      this.theBottomPanel.TabIndex = 2;
      // 
      // theCancel
      // 
      this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
      this.theCancel.Location = new System.Drawing.Point(617, 15);
      this.theCancel.Name = "theCancel";
      this.theCancel.Size = new System.Drawing.Size(115, 32);
      this.theCancel.TabIndex = 13;
      this.theCancel.Text = "Отмена";
      // 
      // theOK
      // 
      this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
      this.theOK.Location = new System.Drawing.Point(487, 15);
      this.theOK.Name = "theOK";
      this.theOK.Size = new System.Drawing.Size(115, 32);
      this.theOK.TabIndex = 12;
      this.theOK.Text = "OK";
      this.theOK.Click += new System.EventHandler(this.theOK_Click);
      // 
      // theBottomSeparator
      // 
      this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
      this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
      this.theBottomSeparator.Name = "theBottomSeparator";
      this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
      this.theBottomSeparator.Size = new System.Drawing.Size(744, 10);
      this.theBottomSeparator.TabIndex = 3;
      this.theBottomSeparator.TabStop = false;
      // 
      // theTitle
      // 
      this.theTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.theTitle.Appearance.Options.UseFont = true;
      this.theTitle.Appearance.Options.UseTextOptions = true;
      this.theTitle.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theTitle.Location = new System.Drawing.Point(12, 12);
      this.theTitle.Name = "theTitle";
      this.theTitle.Size = new System.Drawing.Size(720, 40);
      this.theTitle.TabIndex = 3;
      this.theTitle.Text = "В списке доходов уже имеются записи, содержащие в том же месяце тот же код дохода. Что делать с такими записями?";
      // 
      // groupControl1
      // 
      this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupControl1.Controls.Add(this.theIncDontChangeSum);
      this.groupControl1.Controls.Add(this.theIncCancel);
      this.groupControl1.Controls.Add(this.theIncDontChangeIncomesList);
      this.groupControl1.Controls.Add(this.theIncReplaceSum);
      this.groupControl1.Controls.Add(this.theIncAddSum);
      this.groupControl1.Controls.Add(this.theIncForceAppend);
      this.groupControl1.Location = new System.Drawing.Point(12, 58);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(720, 257);
      this.groupControl1.TabIndex = 0;
      this.groupControl1.Text = "Если код дохода уже имеется в списке этого же месяца...";
      // 
      // theIncDontChangeSum
      // 
      this.theIncDontChangeSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theIncDontChangeSum.Location = new System.Drawing.Point(15, 145);
      this.theIncDontChangeSum.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theIncDontChangeSum.Name = "theIncDontChangeSum";
      this.theIncDontChangeSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncDontChangeSum.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theIncDontChangeSum.Properties.Caption = "Не менять сумму дохода";
      this.theIncDontChangeSum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theIncDontChangeSum.Properties.RadioGroupIndex = 1;
      this.theIncDontChangeSum.Size = new System.Drawing.Size(691, 19);
      this.theIncDontChangeSum.TabIndex = 3;
      this.theIncDontChangeSum.TabStop = false;
      this.theIncDontChangeSum.CheckedChanged += new System.EventHandler(this.IncomesCheckedChanged);
      // 
      // theIncCancel
      // 
      this.theIncCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theIncCancel.Location = new System.Drawing.Point(15, 215);
      this.theIncCancel.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theIncCancel.Name = "theIncCancel";
      this.theIncCancel.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncCancel.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theIncCancel.Properties.Caption = "Остановить добавление";
      this.theIncCancel.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theIncCancel.Properties.RadioGroupIndex = 1;
      this.theIncCancel.Size = new System.Drawing.Size(691, 19);
      this.theIncCancel.TabIndex = 5;
      this.theIncCancel.TabStop = false;
      this.theIncCancel.CheckedChanged += new System.EventHandler(this.IncomesCheckedChanged);
      // 
      // theIncDontChangeIncomesList
      // 
      this.theIncDontChangeIncomesList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theIncDontChangeIncomesList.Location = new System.Drawing.Point(15, 180);
      this.theIncDontChangeIncomesList.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theIncDontChangeIncomesList.Name = "theIncDontChangeIncomesList";
      this.theIncDontChangeIncomesList.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncDontChangeIncomesList.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theIncDontChangeIncomesList.Properties.Caption = "Ничего не делать в месяцах с совпадением кода дохода";
      this.theIncDontChangeIncomesList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theIncDontChangeIncomesList.Properties.RadioGroupIndex = 1;
      this.theIncDontChangeIncomesList.Size = new System.Drawing.Size(691, 19);
      this.theIncDontChangeIncomesList.TabIndex = 4;
      this.theIncDontChangeIncomesList.TabStop = false;
      this.theIncDontChangeIncomesList.CheckedChanged += new System.EventHandler(this.IncomesCheckedChanged);
      // 
      // theIncReplaceSum
      // 
      this.theIncReplaceSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theIncReplaceSum.Location = new System.Drawing.Point(15, 110);
      this.theIncReplaceSum.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theIncReplaceSum.Name = "theIncReplaceSum";
      this.theIncReplaceSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncReplaceSum.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theIncReplaceSum.Properties.Caption = "Заменить сумму дохода указанной";
      this.theIncReplaceSum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theIncReplaceSum.Properties.RadioGroupIndex = 1;
      this.theIncReplaceSum.Size = new System.Drawing.Size(691, 19);
      this.theIncReplaceSum.TabIndex = 2;
      this.theIncReplaceSum.TabStop = false;
      this.theIncReplaceSum.CheckedChanged += new System.EventHandler(this.IncomesCheckedChanged);
      // 
      // theIncAddSum
      // 
      this.theIncAddSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theIncAddSum.Location = new System.Drawing.Point(15, 75);
      this.theIncAddSum.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theIncAddSum.Name = "theIncAddSum";
      this.theIncAddSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncAddSum.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theIncAddSum.Properties.Caption = "Сложить сумму дохода с имеющейся";
      this.theIncAddSum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theIncAddSum.Properties.RadioGroupIndex = 1;
      this.theIncAddSum.Size = new System.Drawing.Size(691, 19);
      this.theIncAddSum.TabIndex = 1;
      this.theIncAddSum.TabStop = false;
      this.theIncAddSum.CheckedChanged += new System.EventHandler(this.IncomesCheckedChanged);
      // 
      // theIncForceAppend
      // 
      this.theIncForceAppend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theIncForceAppend.Location = new System.Drawing.Point(15, 40);
      this.theIncForceAppend.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theIncForceAppend.Name = "theIncForceAppend";
      this.theIncForceAppend.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncForceAppend.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theIncForceAppend.Properties.Caption = "Добавить еще одну запись, несмотря на совпадение";
      this.theIncForceAppend.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theIncForceAppend.Properties.RadioGroupIndex = 1;
      this.theIncForceAppend.Size = new System.Drawing.Size(691, 19);
      this.theIncForceAppend.TabIndex = 0;
      this.theIncForceAppend.TabStop = false;
      this.theIncForceAppend.CheckedChanged += new System.EventHandler(this.IncomesCheckedChanged);
      // 
      // groupControl2
      // 
      this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupControl2.Controls.Add(this.theDedCancel);
      this.groupControl2.Controls.Add(this.theDedSkipAllList);
      this.groupControl2.Controls.Add(this.theDedDontChangeSum);
      this.groupControl2.Controls.Add(this.theDedReplaceSum);
      this.groupControl2.Controls.Add(this.theDedAddSum);
      this.groupControl2.Controls.Add(this.theDedForceAppend);
      this.groupControl2.Controls.Add(this.theDedReplaceAllList);
      this.groupControl2.Location = new System.Drawing.Point(12, 330);
      this.groupControl2.Name = "groupControl2";
      this.groupControl2.Size = new System.Drawing.Size(720, 299);
      this.groupControl2.TabIndex = 1;
      this.groupControl2.Text = "Что делать с вычетами в доходах с совпадающими кодами";
      // 
      // theDedCancel
      // 
      this.theDedCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedCancel.Location = new System.Drawing.Point(15, 250);
      this.theDedCancel.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedCancel.Name = "theDedCancel";
      this.theDedCancel.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedCancel.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedCancel.Properties.Caption = "Добавить указанные вычеты в список; при совпадении кодов вычетов - остановить добавление";
      this.theDedCancel.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedCancel.Properties.RadioGroupIndex = 1;
      this.theDedCancel.Size = new System.Drawing.Size(691, 19);
      this.theDedCancel.TabIndex = 11;
      this.theDedCancel.TabStop = false;
      this.theDedCancel.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // theDedSkipAllList
      // 
      this.theDedSkipAllList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedSkipAllList.Location = new System.Drawing.Point(15, 215);
      this.theDedSkipAllList.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedSkipAllList.Name = "theDedSkipAllList";
      this.theDedSkipAllList.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedSkipAllList.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedSkipAllList.Properties.Caption = "Ничего не менять в списке вычетов в месяцах, где есть совпадение по коду дохода и вычета";
      this.theDedSkipAllList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedSkipAllList.Properties.RadioGroupIndex = 1;
      this.theDedSkipAllList.Size = new System.Drawing.Size(691, 19);
      this.theDedSkipAllList.TabIndex = 10;
      this.theDedSkipAllList.TabStop = false;
      this.theDedSkipAllList.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // theDedDontChangeSum
      // 
      this.theDedDontChangeSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedDontChangeSum.Location = new System.Drawing.Point(15, 180);
      this.theDedDontChangeSum.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedDontChangeSum.Name = "theDedDontChangeSum";
      this.theDedDontChangeSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedDontChangeSum.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedDontChangeSum.Properties.Caption = "Добавить указанные вычеты в список; при совпадении кодов вычетов - сумму не менять";
      this.theDedDontChangeSum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedDontChangeSum.Properties.RadioGroupIndex = 1;
      this.theDedDontChangeSum.Size = new System.Drawing.Size(691, 19);
      this.theDedDontChangeSum.TabIndex = 9;
      this.theDedDontChangeSum.TabStop = false;
      this.theDedDontChangeSum.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // theDedReplaceSum
      // 
      this.theDedReplaceSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedReplaceSum.Location = new System.Drawing.Point(15, 145);
      this.theDedReplaceSum.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedReplaceSum.Name = "theDedReplaceSum";
      this.theDedReplaceSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedReplaceSum.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedReplaceSum.Properties.Caption = "Добавить указанные вычеты в список; при совпадении кодов вычетов - заменять суммы вычетов";
      this.theDedReplaceSum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedReplaceSum.Properties.RadioGroupIndex = 1;
      this.theDedReplaceSum.Size = new System.Drawing.Size(691, 19);
      this.theDedReplaceSum.TabIndex = 8;
      this.theDedReplaceSum.TabStop = false;
      this.theDedReplaceSum.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // theDedAddSum
      // 
      this.theDedAddSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedAddSum.Location = new System.Drawing.Point(15, 110);
      this.theDedAddSum.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedAddSum.Name = "theDedAddSum";
      this.theDedAddSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedAddSum.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedAddSum.Properties.Caption = "Добавить указанные вычеты в список; при совпадении кодов вычетов - суммировать суммы вычетов";
      this.theDedAddSum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedAddSum.Properties.RadioGroupIndex = 1;
      this.theDedAddSum.Size = new System.Drawing.Size(691, 19);
      this.theDedAddSum.TabIndex = 7;
      this.theDedAddSum.TabStop = false;
      this.theDedAddSum.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // theDedForceAppend
      // 
      this.theDedForceAppend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedForceAppend.Location = new System.Drawing.Point(15, 75);
      this.theDedForceAppend.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedForceAppend.Name = "theDedForceAppend";
      this.theDedForceAppend.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedForceAppend.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedForceAppend.Properties.Caption = "Добавить указанные вычеты в список; при совпадении кодов вычетов - добавлять вычеты, несмотря на совпадение";
      this.theDedForceAppend.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedForceAppend.Properties.RadioGroupIndex = 1;
      this.theDedForceAppend.Size = new System.Drawing.Size(691, 19);
      this.theDedForceAppend.TabIndex = 6;
      this.theDedForceAppend.TabStop = false;
      this.theDedForceAppend.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // theDedReplaceAllList
      // 
      this.theDedReplaceAllList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedReplaceAllList.Location = new System.Drawing.Point(15, 40);
      this.theDedReplaceAllList.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedReplaceAllList.Name = "theDedReplaceAllList";
      this.theDedReplaceAllList.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedReplaceAllList.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedReplaceAllList.Properties.Caption = "Полностью заменить список вычетов указанным";
      this.theDedReplaceAllList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedReplaceAllList.Properties.RadioGroupIndex = 1;
      this.theDedReplaceAllList.Size = new System.Drawing.Size(691, 19);
      this.theDedReplaceAllList.TabIndex = 5;
      this.theDedReplaceAllList.TabStop = false;
      this.theDedReplaceAllList.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // AddIncomesAmbiguityForm
      // 
      this.AcceptButton = this.theOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.theCancel;
      this.ClientSize = new System.Drawing.Size(744, 696);
      this.Controls.Add(this.groupControl2);
      this.Controls.Add(this.groupControl1);
      this.Controls.Add(this.theTitle);
      this.Controls.Add(this.theBottomPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddIncomesAmbiguityForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Добавление сведений о доходах";
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
      this.theBottomPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theIncDontChangeSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncCancel.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncDontChangeIncomesList.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncReplaceSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncAddSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncForceAppend.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
      this.groupControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theDedCancel.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedSkipAllList.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedDontChangeSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedReplaceSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedAddSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedForceAppend.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedReplaceAllList.Properties)).EndInit();
      this.ResumeLayout(false);
      }

    #endregion
    }
  }
