namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023
{
    partial class RootBox
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RootBox));
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.theInn = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.thePatronymic = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theName = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theSurname = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theSnils = new DrasaVex.Client.Main.Pfr.SDCore.SDSnilsEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.theBirthDate = new DrasaVex.Client.Main.Common.Controls.OiDateEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.theCitizenship = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfCitizenship = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfCitizenship_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfCitizenship_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theGender = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.theCertificateType = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfCertificateType = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfCertificateType_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfCertificateType_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.thePassportSerieNumber = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.theOptionsFrame = new DevExpress.XtraEditors.GroupControl();
            this.theExportAllMonths = new DevExpress.XtraEditors.CheckEdit();
            this.theCopyCorrOrigin = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.theCancellingFrame = new DevExpress.XtraEditors.GroupControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.theIsCancelling = new DevExpress.XtraEditors.CheckEdit();
            this.theTab = new DevExpress.XtraBars.Navigation.TabPane();
            this.theTabCommon = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.thePersonFrame = new DevExpress.XtraEditors.PanelControl();
            this.theCopyToDict = new DevExpress.XtraEditors.SimpleButton();
            this.theTabFees = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.theAllAddFrame = new DevExpress.XtraEditors.PanelControl();
            this.theAllAddCurrentTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.theAllAddCurrentFees = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theAllAddTotalTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.theAllAddTotalFees = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theAllAddPastTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.theAllAddPastFees = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.separatorControl2 = new DevExpress.XtraEditors.SeparatorControl();
            this.theAddBox = new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023.AddBox();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.theAddInfoFrame = new DevExpress.XtraEditors.GroupControl();
            this.theAddRateValue = new DevExpress.XtraEditors.LabelControl();
            this.theAddRateName = new DevExpress.XtraEditors.LabelControl();
            this.theDeleteAdd = new DevExpress.XtraEditors.SimpleButton();
            this.theAddAdd = new DevExpress.XtraEditors.SimpleButton();
            this.theAddRecs = new DevExpress.XtraGrid.GridControl();
            this.theAddRecsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theEmptyAddListInfo = new DevExpress.XtraEditors.LabelControl();
            this.theAutoCalc = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.theAllMainFrame = new DevExpress.XtraEditors.PanelControl();
            this.theAllMainCurrentTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theAllMainCurrentCivilBase = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theAllMainCurrentBase = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.theAllMainCurrentFees = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theAllMainTotalTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theAllMainTotalCivilBase = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theAllMainTotalBase = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.theAllMainTotalFees = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theAllMainPastTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theAllMainPastCivilBase = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theAllMainPastBase = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.theAllMainPastFees = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.separatorControl6 = new DevExpress.XtraEditors.SeparatorControl();
            this.theMainInfoFrame = new DevExpress.XtraEditors.GroupControl();
            this.theMainRateValue = new DevExpress.XtraEditors.LabelControl();
            this.theMainRateName = new DevExpress.XtraEditors.LabelControl();
            this.separatorControl4 = new DevExpress.XtraEditors.SeparatorControl();
            this.theMainBox = new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023.MainBox();
            this.theDeleteMain = new DevExpress.XtraEditors.SimpleButton();
            this.theAddMain = new DevExpress.XtraEditors.SimpleButton();
            this.theMainRecs = new DevExpress.XtraGrid.GridControl();
            this.theMainRecsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColMainCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theEmptyMainListInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCertificateType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCertificateType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePassportSerieNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theOptionsFrame)).BeginInit();
            this.theOptionsFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theExportAllMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCopyCorrOrigin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCancellingFrame)).BeginInit();
            this.theCancellingFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theIsCancelling.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTab)).BeginInit();
            this.theTab.SuspendLayout();
            this.theTabCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thePersonFrame)).BeginInit();
            this.thePersonFrame.SuspendLayout();
            this.theTabFees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddFrame)).BeginInit();
            this.theAllAddFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddCurrentTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddCurrentFees.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddTotalTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddTotalFees.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddPastTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddPastFees.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAddInfoFrame)).BeginInit();
            this.theAddInfoFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAddRecs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAddRecsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAutoCalc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainFrame)).BeginInit();
            this.theAllMainFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainCurrentTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainCurrentCivilBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainCurrentBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainCurrentFees.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainTotalTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainTotalCivilBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainTotalBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainTotalFees.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainPastTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainPastCivilBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainPastBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainPastFees.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMainInfoFrame)).BeginInit();
            this.theMainInfoFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMainRecs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMainRecsView)).BeginInit();
            this.SuspendLayout();
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023.RootRec);
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
            // 
            // theInn
            // 
            this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Inn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theInn.Location = new System.Drawing.Point(170, 73);
            this.theInn.Name = "theInn";
            this.theInn.Size = new System.Drawing.Size(135, 20);
            this.theInn.TabIndex = 4;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl6.Location = new System.Drawing.Point(3, 76);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(161, 13);
            this.labelControl6.TabIndex = 48;
            this.labelControl6.Text = "ИНН:";
            // 
            // thePatronymic
            // 
            this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Patronymic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePatronymic.Location = new System.Drawing.Point(452, 11);
            this.thePatronymic.Name = "thePatronymic";
            this.thePatronymic.Size = new System.Drawing.Size(135, 20);
            this.thePatronymic.TabIndex = 2;
            // 
            // theName
            // 
            this.theName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theName.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theName.Location = new System.Drawing.Point(311, 11);
            this.theName.Name = "theName";
            this.theName.Size = new System.Drawing.Size(135, 20);
            this.theName.TabIndex = 1;
            // 
            // theSurname
            // 
            this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Surname", true));
            this.theSurname.Location = new System.Drawing.Point(170, 11);
            this.theSurname.Name = "theSurname";
            this.theSurname.Size = new System.Drawing.Size(135, 20);
            this.theSurname.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(3, 14);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(161, 13);
            this.labelControl1.TabIndex = 45;
            this.labelControl1.Text = "Фамилия, имя, отчество:";
            // 
            // theSnils
            // 
            this.theSnils.CausesValidation = false;
            this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Snils", true));
            this.theSnils.Location = new System.Drawing.Point(170, 47);
            this.theSnils.Name = "theSnils";
            this.theSnils.Size = new System.Drawing.Size(135, 20);
            this.theSnils.TabIndex = 3;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(3, 50);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(161, 13);
            this.labelControl5.TabIndex = 50;
            this.labelControl5.Text = "Страховой номер (СНИЛС):";
            // 
            // theBirthDate
            // 
            this.theBirthDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BirthDate", true));
            this.theBirthDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBirthDate.EditValue = null;
            this.theBirthDate.Location = new System.Drawing.Point(170, 110);
            this.theBirthDate.Name = "theBirthDate";
            this.theBirthDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theBirthDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theBirthDate.Size = new System.Drawing.Size(135, 20);
            this.theBirthDate.TabIndex = 61;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(28, 113);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(136, 13);
            this.labelControl3.TabIndex = 62;
            this.labelControl3.Text = "Дата рождения:";
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Options.UseTextOptions = true;
            this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl14.Location = new System.Drawing.Point(3, 139);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(161, 13);
            this.labelControl14.TabIndex = 64;
            this.labelControl14.Text = "Гражданство:";
            // 
            // theCitizenship
            // 
            this.theCitizenship.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCitizenship.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CitizenshipID", true));
            this.theCitizenship.Location = new System.Drawing.Point(170, 136);
            this.theCitizenship.Name = "theCitizenship";
            this.theCitizenship.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCitizenship.Properties.NullText = "";
            this.theCitizenship.Properties.ShowClearButton = false;
            this.theCitizenship.Properties.ShowFooter = false;
            this.theCitizenship.Properties.View = this.theViewOfCitizenship;
            this.theCitizenship.Size = new System.Drawing.Size(276, 20);
            this.theCitizenship.TabIndex = 63;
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
            // theGender
            // 
            this.theGender.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theGender.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Gender", true));
            this.theGender.Location = new System.Drawing.Point(170, 162);
            this.theGender.Name = "theGender";
            this.theGender.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.theGender.Properties.Appearance.Options.UseBackColor = true;
            this.theGender.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theGender.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DrasaVex.Domain.Enums.BioGender.Male, "Мужской"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DrasaVex.Domain.Enums.BioGender.Female, "Женский")});
            this.theGender.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.theGender.Size = new System.Drawing.Size(223, 23);
            this.theGender.TabIndex = 65;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(60, 167);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(104, 13);
            this.labelControl2.TabIndex = 66;
            this.labelControl2.Text = "Пол:";
            // 
            // theCertificateType
            // 
            this.theCertificateType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCertificateType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CertType", true));
            this.theCertificateType.EditValue = "";
            this.theCertificateType.Location = new System.Drawing.Point(170, 205);
            this.theCertificateType.Name = "theCertificateType";
            this.theCertificateType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCertificateType.Properties.NullText = "";
            this.theCertificateType.Properties.ShowClearButton = false;
            this.theCertificateType.Properties.ShowFooter = false;
            this.theCertificateType.Properties.View = this.theViewOfCertificateType;
            this.theCertificateType.Size = new System.Drawing.Size(350, 20);
            this.theCertificateType.TabIndex = 67;
            // 
            // theViewOfCertificateType
            // 
            this.theViewOfCertificateType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCertificateType_Id,
            this.theColOfCertificateType_Name});
            this.theViewOfCertificateType.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfCertificateType.Name = "theViewOfCertificateType";
            this.theViewOfCertificateType.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfCertificateType.OptionsView.ShowColumnHeaders = false;
            this.theViewOfCertificateType.OptionsView.ShowGroupPanel = false;
            this.theViewOfCertificateType.OptionsView.ShowIndicator = false;
            // 
            // theColOfCertificateType_Id
            // 
            this.theColOfCertificateType_Id.Caption = "gridColumn1";
            this.theColOfCertificateType_Id.FieldName = "Id";
            this.theColOfCertificateType_Id.Name = "theColOfCertificateType_Id";
            // 
            // theColOfCertificateType_Name
            // 
            this.theColOfCertificateType_Name.Caption = "gridColumn2";
            this.theColOfCertificateType_Name.FieldName = "Name";
            this.theColOfCertificateType_Name.Name = "theColOfCertificateType_Name";
            this.theColOfCertificateType_Name.Visible = true;
            this.theColOfCertificateType_Name.VisibleIndex = 0;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(3, 208);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(161, 13);
            this.labelControl4.TabIndex = 68;
            this.labelControl4.Text = "Удостоверение личности:";
            // 
            // thePassportSerieNumber
            // 
            this.thePassportSerieNumber.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePassportSerieNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "SeriesNumber", true));
            this.thePassportSerieNumber.Location = new System.Drawing.Point(170, 231);
            this.thePassportSerieNumber.Name = "thePassportSerieNumber";
            this.thePassportSerieNumber.Size = new System.Drawing.Size(135, 20);
            this.thePassportSerieNumber.TabIndex = 69;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Location = new System.Drawing.Point(3, 234);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(161, 13);
            this.labelControl7.TabIndex = 70;
            this.labelControl7.Text = "Серия, номер (через пробел):";
            // 
            // theOptionsFrame
            // 
            this.theOptionsFrame.Controls.Add(this.theExportAllMonths);
            this.theOptionsFrame.Controls.Add(this.theCopyCorrOrigin);
            this.theOptionsFrame.Controls.Add(this.labelControl9);
            this.theOptionsFrame.Location = new System.Drawing.Point(628, 3);
            this.theOptionsFrame.Name = "theOptionsFrame";
            this.theOptionsFrame.ShowCaption = false;
            this.theOptionsFrame.Size = new System.Drawing.Size(608, 288);
            this.theOptionsFrame.TabIndex = 75;
            this.theOptionsFrame.Visible = false;
            // 
            // theExportAllMonths
            // 
            this.theExportAllMonths.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ExportAllMonths", true));
            this.theExportAllMonths.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theExportAllMonths.Location = new System.Drawing.Point(25, 219);
            this.theExportAllMonths.Name = "theExportAllMonths";
            this.theExportAllMonths.Properties.Appearance.Options.UseTextOptions = true;
            this.theExportAllMonths.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theExportAllMonths.Properties.Caption = "Выгружать сведения о выплатах по всем трем месяцам, даже если некоторые месяцы содержат только нулевые суммы";
            this.theExportAllMonths.Size = new System.Drawing.Size(544, 30);
            this.theExportAllMonths.TabIndex = 2;
            // 
            // theCopyCorrOrigin
            // 
            this.theCopyCorrOrigin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CopyCorrOrigin", true));
            this.theCopyCorrOrigin.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCopyCorrOrigin.Location = new System.Drawing.Point(25, 161);
            this.theCopyCorrOrigin.Name = "theCopyCorrOrigin";
            this.theCopyCorrOrigin.Properties.Appearance.Options.UseTextOptions = true;
            this.theCopyCorrOrigin.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCopyCorrOrigin.Properties.Caption = "При добавлении корректирующих сведений по сотруднику заполнять их исходными (или наиболее актуальными корректируемыми) сведениями по этому сотруднику";
            this.theCopyCorrOrigin.Size = new System.Drawing.Size(544, 30);
            this.theCopyCorrOrigin.TabIndex = 1;
            // 
            // labelControl9
            // 
            this.labelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl9.Location = new System.Drawing.Point(16, 19);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(577, 115);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = resources.GetString("labelControl9.Text");
            // 
            // theCancellingFrame
            // 
            this.theCancellingFrame.Controls.Add(this.labelControl17);
            this.theCancellingFrame.Controls.Add(this.theIsCancelling);
            this.theCancellingFrame.Location = new System.Drawing.Point(3, 310);
            this.theCancellingFrame.Name = "theCancellingFrame";
            this.theCancellingFrame.Size = new System.Drawing.Size(595, 110);
            this.theCancellingFrame.TabIndex = 76;
            this.theCancellingFrame.Text = "Аннулирование сведений";
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelControl17.Appearance.Options.UseForeColor = true;
            this.labelControl17.Appearance.Options.UseTextOptions = true;
            this.labelControl17.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl17.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl17.Location = new System.Drawing.Point(47, 63);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(522, 42);
            this.labelControl17.TabIndex = 3;
            this.labelControl17.Text = "(указывается при аннулировании ранее представленных сведений по данному лицу или при корректировке ФИО или СНИЛС)";
            // 
            // theIsCancelling
            // 
            this.theIsCancelling.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theIsCancelling.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsCancelling", true));
            this.theIsCancelling.Location = new System.Drawing.Point(29, 38);
            this.theIsCancelling.Name = "theIsCancelling";
            this.theIsCancelling.Properties.Appearance.Options.UseTextOptions = true;
            this.theIsCancelling.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theIsCancelling.Properties.Caption = "Признак аннулирования сведений о застрахованном лице";
            this.theIsCancelling.Size = new System.Drawing.Size(540, 19);
            this.theIsCancelling.TabIndex = 2;
            this.theIsCancelling.CheckedChanged += new System.EventHandler(this.theIsCancelling_CheckedChanged);
            // 
            // theTab
            // 
            this.theTab.Controls.Add(this.theTabCommon);
            this.theTab.Controls.Add(this.theTabFees);
            this.theTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.theTab.Location = new System.Drawing.Point(0, 0);
            this.theTab.Name = "theTab";
            this.theTab.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.theTabCommon,
            this.theTabFees});
            this.theTab.RegularSize = new System.Drawing.Size(907, 846);
            this.theTab.SelectedPage = this.theTabCommon;
            this.theTab.Size = new System.Drawing.Size(907, 846);
            this.theTab.TabIndex = 77;
            this.theTab.Text = "tabPane1";
            // 
            // theTabCommon
            // 
            this.theTabCommon.Caption = "Общие сведения";
            this.theTabCommon.Controls.Add(this.thePersonFrame);
            this.theTabCommon.Controls.Add(this.theOptionsFrame);
            this.theTabCommon.Controls.Add(this.theCancellingFrame);
            this.theTabCommon.Name = "theTabCommon";
            this.theTabCommon.Size = new System.Drawing.Size(889, 801);
            // 
            // thePersonFrame
            // 
            this.thePersonFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.thePersonFrame.Controls.Add(this.theCopyToDict);
            this.thePersonFrame.Controls.Add(this.theSurname);
            this.thePersonFrame.Controls.Add(this.labelControl2);
            this.thePersonFrame.Controls.Add(this.labelControl14);
            this.thePersonFrame.Controls.Add(this.labelControl1);
            this.thePersonFrame.Controls.Add(this.theGender);
            this.thePersonFrame.Controls.Add(this.theCitizenship);
            this.thePersonFrame.Controls.Add(this.theName);
            this.thePersonFrame.Controls.Add(this.theCertificateType);
            this.thePersonFrame.Controls.Add(this.theBirthDate);
            this.thePersonFrame.Controls.Add(this.thePatronymic);
            this.thePersonFrame.Controls.Add(this.labelControl4);
            this.thePersonFrame.Controls.Add(this.labelControl3);
            this.thePersonFrame.Controls.Add(this.labelControl6);
            this.thePersonFrame.Controls.Add(this.labelControl7);
            this.thePersonFrame.Controls.Add(this.theSnils);
            this.thePersonFrame.Controls.Add(this.theInn);
            this.thePersonFrame.Controls.Add(this.thePassportSerieNumber);
            this.thePersonFrame.Controls.Add(this.labelControl5);
            this.thePersonFrame.Location = new System.Drawing.Point(0, 3);
            this.thePersonFrame.Margin = new System.Windows.Forms.Padding(0);
            this.thePersonFrame.Name = "thePersonFrame";
            this.thePersonFrame.Size = new System.Drawing.Size(598, 288);
            this.thePersonFrame.TabIndex = 77;
            // 
            // theCopyToDict
            // 
            this.theCopyToDict.Location = new System.Drawing.Point(414, 59);
            this.theCopyToDict.Name = "theCopyToDict";
            this.theCopyToDict.Size = new System.Drawing.Size(173, 30);
            this.theCopyToDict.TabIndex = 75;
            this.theCopyToDict.Text = "Перенести в справочник";
            this.theCopyToDict.ToolTip = "Перенести имеющиеся в документе сведения о сотруднике в справочник сотрудников";
            this.theCopyToDict.Click += new System.EventHandler(this.theCopyToDict_Click);
            // 
            // theTabFees
            // 
            this.theTabFees.Caption = "Начисления";
            this.theTabFees.Controls.Add(this.groupControl1);
            this.theTabFees.Controls.Add(this.theAutoCalc);
            this.theTabFees.Controls.Add(this.groupControl3);
            this.theTabFees.Name = "theTabFees";
            this.theTabFees.Size = new System.Drawing.Size(889, 801);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.theAllAddFrame);
            this.groupControl1.Controls.Add(this.theAddBox);
            this.groupControl1.Controls.Add(this.separatorControl1);
            this.groupControl1.Controls.Add(this.theAddInfoFrame);
            this.groupControl1.Controls.Add(this.theDeleteAdd);
            this.groupControl1.Controls.Add(this.theAddAdd);
            this.groupControl1.Controls.Add(this.theAddRecs);
            this.groupControl1.Controls.Add(this.theEmptyAddListInfo);
            this.groupControl1.Location = new System.Drawing.Point(3, 419);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(883, 336);
            this.groupControl1.TabIndex = 4;
            this.groupControl1.Text = "3.2.2. Сведения о сумме выплат по дополнительному тарифу";
            // 
            // theAllAddFrame
            // 
            this.theAllAddFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theAllAddFrame.Controls.Add(this.theAllAddCurrentTax);
            this.theAllAddFrame.Controls.Add(this.labelControl10);
            this.theAllAddFrame.Controls.Add(this.theAllAddCurrentFees);
            this.theAllAddFrame.Controls.Add(this.theAllAddTotalTax);
            this.theAllAddFrame.Controls.Add(this.labelControl11);
            this.theAllAddFrame.Controls.Add(this.theAllAddTotalFees);
            this.theAllAddFrame.Controls.Add(this.theAllAddPastTax);
            this.theAllAddFrame.Controls.Add(this.labelControl12);
            this.theAllAddFrame.Controls.Add(this.theAllAddPastFees);
            this.theAllAddFrame.Controls.Add(this.labelControl13);
            this.theAllAddFrame.Controls.Add(this.separatorControl2);
            this.theAllAddFrame.Location = new System.Drawing.Point(146, 209);
            this.theAllAddFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theAllAddFrame.Name = "theAllAddFrame";
            this.theAllAddFrame.Size = new System.Drawing.Size(732, 119);
            this.theAllAddFrame.TabIndex = 131;
            // 
            // theAllAddCurrentTax
            // 
            this.theAllAddCurrentTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllAddCurrentTax", true));
            this.theAllAddCurrentTax.Location = new System.Drawing.Point(593, 91);
            this.theAllAddCurrentTax.Name = "theAllAddCurrentTax";
            this.theAllAddCurrentTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllAddCurrentTax.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllAddCurrentTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllAddCurrentTax.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllAddCurrentTax.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllAddCurrentTax.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllAddCurrentTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllAddCurrentTax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllAddCurrentTax.Properties.ReadOnly = true;
            this.theAllAddCurrentTax.Size = new System.Drawing.Size(120, 20);
            this.theAllAddCurrentTax.TabIndex = 138;
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Options.UseTextOptions = true;
            this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl10.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl10.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl10.Location = new System.Drawing.Point(0, 85);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(100, 27);
            this.labelControl10.TabIndex = 143;
            this.labelControl10.Text = "- за три месяца:";
            // 
            // theAllAddCurrentFees
            // 
            this.theAllAddCurrentFees.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllAddCurrentFees", true));
            this.theAllAddCurrentFees.Location = new System.Drawing.Point(106, 91);
            this.theAllAddCurrentFees.Name = "theAllAddCurrentFees";
            this.theAllAddCurrentFees.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllAddCurrentFees.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllAddCurrentFees.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllAddCurrentFees.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllAddCurrentFees.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllAddCurrentFees.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllAddCurrentFees.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllAddCurrentFees.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllAddCurrentFees.Properties.ReadOnly = true;
            this.theAllAddCurrentFees.Size = new System.Drawing.Size(120, 20);
            this.theAllAddCurrentFees.TabIndex = 135;
            // 
            // theAllAddTotalTax
            // 
            this.theAllAddTotalTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllAddTotalTax", true));
            this.theAllAddTotalTax.Location = new System.Drawing.Point(593, 60);
            this.theAllAddTotalTax.Name = "theAllAddTotalTax";
            this.theAllAddTotalTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllAddTotalTax.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllAddTotalTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllAddTotalTax.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllAddTotalTax.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllAddTotalTax.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllAddTotalTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllAddTotalTax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllAddTotalTax.Properties.ReadOnly = true;
            this.theAllAddTotalTax.Size = new System.Drawing.Size(120, 20);
            this.theAllAddTotalTax.TabIndex = 134;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Options.UseTextOptions = true;
            this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl11.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl11.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl11.Location = new System.Drawing.Point(0, 54);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(100, 27);
            this.labelControl11.TabIndex = 142;
            this.labelControl11.Text = "- с начала года:";
            // 
            // theAllAddTotalFees
            // 
            this.theAllAddTotalFees.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllAddTotalFees", true));
            this.theAllAddTotalFees.Location = new System.Drawing.Point(106, 60);
            this.theAllAddTotalFees.Name = "theAllAddTotalFees";
            this.theAllAddTotalFees.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllAddTotalFees.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllAddTotalFees.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllAddTotalFees.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllAddTotalFees.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllAddTotalFees.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllAddTotalFees.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllAddTotalFees.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllAddTotalFees.Properties.ReadOnly = true;
            this.theAllAddTotalFees.Size = new System.Drawing.Size(120, 20);
            this.theAllAddTotalFees.TabIndex = 131;
            // 
            // theAllAddPastTax
            // 
            this.theAllAddPastTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllAddPastTax", true));
            this.theAllAddPastTax.Location = new System.Drawing.Point(593, 28);
            this.theAllAddPastTax.Name = "theAllAddPastTax";
            this.theAllAddPastTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllAddPastTax.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllAddPastTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllAddPastTax.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllAddPastTax.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllAddPastTax.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllAddPastTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllAddPastTax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllAddPastTax.Properties.ReadOnly = true;
            this.theAllAddPastTax.Size = new System.Drawing.Size(120, 20);
            this.theAllAddPastTax.TabIndex = 130;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Options.UseTextOptions = true;
            this.labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl12.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl12.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl12.Location = new System.Drawing.Point(0, 22);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(100, 27);
            this.labelControl12.TabIndex = 141;
            this.labelControl12.Text = "- за прошлые периоды:";
            // 
            // theAllAddPastFees
            // 
            this.theAllAddPastFees.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllAddPastFees", true));
            this.theAllAddPastFees.Location = new System.Drawing.Point(106, 28);
            this.theAllAddPastFees.Name = "theAllAddPastFees";
            this.theAllAddPastFees.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllAddPastFees.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllAddPastFees.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllAddPastFees.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllAddPastFees.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllAddPastFees.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllAddPastFees.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllAddPastFees.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllAddPastFees.Properties.ReadOnly = true;
            this.theAllAddPastFees.Size = new System.Drawing.Size(120, 20);
            this.theAllAddPastFees.TabIndex = 127;
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Options.UseTextOptions = true;
            this.labelControl13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl13.Location = new System.Drawing.Point(0, 2);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(154, 13);
            this.labelControl13.TabIndex = 140;
            this.labelControl13.Text = "Всего по всем тарифам:";
            // 
            // separatorControl2
            // 
            this.separatorControl2.Location = new System.Drawing.Point(41, 5);
            this.separatorControl2.Name = "separatorControl2";
            this.separatorControl2.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl2.Size = new System.Drawing.Size(689, 10);
            this.separatorControl2.TabIndex = 139;
            this.separatorControl2.TabStop = false;
            // 
            // theAddBox
            // 
            this.theAddBox.AutoCalc = false;
            this.theAddBox.IsReadOnly = false;
            this.theAddBox.Location = new System.Drawing.Point(146, 29);
            this.theAddBox.Name = "theAddBox";
            this.theAddBox.ReadOnly = false;
            this.theAddBox.Size = new System.Drawing.Size(716, 170);
            this.theAddBox.TabIndex = 126;
            // 
            // separatorControl1
            // 
            this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl1.Location = new System.Drawing.Point(138, 20);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(10, 277);
            this.separatorControl1.TabIndex = 125;
            this.separatorControl1.TabStop = false;
            // 
            // theAddInfoFrame
            // 
            this.theAddInfoFrame.Controls.Add(this.theAddRateValue);
            this.theAddInfoFrame.Controls.Add(this.theAddRateName);
            this.theAddInfoFrame.Location = new System.Drawing.Point(13, 29);
            this.theAddInfoFrame.Name = "theAddInfoFrame";
            this.theAddInfoFrame.ShowCaption = false;
            this.theAddInfoFrame.Size = new System.Drawing.Size(119, 73);
            this.theAddInfoFrame.TabIndex = 123;
            // 
            // theAddRateValue
            // 
            this.theAddRateValue.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theAddRateValue.Appearance.Options.UseFont = true;
            this.theAddRateValue.Appearance.Options.UseTextOptions = true;
            this.theAddRateValue.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theAddRateValue.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theAddRateValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theAddRateValue.Location = new System.Drawing.Point(5, 41);
            this.theAddRateValue.Name = "theAddRateValue";
            this.theAddRateValue.Size = new System.Drawing.Size(109, 24);
            this.theAddRateValue.TabIndex = 115;
            this.theAddRateValue.Text = "22 % : 10 %";
            // 
            // theAddRateName
            // 
            this.theAddRateName.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theAddRateName.Appearance.Options.UseFont = true;
            this.theAddRateName.Appearance.Options.UseTextOptions = true;
            this.theAddRateName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theAddRateName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theAddRateName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theAddRateName.Location = new System.Drawing.Point(5, 10);
            this.theAddRateName.Name = "theAddRateName";
            this.theAddRateName.Size = new System.Drawing.Size(109, 24);
            this.theAddRateName.TabIndex = 114;
            this.theAddRateName.Text = "ВЖНР";
            // 
            // theDeleteAdd
            // 
            this.theDeleteAdd.Location = new System.Drawing.Point(13, 266);
            this.theDeleteAdd.Name = "theDeleteAdd";
            this.theDeleteAdd.Size = new System.Drawing.Size(119, 31);
            this.theDeleteAdd.TabIndex = 122;
            this.theDeleteAdd.Text = "Удалить";
            this.theDeleteAdd.Click += new System.EventHandler(this.theDeleteAdd_Click);
            // 
            // theAddAdd
            // 
            this.theAddAdd.Location = new System.Drawing.Point(13, 229);
            this.theAddAdd.Name = "theAddAdd";
            this.theAddAdd.Size = new System.Drawing.Size(119, 31);
            this.theAddAdd.TabIndex = 121;
            this.theAddAdd.Text = "Добавить";
            this.theAddAdd.Click += new System.EventHandler(this.theAddAdd_Click);
            // 
            // theAddRecs
            // 
            this.theAddRecs.Location = new System.Drawing.Point(13, 120);
            this.theAddRecs.MainView = this.theAddRecsView;
            this.theAddRecs.Name = "theAddRecs";
            this.theAddRecs.Size = new System.Drawing.Size(119, 98);
            this.theAddRecs.TabIndex = 120;
            this.theAddRecs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theAddRecsView});
            // 
            // theAddRecsView
            // 
            this.theAddRecsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.theAddRecsView.GridControl = this.theAddRecs;
            this.theAddRecsView.Name = "theAddRecsView";
            this.theAddRecsView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.theAddRecsView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.theAddRecsView.OptionsBehavior.Editable = false;
            this.theAddRecsView.OptionsCustomization.AllowColumnMoving = false;
            this.theAddRecsView.OptionsCustomization.AllowFilter = false;
            this.theAddRecsView.OptionsCustomization.AllowGroup = false;
            this.theAddRecsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theAddRecsView.OptionsCustomization.AllowSort = false;
            this.theAddRecsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theAddRecsView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theAddRecsView.OptionsView.ShowDetailButtons = false;
            this.theAddRecsView.OptionsView.ShowGroupPanel = false;
            this.theAddRecsView.OptionsView.ShowIndicator = false;
            this.theAddRecsView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theAddRecsView_RowClick);
            this.theAddRecsView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theAddRecsView_FocusedRowChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Коды тарифов";
            this.gridColumn1.FieldName = "Code";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // theEmptyAddListInfo
            // 
            this.theEmptyAddListInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theEmptyAddListInfo.Appearance.Options.UseFont = true;
            this.theEmptyAddListInfo.Appearance.Options.UseTextOptions = true;
            this.theEmptyAddListInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.theEmptyAddListInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theEmptyAddListInfo.Location = new System.Drawing.Point(180, 60);
            this.theEmptyAddListInfo.Name = "theEmptyAddListInfo";
            this.theEmptyAddListInfo.Size = new System.Drawing.Size(487, 61);
            this.theEmptyAddListInfo.TabIndex = 128;
            this.theEmptyAddListInfo.Text = "Сведения о выплатах по дополнительным тарифам отсутствуют.\r\nНажмите \"Добавить\", чтобы ввести эти сведения.";
            this.theEmptyAddListInfo.Visible = false;
            // 
            // theAutoCalc
            // 
            this.theAutoCalc.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theAutoCalc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AutoCalc", true));
            this.theAutoCalc.Location = new System.Drawing.Point(21, 383);
            this.theAutoCalc.Name = "theAutoCalc";
            this.theAutoCalc.Properties.Appearance.Options.UseTextOptions = true;
            this.theAutoCalc.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theAutoCalc.Properties.Caption = "Авторасчет сумм исчисленных взносов";
            this.theAutoCalc.Size = new System.Drawing.Size(308, 19);
            this.theAutoCalc.TabIndex = 3;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.theAllMainFrame);
            this.groupControl3.Controls.Add(this.theMainInfoFrame);
            this.groupControl3.Controls.Add(this.separatorControl4);
            this.groupControl3.Controls.Add(this.theMainBox);
            this.groupControl3.Controls.Add(this.theDeleteMain);
            this.groupControl3.Controls.Add(this.theAddMain);
            this.groupControl3.Controls.Add(this.theMainRecs);
            this.groupControl3.Controls.Add(this.theEmptyMainListInfo);
            this.groupControl3.Location = new System.Drawing.Point(3, 3);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(883, 363);
            this.groupControl3.TabIndex = 0;
            this.groupControl3.Text = " 3.2.1. Сведения о сумме выплат и иных вознаграждений, начисленных в пользу физического лица ";
            // 
            // theAllMainFrame
            // 
            this.theAllMainFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theAllMainFrame.Controls.Add(this.theAllMainCurrentTax);
            this.theAllMainFrame.Controls.Add(this.theAllMainCurrentCivilBase);
            this.theAllMainFrame.Controls.Add(this.theAllMainCurrentBase);
            this.theAllMainFrame.Controls.Add(this.labelControl18);
            this.theAllMainFrame.Controls.Add(this.theAllMainCurrentFees);
            this.theAllMainFrame.Controls.Add(this.theAllMainTotalTax);
            this.theAllMainFrame.Controls.Add(this.theAllMainTotalCivilBase);
            this.theAllMainFrame.Controls.Add(this.theAllMainTotalBase);
            this.theAllMainFrame.Controls.Add(this.labelControl8);
            this.theAllMainFrame.Controls.Add(this.theAllMainTotalFees);
            this.theAllMainFrame.Controls.Add(this.theAllMainPastTax);
            this.theAllMainFrame.Controls.Add(this.theAllMainPastCivilBase);
            this.theAllMainFrame.Controls.Add(this.theAllMainPastBase);
            this.theAllMainFrame.Controls.Add(this.labelControl16);
            this.theAllMainFrame.Controls.Add(this.theAllMainPastFees);
            this.theAllMainFrame.Controls.Add(this.labelControl15);
            this.theAllMainFrame.Controls.Add(this.separatorControl6);
            this.theAllMainFrame.Location = new System.Drawing.Point(146, 230);
            this.theAllMainFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theAllMainFrame.Name = "theAllMainFrame";
            this.theAllMainFrame.Size = new System.Drawing.Size(732, 119);
            this.theAllMainFrame.TabIndex = 130;
            // 
            // theAllMainCurrentTax
            // 
            this.theAllMainCurrentTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllMainCurrentTax", true));
            this.theAllMainCurrentTax.Location = new System.Drawing.Point(593, 91);
            this.theAllMainCurrentTax.Name = "theAllMainCurrentTax";
            this.theAllMainCurrentTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllMainCurrentTax.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllMainCurrentTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllMainCurrentTax.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllMainCurrentTax.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllMainCurrentTax.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllMainCurrentTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllMainCurrentTax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllMainCurrentTax.Properties.ReadOnly = true;
            this.theAllMainCurrentTax.Size = new System.Drawing.Size(120, 20);
            this.theAllMainCurrentTax.TabIndex = 138;
            // 
            // theAllMainCurrentCivilBase
            // 
            this.theAllMainCurrentCivilBase.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllMainCurrentCivilBase", true));
            this.theAllMainCurrentCivilBase.Location = new System.Drawing.Point(433, 91);
            this.theAllMainCurrentCivilBase.Name = "theAllMainCurrentCivilBase";
            this.theAllMainCurrentCivilBase.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllMainCurrentCivilBase.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllMainCurrentCivilBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllMainCurrentCivilBase.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllMainCurrentCivilBase.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllMainCurrentCivilBase.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllMainCurrentCivilBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllMainCurrentCivilBase.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllMainCurrentCivilBase.Properties.ReadOnly = true;
            this.theAllMainCurrentCivilBase.Size = new System.Drawing.Size(120, 20);
            this.theAllMainCurrentCivilBase.TabIndex = 137;
            // 
            // theAllMainCurrentBase
            // 
            this.theAllMainCurrentBase.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllMainCurrentBase", true));
            this.theAllMainCurrentBase.Location = new System.Drawing.Point(286, 91);
            this.theAllMainCurrentBase.Name = "theAllMainCurrentBase";
            this.theAllMainCurrentBase.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllMainCurrentBase.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllMainCurrentBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllMainCurrentBase.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllMainCurrentBase.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllMainCurrentBase.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllMainCurrentBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllMainCurrentBase.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllMainCurrentBase.Properties.ReadOnly = true;
            this.theAllMainCurrentBase.Size = new System.Drawing.Size(120, 20);
            this.theAllMainCurrentBase.TabIndex = 136;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Options.UseTextOptions = true;
            this.labelControl18.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl18.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl18.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl18.Location = new System.Drawing.Point(0, 85);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(100, 27);
            this.labelControl18.TabIndex = 143;
            this.labelControl18.Text = "- за три месяца:";
            // 
            // theAllMainCurrentFees
            // 
            this.theAllMainCurrentFees.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllMainCurrentFees", true));
            this.theAllMainCurrentFees.Location = new System.Drawing.Point(106, 91);
            this.theAllMainCurrentFees.Name = "theAllMainCurrentFees";
            this.theAllMainCurrentFees.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllMainCurrentFees.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllMainCurrentFees.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllMainCurrentFees.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllMainCurrentFees.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllMainCurrentFees.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllMainCurrentFees.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllMainCurrentFees.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllMainCurrentFees.Properties.ReadOnly = true;
            this.theAllMainCurrentFees.Size = new System.Drawing.Size(120, 20);
            this.theAllMainCurrentFees.TabIndex = 135;
            // 
            // theAllMainTotalTax
            // 
            this.theAllMainTotalTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllMainTotalTax", true));
            this.theAllMainTotalTax.Location = new System.Drawing.Point(593, 60);
            this.theAllMainTotalTax.Name = "theAllMainTotalTax";
            this.theAllMainTotalTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllMainTotalTax.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllMainTotalTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllMainTotalTax.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllMainTotalTax.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllMainTotalTax.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllMainTotalTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllMainTotalTax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllMainTotalTax.Properties.ReadOnly = true;
            this.theAllMainTotalTax.Size = new System.Drawing.Size(120, 20);
            this.theAllMainTotalTax.TabIndex = 134;
            // 
            // theAllMainTotalCivilBase
            // 
            this.theAllMainTotalCivilBase.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllMainTotalCivilBase", true));
            this.theAllMainTotalCivilBase.Location = new System.Drawing.Point(433, 60);
            this.theAllMainTotalCivilBase.Name = "theAllMainTotalCivilBase";
            this.theAllMainTotalCivilBase.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllMainTotalCivilBase.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllMainTotalCivilBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllMainTotalCivilBase.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllMainTotalCivilBase.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllMainTotalCivilBase.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllMainTotalCivilBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllMainTotalCivilBase.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllMainTotalCivilBase.Properties.ReadOnly = true;
            this.theAllMainTotalCivilBase.Size = new System.Drawing.Size(120, 20);
            this.theAllMainTotalCivilBase.TabIndex = 133;
            // 
            // theAllMainTotalBase
            // 
            this.theAllMainTotalBase.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllMainTotalBase", true));
            this.theAllMainTotalBase.Location = new System.Drawing.Point(286, 60);
            this.theAllMainTotalBase.Name = "theAllMainTotalBase";
            this.theAllMainTotalBase.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllMainTotalBase.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllMainTotalBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllMainTotalBase.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllMainTotalBase.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllMainTotalBase.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllMainTotalBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllMainTotalBase.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllMainTotalBase.Properties.ReadOnly = true;
            this.theAllMainTotalBase.Size = new System.Drawing.Size(120, 20);
            this.theAllMainTotalBase.TabIndex = 132;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl8.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl8.Location = new System.Drawing.Point(0, 54);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(100, 27);
            this.labelControl8.TabIndex = 142;
            this.labelControl8.Text = "- с начала года:";
            // 
            // theAllMainTotalFees
            // 
            this.theAllMainTotalFees.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllMainTotalFees", true));
            this.theAllMainTotalFees.Location = new System.Drawing.Point(106, 60);
            this.theAllMainTotalFees.Name = "theAllMainTotalFees";
            this.theAllMainTotalFees.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllMainTotalFees.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllMainTotalFees.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllMainTotalFees.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllMainTotalFees.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllMainTotalFees.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllMainTotalFees.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllMainTotalFees.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllMainTotalFees.Properties.ReadOnly = true;
            this.theAllMainTotalFees.Size = new System.Drawing.Size(120, 20);
            this.theAllMainTotalFees.TabIndex = 131;
            // 
            // theAllMainPastTax
            // 
            this.theAllMainPastTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllMainPastTax", true));
            this.theAllMainPastTax.Location = new System.Drawing.Point(593, 28);
            this.theAllMainPastTax.Name = "theAllMainPastTax";
            this.theAllMainPastTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllMainPastTax.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllMainPastTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllMainPastTax.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllMainPastTax.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllMainPastTax.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllMainPastTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllMainPastTax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllMainPastTax.Properties.ReadOnly = true;
            this.theAllMainPastTax.Size = new System.Drawing.Size(120, 20);
            this.theAllMainPastTax.TabIndex = 130;
            // 
            // theAllMainPastCivilBase
            // 
            this.theAllMainPastCivilBase.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllMainPastCivilBase", true));
            this.theAllMainPastCivilBase.Location = new System.Drawing.Point(433, 28);
            this.theAllMainPastCivilBase.Name = "theAllMainPastCivilBase";
            this.theAllMainPastCivilBase.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllMainPastCivilBase.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllMainPastCivilBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllMainPastCivilBase.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllMainPastCivilBase.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllMainPastCivilBase.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllMainPastCivilBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllMainPastCivilBase.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllMainPastCivilBase.Properties.ReadOnly = true;
            this.theAllMainPastCivilBase.Size = new System.Drawing.Size(120, 20);
            this.theAllMainPastCivilBase.TabIndex = 129;
            // 
            // theAllMainPastBase
            // 
            this.theAllMainPastBase.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllMainPastBase", true));
            this.theAllMainPastBase.Location = new System.Drawing.Point(286, 28);
            this.theAllMainPastBase.Name = "theAllMainPastBase";
            this.theAllMainPastBase.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllMainPastBase.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllMainPastBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllMainPastBase.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllMainPastBase.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllMainPastBase.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllMainPastBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllMainPastBase.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllMainPastBase.Properties.ReadOnly = true;
            this.theAllMainPastBase.Size = new System.Drawing.Size(120, 20);
            this.theAllMainPastBase.TabIndex = 128;
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Options.UseTextOptions = true;
            this.labelControl16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl16.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl16.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl16.Location = new System.Drawing.Point(0, 22);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(100, 27);
            this.labelControl16.TabIndex = 141;
            this.labelControl16.Text = "- за прошлые периоды:";
            // 
            // theAllMainPastFees
            // 
            this.theAllMainPastFees.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AllMainPastFees", true));
            this.theAllMainPastFees.Location = new System.Drawing.Point(106, 28);
            this.theAllMainPastFees.Name = "theAllMainPastFees";
            this.theAllMainPastFees.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theAllMainPastFees.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllMainPastFees.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theAllMainPastFees.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            this.theAllMainPastFees.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theAllMainPastFees.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theAllMainPastFees.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theAllMainPastFees.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theAllMainPastFees.Properties.ReadOnly = true;
            this.theAllMainPastFees.Size = new System.Drawing.Size(120, 20);
            this.theAllMainPastFees.TabIndex = 127;
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Options.UseTextOptions = true;
            this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl15.Location = new System.Drawing.Point(0, 2);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(154, 13);
            this.labelControl15.TabIndex = 140;
            this.labelControl15.Text = "Всего по всем категориям:";
            // 
            // separatorControl6
            // 
            this.separatorControl6.Location = new System.Drawing.Point(41, 5);
            this.separatorControl6.Name = "separatorControl6";
            this.separatorControl6.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl6.Size = new System.Drawing.Size(689, 10);
            this.separatorControl6.TabIndex = 139;
            this.separatorControl6.TabStop = false;
            // 
            // theMainInfoFrame
            // 
            this.theMainInfoFrame.Controls.Add(this.theMainRateValue);
            this.theMainInfoFrame.Controls.Add(this.theMainRateName);
            this.theMainInfoFrame.Location = new System.Drawing.Point(13, 31);
            this.theMainInfoFrame.Name = "theMainInfoFrame";
            this.theMainInfoFrame.ShowCaption = false;
            this.theMainInfoFrame.Size = new System.Drawing.Size(119, 82);
            this.theMainInfoFrame.TabIndex = 113;
            // 
            // theMainRateValue
            // 
            this.theMainRateValue.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theMainRateValue.Appearance.Options.UseFont = true;
            this.theMainRateValue.Appearance.Options.UseTextOptions = true;
            this.theMainRateValue.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theMainRateValue.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theMainRateValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theMainRateValue.Location = new System.Drawing.Point(5, 41);
            this.theMainRateValue.Name = "theMainRateValue";
            this.theMainRateValue.Size = new System.Drawing.Size(109, 36);
            this.theMainRateValue.TabIndex = 115;
            this.theMainRateValue.Text = "22 % : 10 %";
            // 
            // theMainRateName
            // 
            this.theMainRateName.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theMainRateName.Appearance.Options.UseFont = true;
            this.theMainRateName.Appearance.Options.UseTextOptions = true;
            this.theMainRateName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theMainRateName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theMainRateName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theMainRateName.Location = new System.Drawing.Point(5, 10);
            this.theMainRateName.Name = "theMainRateName";
            this.theMainRateName.Size = new System.Drawing.Size(109, 24);
            this.theMainRateName.TabIndex = 114;
            this.theMainRateName.Text = "ВЖНР";
            // 
            // separatorControl4
            // 
            this.separatorControl4.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl4.Location = new System.Drawing.Point(138, 25);
            this.separatorControl4.Name = "separatorControl4";
            this.separatorControl4.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl4.Size = new System.Drawing.Size(10, 324);
            this.separatorControl4.TabIndex = 112;
            this.separatorControl4.TabStop = false;
            // 
            // theMainBox
            // 
            this.theMainBox.AutoCalc = false;
            this.theMainBox.IsReadOnly = false;
            this.theMainBox.Location = new System.Drawing.Point(146, 29);
            this.theMainBox.Name = "theMainBox";
            this.theMainBox.ReadOnly = false;
            this.theMainBox.Size = new System.Drawing.Size(724, 198);
            this.theMainBox.TabIndex = 6;
            // 
            // theDeleteMain
            // 
            this.theDeleteMain.Location = new System.Drawing.Point(13, 281);
            this.theDeleteMain.Name = "theDeleteMain";
            this.theDeleteMain.Size = new System.Drawing.Size(119, 31);
            this.theDeleteMain.TabIndex = 5;
            this.theDeleteMain.Text = "Удалить";
            this.theDeleteMain.Click += new System.EventHandler(this.theDeleteMain_Click);
            // 
            // theAddMain
            // 
            this.theAddMain.Location = new System.Drawing.Point(13, 244);
            this.theAddMain.Name = "theAddMain";
            this.theAddMain.Size = new System.Drawing.Size(119, 31);
            this.theAddMain.TabIndex = 4;
            this.theAddMain.Text = "Добавить";
            this.theAddMain.Click += new System.EventHandler(this.theAddMain_Click);
            // 
            // theMainRecs
            // 
            this.theMainRecs.Location = new System.Drawing.Point(13, 129);
            this.theMainRecs.MainView = this.theMainRecsView;
            this.theMainRecs.Name = "theMainRecs";
            this.theMainRecs.Size = new System.Drawing.Size(119, 98);
            this.theMainRecs.TabIndex = 3;
            this.theMainRecs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theMainRecsView});
            // 
            // theMainRecsView
            // 
            this.theMainRecsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColMainCode});
            this.theMainRecsView.GridControl = this.theMainRecs;
            this.theMainRecsView.Name = "theMainRecsView";
            this.theMainRecsView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.theMainRecsView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.theMainRecsView.OptionsBehavior.Editable = false;
            this.theMainRecsView.OptionsCustomization.AllowColumnMoving = false;
            this.theMainRecsView.OptionsCustomization.AllowFilter = false;
            this.theMainRecsView.OptionsCustomization.AllowGroup = false;
            this.theMainRecsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theMainRecsView.OptionsCustomization.AllowSort = false;
            this.theMainRecsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theMainRecsView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theMainRecsView.OptionsView.ShowDetailButtons = false;
            this.theMainRecsView.OptionsView.ShowGroupPanel = false;
            this.theMainRecsView.OptionsView.ShowIndicator = false;
            this.theMainRecsView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theMainRecsView_RowClick);
            this.theMainRecsView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theMainRecsView_FocusedRowChanged);
            // 
            // theColMainCode
            // 
            this.theColMainCode.Caption = "Категории ЗЛ";
            this.theColMainCode.FieldName = "Code";
            this.theColMainCode.Name = "theColMainCode";
            this.theColMainCode.Visible = true;
            this.theColMainCode.VisibleIndex = 0;
            // 
            // theEmptyMainListInfo
            // 
            this.theEmptyMainListInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theEmptyMainListInfo.Appearance.Options.UseFont = true;
            this.theEmptyMainListInfo.Appearance.Options.UseTextOptions = true;
            this.theEmptyMainListInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.theEmptyMainListInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theEmptyMainListInfo.Location = new System.Drawing.Point(180, 60);
            this.theEmptyMainListInfo.Name = "theEmptyMainListInfo";
            this.theEmptyMainListInfo.Size = new System.Drawing.Size(487, 61);
            this.theEmptyMainListInfo.TabIndex = 129;
            this.theEmptyMainListInfo.Text = "Сведения о выплатах по основным тарифам отсутствуют.\r\nНажмите \"Добавить\", чтобы ввести эти сведения.";
            this.theEmptyMainListInfo.Visible = false;
            // 
            // RootBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theTab);
            this.Name = "RootBox";
            this.Size = new System.Drawing.Size(907, 846);
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCertificateType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCertificateType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePassportSerieNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theOptionsFrame)).EndInit();
            this.theOptionsFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theExportAllMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCopyCorrOrigin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCancellingFrame)).EndInit();
            this.theCancellingFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theIsCancelling.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTab)).EndInit();
            this.theTab.ResumeLayout(false);
            this.theTabCommon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thePersonFrame)).EndInit();
            this.thePersonFrame.ResumeLayout(false);
            this.theTabFees.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddFrame)).EndInit();
            this.theAllAddFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddCurrentTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddCurrentFees.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddTotalTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddTotalFees.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddPastTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllAddPastFees.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAddInfoFrame)).EndInit();
            this.theAddInfoFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theAddRecs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAddRecsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAutoCalc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainFrame)).EndInit();
            this.theAllMainFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainCurrentTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainCurrentCivilBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainCurrentBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainCurrentFees.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainTotalTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainTotalCivilBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainTotalBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainTotalFees.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainPastTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainPastCivilBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainPastBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAllMainPastFees.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMainInfoFrame)).EndInit();
            this.theMainInfoFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMainRecs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMainRecsView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theInn;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit thePatronymic;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theName;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theSurname;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DrasaVex.Client.Main.Pfr.SDCore.SDSnilsEdit theSnils;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DrasaVex.Client.Main.Common.Controls.OiDateEdit theBirthDate;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.SearchLookUpEdit theCitizenship;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCitizenship;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_ShortName;
        private DevExpress.XtraEditors.RadioGroup theGender;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SearchLookUpEdit theCertificateType;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCertificateType;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Name;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit thePassportSerieNumber;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.GroupControl theOptionsFrame;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.CheckEdit theExportAllMonths;
        private DevExpress.XtraEditors.CheckEdit theCopyCorrOrigin;
        private DevExpress.XtraEditors.GroupControl theCancellingFrame;
        private DevExpress.XtraEditors.CheckEdit theIsCancelling;
        private DevExpress.XtraBars.Navigation.TabPane theTab;
        private DevExpress.XtraBars.Navigation.TabNavigationPage theTabCommon;
        private DevExpress.XtraBars.Navigation.TabNavigationPage theTabFees;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.SimpleButton theDeleteMain;
        private DevExpress.XtraEditors.SimpleButton theAddMain;
        private DevExpress.XtraGrid.GridControl theMainRecs;
        private DevExpress.XtraGrid.Views.Grid.GridView theMainRecsView;
        private DevExpress.XtraGrid.Columns.GridColumn theColMainCode;
        private MainBox theMainBox;
        private DevExpress.XtraEditors.SeparatorControl separatorControl4;
        private DevExpress.XtraEditors.GroupControl theMainInfoFrame;
        private DevExpress.XtraEditors.LabelControl theMainRateValue;
        private DevExpress.XtraEditors.LabelControl theMainRateName;
        private DevExpress.XtraEditors.CheckEdit theAutoCalc;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.GroupControl theAddInfoFrame;
        private DevExpress.XtraEditors.LabelControl theAddRateValue;
        private DevExpress.XtraEditors.LabelControl theAddRateName;
        private DevExpress.XtraEditors.SimpleButton theDeleteAdd;
        private DevExpress.XtraEditors.SimpleButton theAddAdd;
        private DevExpress.XtraGrid.GridControl theAddRecs;
        private DevExpress.XtraGrid.Views.Grid.GridView theAddRecsView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private AddBox theAddBox;
        private DevExpress.XtraEditors.LabelControl theEmptyAddListInfo;
        private DevExpress.XtraEditors.LabelControl theEmptyMainListInfo;
        private DevExpress.XtraEditors.PanelControl thePersonFrame;
        private DevExpress.XtraEditors.SimpleButton theCopyToDict;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.PanelControl theAllMainFrame;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllMainCurrentTax;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllMainCurrentCivilBase;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllMainCurrentBase;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllMainCurrentFees;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllMainTotalTax;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllMainTotalCivilBase;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllMainTotalBase;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllMainTotalFees;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllMainPastTax;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllMainPastCivilBase;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllMainPastBase;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllMainPastFees;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.SeparatorControl separatorControl6;
        private DevExpress.XtraEditors.PanelControl theAllAddFrame;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllAddCurrentTax;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllAddCurrentFees;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllAddTotalTax;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllAddTotalFees;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllAddPastTax;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAllAddPastFees;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.SeparatorControl separatorControl2;
    }
}
