namespace DrasaVex.Client.Desktop.PrivatePerson
{
    partial class PrivatePersonControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabPane1 = new DevExpress.XtraBars.Navigation.TabPane();
            this.tabNavigationPage1 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.SnilsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit26 = new DevExpress.XtraEditors.TextEdit();
            this.CitizenshipLookUp = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.searchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.BirthDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.IsFemailGender = new DevExpress.XtraEditors.CheckEdit();
            this.IsMailGender = new DevExpress.XtraEditors.CheckEdit();
            this.InnTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.textEdit3 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
            this.gcIdentity = new DevExpress.XtraEditors.GroupControl();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
            this.PersonalIdentityTypeLookup = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.textEdit7 = new DevExpress.XtraEditors.TextEdit();
            this.IssueDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.textEdit6 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit5 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.LastNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.tabNavigationPage2 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.meForeignLocation = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit25 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.tedPhoneNumber = new DevExpress.XtraEditors.TextEdit();
            this.gcHomeAddress = new DevExpress.XtraEditors.GroupControl();
            this.textEdit8 = new DevExpress.XtraEditors.TextEdit();
            this.sbuttonKladr = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.medDescription = new DevExpress.XtraEditors.MemoEdit();
            this.textEdit15 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit14 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit13 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit12 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit11 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit10 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit9 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.RegionLookUp = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.CountryLookUp = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.searchLookUpEdit2View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.privatePersonEditBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.privatePersonControlBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.certificateEditBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.addressEditBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).BeginInit();
            this.tabPane1.SuspendLayout();
            this.tabNavigationPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SnilsTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit26.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CitizenshipLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BirthDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BirthDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsFemailGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsMailGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InnTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcIdentity)).BeginInit();
            this.gcIdentity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PersonalIdentityTypeLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IssueDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IssueDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LastNameTextEdit.Properties)).BeginInit();
            this.tabNavigationPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meForeignLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit25.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPhoneNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcHomeAddress)).BeginInit();
            this.gcHomeAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit15.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegionLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountryLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit2View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.privatePersonEditBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.privatePersonControlBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.certificateEditBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressEditBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPane1
            // 
            this.tabPane1.Controls.Add(this.tabNavigationPage1);
            this.tabPane1.Controls.Add(this.tabNavigationPage2);
            this.tabPane1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPane1.Location = new System.Drawing.Point(0, 0);
            this.tabPane1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPane1.Name = "tabPane1";
            this.tabPane1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tabNavigationPage1,
            this.tabNavigationPage2});
            this.tabPane1.RegularSize = new System.Drawing.Size(975, 608);
            this.tabPane1.SelectedPage = this.tabNavigationPage2;
            this.tabPane1.Size = new System.Drawing.Size(975, 608);
            this.tabPane1.TabIndex = 0;
            this.tabPane1.Text = "чччччч";
            // 
            // tabNavigationPage1
            // 
            this.tabNavigationPage1.Caption = "Основные сведения";
            this.tabNavigationPage1.Controls.Add(this.SnilsTextEdit);
            this.tabNavigationPage1.Controls.Add(this.labelControl26);
            this.tabNavigationPage1.Controls.Add(this.textEdit26);
            this.tabNavigationPage1.Controls.Add(this.CitizenshipLookUp);
            this.tabNavigationPage1.Controls.Add(this.BirthDateEdit);
            this.tabNavigationPage1.Controls.Add(this.IsFemailGender);
            this.tabNavigationPage1.Controls.Add(this.IsMailGender);
            this.tabNavigationPage1.Controls.Add(this.InnTextEdit);
            this.tabNavigationPage1.Controls.Add(this.textEdit3);
            this.tabNavigationPage1.Controls.Add(this.textEdit2);
            this.tabNavigationPage1.Controls.Add(this.gcIdentity);
            this.tabNavigationPage1.Controls.Add(this.labelControl7);
            this.tabNavigationPage1.Controls.Add(this.labelControl6);
            this.tabNavigationPage1.Controls.Add(this.labelControl5);
            this.tabNavigationPage1.Controls.Add(this.labelControl4);
            this.tabNavigationPage1.Controls.Add(this.labelControl3);
            this.tabNavigationPage1.Controls.Add(this.labelControl2);
            this.tabNavigationPage1.Controls.Add(this.labelControl1);
            this.tabNavigationPage1.Controls.Add(this.LastNameTextEdit);
            this.tabNavigationPage1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabNavigationPage1.Name = "tabNavigationPage1";
            this.tabNavigationPage1.Size = new System.Drawing.Size(949, 540);
            // 
            // SnilsTextEdit
            // 
            this.SnilsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "Snils", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.SnilsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.SnilsTextEdit.Location = new System.Drawing.Point(579, 120);
            this.SnilsTextEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.SnilsTextEdit.Name = "SnilsTextEdit";
            this.SnilsTextEdit.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
            this.SnilsTextEdit.Properties.Mask.EditMask = "(\\d{3}-\\d{3}-\\d{3} \\d{2})|null";
            this.SnilsTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.SnilsTextEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.SnilsTextEdit.Properties.MaxLength = 14;
            this.SnilsTextEdit.Size = new System.Drawing.Size(179, 26);
            this.SnilsTextEdit.TabIndex = 25;
            this.SnilsTextEdit.EditValueChanged += new System.EventHandler(this.SnilsTextEdit_EditValueChanged);
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(517, 125);
            this.labelControl26.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(53, 19);
            this.labelControl26.TabIndex = 26;
            this.labelControl26.Text = "СНИЛС";
            // 
            // textEdit26
            // 
            this.textEdit26.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "BirthPlace", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit26.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit26.Location = new System.Drawing.Point(357, 201);
            this.textEdit26.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit26.Name = "textEdit26";
            this.textEdit26.Size = new System.Drawing.Size(400, 26);
            this.textEdit26.TabIndex = 7;
            // 
            // CitizenshipLookUp
            // 
            this.CitizenshipLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "CitizenshipId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CitizenshipLookUp.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.CitizenshipLookUp.Location = new System.Drawing.Point(199, 245);
            this.CitizenshipLookUp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CitizenshipLookUp.Name = "CitizenshipLookUp";
            this.CitizenshipLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CitizenshipLookUp.Properties.NullText = "";
            this.CitizenshipLookUp.Properties.ShowClearButton = false;
            this.CitizenshipLookUp.Properties.ShowFooter = false;
            this.CitizenshipLookUp.Properties.View = this.searchLookUpEdit1View;
            this.CitizenshipLookUp.Size = new System.Drawing.Size(359, 26);
            this.CitizenshipLookUp.TabIndex = 8;
            this.CitizenshipLookUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CitizenshipLookUp_KeyDown);
            // 
            // searchLookUpEdit1View
            // 
            this.searchLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Id,
            this.ShortName});
            this.searchLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.searchLookUpEdit1View.Name = "searchLookUpEdit1View";
            this.searchLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.searchLookUpEdit1View.OptionsView.ShowColumnHeaders = false;
            this.searchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.searchLookUpEdit1View.OptionsView.ShowIndicator = false;
            // 
            // BirthDateEdit
            // 
            this.BirthDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "BirthDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.BirthDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.BirthDateEdit.EditValue = null;
            this.BirthDateEdit.Location = new System.Drawing.Point(198, 201);
            this.BirthDateEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.BirthDateEdit.Name = "BirthDateEdit";
            this.BirthDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BirthDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BirthDateEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.BirthDateEdit.Size = new System.Drawing.Size(150, 26);
            this.BirthDateEdit.TabIndex = 6;
            this.BirthDateEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateEdit1_KeyDown);
            this.BirthDateEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dateEdit1_KeyPress);
            // 
            // IsFemailGender
            // 
            this.IsFemailGender.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.IsFemailGender.Location = new System.Drawing.Point(346, 158);
            this.IsFemailGender.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.IsFemailGender.Name = "IsFemailGender";
            this.IsFemailGender.Properties.Caption = "Женский";
            this.IsFemailGender.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.IsFemailGender.Properties.RadioGroupIndex = 0;
            this.IsFemailGender.Size = new System.Drawing.Size(112, 23);
            this.IsFemailGender.TabIndex = 5;
            this.IsFemailGender.TabStop = false;
            // 
            // IsMailGender
            // 
            this.IsMailGender.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.IsMailGender.EditValue = true;
            this.IsMailGender.Location = new System.Drawing.Point(198, 158);
            this.IsMailGender.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.IsMailGender.Name = "IsMailGender";
            this.IsMailGender.Properties.Caption = "Мужской";
            this.IsMailGender.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.IsMailGender.Properties.RadioGroupIndex = 0;
            this.IsMailGender.Size = new System.Drawing.Size(112, 23);
            this.IsMailGender.TabIndex = 4;
            // 
            // InnTextEdit
            // 
            this.InnTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "Inn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.InnTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.InnTextEdit.Location = new System.Drawing.Point(198, 120);
            this.InnTextEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.InnTextEdit.Name = "InnTextEdit";
            this.InnTextEdit.Properties.Mask.EditMask = "\\d{1,12}";
            this.InnTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.InnTextEdit.Properties.MaxLength = 12;
            this.InnTextEdit.Size = new System.Drawing.Size(179, 26);
            this.InnTextEdit.TabIndex = 3;
            this.InnTextEdit.EditValueChanged += new System.EventHandler(this.SnilsTextEdit_EditValueChanged);
            this.InnTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.InnTextEdit_EditValueChanging);
            this.InnTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.InnTextEdit_Validating);
            // 
            // textEdit3
            // 
            this.textEdit3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "PatrName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit3.Location = new System.Drawing.Point(198, 82);
            this.textEdit3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit3.Name = "textEdit3";
            this.textEdit3.Properties.MaxLength = 100;
            this.textEdit3.Size = new System.Drawing.Size(360, 26);
            this.textEdit3.TabIndex = 2;
            this.textEdit3.EditValueChanged += new System.EventHandler(this.SnilsTextEdit_EditValueChanged);
            // 
            // textEdit2
            // 
            this.textEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "FirstName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit2.Location = new System.Drawing.Point(198, 44);
            this.textEdit2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit2.Name = "textEdit2";
            this.textEdit2.Properties.MaxLength = 100;
            this.textEdit2.Size = new System.Drawing.Size(360, 26);
            this.textEdit2.TabIndex = 1;
            this.textEdit2.EditValueChanged += new System.EventHandler(this.SnilsTextEdit_EditValueChanged);
            // 
            // gcIdentity
            // 
            this.gcIdentity.Controls.Add(this.textEdit1);
            this.gcIdentity.Controls.Add(this.labelControl27);
            this.gcIdentity.Controls.Add(this.labelControl37);
            this.gcIdentity.Controls.Add(this.PersonalIdentityTypeLookup);
            this.gcIdentity.Controls.Add(this.textEdit7);
            this.gcIdentity.Controls.Add(this.IssueDateEdit);
            this.gcIdentity.Controls.Add(this.textEdit6);
            this.gcIdentity.Controls.Add(this.labelControl11);
            this.gcIdentity.Controls.Add(this.textEdit5);
            this.gcIdentity.Controls.Add(this.labelControl10);
            this.gcIdentity.Controls.Add(this.labelControl8);
            this.gcIdentity.Location = new System.Drawing.Point(12, 291);
            this.gcIdentity.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gcIdentity.Name = "gcIdentity";
            this.gcIdentity.Size = new System.Drawing.Size(746, 230);
            this.gcIdentity.TabIndex = 24;
            this.gcIdentity.Text = "Удостоверение личности";
            // 
            // textEdit1
            // 
            this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.certificateEditBindingSource, "IssueOrgCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit1.Location = new System.Drawing.Point(186, 190);
            this.textEdit1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(226, 26);
            this.textEdit1.TabIndex = 6;
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(27, 194);
            this.labelControl27.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(144, 19);
            this.labelControl27.TabIndex = 7;
            this.labelControl27.Text = "Код подразделения";
            // 
            // labelControl37
            // 
            this.labelControl37.Location = new System.Drawing.Point(150, 45);
            this.labelControl37.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(28, 19);
            this.labelControl37.TabIndex = 5;
            this.labelControl37.Text = "Тип";
            // 
            // PersonalIdentityTypeLookup
            // 
            this.PersonalIdentityTypeLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.certificateEditBindingSource, "CertificateType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PersonalIdentityTypeLookup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.PersonalIdentityTypeLookup.EditValue = "";
            this.PersonalIdentityTypeLookup.Location = new System.Drawing.Point(186, 40);
            this.PersonalIdentityTypeLookup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.PersonalIdentityTypeLookup.Name = "PersonalIdentityTypeLookup";
            this.PersonalIdentityTypeLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PersonalIdentityTypeLookup.Properties.NullText = "";
            this.PersonalIdentityTypeLookup.Properties.ShowClearButton = false;
            this.PersonalIdentityTypeLookup.Properties.ShowFooter = false;
            this.PersonalIdentityTypeLookup.Properties.View = this.gridView4;
            this.PersonalIdentityTypeLookup.Size = new System.Drawing.Size(530, 26);
            this.PersonalIdentityTypeLookup.TabIndex = 0;
            this.PersonalIdentityTypeLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PersonalIdentityTypeLookup_KeyDown);
            // 
            // gridView4
            // 
            this.gridView4.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridView4.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView4.Name = "gridView4";
            this.gridView4.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView4.OptionsView.ShowColumnHeaders = false;
            this.gridView4.OptionsView.ShowGroupPanel = false;
            this.gridView4.OptionsView.ShowIndicator = false;
            // 
            // textEdit7
            // 
            this.textEdit7.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.certificateEditBindingSource, "IssueOrg", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit7.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit7.Location = new System.Drawing.Point(345, 154);
            this.textEdit7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit7.Name = "textEdit7";
            this.textEdit7.Size = new System.Drawing.Size(370, 26);
            this.textEdit7.TabIndex = 4;
            this.textEdit7.EditValueChanged += new System.EventHandler(this.SnilsTextEdit_EditValueChanged);
            // 
            // IssueDateEdit
            // 
            this.IssueDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.certificateEditBindingSource, "IssueDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.IssueDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.IssueDateEdit.EditValue = null;
            this.IssueDateEdit.Location = new System.Drawing.Point(186, 154);
            this.IssueDateEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.IssueDateEdit.Name = "IssueDateEdit";
            this.IssueDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.IssueDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.IssueDateEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.IssueDateEdit.Size = new System.Drawing.Size(150, 26);
            this.IssueDateEdit.TabIndex = 3;
            this.IssueDateEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IssueDateEdit_KeyDown);
            // 
            // textEdit6
            // 
            this.textEdit6.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.certificateEditBindingSource, "CertificateNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit6.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit6.Location = new System.Drawing.Point(186, 116);
            this.textEdit6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit6.Name = "textEdit6";
            this.textEdit6.Size = new System.Drawing.Size(226, 26);
            this.textEdit6.TabIndex = 2;
            this.textEdit6.EditValueChanged += new System.EventHandler(this.SnilsTextEdit_EditValueChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(130, 121);
            this.labelControl11.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(47, 19);
            this.labelControl11.TabIndex = 4;
            this.labelControl11.Text = "Номер";
            // 
            // textEdit5
            // 
            this.textEdit5.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.certificateEditBindingSource, "Series", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit5.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit5.Location = new System.Drawing.Point(186, 78);
            this.textEdit5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit5.Name = "textEdit5";
            this.textEdit5.Size = new System.Drawing.Size(150, 26);
            this.textEdit5.TabIndex = 1;
            this.textEdit5.EditValueChanged += new System.EventHandler(this.SnilsTextEdit_EditValueChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(130, 159);
            this.labelControl10.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(46, 19);
            this.labelControl10.TabIndex = 2;
            this.labelControl10.Text = "Выдан";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(130, 83);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(44, 19);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "Серия";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(87, 248);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(95, 19);
            this.labelControl7.TabIndex = 23;
            this.labelControl7.Text = "Гражданство";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(8, 204);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(174, 19);
            this.labelControl6.TabIndex = 22;
            this.labelControl6.Text = "Дата и место рождения";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(161, 163);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(29, 19);
            this.labelControl5.TabIndex = 21;
            this.labelControl5.Text = "Пол";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(157, 125);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(33, 19);
            this.labelControl4.TabIndex = 20;
            this.labelControl4.Text = "ИНН";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(116, 87);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(69, 19);
            this.labelControl3.TabIndex = 19;
            this.labelControl3.Text = "Отчество";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(161, 49);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(29, 19);
            this.labelControl2.TabIndex = 18;
            this.labelControl2.Text = "Имя";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(123, 11);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(65, 19);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "Фамилия";
            // 
            // LastNameTextEdit
            // 
            this.LastNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "LastName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.LastNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.LastNameTextEdit.Location = new System.Drawing.Point(198, 6);
            this.LastNameTextEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.LastNameTextEdit.Name = "LastNameTextEdit";
            this.LastNameTextEdit.Properties.MaxLength = 100;
            this.LastNameTextEdit.Size = new System.Drawing.Size(360, 26);
            this.LastNameTextEdit.TabIndex = 0;
            this.LastNameTextEdit.EditValueChanged += new System.EventHandler(this.SnilsTextEdit_EditValueChanged);
            this.LastNameTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.LastNameTextEdit_EditValueChanging);
            // 
            // tabNavigationPage2
            // 
            this.tabNavigationPage2.Caption = "Место жительства";
            this.tabNavigationPage2.Controls.Add(this.labelControl25);
            this.tabNavigationPage2.Controls.Add(this.labelControl24);
            this.tabNavigationPage2.Controls.Add(this.labelControl23);
            this.tabNavigationPage2.Controls.Add(this.meForeignLocation);
            this.tabNavigationPage2.Controls.Add(this.labelControl35);
            this.tabNavigationPage2.Controls.Add(this.textEdit25);
            this.tabNavigationPage2.Controls.Add(this.labelControl22);
            this.tabNavigationPage2.Controls.Add(this.tedPhoneNumber);
            this.tabNavigationPage2.Controls.Add(this.gcHomeAddress);
            this.tabNavigationPage2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabNavigationPage2.Name = "tabNavigationPage2";
            this.tabNavigationPage2.Size = new System.Drawing.Size(949, 540);
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(136, 416);
            this.labelControl25.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(85, 19);
            this.labelControl25.TabIndex = 51;
            this.labelControl25.Text = "за рубежом";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(84, 387);
            this.labelControl24.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(132, 19);
            this.labelControl24.TabIndex = 50;
            this.labelControl24.Text = "место жительства";
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(18, 360);
            this.labelControl23.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(196, 19);
            this.labelControl23.TabIndex = 49;
            this.labelControl23.Text = "Для иностранных граждан";
            // 
            // meForeignLocation
            // 
            this.meForeignLocation.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "ForeignAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.meForeignLocation.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.meForeignLocation.Location = new System.Drawing.Point(237, 356);
            this.meForeignLocation.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.meForeignLocation.Name = "meForeignLocation";
            this.meForeignLocation.Properties.MaxLength = 255;
            this.meForeignLocation.Size = new System.Drawing.Size(575, 103);
            this.meForeignLocation.TabIndex = 14;
            // 
            // labelControl35
            // 
            this.labelControl35.Location = new System.Drawing.Point(90, 324);
            this.labelControl35.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(130, 19);
            this.labelControl35.TabIndex = 43;
            this.labelControl35.Text = "Рабочий телефон";
            // 
            // textEdit25
            // 
            this.textEdit25.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "WorkPhone", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit25.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit25.Location = new System.Drawing.Point(237, 321);
            this.textEdit25.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit25.Name = "textEdit25";
            this.textEdit25.Properties.MaxLength = 200;
            this.textEdit25.Size = new System.Drawing.Size(504, 26);
            this.textEdit25.TabIndex = 13;
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(75, 280);
            this.labelControl22.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(145, 19);
            this.labelControl22.TabIndex = 39;
            this.labelControl22.Text = "Домашний телефон";
            // 
            // tedPhoneNumber
            // 
            this.tedPhoneNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "HomePhone", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedPhoneNumber.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.tedPhoneNumber.Location = new System.Drawing.Point(237, 277);
            this.tedPhoneNumber.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tedPhoneNumber.Name = "tedPhoneNumber";
            this.tedPhoneNumber.Properties.MaxLength = 200;
            this.tedPhoneNumber.Size = new System.Drawing.Size(504, 26);
            this.tedPhoneNumber.TabIndex = 12;
            // 
            // gcHomeAddress
            // 
            this.gcHomeAddress.Controls.Add(this.textEdit8);
            this.gcHomeAddress.Controls.Add(this.sbuttonKladr);
            this.gcHomeAddress.Controls.Add(this.labelControl21);
            this.gcHomeAddress.Controls.Add(this.medDescription);
            this.gcHomeAddress.Controls.Add(this.textEdit15);
            this.gcHomeAddress.Controls.Add(this.labelControl20);
            this.gcHomeAddress.Controls.Add(this.textEdit14);
            this.gcHomeAddress.Controls.Add(this.labelControl19);
            this.gcHomeAddress.Controls.Add(this.textEdit13);
            this.gcHomeAddress.Controls.Add(this.labelControl18);
            this.gcHomeAddress.Controls.Add(this.textEdit12);
            this.gcHomeAddress.Controls.Add(this.labelControl17);
            this.gcHomeAddress.Controls.Add(this.textEdit11);
            this.gcHomeAddress.Controls.Add(this.labelControl16);
            this.gcHomeAddress.Controls.Add(this.textEdit10);
            this.gcHomeAddress.Controls.Add(this.labelControl15);
            this.gcHomeAddress.Controls.Add(this.textEdit9);
            this.gcHomeAddress.Controls.Add(this.labelControl14);
            this.gcHomeAddress.Controls.Add(this.RegionLookUp);
            this.gcHomeAddress.Controls.Add(this.labelControl13);
            this.gcHomeAddress.Controls.Add(this.labelControl12);
            this.gcHomeAddress.Controls.Add(this.CountryLookUp);
            this.gcHomeAddress.Controls.Add(this.labelControl9);
            this.gcHomeAddress.Location = new System.Drawing.Point(4, 5);
            this.gcHomeAddress.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gcHomeAddress.Name = "gcHomeAddress";
            this.gcHomeAddress.Size = new System.Drawing.Size(939, 246);
            this.gcHomeAddress.TabIndex = 0;
            this.gcHomeAddress.Text = "Домашний адрес";
            this.gcHomeAddress.Paint += new System.Windows.Forms.PaintEventHandler(this.groupControl2_Paint);
            // 
            // textEdit8
            // 
            this.textEdit8.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "ZipCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit8.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit8.Location = new System.Drawing.Point(400, 36);
            this.textEdit8.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit8.Name = "textEdit8";
            this.textEdit8.Properties.MaxLength = 6;
            this.textEdit8.Size = new System.Drawing.Size(189, 26);
            this.textEdit8.TabIndex = 1;
            // 
            // sbuttonKladr
            // 
            this.sbuttonKladr.Location = new System.Drawing.Point(792, 163);
            this.sbuttonKladr.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.sbuttonKladr.Name = "sbuttonKladr";
            this.sbuttonKladr.Size = new System.Drawing.Size(120, 27);
            this.sbuttonKladr.TabIndex = 11;
            this.sbuttonKladr.Text = "КЛАДР...";
            this.sbuttonKladr.Click += new System.EventHandler(this.sbuttonKladr_Click);
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(18, 171);
            this.labelControl21.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(189, 19);
            this.labelControl21.TabIndex = 36;
            this.labelControl21.Text = "Неструктурируемая часть";
            // 
            // medDescription
            // 
            this.medDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "NonStruct", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.medDescription.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.medDescription.Location = new System.Drawing.Point(233, 160);
            this.medDescription.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.medDescription.Name = "medDescription";
            this.medDescription.Properties.MaxLength = 255;
            this.medDescription.Size = new System.Drawing.Size(552, 68);
            this.medDescription.TabIndex = 10;
            // 
            // textEdit15
            // 
            this.textEdit15.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "Apartment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit15.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit15.Location = new System.Drawing.Point(829, 108);
            this.textEdit15.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit15.Name = "textEdit15";
            this.textEdit15.Size = new System.Drawing.Size(82, 26);
            this.textEdit15.TabIndex = 9;
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(801, 113);
            this.labelControl20.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(23, 19);
            this.labelControl20.TabIndex = 18;
            this.labelControl20.Text = "Кв.";
            // 
            // textEdit14
            // 
            this.textEdit14.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "Block", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit14.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit14.Location = new System.Drawing.Point(701, 108);
            this.textEdit14.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit14.Name = "textEdit14";
            this.textEdit14.Size = new System.Drawing.Size(78, 26);
            this.textEdit14.TabIndex = 8;
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(648, 113);
            this.labelControl19.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(42, 19);
            this.labelControl19.TabIndex = 16;
            this.labelControl19.Text = "Корп.";
            // 
            // textEdit13
            // 
            this.textEdit13.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "Building", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit13.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit13.Location = new System.Drawing.Point(400, 108);
            this.textEdit13.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit13.Name = "textEdit13";
            this.textEdit13.Size = new System.Drawing.Size(87, 26);
            this.textEdit13.TabIndex = 7;
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(361, 113);
            this.labelControl18.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(30, 19);
            this.labelControl18.TabIndex = 14;
            this.labelControl18.Text = "Дом";
            // 
            // textEdit12
            // 
            this.textEdit12.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "Locality", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit12.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit12.Location = new System.Drawing.Point(699, 74);
            this.textEdit12.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit12.Name = "textEdit12";
            this.textEdit12.Size = new System.Drawing.Size(213, 26);
            this.textEdit12.TabIndex = 5;
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(607, 77);
            this.labelControl17.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(78, 19);
            this.labelControl17.TabIndex = 12;
            this.labelControl17.Text = "Нас. пункт";
            // 
            // textEdit11
            // 
            this.textEdit11.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "Street", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit11.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit11.Location = new System.Drawing.Point(73, 108);
            this.textEdit11.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit11.Name = "textEdit11";
            this.textEdit11.Size = new System.Drawing.Size(238, 26);
            this.textEdit11.TabIndex = 6;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(18, 113);
            this.labelControl16.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(44, 19);
            this.labelControl16.TabIndex = 10;
            this.labelControl16.Text = "Улица";
            // 
            // textEdit10
            // 
            this.textEdit10.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "City", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit10.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit10.Location = new System.Drawing.Point(400, 74);
            this.textEdit10.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit10.Name = "textEdit10";
            this.textEdit10.Size = new System.Drawing.Size(189, 26);
            this.textEdit10.TabIndex = 4;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(345, 75);
            this.labelControl15.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(44, 19);
            this.labelControl15.TabIndex = 8;
            this.labelControl15.Text = "Город";
            // 
            // textEdit9
            // 
            this.textEdit9.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "Area", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit9.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.textEdit9.Location = new System.Drawing.Point(73, 70);
            this.textEdit9.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEdit9.Name = "textEdit9";
            this.textEdit9.Size = new System.Drawing.Size(238, 26);
            this.textEdit9.TabIndex = 3;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(19, 75);
            this.labelControl14.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(44, 19);
            this.labelControl14.TabIndex = 6;
            this.labelControl14.Text = "Район";
            // 
            // RegionLookUp
            // 
            this.RegionLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "RegionId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.RegionLookUp.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.RegionLookUp.Location = new System.Drawing.Point(701, 33);
            this.RegionLookUp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.RegionLookUp.Name = "RegionLookUp";
            this.RegionLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RegionLookUp.Properties.NullText = "";
            this.RegionLookUp.Properties.ShowClearButton = false;
            this.RegionLookUp.Properties.ShowFooter = false;
            this.RegionLookUp.Properties.View = this.gridView1;
            this.RegionLookUp.Size = new System.Drawing.Size(211, 26);
            this.RegionLookUp.TabIndex = 2;
            this.RegionLookUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegionLookUp_KeyDown);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.gridColumn6});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(638, 39);
            this.labelControl13.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(51, 19);
            this.labelControl13.TabIndex = 4;
            this.labelControl13.Text = "Регион";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(336, 39);
            this.labelControl12.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(52, 19);
            this.labelControl12.TabIndex = 2;
            this.labelControl12.Text = "Индекс";
            // 
            // CountryLookUp
            // 
            this.CountryLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "CountryId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CountryLookUp.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.privatePersonControlBindingSource, "IsReadOnly", true));
            this.CountryLookUp.Location = new System.Drawing.Point(73, 36);
            this.CountryLookUp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CountryLookUp.Name = "CountryLookUp";
            this.CountryLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CountryLookUp.Properties.NullText = "";
            this.CountryLookUp.Properties.ShowClearButton = false;
            this.CountryLookUp.Properties.ShowFooter = false;
            this.CountryLookUp.Properties.View = this.searchLookUpEdit2View;
            this.CountryLookUp.Size = new System.Drawing.Size(238, 26);
            this.CountryLookUp.TabIndex = 0;
            this.CountryLookUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CountryLookUp_KeyDown);
            // 
            // searchLookUpEdit2View
            // 
            this.searchLookUpEdit2View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn4});
            this.searchLookUpEdit2View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.searchLookUpEdit2View.Name = "searchLookUpEdit2View";
            this.searchLookUpEdit2View.OptionsCustomization.AllowColumnMoving = false;
            this.searchLookUpEdit2View.OptionsCustomization.AllowFilter = false;
            this.searchLookUpEdit2View.OptionsCustomization.AllowQuickHideColumns = false;
            this.searchLookUpEdit2View.OptionsMenu.EnableColumnMenu = false;
            this.searchLookUpEdit2View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.searchLookUpEdit2View.OptionsView.ShowColumnHeaders = false;
            this.searchLookUpEdit2View.OptionsView.ShowGroupPanel = false;
            this.searchLookUpEdit2View.OptionsView.ShowIndicator = false;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(9, 39);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(52, 19);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "Страна";
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // privatePersonEditBindingSource
            // 
            this.privatePersonEditBindingSource.DataSource = typeof(DrasaVex.Domain.PrivatePerson.Edit.PrivatePersonEdit);
            // 
            // privatePersonControlBindingSource
            // 
            this.privatePersonControlBindingSource.DataSource = typeof(DrasaVex.Client.Desktop.PrivatePerson.PrivatePersonControl);
            // 
            // Id
            // 
            this.Id.Caption = "Id";
            this.Id.FieldName = "Id";
            this.Id.Name = "Id";
            // 
            // ShortName
            // 
            this.ShortName.Caption = "ShortName";
            this.ShortName.FieldName = "ShortName";
            this.ShortName.Name = "ShortName";
            this.ShortName.Visible = true;
            this.ShortName.VisibleIndex = 0;
            // 
            // certificateEditBindingSource
            // 
            this.certificateEditBindingSource.DataSource = typeof(DrasaVex.Domain.Certificate.Edit.CertificateEdit);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "gridColumn1";
            this.gridColumn1.FieldName = "Id";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "gridColumn2";
            this.gridColumn2.FieldName = "Name";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            // 
            // addressEditBindingSource
            // 
            this.addressEditBindingSource.DataSource = typeof(DrasaVex.Domain.Address.Edit.AddressEdit);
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
            // gridColumn3
            // 
            this.gridColumn3.Caption = "gridColumn3";
            this.gridColumn3.FieldName = "Id";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "gridColumn4";
            this.gridColumn4.FieldName = "ShortName";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 0;
            // 
            // PrivatePersonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.tabPane1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PrivatePersonControl";
            this.Size = new System.Drawing.Size(975, 608);
            this.Load += new System.EventHandler(this.PrivatePersonControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
            this.tabPane1.ResumeLayout(false);
            this.tabNavigationPage1.ResumeLayout(false);
            this.tabNavigationPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SnilsTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit26.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CitizenshipLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BirthDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BirthDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsFemailGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsMailGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InnTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcIdentity)).EndInit();
            this.gcIdentity.ResumeLayout(false);
            this.gcIdentity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PersonalIdentityTypeLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IssueDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IssueDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LastNameTextEdit.Properties)).EndInit();
            this.tabNavigationPage2.ResumeLayout(false);
            this.tabNavigationPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meForeignLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit25.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPhoneNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcHomeAddress)).EndInit();
            this.gcHomeAddress.ResumeLayout(false);
            this.gcHomeAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit15.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit14.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit13.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegionLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountryLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit2View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.privatePersonEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.privatePersonControlBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.certificateEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressEditBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraBars.Navigation.TabPane tabPane1;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage1;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage2;
        private DevExpress.XtraEditors.DateEdit BirthDateEdit;
        private DevExpress.XtraEditors.CheckEdit IsFemailGender;
        private DevExpress.XtraEditors.CheckEdit IsMailGender;
        private DevExpress.XtraEditors.TextEdit InnTextEdit;
        private DevExpress.XtraEditors.TextEdit textEdit3;
        private DevExpress.XtraEditors.TextEdit textEdit2;
        private DevExpress.XtraEditors.GroupControl gcIdentity;
        private DevExpress.XtraEditors.TextEdit textEdit7;
        private DevExpress.XtraEditors.DateEdit IssueDateEdit;
        private DevExpress.XtraEditors.TextEdit textEdit6;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit textEdit5;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit LastNameTextEdit;
        private DevExpress.XtraEditors.GroupControl gcHomeAddress;
        private DevExpress.XtraEditors.SearchLookUpEdit CitizenshipLookUp;
        private DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEdit1View;
        private DevExpress.XtraEditors.TextEdit textEdit15;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.TextEdit textEdit14;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.TextEdit textEdit13;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.TextEdit textEdit12;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.TextEdit textEdit11;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit textEdit10;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit textEdit9;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.SearchLookUpEdit RegionLookUp;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.SearchLookUpEdit CountryLookUp;
        private DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEdit2View;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.SimpleButton sbuttonKladr;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.MemoEdit medDescription;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.TextEdit tedPhoneNumber;
        private DevExpress.XtraEditors.TextEdit textEdit8;
        private DevExpress.XtraEditors.MemoEdit meForeignLocation;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.TextEdit textEdit25;
        private DevExpress.XtraEditors.TextEdit textEdit26;
        private System.Windows.Forms.BindingSource privatePersonEditBindingSource;
        private DevExpress.XtraEditors.SearchLookUpEdit PersonalIdentityTypeLookup;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private System.Windows.Forms.BindingSource certificateEditBindingSource;
        private System.Windows.Forms.BindingSource addressEditBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn Id;
        private DevExpress.XtraGrid.Columns.GridColumn ShortName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private System.Windows.Forms.BindingSource privatePersonControlBindingSource;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.TextEdit SnilsTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl27;
    }
}
