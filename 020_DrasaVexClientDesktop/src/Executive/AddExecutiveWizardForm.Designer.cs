namespace DrasaVex.Client.Desktop.Executive
{
    partial class AddExecutiveWizardForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddExecutiveWizardForm));
            this.employeeEditBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.privatePersonListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.PrivatePersonGridControl = new DevExpress.XtraGrid.GridControl();
            this.PrivatePersonGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPatrName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateOfBirth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCertificateData = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddressData = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ExistingPrivatePersonPage = new DevExpress.XtraWizard.WizardPage();
            this.PrivatePersonInfoButton = new DevExpress.XtraEditors.SimpleButton();
            this.RefreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.EmployeePage = new DevExpress.XtraWizard.WizardPage();
            this.label4 = new System.Windows.Forms.Label();
            this.EmailEdt = new DevExpress.XtraEditors.TextEdit();
            this.PositionBtn = new DevExpress.XtraEditors.SimpleButton();
            this.ShowInBranches = new DevExpress.XtraEditors.CheckEdit();
            this.FaxEdit = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.WorkPhoneEdit = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.IsChiefExecutive = new DevExpress.XtraEditors.CheckEdit();
            this.PositionLookUp = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.searchLookUpEdit2View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.NewPrivatePersonPage = new DevExpress.XtraWizard.WizardPage();
            this.CompletPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.SelectModePage = new DevExpress.XtraWizard.WizardPage();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.IsNewEnvoy = new DevExpress.XtraEditors.CheckEdit();
            this.IsUseExistPrivatePerson = new DevExpress.XtraEditors.CheckEdit();
            this.IsNewPrivatePerson = new DevExpress.XtraEditors.CheckEdit();
            this.WelcomePage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.WizardCtrl = new DevExpress.XtraWizard.WizardControl();
            this.WarrantPage = new DevExpress.XtraWizard.WizardPage();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.teKpp = new DevExpress.XtraEditors.TextEdit();
            this.bindingSubject = new System.Windows.Forms.BindingSource(this.components);
            this.teName = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.teInn = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.importMCD = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.employeeEditBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.privatePersonListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrivatePersonGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrivatePersonGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.ExistingPrivatePersonPage.SuspendLayout();
            this.EmployeePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmailEdt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShowInBranches.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkPhoneEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsChiefExecutive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit2View)).BeginInit();
            this.SelectModePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IsNewEnvoy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsUseExistPrivatePerson.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsNewPrivatePerson.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WizardCtrl)).BeginInit();
            this.WizardCtrl.SuspendLayout();
            this.WarrantPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teKpp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSubject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teInn.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // employeeEditBindingSource
            // 
            this.employeeEditBindingSource.DataSource = typeof(DrasaVex.Domain.Employee.Edit.EmployeeEdit);
            // 
            // privatePersonListBindingSource
            // 
            this.privatePersonListBindingSource.DataSource = typeof(DrasaVex.Domain.PrivatePerson.Info.PrivatePersonLightInfoList);
            // 
            // dxValidationProvider
            // 
            this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.PrivatePersonGridControl;
            this.gridView1.Name = "gridView1";
            // 
            // PrivatePersonGridControl
            // 
            this.PrivatePersonGridControl.DataSource = this.privatePersonListBindingSource;
            this.PrivatePersonGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PrivatePersonGridControl.Location = new System.Drawing.Point(4, 4);
            this.PrivatePersonGridControl.MainView = this.PrivatePersonGridView;
            this.PrivatePersonGridControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PrivatePersonGridControl.Name = "PrivatePersonGridControl";
            this.PrivatePersonGridControl.Size = new System.Drawing.Size(982, 531);
            this.PrivatePersonGridControl.TabIndex = 0;
            this.PrivatePersonGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PrivatePersonGridView,
            this.gridView2,
            this.gridView1});
            // 
            // PrivatePersonGridView
            // 
            this.PrivatePersonGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colId,
            this.colLastName,
            this.colFirstName,
            this.colPatrName,
            this.colDateOfBirth,
            this.colInn,
            this.colCertificateData,
            this.colAddressData});
            this.PrivatePersonGridView.GridControl = this.PrivatePersonGridControl;
            this.PrivatePersonGridView.Name = "PrivatePersonGridView";
            this.PrivatePersonGridView.OptionsBehavior.Editable = false;
            this.PrivatePersonGridView.OptionsBehavior.ReadOnly = true;
            this.PrivatePersonGridView.OptionsCustomization.AllowColumnMoving = false;
            this.PrivatePersonGridView.OptionsCustomization.AllowFilter = false;
            this.PrivatePersonGridView.OptionsCustomization.AllowGroup = false;
            this.PrivatePersonGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.PrivatePersonGridView.OptionsFind.AlwaysVisible = true;
            this.PrivatePersonGridView.OptionsMenu.EnableColumnMenu = false;
            this.PrivatePersonGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.PrivatePersonGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.PrivatePersonGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.PrivatePersonGridView.OptionsView.ShowGroupPanel = false;
            this.PrivatePersonGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.PrivatePersonGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.PrivatePersonGridView.DoubleClick += new System.EventHandler(this.PrivatePersonGridView_DoubleClick);
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            this.colId.OptionsColumn.ReadOnly = true;
            // 
            // colLastName
            // 
            this.colLastName.Caption = "Фамилия";
            this.colLastName.FieldName = "LastName";
            this.colLastName.Name = "colLastName";
            this.colLastName.OptionsColumn.ReadOnly = true;
            this.colLastName.Visible = true;
            this.colLastName.VisibleIndex = 0;
            this.colLastName.Width = 91;
            // 
            // colFirstName
            // 
            this.colFirstName.Caption = "Имя";
            this.colFirstName.FieldName = "FirstName";
            this.colFirstName.Name = "colFirstName";
            this.colFirstName.OptionsColumn.ReadOnly = true;
            this.colFirstName.Visible = true;
            this.colFirstName.VisibleIndex = 1;
            this.colFirstName.Width = 91;
            // 
            // colPatrName
            // 
            this.colPatrName.Caption = "Отчество";
            this.colPatrName.FieldName = "PatrName";
            this.colPatrName.Name = "colPatrName";
            this.colPatrName.OptionsColumn.ReadOnly = true;
            this.colPatrName.Visible = true;
            this.colPatrName.VisibleIndex = 2;
            this.colPatrName.Width = 91;
            // 
            // colDateOfBirth
            // 
            this.colDateOfBirth.Caption = "Дата рождения";
            this.colDateOfBirth.FieldName = "DateOfBirth";
            this.colDateOfBirth.Name = "colDateOfBirth";
            this.colDateOfBirth.OptionsColumn.ReadOnly = true;
            // 
            // colInn
            // 
            this.colInn.Caption = "ИНН";
            this.colInn.FieldName = "Inn";
            this.colInn.Name = "colInn";
            this.colInn.OptionsColumn.ReadOnly = true;
            this.colInn.Visible = true;
            this.colInn.VisibleIndex = 3;
            this.colInn.Width = 91;
            // 
            // colCertificateData
            // 
            this.colCertificateData.Caption = "Удостоверение личности";
            this.colCertificateData.FieldName = "CertificateData";
            this.colCertificateData.MinWidth = 150;
            this.colCertificateData.Name = "colCertificateData";
            this.colCertificateData.OptionsColumn.ReadOnly = true;
            this.colCertificateData.Visible = true;
            this.colCertificateData.VisibleIndex = 4;
            this.colCertificateData.Width = 150;
            // 
            // colAddressData
            // 
            this.colAddressData.Caption = "Адрес";
            this.colAddressData.FieldName = "AddressData";
            this.colAddressData.Name = "colAddressData";
            this.colAddressData.OptionsColumn.ReadOnly = true;
            this.colAddressData.Visible = true;
            this.colAddressData.VisibleIndex = 5;
            this.colAddressData.Width = 173;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.PrivatePersonGridControl;
            this.gridView2.Name = "gridView2";
            // 
            // ExistingPrivatePersonPage
            // 
            this.ExistingPrivatePersonPage.Controls.Add(this.PrivatePersonInfoButton);
            this.ExistingPrivatePersonPage.Controls.Add(this.RefreshButton);
            this.ExistingPrivatePersonPage.Controls.Add(this.PrivatePersonGridControl);
            this.ExistingPrivatePersonPage.DescriptionText = "Если нужное лицо в списке отсутствует, вернитесь назад и выберите режим \"Создавать" +
    " новую запись о физическом лице\".";
            this.ExistingPrivatePersonPage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ExistingPrivatePersonPage.Name = "ExistingPrivatePersonPage";
            this.ExistingPrivatePersonPage.Size = new System.Drawing.Size(1003, 595);
            this.ExistingPrivatePersonPage.Text = "Найдите и выберите физическое лицо в списке";
            // 
            // PrivatePersonInfoButton
            // 
            this.PrivatePersonInfoButton.Location = new System.Drawing.Point(626, 544);
            this.PrivatePersonInfoButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PrivatePersonInfoButton.Name = "PrivatePersonInfoButton";
            this.PrivatePersonInfoButton.Size = new System.Drawing.Size(357, 37);
            this.PrivatePersonInfoButton.TabIndex = 2;
            this.PrivatePersonInfoButton.Text = "Просмотреть сведения о выбранном лице ...";
            this.PrivatePersonInfoButton.Click += new System.EventHandler(this.PrivatePersonInfoButton_Click);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Location = new System.Drawing.Point(4, 544);
            this.RefreshButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(246, 37);
            this.RefreshButton.TabIndex = 1;
            this.RefreshButton.Text = "Обновить список";
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // EmployeePage
            // 
            this.EmployeePage.Controls.Add(this.label4);
            this.EmployeePage.Controls.Add(this.EmailEdt);
            this.EmployeePage.Controls.Add(this.PositionBtn);
            this.EmployeePage.Controls.Add(this.ShowInBranches);
            this.EmployeePage.Controls.Add(this.FaxEdit);
            this.EmployeePage.Controls.Add(this.label3);
            this.EmployeePage.Controls.Add(this.WorkPhoneEdit);
            this.EmployeePage.Controls.Add(this.label2);
            this.EmployeePage.Controls.Add(this.IsChiefExecutive);
            this.EmployeePage.Controls.Add(this.PositionLookUp);
            this.EmployeePage.Controls.Add(this.label1);
            this.EmployeePage.DescriptionText = "";
            this.EmployeePage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.EmployeePage.Name = "EmployeePage";
            this.EmployeePage.Size = new System.Drawing.Size(1003, 595);
            this.EmployeePage.Text = "Заполните данные о должностном лице";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(100, 178);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 19);
            this.label4.TabIndex = 35;
            this.label4.Text = "E-Mail";
            // 
            // EmailEdt
            // 
            this.EmailEdt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.employeeEditBindingSource, "Email", true));
            this.EmailEdt.Location = new System.Drawing.Point(160, 172);
            this.EmailEdt.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.EmailEdt.Name = "EmailEdt";
            this.EmailEdt.Size = new System.Drawing.Size(429, 26);
            this.EmailEdt.TabIndex = 34;
            // 
            // PositionBtn
            // 
            this.PositionBtn.Image = ((System.Drawing.Image)(resources.GetObject("PositionBtn.Image")));
            this.PositionBtn.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.PositionBtn.Location = new System.Drawing.Point(750, 15);
            this.PositionBtn.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PositionBtn.Name = "PositionBtn";
            this.PositionBtn.Size = new System.Drawing.Size(232, 37);
            this.PositionBtn.TabIndex = 33;
            this.PositionBtn.Text = "Справочник должностей";
            this.PositionBtn.ToolTip = "Открыть справочник должностей";
            this.PositionBtn.Click += new System.EventHandler(this.PositionBtn_Click);
            // 
            // ShowInBranches
            // 
            this.ShowInBranches.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.employeeEditBindingSource, "ShowInBranches", true));
            this.ShowInBranches.Location = new System.Drawing.Point(158, 210);
            this.ShowInBranches.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ShowInBranches.Name = "ShowInBranches";
            this.ShowInBranches.Properties.Caption = "Показывать во всех подразделениях";
            this.ShowInBranches.Size = new System.Drawing.Size(562, 23);
            this.ShowInBranches.TabIndex = 8;
            // 
            // FaxEdit
            // 
            this.FaxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.employeeEditBindingSource, "Fax", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FaxEdit.Location = new System.Drawing.Point(160, 134);
            this.FaxEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.FaxEdit.Name = "FaxEdit";
            this.FaxEdit.Size = new System.Drawing.Size(429, 26);
            this.FaxEdit.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(100, 139);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 19);
            this.label3.TabIndex = 6;
            this.label3.Text = "Факс";
            // 
            // WorkPhoneEdit
            // 
            this.WorkPhoneEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.employeeEditBindingSource, "Phone", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.WorkPhoneEdit.Location = new System.Drawing.Point(160, 96);
            this.WorkPhoneEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.WorkPhoneEdit.Name = "WorkPhoneEdit";
            this.WorkPhoneEdit.Size = new System.Drawing.Size(429, 26);
            this.WorkPhoneEdit.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 101);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(139, 19);
            this.label2.TabIndex = 4;
            this.label2.Text = "Рабочий телефон";
            // 
            // IsChiefExecutive
            // 
            this.IsChiefExecutive.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.employeeEditBindingSource, "IsChiefExecutive", true));
            this.IsChiefExecutive.Location = new System.Drawing.Point(160, 58);
            this.IsChiefExecutive.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.IsChiefExecutive.Name = "IsChiefExecutive";
            this.IsChiefExecutive.Properties.Caption = "Согласно учредительным документам, является руководителем организации";
            this.IsChiefExecutive.Size = new System.Drawing.Size(822, 23);
            this.IsChiefExecutive.TabIndex = 3;
            // 
            // PositionLookUp
            // 
            this.PositionLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.employeeEditBindingSource, "PositionId", true));
            this.PositionLookUp.EditValue = "";
            this.PositionLookUp.Location = new System.Drawing.Point(158, 20);
            this.PositionLookUp.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PositionLookUp.Name = "PositionLookUp";
            this.PositionLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PositionLookUp.Properties.NullText = "";
            this.PositionLookUp.Properties.PopupFormSize = new System.Drawing.Size(320, 200);
            this.PositionLookUp.Properties.ShowClearButton = false;
            this.PositionLookUp.Properties.View = this.searchLookUpEdit2View;
            this.PositionLookUp.Size = new System.Drawing.Size(432, 26);
            this.PositionLookUp.TabIndex = 2;
            // 
            // searchLookUpEdit2View
            // 
            this.searchLookUpEdit2View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.searchLookUpEdit2View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.searchLookUpEdit2View.Name = "searchLookUpEdit2View";
            this.searchLookUpEdit2View.OptionsCustomization.AllowColumnMoving = false;
            this.searchLookUpEdit2View.OptionsCustomization.AllowFilter = false;
            this.searchLookUpEdit2View.OptionsCustomization.AllowQuickHideColumns = false;
            this.searchLookUpEdit2View.OptionsMenu.EnableColumnMenu = false;
            this.searchLookUpEdit2View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.searchLookUpEdit2View.OptionsView.EnableAppearanceEvenRow = true;
            this.searchLookUpEdit2View.OptionsView.ShowColumnHeaders = false;
            this.searchLookUpEdit2View.OptionsView.ShowGroupPanel = false;
            this.searchLookUpEdit2View.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.searchLookUpEdit2View.OptionsView.ShowIndicator = false;
            this.searchLookUpEdit2View.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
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
            this.gridColumn2.FieldName = "ShortName";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(52, 26);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Должность";
            // 
            // NewPrivatePersonPage
            // 
            this.NewPrivatePersonPage.DescriptionText = "В данный момент все сведения заполнять необязательно, это можно будет сделать поз" +
    "днее.";
            this.NewPrivatePersonPage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.NewPrivatePersonPage.Name = "NewPrivatePersonPage";
            this.NewPrivatePersonPage.Size = new System.Drawing.Size(1003, 595);
            this.NewPrivatePersonPage.Text = "Заполните сведения о физическом лице";
            // 
            // CompletPage
            // 
            this.CompletPage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CompletPage.Name = "CompletPage";
            this.CompletPage.Size = new System.Drawing.Size(818, 630);
            this.CompletPage.Visible = false;
            // 
            // SelectModePage
            // 
            this.SelectModePage.Controls.Add(this.labelControl9);
            this.SelectModePage.Controls.Add(this.labelControl8);
            this.SelectModePage.Controls.Add(this.labelControl7);
            this.SelectModePage.Controls.Add(this.labelControl6);
            this.SelectModePage.Controls.Add(this.labelControl5);
            this.SelectModePage.Controls.Add(this.labelControl3);
            this.SelectModePage.Controls.Add(this.labelControl4);
            this.SelectModePage.Controls.Add(this.labelControl2);
            this.SelectModePage.Controls.Add(this.labelControl1);
            this.SelectModePage.Controls.Add(this.IsNewEnvoy);
            this.SelectModePage.Controls.Add(this.IsUseExistPrivatePerson);
            this.SelectModePage.Controls.Add(this.IsNewPrivatePerson);
            this.SelectModePage.DescriptionText = "";
            this.SelectModePage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.SelectModePage.Name = "SelectModePage";
            this.SelectModePage.Size = new System.Drawing.Size(1003, 595);
            this.SelectModePage.Text = "Создавать новую запись о физическим лице или воспользоваться уже существующей?";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.labelControl9.Location = new System.Drawing.Point(80, 392);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(396, 19);
            this.labelControl9.TabIndex = 11;
            this.labelControl9.Text = "сдающей отчетность от имени текущей организации.";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl8.Appearance.Options.UseForeColor = true;
            this.labelControl8.Location = new System.Drawing.Point(80, 362);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(634, 19);
            this.labelControl8.TabIndex = 10;
            this.labelControl8.Text = "Этот режим создает новую запись об организации - уполномоченном представителе,";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl7.Appearance.Options.UseForeColor = true;
            this.labelControl7.Location = new System.Drawing.Point(80, 278);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(556, 19);
            this.labelControl7.TabIndex = 9;
            this.labelControl7.Text = "Сведения о таком лице, однако, уже должны быть введены в базу данных.";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl6.Appearance.Options.UseForeColor = true;
            this.labelControl6.Location = new System.Drawing.Point(80, 248);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(387, 19);
            this.labelControl6.TabIndex = 8;
            this.labelControl6.Text = "заполнять, редактировать и хранить в одном месте.";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.Location = new System.Drawing.Point(80, 221);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(631, 19);
            this.labelControl5.TabIndex = 7;
            this.labelControl5.Text = "В этом случае личные данные о лице (ФИО, паспортные данные, адрес и пр.) можно";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(80, 191);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(659, 19);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "должностей на разных предприятиях (например, бухгалтер в нескольких организациях" +
    ").";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(80, 165);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(641, 19);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "Этим режимом выгодно воспользоваться, если одно и то же лицо занимает несколько";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(80, 77);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(621, 19);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "если ФИО нового должностного лица еще ни разу не фигурировало в базе данных.";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(80, 50);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(303, 19);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Этим режимом следует воспользоваться,";
            // 
            // IsNewEnvoy
            // 
            this.IsNewEnvoy.Location = new System.Drawing.Point(18, 324);
            this.IsNewEnvoy.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.IsNewEnvoy.Name = "IsNewEnvoy";
            this.IsNewEnvoy.Properties.Caption = "Создать новую запись об организации - уполномоченном представителе";
            this.IsNewEnvoy.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Inactive;
            this.IsNewEnvoy.Properties.RadioGroupIndex = 0;
            this.IsNewEnvoy.Size = new System.Drawing.Size(822, 23);
            this.IsNewEnvoy.TabIndex = 2;
            this.IsNewEnvoy.TabStop = false;
            // 
            // IsUseExistPrivatePerson
            // 
            this.IsUseExistPrivatePerson.Location = new System.Drawing.Point(18, 129);
            this.IsUseExistPrivatePerson.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.IsUseExistPrivatePerson.Name = "IsUseExistPrivatePerson";
            this.IsUseExistPrivatePerson.Properties.Caption = "Воспользоваться уже существующей записью о физическом лице";
            this.IsUseExistPrivatePerson.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Inactive;
            this.IsUseExistPrivatePerson.Properties.RadioGroupIndex = 0;
            this.IsUseExistPrivatePerson.Size = new System.Drawing.Size(822, 23);
            this.IsUseExistPrivatePerson.TabIndex = 1;
            this.IsUseExistPrivatePerson.TabStop = false;
            // 
            // IsNewPrivatePerson
            // 
            this.IsNewPrivatePerson.EditValue = true;
            this.IsNewPrivatePerson.Location = new System.Drawing.Point(18, 13);
            this.IsNewPrivatePerson.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.IsNewPrivatePerson.Name = "IsNewPrivatePerson";
            this.IsNewPrivatePerson.Properties.Caption = "Создать новую запись о физическом лице";
            this.IsNewPrivatePerson.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Inactive;
            this.IsNewPrivatePerson.Properties.RadioGroupIndex = 0;
            this.IsNewPrivatePerson.Size = new System.Drawing.Size(822, 23);
            this.IsNewPrivatePerson.TabIndex = 0;
            // 
            // WelcomePage
            // 
            this.WelcomePage.IntroductionText = "Этот мастер проведет Вас через последовательность шагов для добавления нового до" +
    "лжностного лица или представителя.";
            this.WelcomePage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.WelcomePage.Name = "WelcomePage";
            this.WelcomePage.ProceedText = "Для продолжения нажмите кнопку Далее";
            this.WelcomePage.Size = new System.Drawing.Size(818, 596);
            this.WelcomePage.Text = "Мастер добавления нового должностного лица или представителя";
            this.WelcomePage.Visible = false;
            // 
            // WizardCtrl
            // 
            this.WizardCtrl.CancelText = "Отмена";
            this.WizardCtrl.Controls.Add(this.WelcomePage);
            this.WizardCtrl.Controls.Add(this.SelectModePage);
            this.WizardCtrl.Controls.Add(this.CompletPage);
            this.WizardCtrl.Controls.Add(this.NewPrivatePersonPage);
            this.WizardCtrl.Controls.Add(this.EmployeePage);
            this.WizardCtrl.Controls.Add(this.ExistingPrivatePersonPage);
            this.WizardCtrl.Controls.Add(this.WarrantPage);
            this.WizardCtrl.Controls.Add(this.importMCD);
            this.WizardCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WizardCtrl.Location = new System.Drawing.Point(0, 0);
            this.WizardCtrl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.WizardCtrl.MinimumSize = new System.Drawing.Size(150, 146);
            this.WizardCtrl.Name = "WizardCtrl";
            this.WizardCtrl.NextText = "Далее >";
            this.WizardCtrl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomePage,
            this.SelectModePage,
            this.NewPrivatePersonPage,
            this.ExistingPrivatePersonPage,
            this.EmployeePage,
            this.WarrantPage,
            this.CompletPage});
            this.WizardCtrl.PreviousText = "< Назад";
            this.WizardCtrl.Size = new System.Drawing.Size(1035, 797);
            this.WizardCtrl.Text = "ddd";
            this.WizardCtrl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.WizardControl_SelectedPageChanging);
            this.WizardCtrl.FinishClick += new System.ComponentModel.CancelEventHandler(this.WizardControl_FinishClick);
            this.WizardCtrl.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.WizardControl_NextClick);
            this.WizardCtrl.CustomizeCommandButtons += new DevExpress.XtraWizard.WizardCustomizeCommandButtonsEventHandler(this.WizardControl_CustomizeCommandButtons);
            // 
            // WarrantPage
            // 
            this.WarrantPage.Controls.Add(this.groupControl1);
            this.WarrantPage.DescriptionText = "";
            this.WarrantPage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.WarrantPage.Name = "WarrantPage";
            this.WarrantPage.Size = new System.Drawing.Size(1003, 595);
            this.WarrantPage.Text = "Заполните данные об организации - уполномоченном представителе";
            this.WarrantPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.WarrantPage_PageValidating);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.teKpp);
            this.groupControl1.Controls.Add(this.teName);
            this.groupControl1.Controls.Add(this.label6);
            this.groupControl1.Controls.Add(this.teInn);
            this.groupControl1.Controls.Add(this.label7);
            this.groupControl1.Controls.Add(this.label8);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(1003, 216);
            this.groupControl1.TabIndex = 21;
            this.groupControl1.Text = "Организация- представитель";
            // 
            // teKpp
            // 
            this.teKpp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSubject, "Kpp", true));
            this.teKpp.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSubject, "Kpp", true));
            this.teKpp.Location = new System.Drawing.Point(393, 129);
            this.teKpp.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.teKpp.Name = "teKpp";
            this.teKpp.Properties.Mask.EditMask = "[0-9]{4}[0-9A-Z]{2}[0-9]{3}";
            this.teKpp.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.teKpp.Properties.Mask.ShowPlaceHolders = false;
            this.teKpp.Size = new System.Drawing.Size(184, 26);
            this.teKpp.TabIndex = 3;
            this.teKpp.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.teKpp_InvalidValue);
            this.teKpp.Leave += new System.EventHandler(this.teKpp_Leave);
            // 
            // bindingSubject
            // 
            this.bindingSubject.DataSource = typeof(DrasaVex.Domain.Subject.Edit.SubjectEdit);
            // 
            // teName
            // 
            this.teName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSubject, "Name", true));
            this.teName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSubject, "Name", true));
            this.teName.Location = new System.Drawing.Point(393, 51);
            this.teName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.teName.Name = "teName";
            this.teName.Size = new System.Drawing.Size(520, 26);
            this.teName.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(249, 56);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(115, 19);
            this.label6.TabIndex = 1;
            this.label6.Text = "Наименование";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // teInn
            // 
            this.teInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSubject, "Inn", true));
            this.teInn.Location = new System.Drawing.Point(393, 89);
            this.teInn.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.teInn.Name = "teInn";
            this.teInn.Properties.Mask.EditMask = "\\d{10}";
            this.teInn.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.teInn.Size = new System.Drawing.Size(184, 26);
            this.teInn.TabIndex = 2;
            this.teInn.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.teInn_InvalidValue);
            this.teInn.Leave += new System.EventHandler(this.teInn_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(327, 94);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 19);
            this.label7.TabIndex = 14;
            this.label7.Text = "ИНН";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(327, 133);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 19);
            this.label8.TabIndex = 15;
            this.label8.Text = "КПП";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // importMCD
            // 
            this.importMCD.Location = new System.Drawing.Point(68, 750);
            this.importMCD.Name = "importMCD";
            this.importMCD.Size = new System.Drawing.Size(216, 31);
            this.importMCD.TabIndex = 13;
            this.importMCD.Text = "Импортировать из МЧД";
            this.importMCD.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // AddExecutiveWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(1035, 797);
            this.Controls.Add(this.WizardCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddExecutiveWizardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Добавление нового должностного лица или представителя";
            this.Shown += new System.EventHandler(this.AddExecutiveWizardForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.employeeEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.privatePersonListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrivatePersonGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrivatePersonGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ExistingPrivatePersonPage.ResumeLayout(false);
            this.EmployeePage.ResumeLayout(false);
            this.EmployeePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmailEdt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShowInBranches.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkPhoneEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsChiefExecutive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit2View)).EndInit();
            this.SelectModePage.ResumeLayout(false);
            this.SelectModePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IsNewEnvoy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsUseExistPrivatePerson.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsNewPrivatePerson.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WizardCtrl)).EndInit();
            this.WizardCtrl.ResumeLayout(false);
            this.WarrantPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teKpp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSubject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teInn.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingSource employeeEditBindingSource;

        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;

        private DevExpress.XtraWizard.WelcomeWizardPage WelcomePage;
        private System.Windows.Forms.BindingSource privatePersonListBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.GridControl PrivatePersonGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView PrivatePersonGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colLastName;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstName;
        private DevExpress.XtraGrid.Columns.GridColumn colPatrName;
        private DevExpress.XtraGrid.Columns.GridColumn colDateOfBirth;
        private DevExpress.XtraGrid.Columns.GridColumn colInn;
        private DevExpress.XtraGrid.Columns.GridColumn colCertificateData;
        private DevExpress.XtraWizard.WizardPage ExistingPrivatePersonPage; 
        private DevExpress.XtraEditors.SimpleButton PrivatePersonInfoButton;
        private DevExpress.XtraEditors.SimpleButton RefreshButton;
        private DevExpress.XtraGrid.Columns.GridColumn colAddressData;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraWizard.WizardPage EmployeePage;
        private DevExpress.XtraEditors.CheckEdit ShowInBranches;
        private DevExpress.XtraEditors.TextEdit FaxEdit;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.TextEdit WorkPhoneEdit;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.CheckEdit IsChiefExecutive;
        private DevExpress.XtraEditors.SearchLookUpEdit PositionLookUp;
        private DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEdit2View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraWizard.WizardPage NewPrivatePersonPage;
        private DevExpress.XtraWizard.CompletionWizardPage CompletPage; 
        private DevExpress.XtraWizard.WizardPage SelectModePage;    
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit IsNewEnvoy;
        private DevExpress.XtraEditors.CheckEdit IsUseExistPrivatePerson;
        private DevExpress.XtraEditors.CheckEdit IsNewPrivatePerson;
        private DevExpress.XtraWizard.WizardControl WizardCtrl;
        private DevExpress.XtraWizard.WizardPage WarrantPage;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.TextEdit teName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.TextEdit teKpp;
        private DevExpress.XtraEditors.TextEdit teInn;
        private System.Windows.Forms.BindingSource bindingSubject;
        private DevExpress.XtraEditors.SimpleButton PositionBtn;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit EmailEdt;
        private DevExpress.XtraEditors.SimpleButton importMCD;
    }
}
