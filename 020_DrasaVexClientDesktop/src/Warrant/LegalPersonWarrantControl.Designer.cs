namespace DrasaVex.Client.Desktop.Warrant {
  partial class LegalPersonWarrantControl {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.gcMain = new DevExpress.XtraEditors.GroupControl();
      this.labelCaption = new DevExpress.XtraEditors.LabelControl();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.teOgrn = new DevExpress.XtraEditors.TextEdit();
      this.bindingWrntSubject = new System.Windows.Forms.BindingSource(this.components);
      this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
      this.teKpp = new DevExpress.XtraEditors.TextEdit();
      this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
      this.teInn = new DevExpress.XtraEditors.TextEdit();
      this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
      this.teFullName = new DevExpress.XtraEditors.TextEdit();
      this.gcAddress = new DevExpress.XtraEditors.GroupControl();
      this.sbuttonKladr = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.RegionLookUp = new DevExpress.XtraEditors.SearchLookUpEdit();
      this.addressEditBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit5 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
      this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.textEdit3 = new DevExpress.XtraEditors.TextEdit();
      this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
      this.textEdit4 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit8 = new DevExpress.XtraEditors.TextEdit();
      this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
      this.textEdit7 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit6 = new DevExpress.XtraEditors.TextEdit();
      this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
      this.gcHead = new DevExpress.XtraEditors.GroupControl();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.textEdit9 = new DevExpress.XtraEditors.TextEdit();
      this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
      this.textEdit11 = new DevExpress.XtraEditors.TextEdit();
      this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
      this.textEdit12 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit13 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit10 = new DevExpress.XtraEditors.TextEdit();
      this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.gcMain)).BeginInit();
      this.gcMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.teOgrn.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingWrntSubject)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.teKpp.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.teInn.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.teFullName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gcAddress)).BeginInit();
      this.gcAddress.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.RegionLookUp.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.addressEditBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit5.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit8.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit7.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit6.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gcHead)).BeginInit();
      this.gcHead.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit9.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit11.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit12.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit13.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit10.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // gcMain
      // 
      this.gcMain.Appearance.BackColor = System.Drawing.Color.White;
      this.gcMain.Appearance.BorderColor = System.Drawing.SystemColors.ButtonHighlight;
      this.gcMain.Appearance.Options.UseBackColor = true;
      this.gcMain.Appearance.Options.UseBorderColor = true;
      this.gcMain.Controls.Add(this.labelCaption);
      this.gcMain.Controls.Add(this.labelControl1);
      this.gcMain.Controls.Add(this.teOgrn);
      this.gcMain.Controls.Add(this.labelControl7);
      this.gcMain.Controls.Add(this.teKpp);
      this.gcMain.Controls.Add(this.labelControl6);
      this.gcMain.Controls.Add(this.teInn);
      this.gcMain.Controls.Add(this.labelControl5);
      this.gcMain.Controls.Add(this.teFullName);
      this.gcMain.Dock = System.Windows.Forms.DockStyle.Top;
      this.gcMain.Location = new System.Drawing.Point(0, 0);
      this.gcMain.Margin = new System.Windows.Forms.Padding(5);
      this.gcMain.Name = "gcMain";
      this.gcMain.Size = new System.Drawing.Size(686, 105);
      this.gcMain.TabIndex = 0;
      this.gcMain.Text = "Реквизиты юридического лица";
      // 
      // labelCaption
      // 
      this.labelCaption.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
      this.labelCaption.Appearance.Options.UseBackColor = true;
      this.labelCaption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
      this.labelCaption.Location = new System.Drawing.Point(659, 23);
      this.labelCaption.Name = "labelCaption";
      this.labelCaption.Padding = new System.Windows.Forms.Padding(3);
      this.labelCaption.Size = new System.Drawing.Size(22, 23);
      this.labelCaption.TabIndex = 37;
      this.labelCaption.Text = "YY";
      this.labelCaption.Visible = false;
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(90, 79);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(27, 13);
      this.labelControl1.TabIndex = 7;
      this.labelControl1.Text = "ОГРН";
      // 
      // teOgrn
      // 
      this.teOgrn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "Ogrn", true));
      this.teOgrn.Location = new System.Drawing.Point(123, 76);
      this.teOgrn.Name = "teOgrn";
      this.teOgrn.Properties.Mask.EditMask = "\\d{13}";
      this.teOgrn.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
      this.teOgrn.Size = new System.Drawing.Size(110, 20);
      this.teOgrn.TabIndex = 4;
      // 
      // bindingWrntSubject
      // 
      this.bindingWrntSubject.DataSource = typeof(DrasaVex.Domain.Warrant.Edit.WarrantSubjectEdit);
      // 
      // labelControl7
      // 
      this.labelControl7.Location = new System.Drawing.Point(261, 53);
      this.labelControl7.Name = "labelControl7";
      this.labelControl7.Size = new System.Drawing.Size(21, 13);
      this.labelControl7.TabIndex = 5;
      this.labelControl7.Text = "КПП";
      // 
      // teKpp
      // 
      this.teKpp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "Kpp", true));
      this.teKpp.Location = new System.Drawing.Point(288, 50);
      this.teKpp.Name = "teKpp";
      this.teKpp.Properties.Mask.EditMask = "[0-9]{4}[0-9A-Z]{2}[0-9]{3}";
      this.teKpp.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
      this.teKpp.Size = new System.Drawing.Size(110, 20);
      this.teKpp.TabIndex = 3;
      this.teKpp.EditValueChanged += new System.EventHandler(this.teKpp_EditValueChanged);
      // 
      // labelControl6
      // 
      this.labelControl6.Location = new System.Drawing.Point(96, 53);
      this.labelControl6.Name = "labelControl6";
      this.labelControl6.Size = new System.Drawing.Size(21, 13);
      this.labelControl6.TabIndex = 3;
      this.labelControl6.Text = "ИНН";
      // 
      // teInn
      // 
      this.teInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "Inn", true));
      this.teInn.Location = new System.Drawing.Point(123, 50);
      this.teInn.Name = "teInn";
      this.teInn.Properties.Mask.EditMask = "\\d{10}";
      this.teInn.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
      this.teInn.Size = new System.Drawing.Size(110, 20);
      this.teInn.TabIndex = 1;
      // 
      // labelControl5
      // 
      this.labelControl5.Location = new System.Drawing.Point(5, 27);
      this.labelControl5.Name = "labelControl5";
      this.labelControl5.Size = new System.Drawing.Size(112, 13);
      this.labelControl5.TabIndex = 1;
      this.labelControl5.Text = "Полное наименование";
      // 
      // teFullName
      // 
      this.teFullName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "FullName", true));
      this.teFullName.Location = new System.Drawing.Point(123, 24);
      this.teFullName.Name = "teFullName";
      this.teFullName.Properties.MaxLength = 250;
      this.teFullName.Size = new System.Drawing.Size(342, 20);
      this.teFullName.TabIndex = 0;
      // 
      // gcAddress
      // 
      this.gcAddress.Controls.Add(this.sbuttonKladr);
      this.gcAddress.Controls.Add(this.labelControl2);
      this.gcAddress.Controls.Add(this.RegionLookUp);
      this.gcAddress.Controls.Add(this.textEdit1);
      this.gcAddress.Controls.Add(this.textEdit5);
      this.gcAddress.Controls.Add(this.textEdit2);
      this.gcAddress.Controls.Add(this.labelControl15);
      this.gcAddress.Controls.Add(this.labelControl4);
      this.gcAddress.Controls.Add(this.textEdit3);
      this.gcAddress.Controls.Add(this.labelControl8);
      this.gcAddress.Controls.Add(this.labelControl14);
      this.gcAddress.Controls.Add(this.labelControl9);
      this.gcAddress.Controls.Add(this.textEdit4);
      this.gcAddress.Controls.Add(this.textEdit8);
      this.gcAddress.Controls.Add(this.labelControl13);
      this.gcAddress.Controls.Add(this.labelControl10);
      this.gcAddress.Controls.Add(this.labelControl12);
      this.gcAddress.Controls.Add(this.textEdit7);
      this.gcAddress.Controls.Add(this.textEdit6);
      this.gcAddress.Controls.Add(this.labelControl11);
      this.gcAddress.Dock = System.Windows.Forms.DockStyle.Top;
      this.gcAddress.Location = new System.Drawing.Point(0, 105);
      this.gcAddress.Name = "gcAddress";
      this.gcAddress.ShowCaption = false;
      this.gcAddress.Size = new System.Drawing.Size(686, 106);
      this.gcAddress.TabIndex = 5;
      this.gcAddress.Text = "Адрес в РФ";
      // 
      // sbuttonKladr
      // 
      this.sbuttonKladr.Location = new System.Drawing.Point(595, 79);
      this.sbuttonKladr.Name = "sbuttonKladr";
      this.sbuttonKladr.Size = new System.Drawing.Size(86, 20);
      this.sbuttonKladr.TabIndex = 39;
      this.sbuttonKladr.Text = "КЛАДР...";
      this.sbuttonKladr.Click += new System.EventHandler(this.sbuttonKladr_Click);
      // 
      // labelControl2
      // 
      this.labelControl2.Location = new System.Drawing.Point(5, 8);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(57, 13);
      this.labelControl2.TabIndex = 38;
      this.labelControl2.Text = "Адрес в РФ";
      // 
      // RegionLookUp
      // 
      this.RegionLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "RegionId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.RegionLookUp.Location = new System.Drawing.Point(288, 27);
      this.RegionLookUp.Name = "RegionLookUp";
      this.RegionLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.RegionLookUp.Properties.NullText = "";
      this.RegionLookUp.Properties.View = this.gridView1;
      this.RegionLookUp.Size = new System.Drawing.Size(177, 20);
      this.RegionLookUp.TabIndex = 6;
      this.RegionLookUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegionLookUp_KeyDown);
      // 
      // addressEditBindingSource
      // 
      this.addressEditBindingSource.DataSource = typeof(DrasaVex.Domain.Address.Edit.AddressEdit);
      // 
      // gridView1
      // 
      this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.gridColumn6});
      this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView1.OptionsView.ShowColumnHeaders = false;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      this.gridView1.OptionsView.ShowIndicator = false;
      // 
      // gridColumn5
      // 
      this.gridColumn5.Caption = "gridColumn5";
      this.gridColumn5.FieldName = "Id";
      this.gridColumn5.Name = "gridColumn5";
      // 
      // gridColumn6
      // 
      this.gridColumn6.Caption = "gridColumn6";
      this.gridColumn6.FieldName = "FullName";
      this.gridColumn6.Name = "gridColumn6";
      this.gridColumn6.Visible = true;
      this.gridColumn6.VisibleIndex = 0;
      // 
      // textEdit1
      // 
      this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "Address.ZipCode", true));
      this.textEdit1.Location = new System.Drawing.Point(123, 27);
      this.textEdit1.Name = "textEdit1";
      this.textEdit1.Properties.Mask.EditMask = "\\d{6}";
      this.textEdit1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
      this.textEdit1.Size = new System.Drawing.Size(110, 20);
      this.textEdit1.TabIndex = 5;
      // 
      // textEdit5
      // 
      this.textEdit5.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "Address.Apartment", true));
      this.textEdit5.Location = new System.Drawing.Point(534, 79);
      this.textEdit5.Name = "textEdit5";
      this.textEdit5.Properties.Mask.EditMask = "\\d{11}";
      this.textEdit5.Size = new System.Drawing.Size(55, 20);
      this.textEdit5.TabIndex = 13;
      // 
      // textEdit2
      // 
      this.textEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "Address.Area", true));
      this.textEdit2.Location = new System.Drawing.Point(123, 53);
      this.textEdit2.Name = "textEdit2";
      this.textEdit2.Properties.Mask.EditMask = "\\d{11}";
      this.textEdit2.Size = new System.Drawing.Size(110, 20);
      this.textEdit2.TabIndex = 7;
      // 
      // labelControl15
      // 
      this.labelControl15.Location = new System.Drawing.Point(479, 82);
      this.labelControl15.Name = "labelControl15";
      this.labelControl15.Size = new System.Drawing.Size(49, 13);
      this.labelControl15.TabIndex = 19;
      this.labelControl15.Text = "Квартира";
      // 
      // labelControl4
      // 
      this.labelControl4.Location = new System.Drawing.Point(80, 30);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(37, 13);
      this.labelControl4.TabIndex = 11;
      this.labelControl4.Text = "Индекс";
      // 
      // textEdit3
      // 
      this.textEdit3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "Address.Locality", true));
      this.textEdit3.Location = new System.Drawing.Point(479, 53);
      this.textEdit3.Name = "textEdit3";
      this.textEdit3.Properties.Mask.EditMask = "\\d{11}";
      this.textEdit3.Size = new System.Drawing.Size(110, 20);
      this.textEdit3.TabIndex = 9;
      // 
      // labelControl8
      // 
      this.labelControl8.Location = new System.Drawing.Point(246, 30);
      this.labelControl8.Name = "labelControl8";
      this.labelControl8.Size = new System.Drawing.Size(35, 13);
      this.labelControl8.TabIndex = 12;
      this.labelControl8.Text = "Регион";
      this.labelControl8.Click += new System.EventHandler(this.labelControl8_Click);
      // 
      // labelControl14
      // 
      this.labelControl14.Location = new System.Drawing.Point(369, 82);
      this.labelControl14.Name = "labelControl14";
      this.labelControl14.Size = new System.Drawing.Size(29, 13);
      this.labelControl14.TabIndex = 18;
      this.labelControl14.Text = "Корп.";
      // 
      // labelControl9
      // 
      this.labelControl9.Location = new System.Drawing.Point(87, 56);
      this.labelControl9.Name = "labelControl9";
      this.labelControl9.Size = new System.Drawing.Size(30, 13);
      this.labelControl9.TabIndex = 13;
      this.labelControl9.Text = "Район";
      this.labelControl9.Click += new System.EventHandler(this.labelControl9_Click);
      // 
      // textEdit4
      // 
      this.textEdit4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "Address.City", true));
      this.textEdit4.Location = new System.Drawing.Point(288, 53);
      this.textEdit4.Name = "textEdit4";
      this.textEdit4.Properties.Mask.EditMask = "\\d{11}";
      this.textEdit4.Size = new System.Drawing.Size(110, 20);
      this.textEdit4.TabIndex = 8;
      // 
      // textEdit8
      // 
      this.textEdit8.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "Address.Street", true));
      this.textEdit8.Location = new System.Drawing.Point(123, 79);
      this.textEdit8.Name = "textEdit8";
      this.textEdit8.Properties.Mask.EditMask = "\\d{11}";
      this.textEdit8.Size = new System.Drawing.Size(110, 20);
      this.textEdit8.TabIndex = 10;
      // 
      // labelControl13
      // 
      this.labelControl13.Location = new System.Drawing.Point(261, 82);
      this.labelControl13.Name = "labelControl13";
      this.labelControl13.Size = new System.Drawing.Size(20, 13);
      this.labelControl13.TabIndex = 17;
      this.labelControl13.Text = "Дом";
      // 
      // labelControl10
      // 
      this.labelControl10.Location = new System.Drawing.Point(421, 56);
      this.labelControl10.Name = "labelControl10";
      this.labelControl10.Size = new System.Drawing.Size(52, 13);
      this.labelControl10.TabIndex = 14;
      this.labelControl10.Text = "Нас.пункт";
      // 
      // labelControl12
      // 
      this.labelControl12.Location = new System.Drawing.Point(86, 82);
      this.labelControl12.Name = "labelControl12";
      this.labelControl12.Size = new System.Drawing.Size(31, 13);
      this.labelControl12.TabIndex = 16;
      this.labelControl12.Text = "Улица";
      // 
      // textEdit7
      // 
      this.textEdit7.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "Address.Block", true));
      this.textEdit7.Location = new System.Drawing.Point(404, 79);
      this.textEdit7.Name = "textEdit7";
      this.textEdit7.Properties.Mask.EditMask = "\\d{11}";
      this.textEdit7.Size = new System.Drawing.Size(61, 20);
      this.textEdit7.TabIndex = 12;
      // 
      // textEdit6
      // 
      this.textEdit6.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "Address.Building", true));
      this.textEdit6.Location = new System.Drawing.Point(288, 79);
      this.textEdit6.Name = "textEdit6";
      this.textEdit6.Properties.Mask.EditMask = "\\d{11}";
      this.textEdit6.Size = new System.Drawing.Size(58, 20);
      this.textEdit6.TabIndex = 11;
      // 
      // labelControl11
      // 
      this.labelControl11.Location = new System.Drawing.Point(251, 56);
      this.labelControl11.Name = "labelControl11";
      this.labelControl11.Size = new System.Drawing.Size(31, 13);
      this.labelControl11.TabIndex = 15;
      this.labelControl11.Text = "Город";
      // 
      // gcHead
      // 
      this.gcHead.Controls.Add(this.labelControl3);
      this.gcHead.Controls.Add(this.textEdit9);
      this.gcHead.Controls.Add(this.labelControl16);
      this.gcHead.Controls.Add(this.textEdit11);
      this.gcHead.Controls.Add(this.labelControl17);
      this.gcHead.Controls.Add(this.textEdit12);
      this.gcHead.Controls.Add(this.textEdit13);
      this.gcHead.Controls.Add(this.textEdit10);
      this.gcHead.Controls.Add(this.labelControl18);
      this.gcHead.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gcHead.Location = new System.Drawing.Point(0, 211);
      this.gcHead.Name = "gcHead";
      this.gcHead.ShowCaption = false;
      this.gcHead.Size = new System.Drawing.Size(686, 99);
      this.gcHead.TabIndex = 6;
      this.gcHead.Text = "Руководитель";
      // 
      // labelControl3
      // 
      this.labelControl3.Location = new System.Drawing.Point(5, 6);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(73, 13);
      this.labelControl3.TabIndex = 38;
      this.labelControl3.Text = "Руководитель";
      // 
      // textEdit9
      // 
      this.textEdit9.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "LeaderName", true));
      this.textEdit9.Location = new System.Drawing.Point(288, 27);
      this.textEdit9.Name = "textEdit9";
      this.textEdit9.Properties.Mask.EditMask = "\\d{11}";
      this.textEdit9.Properties.MaxLength = 250;
      this.textEdit9.Size = new System.Drawing.Size(159, 20);
      this.textEdit9.TabIndex = 15;
      // 
      // labelControl16
      // 
      this.labelControl16.Location = new System.Drawing.Point(94, 30);
      this.labelControl16.Name = "labelControl16";
      this.labelControl16.Size = new System.Drawing.Size(23, 13);
      this.labelControl16.TabIndex = 20;
      this.labelControl16.Text = "ФИО";
      // 
      // textEdit11
      // 
      this.textEdit11.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "LeaderPost", true));
      this.textEdit11.Location = new System.Drawing.Point(123, 71);
      this.textEdit11.Name = "textEdit11";
      this.textEdit11.Properties.Mask.EditMask = "\\d{11}";
      this.textEdit11.Properties.MaxLength = 250;
      this.textEdit11.Size = new System.Drawing.Size(159, 20);
      this.textEdit11.TabIndex = 18;
      // 
      // labelControl17
      // 
      this.labelControl17.Location = new System.Drawing.Point(20, 52);
      this.labelControl17.Name = "labelControl17";
      this.labelControl17.Size = new System.Drawing.Size(97, 13);
      this.labelControl17.TabIndex = 21;
      this.labelControl17.Text = "ИНН руководителя";
      // 
      // textEdit12
      // 
      this.textEdit12.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "LeaderInn", true));
      this.textEdit12.Location = new System.Drawing.Point(123, 49);
      this.textEdit12.Name = "textEdit12";
      this.textEdit12.Properties.Mask.EditMask = "\\d{12}";
      this.textEdit12.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
      this.textEdit12.Properties.Mask.ShowPlaceHolders = false;
      this.textEdit12.Size = new System.Drawing.Size(110, 20);
      this.textEdit12.TabIndex = 17;
      // 
      // textEdit13
      // 
      this.textEdit13.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "LeaderSurname", true));
      this.textEdit13.Location = new System.Drawing.Point(123, 27);
      this.textEdit13.Name = "textEdit13";
      this.textEdit13.Properties.Mask.EditMask = "\\d{11}";
      this.textEdit13.Properties.MaxLength = 250;
      this.textEdit13.Size = new System.Drawing.Size(159, 20);
      this.textEdit13.TabIndex = 14;
      // 
      // textEdit10
      // 
      this.textEdit10.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingWrntSubject, "LeaderPatronymic", true));
      this.textEdit10.Location = new System.Drawing.Point(453, 27);
      this.textEdit10.Name = "textEdit10";
      this.textEdit10.Properties.Mask.EditMask = "\\d{11}";
      this.textEdit10.Properties.MaxLength = 250;
      this.textEdit10.Size = new System.Drawing.Size(159, 20);
      this.textEdit10.TabIndex = 16;
      // 
      // labelControl18
      // 
      this.labelControl18.Location = new System.Drawing.Point(60, 74);
      this.labelControl18.Name = "labelControl18";
      this.labelControl18.Size = new System.Drawing.Size(57, 13);
      this.labelControl18.TabIndex = 22;
      this.labelControl18.Text = "Должность";
      // 
      // LegalPersonWarrantControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gcHead);
      this.Controls.Add(this.gcAddress);
      this.Controls.Add(this.gcMain);
      this.Name = "LegalPersonWarrantControl";
      this.Size = new System.Drawing.Size(686, 310);
      ((System.ComponentModel.ISupportInitialize)(this.gcMain)).EndInit();
      this.gcMain.ResumeLayout(false);
      this.gcMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.teOgrn.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingWrntSubject)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.teKpp.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.teInn.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.teFullName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gcAddress)).EndInit();
      this.gcAddress.ResumeLayout(false);
      this.gcAddress.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.RegionLookUp.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.addressEditBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit5.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit8.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit7.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit6.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gcHead)).EndInit();
      this.gcHead.ResumeLayout(false);
      this.gcHead.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit9.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit11.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit12.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit13.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit10.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraEditors.GroupControl gcMain;
    private DevExpress.XtraEditors.LabelControl labelControl7;
    private DevExpress.XtraEditors.TextEdit teKpp;
    private DevExpress.XtraEditors.LabelControl labelControl6;
    private DevExpress.XtraEditors.TextEdit teInn;
    private DevExpress.XtraEditors.LabelControl labelControl5;
    private DevExpress.XtraEditors.TextEdit teFullName;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.TextEdit teOgrn;
    private DevExpress.XtraEditors.LabelControl labelCaption;
    private System.Windows.Forms.BindingSource bindingWrntSubject;
    private DevExpress.XtraEditors.GroupControl gcAddress;
    private DevExpress.XtraEditors.TextEdit textEdit1;
    private DevExpress.XtraEditors.TextEdit textEdit5;
    private DevExpress.XtraEditors.TextEdit textEdit2;
    private DevExpress.XtraEditors.LabelControl labelControl15;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.TextEdit textEdit3;
    private DevExpress.XtraEditors.LabelControl labelControl8;
    private DevExpress.XtraEditors.LabelControl labelControl14;
    private DevExpress.XtraEditors.LabelControl labelControl9;
    private DevExpress.XtraEditors.TextEdit textEdit4;
    private DevExpress.XtraEditors.TextEdit textEdit8;
    private DevExpress.XtraEditors.LabelControl labelControl13;
    private DevExpress.XtraEditors.LabelControl labelControl10;
    private DevExpress.XtraEditors.LabelControl labelControl12;
    private DevExpress.XtraEditors.TextEdit textEdit7;
    private DevExpress.XtraEditors.TextEdit textEdit6;
    private DevExpress.XtraEditors.LabelControl labelControl11;
    private DevExpress.XtraEditors.GroupControl gcHead;
    private DevExpress.XtraEditors.TextEdit textEdit9;
    private DevExpress.XtraEditors.LabelControl labelControl16;
    private DevExpress.XtraEditors.TextEdit textEdit11;
    private DevExpress.XtraEditors.LabelControl labelControl17;
    private DevExpress.XtraEditors.TextEdit textEdit12;
    private DevExpress.XtraEditors.TextEdit textEdit13;
    private DevExpress.XtraEditors.TextEdit textEdit10;
    private DevExpress.XtraEditors.LabelControl labelControl18;
    private System.Windows.Forms.BindingSource addressEditBindingSource;
    private DevExpress.XtraEditors.SearchLookUpEdit RegionLookUp;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.SimpleButton sbuttonKladr;
  }
}
