namespace DrasaVex.Client.Desktop.TaxPayer
{
    partial class AddTaxPayerWizard
    {
        private void InitializeComponentPart3()
        {
            this.lueCountry.Properties.View = this.gridView1;
            this.lueCountry.Size = new System.Drawing.Size(146, 20);
            this.lueCountry.StyleController = this.layoutControl3;
            this.lueCountry.TabIndex = 49;
            this.lueCountry.EditValueChanged += new System.EventHandler(this.lueCountry_EditValueChanged); 
            this.lueCountry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchLookupDeleteKeyDownHandler);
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
            this.gridColumn1.Caption = "Id";
            this.gridColumn1.FieldName = "Id";
            this.gridColumn1.Name = "gridColumn1";
            this.ShortName.Caption = "Наименование";
            this.ShortName.FieldName = "ShortName";
            this.ShortName.Name = "ShortName";
            this.ShortName.OptionsColumn.ShowCaption = false;
            this.ShortName.Visible = true;
            this.ShortName.VisibleIndex = 0;
            // 
            // lueCountryPost
            // 
            this.lueCountryPost.Location = new System.Drawing.Point(63, 272);
            this.lueCountryPost.Name = "lueCountryPost";
            this.lueCountryPost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueCountryPost.Properties.DisplayMember = "ShortName";
            this.lueCountryPost.Properties.NullText = "";
            this.lueCountryPost.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.lueCountryPost.Properties.ShowClearButton = false;
            this.lueCountryPost.Properties.ShowFooter = false;
            this.lueCountryPost.Properties.ValueMember = "Id";
            this.lueCountryPost.Properties.View = this.gridView2;
            this.lueCountryPost.Size = new System.Drawing.Size(145, 20);
            this.lueCountryPost.StyleController = this.layoutControl3;
            this.lueCountryPost.TabIndex = 49;
            this.lueCountryPost.EditValueChanged += new System.EventHandler(this.lueCountry_EditValueChanged);
            this.lueCountryPost.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchLookupDeleteKeyDownHandler);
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
            this.gridColumn2.Caption = "Id";
            this.gridColumn2.FieldName = "Id";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn3.Caption = "Наименование";
            this.gridColumn3.FieldName = "ShortName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.ShowCaption = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            // 
            // lueRegionPost
            // 
            this.lueRegionPost.Location = new System.Drawing.Point(453, 272);
            this.lueRegionPost.Name = "lueRegionPost";
            this.lueRegionPost.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.lueRegionPost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueRegionPost.Properties.DisplayMember = "FullName";
            this.lueRegionPost.Properties.NullText = "";
            this.lueRegionPost.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.lueRegionPost.Properties.ShowClearButton = false;
            this.lueRegionPost.Properties.ShowFooter = false;
            this.lueRegionPost.Properties.ValueMember = "Id";
            this.lueRegionPost.Properties.View = this.gridView3;
            this.lueRegionPost.Size = new System.Drawing.Size(225, 20);
            this.lueRegionPost.StyleController = this.layoutControl3;
            this.lueRegionPost.TabIndex = 49;
            this.lueRegionPost.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchLookupDeleteKeyDownHandler);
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
            this.gridColumn4.Caption = "Id";
            this.gridColumn4.FieldName = "Id";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn5.Caption = "Код";
            this.gridColumn5.FieldName = "Code";
            this.gridColumn5.MinWidth = 10;
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            this.gridColumn5.Width = 10;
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
            this.layoutControlGroup14,
            this.layoutControlGroup13,
            this.layoutControlGroup11});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "Root";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Size = new System.Drawing.Size(683, 402);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlGroup14
            // 
            this.layoutControlGroup14.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem42,
            this.layoutControlItem44,
            this.layoutControlItem45,
            this.layoutControlItem47,
            this.layoutControlItem48,
            this.layoutControlItem49,
            this.layoutControlItem50,
            this.layoutControlItem51,
            this.layoutControlItem11,
            this.layoutControlKladr,
            this.emptySpaceItem8,
            this.emptySpaceItem10,
            this.emptySpaceItem28,
            this.layoutControlItem17,
            this.layoutControlItem62});
            this.layoutControlGroup14.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup14.Name = "layoutControlGroup14";
            this.layoutControlGroup14.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup14.Size = new System.Drawing.Size(683, 148);
            this.layoutControlGroup14.Text = "Юридический адрес";

            this.layoutControlItem42.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem42.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem42.Control = this.tedZipCode;
            this.layoutControlItem42.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem42.Location = new System.Drawing.Point(208, 0);
            this.layoutControlItem42.MinSize = new System.Drawing.Size(112, 24);
            this.layoutControlItem42.Name = "layoutControlItem42";
            this.layoutControlItem42.Size = new System.Drawing.Size(113, 24);
            this.layoutControlItem42.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem42.Text = "Индекс";
            this.layoutControlItem42.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem42.TextSize = new System.Drawing.Size(55, 13);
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
            this.layoutControlItem44.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem44.TextSize = new System.Drawing.Size(55, 13);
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
            this.layoutControlItem45.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem45.TextSize = new System.Drawing.Size(55, 13);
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
            this.layoutControlItem47.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem47.TextSize = new System.Drawing.Size(55, 13);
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
            this.layoutControlItem48.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem48.TextSize = new System.Drawing.Size(55, 13);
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
            this.layoutControlItem49.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem49.TextSize = new System.Drawing.Size(55, 13);
            this.layoutControlItem50.Control = this.tedApartment;
            this.layoutControlItem50.Location = new System.Drawing.Point(464, 48);
            this.layoutControlItem50.MaxSize = new System.Drawing.Size(80, 26);
            this.layoutControlItem50.MinSize = new System.Drawing.Size(80, 26);
            this.layoutControlItem50.Name = "layoutControlItem50";
            this.layoutControlItem50.Size = new System.Drawing.Size(80, 26);
            this.layoutControlItem50.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem50.Text = "Кв.";
            this.layoutControlItem50.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem50.TextSize = new System.Drawing.Size(17, 13);
            this.layoutControlItem50.TextToControlDistance = 5;
            this.layoutControlItem51.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem51.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem51.Control = this.medDescription;
            this.layoutControlItem51.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem51.MaxSize = new System.Drawing.Size(676, 50);
            this.layoutControlItem51.MinSize = new System.Drawing.Size(676, 50);
            this.layoutControlItem51.Name = "layoutControlItem51";
            this.layoutControlItem51.Size = new System.Drawing.Size(677, 50);
            this.layoutControlItem51.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem51.Text = "Неструктурируемая часть";
            this.layoutControlItem51.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem51.TextSize = new System.Drawing.Size(134, 13);
            this.layoutControlItem51.TextToControlDistance = 5;
            this.layoutControlItem11.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem11.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem11.Control = this.tedLocality;
            this.layoutControlItem11.Location = new System.Drawing.Point(391, 24);
            this.layoutControlItem11.MaxSize = new System.Drawing.Size(285, 24);
            this.layoutControlItem11.MinSize = new System.Drawing.Size(285, 24);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(286, 24);
            this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem11.Text = "Нас. пункт";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(55, 13);
            this.layoutControlKladr.Control = this.btnKladr;
            this.layoutControlKladr.Location = new System.Drawing.Point(557, 48);
            this.layoutControlKladr.MaxSize = new System.Drawing.Size(119, 26);
            this.layoutControlKladr.MinSize = new System.Drawing.Size(119, 26);
            this.layoutControlKladr.Name = "layoutControlKladr";
            this.layoutControlKladr.Size = new System.Drawing.Size(120, 26);
            this.layoutControlKladr.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlKladr.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlKladr.TextVisible = false;
            this.layoutControlKladr.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            this.emptySpaceItem8.AllowHotTrack = false;
            this.emptySpaceItem8.Location = new System.Drawing.Point(544, 48);
            this.emptySpaceItem8.MaxSize = new System.Drawing.Size(13, 26);
            this.emptySpaceItem8.MinSize = new System.Drawing.Size(13, 26);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(13, 26);
            this.emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            this.emptySpaceItem10.AllowHotTrack = false;
            this.emptySpaceItem10.Location = new System.Drawing.Point(454, 48);
            this.emptySpaceItem10.MaxSize = new System.Drawing.Size(10, 26);
            this.emptySpaceItem10.MinSize = new System.Drawing.Size(10, 26);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            this.emptySpaceItem28.AllowHotTrack = false;
            this.emptySpaceItem28.Location = new System.Drawing.Point(321, 0);
            this.emptySpaceItem28.Name = "emptySpaceItem28";
            this.emptySpaceItem28.Size = new System.Drawing.Size(70, 24);
            this.emptySpaceItem28.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem17.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem17.Control = this.lueRegion;
            this.layoutControlItem17.Location = new System.Drawing.Point(391, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(286, 24);
            this.layoutControlItem17.Text = "Регион";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(55, 13);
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
            this.layoutControlGroup13.Size = new System.Drawing.Size(683, 78);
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
            this.layoutControlItem26.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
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
            this.layoutControlItem27.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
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
            this.layoutControlItem28.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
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
            this.emptySpaceItem6.Size = new System.Drawing.Size(198, 72);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup11
            // 
            this.layoutControlGroup11.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciZipCodePost,
            this.lciAreaPost,
            this.lciCityPost,
            this.lciLocalityPost,
            this.lciStreetPost,
            this.lciBlockPost,
            this.lciBuildingPost,
            this.lciApartmentPost,
            this.lciDescriptionPost,
            this.layoutControlKladrPost,
            this.emptySpaceItem7,
            this.emptySpaceItem11,            
            this.layoutControlItem16,            
            this.emptySpaceItem30,
            this.lciCountryPost,
            this.lciRegionPost});
            this.layoutControlGroup11.Location = new System.Drawing.Point(0, 226);
            this.layoutControlGroup11.Name = "layoutControlGroup11";
            this.layoutControlGroup11.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup11.Size = new System.Drawing.Size(683, 176);
            this.layoutControlGroup11.Text = "Почтовый адрес";
            // 
            // lciZipCodePost
            // 
            this.lciZipCodePost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciZipCodePost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciZipCodePost.Control = this.tedZipCodePost;
            this.lciZipCodePost.CustomizationFormText = "layoutControlItem2";
            this.lciZipCodePost.Enabled = false;
            this.lciZipCodePost.Location = new System.Drawing.Point(207, 23);
            this.lciZipCodePost.MinSize = new System.Drawing.Size(112, 24);
            this.lciZipCodePost.Name = "lciZipCodePost";
            this.lciZipCodePost.Size = new System.Drawing.Size(123, 24);
            this.lciZipCodePost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciZipCodePost.Text = "Индекс";
            this.lciZipCodePost.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciZipCodePost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciAreaPost
            // 
            this.lciAreaPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciAreaPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciAreaPost.Control = this.tedAreaPost;
            this.lciAreaPost.CustomizationFormText = "layoutControlItem4";
            this.lciAreaPost.Enabled = false;
            this.lciAreaPost.Location = new System.Drawing.Point(0, 47);
            this.lciAreaPost.MaxSize = new System.Drawing.Size(207, 24);
            this.lciAreaPost.MinSize = new System.Drawing.Size(207, 24);
            this.lciAreaPost.Name = "lciAreaPost";
            this.lciAreaPost.Size = new System.Drawing.Size(207, 24);
            this.lciAreaPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAreaPost.Text = "Район";
            this.lciAreaPost.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciAreaPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciCityPost
            // 
            this.lciCityPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciCityPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciCityPost.Control = this.tedCityPost;
            this.lciCityPost.CustomizationFormText = "layoutControlItem5";
            this.lciCityPost.Enabled = false;
            this.lciCityPost.Location = new System.Drawing.Point(207, 47);
            this.lciCityPost.MaxSize = new System.Drawing.Size(183, 24);
            this.lciCityPost.MinSize = new System.Drawing.Size(183, 24);
            this.lciCityPost.Name = "lciCityPost";
            this.lciCityPost.Size = new System.Drawing.Size(183, 24);
            this.lciCityPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciCityPost.Text = "Город";
            this.lciCityPost.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciCityPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciLocalityPost
            // 
            this.lciLocalityPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciLocalityPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciLocalityPost.Control = this.tedLocalityPost;
            this.lciLocalityPost.CustomizationFormText = "layoutControlItem6";
            this.lciLocalityPost.Enabled = false;
            this.lciLocalityPost.Location = new System.Drawing.Point(390, 47);
            this.lciLocalityPost.MaxSize = new System.Drawing.Size(286, 24);
            this.lciLocalityPost.MinSize = new System.Drawing.Size(286, 24);
            this.lciLocalityPost.Name = "lciLocalityPost";
            this.lciLocalityPost.Size = new System.Drawing.Size(287, 24);
            this.lciLocalityPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLocalityPost.Text = "Нас. пункт";
            this.lciLocalityPost.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciLocalityPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciStreetPost
            // 
            this.lciStreetPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciStreetPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciStreetPost.Control = this.tedStreetPost;
            this.lciStreetPost.CustomizationFormText = "layoutControlItem7";
            this.lciStreetPost.Enabled = false;
            this.lciStreetPost.Location = new System.Drawing.Point(0, 71);
            this.lciStreetPost.MaxSize = new System.Drawing.Size(207, 26);
            this.lciStreetPost.MinSize = new System.Drawing.Size(207, 26);
            this.lciStreetPost.Name = "lciStreetPost";
            this.lciStreetPost.Size = new System.Drawing.Size(207, 26);
            this.lciStreetPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciStreetPost.Text = "Улица";
            this.lciStreetPost.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciStreetPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciBlockPost
            // 
            this.lciBlockPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciBlockPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciBlockPost.Control = this.tedBlockPost;
            this.lciBlockPost.CustomizationFormText = "layoutControlItem9";
            this.lciBlockPost.Enabled = false;
            this.lciBlockPost.Location = new System.Drawing.Point(325, 71);
            this.lciBlockPost.MaxSize = new System.Drawing.Size(130, 26);
            this.lciBlockPost.MinSize = new System.Drawing.Size(130, 26);
            this.lciBlockPost.Name = "lciBlockPost";
            this.lciBlockPost.Size = new System.Drawing.Size(130, 26);
            this.lciBlockPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBlockPost.Text = "Корпус";
            this.lciBlockPost.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciBlockPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciBuildingPost
            // 
            this.lciBuildingPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciBuildingPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciBuildingPost.Control = this.tedBuildingPost;
            this.lciBuildingPost.Enabled = false;
            this.lciBuildingPost.Location = new System.Drawing.Point(207, 71);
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
            this.lciApartmentPost.Enabled = false;
            this.lciApartmentPost.Location = new System.Drawing.Point(465, 71);
            this.lciApartmentPost.MaxSize = new System.Drawing.Size(80, 26);
            this.lciApartmentPost.MinSize = new System.Drawing.Size(80, 26);
            this.lciApartmentPost.Name = "lciApartmentPost";
            this.lciApartmentPost.Size = new System.Drawing.Size(80, 26);
            this.lciApartmentPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciApartmentPost.Text = "Кв.";
            this.lciApartmentPost.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lciApartmentPost.TextSize = new System.Drawing.Size(17, 13);
            this.lciApartmentPost.TextToControlDistance = 5;
            // 
            // lciDescriptionPost
            // 
            this.lciDescriptionPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciDescriptionPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciDescriptionPost.Control = this.medDescriptionPost;
            this.lciDescriptionPost.Enabled = false;
            this.lciDescriptionPost.Location = new System.Drawing.Point(0, 97);
            this.lciDescriptionPost.MaxSize = new System.Drawing.Size(676, 50);
            this.lciDescriptionPost.MinSize = new System.Drawing.Size(676, 50);
            this.lciDescriptionPost.Name = "lciDescriptionPost";
            this.lciDescriptionPost.Size = new System.Drawing.Size(677, 55);
            this.lciDescriptionPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDescriptionPost.Text = "Неструктурируемая часть";
            this.lciDescriptionPost.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lciDescriptionPost.TextSize = new System.Drawing.Size(134, 13);
            this.lciDescriptionPost.TextToControlDistance = 5;
            // 
            // layoutControlKladrPost
            // 
            this.layoutControlKladrPost.Control = this.btnKladrPost;
            this.layoutControlKladrPost.Enabled = false;
            this.layoutControlKladrPost.Location = new System.Drawing.Point(558, 71);
            this.layoutControlKladrPost.MaxSize = new System.Drawing.Size(118, 26);
            this.layoutControlKladrPost.MinSize = new System.Drawing.Size(118, 26);
            this.layoutControlKladrPost.Name = "layoutControlKladrPost";
            this.layoutControlKladrPost.Size = new System.Drawing.Size(119, 26);
            this.layoutControlKladrPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlKladrPost.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlKladrPost.TextVisible = false;
            this.layoutControlKladrPost.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(545, 71);
            this.emptySpaceItem7.MaxSize = new System.Drawing.Size(13, 26);
            this.emptySpaceItem7.MinSize = new System.Drawing.Size(13, 26);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(13, 26);
            this.emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            this.emptySpaceItem11.AllowHotTrack = false;
            this.emptySpaceItem11.Location = new System.Drawing.Point(455, 71);
            this.emptySpaceItem11.MaxSize = new System.Drawing.Size(10, 26);
            this.emptySpaceItem11.MinSize = new System.Drawing.Size(10, 26);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.Control = this.cedSameAsRegAddress;
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(677, 23);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // emptySpaceItem30
            // 
            this.emptySpaceItem30.AllowHotTrack = false;
            this.emptySpaceItem30.Location = new System.Drawing.Point(330, 23);
            this.emptySpaceItem30.Name = "emptySpaceItem30";
            this.emptySpaceItem30.Size = new System.Drawing.Size(60, 24);
            this.emptySpaceItem30.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciCountryPost
            // 
            this.lciCountryPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciCountryPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciCountryPost.Control = this.lueCountryPost;
            this.lciCountryPost.CustomizationFormText = "Регион";
            this.lciCountryPost.Enabled = false;
            this.lciCountryPost.Location = new System.Drawing.Point(0, 23);
            this.lciCountryPost.Name = "lciCountryPost";
            this.lciCountryPost.Size = new System.Drawing.Size(207, 24);
            this.lciCountryPost.Text = "Страна";
            this.lciCountryPost.TextSize = new System.Drawing.Size(55, 13);            
            // 
            // lciRegionPost
            // 
            this.lciRegionPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciRegionPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciRegionPost.Control = this.lueRegionPost;
            this.lciRegionPost.CustomizationFormText = "Регион";
            this.lciRegionPost.Enabled = false;
            this.lciRegionPost.Location = new System.Drawing.Point(390, 23);
            this.lciRegionPost.Name = "lciRegionPost";
            this.lciRegionPost.Size = new System.Drawing.Size(287, 24);
            this.lciRegionPost.Text = "Регион";
            this.lciRegionPost.TextSize = new System.Drawing.Size(55, 13);

            // 
            // tabNavigationPage4
            // 
            this.tabNavigationPage4.Caption = "Коды ЕГРПО";
            this.tabNavigationPage4.Controls.Add(this.layoutControl4);
            this.tabNavigationPage4.Name = "tabNavigationPage4";
            this.tabNavigationPage4.Size = new System.Drawing.Size(679, 392);
            // 
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.sluOkopf);
            this.layoutControl4.Controls.Add(this.sluOkfs);
            this.layoutControl4.Controls.Add(this.ActivityNameEdit);
            this.layoutControl4.Controls.Add(this.tedOkopf);
            this.layoutControl4.Controls.Add(this.tedOkfs);
            this.layoutControl4.Controls.Add(this.ActivityCodeEdit);
            this.layoutControl4.Controls.Add(this.tedOktmo);
            this.layoutControl4.Controls.Add(this.tedOkogu);
            this.layoutControl4.Controls.Add(this.tedOkato);
            this.layoutControl4.Controls.Add(this.tedIndustry);
            this.layoutControl4.Controls.Add(this.tedOkpo);
            this.layoutControl4.Location = new System.Drawing.Point(5, 3);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1173, 270, 681, 595);
            this.layoutControl4.Root = this.layoutControlGroup12;
            this.layoutControl4.Size = new System.Drawing.Size(680, 396);
            this.layoutControl4.TabIndex = 0;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // sluOkopf
            // 
            this.sluOkopf.Location = new System.Drawing.Point(239, 312);
            this.sluOkopf.Name = "sluOkopf";
            this.sluOkopf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sluOkopf.Properties.MaxLength = 255;
            this.sluOkopf.Properties.PopupControl = this.OkopfPopupContainer;
            this.sluOkopf.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.sluOkopf.Size = new System.Drawing.Size(369, 20);
            this.sluOkopf.StyleController = this.layoutControl4;
            this.sluOkopf.TabIndex = 68;
            this.sluOkopf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // OkopfPopupContainer
            // 
            this.OkopfPopupContainer.Controls.Add(this.OkopfGrid);
            this.OkopfPopupContainer.Location = new System.Drawing.Point(416, 72);
            this.OkopfPopupContainer.Name = "OkopfPopupContainer";
            this.OkopfPopupContainer.Size = new System.Drawing.Size(409, 276);
            this.OkopfPopupContainer.TabIndex = 69;
            this.OkopfGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OkopfGrid.Location = new System.Drawing.Point(0, 0);
            this.OkopfGrid.MainView = this.OkopfGridView;
            this.OkopfGrid.Name = "OkopfGrid";
            this.OkopfGrid.Size = new System.Drawing.Size(409, 276);
            this.OkopfGrid.TabIndex = 1;
            this.OkopfGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.OkopfGridView});
            // 
            // OkopfGridView
            // 
            this.OkopfGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn31,
            this.gridColumn32,
            this.gridColumn33});
            this.OkopfGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.OkopfGridView.GridControl = this.OkopfGrid;
            this.OkopfGridView.Name = "OkopfGridView";
            this.OkopfGridView.OptionsBehavior.Editable = false;
            this.OkopfGridView.OptionsCustomization.AllowColumnMoving = false;
            this.OkopfGridView.OptionsCustomization.AllowFilter = false;
            this.OkopfGridView.OptionsCustomization.AllowGroup = false;
            this.OkopfGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.OkopfGridView.OptionsCustomization.AllowSort = false;
            this.OkopfGridView.OptionsFind.AlwaysVisible = true;
            this.OkopfGridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.OkopfGridView.OptionsFind.ShowClearButton = false;
            this.OkopfGridView.OptionsFind.ShowCloseButton = false;
            this.OkopfGridView.OptionsMenu.EnableColumnMenu = false;
            this.OkopfGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.OkopfGridView.OptionsView.ShowGroupPanel = false;
        }
    }
}
