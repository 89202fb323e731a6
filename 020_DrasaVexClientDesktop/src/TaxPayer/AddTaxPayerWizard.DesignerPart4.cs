namespace DrasaVex.Client.Desktop.TaxPayer
{
    partial class AddTaxPayerWizard
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.OkopfGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.OkopfGridView.OptionsView.ShowIndicator = false;
            this.OkopfGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.OkopfGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OkopfGridView_KeyDown);
            this.OkopfGridView.Click += new System.EventHandler(this.OkopfGridView_Click);
            // 
            // gridColumn31
            // 
            this.gridColumn31.Caption = "Id";
            this.gridColumn31.FieldName = "Id";
            this.gridColumn31.Name = "gridColumn31";
            this.gridColumn31.OptionsColumn.AllowFocus = false;
            // 
            // gridColumn32
            // 
            this.gridColumn32.Caption = "Код";
            this.gridColumn32.FieldName = "Code";
            this.gridColumn32.MinWidth = 10;
            this.gridColumn32.Name = "gridColumn32";
            this.gridColumn32.OptionsColumn.AllowFocus = false;
            this.gridColumn32.Visible = true;
            this.gridColumn32.VisibleIndex = 0;
            this.gridColumn32.Width = 60;
            // 
            // gridColumn33
            // 
            this.gridColumn33.Caption = "Наименование";
            this.gridColumn33.FieldName = "Name";
            this.gridColumn33.Name = "gridColumn33";
            this.gridColumn33.OptionsColumn.AllowFocus = false;
            this.gridColumn33.Visible = true;
            this.gridColumn33.VisibleIndex = 1;
            this.gridColumn33.Width = 331;
            // 
            // sluOkfs
            // 
            this.sluOkfs.Location = new System.Drawing.Point(239, 264);
            this.sluOkfs.Name = "sluOkfs";
            this.sluOkfs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sluOkfs.Properties.MaxLength = 255;
            this.sluOkfs.Properties.PopupControl = this.OkfsPopupContainer;
            this.sluOkfs.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.sluOkfs.Size = new System.Drawing.Size(369, 20);
            this.sluOkfs.StyleController = this.layoutControl4;
            this.sluOkfs.TabIndex = 67;
            this.sluOkfs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // OkfsPopupContainer
            // 
            this.OkfsPopupContainer.Controls.Add(this.OkfsGrid);
            this.OkfsPopupContainer.Location = new System.Drawing.Point(24, 326);
            this.OkfsPopupContainer.Name = "OkfsPopupContainer";
            this.OkfsPopupContainer.Size = new System.Drawing.Size(409, 276);
            this.OkfsPopupContainer.TabIndex = 68;
            // 
            // OkfsGrid
            // 
            this.OkfsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OkfsGrid.Location = new System.Drawing.Point(0, 0);
            this.OkfsGrid.MainView = this.OkfsGridView;
            this.OkfsGrid.Name = "OkfsGrid";
            this.OkfsGrid.Size = new System.Drawing.Size(409, 276);
            this.OkfsGrid.TabIndex = 1;
            this.OkfsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.OkfsGridView});
            // 
            // OkfsGridView
            // 
            this.OkfsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn28,
            this.gridColumn29,
            this.gridColumn30});
            this.OkfsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.OkfsGridView.GridControl = this.OkfsGrid;
            this.OkfsGridView.Name = "OkfsGridView";
            this.OkfsGridView.OptionsBehavior.Editable = false;
            this.OkfsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.OkfsGridView.OptionsCustomization.AllowFilter = false;
            this.OkfsGridView.OptionsCustomization.AllowGroup = false;
            this.OkfsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.OkfsGridView.OptionsCustomization.AllowSort = false;
            this.OkfsGridView.OptionsFind.AlwaysVisible = true;
            this.OkfsGridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.OkfsGridView.OptionsFind.ShowClearButton = false;
            this.OkfsGridView.OptionsFind.ShowCloseButton = false;
            this.OkfsGridView.OptionsMenu.EnableColumnMenu = false;
            this.OkfsGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.OkfsGridView.OptionsView.ShowGroupPanel = false;
            this.OkfsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.OkfsGridView.OptionsView.ShowIndicator = false;
            this.OkfsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.OkfsGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OkfsGridView_KeyDown);
            this.OkfsGridView.Click += new System.EventHandler(this.OkfsGridView_Click);
            // 
            // gridColumn28
            // 
            this.gridColumn28.Caption = "Id";
            this.gridColumn28.FieldName = "Id";
            this.gridColumn28.Name = "gridColumn28";
            this.gridColumn28.OptionsColumn.AllowFocus = false;
            // 
            // gridColumn29
            // 
            this.gridColumn29.Caption = "Код";
            this.gridColumn29.FieldName = "Code";
            this.gridColumn29.MinWidth = 10;
            this.gridColumn29.Name = "gridColumn29";
            this.gridColumn29.OptionsColumn.AllowFocus = false;
            this.gridColumn29.Visible = true;
            this.gridColumn29.VisibleIndex = 0;
            this.gridColumn29.Width = 60;
            // 
            // gridColumn30
            // 
            this.gridColumn30.Caption = "Наименование";
            this.gridColumn30.FieldName = "Name";
            this.gridColumn30.Name = "gridColumn30";
            this.gridColumn30.OptionsColumn.AllowFocus = false;
            this.gridColumn30.Visible = true;
            this.gridColumn30.VisibleIndex = 1;
            this.gridColumn30.Width = 331;
            // 
            // ActivityNameEdit
            // 
            this.ActivityNameEdit.Location = new System.Drawing.Point(239, 216);
            this.ActivityNameEdit.Name = "ActivityNameEdit";
            this.ActivityNameEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ActivityNameEdit.Properties.MaxLength = 255;
            this.ActivityNameEdit.Properties.PopupControl = this.ActivityPopupContainer;
            this.ActivityNameEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.ActivityNameEdit.Size = new System.Drawing.Size(369, 20);
            this.ActivityNameEdit.StyleController = this.layoutControl4;
            this.ActivityNameEdit.TabIndex = 51;
            this.ActivityNameEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // tedOkopf
            // 
            this.tedOkopf.Location = new System.Drawing.Point(239, 336);
            this.tedOkopf.Name = "tedOkopf";
            this.tedOkopf.Properties.Mask.EditMask = "\\d{5}";
            this.tedOkopf.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedOkopf.Properties.Mask.ShowPlaceHolders = false;
            this.tedOkopf.Properties.MaxLength = 10;
            this.tedOkopf.Size = new System.Drawing.Size(369, 20);
            this.tedOkopf.StyleController = this.layoutControl4;
            this.tedOkopf.TabIndex = 14;
            this.tedOkopf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tedOkopf_KeyDown);
            // 
            // tedOkfs
            // 
            this.tedOkfs.Location = new System.Drawing.Point(239, 288);
            this.tedOkfs.Name = "tedOkfs";
            this.tedOkfs.Properties.Mask.EditMask = "\\d{2}";
            this.tedOkfs.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedOkfs.Properties.Mask.ShowPlaceHolders = false;
            this.tedOkfs.Properties.MaxLength = 10;
            this.tedOkfs.Size = new System.Drawing.Size(369, 20);
            this.tedOkfs.StyleController = this.layoutControl4;
            this.tedOkfs.TabIndex = 12;
            this.tedOkfs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // ActivityCodeEdit
            // 
            this.ActivityCodeEdit.Location = new System.Drawing.Point(239, 240);
            this.ActivityCodeEdit.Name = "ActivityCodeEdit";
            this.ActivityCodeEdit.Properties.MaxLength = 10;
            this.ActivityCodeEdit.Size = new System.Drawing.Size(369, 20);
            this.ActivityCodeEdit.StyleController = this.layoutControl4;
            this.ActivityCodeEdit.TabIndex = 10;
            this.ActivityCodeEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // tedOktmo
            // 
            this.tedOktmo.Location = new System.Drawing.Point(239, 192);
            this.tedOktmo.Name = "tedOktmo";
            this.tedOktmo.Properties.Mask.EditMask = @"\d{8,11}";
            this.tedOktmo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedOktmo.Properties.Mask.ShowPlaceHolders = false;
            this.tedOktmo.Properties.MaxLength = 11;
            this.tedOktmo.Size = new System.Drawing.Size(369, 20);
            this.tedOktmo.StyleController = this.layoutControl4;
            this.tedOktmo.TabIndex = 8;
            this.tedOktmo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // tedOkogu
            // 
            this.tedOkogu.Location = new System.Drawing.Point(239, 144);
            this.tedOkogu.Name = "tedOkogu";
            this.tedOkogu.Properties.Mask.EditMask = @"\d{7}";
            this.tedOkogu.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedOkogu.Properties.Mask.ShowPlaceHolders = false;
            this.tedOkogu.Properties.MaxLength = 10;
            this.tedOkogu.Size = new System.Drawing.Size(369, 20);
            this.tedOkogu.StyleController = this.layoutControl4;
            this.tedOkogu.TabIndex = 7;
            this.tedOkogu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // tedOkato
            // 
            this.tedOkato.Location = new System.Drawing.Point(239, 168);
            this.tedOkato.Name = "tedOkato";
            this.tedOkato.Properties.Mask.EditMask = @"\d{2,11}";
            this.tedOkato.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedOkato.Properties.Mask.ShowPlaceHolders = false;
            this.tedOkato.Properties.MaxLength = 11;
            this.tedOkato.Size = new System.Drawing.Size(369, 20);
            this.tedOkato.StyleController = this.layoutControl4;
            this.tedOkato.TabIndex = 6;
            this.tedOkato.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // tedIndustry
            // 
            this.tedIndustry.Location = new System.Drawing.Point(239, 120);
            this.tedIndustry.Name = "tedIndustry";
            this.tedIndustry.Properties.MaxLength = 255;
            this.tedIndustry.Size = new System.Drawing.Size(369, 20);
            this.tedIndustry.StyleController = this.layoutControl4;
            this.tedIndustry.TabIndex = 5;
            this.tedIndustry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // tedOkpo
            // 
            this.tedOkpo.Location = new System.Drawing.Point(239, 96);
            this.tedOkpo.Name = "tedOkpo";
            this.tedOkpo.Properties.Mask.EditMask = @"\d{8,10}";
            this.tedOkpo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedOkpo.Properties.Mask.ShowPlaceHolders = false;
            this.tedOkpo.Properties.MaxLength = 10;
            this.tedOkpo.Size = new System.Drawing.Size(369, 20);
            this.tedOkpo.StyleController = this.layoutControl4;
            this.tedOkpo.TabIndex = 4;
            this.tedOkpo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tedOkpo_KeyDown);
            // 
            // layoutControlGroup12
            // 
            this.layoutControlGroup12.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup12.GroupBordersVisible = false;
            this.layoutControlGroup12.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.simpleLabelItem4,
            this.layoutControlItem33,
            this.layoutControlItem34,
            this.layoutControlItem35,
            this.layoutControlItem36,
            this.layoutControlItem37,
            this.layoutControlItem39,
            this.layoutControlItem43,
            this.layoutControlItem52,
            this.emptySpaceItem3,
            this.emptySpaceItem13,
            this.emptySpaceItem31,
            this.simpleLabelItem15,
            this.emptySpaceItem14,
            this.emptySpaceItem27,
            this.layoutControlItem22,
            this.layoutControlItem18,
            this.layoutControlItem20});
            this.layoutControlGroup12.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup12.Name = "Root";
            this.layoutControlGroup12.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup12.Size = new System.Drawing.Size(680, 396);
            this.layoutControlGroup12.TextVisible = false;
            // 
            // simpleLabelItem4
            // 
            this.simpleLabelItem4.AllowHotTrack = false;
            this.simpleLabelItem4.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem4.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem4.AppearanceItemCaption.Options.UseTextOptions = true;
            this.simpleLabelItem4.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.simpleLabelItem4.Location = new System.Drawing.Point(63, 67);
            this.simpleLabelItem4.Name = "simpleLabelItem4";
            this.simpleLabelItem4.Size = new System.Drawing.Size(547, 27);
            this.simpleLabelItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.simpleLabelItem4.Text = "Идентификационные коды по общероссийским классификаторам";
            this.simpleLabelItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.simpleLabelItem4.TextSize = new System.Drawing.Size(384, 13);
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem33.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem33.Control = this.tedOkpo;
            this.layoutControlItem33.Location = new System.Drawing.Point(63, 94);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem33.Text = "ОКПО";
            this.layoutControlItem33.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem34
            // 
            this.layoutControlItem34.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem34.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem34.Control = this.tedIndustry;
            this.layoutControlItem34.Location = new System.Drawing.Point(63, 118);
            this.layoutControlItem34.Name = "layoutControlItem34";
            this.layoutControlItem34.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem34.Text = "Отрасль";
            this.layoutControlItem34.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem35
            // 
            this.layoutControlItem35.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem35.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem35.Control = this.tedOkato;
            this.layoutControlItem35.Location = new System.Drawing.Point(63, 166);
            this.layoutControlItem35.Name = "layoutControlItem35";
            this.layoutControlItem35.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem35.Text = "ОКАТО";
            this.layoutControlItem35.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem36
            // 
            this.layoutControlItem36.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem36.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem36.Control = this.tedOkogu;
            this.layoutControlItem36.Location = new System.Drawing.Point(63, 142);
            this.layoutControlItem36.Name = "layoutControlItem36";
            this.layoutControlItem36.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem36.Text = "ОКОГУ";
            this.layoutControlItem36.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem37
            // 
            this.layoutControlItem37.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem37.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem37.Control = this.tedOktmo;
            this.layoutControlItem37.Location = new System.Drawing.Point(63, 190);
            this.layoutControlItem37.Name = "layoutControlItem37";
            this.layoutControlItem37.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem37.Text = "ОКТМО";
            this.layoutControlItem37.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem39
            // 
            this.layoutControlItem39.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem39.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem39.Control = this.ActivityCodeEdit;
            this.layoutControlItem39.Location = new System.Drawing.Point(63, 238);
            this.layoutControlItem39.Name = "layoutControlItem39";
            this.layoutControlItem39.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem39.Text = "ОКВЭД";
            this.layoutControlItem39.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem43
            // 
            this.layoutControlItem43.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem43.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem43.Control = this.tedOkfs;
            this.layoutControlItem43.Location = new System.Drawing.Point(63, 286);
            this.layoutControlItem43.Name = "layoutControlItem43";
            this.layoutControlItem43.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem43.Text = "ОКФС";
            this.layoutControlItem43.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem52
            // 
            this.layoutControlItem52.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem52.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem52.Control = this.tedOkopf;
            this.layoutControlItem52.Location = new System.Drawing.Point(63, 334);
            this.layoutControlItem52.Name = "layoutControlItem52";
            this.layoutControlItem52.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem52.Text = "ОКОПФ";
            this.layoutControlItem52.TextSize = new System.Drawing.Size(171, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(63, 358);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(547, 38);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem13
            // 
            this.emptySpaceItem13.AllowHotTrack = false;
            this.emptySpaceItem13.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(63, 396);
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem31
            // 
            this.emptySpaceItem31.AllowHotTrack = false;
            this.emptySpaceItem31.Location = new System.Drawing.Point(63, 0);
            this.emptySpaceItem31.Name = "emptySpaceItem31";
            this.emptySpaceItem31.Size = new System.Drawing.Size(547, 32);
            this.emptySpaceItem31.TextSize = new System.Drawing.Size(0, 0);
            // 
            // simpleLabelItem15
            // 
            this.simpleLabelItem15.AllowHotTrack = false;
            this.simpleLabelItem15.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem15.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem15.AppearanceItemCaption.Options.UseTextOptions = true;
            this.simpleLabelItem15.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.simpleLabelItem15.Location = new System.Drawing.Point(63, 32);
            this.simpleLabelItem15.Name = "simpleLabelItem15";
            this.simpleLabelItem15.Size = new System.Drawing.Size(547, 17);
            this.simpleLabelItem15.Text = "Единый государственный регистр предприятий и организаций";
            this.simpleLabelItem15.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.simpleLabelItem15.TextSize = new System.Drawing.Size(366, 13);
            // 
            // emptySpaceItem14
            // 
            this.emptySpaceItem14.AllowHotTrack = false;
            this.emptySpaceItem14.Location = new System.Drawing.Point(610, 0);
            this.emptySpaceItem14.Name = "emptySpaceItem14";
            this.emptySpaceItem14.Size = new System.Drawing.Size(70, 396);
            this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem27
            // 
            this.emptySpaceItem27.AllowHotTrack = false;
            this.emptySpaceItem27.Location = new System.Drawing.Point(63, 49);
            this.emptySpaceItem27.Name = "emptySpaceItem27";
            this.emptySpaceItem27.Size = new System.Drawing.Size(547, 18);
            this.emptySpaceItem27.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem22.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem22.Control = this.ActivityNameEdit;
            this.layoutControlItem22.Location = new System.Drawing.Point(63, 214);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem22.Text = "Вид деятельности";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem18.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem18.Control = this.sluOkfs;
            this.layoutControlItem18.Location = new System.Drawing.Point(63, 262);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem18.Text = "Форма собственности";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.sluOkopf;
            this.layoutControlItem20.Location = new System.Drawing.Point(63, 310);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem20.Text = "Организационно-правовая форма";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(171, 13);
            // 
            // BankPropertiesPage
            // 
            this.BankPropertiesPage.Caption = "Банковские реквизиты";
            this.BankPropertiesPage.Controls.Add(this.layoutControl6);
            this.BankPropertiesPage.Name = "BankPropertiesPage";
            this.BankPropertiesPage.Size = new System.Drawing.Size(679, 392);
            // 
            // layoutControl6
            // 
            this.layoutControl6.Controls.Add(this.tedBankRegNumber);
            this.layoutControl6.Controls.Add(this.tedBik);
            this.layoutControl6.Controls.Add(this.tedMfo);
            this.layoutControl6.Controls.Add(this.tedReportReceiver);
            this.layoutControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl6.Location = new System.Drawing.Point(0, 0);
            this.layoutControl6.Name = "layoutControl6";
            this.layoutControl6.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1071, 276, 450, 400);
            this.layoutControl6.Root = this.layoutControlGroup1;
            this.layoutControl6.Size = new System.Drawing.Size(679, 392);
            this.layoutControl6.TabIndex = 0;
            this.layoutControl6.Text = "layoutControl6";
            // 
            // tedBankRegNumber
            // 
            this.tedBankRegNumber.Location = new System.Drawing.Point(278, 12);
            this.tedBankRegNumber.Name = "tedBankRegNumber";
            this.tedBankRegNumber.Properties.MaxLength = 10;
            this.tedBankRegNumber.Size = new System.Drawing.Size(281, 20);
            this.tedBankRegNumber.StyleController = this.layoutControl6;
            this.tedBankRegNumber.TabIndex = 4;
            // 
            // tedBik
            // 
            this.tedBik.Location = new System.Drawing.Point(278, 36);
            this.tedBik.Name = "tedBik";
            this.tedBik.Properties.MaxLength = 9;
            this.tedBik.Size = new System.Drawing.Size(281, 20);
            this.tedBik.StyleController = this.layoutControl6;
            this.tedBik.TabIndex = 5;
            // 
            // tedMfo
            // 
            this.tedMfo.Location = new System.Drawing.Point(278, 60);
            this.tedMfo.Name = "tedMfo";
            this.tedMfo.Properties.MaxLength = 10;
            this.tedMfo.Size = new System.Drawing.Size(281, 20);
            this.tedMfo.StyleController = this.layoutControl6;
            this.tedMfo.TabIndex = 6;
            // 
            // tedReportReceiver
            // 
            this.tedReportReceiver.Location = new System.Drawing.Point(278, 84);
            this.tedReportReceiver.Name = "tedReportReceiver";
            this.tedReportReceiver.Properties.MaxLength = 500;
            this.tedReportReceiver.Size = new System.Drawing.Size(281, 20);
            this.tedReportReceiver.StyleController = this.layoutControl6;
            this.tedReportReceiver.TabIndex = 7;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem19,
            this.layoutControlItem21,
            this.layoutControlItem23,
            this.layoutControlItem24,
            this.emptySpaceItem22,
            this.emptySpaceItem33,
            this.emptySpaceItem32});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(679, 392);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem19.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem19.Control = this.tedBankRegNumber;
            this.layoutControlItem19.Location = new System.Drawing.Point(81, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(470, 24);
            this.layoutControlItem19.Text = "Регистрационный номер банка";
            this.layoutControlItem19.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem19.TextSize = new System.Drawing.Size(180, 13);
            this.layoutControlItem19.TextToControlDistance = 5;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem21.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem21.Control = this.tedBik;
            this.layoutControlItem21.Location = new System.Drawing.Point(81, 24);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(470, 24);
            this.layoutControlItem21.Text = "БИК";
            this.layoutControlItem21.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem21.TextSize = new System.Drawing.Size(180, 13);
            this.layoutControlItem21.TextToControlDistance = 5;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem23.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem23.Control = this.tedMfo;
            this.layoutControlItem23.Location = new System.Drawing.Point(81, 48);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(470, 24);
            this.layoutControlItem23.Text = "МФО";
            this.layoutControlItem23.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(180, 13);
            this.layoutControlItem23.TextToControlDistance = 5;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem24.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem24.Control = this.tedReportReceiver;
            this.layoutControlItem24.Location = new System.Drawing.Point(81, 72);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(470, 24);
            this.layoutControlItem24.Text = "Кому направляется отчет";
            this.layoutControlItem24.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem24.TextSize = new System.Drawing.Size(180, 13);
            this.layoutControlItem24.TextToControlDistance = 5;
            // 
            // emptySpaceItem22
            // 
            this.emptySpaceItem22.AllowHotTrack = false;
            this.emptySpaceItem22.Location = new System.Drawing.Point(81, 96);
            this.emptySpaceItem22.Name = "emptySpaceItem22";
            this.emptySpaceItem22.Size = new System.Drawing.Size(470, 276);
            this.emptySpaceItem22.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem33
            // 
            this.emptySpaceItem33.AllowHotTrack = false;
            this.emptySpaceItem33.Location = new System.Drawing.Point(551, 0);
            this.emptySpaceItem33.Name = "emptySpaceItem33";
            this.emptySpaceItem33.Size = new System.Drawing.Size(108, 372);
            this.emptySpaceItem33.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem32
            // 
            this.emptySpaceItem32.AllowHotTrack = false;
            this.emptySpaceItem32.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem32.Name = "emptySpaceItem32";
            this.emptySpaceItem32.Size = new System.Drawing.Size(81, 372);
            this.emptySpaceItem32.TextSize = new System.Drawing.Size(0, 0);
            // 
            // InsurancePropertiesPage
            // 
            this.InsurancePropertiesPage.Caption = "Страховая организация";
            this.InsurancePropertiesPage.Controls.Add(this.InsuranceRegNumberEdit);
            this.InsurancePropertiesPage.Controls.Add(this.labelControl1);
            this.InsurancePropertiesPage.Name = "InsurancePropertiesPage";
            this.InsurancePropertiesPage.Size = new System.Drawing.Size(679, 392);
            // 
            // InsuranceRegNumberEdit
            // 
            this.InsuranceRegNumberEdit.Location = new System.Drawing.Point(275, 10);
            this.InsuranceRegNumberEdit.Name = "InsuranceRegNumberEdit";
            this.InsuranceRegNumberEdit.Properties.MaxLength = 50;
            this.InsuranceRegNumberEdit.Size = new System.Drawing.Size(114, 20);
            this.InsuranceRegNumberEdit.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(255, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Регистрационный номер страховщика по  ЕГРССД";
            // 
            // BudgetOrgPage
            // 
            this.BudgetOrgPage.Caption = "Бюджетная организация";
            this.BudgetOrgPage.Controls.Add(this.labelControl3);
            this.BudgetOrgPage.Controls.Add(this.RbsCodeEdit);
            this.BudgetOrgPage.Controls.Add(this.RbsNameEdit);
            this.BudgetOrgPage.Controls.Add(this.labelControl2);
            this.BudgetOrgPage.Name = "BudgetOrgPage";
            this.BudgetOrgPage.Size = new System.Drawing.Size(679, 392);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 40);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(140, 13);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Код распорядителя по ППП";
            // 
            // RbsCodeEdit
            // 
            this.RbsCodeEdit.Location = new System.Drawing.Point(174, 37);
            this.RbsCodeEdit.Name = "RbsCodeEdit";
            this.RbsCodeEdit.Properties.MaxLength = 32;
            this.RbsCodeEdit.Size = new System.Drawing.Size(182, 20);
            this.RbsCodeEdit.TabIndex = 2;
            // 
            // RbsNameEdit
            // 
            this.RbsNameEdit.Location = new System.Drawing.Point(174, 10);
            this.RbsNameEdit.Name = "RbsNameEdit";
            this.RbsNameEdit.Properties.MaxLength = 500;
            this.RbsNameEdit.Size = new System.Drawing.Size(423, 20);
            this.RbsNameEdit.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 13);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(154, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Наименование распорядителя";
            // 
            // ForeignOrgRepPage
            // 
            this.ForeignOrgRepPage.Caption = "Иностранная организация";
            this.ForeignOrgRepPage.Controls.Add(this.RegCountryAddress);
            this.ForeignOrgRepPage.Controls.Add(this.LocCountryLookup);
            this.ForeignOrgRepPage.Controls.Add(this.RegCountryLookup);
            this.ForeignOrgRepPage.Controls.Add(this.ForeignTpCodeEdit);
            this.ForeignOrgRepPage.Controls.Add(this.ForeignOrgNameEdit);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl8);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl7);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl6);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl5);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl4);
            this.ForeignOrgRepPage.Name = "ForeignOrgRepPage";
            this.ForeignOrgRepPage.Size = new System.Drawing.Size(679, 392);
            this.ForeignOrgRepPage.Paint += new System.Windows.Forms.PaintEventHandler(this.ForeignOrgRepTaxPayerPage_Paint);
            // 
            // RegCountryAddress
            // 
            this.RegCountryAddress.Location = new System.Drawing.Point(227, 122);
            this.RegCountryAddress.Name = "RegCountryAddress";
            this.RegCountryAddress.Properties.MaxLength = 500;
            this.RegCountryAddress.Size = new System.Drawing.Size(441, 51);
            this.RegCountryAddress.TabIndex = 53;
            // 
            // LocCountryLookup
            // 
            this.LocCountryLookup.Location = new System.Drawing.Point(227, 181);
            this.LocCountryLookup.Name = "LocCountryLookup";
            this.LocCountryLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LocCountryLookup.Properties.DisplayMember = "ShortName";
            this.LocCountryLookup.Properties.NullText = "";
            this.LocCountryLookup.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.LocCountryLookup.Properties.ShowClearButton = false;
            this.LocCountryLookup.Properties.ShowFooter = false;
            this.LocCountryLookup.Properties.ValueMember = "Id";
            this.LocCountryLookup.Properties.View = this.gridView7;
            this.LocCountryLookup.Size = new System.Drawing.Size(262, 20);
            this.LocCountryLookup.StyleController = this.layoutControl3;
            this.LocCountryLookup.TabIndex = 52;
            this.LocCountryLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchLookupDeleteKeyDownHandler);
            // 
            // gridView7
            // 
            this.gridView7.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn19});
            this.gridView7.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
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
            this.RegCountryLookup.Location = new System.Drawing.Point(227, 88);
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
            this.RegCountryLookup.TabIndex = 50;
            this.RegCountryLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchLookupDeleteKeyDownHandler);
            // 
            // gridView5
            // 
            this.gridView5.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7,
            this.gridColumn8});
            this.gridView5.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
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
            // 
            // ForeignTpCodeEdit
            // 
            this.ForeignTpCodeEdit.Location = new System.Drawing.Point(227, 47);
            this.ForeignTpCodeEdit.Name = "ForeignTpCodeEdit";
            this.ForeignTpCodeEdit.Properties.MaxLength = 100;
            this.ForeignTpCodeEdit.Size = new System.Drawing.Size(262, 20);
            this.ForeignTpCodeEdit.TabIndex = 6;
            // 
            // ForeignOrgNameEdit
            // 
            this.ForeignOrgNameEdit.Location = new System.Drawing.Point(227, 13);
            this.ForeignOrgNameEdit.Name = "ForeignOrgNameEdit";
            this.ForeignOrgNameEdit.Properties.MaxLength = 500;
            this.ForeignOrgNameEdit.Size = new System.Drawing.Size(441, 20);
            this.ForeignOrgNameEdit.TabIndex = 5;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(22, 184);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(199, 13);
            this.labelControl8.TabIndex = 4;
            this.labelControl8.Text = "Страна постоянного местонахождения";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(76, 122);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(145, 13);
            this.labelControl7.TabIndex = 3;
            this.labelControl7.Text = "Адрес в стране регистрации";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(117, 88);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(104, 13);
            this.labelControl6.TabIndex = 2;
            this.labelControl6.Text = "Страна регистрации";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(13, 48);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(208, 30);
            this.labelControl5.TabIndex = 1;
            this.labelControl5.Text = "Код налогоплательщика в стране регистрации";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl4.Location = new System.Drawing.Point(41, 16);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(180, 26);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Полное наименование иностранной\r\nорганизации";
            // 
            // wzpLastChance
            // 
            this.wzpLastChance.Controls.Add(this.layoutControl5);
            this.wzpLastChance.DescriptionText = "";
            this.wzpLastChance.Name = "wzpLastChance";
            this.wzpLastChance.Size = new System.Drawing.Size(693, 434);
            this.wzpLastChance.Text = "Последняя проверка";
            // 
            // layoutControl5
            // 
            this.layoutControl5.AllowCustomization = false;
            this.layoutControl5.Controls.Add(this.tedLastChanceInn);
            this.layoutControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl5.Location = new System.Drawing.Point(0, 0);
            this.layoutControl5.Name = "layoutControl5";
            this.layoutControl5.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1079, 324, 250, 350);
            this.layoutControl5.Root = this.layoutControlGroup5;
            this.layoutControl5.Size = new System.Drawing.Size(693, 434);
            this.layoutControl5.TabIndex = 0;
            this.layoutControl5.Text = "layoutControl5";
            // 
            // tedLastChanceInn
            // 
            this.tedLastChanceInn.EditValue = "123456789000";
            this.tedLastChanceInn.Location = new System.Drawing.Point(306, 165);
            this.tedLastChanceInn.Name = "tedLastChanceInn";
            this.tedLastChanceInn.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tedLastChanceInn.Properties.Appearance.Options.UseFont = true;
            this.tedLastChanceInn.Properties.ReadOnly = true;
            this.tedLastChanceInn.Size = new System.Drawing.Size(162, 26);
        }

        #endregion
    }
}
