namespace DrasaVex.Client.Desktop.TaxPayer
{
    partial class TaxPayerEditForm
    {
        private void InitializeComponentPart3()
        {
            this.tedZipCode.Location = new System.Drawing.Point(276, 28);
            this.tedZipCode.Name = "tedZipCode";
            this.tedZipCode.Properties.Mask.EditMask = "\\d{6}";
            this.tedZipCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedZipCode.Properties.MaxLength = 6;
            this.tedZipCode.Size = new System.Drawing.Size(82, 20);
            this.tedZipCode.StyleController = this.layoutControl3;
            this.tedZipCode.TabIndex = 2;
            // 
            // tedArea
            // 
            this.tedArea.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.regAddressEditBindingSource, "Area", true));
            this.tedArea.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedArea.Location = new System.Drawing.Point(68, 52);
            this.tedArea.Name = "tedArea";
            this.tedArea.Properties.MaxLength = 50;
            this.tedArea.Size = new System.Drawing.Size(146, 20);
            this.tedArea.StyleController = this.layoutControl3;
            this.tedArea.TabIndex = 4;
            // 
            // tedCity
            // 
            this.tedCity.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.regAddressEditBindingSource, "City", true));
            this.tedCity.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedCity.Location = new System.Drawing.Point(276, 52);
            this.tedCity.Name = "tedCity";
            this.tedCity.Properties.MaxLength = 50;
            this.tedCity.Size = new System.Drawing.Size(121, 20);
            this.tedCity.StyleController = this.layoutControl3;
            this.tedCity.TabIndex = 5;
            // 
            // tedStreet
            // 
            this.tedStreet.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.regAddressEditBindingSource, "Street", true));
            this.tedStreet.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedStreet.Location = new System.Drawing.Point(68, 76);
            this.tedStreet.Name = "tedStreet";
            this.tedStreet.Properties.MaxLength = 50;
            this.tedStreet.Size = new System.Drawing.Size(146, 20);
            this.tedStreet.StyleController = this.layoutControl3;
            this.tedStreet.TabIndex = 7;
            // 
            // tedBuilding
            // 
            this.tedBuilding.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.regAddressEditBindingSource, "Building", true));
            this.tedBuilding.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedBuilding.Location = new System.Drawing.Point(276, 76);
            this.tedBuilding.Name = "tedBuilding";
            this.tedBuilding.Properties.MaxLength = 20;
            this.tedBuilding.Size = new System.Drawing.Size(56, 20);
            this.tedBuilding.StyleController = this.layoutControl3;
            this.tedBuilding.TabIndex = 8;
            // 
            // tedBlock
            // 
            this.tedBlock.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.regAddressEditBindingSource, "Block", true));
            this.tedBlock.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedBlock.Location = new System.Drawing.Point(394, 76);
            this.tedBlock.Name = "tedBlock";
            this.tedBlock.Properties.MaxLength = 20;
            this.tedBlock.Size = new System.Drawing.Size(66, 20);
            this.tedBlock.StyleController = this.layoutControl3;
            this.tedBlock.TabIndex = 9;
            // 
            // tedZipCodePost
            // 
            this.tedZipCodePost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.postAddressEditBindingSource, "ZipCode", true));
            this.tedZipCodePost.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedZipCodePost.Location = new System.Drawing.Point(275, 277);
            this.tedZipCodePost.Name = "tedZipCodePost";
            this.tedZipCodePost.Properties.Mask.EditMask = "\\d{6}";
            this.tedZipCodePost.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedZipCodePost.Properties.MaxLength = 6;
            this.tedZipCodePost.Size = new System.Drawing.Size(85, 20);
            this.tedZipCodePost.StyleController = this.layoutControl3;
            this.tedZipCodePost.TabIndex = 18;
            // 
            // tedAreaPost
            // 
            this.tedAreaPost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.postAddressEditBindingSource, "Area", true));
            this.tedAreaPost.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedAreaPost.Location = new System.Drawing.Point(68, 301);
            this.tedAreaPost.Name = "tedAreaPost";
            this.tedAreaPost.Properties.MaxLength = 50;
            this.tedAreaPost.Size = new System.Drawing.Size(145, 20);
            this.tedAreaPost.StyleController = this.layoutControl3;
            this.tedAreaPost.TabIndex = 20;
            // 
            // tedCityPost
            // 
            this.tedCityPost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.postAddressEditBindingSource, "City", true));
            this.tedCityPost.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedCityPost.Location = new System.Drawing.Point(275, 301);
            this.tedCityPost.Name = "tedCityPost";
            this.tedCityPost.Properties.MaxLength = 50;
            this.tedCityPost.Size = new System.Drawing.Size(121, 20);
            this.tedCityPost.StyleController = this.layoutControl3;
            this.tedCityPost.TabIndex = 21;
            // 
            // tedLocalityPost
            // 
            this.tedLocalityPost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.postAddressEditBindingSource, "Locality", true));
            this.tedLocalityPost.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedLocalityPost.Location = new System.Drawing.Point(458, 301);
            this.tedLocalityPost.Name = "tedLocalityPost";
            this.tedLocalityPost.Properties.MaxLength = 50;
            this.tedLocalityPost.Size = new System.Drawing.Size(224, 20);
            this.tedLocalityPost.StyleController = this.layoutControl3;
            this.tedLocalityPost.TabIndex = 22;
            // 
            // tedStreetPost
            // 
            this.tedStreetPost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.postAddressEditBindingSource, "Street", true));
            this.tedStreetPost.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedStreetPost.Location = new System.Drawing.Point(68, 325);
            this.tedStreetPost.Name = "tedStreetPost";
            this.tedStreetPost.Properties.MaxLength = 50;
            this.tedStreetPost.Size = new System.Drawing.Size(145, 20);
            this.tedStreetPost.StyleController = this.layoutControl3;
            this.tedStreetPost.TabIndex = 23;
            // 
            // tedBlockPost
            // 
            this.tedBlockPost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.postAddressEditBindingSource, "Block", true));
            this.tedBlockPost.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedBlockPost.Location = new System.Drawing.Point(393, 325);
            this.tedBlockPost.Name = "tedBlockPost";
            this.tedBlockPost.Properties.MaxLength = 20;
            this.tedBlockPost.Size = new System.Drawing.Size(68, 20);
            this.tedBlockPost.StyleController = this.layoutControl3;
            this.tedBlockPost.TabIndex = 25;
            // 
            // lueCountry
            // 
            this.lueCountry.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.regAddressEditBindingSource, "CountryId", true));
            this.lueCountry.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.lueCountry.Location = new System.Drawing.Point(68, 28);
            this.lueCountry.Name = "lueCountry";
            this.lueCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lueCountry.Properties.DisplayMember = "ShortName";
            this.lueCountry.Properties.NullText = "";
            this.lueCountry.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.lueCountry.Properties.ShowClearButton = false;
            this.lueCountry.Properties.ShowFooter = false;
            this.lueCountry.Properties.ValueMember = "Id";
            this.lueCountry.Properties.View = this.gridView1;
            this.lueCountry.Size = new System.Drawing.Size(146, 20);
            this.lueCountry.StyleController = this.layoutControl3;
            this.lueCountry.TabIndex = 1;
            this.lueCountry.EditValueChanged += new System.EventHandler(this.lueCountry_EditValueChanged);
            this.lueCountry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchLookupDeleteKeyDownHandler);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.ShortName});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Id";
            this.gridColumn1.FieldName = "Id";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // ShortName
            // 
            this.ShortName.Caption = "Наименование";
            this.ShortName.FieldName = "ShortName";
            this.ShortName.Name = "ShortName";
            this.ShortName.OptionsColumn.ShowCaption = false;
            this.ShortName.Visible = true;
            this.ShortName.VisibleIndex = 0;
            // 
            // lueCountryPost
            // 
            this.lueCountryPost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.postAddressEditBindingSource, "CountryId", true));
            this.lueCountryPost.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.lueCountryPost.Location = new System.Drawing.Point(68, 277);
            this.lueCountryPost.Name = "lueCountryPost";
            this.lueCountryPost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lueCountryPost.Properties.DisplayMember = "ShortName";
            this.lueCountryPost.Properties.NullText = "";
            this.lueCountryPost.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.lueCountryPost.Properties.ShowClearButton = false;
            this.lueCountryPost.Properties.ShowFooter = false;
            this.lueCountryPost.Properties.ValueMember = "Id";
            this.lueCountryPost.Properties.View = this.gridView2;
            this.lueCountryPost.Size = new System.Drawing.Size(145, 20);
            this.lueCountryPost.StyleController = this.layoutControl3;
            this.lueCountryPost.TabIndex = 17;
            this.lueCountryPost.EditValueChanged += new System.EventHandler(this.lueCountry_EditValueChanged);
            this.lueCountryPost.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchLookupDeleteKeyDownHandler);
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2,
            this.gridColumn3});
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsCustomization.AllowColumnMoving = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView2.OptionsMenu.EnableColumnMenu = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.ShowColumnHeaders = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsView.ShowIndicator = false;
            this.gridView2.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Id";
            this.gridColumn2.FieldName = "Id";
            this.gridColumn2.Name = "gridColumn2";
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Наименование";
            this.gridColumn3.FieldName = "ShortName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.ShowCaption = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            // 
            // lueRegionPost
            // 
            this.lueRegionPost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.postAddressEditBindingSource, "RegionId", true));
            this.lueRegionPost.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.lueRegionPost.Location = new System.Drawing.Point(457, 277);
            this.lueRegionPost.Name = "lueRegionPost";
            this.lueRegionPost.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.lueRegionPost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lueRegionPost.Properties.DisplayMember = "FullName";
            this.lueRegionPost.Properties.NullText = "";
            this.lueRegionPost.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.lueRegionPost.Properties.ShowClearButton = false;
            this.lueRegionPost.Properties.ShowFooter = false;
            this.lueRegionPost.Properties.ValueMember = "Id";
            this.lueRegionPost.Properties.View = this.gridView3;
            this.lueRegionPost.Size = new System.Drawing.Size(225, 20);
            this.lueRegionPost.StyleController = this.layoutControl3;
            this.lueRegionPost.TabIndex = 19;
            this.lueRegionPost.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchLookupDeleteKeyDownHandler);
            // 
            // gridView3
            // 
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6});
            this.gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsCustomization.AllowColumnMoving = false;
            this.gridView3.OptionsCustomization.AllowFilter = false;
            this.gridView3.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView3.OptionsMenu.EnableColumnMenu = false;
            this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView3.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.gridView3.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView3.OptionsView.ShowIndicator = false;
            this.gridView3.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Id";
            this.gridColumn4.FieldName = "Id";
            this.gridColumn4.Name = "gridColumn4";
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Код";
            this.gridColumn5.FieldName = "Code";
            this.gridColumn5.MinWidth = 10;
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            this.gridColumn5.Width = 10;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Наименование";
            this.gridColumn6.FieldName = "FullName";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.legalAddressGroup,
            this.layoutControlGroup13,
            this.lcgPostAddress,
            this.layoutControlItem16});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "Root";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup3.Size = new System.Drawing.Size(692, 411);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // legalAddressGroup
            // 
            this.legalAddressGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem42,
            this.layoutControlItem44,
            this.layoutControlItem45,
            this.layoutControlItem47,
            this.layoutControlItem48,
            this.layoutControlItem49,
            this.layoutControlItem50,
            this.layoutControlItem51,
            this.layoutControlItem11,
            this.layoutControlItemKladr,
            this.emptySpaceItem8,
            this.emptySpaceItem10,
            this.emptySpaceItem28,
            this.layoutControlItem17,
            this.layoutControlItem62});
            this.legalAddressGroup.Location = new System.Drawing.Point(0, 0);
            this.legalAddressGroup.Name = "legalAddressGroup";
            this.legalAddressGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.legalAddressGroup.Size = new System.Drawing.Size(682, 148);
            this.legalAddressGroup.Text = "Юридический адрес";
            // 
            // layoutControlItem42
            // 
            this.layoutControlItem42.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem42.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem42.Control = this.tedZipCode;
            this.layoutControlItem42.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem42.Location = new System.Drawing.Point(208, 0);
            this.layoutControlItem42.MinSize = new System.Drawing.Size(112, 24);
            this.layoutControlItem42.Name = "layoutControlItem42";
            this.layoutControlItem42.Size = new System.Drawing.Size(144, 24);
            this.layoutControlItem42.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem42.Text = "Индекс";
            this.layoutControlItem42.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem42.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem44
            // 
            this.layoutControlItem44.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem44.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem44.Control = this.tedArea;
            this.layoutControlItem44.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem44.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem44.MaxSize = new System.Drawing.Size(208, 24);
            this.layoutControlItem44.MinSize = new System.Drawing.Size(208, 24);
            this.layoutControlItem44.Name = "layoutControlItem44";
            this.layoutControlItem44.Size = new System.Drawing.Size(208, 24);
            this.layoutControlItem44.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem44.Text = "Район";
            this.layoutControlItem44.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem44.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem45
            // 
            this.layoutControlItem45.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem45.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem45.Control = this.tedCity;
            this.layoutControlItem45.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem45.Location = new System.Drawing.Point(208, 24);
            this.layoutControlItem45.MaxSize = new System.Drawing.Size(183, 24);
            this.layoutControlItem45.MinSize = new System.Drawing.Size(183, 24);
            this.layoutControlItem45.Name = "layoutControlItem45";
            this.layoutControlItem45.Size = new System.Drawing.Size(183, 24);
            this.layoutControlItem45.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem45.Text = "Город";
            this.layoutControlItem45.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem45.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem47
            // 
            this.layoutControlItem47.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem47.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem47.Control = this.tedStreet;
            this.layoutControlItem47.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem47.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem47.MaxSize = new System.Drawing.Size(208, 26);
            this.layoutControlItem47.MinSize = new System.Drawing.Size(208, 26);
            this.layoutControlItem47.Name = "layoutControlItem47";
            this.layoutControlItem47.Size = new System.Drawing.Size(208, 26);
            this.layoutControlItem47.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem47.Text = "Улица";
            this.layoutControlItem47.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem47.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem48
            // 
            this.layoutControlItem48.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem48.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem48.Control = this.tedBuilding;
            this.layoutControlItem48.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem48.Location = new System.Drawing.Point(208, 48);
            this.layoutControlItem48.MaxSize = new System.Drawing.Size(118, 26);
            this.layoutControlItem48.MinSize = new System.Drawing.Size(118, 26);
            this.layoutControlItem48.Name = "layoutControlItem48";
            this.layoutControlItem48.Size = new System.Drawing.Size(118, 26);
            this.layoutControlItem48.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem48.Text = "Дом";
            this.layoutControlItem48.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem48.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem49
            // 
            this.layoutControlItem49.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem49.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem49.Control = this.tedBlock;
            this.layoutControlItem49.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem49.Location = new System.Drawing.Point(326, 48);
            this.layoutControlItem49.MaxSize = new System.Drawing.Size(128, 26);
            this.layoutControlItem49.MinSize = new System.Drawing.Size(128, 26);
            this.layoutControlItem49.Name = "layoutControlItem49";
            this.layoutControlItem49.Size = new System.Drawing.Size(128, 26);
            this.layoutControlItem49.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem49.Text = "Корпус";
            this.layoutControlItem49.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem49.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem50
            // 
            this.layoutControlItem50.Control = this.tedApartment;
            this.layoutControlItem50.Location = new System.Drawing.Point(464, 48);
            this.layoutControlItem50.MaxSize = new System.Drawing.Size(80, 26);
            this.layoutControlItem50.MinSize = new System.Drawing.Size(80, 26);
            this.layoutControlItem50.Name = "layoutControlItem50";
            this.layoutControlItem50.Size = new System.Drawing.Size(80, 26);
            this.layoutControlItem50.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem50.Text = "Кв.";
            this.layoutControlItem50.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem50.TextSize = new System.Drawing.Size(17, 13);
            this.layoutControlItem50.TextToControlDistance = 5;
            // 
            // layoutControlItem51
            // 
            this.layoutControlItem51.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem51.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem51.Control = this.medDescription;
            this.layoutControlItem51.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem51.MaxSize = new System.Drawing.Size(676, 50);
            this.layoutControlItem51.MinSize = new System.Drawing.Size(676, 50);
            this.layoutControlItem51.Name = "layoutControlItem51";
            this.layoutControlItem51.Size = new System.Drawing.Size(676, 50);
            this.layoutControlItem51.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem51.Text = "Неструктурируемая часть";
            this.layoutControlItem51.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem51.TextSize = new System.Drawing.Size(134, 13);
            this.layoutControlItem51.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem11.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem11.Control = this.tedLocality;
            this.layoutControlItem11.Location = new System.Drawing.Point(391, 24);
            this.layoutControlItem11.MaxSize = new System.Drawing.Size(285, 24);
            this.layoutControlItem11.MinSize = new System.Drawing.Size(285, 24);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(285, 24);
            this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem11.Text = "Нас. пункт";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItemKladr
            // 
            this.layoutControlItemKladr.Control = this.btnKladr;
            this.layoutControlItemKladr.DataBindings.Add(new System.Windows.Forms.Binding("ContentVisible", this.taxPayerEditFormBindingSource, "IsButtonVisible", true));
            this.layoutControlItemKladr.Location = new System.Drawing.Point(557, 48);
            this.layoutControlItemKladr.MaxSize = new System.Drawing.Size(119, 26);
            this.layoutControlItemKladr.MinSize = new System.Drawing.Size(119, 26);
            this.layoutControlItemKladr.Name = "layoutControlItemKladr";
            this.layoutControlItemKladr.Size = new System.Drawing.Size(119, 26);
            this.layoutControlItemKladr.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemKladr.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKladr.TextVisible = false;
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            this.emptySpaceItem8.Location = new System.Drawing.Point(544, 48);
            this.emptySpaceItem8.MaxSize = new System.Drawing.Size(13, 26);
            this.emptySpaceItem8.MinSize = new System.Drawing.Size(13, 26);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(13, 26);
            this.emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.AllowHotTrack = false;
            this.emptySpaceItem10.Location = new System.Drawing.Point(454, 48);
            this.emptySpaceItem10.MaxSize = new System.Drawing.Size(10, 26);
            this.emptySpaceItem10.MinSize = new System.Drawing.Size(10, 26);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem28
            // 
            this.emptySpaceItem28.AllowHotTrack = false;
            this.emptySpaceItem28.Location = new System.Drawing.Point(352, 0);
            this.emptySpaceItem28.Name = "emptySpaceItem28";
            this.emptySpaceItem28.Size = new System.Drawing.Size(38, 24);
            this.emptySpaceItem28.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem17.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem17.Control = this.lueRegion;
            this.layoutControlItem17.Location = new System.Drawing.Point(390, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(286, 24);
            this.layoutControlItem17.Text = "Регион";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem62
            // 
            this.layoutControlItem62.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem62.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem62.Control = this.lueCountry;
            this.layoutControlItem62.CustomizationFormText = "Регион";
            this.layoutControlItem62.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem62.Name = "layoutControlItem62";
            this.layoutControlItem62.Size = new System.Drawing.Size(208, 24);
            this.layoutControlItem62.Text = "Страна";
            this.layoutControlItem62.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlGroup13
            // 
            this.layoutControlGroup13.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem26,
            this.layoutControlItem27,
            this.layoutControlItem28,
            this.emptySpaceItem6});
            this.layoutControlGroup13.Location = new System.Drawing.Point(0, 148);
            this.layoutControlGroup13.Name = "layoutControlGroup13";
            this.layoutControlGroup13.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup13.Size = new System.Drawing.Size(682, 78);
            this.layoutControlGroup13.TextVisible = false;
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem26.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem26.Control = this.tedPhoneNumber;
            this.layoutControlItem26.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem26.MaxSize = new System.Drawing.Size(479, 24);
            this.layoutControlItem26.MinSize = new System.Drawing.Size(479, 24);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(479, 24);
            this.layoutControlItem26.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem26.Text = "Телефон";
            this.layoutControlItem26.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem26.TextSize = new System.Drawing.Size(134, 13);
            this.layoutControlItem26.TextToControlDistance = 5;
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem27.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem27.Control = this.tedFax;
            this.layoutControlItem27.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem27.MaxSize = new System.Drawing.Size(479, 24);
            this.layoutControlItem27.MinSize = new System.Drawing.Size(479, 24);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(479, 24);
            this.layoutControlItem27.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem27.Text = "Факс";
            this.layoutControlItem27.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem27.TextSize = new System.Drawing.Size(134, 13);
            this.layoutControlItem27.TextToControlDistance = 5;
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem28.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem28.Control = this.tedEmail;
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem28.MaxSize = new System.Drawing.Size(479, 24);
            this.layoutControlItem28.MinSize = new System.Drawing.Size(479, 24);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(479, 24);
            this.layoutControlItem28.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem28.Text = "Электронная почта";
            this.layoutControlItem28.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem28.TextSize = new System.Drawing.Size(134, 13);
            this.layoutControlItem28.TextToControlDistance = 5;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(479, 0);
            this.emptySpaceItem6.MaxSize = new System.Drawing.Size(197, 72);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(197, 72);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(197, 72);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgPostAddress
            // 
            this.lcgPostAddress.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciZipCodePost,
            this.lciAreaPost,
            this.lciCityPost,
            this.lciLocalityPost,
            this.lciStreetPost,
            this.lciBlockPost,
            this.lciBuildingPost,
            this.lciApartmentPost,
            this.lciDescriptionPost,
            this.layoutControlItemKladrPost,
            this.emptySpaceItem7,
            this.emptySpaceItem11,
            this.emptySpaceItem30,
            this.lciCountryPost,
            this.lciRegionPost});
            this.lcgPostAddress.Location = new System.Drawing.Point(0, 249);
            this.lcgPostAddress.Name = "lcgPostAddress";
            this.lcgPostAddress.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgPostAddress.Size = new System.Drawing.Size(682, 152);
            this.lcgPostAddress.Text = "Почтовый адрес";
            // 
            // lciZipCodePost
            // 
            this.lciZipCodePost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciZipCodePost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciZipCodePost.Control = this.tedZipCodePost;
            this.lciZipCodePost.CustomizationFormText = "layoutControlItem2";
            this.lciZipCodePost.Location = new System.Drawing.Point(207, 0);
            this.lciZipCodePost.MinSize = new System.Drawing.Size(112, 24);
            this.lciZipCodePost.Name = "lciZipCodePost";
            this.lciZipCodePost.Size = new System.Drawing.Size(147, 24);
            this.lciZipCodePost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciZipCodePost.Text = "Индекс";
            this.lciZipCodePost.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciZipCodePost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciAreaPost
            // 
            this.lciAreaPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciAreaPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciAreaPost.Control = this.tedAreaPost;
            this.lciAreaPost.CustomizationFormText = "layoutControlItem4";
            this.lciAreaPost.Location = new System.Drawing.Point(0, 24);
            this.lciAreaPost.MaxSize = new System.Drawing.Size(207, 24);
            this.lciAreaPost.MinSize = new System.Drawing.Size(207, 24);
            this.lciAreaPost.Name = "lciAreaPost";
            this.lciAreaPost.Size = new System.Drawing.Size(207, 24);
            this.lciAreaPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAreaPost.Text = "Район";
            this.lciAreaPost.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciAreaPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciCityPost
            // 
            this.lciCityPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciCityPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciCityPost.Control = this.tedCityPost;
            this.lciCityPost.CustomizationFormText = "layoutControlItem5";
            this.lciCityPost.Location = new System.Drawing.Point(207, 24);
            this.lciCityPost.MaxSize = new System.Drawing.Size(183, 24);
            this.lciCityPost.MinSize = new System.Drawing.Size(183, 24);
            this.lciCityPost.Name = "lciCityPost";
            this.lciCityPost.Size = new System.Drawing.Size(183, 24);
            this.lciCityPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciCityPost.Text = "Город";
            this.lciCityPost.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciCityPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciLocalityPost
            // 
            this.lciLocalityPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciLocalityPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciLocalityPost.Control = this.tedLocalityPost;
            this.lciLocalityPost.CustomizationFormText = "layoutControlItem6";
            this.lciLocalityPost.Location = new System.Drawing.Point(390, 24);
            this.lciLocalityPost.MaxSize = new System.Drawing.Size(286, 24);
            this.lciLocalityPost.MinSize = new System.Drawing.Size(286, 24);
            this.lciLocalityPost.Name = "lciLocalityPost";
            this.lciLocalityPost.Size = new System.Drawing.Size(286, 24);
            this.lciLocalityPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLocalityPost.Text = "Нас. пункт";
            this.lciLocalityPost.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciLocalityPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciStreetPost
            // 
            this.lciStreetPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciStreetPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciStreetPost.Control = this.tedStreetPost;
            this.lciStreetPost.CustomizationFormText = "layoutControlItem7";
            this.lciStreetPost.Location = new System.Drawing.Point(0, 48);
            this.lciStreetPost.MaxSize = new System.Drawing.Size(207, 26);
            this.lciStreetPost.MinSize = new System.Drawing.Size(207, 26);
            this.lciStreetPost.Name = "lciStreetPost";
            this.lciStreetPost.Size = new System.Drawing.Size(207, 26);
            this.lciStreetPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciStreetPost.Text = "Улица";
            this.lciStreetPost.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciStreetPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciBlockPost
            // 
            this.lciBlockPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciBlockPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciBlockPost.Control = this.tedBlockPost;
            this.lciBlockPost.CustomizationFormText = "layoutControlItem9";
            this.lciBlockPost.Location = new System.Drawing.Point(325, 48);
            this.lciBlockPost.MaxSize = new System.Drawing.Size(130, 26);
            this.lciBlockPost.MinSize = new System.Drawing.Size(130, 26);
            this.lciBlockPost.Name = "lciBlockPost";
            this.lciBlockPost.Size = new System.Drawing.Size(130, 26);
            this.lciBlockPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBlockPost.Text = "Корпус";
            this.lciBlockPost.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciBlockPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciBuildingPost
            // 
            this.lciBuildingPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciBuildingPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciBuildingPost.Control = this.tedBuildingPost;
            this.lciBuildingPost.Location = new System.Drawing.Point(207, 48);
            this.lciBuildingPost.MaxSize = new System.Drawing.Size(118, 26);
            this.lciBuildingPost.MinSize = new System.Drawing.Size(118, 26);
            this.lciBuildingPost.Name = "lciBuildingPost";
            this.lciBuildingPost.Size = new System.Drawing.Size(118, 26);
            this.lciBuildingPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBuildingPost.Text = "Дом";
            this.lciBuildingPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciApartmentPost
            // 
            this.lciApartmentPost.Control = this.tedApartmentPost;
            this.lciApartmentPost.Location = new System.Drawing.Point(465, 48);
            this.lciApartmentPost.MaxSize = new System.Drawing.Size(80, 26);
            this.lciApartmentPost.MinSize = new System.Drawing.Size(80, 26);
            this.lciApartmentPost.Name = "lciApartmentPost";
            this.lciApartmentPost.Size = new System.Drawing.Size(80, 26);
            this.lciApartmentPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciApartmentPost.Text = "Кв.";
            this.lciApartmentPost.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciApartmentPost.TextSize = new System.Drawing.Size(17, 13);
            this.lciApartmentPost.TextToControlDistance = 5;
            // 
            // lciDescriptionPost
            // 
            this.lciDescriptionPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciDescriptionPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciDescriptionPost.Control = this.medDescriptionPost;
            this.lciDescriptionPost.Location = new System.Drawing.Point(0, 74);
            this.lciDescriptionPost.MaxSize = new System.Drawing.Size(676, 50);
            this.lciDescriptionPost.MinSize = new System.Drawing.Size(676, 50);
            this.lciDescriptionPost.Name = "lciDescriptionPost";
            this.lciDescriptionPost.Size = new System.Drawing.Size(676, 54);
            this.lciDescriptionPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDescriptionPost.Text = "Неструктурируемая часть";
            this.lciDescriptionPost.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciDescriptionPost.TextSize = new System.Drawing.Size(134, 13);
            this.lciDescriptionPost.TextToControlDistance = 5;
            // 
            // layoutControlItemKladrPost
            // 
            this.layoutControlItemKladrPost.Control = this.btnKladrPost;
        }
    }
}
