namespace DrasaVex.Client.Desktop.TaxPayer
{
    public partial class TaxPayerEditForm : DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponentPart5()
        {
            this.LocCountryLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LocCountryLookup_KeyDown);
            this.gridView7.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn19});
            this.gridView7.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView7.Name = "gridView7";
            this.gridView7.OptionsCustomization.AllowColumnMoving = false;
            this.gridView7.OptionsCustomization.AllowFilter = false;
            this.gridView7.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView7.OptionsMenu.EnableColumnMenu = false;
            this.gridView7.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView7.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView7.OptionsView.ShowColumnHeaders = false;
            this.gridView7.OptionsView.ShowGroupPanel = false;
            this.gridView7.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView7.OptionsView.ShowIndicator = false;
            this.gridView7.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Id";
            this.gridColumn9.FieldName = "Id";
            this.gridColumn9.Name = "gridColumn9";
            // 
            // gridColumn19
            // 
            this.gridColumn19.Caption = "Наименование";
            this.gridColumn19.FieldName = "ShortName";
            this.gridColumn19.Name = "gridColumn19";
            this.gridColumn19.OptionsColumn.ShowCaption = false;
            this.gridColumn19.Visible = true;
            this.gridColumn19.VisibleIndex = 0;
            // 
            // RegCountryLookup
            // 
            this.RegCountryLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.foreignOrgRepTaxPayerEditBindingSource, "RegCountryId", true));
            this.RegCountryLookup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.RegCountryLookup.Location = new System.Drawing.Point(225, 81);
            this.RegCountryLookup.Name = "RegCountryLookup";
            this.RegCountryLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RegCountryLookup.Properties.DisplayMember = "ShortName";
            this.RegCountryLookup.Properties.NullText = "";
            this.RegCountryLookup.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.RegCountryLookup.Properties.ShowClearButton = false;
            this.RegCountryLookup.Properties.ShowFooter = false;
            this.RegCountryLookup.Properties.ValueMember = "Id";
            this.RegCountryLookup.Properties.View = this.gridView5;
            this.RegCountryLookup.Size = new System.Drawing.Size(262, 20);
            this.RegCountryLookup.StyleController = this.layoutControl3;
            this.RegCountryLookup.TabIndex = 60;
            this.RegCountryLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegCountryLookup_KeyDown);
            // 
            // gridView5
            // 
            this.gridView5.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7,
            this.gridColumn8});
            this.gridView5.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView5.Name = "gridView5";
            this.gridView5.OptionsCustomization.AllowColumnMoving = false;
            this.gridView5.OptionsCustomization.AllowFilter = false;
            this.gridView5.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView5.OptionsMenu.EnableColumnMenu = false;
            this.gridView5.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView5.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView5.OptionsView.ShowColumnHeaders = false;
            this.gridView5.OptionsView.ShowGroupPanel = false;
            this.gridView5.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView5.OptionsView.ShowIndicator = false;
            this.gridView5.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Id";
            this.gridColumn7.FieldName = "Id";
            this.gridColumn7.Name = "gridColumn7";
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Наименование";
            this.gridColumn8.FieldName = "ShortName";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.ShowCaption = false;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 0;
            this.ForeignTpCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.foreignOrgRepTaxPayerEditBindingSource, "ForeignTpCode", true));
            this.ForeignTpCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.ForeignTpCodeEdit.Location = new System.Drawing.Point(225, 51);
            this.ForeignTpCodeEdit.Name = "ForeignTpCodeEdit";
            this.ForeignTpCodeEdit.Properties.MaxLength = 100;
            this.ForeignTpCodeEdit.Size = new System.Drawing.Size(262, 20);
            this.ForeignTpCodeEdit.TabIndex = 59;
            this.ForeignOrgNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.foreignOrgRepTaxPayerEditBindingSource, "ForeignOrgName", true));
            this.ForeignOrgNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.ForeignOrgNameEdit.Location = new System.Drawing.Point(225, 8);
            this.ForeignOrgNameEdit.Name = "ForeignOrgNameEdit";
            this.ForeignOrgNameEdit.Properties.MaxLength = 500;
            this.ForeignOrgNameEdit.Size = new System.Drawing.Size(441, 20);
            this.ForeignOrgNameEdit.TabIndex = 58;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(20, 175);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(199, 13);
            this.labelControl8.TabIndex = 57;
            this.labelControl8.Text = "Страна постоянного местонахождения";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(74, 115);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(145, 13);
            this.labelControl7.TabIndex = 56;
            this.labelControl7.Text = "Адрес в стране регистрации";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(115, 81);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(104, 13);
            this.labelControl6.TabIndex = 55;
            this.labelControl6.Text = "Страна регистрации";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(11, 41);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(208, 30);
            this.labelControl5.TabIndex = 54;
            this.labelControl5.Text = "Код налогоплательщика в стране регистрации";
            // 
            // PrivatePersonCommonPage
            // 
            this.PrivatePersonCommonPage.Caption = "Основные сведения";
            this.PrivatePersonCommonPage.Controls.Add(this.labelControl33);
            this.PrivatePersonCommonPage.Controls.Add(this.SnilsTextEdit);
            this.PrivatePersonCommonPage.Controls.Add(this.SEInnErrorLabel);
            this.PrivatePersonCommonPage.Controls.Add(this.BirthPlaceTextEdit);
            this.PrivatePersonCommonPage.Controls.Add(this.CitizenshipLookUp);
            this.PrivatePersonCommonPage.Controls.Add(this.BirthDateEdit);
            this.PrivatePersonCommonPage.Controls.Add(this.IsFemailGender);
            this.PrivatePersonCommonPage.Controls.Add(this.IsMailGender);
            this.PrivatePersonCommonPage.Controls.Add(this.InnTextEdit);
            this.PrivatePersonCommonPage.Controls.Add(this.PatrNameTextEdit);
            this.PrivatePersonCommonPage.Controls.Add(this.FirstNameTextEdit);
            this.PrivatePersonCommonPage.Controls.Add(this.groupControl1);
            this.PrivatePersonCommonPage.Controls.Add(this.labelControl18);
            this.PrivatePersonCommonPage.Controls.Add(this.labelControl19);
            this.PrivatePersonCommonPage.Controls.Add(this.labelControl20);
            this.PrivatePersonCommonPage.Controls.Add(this.labelControl21);
            this.PrivatePersonCommonPage.Controls.Add(this.labelControl22);
            this.PrivatePersonCommonPage.Controls.Add(this.labelControl23);
            this.PrivatePersonCommonPage.Controls.Add(this.labelControl24);
            this.PrivatePersonCommonPage.Controls.Add(this.LastNameTextEdit);
            this.PrivatePersonCommonPage.Name = "PrivatePersonCommonPage";
            this.PrivatePersonCommonPage.Size = new System.Drawing.Size(698, 415);
            // 
            // labelControl33
            // 
            this.labelControl33.Location = new System.Drawing.Point(291, 84);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(35, 13);
            this.labelControl33.TabIndex = 79;
            this.labelControl33.Text = "СНИЛС";
            // 
            // SnilsTextEdit
            // 
            this.SnilsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "Snils", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.SnilsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SnilsTextEdit.Location = new System.Drawing.Point(329, 81);
            this.SnilsTextEdit.Name = "SnilsTextEdit";
            this.SnilsTextEdit.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Strong;
            this.SnilsTextEdit.Properties.Mask.EditMask = "(\\d{3}-\\d{3}-\\d{3} \\d{2})|null";
            this.SnilsTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.SnilsTextEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.SnilsTextEdit.Properties.MaxLength = 14;
            this.SnilsTextEdit.Size = new System.Drawing.Size(182, 20);
            this.SnilsTextEdit.TabIndex = 78;
            // 
            // privatePersonEditBindingSource
            // 
            this.privatePersonEditBindingSource.DataSource = typeof(DrasaVex.Domain.PrivatePerson.Edit.PrivatePersonEdit);
            // 
            // SEInnErrorLabel
            // 
            this.SEInnErrorLabel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.SEInnErrorLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.SEInnErrorLabel.Appearance.ForeColor = System.Drawing.Color.White;
            this.SEInnErrorLabel.Appearance.Options.UseBackColor = true;
            this.SEInnErrorLabel.Appearance.Options.UseFont = true;
            this.SEInnErrorLabel.Appearance.Options.UseForeColor = true;
            this.SEInnErrorLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.SEInnErrorLabel.Location = new System.Drawing.Point(263, 82);
            this.SEInnErrorLabel.Name = "SEInnErrorLabel";
            this.SEInnErrorLabel.Padding = new System.Windows.Forms.Padding(2);
            this.SEInnErrorLabel.Size = new System.Drawing.Size(137, 17);
            this.SEInnErrorLabel.StyleController = this.layoutControl1;
            this.SEInnErrorLabel.TabIndex = 43;
            this.SEInnErrorLabel.Text = "ИНН содержит ошибку";
            this.SEInnErrorLabel.Visible = false;
            // 
            // BirthPlaceTextEdit
            // 
            this.BirthPlaceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.BirthPlaceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "BirthPlace", true));
            this.BirthPlaceTextEdit.Location = new System.Drawing.Point(244, 136);
            this.BirthPlaceTextEdit.Name = "BirthPlaceTextEdit";
            this.BirthPlaceTextEdit.Size = new System.Drawing.Size(267, 20);
            this.BirthPlaceTextEdit.TabIndex = 33;
            // 
            // CitizenshipLookUp
            // 
            this.CitizenshipLookUp.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.CitizenshipLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "CitizenshipId", true));
            this.CitizenshipLookUp.EditValue = "";
            this.CitizenshipLookUp.Location = new System.Drawing.Point(139, 166);
            this.CitizenshipLookUp.Name = "CitizenshipLookUp";
            this.CitizenshipLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CitizenshipLookUp.Properties.NullText = "";
            this.CitizenshipLookUp.Properties.ShowClearButton = false;
            this.CitizenshipLookUp.Properties.ShowFooter = false;
            this.CitizenshipLookUp.Properties.View = this.gridView8;
            this.CitizenshipLookUp.Size = new System.Drawing.Size(239, 20);
            this.CitizenshipLookUp.TabIndex = 34;
            this.CitizenshipLookUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CitizenshipLookUp_KeyDown);
            // 
            // gridView8
            // 
            this.gridView8.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn20,
            this.gridColumn21});
            this.gridView8.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView8.Name = "gridView8";
            this.gridView8.OptionsCustomization.AllowColumnMoving = false;
            this.gridView8.OptionsCustomization.AllowFilter = false;
            this.gridView8.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView8.OptionsMenu.EnableColumnMenu = false;
            this.gridView8.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView8.OptionsView.ShowColumnHeaders = false;
            this.gridView8.OptionsView.ShowGroupPanel = false;
            this.gridView8.OptionsView.ShowIndicator = false;
            // 
            // gridColumn20
            // 
            this.gridColumn20.Caption = "Id";
            this.gridColumn20.FieldName = "Id";
            this.gridColumn20.Name = "gridColumn20";
            // 
            // gridColumn21
            // 
            this.gridColumn21.Caption = "ShortName";
            this.gridColumn21.FieldName = "ShortName";
            this.gridColumn21.Name = "gridColumn21";
            this.gridColumn21.Visible = true;
            this.gridColumn21.VisibleIndex = 0;
            // 
            // BirthDateEdit
            // 
            this.BirthDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.BirthDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "BirthDate", true));
            this.BirthDateEdit.EditValue = null;
            this.BirthDateEdit.Location = new System.Drawing.Point(138, 136);
            this.BirthDateEdit.Name = "BirthDateEdit";
            this.BirthDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BirthDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BirthDateEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.BirthDateEdit.Size = new System.Drawing.Size(100, 20);
            this.BirthDateEdit.TabIndex = 32;
            // 
            // IsFemailGender
            // 
            this.IsFemailGender.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.IsFemailGender.Location = new System.Drawing.Point(237, 107);
            this.IsFemailGender.Name = "IsFemailGender";
            this.IsFemailGender.Properties.Caption = "Женский";
            this.IsFemailGender.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.IsFemailGender.Properties.RadioGroupIndex = 0;
            this.IsFemailGender.Size = new System.Drawing.Size(75, 19);
            this.IsFemailGender.TabIndex = 31;
            this.IsFemailGender.TabStop = false;
            this.IsFemailGender.CursorChanged += new System.EventHandler(this.IsFemailGender_CheckedChanged);
            // 
            // IsMailGender
            // 
            this.IsMailGender.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.IsMailGender.EditValue = true;
            this.IsMailGender.Location = new System.Drawing.Point(138, 107);
            this.IsMailGender.Name = "IsMailGender";
            this.IsMailGender.Properties.Caption = "Мужской";
            this.IsMailGender.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.IsMailGender.Properties.RadioGroupIndex = 0;
            this.IsMailGender.Size = new System.Drawing.Size(75, 19);
            this.IsMailGender.TabIndex = 30;
            this.IsMailGender.CheckedChanged += new System.EventHandler(this.IsMailGender_CheckedChanged);
            // 
            // InnTextEdit
            // 
            this.InnTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "Inn", true));
            this.InnTextEdit.Location = new System.Drawing.Point(138, 81);
            this.InnTextEdit.Name = "InnTextEdit";
            this.InnTextEdit.Properties.Mask.EditMask = "\\d{12}";
            this.InnTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.InnTextEdit.Properties.MaxLength = 12;
            this.InnTextEdit.Properties.ReadOnly = true;
            this.InnTextEdit.Size = new System.Drawing.Size(119, 20);
            this.InnTextEdit.TabIndex = 29;
            // 
            // PatrNameTextEdit
            // 
            this.PatrNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.PatrNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "PatrName", true));
            this.PatrNameTextEdit.Location = new System.Drawing.Point(138, 55);
            this.PatrNameTextEdit.Name = "PatrNameTextEdit";
            this.PatrNameTextEdit.Properties.MaxLength = 100;
            this.PatrNameTextEdit.Size = new System.Drawing.Size(240, 20);
            this.PatrNameTextEdit.TabIndex = 28;
            // 
            // FirstNameTextEdit
            // 
            this.FirstNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.FirstNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "FirstName", true));
            this.FirstNameTextEdit.Location = new System.Drawing.Point(138, 29);
            this.FirstNameTextEdit.Name = "FirstNameTextEdit";
            this.FirstNameTextEdit.Properties.MaxLength = 100;
            this.FirstNameTextEdit.Size = new System.Drawing.Size(240, 20);
            this.FirstNameTextEdit.TabIndex = 27;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.textEdit3);
            this.groupControl1.Controls.Add(this.labelControl34);
            this.groupControl1.Controls.Add(this.labelControl29);
            this.groupControl1.Controls.Add(this.PersonalIdentityTypeLookup);
            this.groupControl1.Controls.Add(this.IssueOrgText);
            this.groupControl1.Controls.Add(this.IssueDateEdit);
            this.groupControl1.Controls.Add(this.IdCardNumberText);
            this.groupControl1.Controls.Add(this.labelControl12);
            this.groupControl1.Controls.Add(this.IdCardSeriesText);
            this.groupControl1.Controls.Add(this.labelControl13);
            this.groupControl1.Controls.Add(this.labelControl16);
            this.groupControl1.Location = new System.Drawing.Point(14, 198);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(497, 164);
            this.groupControl1.TabIndex = 42;
            this.groupControl1.Text = "Удостоверение личности";
            // 
            // textEdit3
            // 
            this.textEdit3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.certificateEditBindingSource1, "IssueOrgCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.textEdit3.Location = new System.Drawing.Point(124, 130);
            this.textEdit3.Name = "textEdit3";
            this.textEdit3.Size = new System.Drawing.Size(151, 20);
            this.textEdit3.TabIndex = 41;
            // 
            // certificateEditBindingSource1
            // 
            this.certificateEditBindingSource1.DataSource = typeof(DrasaVex.Domain.Certificate.Edit.CertificateEdit);
            // 
            // labelControl34
            // 
            this.labelControl34.Location = new System.Drawing.Point(22, 132);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(102, 13);
            this.labelControl34.TabIndex = 40;
            this.labelControl34.Text = "Код подразделения";
            // 
            // labelControl29
            // 
            this.labelControl29.Location = new System.Drawing.Point(102, 31);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(18, 13);
            this.labelControl29.TabIndex = 5;
            this.labelControl29.Text = "Тип";
            // 
            // PersonalIdentityTypeLookup
            // 
            this.PersonalIdentityTypeLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.certificateEditBindingSource1, "CertificateType", true));
            this.PersonalIdentityTypeLookup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.PersonalIdentityTypeLookup.EditValue = "";
            this.PersonalIdentityTypeLookup.Location = new System.Drawing.Point(124, 28);
            this.PersonalIdentityTypeLookup.Name = "PersonalIdentityTypeLookup";
            this.PersonalIdentityTypeLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PersonalIdentityTypeLookup.Properties.NullText = "";
            this.PersonalIdentityTypeLookup.Properties.ShowClearButton = false;
            this.PersonalIdentityTypeLookup.Properties.ShowFooter = false;
            this.PersonalIdentityTypeLookup.Properties.View = this.gridView9;
            this.PersonalIdentityTypeLookup.Size = new System.Drawing.Size(353, 20);
            this.PersonalIdentityTypeLookup.TabIndex = 35;
            this.PersonalIdentityTypeLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PersonalIdentityTypeLookup_KeyDown);
            // 
            // gridView9
            // 
            this.gridView9.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn22,
            this.gridColumn23});
            this.gridView9.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView9.Name = "gridView9";
            this.gridView9.OptionsCustomization.AllowColumnMoving = false;
            this.gridView9.OptionsCustomization.AllowFilter = false;
            this.gridView9.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView9.OptionsMenu.EnableColumnMenu = false;
            this.gridView9.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView9.OptionsView.ShowColumnHeaders = false;
            this.gridView9.OptionsView.ShowGroupPanel = false;
            this.gridView9.OptionsView.ShowIndicator = false;
            // 
            // gridColumn22
            // 
            this.gridColumn22.Caption = "gridColumn1";
            this.gridColumn22.FieldName = "Id";
            this.gridColumn22.Name = "gridColumn22";
            // 
            // gridColumn23
            // 
            this.gridColumn23.Caption = "gridColumn2";
            this.gridColumn23.FieldName = "Name";
            this.gridColumn23.Name = "gridColumn23";
            this.gridColumn23.Visible = true;
            this.gridColumn23.VisibleIndex = 0;
            // 
            // IssueOrgText
            // 
            this.IssueOrgText.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.IssueOrgText.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.certificateEditBindingSource1, "IssueOrg", true));
            this.IssueOrgText.Location = new System.Drawing.Point(230, 106);
            this.IssueOrgText.Name = "IssueOrgText";
            this.IssueOrgText.Size = new System.Drawing.Size(247, 20);
            this.IssueOrgText.TabIndex = 39;
            // 
            // IssueDateEdit
            // 
            this.IssueDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.IssueDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.certificateEditBindingSource1, "IssueDate", true));
            this.IssueDateEdit.EditValue = null;
            this.IssueDateEdit.Location = new System.Drawing.Point(124, 106);
            this.IssueDateEdit.Name = "IssueDateEdit";
            this.IssueDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.IssueDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.IssueDateEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.IssueDateEdit.Size = new System.Drawing.Size(100, 20);
            this.IssueDateEdit.TabIndex = 38;
            // 
            // IdCardNumberText
            // 
            this.IdCardNumberText.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.IdCardNumberText.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.certificateEditBindingSource1, "CertificateNumber", true));
            this.IdCardNumberText.Location = new System.Drawing.Point(124, 80);
            this.IdCardNumberText.Name = "IdCardNumberText";
            this.IdCardNumberText.Size = new System.Drawing.Size(151, 20);
            this.IdCardNumberText.TabIndex = 37;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(87, 83);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(31, 13);
            this.labelControl12.TabIndex = 4;
            this.labelControl12.Text = "Номер";
            // 
            // IdCardSeriesText
            // 
            this.IdCardSeriesText.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.IdCardSeriesText.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.certificateEditBindingSource1, "Series", true));
            this.IdCardSeriesText.Location = new System.Drawing.Point(124, 54);
            this.IdCardSeriesText.Name = "IdCardSeriesText";
            this.IdCardSeriesText.Size = new System.Drawing.Size(100, 20);
            this.IdCardSeriesText.TabIndex = 36;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(87, 109);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(33, 13);
            this.labelControl13.TabIndex = 2;
            this.labelControl13.Text = "Выдан";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(87, 57);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(31, 13);
            this.labelControl16.TabIndex = 0;
            this.labelControl16.Text = "Серия";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(64, 169);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(68, 13);
            this.labelControl18.TabIndex = 41;
            this.labelControl18.Text = "Гражданство";
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(11, 139);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(121, 13);
            this.labelControl19.TabIndex = 40;
            this.labelControl19.Text = "Дата и место рождения";
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(113, 110);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(19, 13);
            this.labelControl20.TabIndex = 39;
            this.labelControl20.Text = "Пол";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(111, 84);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(21, 13);
            this.labelControl21.TabIndex = 38;
            this.labelControl21.Text = "ИНН";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(83, 58);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(49, 13);
            this.labelControl22.TabIndex = 37;
            this.labelControl22.Text = "Отчество";
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(113, 32);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(19, 13);
            this.labelControl23.TabIndex = 36;
            this.labelControl23.Text = "Имя";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(88, 6);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(44, 13);
            this.labelControl24.TabIndex = 35;
            this.labelControl24.Text = "Фамилия";
            // 
            // LastNameTextEdit
            // 
            this.LastNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "LastName", true));
            this.LastNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.LastNameTextEdit.Location = new System.Drawing.Point(138, 3);
            this.LastNameTextEdit.Name = "LastNameTextEdit";
            this.LastNameTextEdit.Properties.MaxLength = 100;
            this.LastNameTextEdit.Size = new System.Drawing.Size(240, 20);
            this.LastNameTextEdit.TabIndex = 26;
            // 
            // PrivatePersonLocationPage
            // 
            this.PrivatePersonLocationPage.Caption = "Место жительства";
            this.PrivatePersonLocationPage.Controls.Add(this.label2);
            this.PrivatePersonLocationPage.Controls.Add(this.label1);
            this.PrivatePersonLocationPage.Controls.Add(this.labelControl36);
            this.PrivatePersonLocationPage.Controls.Add(this.ForeignAddressTextEdit);
            this.PrivatePersonLocationPage.Controls.Add(this.labelControl35);
            this.PrivatePersonLocationPage.Controls.Add(this.WorkPhoneTextEdit);
            this.PrivatePersonLocationPage.Controls.Add(this.labelControl25);
            this.PrivatePersonLocationPage.Controls.Add(this.HomePhoneTextEdit);
            this.PrivatePersonLocationPage.Controls.Add(this.groupControl2);
            this.PrivatePersonLocationPage.Name = "PrivatePersonLocationPage";
            this.PrivatePersonLocationPage.Size = new System.Drawing.Size(698, 415);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(85, 288);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 56;
            this.label2.Text = "за рубежом";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 272);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 55;
            this.label1.Text = "место жительства";
            // 
            // labelControl36
            // 
            this.labelControl36.Location = new System.Drawing.Point(13, 256);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(137, 13);
            this.labelControl36.TabIndex = 54;
            this.labelControl36.Text = "Для иностранных граждан";
            // 
            // ForeignAddressTextEdit
            // 
            this.ForeignAddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.ForeignAddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "ForeignAddress", true));
            this.ForeignAddressTextEdit.Location = new System.Drawing.Point(156, 254);
            this.ForeignAddressTextEdit.Name = "ForeignAddressTextEdit";
            this.ForeignAddressTextEdit.Properties.MaxLength = 255;
            this.ForeignAddressTextEdit.Size = new System.Drawing.Size(383, 71);
            this.ForeignAddressTextEdit.TabIndex = 14;
            // 
            // labelControl35
            // 
            this.labelControl35.Location = new System.Drawing.Point(64, 232);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(89, 13);
            this.labelControl35.TabIndex = 53;
            this.labelControl35.Text = "Рабочий телефон";
            // 
            // WorkPhoneTextEdit
            // 
            this.WorkPhoneTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.WorkPhoneTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "WorkPhone", true));
            this.WorkPhoneTextEdit.Location = new System.Drawing.Point(156, 229);
            this.WorkPhoneTextEdit.Name = "WorkPhoneTextEdit";
            this.WorkPhoneTextEdit.Properties.MaxLength = 200;
            this.WorkPhoneTextEdit.Size = new System.Drawing.Size(336, 20);
            this.WorkPhoneTextEdit.TabIndex = 13;
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(54, 202);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(99, 13);
            this.labelControl25.TabIndex = 52;
            this.labelControl25.Text = "Домашний телефон";
            // 
            // HomePhoneTextEdit
            // 
            this.HomePhoneTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.HomePhoneTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.privatePersonEditBindingSource, "HomePhone", true));
            this.HomePhoneTextEdit.Location = new System.Drawing.Point(156, 199);
            this.HomePhoneTextEdit.Name = "HomePhoneTextEdit";
            this.HomePhoneTextEdit.Properties.MaxLength = 200;
            this.HomePhoneTextEdit.Size = new System.Drawing.Size(336, 20);
            this.HomePhoneTextEdit.TabIndex = 12;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.ZipCodeTextEdit);
            this.groupControl2.Controls.Add(this.sbuttonKladr);
            this.groupControl2.Controls.Add(this.labelControl26);
            this.groupControl2.Controls.Add(this.NonStructMemo);
            this.groupControl2.Controls.Add(this.SEAppartmentTextEdit);
            this.groupControl2.Controls.Add(this.labelControl27);
            this.groupControl2.Controls.Add(this.SEBlockTextEdit);
            this.groupControl2.Controls.Add(this.labelControl28);
            this.groupControl2.Controls.Add(this.SEBuildingTextEdit);
            this.groupControl2.Controls.Add(this.labelControl37);
            this.groupControl2.Controls.Add(this.LocalityTextEdit);
            this.groupControl2.Controls.Add(this.labelControl38);
            this.groupControl2.Controls.Add(this.StreetTextEdit);
            this.groupControl2.Controls.Add(this.labelControl39);
            this.groupControl2.Controls.Add(this.SECityTextEdit);
            this.groupControl2.Controls.Add(this.labelControl40);
            this.groupControl2.Controls.Add(this.SEAreaTextEdit);
            this.groupControl2.Controls.Add(this.labelControl41);
            this.groupControl2.Controls.Add(this.RegionLookUp);
            this.groupControl2.Controls.Add(this.labelControl42);
            this.groupControl2.Controls.Add(this.labelControl43);
            this.groupControl2.Controls.Add(this.CountryLookUp);
            this.groupControl2.Controls.Add(this.labelControl44);
            this.groupControl2.Location = new System.Drawing.Point(13, 13);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(626, 168);
            this.groupControl2.TabIndex = 48;
            this.groupControl2.Text = "Домашний адрес";
            // 
            // ZipCodeTextEdit
            // 
            this.ZipCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.ZipCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "ZipCode", true));
            this.ZipCodeTextEdit.Location = new System.Drawing.Point(267, 24);
            this.ZipCodeTextEdit.Name = "ZipCodeTextEdit";
            this.ZipCodeTextEdit.Size = new System.Drawing.Size(126, 20);
            this.ZipCodeTextEdit.TabIndex = 1;
            // 
            // addressEditBindingSource
            // 
            this.addressEditBindingSource.DataSource = typeof(DrasaVex.Domain.Address.Edit.AddressEdit);
            // 
            // sbuttonKladr
            // 
            this.sbuttonKladr.Location = new System.Drawing.Point(528, 111);
            this.sbuttonKladr.Name = "sbuttonKladr";
            this.sbuttonKladr.Size = new System.Drawing.Size(80, 25);
            this.sbuttonKladr.TabIndex = 11;
            this.sbuttonKladr.Text = "КЛАДР ...";
            this.sbuttonKladr.Click += new System.EventHandler(this.sbuttonKladr_Click);
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(0, 111);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(134, 13);
            this.labelControl26.TabIndex = 36;
            this.labelControl26.Text = "Неструктурируемая часть";
            // 
            // NonStructMemo
            // 
            this.NonStructMemo.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.NonStructMemo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "NonStruct", true));
            this.NonStructMemo.Location = new System.Drawing.Point(140, 110);
            this.NonStructMemo.Name = "NonStructMemo";
            this.NonStructMemo.Properties.MaxLength = 255;
            this.NonStructMemo.Size = new System.Drawing.Size(386, 46);
            this.NonStructMemo.TabIndex = 10;
            // 
            // SEAppartmentTextEdit
            // 
            this.SEAppartmentTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SEAppartmentTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "Apartment", true));
            this.SEAppartmentTextEdit.Location = new System.Drawing.Point(553, 74);
            this.SEAppartmentTextEdit.Name = "SEAppartmentTextEdit";
            this.SEAppartmentTextEdit.Size = new System.Drawing.Size(55, 20);
            this.SEAppartmentTextEdit.TabIndex = 9;
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(534, 77);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(17, 13);
            this.labelControl27.TabIndex = 18;
            this.labelControl27.Text = "Кв.";
            // 
            // SEBlockTextEdit
            // 
            this.SEBlockTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SEBlockTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "Block", true));
            this.SEBlockTextEdit.Location = new System.Drawing.Point(467, 74);
            this.SEBlockTextEdit.Name = "SEBlockTextEdit";
            this.SEBlockTextEdit.Size = new System.Drawing.Size(52, 20);
            this.SEBlockTextEdit.TabIndex = 8;
            // 
            // labelControl28
            // 
            this.labelControl28.Location = new System.Drawing.Point(432, 77);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(29, 13);
            this.labelControl28.TabIndex = 16;
            this.labelControl28.Text = "Корп.";
            // 
            // SEBuildingTextEdit
            // 
            this.SEBuildingTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SEBuildingTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "Building", true));
            this.SEBuildingTextEdit.Location = new System.Drawing.Point(267, 74);
            this.SEBuildingTextEdit.Name = "SEBuildingTextEdit";
            this.SEBuildingTextEdit.Size = new System.Drawing.Size(58, 20);
            this.SEBuildingTextEdit.TabIndex = 7;
            // 
            // labelControl37
            // 
            this.labelControl37.Location = new System.Drawing.Point(241, 77);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(20, 13);
            this.labelControl37.TabIndex = 14;
            this.labelControl37.Text = "Дом";
            // 
            // LocalityTextEdit
            // 
            this.LocalityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.LocalityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "Locality", true));
            this.LocalityTextEdit.Location = new System.Drawing.Point(466, 50);
            this.LocalityTextEdit.Name = "LocalityTextEdit";
            this.LocalityTextEdit.Size = new System.Drawing.Size(142, 20);
            this.LocalityTextEdit.TabIndex = 5;
            // 
            // labelControl38
            // 
            this.labelControl38.Location = new System.Drawing.Point(405, 53);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(55, 13);
            this.labelControl38.TabIndex = 12;
            this.labelControl38.Text = "Нас. пункт";
            // 
            // StreetTextEdit
            // 
            this.StreetTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.StreetTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "Street", true));
            this.StreetTextEdit.Location = new System.Drawing.Point(49, 74);
            this.StreetTextEdit.Name = "StreetTextEdit";
            this.StreetTextEdit.Size = new System.Drawing.Size(159, 20);
            this.StreetTextEdit.TabIndex = 6;
            // 
            // labelControl39
            // 
            this.labelControl39.Location = new System.Drawing.Point(12, 77);
            this.labelControl39.Name = "labelControl39";
            this.labelControl39.Size = new System.Drawing.Size(31, 13);
            this.labelControl39.TabIndex = 10;
            this.labelControl39.Text = "Улица";
            // 
            // SECityTextEdit
            // 
            this.SECityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SECityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "City", true));
            this.SECityTextEdit.Location = new System.Drawing.Point(267, 50);
            this.SECityTextEdit.Name = "SECityTextEdit";
            this.SECityTextEdit.Size = new System.Drawing.Size(126, 20);
            this.SECityTextEdit.TabIndex = 4;
            // 
            // labelControl40
            // 
            this.labelControl40.Location = new System.Drawing.Point(230, 51);
            this.labelControl40.Name = "labelControl40";
            this.labelControl40.Size = new System.Drawing.Size(31, 13);
            this.labelControl40.TabIndex = 8;
            this.labelControl40.Text = "Город";
            // 
            // SEAreaTextEdit
            // 
            this.SEAreaTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SEAreaTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "Area", true));
            this.SEAreaTextEdit.Location = new System.Drawing.Point(49, 48);
            this.SEAreaTextEdit.Name = "SEAreaTextEdit";
            this.SEAreaTextEdit.Size = new System.Drawing.Size(159, 20);
            this.SEAreaTextEdit.TabIndex = 3;
            // 
            // labelControl41
            // 
            this.labelControl41.Location = new System.Drawing.Point(13, 51);
            this.labelControl41.Name = "labelControl41";
            this.labelControl41.Size = new System.Drawing.Size(30, 13);
            this.labelControl41.TabIndex = 6;
            this.labelControl41.Text = "Район";
            // 
            // RegionLookUp
            // 
            this.RegionLookUp.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
        }
    }
}
