namespace DrasaVex.Client.Desktop.TaxPayer
{
    /// <summary>
    /// Form defintion.
    /// </summary>
    public partial class AddTaxPayerWizard : DevExpress.XtraEditors.XtraForm
    {
        #region * private methods *

        /// <summary> 
        /// Инициализация компонентов формы - часть 2.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1160, 149, 342, 611);
            this.layoutControl1.Root = this.lcgUnknown;
            this.layoutControl1.Size = new System.Drawing.Size(679, 392);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            //
            // lblInnError
            //
            this.lblInnError.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblInnError.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblInnError.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblInnError.Appearance.Options.UseBackColor = true;
            this.lblInnError.Appearance.Options.UseFont = true;
            this.lblInnError.Appearance.Options.UseForeColor = true;
            this.lblInnError.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblInnError.Location = new System.Drawing.Point(32, 30);
            this.lblInnError.Name = "lblInnError";
            this.lblInnError.Padding = new System.Windows.Forms.Padding(2);
            this.lblInnError.Size = new System.Drawing.Size(137, 17);
            this.lblInnError.StyleController = this.layoutControl1;
            this.lblInnError.TabIndex = 15;
            this.lblInnError.Text = "ИНН содержит ошибку";
            //
            // tedFullName
            //
            this.tedFullName.Location = new System.Drawing.Point(142, 101);
            this.tedFullName.Name = "tedFullName";
            this.tedFullName.Properties.MaxLength = 255;
            this.tedFullName.Size = new System.Drawing.Size(535, 20);
            this.tedFullName.StyleController = this.layoutControl1;
            this.tedFullName.TabIndex = 14;
            //
            // ActivityPopupContainer
            //
            this.ActivityPopupContainer.Controls.Add(this.ActivityGrid);
            this.ActivityPopupContainer.Location = new System.Drawing.Point(516, 63);
            this.ActivityPopupContainer.Name = "ActivityPopupContainer";
            this.ActivityPopupContainer.Size = new System.Drawing.Size(409, 276);
            this.ActivityPopupContainer.TabIndex = 12;
            //
            // ActivityGrid
            //
            this.ActivityGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActivityGrid.Location = new System.Drawing.Point(0, 0);
            this.ActivityGrid.MainView = this.ActivityGridView;
            this.ActivityGrid.Name = "ActivityGrid";
            this.ActivityGrid.Size = new System.Drawing.Size(409, 276);
            this.ActivityGrid.TabIndex = 0;
            this.ActivityGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ActivityGridView});
            //
            // ActivityGridView
            //
            this.ActivityGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn16,
            this.gridColumn17,
            this.gridColumn18});
            this.ActivityGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.ActivityGridView.GridControl = this.ActivityGrid;
            this.ActivityGridView.Name = "ActivityGridView";
            this.ActivityGridView.OptionsBehavior.Editable = false;
            this.ActivityGridView.OptionsCustomization.AllowColumnMoving = false;
            this.ActivityGridView.OptionsCustomization.AllowFilter = false;
            this.ActivityGridView.OptionsCustomization.AllowGroup = false;
            this.ActivityGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.ActivityGridView.OptionsCustomization.AllowSort = false;
            this.ActivityGridView.OptionsFind.AlwaysVisible = true;
            this.ActivityGridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.ActivityGridView.OptionsFind.ShowClearButton = false;
            this.ActivityGridView.OptionsFind.ShowCloseButton = false;
            this.ActivityGridView.OptionsMenu.EnableColumnMenu = false;
            this.ActivityGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.ActivityGridView.OptionsView.ShowGroupPanel = false;
            this.ActivityGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.ActivityGridView.OptionsView.ShowIndicator = false;
            this.ActivityGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.ActivityGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ActivityGridView_KeyDown);
            this.ActivityGridView.Click += new System.EventHandler(this.ActivityGridView_Click);
            this.ActivityGridView.DoubleClick += new System.EventHandler(this.ActivityGridView_DoubleClick);
            //
            // gridColumn16
            //
            this.gridColumn16.Caption = "Id";
            this.gridColumn16.FieldName = "Id";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.OptionsColumn.AllowFocus = false;
            //
            // gridColumn17
            //
            this.gridColumn17.Caption = "Код";
            this.gridColumn17.FieldName = "Code";
            this.gridColumn17.MinWidth = 10;
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.OptionsColumn.AllowFocus = false;
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 0;
            this.gridColumn17.Width = 60;
            //
            // gridColumn18
            //
            this.gridColumn18.Caption = "Наименование";
            this.gridColumn18.FieldName = "Name";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.OptionsColumn.AllowFocus = false;
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 1;
            this.gridColumn18.Width = 331;
            //
            // btnEgrulRequest
            //
            this.btnEgrulRequest.Location = new System.Drawing.Point(342, 2);
            this.btnEgrulRequest.Name = "btnEgrulRequest";
            this.btnEgrulRequest.Size = new System.Drawing.Size(214, 27);
            this.btnEgrulRequest.StyleController = this.layoutControl1;
            this.btnEgrulRequest.TabIndex = 13;
            this.btnEgrulRequest.Text = "Заполнить сведениями из ЕГРЮЛ";
            this.btnEgrulRequest.Click += new System.EventHandler(this.btnEgrulRequest_Click);
            //
            // tedShortName
            //
            this.tedShortName.Location = new System.Drawing.Point(142, 77);
            this.tedShortName.Name = "tedShortName";
            this.tedShortName.Properties.MaxLength = 255;
            this.tedShortName.Size = new System.Drawing.Size(535, 20);
            this.tedShortName.StyleController = this.layoutControl1;
            this.tedShortName.TabIndex = 10;
            //
            // tedKpp
            //
            this.tedKpp.Location = new System.Drawing.Point(198, 2);
            this.tedKpp.Name = "tedKpp";
            this.tedKpp.Properties.MaxLength = 9;
            this.tedKpp.Size = new System.Drawing.Size(130, 20);
            this.tedKpp.StyleController = this.layoutControl1;
            this.tedKpp.TabIndex = 9;
            //
            // tedInn
            //
            this.tedInn.Location = new System.Drawing.Point(28, 2);
            this.tedInn.Name = "tedInn";
            this.tedInn.Properties.MaxLength = 10;
            this.tedInn.Size = new System.Drawing.Size(130, 20);
            this.tedInn.StyleController = this.layoutControl1;
            this.tedInn.TabIndex = 8;
            this.tedInn.Leave += new System.EventHandler(this.tedInn_Leave);
            this.tedInn.Validated += new System.EventHandler(this.tedInn_Validated);
            //
            // simpleButton1
            //
            this.simpleButton1.Location = new System.Drawing.Point(464, 51);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(213, 22);
            this.simpleButton1.StyleController = this.layoutControl1;
            this.simpleButton1.TabIndex = 16;
            this.simpleButton1.Text = "Копировать запрос в буфер";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            //
            // simpleButton2
            //
            this.simpleButton2.Location = new System.Drawing.Point(2, 51);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(213, 22);
            this.simpleButton2.StyleController = this.layoutControl1;
            this.simpleButton2.TabIndex = 17;
            this.simpleButton2.Text = "Открыть в Контур.Фокус";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            //
            // lcgUnknown
            //
            this.lcgUnknown.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgUnknown.GroupBordersVisible = false;
            this.lcgUnknown.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlItem1,
            this.layoutControlItem4,
            this.layoutControlItem2,
            this.emptySpaceItem23,
            this.emptySpaceItem26,
            this.emptySpaceItem29,
            this.layoutControlItem6,
            this.emptySpaceItem15,
            this.emptySpaceItem12,
            this.lciInnError,
            this.emptySpaceItem4,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.emptySpaceItem5});
            this.lcgUnknown.Location = new System.Drawing.Point(0, 0);
            this.lcgUnknown.Name = "Root";
            this.lcgUnknown.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgUnknown.Size = new System.Drawing.Size(679, 392);
            //
            // layoutControlItem5
            //
            this.layoutControlItem5.Control = this.tedShortName;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 75);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(679, 24);
            this.layoutControlItem5.Text = "Краткое наименование";
            this.layoutControlItem5.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(135, 13);
            this.layoutControlItem5.TextToControlDistance = 5;
            //
            // layoutControlItem1
            //
            this.layoutControlItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem1.Control = this.tedInn;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 28);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(160, 28);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(160, 28);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "ИНН";
            this.layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(21, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            //
            // layoutControlItem4
            //
            this.layoutControlItem4.Control = this.btnEgrulRequest;
            this.layoutControlItem4.Location = new System.Drawing.Point(340, 0);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 31);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(216, 31);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(218, 31);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            //
            // layoutControlItem2
            //
            this.layoutControlItem2.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem2.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem2.Control = this.tedKpp;
            this.layoutControlItem2.Location = new System.Drawing.Point(170, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(160, 28);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(160, 28);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(160, 28);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "КПП";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(21, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            //
            // emptySpaceItem23
            //
            this.emptySpaceItem23.AllowHotTrack = false;
            this.emptySpaceItem23.Location = new System.Drawing.Point(558, 0);
            this.emptySpaceItem23.Name = "emptySpaceItem23";
            this.emptySpaceItem23.Size = new System.Drawing.Size(121, 31);
            this.emptySpaceItem23.TextSize = new System.Drawing.Size(0, 0);
            //
            // emptySpaceItem26
            //
            this.emptySpaceItem26.AllowHotTrack = false;
            this.emptySpaceItem26.Location = new System.Drawing.Point(340, 31);
            this.emptySpaceItem26.Name = "emptySpaceItem26";
            this.emptySpaceItem26.Size = new System.Drawing.Size(339, 18);
            this.emptySpaceItem26.TextSize = new System.Drawing.Size(0, 0);
            //
            // emptySpaceItem29
            //
            this.emptySpaceItem29.AllowHotTrack = false;
            this.emptySpaceItem29.Location = new System.Drawing.Point(330, 0);
            this.emptySpaceItem29.Name = "emptySpaceItem29";
            this.emptySpaceItem29.Size = new System.Drawing.Size(10, 49);
            this.emptySpaceItem29.TextSize = new System.Drawing.Size(0, 0);
            //
            // layoutControlItem6
            //
            this.layoutControlItem6.Control = this.tedFullName;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 99);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(679, 24);
            this.layoutControlItem6.Text = "Полное наименование";
            this.layoutControlItem6.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(135, 13);
            this.layoutControlItem6.TextToControlDistance = 5;
            //
            // emptySpaceItem15
            //
            this.emptySpaceItem15.AllowHotTrack = false;
            this.emptySpaceItem15.Location = new System.Drawing.Point(0, 123);
            this.emptySpaceItem15.Name = "emptySpaceItem15";
            this.emptySpaceItem15.Size = new System.Drawing.Size(679, 269);
            this.emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
            //
            // emptySpaceItem12
            //
            this.emptySpaceItem12.AllowHotTrack = false;
            this.emptySpaceItem12.Location = new System.Drawing.Point(0, 28);
            this.emptySpaceItem12.MaxSize = new System.Drawing.Size(30, 19);
            this.emptySpaceItem12.MinSize = new System.Drawing.Size(30, 19);
            this.emptySpaceItem12.Name = "emptySpaceItem12";
            this.emptySpaceItem12.Size = new System.Drawing.Size(30, 21);
            this.emptySpaceItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
            //
            // lciInnError
            //
            this.lciInnError.Control = this.lblInnError;
            this.lciInnError.Location = new System.Drawing.Point(30, 28);
            this.lciInnError.Name = "lciInnError";
            this.lciInnError.Size = new System.Drawing.Size(300, 21);
            this.lciInnError.TextSize = new System.Drawing.Size(0, 0);
            this.lciInnError.TextVisible = false;
            this.lciInnError.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            //
            // emptySpaceItem4
            //
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(160, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(10, 28);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            //
            // layoutControlItem7
            //
            this.layoutControlItem7.Control = this.simpleButton1;
            this.layoutControlItem7.Location = new System.Drawing.Point(462, 49);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(217, 26);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            //
            // layoutControlItem8
            //
            this.layoutControlItem8.Control = this.simpleButton2;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 49);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(217, 26);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            //
            // emptySpaceItem5
            //
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(217, 49);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(245, 26);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            //
            // tabNavigationPage2
            //
            this.tabNavigationPage2.Caption = "Регистрация";
            this.tabNavigationPage2.Controls.Add(this.tedBookOrderNumber);
            this.tabNavigationPage2.Controls.Add(this.labelControl67);
            this.tabNavigationPage2.Controls.Add(this.tedBookRegNumber);
            this.tabNavigationPage2.Controls.Add(this.labelControl66);
            this.tabNavigationPage2.Controls.Add(this.labelControl65);
            this.tabNavigationPage2.Controls.Add(this.labelControl64);
            this.tabNavigationPage2.Controls.Add(this.labelControl63);
            this.tabNavigationPage2.Controls.Add(this.labelControl59);
            this.tabNavigationPage2.Controls.Add(this.tedOgrn);
            this.tabNavigationPage2.Controls.Add(this.tedFssRegNumber);
            this.tabNavigationPage2.Controls.Add(this.tedPfrRegNumber);
            this.tabNavigationPage2.Controls.Add(this.tedFssAddCode);
            this.tabNavigationPage2.Controls.Add(this.groupControl5);
            this.tabNavigationPage2.Name = "tabNavigationPage2";
            this.tabNavigationPage2.Size = new System.Drawing.Size(675, 389);
            this.tabNavigationPage2.Paint += new System.Windows.Forms.PaintEventHandler(this.tabNavigationPage2_Paint);
            //
            // tedBookOrderNumber
            //
            this.tedBookOrderNumber.Location = new System.Drawing.Point(399, 255);
            this.tedBookOrderNumber.Name = "tedBookOrderNumber";
            this.tedBookOrderNumber.Properties.MaxLength = 32;
            this.tedBookOrderNumber.Size = new System.Drawing.Size(179, 20);
            this.tedBookOrderNumber.TabIndex = 15;
            //
            // labelControl67
            //
            this.labelControl67.Location = new System.Drawing.Point(382, 258);
            this.labelControl67.Name = "labelControl67";
            this.labelControl67.Size = new System.Drawing.Size(4, 13);
            this.labelControl67.TabIndex = 14;
            this.labelControl67.Text = "/";
            //
            // tedBookRegNumber
            //
            this.tedBookRegNumber.Location = new System.Drawing.Point(191, 255);
            this.tedBookRegNumber.Name = "tedBookRegNumber";
            this.tedBookRegNumber.Properties.MaxLength = 32;
            this.tedBookRegNumber.Size = new System.Drawing.Size(179, 20);
            this.tedBookRegNumber.TabIndex = 13;
            //
            // labelControl66
            //
            this.labelControl66.Appearance.Options.UseTextOptions = true;
            this.labelControl66.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl66.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl66.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl66.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl66.Location = new System.Drawing.Point(15, 258);
            this.labelControl66.Name = "labelControl66";
            this.labelControl66.Size = new System.Drawing.Size(170, 46);
            this.labelControl66.TabIndex = 12;
            this.labelControl66.Text = "Регистрационный / порядковые номера в Книге государственной регистрации";
            //
            // labelControl65
            //
            this.labelControl65.Appearance.Options.UseTextOptions = true;
            this.labelControl65.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl65.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl65.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl65.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl65.Location = new System.Drawing.Point(15, 217);
            this.labelControl65.Name = "labelControl65";
            this.labelControl65.Size = new System.Drawing.Size(170, 34);
            this.labelControl65.TabIndex = 11;
            this.labelControl65.Text = "Дополнительный код в ФСС (по обособленным подразделениям)";
            //
            // labelControl64
            //
            this.labelControl64.Location = new System.Drawing.Point(28, 186);
            this.labelControl64.Name = "labelControl64";
            this.labelControl64.Size = new System.Drawing.Size(157, 13);
            this.labelControl64.TabIndex = 10;
            this.labelControl64.Text = "Регистрационный номер в ФСС";
            //
            // labelControl63
            //
            this.labelControl63.Location = new System.Drawing.Point(29, 154);
            this.labelControl63.Name = "labelControl63";
            this.labelControl63.Size = new System.Drawing.Size(156, 13);
            this.labelControl63.TabIndex = 9;
            this.labelControl63.Text = "Регистрационный номер в СФР";
            //
            // labelControl59
            //
            this.labelControl59.Location = new System.Drawing.Point(17, 20);
            this.labelControl59.Name = "labelControl59";
            this.labelControl59.Size = new System.Drawing.Size(27, 13);
            this.labelControl59.TabIndex = 0;
            this.labelControl59.Text = "ОГРН";
            //
            // tedOgrn
            //
            this.tedOgrn.Location = new System.Drawing.Point(49, 17);
            this.tedOgrn.Name = "tedOgrn";
            this.tedOgrn.Properties.MaxLength = 13;
            this.tedOgrn.Size = new System.Drawing.Size(157, 20);
            this.tedOgrn.TabIndex = 4;
            //
            // tedFssRegNumber
            //
            this.tedFssRegNumber.Location = new System.Drawing.Point(191, 183);
            this.tedFssRegNumber.Name = "tedFssRegNumber";
            this.tedFssRegNumber.Properties.MaxLength = 10;
            this.tedFssRegNumber.Size = new System.Drawing.Size(179, 20);
            this.tedFssRegNumber.TabIndex = 6;
            //
            // tedPfrRegNumber
            //
            this.tedPfrRegNumber.Location = new System.Drawing.Point(191, 151);
            this.tedPfrRegNumber.Name = "tedPfrRegNumber";
            this.tedPfrRegNumber.Properties.Mask.EditMask = "\\d{10}|(\\d{3}-\\d{3}-\\d{6})";
            this.tedPfrRegNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedPfrRegNumber.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tedPfrRegNumber.Properties.MaxLength = 14;
            this.tedPfrRegNumber.Size = new System.Drawing.Size(179, 20);
            this.tedPfrRegNumber.TabIndex = 5;
            this.tedPfrRegNumber.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.tedPfrRegNumber_InvalidValue);
            //
            // tedFssAddCode
            //
            this.tedFssAddCode.Location = new System.Drawing.Point(191, 215);
            this.tedFssAddCode.Name = "tedFssAddCode";
            this.tedFssAddCode.Properties.MaxLength = 10;
            this.tedFssAddCode.Size = new System.Drawing.Size(179, 20);
            this.tedFssAddCode.TabIndex = 7;
            //
            // groupControl5
            //
            this.groupControl5.CaptionLocation = DevExpress.Utils.Locations.Left;
            this.groupControl5.Controls.Add(this.labelControl60);
            this.groupControl5.Controls.Add(this.tedRegSeries);
            this.groupControl5.Controls.Add(this.labelControl61);
            this.groupControl5.Controls.Add(this.dedRegDate);
            this.groupControl5.Controls.Add(this.tedRegDesc);
            this.groupControl5.Controls.Add(this.labelControl62);
            this.groupControl5.Controls.Add(this.tedRegNumber);
            this.groupControl5.Location = new System.Drawing.Point(15, 50);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.groupControl5.Size = new System.Drawing.Size(474, 82);
            this.groupControl5.TabIndex = 8;
            this.groupControl5.Text = "Свидетельство о постановке на учет";
            //
            // labelControl60
            //
            this.labelControl60.Location = new System.Drawing.Point(7, 27);
            this.labelControl60.Name = "labelControl60";
            this.labelControl60.Size = new System.Drawing.Size(31, 13);
            this.labelControl60.TabIndex = 0;
            this.labelControl60.Text = "Серия";
            //
            // tedRegSeries
            //
            this.tedRegSeries.Location = new System.Drawing.Point(44, 24);
            this.tedRegSeries.Name = "tedRegSeries";
            this.tedRegSeries.Properties.MaxLength = 255;
            this.tedRegSeries.Size = new System.Drawing.Size(147, 20);
            this.tedRegSeries.TabIndex = 9;
            //
            // labelControl61
            //
            this.labelControl61.Location = new System.Drawing.Point(7, 51);
            this.labelControl61.Name = "labelControl61";
            this.labelControl61.Size = new System.Drawing.Size(33, 13);
            this.labelControl61.TabIndex = 10;
            this.labelControl61.Text = "Выдан";
            //
            // dedRegDate
            //
            this.dedRegDate.EditValue = null;
            this.dedRegDate.Location = new System.Drawing.Point(44, 48);
            this.dedRegDate.Name = "dedRegDate";
            this.dedRegDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dedRegDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dedRegDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dedRegDate.Size = new System.Drawing.Size(147, 20);
            this.dedRegDate.TabIndex = 11;
            //
            // tedRegDesc
            //
            this.tedRegDesc.Location = new System.Drawing.Point(197, 46);
            this.tedRegDesc.Name = "tedRegDesc";
            this.tedRegDesc.Properties.MaxLength = 512;
            this.tedRegDesc.Size = new System.Drawing.Size(263, 20);
            this.tedRegDesc.TabIndex = 12;
            //
            // labelControl62
            //
            this.labelControl62.Location = new System.Drawing.Point(223, 27);
            this.labelControl62.Name = "labelControl62";
            this.labelControl62.Size = new System.Drawing.Size(31, 13);
            this.labelControl62.TabIndex = 13;
            this.labelControl62.Text = "Номер";
            //
            // tedRegNumber
            //
            this.tedRegNumber.Location = new System.Drawing.Point(260, 24);
            this.tedRegNumber.Name = "tedRegNumber";
            this.tedRegNumber.Properties.MaxLength = 255;
            this.tedRegNumber.Size = new System.Drawing.Size(200, 20);
            this.tedRegNumber.TabIndex = 10;
            //
            // tabNavigationPage3
            //
            this.tabNavigationPage3.BackgroundPadding = new System.Windows.Forms.Padding(0);
            this.tabNavigationPage3.Caption = "Местонахождение";
            this.tabNavigationPage3.Controls.Add(this.layoutControl3);
            this.tabNavigationPage3.Name = "tabNavigationPage3";
            this.tabNavigationPage3.Size = new System.Drawing.Size(696, 409);
            //
            // layoutControl3
            //
            this.layoutControl3.AllowCustomization = false;
            this.layoutControl3.Controls.Add(this.lueRegion);
            this.layoutControl3.Controls.Add(this.cedSameAsRegAddress);
            this.layoutControl3.Controls.Add(this.btnKladrPost);
            this.layoutControl3.Controls.Add(this.btnKladr);
            this.layoutControl3.Controls.Add(this.medDescriptionPost);
            this.layoutControl3.Controls.Add(this.tedApartmentPost);
            this.layoutControl3.Controls.Add(this.tedBuildingPost);
            this.layoutControl3.Controls.Add(this.tedLocality);
            this.layoutControl3.Controls.Add(this.medDescription);
            this.layoutControl3.Controls.Add(this.tedApartment);
            this.layoutControl3.Controls.Add(this.tedEmail);
            this.layoutControl3.Controls.Add(this.tedFax);
            this.layoutControl3.Controls.Add(this.tedPhoneNumber);
            this.layoutControl3.Controls.Add(this.tedZipCode);
            this.layoutControl3.Controls.Add(this.tedArea);
            this.layoutControl3.Controls.Add(this.tedCity);
            this.layoutControl3.Controls.Add(this.tedStreet);
            this.layoutControl3.Controls.Add(this.tedBuilding);
            this.layoutControl3.Controls.Add(this.tedBlock);
            this.layoutControl3.Controls.Add(this.tedZipCodePost);
            this.layoutControl3.Controls.Add(this.tedAreaPost);
            this.layoutControl3.Controls.Add(this.tedCityPost);
            this.layoutControl3.Controls.Add(this.tedLocalityPost);
            this.layoutControl3.Controls.Add(this.tedStreetPost);
            this.layoutControl3.Controls.Add(this.tedBlockPost);
            this.layoutControl3.Controls.Add(this.lueCountry);
            this.layoutControl3.Controls.Add(this.lueCountryPost);
            this.layoutControl3.Controls.Add(this.lueRegionPost);
            this.layoutControl3.Location = new System.Drawing.Point(4, 3);
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1056, 157, 480, 553);
            this.layoutControl3.Root = this.layoutControlGroup3;
            this.layoutControl3.Size = new System.Drawing.Size(683, 402);
            this.layoutControl3.TabIndex = 0;
            this.layoutControl3.Text = "layoutControl3";
            //
            // lueRegion
            //
            this.lueRegion.Location = new System.Drawing.Point(454, 23);
            this.lueRegion.Name = "lueRegion";
            this.lueRegion.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.lueRegion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueRegion.Properties.DisplayMember = "FullName";
            this.lueRegion.Properties.NullText = "";
            this.lueRegion.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.lueRegion.Properties.ShowClearButton = false;
            this.lueRegion.Properties.ShowFooter = false;
            this.lueRegion.Properties.ValueMember = "Id";
            this.lueRegion.Properties.View = this.searchLookUpEdit1View;
            this.lueRegion.Size = new System.Drawing.Size(224, 20);
            this.lueRegion.StyleController = this.layoutControl3;
            this.lueRegion.TabIndex = 49;
            this.lueRegion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchLookupDeleteKeyDownHandler);
            //
            // searchLookUpEdit1View
            //
            this.searchLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Id,
            this.Code,
            this.FullName});
            this.searchLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.searchLookUpEdit1View.Name = "searchLookUpEdit1View";
            this.searchLookUpEdit1View.OptionsCustomization.AllowColumnMoving = false;
            this.searchLookUpEdit1View.OptionsCustomization.AllowFilter = false;
            this.searchLookUpEdit1View.OptionsCustomization.AllowQuickHideColumns = false;
            this.searchLookUpEdit1View.OptionsMenu.EnableColumnMenu = false;
            this.searchLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.searchLookUpEdit1View.OptionsView.EnableAppearanceEvenRow = true;
            this.searchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.searchLookUpEdit1View.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.searchLookUpEdit1View.OptionsView.ShowIndicator = false;
            this.searchLookUpEdit1View.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            //
            // Id
            //
            this.Id.Caption = "Id";
            this.Id.FieldName = "Id";
            this.Id.Name = "Id";
            //
            // Code
            //
            this.Code.Caption = "Код";
            this.Code.FieldName = "Code";
            this.Code.MinWidth = 10;
            this.Code.Name = "Code";
            this.Code.Visible = true;
            this.Code.VisibleIndex = 0;
            this.Code.Width = 10;
            //
            // FullName
            //
            this.FullName.Caption = "Наименование";
            this.FullName.FieldName = "FullName";
            this.FullName.Name = "FullName";
            this.FullName.Visible = true;
            this.FullName.VisibleIndex = 1;
            //
            // cedSameAsRegAddress
            //
            this.cedSameAsRegAddress.EditValue = true;
            this.cedSameAsRegAddress.Location = new System.Drawing.Point(5, 249);
            this.cedSameAsRegAddress.Name = "cedSameAsRegAddress";
            this.cedSameAsRegAddress.Properties.Caption = "Такой же, как юридический";
            this.cedSameAsRegAddress.Size = new System.Drawing.Size(673, 19);
            this.cedSameAsRegAddress.StyleController = this.layoutControl3;
            this.cedSameAsRegAddress.TabIndex = 46;
            this.cedSameAsRegAddress.CheckedChanged += new System.EventHandler(this.cedSameAsRegAddress_CheckedChanged);
            //
            // btnKladrPost
            //
            this.btnKladrPost.Location = new System.Drawing.Point(563, 320);
            this.btnKladrPost.Name = "btnKladrPost";
            this.btnKladrPost.Size = new System.Drawing.Size(114, 22);
            this.btnKladrPost.StyleController = this.layoutControl3;
            this.btnKladrPost.TabIndex = 43;
            this.btnKladrPost.Text = "КЛАДР ...";
            this.btnKladrPost.Click += new System.EventHandler(this.btnKladrPost_Click);
            //
            // btnKladr
            //
            this.btnKladr.Location = new System.Drawing.Point(562, 71);
            this.btnKladr.Name = "btnKladr";
            this.btnKladr.Size = new System.Drawing.Size(115, 22);
            this.btnKladr.StyleController = this.layoutControl3;
            this.btnKladr.TabIndex = 42;
            this.btnKladr.Text = "КЛАДР ...";
            this.btnKladr.Click += new System.EventHandler(this.btnKladr_Click);
            //
            // medDescriptionPost
            //
            this.medDescriptionPost.Location = new System.Drawing.Point(144, 346);
            this.medDescriptionPost.Name = "medDescriptionPost";
            this.medDescriptionPost.Properties.MaxLength = 255;
            this.medDescriptionPost.Size = new System.Drawing.Size(533, 46);
            this.medDescriptionPost.StyleController = this.layoutControl3;
            this.medDescriptionPost.TabIndex = 41;
            //
            // tedApartmentPost
            //
            this.tedApartmentPost.Location = new System.Drawing.Point(492, 320);
            this.tedApartmentPost.Name = "tedApartmentPost";
            this.tedApartmentPost.Properties.MaxLength = 20;
            this.tedApartmentPost.Size = new System.Drawing.Size(54, 20);
            this.tedApartmentPost.StyleController = this.layoutControl3;
            this.tedApartmentPost.TabIndex = 39;
            //
            // tedBuildingPost
            //
            this.tedBuildingPost.Location = new System.Drawing.Point(270, 320);
            this.tedBuildingPost.Name = "tedBuildingPost";
            this.tedBuildingPost.Properties.MaxLength = 20;
            this.tedBuildingPost.Size = new System.Drawing.Size(56, 20);
            this.tedBuildingPost.StyleController = this.layoutControl3;
            this.tedBuildingPost.TabIndex = 38;
            //
            // tedLocality
            //
            this.tedLocality.Location = new System.Drawing.Point(454, 47);
            this.tedLocality.Name = "tedLocality";
            this.tedLocality.Properties.MaxLength = 50;
            this.tedLocality.Size = new System.Drawing.Size(223, 20);
            this.tedLocality.StyleController = this.layoutControl3;
            this.tedLocality.TabIndex = 35;
            //
            // medDescription
            //
            this.medDescription.Location = new System.Drawing.Point(144, 97);
            this.medDescription.Name = "medDescription";
            this.medDescription.Properties.MaxLength = 255;
            this.medDescription.Size = new System.Drawing.Size(533, 46);
            this.medDescription.StyleController = this.layoutControl3;
            this.medDescription.TabIndex = 34;
            //
            // tedApartment
            //
            this.tedApartment.Location = new System.Drawing.Point(491, 71);
            this.tedApartment.Name = "tedApartment";
            this.tedApartment.Properties.MaxLength = 20;
            this.tedApartment.Size = new System.Drawing.Size(54, 20);
            this.tedApartment.StyleController = this.layoutControl3;
            this.tedApartment.TabIndex = 33;
            //
            // tedEmail
            //
            this.tedEmail.Location = new System.Drawing.Point(144, 201);
            this.tedEmail.Name = "tedEmail";
            this.tedEmail.Properties.MaxLength = 100;
            this.tedEmail.Size = new System.Drawing.Size(336, 20);
            this.tedEmail.StyleController = this.layoutControl3;
            this.tedEmail.TabIndex = 17;
            //
            // tedFax
            //
            this.tedFax.Location = new System.Drawing.Point(144, 177);
            this.tedFax.Name = "tedFax";
            this.tedFax.Properties.MaxLength = 200;
            this.tedFax.Size = new System.Drawing.Size(336, 20);
            this.tedFax.StyleController = this.layoutControl3;
            this.tedFax.TabIndex = 16;
            //
            // tedPhoneNumber
            //
            this.tedPhoneNumber.Location = new System.Drawing.Point(144, 153);
            this.tedPhoneNumber.Name = "tedPhoneNumber";
            this.tedPhoneNumber.Properties.MaxLength = 200;
            this.tedPhoneNumber.Size = new System.Drawing.Size(336, 20);
            this.tedPhoneNumber.StyleController = this.layoutControl3;
            this.tedPhoneNumber.TabIndex = 15;
            //
            // tedZipCode
            //
            this.tedZipCode.Location = new System.Drawing.Point(271, 23);
            this.tedZipCode.Name = "tedZipCode";
            this.tedZipCode.Properties.Mask.EditMask = "\\d{6}";
            this.tedZipCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedZipCode.Properties.MaxLength = 6;
            this.tedZipCode.Size = new System.Drawing.Size(51, 20);
            this.tedZipCode.StyleController = this.layoutControl3;
            this.tedZipCode.TabIndex = 5;
            //
            // tedArea
            //
            this.tedArea.Location = new System.Drawing.Point(63, 47);
            this.tedArea.Name = "tedArea";
            this.tedArea.Properties.MaxLength = 50;
            this.tedArea.Size = new System.Drawing.Size(146, 20);
            this.tedArea.StyleController = this.layoutControl3;
            this.tedArea.TabIndex = 7;
            //
            // tedCity
            //
            this.tedCity.Location = new System.Drawing.Point(271, 47);
            this.tedCity.Name = "tedCity";
            this.tedCity.Properties.MaxLength = 50;
            this.tedCity.Size = new System.Drawing.Size(121, 20);
            this.tedCity.StyleController = this.layoutControl3;
            this.tedCity.TabIndex = 8;
            //
            // tedStreet
            //
            this.tedStreet.Location = new System.Drawing.Point(63, 71);
            this.tedStreet.Name = "tedStreet";
            this.tedStreet.Properties.MaxLength = 50;
            this.tedStreet.Size = new System.Drawing.Size(146, 20);
            this.tedStreet.StyleController = this.layoutControl3;
            this.tedStreet.TabIndex = 10;
            //
            // tedBuilding
            //
            this.tedBuilding.Location = new System.Drawing.Point(271, 71);
            this.tedBuilding.Name = "tedBuilding";
            this.tedBuilding.Properties.MaxLength = 20;
            this.tedBuilding.Size = new System.Drawing.Size(56, 20);
            this.tedBuilding.StyleController = this.layoutControl3;
            this.tedBuilding.TabIndex = 11;
            //
            // tedBlock
            //
            this.tedBlock.Location = new System.Drawing.Point(389, 71);
            this.tedBlock.Name = "tedBlock";
            this.tedBlock.Properties.MaxLength = 20;
            this.tedBlock.Size = new System.Drawing.Size(66, 20);
            this.tedBlock.StyleController = this.layoutControl3;
            this.tedBlock.TabIndex = 12;
            //
            // tedZipCodePost
            //
            this.tedZipCodePost.Location = new System.Drawing.Point(270, 272);
            this.tedZipCodePost.Name = "tedZipCodePost";
            this.tedZipCodePost.Properties.Mask.EditMask = "\\d{6}";
            this.tedZipCodePost.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedZipCodePost.Properties.MaxLength = 6;
            this.tedZipCodePost.Size = new System.Drawing.Size(61, 20);
            this.tedZipCodePost.StyleController = this.layoutControl3;
            this.tedZipCodePost.TabIndex = 5;
            //
            // tedAreaPost
            //
            this.tedAreaPost.Location = new System.Drawing.Point(63, 296);
            this.tedAreaPost.Name = "tedAreaPost";
            this.tedAreaPost.Properties.MaxLength = 50;
            this.tedAreaPost.Size = new System.Drawing.Size(145, 20);
            this.tedAreaPost.StyleController = this.layoutControl3;
            this.tedAreaPost.TabIndex = 7;
            //
            // tedCityPost
            //
            this.tedCityPost.Location = new System.Drawing.Point(270, 296);
            this.tedCityPost.Name = "tedCityPost";
            this.tedCityPost.Properties.MaxLength = 50;
            this.tedCityPost.Size = new System.Drawing.Size(121, 20);
            this.tedCityPost.StyleController = this.layoutControl3;
            this.tedCityPost.TabIndex = 8;
            //
            // tedLocalityPost
            //
            this.tedLocalityPost.Location = new System.Drawing.Point(453, 296);
            this.tedLocalityPost.Name = "tedLocalityPost";
            this.tedLocalityPost.Properties.MaxLength = 50;
            this.tedLocalityPost.Size = new System.Drawing.Size(224, 20);
            this.tedLocalityPost.StyleController = this.layoutControl3;
            this.tedLocalityPost.TabIndex = 9;
            //
            // tedStreetPost
            //
            this.tedStreetPost.Location = new System.Drawing.Point(63, 320);
            this.tedStreetPost.Name = "tedStreetPost";
            this.tedStreetPost.Properties.MaxLength = 50;
            this.tedStreetPost.Size = new System.Drawing.Size(145, 20);
            this.tedStreetPost.StyleController = this.layoutControl3;
            this.tedStreetPost.TabIndex = 10;
            //
            // tedBlockPost
            //
            this.tedBlockPost.Location = new System.Drawing.Point(388, 320);
            this.tedBlockPost.Name = "tedBlockPost";
            this.tedBlockPost.Properties.MaxLength = 20;
            this.tedBlockPost.Size = new System.Drawing.Size(68, 20);
            this.tedBlockPost.StyleController = this.layoutControl3;
            this.tedBlockPost.TabIndex = 12;
            //
            // lueCountry
            //
            this.lueCountry.Location = new System.Drawing.Point(63, 23);
            this.lueCountry.Name = "lueCountry";
            this.lueCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueCountry.Properties.DisplayMember = "ShortName";
            this.lueCountry.Properties.NullText = "";
            this.lueCountry.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.lueCountry.Properties.ShowClearButton = false;
            this.lueCountry.Properties.ShowFooter = false;
            this.lueCountry.Properties.ValueMember = "Id";
        }
        #endregion
    }
}
