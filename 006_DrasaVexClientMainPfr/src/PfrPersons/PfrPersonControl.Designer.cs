namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
    partial class PfrPersonControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.theTab = new DevExpress.XtraBars.Navigation.TabPane();
            this.theMainTab = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.thePassport = new DrasaVex.Client.Main.Pfr.PfrPersons.PassportControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.theResidentStatus = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.theViewOfResidentStatus = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfResidentStatus_Key = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfResidentStatus_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.theCitizenship = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfCitizenship = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfCitizenship_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfCitizenship_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theBirthPlaceCountry = new DevExpress.XtraEditors.TextEdit();
            this.theLBirthCountry = new DevExpress.XtraEditors.LabelControl();
            this.theBirthPlaceRegion = new DevExpress.XtraEditors.TextEdit();
            this.theLBirthRegion = new DevExpress.XtraEditors.LabelControl();
            this.theBirthPlaceDistrict = new DevExpress.XtraEditors.TextEdit();
            this.theLBirthArea = new DevExpress.XtraEditors.LabelControl();
            this.theBirthPlaceCity = new DevExpress.XtraEditors.TextEdit();
            this.theLBirthCity = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.theBirthPlaceType = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theViewOfBirthPlaceType = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfBirthPlaceType_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfBirthPlaceType_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theBirthDate = new DrasaVex.Client.Main.Common.Controls.OiDateEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.theForeignInn = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.theInn = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.theSnils = new DrasaVex.Client.Main.Common.Controls.OiSnilsEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.theDismissDate = new DrasaVex.Client.Main.Common.Controls.OiDateEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.theTabNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.theGender = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.thePatronymic = new DevExpress.XtraEditors.TextEdit();
            this.theName = new DevExpress.XtraEditors.TextEdit();
            this.theSurname = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theAddressTab = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.thePhone = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.theForeignAddress = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.theForeignCountry = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfForeignCountry = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfForeignCountry_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfForeignCountry_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.theIsActualAddress = new DevExpress.XtraEditors.CheckEdit();
            this.theActualAddress = new DrasaVex.Client.Main.Pfr.PfrPersons.PfrAddressControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.theRegAddress = new DrasaVex.Client.Main.Pfr.PfrPersons.PfrAddressControl();
            ((System.ComponentModel.ISupportInitialize)(this.theTab)).BeginInit();
            this.theTab.SuspendLayout();
            this.theMainTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theResidentStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfResidentStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceDistrict.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfBirthPlaceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theForeignInn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDismissDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDismissDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTabNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).BeginInit();
            this.theAddressTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thePhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theForeignAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theForeignCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfForeignCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theIsActualAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // theTab
            // 
            this.theTab.Controls.Add(this.theMainTab);
            this.theTab.Controls.Add(this.theAddressTab);
            this.theTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.theTab.Location = new System.Drawing.Point(0, 0);
            this.theTab.Name = "theTab";
            this.theTab.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.theMainTab,
            this.theAddressTab});
            this.theTab.RegularSize = new System.Drawing.Size(1065, 754);
            this.theTab.SelectedPage = this.theMainTab;
            this.theTab.Size = new System.Drawing.Size(1065, 754);
            this.theTab.TabIndex = 0;
            this.theTab.Text = "tabPane1";
            // 
            // theMainTab
            // 
            this.theMainTab.Caption = "Основные сведения";
            this.theMainTab.Controls.Add(this.groupControl1);
            this.theMainTab.Controls.Add(this.labelControl15);
            this.theMainTab.Controls.Add(this.theResidentStatus);
            this.theMainTab.Controls.Add(this.labelControl14);
            this.theMainTab.Controls.Add(this.theCitizenship);
            this.theMainTab.Controls.Add(this.theBirthPlaceCountry);
            this.theMainTab.Controls.Add(this.theLBirthCountry);
            this.theMainTab.Controls.Add(this.theBirthPlaceRegion);
            this.theMainTab.Controls.Add(this.theLBirthRegion);
            this.theMainTab.Controls.Add(this.theBirthPlaceDistrict);
            this.theMainTab.Controls.Add(this.theLBirthArea);
            this.theMainTab.Controls.Add(this.theBirthPlaceCity);
            this.theMainTab.Controls.Add(this.theLBirthCity);
            this.theMainTab.Controls.Add(this.labelControl9);
            this.theMainTab.Controls.Add(this.theBirthPlaceType);
            this.theMainTab.Controls.Add(this.theBirthDate);
            this.theMainTab.Controls.Add(this.labelControl8);
            this.theMainTab.Controls.Add(this.theForeignInn);
            this.theMainTab.Controls.Add(this.labelControl7);
            this.theMainTab.Controls.Add(this.theInn);
            this.theMainTab.Controls.Add(this.labelControl6);
            this.theMainTab.Controls.Add(this.theSnils);
            this.theMainTab.Controls.Add(this.labelControl5);
            this.theMainTab.Controls.Add(this.theDismissDate);
            this.theMainTab.Controls.Add(this.labelControl4);
            this.theMainTab.Controls.Add(this.theTabNumber);
            this.theMainTab.Controls.Add(this.labelControl3);
            this.theMainTab.Controls.Add(this.theGender);
            this.theMainTab.Controls.Add(this.labelControl2);
            this.theMainTab.Controls.Add(this.thePatronymic);
            this.theMainTab.Controls.Add(this.theName);
            this.theMainTab.Controls.Add(this.theSurname);
            this.theMainTab.Controls.Add(this.labelControl1);
            this.theMainTab.Name = "theMainTab";
            this.theMainTab.Size = new System.Drawing.Size(1047, 709);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.thePassport);
            this.groupControl1.Location = new System.Drawing.Point(55, 407);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(419, 109);
            this.groupControl1.TabIndex = 38;
            this.groupControl1.Text = "Удостоверение личности";
            // 
            // thePassport
            // 
            this.thePassport.IsReadOnly = false;
            this.thePassport.Location = new System.Drawing.Point(63, 23);
            this.thePassport.MinimumSize = new System.Drawing.Size(325, 78);
            this.thePassport.Name = "thePassport";
            this.thePassport.NotReadOnly = true;
            this.thePassport.Size = new System.Drawing.Size(340, 80);
            this.thePassport.TabIndex = 17;
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Options.UseTextOptions = true;
            this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl15.Location = new System.Drawing.Point(55, 371);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(121, 13);
            this.labelControl15.TabIndex = 37;
            this.labelControl15.Text = "Статус:";
            // 
            // theResidentStatus
            // 
            this.theResidentStatus.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ResidentStatus", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theResidentStatus.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theResidentStatus.Location = new System.Drawing.Point(182, 368);
            this.theResidentStatus.Name = "theResidentStatus";
            this.theResidentStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theResidentStatus.Properties.NullText = "";
            this.theResidentStatus.Properties.PopupFormSize = new System.Drawing.Size(420, 180);
            this.theResidentStatus.Properties.View = this.theViewOfResidentStatus;
            this.theResidentStatus.Size = new System.Drawing.Size(417, 20);
            this.theResidentStatus.TabIndex = 16;
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(DrasaVex.Domain.PfrPerson.Edit.PfrPersonEdit);
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.PfrPersons.PfrPersonControl);
            // 
            // theViewOfResidentStatus
            // 
            this.theViewOfResidentStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfResidentStatus_Key,
            this.theColOfResidentStatus_Value});
            this.theViewOfResidentStatus.DetailHeight = 200;
            this.theViewOfResidentStatus.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfResidentStatus.Name = "theViewOfResidentStatus";
            this.theViewOfResidentStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfResidentStatus.OptionsView.ShowColumnHeaders = false;
            this.theViewOfResidentStatus.OptionsView.ShowGroupPanel = false;
            this.theViewOfResidentStatus.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theViewOfResidentStatus.OptionsView.ShowIndicator = false;
            // 
            // theColOfResidentStatus_Key
            // 
            this.theColOfResidentStatus_Key.Caption = "ID";
            this.theColOfResidentStatus_Key.FieldName = "Key";
            this.theColOfResidentStatus_Key.Name = "theColOfResidentStatus_Key";
            // 
            // theColOfResidentStatus_Value
            // 
            this.theColOfResidentStatus_Value.Caption = "Наименование";
            this.theColOfResidentStatus_Value.FieldName = "Value";
            this.theColOfResidentStatus_Value.Name = "theColOfResidentStatus_Value";
            this.theColOfResidentStatus_Value.Visible = true;
            this.theColOfResidentStatus_Value.VisibleIndex = 0;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Options.UseTextOptions = true;
            this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl14.Location = new System.Drawing.Point(15, 345);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(161, 13);
            this.labelControl14.TabIndex = 35;
            this.labelControl14.Text = "Гражданство:";
            // 
            // theCitizenship
            // 
            this.theCitizenship.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CitizenshipCountryId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theCitizenship.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCitizenship.Location = new System.Drawing.Point(182, 342);
            this.theCitizenship.Name = "theCitizenship";
            this.theCitizenship.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCitizenship.Properties.NullText = "";
            this.theCitizenship.Properties.ShowClearButton = false;
            this.theCitizenship.Properties.ShowFooter = false;
            this.theCitizenship.Properties.View = this.theViewOfCitizenship;
            this.theCitizenship.Size = new System.Drawing.Size(276, 20);
            this.theCitizenship.TabIndex = 15;
            // 
            // theViewOfCitizenship
            // 
            this.theViewOfCitizenship.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCitizenship_Id,
            this.theColOfCitizenship_ShortName});
            this.theViewOfCitizenship.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfCitizenship.Name = "theViewOfCitizenship";
            this.theViewOfCitizenship.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfCitizenship.OptionsView.ShowColumnHeaders = false;
            this.theViewOfCitizenship.OptionsView.ShowGroupPanel = false;
            this.theViewOfCitizenship.OptionsView.ShowIndicator = false;
            // 
            // theColOfCitizenship_Id
            // 
            this.theColOfCitizenship_Id.Caption = "Id";
            this.theColOfCitizenship_Id.FieldName = "Id";
            this.theColOfCitizenship_Id.Name = "theColOfCitizenship_Id";
            // 
            // theColOfCitizenship_ShortName
            // 
            this.theColOfCitizenship_ShortName.Caption = "ShortName";
            this.theColOfCitizenship_ShortName.FieldName = "ShortName";
            this.theColOfCitizenship_ShortName.Name = "theColOfCitizenship_ShortName";
            this.theColOfCitizenship_ShortName.Visible = true;
            this.theColOfCitizenship_ShortName.VisibleIndex = 0;
            // 
            // theBirthPlaceCountry
            // 
            this.theBirthPlaceCountry.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BirthCountry", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthPlaceCountry.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBirthPlaceCountry.Location = new System.Drawing.Point(182, 304);
            this.theBirthPlaceCountry.Name = "theBirthPlaceCountry";
            this.theBirthPlaceCountry.Size = new System.Drawing.Size(135, 20);
            this.theBirthPlaceCountry.TabIndex = 14;
            // 
            // theLBirthCountry
            // 
            this.theLBirthCountry.Appearance.Options.UseTextOptions = true;
            this.theLBirthCountry.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLBirthCountry.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theLBirthCountry.Location = new System.Drawing.Point(15, 307);
            this.theLBirthCountry.Name = "theLBirthCountry";
            this.theLBirthCountry.Size = new System.Drawing.Size(161, 13);
            this.theLBirthCountry.TabIndex = 32;
            this.theLBirthCountry.Text = "Страна:";
            // 
            // theBirthPlaceRegion
            // 
            this.theBirthPlaceRegion.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BirthRegion", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthPlaceRegion.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBirthPlaceRegion.Location = new System.Drawing.Point(182, 278);
            this.theBirthPlaceRegion.Name = "theBirthPlaceRegion";
            this.theBirthPlaceRegion.Size = new System.Drawing.Size(135, 20);
            this.theBirthPlaceRegion.TabIndex = 13;
            // 
            // theLBirthRegion
            // 
            this.theLBirthRegion.Appearance.Options.UseTextOptions = true;
            this.theLBirthRegion.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLBirthRegion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theLBirthRegion.Location = new System.Drawing.Point(15, 281);
            this.theLBirthRegion.Name = "theLBirthRegion";
            this.theLBirthRegion.Size = new System.Drawing.Size(161, 13);
            this.theLBirthRegion.TabIndex = 30;
            this.theLBirthRegion.Text = "Область (край, респ.):";
            // 
            // theBirthPlaceDistrict
            // 
            this.theBirthPlaceDistrict.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BirthDistrict", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthPlaceDistrict.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBirthPlaceDistrict.Location = new System.Drawing.Point(182, 252);
            this.theBirthPlaceDistrict.Name = "theBirthPlaceDistrict";
            this.theBirthPlaceDistrict.Size = new System.Drawing.Size(135, 20);
            this.theBirthPlaceDistrict.TabIndex = 12;
            // 
            // theLBirthArea
            // 
            this.theLBirthArea.Appearance.Options.UseTextOptions = true;
            this.theLBirthArea.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLBirthArea.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theLBirthArea.Location = new System.Drawing.Point(15, 255);
            this.theLBirthArea.Name = "theLBirthArea";
            this.theLBirthArea.Size = new System.Drawing.Size(161, 13);
            this.theLBirthArea.TabIndex = 28;
            this.theLBirthArea.Text = "Район:";
            // 
            // theBirthPlaceCity
            // 
            this.theBirthPlaceCity.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BirthCity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthPlaceCity.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBirthPlaceCity.Location = new System.Drawing.Point(182, 226);
            this.theBirthPlaceCity.Name = "theBirthPlaceCity";
            this.theBirthPlaceCity.Size = new System.Drawing.Size(135, 20);
            this.theBirthPlaceCity.TabIndex = 11;
            // 
            // theLBirthCity
            // 
            this.theLBirthCity.Appearance.Options.UseTextOptions = true;
            this.theLBirthCity.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLBirthCity.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theLBirthCity.Location = new System.Drawing.Point(15, 229);
            this.theLBirthCity.Name = "theLBirthCity";
            this.theLBirthCity.Size = new System.Drawing.Size(161, 13);
            this.theLBirthCity.TabIndex = 26;
            this.theLBirthCity.Text = "Город (село, деревня):";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl9.Location = new System.Drawing.Point(55, 203);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(121, 13);
            this.labelControl9.TabIndex = 25;
            this.labelControl9.Text = "Место рождения, тип:";
            // 
            // theBirthPlaceType
            // 
            this.theBirthPlaceType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BirthPlaceType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthPlaceType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBirthPlaceType.Location = new System.Drawing.Point(182, 200);
            this.theBirthPlaceType.Name = "theBirthPlaceType";
            this.theBirthPlaceType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theBirthPlaceType.Properties.NullText = "";
            this.theBirthPlaceType.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.theBirthPlaceType.Properties.View = this.theViewOfBirthPlaceType;
            this.theBirthPlaceType.Size = new System.Drawing.Size(135, 20);
            this.theBirthPlaceType.TabIndex = 10;
            // 
            // theViewOfBirthPlaceType
            // 
            this.theViewOfBirthPlaceType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfBirthPlaceType_ID,
            this.theColOfBirthPlaceType_Name});
            this.theViewOfBirthPlaceType.DetailHeight = 200;
            this.theViewOfBirthPlaceType.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfBirthPlaceType.Name = "theViewOfBirthPlaceType";
            this.theViewOfBirthPlaceType.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfBirthPlaceType.OptionsView.ShowColumnHeaders = false;
            this.theViewOfBirthPlaceType.OptionsView.ShowGroupPanel = false;
            this.theViewOfBirthPlaceType.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theViewOfBirthPlaceType.OptionsView.ShowIndicator = false;
            // 
            // theColOfBirthPlaceType_ID
            // 
            this.theColOfBirthPlaceType_ID.Caption = "ID";
            this.theColOfBirthPlaceType_ID.FieldName = "Key";
            this.theColOfBirthPlaceType_ID.Name = "theColOfBirthPlaceType_ID";
            // 
            // theColOfBirthPlaceType_Name
            // 
            this.theColOfBirthPlaceType_Name.Caption = "Наименование";
            this.theColOfBirthPlaceType_Name.FieldName = "Value";
            this.theColOfBirthPlaceType_Name.Name = "theColOfBirthPlaceType_Name";
            this.theColOfBirthPlaceType_Name.Visible = true;
            this.theColOfBirthPlaceType_Name.VisibleIndex = 0;
            // 
            // theBirthDate
            // 
            this.theBirthDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BirthDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBirthDate.EditValue = null;
            this.theBirthDate.Location = new System.Drawing.Point(182, 165);
            this.theBirthDate.Name = "theBirthDate";
            this.theBirthDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theBirthDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theBirthDate.Size = new System.Drawing.Size(135, 20);
            this.theBirthDate.TabIndex = 9;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl8.Location = new System.Drawing.Point(55, 168);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(121, 13);
            this.labelControl8.TabIndex = 21;
            this.labelControl8.Text = "Дата рождения:";
            // 
            // theForeignInn
            // 
            this.theForeignInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ForeignInn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theForeignInn.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theForeignInn.Location = new System.Drawing.Point(464, 122);
            this.theForeignInn.Name = "theForeignInn";
            this.theForeignInn.Size = new System.Drawing.Size(135, 20);
            this.theForeignInn.TabIndex = 8;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Location = new System.Drawing.Point(323, 116);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(135, 26);
            this.labelControl7.TabIndex = 15;
            this.labelControl7.Text = "ИНН в стране гражданства:";
            // 
            // theInn
            // 
            this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Inn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theInn.Location = new System.Drawing.Point(182, 122);
            this.theInn.Name = "theInn";
            this.theInn.Size = new System.Drawing.Size(135, 20);
            this.theInn.TabIndex = 7;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl6.Location = new System.Drawing.Point(15, 125);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(161, 13);
            this.labelControl6.TabIndex = 13;
            this.labelControl6.Text = "ИНН:";
            // 
            // theSnils
            // 
            this.theSnils.CausesValidation = false;
            this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Snils", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSnils.Location = new System.Drawing.Point(182, 96);
            this.theSnils.Name = "theSnils";
            this.theSnils.Size = new System.Drawing.Size(135, 20);
            this.theSnils.TabIndex = 6;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(15, 99);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(161, 13);
            this.labelControl5.TabIndex = 11;
            this.labelControl5.Text = "Страховой номер (СНИЛС):";
            // 
            // theDismissDate
            // 
            this.theDismissDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DismissDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theDismissDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theDismissDate.EditValue = null;
            this.theDismissDate.Location = new System.Drawing.Point(464, 70);
            this.theDismissDate.Name = "theDismissDate";
            this.theDismissDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theDismissDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theDismissDate.Size = new System.Drawing.Size(135, 20);
            this.theDismissDate.TabIndex = 5;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(337, 73);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(121, 13);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "Дата увольнения:";
            // 
            // theTabNumber
            // 
            this.theTabNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TabNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theTabNumber.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theTabNumber.Location = new System.Drawing.Point(182, 70);
            this.theTabNumber.Name = "theTabNumber";
            this.theTabNumber.Size = new System.Drawing.Size(135, 20);
            this.theTabNumber.TabIndex = 4;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(15, 73);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(161, 13);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = "Табельный номер:";
            // 
            // theGender
            // 
            this.theGender.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theGender.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Gender", true));
            this.theGender.Location = new System.Drawing.Point(182, 36);
            this.theGender.Name = "theGender";
            this.theGender.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.theGender.Properties.Appearance.Options.UseBackColor = true;
            this.theGender.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theGender.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DrasaVex.Domain.Enums.BioGender.Male, "Мужской"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DrasaVex.Domain.Enums.BioGender.Female, "Женский")});
            this.theGender.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.theGender.Size = new System.Drawing.Size(223, 23);
            this.theGender.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(15, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(161, 13);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "Пол:";
            // 
            // thePatronymic
            // 
            this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Patronymic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePatronymic.Location = new System.Drawing.Point(464, 10);
            this.thePatronymic.Name = "thePatronymic";
            this.thePatronymic.Size = new System.Drawing.Size(135, 20);
            this.thePatronymic.TabIndex = 2;
            // 
            // theName
            // 
            this.theName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theName.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theName.Location = new System.Drawing.Point(323, 10);
            this.theName.Name = "theName";
            this.theName.Size = new System.Drawing.Size(135, 20);
            this.theName.TabIndex = 1;
            // 
            // theSurname
            // 
            this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Surname", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSurname.Location = new System.Drawing.Point(182, 10);
            this.theSurname.Name = "theSurname";
            this.theSurname.Size = new System.Drawing.Size(135, 20);
            this.theSurname.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(15, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(161, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Фамилия, имя, отчество:";
            // 
            // theAddressTab
            // 
            this.theAddressTab.Caption = "Место жительства";
            this.theAddressTab.Controls.Add(this.thePhone);
            this.theAddressTab.Controls.Add(this.labelControl18);
            this.theAddressTab.Controls.Add(this.groupControl4);
            this.theAddressTab.Controls.Add(this.groupControl3);
            this.theAddressTab.Controls.Add(this.groupControl2);
            this.theAddressTab.Name = "theAddressTab";
            this.theAddressTab.Size = new System.Drawing.Size(1047, 709);
            // 
            // thePhone
            // 
            this.thePhone.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "WorkPhone", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePhone.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePhone.Location = new System.Drawing.Point(83, 426);
            this.thePhone.Name = "thePhone";
            this.thePhone.Size = new System.Drawing.Size(153, 20);
            this.thePhone.TabIndex = 23;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Options.UseTextOptions = true;
            this.labelControl18.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl18.Location = new System.Drawing.Point(3, 429);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(76, 13);
            this.labelControl18.TabIndex = 28;
            this.labelControl18.Text = "Телефон:";
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.labelControl17);
            this.groupControl4.Controls.Add(this.theForeignAddress);
            this.groupControl4.Controls.Add(this.labelControl16);
            this.groupControl4.Controls.Add(this.theForeignCountry);
            this.groupControl4.Location = new System.Drawing.Point(3, 336);
            this.groupControl4.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(585, 73);
            this.groupControl4.TabIndex = 24;
            this.groupControl4.Text = "Адрес в стране проживания:";
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Options.UseTextOptions = true;
            this.labelControl17.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl17.Location = new System.Drawing.Point(239, 39);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(48, 13);
            this.labelControl17.TabIndex = 39;
            this.labelControl17.Text = "Адрес:";
            // 
            // theForeignAddress
            // 
            this.theForeignAddress.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ForeignAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theForeignAddress.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theForeignAddress.Location = new System.Drawing.Point(293, 36);
            this.theForeignAddress.Name = "theForeignAddress";
            this.theForeignAddress.Size = new System.Drawing.Size(274, 20);
            this.theForeignAddress.TabIndex = 22;
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Options.UseTextOptions = true;
            this.labelControl16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl16.Location = new System.Drawing.Point(14, 39);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(62, 13);
            this.labelControl16.TabIndex = 36;
            this.labelControl16.Text = "Страна:";
            // 
            // theForeignCountry
            // 
            this.theForeignCountry.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ForeignCountryId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theForeignCountry.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theForeignCountry.Location = new System.Drawing.Point(80, 36);
            this.theForeignCountry.Name = "theForeignCountry";
            this.theForeignCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theForeignCountry.Properties.NullText = "";
            this.theForeignCountry.Properties.ShowClearButton = false;
            this.theForeignCountry.Properties.ShowFooter = false;
            this.theForeignCountry.Properties.View = this.theViewOfForeignCountry;
            this.theForeignCountry.Size = new System.Drawing.Size(153, 20);
            this.theForeignCountry.TabIndex = 21;
            // 
            // theViewOfForeignCountry
            // 
            this.theViewOfForeignCountry.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfForeignCountry_Id,
            this.theColOfForeignCountry_ShortName});
            this.theViewOfForeignCountry.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfForeignCountry.Name = "theViewOfForeignCountry";
            this.theViewOfForeignCountry.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfForeignCountry.OptionsView.ShowColumnHeaders = false;
            this.theViewOfForeignCountry.OptionsView.ShowGroupPanel = false;
            this.theViewOfForeignCountry.OptionsView.ShowIndicator = false;
            // 
            // theColOfForeignCountry_Id
            // 
            this.theColOfForeignCountry_Id.Caption = "Id";
            this.theColOfForeignCountry_Id.FieldName = "Id";
            this.theColOfForeignCountry_Id.Name = "theColOfForeignCountry_Id";
            // 
            // theColOfForeignCountry_ShortName
            // 
            this.theColOfForeignCountry_ShortName.Caption = "ShortName";
            this.theColOfForeignCountry_ShortName.FieldName = "ShortName";
            this.theColOfForeignCountry_ShortName.Name = "theColOfForeignCountry_ShortName";
            this.theColOfForeignCountry_ShortName.Visible = true;
            this.theColOfForeignCountry_ShortName.VisibleIndex = 0;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.theIsActualAddress);
            this.groupControl3.Controls.Add(this.theActualAddress);
            this.groupControl3.Location = new System.Drawing.Point(3, 162);
            this.groupControl3.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(585, 159);
            this.groupControl3.TabIndex = 23;
            this.groupControl3.Text = "Адрес места жительства фактический:";
            // 
            // theIsActualAddress
            // 
            this.theIsActualAddress.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsActualAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theIsActualAddress.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theIsActualAddress.Location = new System.Drawing.Point(14, 23);
            this.theIsActualAddress.Name = "theIsActualAddress";
            this.theIsActualAddress.Properties.Caption = "отличается от адреса регистрации";
            this.theIsActualAddress.Size = new System.Drawing.Size(219, 19);
            this.theIsActualAddress.TabIndex = 19;
            // 
            // theActualAddress
            // 
            this.theActualAddress.IsReadOnly = false;
            this.theActualAddress.Location = new System.Drawing.Point(5, 48);
            this.theActualAddress.MinimumSize = new System.Drawing.Size(562, 98);
            this.theActualAddress.Name = "theActualAddress";
            this.theActualAddress.NotReadOnly = true;
            this.theActualAddress.Size = new System.Drawing.Size(562, 98);
            this.theActualAddress.TabIndex = 20;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.theRegAddress);
            this.groupControl2.Location = new System.Drawing.Point(3, 3);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(585, 144);
            this.groupControl2.TabIndex = 22;
            this.groupControl2.Text = "Адрес регистрации:";
            // 
            // theRegAddress
            // 
            this.theRegAddress.IsReadOnly = false;
            this.theRegAddress.Location = new System.Drawing.Point(5, 32);
            this.theRegAddress.MinimumSize = new System.Drawing.Size(562, 98);
            this.theRegAddress.Name = "theRegAddress";
            this.theRegAddress.NotReadOnly = true;
            this.theRegAddress.Size = new System.Drawing.Size(562, 98);
            this.theRegAddress.TabIndex = 18;
            // 
            // PfrPersonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theTab);
            this.Name = "PfrPersonControl";
            this.Size = new System.Drawing.Size(1065, 754);
            ((System.ComponentModel.ISupportInitialize)(this.theTab)).EndInit();
            this.theTab.ResumeLayout(false);
            this.theMainTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theResidentStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfResidentStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceDistrict.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfBirthPlaceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theForeignInn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDismissDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDismissDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTabNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).EndInit();
            this.theAddressTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thePhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theForeignAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theForeignCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfForeignCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theIsActualAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraBars.Navigation.TabPane theTab;
        private DevExpress.XtraBars.Navigation.TabNavigationPage theMainTab;
        private DevExpress.XtraBars.Navigation.TabNavigationPage theAddressTab;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit theSurname;
        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;
        private DevExpress.XtraEditors.TextEdit theName;
        private DevExpress.XtraEditors.TextEdit thePatronymic;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.RadioGroup theGender;
        private DevExpress.XtraEditors.TextEdit theTabNumber;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DrasaVex.Client.Main.Common.Controls.OiDateEdit theDismissDate;
        private DevExpress.XtraEditors.TextEdit theForeignInn;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit theInn;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DrasaVex.Client.Main.Common.Controls.OiSnilsEdit theSnils;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DrasaVex.Client.Main.Common.Controls.OiDateEdit theBirthDate;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.GridLookUpEdit theBirthPlaceType;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfBirthPlaceType;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfBirthPlaceType_ID;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfBirthPlaceType_Name;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceCountry;
        private DevExpress.XtraEditors.LabelControl theLBirthCountry;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceRegion;
        private DevExpress.XtraEditors.LabelControl theLBirthRegion;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceDistrict;
        private DevExpress.XtraEditors.LabelControl theLBirthArea;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceCity;
        private DevExpress.XtraEditors.LabelControl theLBirthCity;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.SearchLookUpEdit theCitizenship;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCitizenship;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_ShortName;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.GridLookUpEdit theResidentStatus;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfResidentStatus;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Key;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Value;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private PassportControl thePassport;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private PfrAddressControl theRegAddress;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private PfrAddressControl theActualAddress;
        private DevExpress.XtraEditors.CheckEdit theIsActualAddress;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.SearchLookUpEdit theForeignCountry;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfForeignCountry;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfForeignCountry_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfForeignCountry_ShortName;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.TextEdit theForeignAddress;
        private DevExpress.XtraEditors.TextEdit thePhone;
        private DevExpress.XtraEditors.LabelControl labelControl18;
    }
}
