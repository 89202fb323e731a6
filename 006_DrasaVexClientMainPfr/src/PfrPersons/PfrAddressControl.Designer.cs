namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
    partial class PfrAddressControl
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
            this.theStreet = new DevExpress.XtraEditors.TextEdit();
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.theAddressType = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theViewOfAddressType = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfAddressType_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfAddressType_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theZipCode = new DevExpress.XtraEditors.TextEdit();
            this.theLZipCode = new DevExpress.XtraEditors.LabelControl();
            this.theLCountry = new DevExpress.XtraEditors.LabelControl();
            this.theCountry = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfCountry = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfCountry_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfCountry_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theRegion = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfRegion = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfRegion_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfRegion_FullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theLRegion = new DevExpress.XtraEditors.LabelControl();
            this.theLArea = new DevExpress.XtraEditors.LabelControl();
            this.theArea = new DevExpress.XtraEditors.TextEdit();
            this.theLCity = new DevExpress.XtraEditors.LabelControl();
            this.theLLocality = new DevExpress.XtraEditors.LabelControl();
            this.theLStreet = new DevExpress.XtraEditors.LabelControl();
            this.theLHouse = new DevExpress.XtraEditors.LabelControl();
            this.theLBuild = new DevExpress.XtraEditors.LabelControl();
            this.theLFlat = new DevExpress.XtraEditors.LabelControl();
            this.theCity = new DevExpress.XtraEditors.TextEdit();
            this.theLocality = new DevExpress.XtraEditors.TextEdit();
            this.theHouse = new DevExpress.XtraEditors.TextEdit();
            this.theBuild = new DevExpress.XtraEditors.TextEdit();
            this.theFlat = new DevExpress.XtraEditors.TextEdit();
            this.theNonStruct = new DevExpress.XtraEditors.TextEdit();
            this.theLNonStruct = new DevExpress.XtraEditors.LabelControl();
            this.theWarningOfNonStruct = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonKladr = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.theStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAddressType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfAddressType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theZipCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theLocality.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theHouse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBuild.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFlat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theNonStruct.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theStreet
            // 
            this.theStreet.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Street", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theStreet.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theStreet.Location = new System.Drawing.Point(76, 78);
            this.theStreet.Name = "theStreet";
            this.theStreet.Size = new System.Drawing.Size(197, 20);
            this.theStreet.TabIndex = 7;
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(DrasaVex.Domain.PfrAddress.Edit.PfrAddressEdit);
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(PfrAddressControl);
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl9.Location = new System.Drawing.Point(0, 2);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(70, 13);
            this.labelControl9.TabIndex = 27;
            this.labelControl9.Text = "Тип адреса:";
            // 
            // theAddressType
            // 
            this.theAddressType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AddressType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theAddressType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theAddressType.Location = new System.Drawing.Point(76, 0);
            this.theAddressType.Name = "theAddressType";
            this.theAddressType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theAddressType.Properties.NullText = "";
            this.theAddressType.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.theAddressType.Properties.View = this.theViewOfAddressType;
            this.theAddressType.Size = new System.Drawing.Size(129, 20);
            this.theAddressType.TabIndex = 0;
            // 
            // theViewOfAddressType
            // 
            this.theViewOfAddressType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfAddressType_ID,
            this.theColOfAddressType_Name});
            this.theViewOfAddressType.DetailHeight = 200;
            this.theViewOfAddressType.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfAddressType.Name = "theViewOfAddressType";
            this.theViewOfAddressType.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfAddressType.OptionsView.ShowColumnHeaders = false;
            this.theViewOfAddressType.OptionsView.ShowGroupPanel = false;
            this.theViewOfAddressType.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theViewOfAddressType.OptionsView.ShowIndicator = false;
            // 
            // theColOfAddressType_ID
            // 
            this.theColOfAddressType_ID.Caption = "ID";
            this.theColOfAddressType_ID.FieldName = "Key";
            this.theColOfAddressType_ID.Name = "theColOfAddressType_ID";
            // 
            // theColOfAddressType_Name
            // 
            this.theColOfAddressType_Name.Caption = "Наименование";
            this.theColOfAddressType_Name.FieldName = "Value";
            this.theColOfAddressType_Name.Name = "theColOfAddressType_Name";
            this.theColOfAddressType_Name.Visible = true;
            this.theColOfAddressType_Name.VisibleIndex = 0;
            // 
            // theZipCode
            // 
            this.theZipCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ZipCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theZipCode.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theZipCode.EditValue = "";
            this.theZipCode.Location = new System.Drawing.Point(272, 0);
            this.theZipCode.Name = "theZipCode";
            this.theZipCode.Size = new System.Drawing.Size(55, 20);
            this.theZipCode.TabIndex = 1;
            // 
            // theLZipCode
            // 
            this.theLZipCode.Appearance.Options.UseTextOptions = true;
            this.theLZipCode.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLZipCode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLZipCode.Location = new System.Drawing.Point(211, 3);
            this.theLZipCode.Name = "theLZipCode";
            this.theLZipCode.Size = new System.Drawing.Size(55, 13);
            this.theLZipCode.TabIndex = 28;
            this.theLZipCode.Text = "Индекс:";
            // 
            // theLCountry
            // 
            this.theLCountry.Appearance.Options.UseTextOptions = true;
            this.theLCountry.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLCountry.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLCountry.Location = new System.Drawing.Point(333, 3);
            this.theLCountry.Name = "theLCountry";
            this.theLCountry.Size = new System.Drawing.Size(53, 13);
            this.theLCountry.TabIndex = 37;
            this.theLCountry.Text = "Страна:";
            // 
            // theCountry
            // 
            this.theCountry.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CountryId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theCountry.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCountry.Location = new System.Drawing.Point(392, 0);
            this.theCountry.Name = "theCountry";
            this.theCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCountry.Properties.NullText = "";
            this.theCountry.Properties.ShowClearButton = false;
            this.theCountry.Properties.ShowFooter = false;
            this.theCountry.Properties.View = this.theViewOfCountry;
            this.theCountry.Size = new System.Drawing.Size(170, 20);
            this.theCountry.TabIndex = 2;
            // 
            // theViewOfCountry
            // 
            this.theViewOfCountry.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCountry_Id,
            this.theColOfCountry_ShortName});
            this.theViewOfCountry.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfCountry.Name = "theViewOfCountry";
            this.theViewOfCountry.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfCountry.OptionsView.ShowColumnHeaders = false;
            this.theViewOfCountry.OptionsView.ShowGroupPanel = false;
            this.theViewOfCountry.OptionsView.ShowIndicator = false;
            // 
            // theColOfCountry_Id
            // 
            this.theColOfCountry_Id.Caption = "Id";
            this.theColOfCountry_Id.FieldName = "Id";
            this.theColOfCountry_Id.Name = "theColOfCountry_Id";
            // 
            // theColOfCountry_ShortName
            // 
            this.theColOfCountry_ShortName.Caption = "ShortName";
            this.theColOfCountry_ShortName.FieldName = "ShortName";
            this.theColOfCountry_ShortName.Name = "theColOfCountry_ShortName";
            this.theColOfCountry_ShortName.Visible = true;
            this.theColOfCountry_ShortName.VisibleIndex = 0;
            // 
            // theRegion
            // 
            this.theRegion.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RegionId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theRegion.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theRegion.Location = new System.Drawing.Point(76, 26);
            this.theRegion.Name = "theRegion";
            this.theRegion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theRegion.Properties.NullText = "";
            this.theRegion.Properties.ShowClearButton = false;
            this.theRegion.Properties.ShowFooter = false;
            this.theRegion.Properties.View = this.theViewOfRegion;
            this.theRegion.Size = new System.Drawing.Size(197, 20);
            this.theRegion.TabIndex = 3;
            // 
            // theViewOfRegion
            // 
            this.theViewOfRegion.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfRegion_Id,
            this.theColOfRegion_FullName});
            this.theViewOfRegion.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfRegion.Name = "theViewOfRegion";
            this.theViewOfRegion.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfRegion.OptionsView.ShowColumnHeaders = false;
            this.theViewOfRegion.OptionsView.ShowGroupPanel = false;
            this.theViewOfRegion.OptionsView.ShowIndicator = false;
            // 
            // theColOfRegion_Id
            // 
            this.theColOfRegion_Id.Caption = "gridColumn5";
            this.theColOfRegion_Id.FieldName = "Id";
            this.theColOfRegion_Id.Name = "theColOfRegion_Id";
            // 
            // theColOfRegion_FullName
            // 
            this.theColOfRegion_FullName.Caption = "gridColumn6";
            this.theColOfRegion_FullName.FieldName = "FullName";
            this.theColOfRegion_FullName.Name = "theColOfRegion_FullName";
            this.theColOfRegion_FullName.Visible = true;
            this.theColOfRegion_FullName.VisibleIndex = 0;
            // 
            // theLRegion
            // 
            this.theLRegion.Appearance.Options.UseTextOptions = true;
            this.theLRegion.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLRegion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLRegion.Location = new System.Drawing.Point(0, 29);
            this.theLRegion.Name = "theLRegion";
            this.theLRegion.Size = new System.Drawing.Size(70, 13);
            this.theLRegion.TabIndex = 39;
            this.theLRegion.Text = "Регион:";
            // 
            // theLArea
            // 
            this.theLArea.Appearance.Options.UseTextOptions = true;
            this.theLArea.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLArea.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLArea.Location = new System.Drawing.Point(279, 29);
            this.theLArea.Name = "theLArea";
            this.theLArea.Size = new System.Drawing.Size(70, 13);
            this.theLArea.TabIndex = 40;
            this.theLArea.Text = "Район:";
            // 
            // theArea
            // 
            this.theArea.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Area", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theArea.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theArea.Location = new System.Drawing.Point(355, 26);
            this.theArea.Name = "theArea";
            this.theArea.Size = new System.Drawing.Size(207, 20);
            this.theArea.TabIndex = 4;
            // 
            // theLCity
            // 
            this.theLCity.Appearance.Options.UseTextOptions = true;
            this.theLCity.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLCity.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLCity.Location = new System.Drawing.Point(0, 55);
            this.theLCity.Name = "theLCity";
            this.theLCity.Size = new System.Drawing.Size(70, 13);
            this.theLCity.TabIndex = 42;
            this.theLCity.Text = "Город:";
            // 
            // theLLocality
            // 
            this.theLLocality.Appearance.Options.UseTextOptions = true;
            this.theLLocality.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLLocality.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLLocality.Location = new System.Drawing.Point(279, 55);
            this.theLLocality.Name = "theLLocality";
            this.theLLocality.Size = new System.Drawing.Size(70, 13);
            this.theLLocality.TabIndex = 43;
            this.theLLocality.Text = "Нас. пункт:";
            // 
            // theLStreet
            // 
            this.theLStreet.Appearance.Options.UseTextOptions = true;
            this.theLStreet.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLStreet.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLStreet.Location = new System.Drawing.Point(0, 81);
            this.theLStreet.Name = "theLStreet";
            this.theLStreet.Size = new System.Drawing.Size(70, 13);
            this.theLStreet.TabIndex = 44;
            this.theLStreet.Text = "Улица:";
            // 
            // theLHouse
            // 
            this.theLHouse.Appearance.Options.UseTextOptions = true;
            this.theLHouse.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLHouse.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLHouse.Location = new System.Drawing.Point(279, 81);
            this.theLHouse.Name = "theLHouse";
            this.theLHouse.Size = new System.Drawing.Size(37, 13);
            this.theLHouse.TabIndex = 45;
            this.theLHouse.Text = "Дом:";
            // 
            // theLBuild
            // 
            this.theLBuild.Appearance.Options.UseTextOptions = true;
            this.theLBuild.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLBuild.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLBuild.Location = new System.Drawing.Point(377, 81);
            this.theLBuild.Name = "theLBuild";
            this.theLBuild.Size = new System.Drawing.Size(40, 13);
            this.theLBuild.TabIndex = 46;
            this.theLBuild.Text = "Корп.:";
            // 
            // theLFlat
            // 
            this.theLFlat.Appearance.Options.UseTextOptions = true;
            this.theLFlat.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLFlat.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLFlat.Location = new System.Drawing.Point(478, 81);
            this.theLFlat.Name = "theLFlat";
            this.theLFlat.Size = new System.Drawing.Size(32, 13);
            this.theLFlat.TabIndex = 47;
            this.theLFlat.Text = "Кв.:";
            // 
            // theCity
            // 
            this.theCity.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "City", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theCity.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCity.Location = new System.Drawing.Point(76, 52);
            this.theCity.Name = "theCity";
            this.theCity.Size = new System.Drawing.Size(197, 20);
            this.theCity.TabIndex = 5;
            // 
            // theLocality
            // 
            this.theLocality.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Locality", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theLocality.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theLocality.Location = new System.Drawing.Point(355, 52);
            this.theLocality.Name = "theLocality";
            this.theLocality.Size = new System.Drawing.Size(207, 20);
            this.theLocality.TabIndex = 6;
            // 
            // theHouse
            // 
            this.theHouse.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "House", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theHouse.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theHouse.Location = new System.Drawing.Point(322, 78);
            this.theHouse.Name = "theHouse";
            this.theHouse.Size = new System.Drawing.Size(49, 20);
            this.theHouse.TabIndex = 8;
            // 
            // theBuild
            // 
            this.theBuild.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Build", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBuild.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBuild.Location = new System.Drawing.Point(423, 78);
            this.theBuild.Name = "theBuild";
            this.theBuild.Size = new System.Drawing.Size(49, 20);
            this.theBuild.TabIndex = 9;
            // 
            // theFlat
            // 
            this.theFlat.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Apartment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theFlat.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theFlat.Location = new System.Drawing.Point(516, 78);
            this.theFlat.Name = "theFlat";
            this.theFlat.Size = new System.Drawing.Size(46, 20);
            this.theFlat.TabIndex = 10;
            // 
            // theNonStruct
            // 
            this.theNonStruct.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "NonStruct", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theNonStruct.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theNonStruct.Location = new System.Drawing.Point(76, 149);
            this.theNonStruct.Name = "theNonStruct";
            this.theNonStruct.Size = new System.Drawing.Size(486, 20);
            this.theNonStruct.TabIndex = 11;
            this.theNonStruct.Visible = false;
            // 
            // theLNonStruct
            // 
            this.theLNonStruct.Appearance.Options.UseTextOptions = true;
            this.theLNonStruct.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLNonStruct.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLNonStruct.Location = new System.Drawing.Point(0, 152);
            this.theLNonStruct.Name = "theLNonStruct";
            this.theLNonStruct.Size = new System.Drawing.Size(70, 13);
            this.theLNonStruct.TabIndex = 49;
            this.theLNonStruct.Text = "Адрес:";
            this.theLNonStruct.Visible = false;
            // 
            // theWarningOfNonStruct
            // 
            this.theWarningOfNonStruct.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.theWarningOfNonStruct.Appearance.ForeColor = System.Drawing.Color.Purple;
            this.theWarningOfNonStruct.Appearance.Options.UseFont = true;
            this.theWarningOfNonStruct.Appearance.Options.UseForeColor = true;
            this.theWarningOfNonStruct.Appearance.Options.UseTextOptions = true;
            this.theWarningOfNonStruct.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theWarningOfNonStruct.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theWarningOfNonStruct.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theWarningOfNonStruct.Location = new System.Drawing.Point(76, 175);
            this.theWarningOfNonStruct.Name = "theWarningOfNonStruct";
            this.theWarningOfNonStruct.Size = new System.Drawing.Size(486, 26);
            this.theWarningOfNonStruct.TabIndex = 50;
            this.theWarningOfNonStruct.Text = "Предупреждение! Сведения, имеющие тип адреса \"Неструктурированный\", могут быть НЕ" +
    " ПРИНЯТЫ в СФР и ИФНС. Рекомендуется выбрать другое значение.";
            this.theWarningOfNonStruct.Visible = false;
            // 
            // simpleButtonKladr
            // 
            this.simpleButtonKladr.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.theControlBS, "NotReadOnly", true));
            this.simpleButtonKladr.Location = new System.Drawing.Point(487, 0);
            this.simpleButtonKladr.Name = "simpleButtonKladr";
            this.simpleButtonKladr.Size = new System.Drawing.Size(75, 20);
            this.simpleButtonKladr.TabIndex = 51;
            this.simpleButtonKladr.Text = "КЛАДР...";
            this.simpleButtonKladr.Click += new System.EventHandler(this.simpleButtonKladr_Click);
            // 
            // PfrAddressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.simpleButtonKladr);
            this.Controls.Add(this.theWarningOfNonStruct);
            this.Controls.Add(this.theNonStruct);
            this.Controls.Add(this.theLNonStruct);
            this.Controls.Add(this.theFlat);
            this.Controls.Add(this.theBuild);
            this.Controls.Add(this.theHouse);
            this.Controls.Add(this.theLocality);
            this.Controls.Add(this.theCity);
            this.Controls.Add(this.theLFlat);
            this.Controls.Add(this.theLBuild);
            this.Controls.Add(this.theLHouse);
            this.Controls.Add(this.theLStreet);
            this.Controls.Add(this.theLLocality);
            this.Controls.Add(this.theLCity);
            this.Controls.Add(this.theArea);
            this.Controls.Add(this.theLArea);
            this.Controls.Add(this.theLRegion);
            this.Controls.Add(this.theRegion);
            this.Controls.Add(this.theLCountry);
            this.Controls.Add(this.theCountry);
            this.Controls.Add(this.theZipCode);
            this.Controls.Add(this.theLZipCode);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.theAddressType);
            this.Controls.Add(this.theStreet);
            this.MinimumSize = new System.Drawing.Size(562, 98);
            this.Name = "PfrAddressControl";
            this.Size = new System.Drawing.Size(581, 200);
            ((System.ComponentModel.ISupportInitialize)(this.theStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAddressType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfAddressType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theZipCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theLocality.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theHouse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBuild.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFlat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theNonStruct.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit theStreet;
        private System.Windows.Forms.BindingSource theControlBS;
        private System.Windows.Forms.BindingSource theRecordBS;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.GridLookUpEdit theAddressType;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfAddressType;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfAddressType_ID;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfAddressType_Name;
        private DevExpress.XtraEditors.TextEdit theZipCode;
        private DevExpress.XtraEditors.LabelControl theLZipCode;
        private DevExpress.XtraEditors.LabelControl theLCountry;
        private DevExpress.XtraEditors.SearchLookUpEdit theCountry;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCountry;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCountry_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCountry_ShortName;
        private DevExpress.XtraEditors.SearchLookUpEdit theRegion;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfRegion;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfRegion_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfRegion_FullName;
        private DevExpress.XtraEditors.LabelControl theLRegion;
        private DevExpress.XtraEditors.LabelControl theLArea;
        private DevExpress.XtraEditors.TextEdit theArea;
        private DevExpress.XtraEditors.LabelControl theLCity;
        private DevExpress.XtraEditors.LabelControl theLLocality;
        private DevExpress.XtraEditors.LabelControl theLStreet;
        private DevExpress.XtraEditors.LabelControl theLHouse;
        private DevExpress.XtraEditors.LabelControl theLBuild;
        private DevExpress.XtraEditors.LabelControl theLFlat;
        private DevExpress.XtraEditors.TextEdit theCity;
        private DevExpress.XtraEditors.TextEdit theLocality;
        private DevExpress.XtraEditors.TextEdit theHouse;
        private DevExpress.XtraEditors.TextEdit theBuild;
        private DevExpress.XtraEditors.TextEdit theFlat;
        private DevExpress.XtraEditors.TextEdit theNonStruct;
        private DevExpress.XtraEditors.LabelControl theLNonStruct;
        private DevExpress.XtraEditors.LabelControl theWarningOfNonStruct;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKladr;

    }
}
