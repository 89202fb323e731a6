namespace DrasaVex.Client.Desktop.TaxPayer
{
    using DevExpress.XtraGrid.Columns;

    public partial class TaxPayerEditForm : DevExpress.XtraEditors.XtraForm
    {
        void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaxPayerEditForm));

            this.RegionLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "RegionId", true));
            this.RegionLookUp.Location = new System.Drawing.Point(467, 23);
            this.RegionLookUp.Name = "RegionLookUp";
            this.RegionLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RegionLookUp.Properties.NullText = "";
            this.RegionLookUp.Properties.ShowClearButton = false;
            this.RegionLookUp.Properties.ShowFooter = false;
            this.RegionLookUp.Properties.View = this.gridView12;
            this.RegionLookUp.Size = new System.Drawing.Size(141, 20);
            this.RegionLookUp.TabIndex = 2;
            this.RegionLookUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegionLookUp_KeyDown);
            // 
            // gridView12
            // 
            this.gridView12.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn24,
            this.gridColumn25});
            this.gridView12.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView12.Name = "gridView12";
            this.gridView12.OptionsCustomization.AllowColumnMoving = false;
            this.gridView12.OptionsCustomization.AllowFilter = false;
            this.gridView12.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView12.OptionsMenu.EnableColumnMenu = false;
            this.gridView12.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView12.OptionsView.ShowColumnHeaders = false;
            this.gridView12.OptionsView.ShowGroupPanel = false;
            this.gridView12.OptionsView.ShowIndicator = false;
            // 
            // gridColumn24
            // 
            this.gridColumn24.Caption = "gridColumn5";
            this.gridColumn24.FieldName = "Id";
            this.gridColumn24.Name = "gridColumn24";
            // 
            // gridColumn25
            // 
            this.gridColumn25.Caption = "gridColumn6";
            this.gridColumn25.FieldName = "FullName";
            this.gridColumn25.Name = "gridColumn25";
            this.gridColumn25.Visible = true;
            this.gridColumn25.VisibleIndex = 0;
            // 
            // labelControl42
            // 
            this.labelControl42.Location = new System.Drawing.Point(425, 27);
            this.labelControl42.Name = "labelControl42";
            this.labelControl42.Size = new System.Drawing.Size(35, 13);
            this.labelControl42.TabIndex = 4;
            this.labelControl42.Text = "Регион";
            // 
            // labelControl43
            // 
            this.labelControl43.Location = new System.Drawing.Point(224, 27);
            this.labelControl43.Name = "labelControl43";
            this.labelControl43.Size = new System.Drawing.Size(37, 13);
            this.labelControl43.TabIndex = 2;
            this.labelControl43.Text = "Индекс";
            // 
            // CountryLookUp
            // 
            this.CountryLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.addressEditBindingSource, "CountryId", true));
            this.CountryLookUp.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.CountryLookUp.Location = new System.Drawing.Point(49, 24);
            this.CountryLookUp.Name = "CountryLookUp";
            this.CountryLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CountryLookUp.Properties.NullText = "";
            this.CountryLookUp.Properties.ShowClearButton = false;
            this.CountryLookUp.Properties.ShowFooter = false;
            this.CountryLookUp.Properties.View = this.searchLookUpEdit2View;
            this.CountryLookUp.Size = new System.Drawing.Size(159, 20);
            this.CountryLookUp.TabIndex = 0;
            this.CountryLookUp.EditValueChanged += new System.EventHandler(this.lueCountry_EditValueChanged);
            this.CountryLookUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CountryLookUp_KeyDown);
            // 
            // searchLookUpEdit2View
            // 
            this.searchLookUpEdit2View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn26,
            this.gridColumn27});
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
            // gridColumn26
            // 
            this.gridColumn26.Caption = "gridColumn3";
            this.gridColumn26.FieldName = "Id";
            this.gridColumn26.Name = "gridColumn26";
            // 
            // gridColumn27
            // 
            this.gridColumn27.Caption = "gridColumn4";
            this.gridColumn27.FieldName = "ShortName";
            this.gridColumn27.Name = "gridColumn27";
            this.gridColumn27.Visible = true;
            this.gridColumn27.VisibleIndex = 0;
            // 
            // labelControl44
            // 
            this.labelControl44.Location = new System.Drawing.Point(6, 27);
            this.labelControl44.Name = "labelControl44";
            this.labelControl44.Size = new System.Drawing.Size(37, 13);
            this.labelControl44.TabIndex = 0;
            this.labelControl44.Text = "Страна";
            // 
            // SelfEmployedPage
            // 
            this.SelfEmployedPage.Caption = "Для предпринимателей";
            this.SelfEmployedPage.Controls.Add(this.textEdit2);
            this.SelfEmployedPage.Controls.Add(this.labelControl32);
            this.SelfEmployedPage.Controls.Add(this.tedSeBookOrderNumber);
            this.SelfEmployedPage.Controls.Add(this.labelControl68);
            this.SelfEmployedPage.Controls.Add(this.tedSeBookRegNumber);
            this.SelfEmployedPage.Controls.Add(this.labelControl69);
            this.SelfEmployedPage.Controls.Add(this.OkopfPopupContainer);
            this.SelfEmployedPage.Controls.Add(this.OkfsPopupContainer);
            this.SelfEmployedPage.Controls.Add(this.SEOkopfNamePopup);
            this.SelfEmployedPage.Controls.Add(this.SEOkfsNamePopup);
            this.SelfEmployedPage.Controls.Add(this.labelControl57);
            this.SelfEmployedPage.Controls.Add(this.labelControl56);
            this.SelfEmployedPage.Controls.Add(this.SEOkopfTextEdit);
            this.SelfEmployedPage.Controls.Add(this.labelControl55);
            this.SelfEmployedPage.Controls.Add(this.labelControl54);
            this.SelfEmployedPage.Controls.Add(this.SEOkfsCodeTextEdit);
            this.SelfEmployedPage.Controls.Add(this.labelControl53);
            this.SelfEmployedPage.Controls.Add(this.OkpoTextEdit);
            this.SelfEmployedPage.Controls.Add(this.labelControl52);
            this.SelfEmployedPage.Controls.Add(this.SEActivityCodeTextEdit);
            this.SelfEmployedPage.Controls.Add(this.labelControl51);
            this.SelfEmployedPage.Controls.Add(this.SEActivityNamePopup);
            this.SelfEmployedPage.Controls.Add(this.FssRegnumSelfTextEdit);
            this.SelfEmployedPage.Controls.Add(this.labelControl50);
            this.SelfEmployedPage.Controls.Add(this.FssRegnumTextEdit);
            this.SelfEmployedPage.Controls.Add(this.labelControl49);
            this.SelfEmployedPage.Controls.Add(this.SnilsTextEditold);
            this.SelfEmployedPage.Controls.Add(this.labelControl48);
            this.SelfEmployedPage.Controls.Add(this.labelControl47);
            this.SelfEmployedPage.Controls.Add(this.PfrRegnumSelfTextEdit);
            this.SelfEmployedPage.Controls.Add(this.PfrRegnumTextEdit);
            this.SelfEmployedPage.Controls.Add(this.labelControl46);
            this.SelfEmployedPage.Controls.Add(this.OgrnipTextEdit);
            this.SelfEmployedPage.Controls.Add(this.labelControl45);
            this.SelfEmployedPage.Name = "SelfEmployedPage";
            this.SelfEmployedPage.Size = new System.Drawing.Size(698, 415);
            // 
            // textEdit2
            // 
            this.textEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "Oktmo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdit2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.textEdit2.Location = new System.Drawing.Point(186, 114);
            this.textEdit2.Name = "textEdit2";
            this.textEdit2.Properties.MaxLength = 11;
            this.textEdit2.Size = new System.Drawing.Size(182, 20);
            this.textEdit2.StyleController = this.layoutControl4;
            this.textEdit2.TabIndex = 102;
            // 
            // selfEmployedTaxPayerEditBindingSource
            // 
            this.selfEmployedTaxPayerEditBindingSource.DataSource = typeof(DrasaVex.Domain.SelfEmployedTaxPayer.Edit.SelfEmployedTaxPayerEdit);
            // 
            // labelControl32
            // 
            this.labelControl32.Location = new System.Drawing.Point(142, 117);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(37, 13);
            this.labelControl32.TabIndex = 101;
            this.labelControl32.Text = "ОКТМО";
            // 
            // tedSeBookOrderNumber
            // 
            this.tedSeBookOrderNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "BookOrderNumber", true));
            this.tedSeBookOrderNumber.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedSeBookOrderNumber.Location = new System.Drawing.Point(394, 324);
            this.tedSeBookOrderNumber.Name = "tedSeBookOrderNumber";
            this.tedSeBookOrderNumber.Properties.MaxLength = 32;
            this.tedSeBookOrderNumber.Size = new System.Drawing.Size(179, 20);
            this.tedSeBookOrderNumber.TabIndex = 99;
            // 
            // labelControl68
            // 
            this.labelControl68.Location = new System.Drawing.Point(377, 327);
            this.labelControl68.Name = "labelControl68";
            this.labelControl68.Size = new System.Drawing.Size(4, 13);
            this.labelControl68.TabIndex = 100;
            this.labelControl68.Text = "/";
            // 
            // tedSeBookRegNumber
            // 
            this.tedSeBookRegNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "BookRegNumber", true));
            this.tedSeBookRegNumber.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedSeBookRegNumber.Location = new System.Drawing.Point(186, 324);
            this.tedSeBookRegNumber.Name = "tedSeBookRegNumber";
            this.tedSeBookRegNumber.Properties.MaxLength = 32;
            this.tedSeBookRegNumber.Size = new System.Drawing.Size(179, 20);
            this.tedSeBookRegNumber.TabIndex = 98;
            // 
            // labelControl69
            // 
            this.labelControl69.Appearance.Options.UseTextOptions = true;
            this.labelControl69.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl69.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl69.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl69.Location = new System.Drawing.Point(10, 323);
            this.labelControl69.Name = "labelControl69";
            this.labelControl69.Size = new System.Drawing.Size(170, 46);
            this.labelControl69.TabIndex = 98;
            this.labelControl69.Text = "Регистрационный / порядковые номера в Книге государственной регистрации";
            // 
            // OkopfPopupContainer
            // 
            this.OkopfPopupContainer.Controls.Add(this.OkopfGrid);
            this.OkopfPopupContainer.Location = new System.Drawing.Point(470, 138);
            this.OkopfPopupContainer.Name = "OkopfPopupContainer";
            this.OkopfPopupContainer.Size = new System.Drawing.Size(409, 276);
            this.OkopfPopupContainer.TabIndex = 97;
            // 
            // OkopfGrid
            // 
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
            // OkfsPopupContainer
            // 
            this.OkfsPopupContainer.Controls.Add(this.OkfsGrid);
            this.OkfsPopupContainer.Location = new System.Drawing.Point(25, 344);
            this.OkfsPopupContainer.Name = "OkfsPopupContainer";
            this.OkfsPopupContainer.Size = new System.Drawing.Size(409, 276);
            this.OkfsPopupContainer.TabIndex = 96;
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
            this.OkfsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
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
            // SEOkopfNamePopup
            // 
            this.SEOkopfNamePopup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "OkopfName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.SEOkopfNamePopup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SEOkopfNamePopup.Location = new System.Drawing.Point(186, 273);
            this.SEOkopfNamePopup.Name = "SEOkopfNamePopup";
            this.SEOkopfNamePopup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SEOkopfNamePopup.Properties.MaxLength = 255;
            this.SEOkopfNamePopup.Properties.PopupControl = this.OkopfPopupContainer;
            this.SEOkopfNamePopup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.SEOkopfNamePopup.Size = new System.Drawing.Size(436, 20);
            this.SEOkopfNamePopup.StyleController = this.layoutControl4;
            this.SEOkopfNamePopup.TabIndex = 96;
            // 
            // SEOkfsNamePopup
            // 
            this.SEOkfsNamePopup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "OkfsName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.SEOkfsNamePopup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SEOkfsNamePopup.Location = new System.Drawing.Point(186, 221);
            this.SEOkfsNamePopup.Name = "SEOkfsNamePopup";
            this.SEOkfsNamePopup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SEOkfsNamePopup.Properties.MaxLength = 255;
            this.SEOkfsNamePopup.Properties.PopupControl = this.OkfsPopupContainer;
            this.SEOkfsNamePopup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.SEOkfsNamePopup.Size = new System.Drawing.Size(436, 20);
            this.SEOkfsNamePopup.StyleController = this.layoutControl4;
            this.SEOkfsNamePopup.TabIndex = 94;
            // 
            // labelControl57
            // 
            this.labelControl57.Location = new System.Drawing.Point(142, 300);
            this.labelControl57.Name = "labelControl57";
            this.labelControl57.Size = new System.Drawing.Size(38, 13);
            this.labelControl57.TabIndex = 93;
            this.labelControl57.Text = "ОКОПФ";
            // 
            // labelControl56
            // 
            this.labelControl56.Location = new System.Drawing.Point(10, 276);
            this.labelControl56.Name = "labelControl56";
            this.labelControl56.Size = new System.Drawing.Size(171, 13);
            this.labelControl56.TabIndex = 92;
            this.labelControl56.Text = "Организационно-правовая форма";
            // 
            // SEOkopfTextEdit
            // 
            this.SEOkopfTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "OkopfCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.SEOkopfTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SEOkopfTextEdit.Location = new System.Drawing.Point(186, 297);
            this.SEOkopfTextEdit.Name = "SEOkopfTextEdit";
            this.SEOkopfTextEdit.Properties.MaxLength = 10;
            this.SEOkopfTextEdit.Size = new System.Drawing.Size(182, 20);
            this.SEOkopfTextEdit.StyleController = this.layoutControl4;
            this.SEOkopfTextEdit.TabIndex = 97;
            // 
            // labelControl55
            // 
            this.labelControl55.Location = new System.Drawing.Point(150, 250);
            this.labelControl55.Name = "labelControl55";
            this.labelControl55.Size = new System.Drawing.Size(30, 13);
            this.labelControl55.TabIndex = 90;
            this.labelControl55.Text = "ОКФС";
            // 
            // labelControl54
            // 
            this.labelControl54.Location = new System.Drawing.Point(70, 224);
            this.labelControl54.Name = "labelControl54";
            this.labelControl54.Size = new System.Drawing.Size(110, 13);
            this.labelControl54.TabIndex = 89;
            this.labelControl54.Text = "Форма собственности";
            // 
            // SEOkfsCodeTextEdit
            // 
            this.SEOkfsCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "OkfsCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.SEOkfsCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SEOkfsCodeTextEdit.Location = new System.Drawing.Point(186, 247);
            this.SEOkfsCodeTextEdit.Name = "SEOkfsCodeTextEdit";
            this.SEOkfsCodeTextEdit.Properties.MaxLength = 10;
            this.SEOkfsCodeTextEdit.Size = new System.Drawing.Size(182, 20);
            this.SEOkfsCodeTextEdit.StyleController = this.layoutControl4;
            this.SEOkfsCodeTextEdit.TabIndex = 95;
            // 
            // labelControl53
            // 
            this.labelControl53.Location = new System.Drawing.Point(150, 198);
            this.labelControl53.Name = "labelControl53";
            this.labelControl53.Size = new System.Drawing.Size(30, 13);
            this.labelControl53.TabIndex = 87;
            this.labelControl53.Text = "ОКПО";
            // 
            // OkpoTextEdit
            // 
            this.OkpoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.OkpoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "Okpo", true));
            this.OkpoTextEdit.Location = new System.Drawing.Point(186, 195);
            this.OkpoTextEdit.Name = "OkpoTextEdit";
            this.OkpoTextEdit.Properties.MaxLength = 10;
            this.OkpoTextEdit.Size = new System.Drawing.Size(182, 20);
            this.OkpoTextEdit.StyleController = this.layoutControl4;
            this.OkpoTextEdit.TabIndex = 86;
            // 
            // labelControl52
            // 
            this.labelControl52.Location = new System.Drawing.Point(144, 172);
            this.labelControl52.Name = "labelControl52";
            this.labelControl52.Size = new System.Drawing.Size(36, 13);
            this.labelControl52.TabIndex = 85;
            this.labelControl52.Text = "ОКВЭД";
            // 
            // SEActivityCodeTextEdit
            // 
            this.SEActivityCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "OkvedCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.SEActivityCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SEActivityCodeTextEdit.Location = new System.Drawing.Point(186, 169);
            this.SEActivityCodeTextEdit.Name = "SEActivityCodeTextEdit";
            this.SEActivityCodeTextEdit.Properties.MaxLength = 10;
            this.SEActivityCodeTextEdit.Size = new System.Drawing.Size(182, 20);
            this.SEActivityCodeTextEdit.StyleController = this.layoutControl4;
            this.SEActivityCodeTextEdit.TabIndex = 84;
            // 
            // labelControl51
            // 
            this.labelControl51.Location = new System.Drawing.Point(86, 146);
            this.labelControl51.Name = "labelControl51";
            this.labelControl51.Size = new System.Drawing.Size(94, 13);
            this.labelControl51.TabIndex = 83;
            this.labelControl51.Text = "Вид деятельности";
            // 
            // SEActivityNamePopup
            // 
            this.SEActivityNamePopup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "OkvedName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.SEActivityNamePopup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SEActivityNamePopup.Location = new System.Drawing.Point(186, 143);
            this.SEActivityNamePopup.Name = "SEActivityNamePopup";
            this.SEActivityNamePopup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SEActivityNamePopup.Properties.MaxLength = 255;
            this.SEActivityNamePopup.Properties.PopupControl = this.ActivityNamePopupContainer;
            this.SEActivityNamePopup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.SEActivityNamePopup.Size = new System.Drawing.Size(436, 20);
            this.SEActivityNamePopup.StyleController = this.layoutControl4;
            this.SEActivityNamePopup.TabIndex = 82;
            // 
            // FssRegnumSelfTextEdit
            // 
            this.FssRegnumSelfTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.FssRegnumSelfTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "FssRegnumSelf", true));
            this.FssRegnumSelfTextEdit.Location = new System.Drawing.Point(440, 86);
            this.FssRegnumSelfTextEdit.Name = "FssRegnumSelfTextEdit";
            this.FssRegnumSelfTextEdit.Properties.MaxLength = 10;
            this.FssRegnumSelfTextEdit.Size = new System.Drawing.Size(182, 20);
            this.FssRegnumSelfTextEdit.TabIndex = 81;
            // 
            // labelControl50
            // 
            this.labelControl50.Location = new System.Drawing.Point(397, 89);
            this.labelControl50.Name = "labelControl50";
            this.labelControl50.Size = new System.Drawing.Size(37, 13);
            this.labelControl50.TabIndex = 80;
            this.labelControl50.Text = "за себя";
            // 
            // FssRegnumTextEdit
            // 
            this.FssRegnumTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.FssRegnumTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "FssRegnum", true));
            this.FssRegnumTextEdit.Location = new System.Drawing.Point(186, 86);
            this.FssRegnumTextEdit.Name = "FssRegnumTextEdit";
            this.FssRegnumTextEdit.Properties.MaxLength = 10;
            this.FssRegnumTextEdit.Size = new System.Drawing.Size(182, 20);
            this.FssRegnumTextEdit.TabIndex = 79;
            // 
            // labelControl49
            // 
            this.labelControl49.Location = new System.Drawing.Point(9, 89);
            this.labelControl49.Name = "labelControl49";
            this.labelControl49.Size = new System.Drawing.Size(172, 13);
            this.labelControl49.TabIndex = 78;
            this.labelControl49.Text = "Рег. номер в ФСС (работодатель)";
            // 
            // SnilsTextEditold
            // 
            this.SnilsTextEditold.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.SnilsTextEditold.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "Snils", true));
            this.SnilsTextEditold.Location = new System.Drawing.Point(186, 60);
            this.SnilsTextEditold.Name = "SnilsTextEditold";
            this.SnilsTextEditold.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
            this.SnilsTextEditold.Properties.Mask.EditMask = "\\d{3}-\\d{3}-\\d{3} \\d{2}";
            this.SnilsTextEditold.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.SnilsTextEditold.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.SnilsTextEditold.Properties.MaxLength = 14;
            this.SnilsTextEditold.Size = new System.Drawing.Size(182, 20);
            this.SnilsTextEditold.TabIndex = 77;
            this.SnilsTextEditold.Visible = false;
            this.SnilsTextEditold.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.SnilsTextEdit_InvalidValue);
            this.SnilsTextEditold.Validating += new System.ComponentModel.CancelEventHandler(this.SnilsTextEdit_Validating);
            // 
            // labelControl48
            // 
            this.labelControl48.Location = new System.Drawing.Point(145, 63);
            this.labelControl48.Name = "labelControl48";
            this.labelControl48.Size = new System.Drawing.Size(35, 13);
            this.labelControl48.TabIndex = 76;
            this.labelControl48.Text = "СНИЛС";
            this.labelControl48.Visible = false;
            // 
            // labelControl47
            // 
            this.labelControl47.Location = new System.Drawing.Point(397, 37);
            this.labelControl47.Name = "labelControl47";
            this.labelControl47.Size = new System.Drawing.Size(37, 13);
            this.labelControl47.TabIndex = 75;
            this.labelControl47.Text = "за себя";
            // 
            // PfrRegnumSelfTextEdit
            // 
            this.PfrRegnumSelfTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.PfrRegnumSelfTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "PfrRegnumSelf", true));
            this.PfrRegnumSelfTextEdit.Location = new System.Drawing.Point(440, 34);
            this.PfrRegnumSelfTextEdit.Name = "PfrRegnumSelfTextEdit";
            this.PfrRegnumSelfTextEdit.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
            this.PfrRegnumSelfTextEdit.Properties.Mask.EditMask = "\\d{3}-\\d{3}-\\d{6}";
            this.PfrRegnumSelfTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.PfrRegnumSelfTextEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PfrRegnumSelfTextEdit.Properties.MaxLength = 14;
            this.PfrRegnumSelfTextEdit.Properties.Validating += new System.ComponentModel.CancelEventHandler(this.PfrRegnumSelfTextEdit_Properties_Validating);
            this.PfrRegnumSelfTextEdit.Size = new System.Drawing.Size(182, 20);
            this.PfrRegnumSelfTextEdit.TabIndex = 74;
            this.PfrRegnumSelfTextEdit.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.PfrRegnumSelfTextEdit_InvalidValue);
            this.PfrRegnumSelfTextEdit.EditValueChanged += new System.EventHandler(this.PfrRegnumSelfTextEdit_EditValueChanged);
            this.PfrRegnumSelfTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.PfrRegnumSelfTextEdit_Validating);
            // 
            // PfrRegnumTextEdit
            // 
            this.PfrRegnumTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.PfrRegnumTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "PfrRegnum", true));
            this.PfrRegnumTextEdit.Location = new System.Drawing.Point(186, 34);
            this.PfrRegnumTextEdit.Name = "PfrRegnumTextEdit";
            this.PfrRegnumTextEdit.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
            this.PfrRegnumTextEdit.Properties.Mask.EditMask = "\\d{3}-\\d{3}-\\d{6}";
            this.PfrRegnumTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.PfrRegnumTextEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PfrRegnumTextEdit.Properties.MaxLength = 14;
            this.PfrRegnumTextEdit.Size = new System.Drawing.Size(182, 20);
            this.PfrRegnumTextEdit.TabIndex = 73;
            this.PfrRegnumTextEdit.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.PfrRegnumTextEdit_InvalidValue);
            this.PfrRegnumTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.PfrRegnumTextEdit_Validating);
            // 
            // labelControl46
            // 
            this.labelControl46.Location = new System.Drawing.Point(9, 37);
            this.labelControl46.Name = "labelControl46";
            this.labelControl46.Size = new System.Drawing.Size(171, 13);
            this.labelControl46.TabIndex = 72;
            this.labelControl46.Text = "Рег. номер в СФР (работодатель)";
            // 
            // OgrnipTextEdit
            // 
            this.OgrnipTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.selfEmployedTaxPayerEditBindingSource, "Ogrnip", true));
            this.OgrnipTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.OgrnipTextEdit.Location = new System.Drawing.Point(186, 8);
            this.OgrnipTextEdit.Name = "OgrnipTextEdit";
            this.OgrnipTextEdit.Properties.MaxLength = 15;
            this.OgrnipTextEdit.Size = new System.Drawing.Size(182, 20);
            this.OgrnipTextEdit.TabIndex = 71;
            // 
            // labelControl45
            // 
            this.labelControl45.Location = new System.Drawing.Point(139, 11);
            this.labelControl45.Name = "labelControl45";
            this.labelControl45.Size = new System.Drawing.Size(41, 13);
            this.labelControl45.TabIndex = 70;
            this.labelControl45.Text = "ОГРНИП";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView4;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(409, 276);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView4});
            // 
            // gridView4
            // 
            this.gridView4.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12});
            this.gridView4.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView4.GridControl = this.gridControl1;
            this.gridView4.Name = "gridView4";
            this.gridView4.OptionsBehavior.Editable = false;
            this.gridView4.OptionsCustomization.AllowColumnMoving = false;
            this.gridView4.OptionsCustomization.AllowGroup = false;
            this.gridView4.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView4.OptionsCustomization.AllowSort = false;
            this.gridView4.OptionsFind.AlwaysVisible = true;
            this.gridView4.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.gridView4.OptionsFind.ShowClearButton = false;
            this.gridView4.OptionsFind.ShowCloseButton = false;
            this.gridView4.OptionsView.ShowGroupPanel = false;
            this.gridView4.OptionsView.ShowIndicator = false;
            this.gridView4.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "Id";
            this.gridColumn10.FieldName = "Id";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowFocus = false;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Код";
            this.gridColumn11.FieldName = "Code";
            this.gridColumn11.MinWidth = 10;
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowFocus = false;
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 0;
            this.gridColumn11.Width = 60;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "Наименование";
            this.gridColumn12.FieldName = "Name";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.OptionsColumn.AllowFocus = false;
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 1;
            this.gridColumn12.Width = 331;
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.Location = new System.Drawing.Point(0, 0);
            this.gridControl2.MainView = this.gridView6;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.Size = new System.Drawing.Size(409, 276);
            this.gridControl2.TabIndex = 1;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView6});
            // 
            // gridView6
            // 
            this.gridView6.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn13,
            this.gridColumn14,
            this.gridColumn15});
            this.gridView6.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView6.GridControl = this.gridControl2;
            this.gridView6.Name = "gridView6";
            this.gridView6.OptionsBehavior.Editable = false;
            this.gridView6.OptionsCustomization.AllowColumnMoving = false;
            this.gridView6.OptionsCustomization.AllowGroup = false;
            this.gridView6.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView6.OptionsCustomization.AllowSort = false;
            this.gridView6.OptionsFind.AlwaysVisible = true;
            this.gridView6.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.gridView6.OptionsFind.ShowClearButton = false;
            this.gridView6.OptionsFind.ShowCloseButton = false;
            this.gridView6.OptionsView.ShowGroupPanel = false;
            this.gridView6.OptionsView.ShowIndicator = false;
            this.gridView6.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "Id";
            this.gridColumn13.FieldName = "Id";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.OptionsColumn.AllowFocus = false;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "Код";
            this.gridColumn14.FieldName = "Code";
            this.gridColumn14.MinWidth = 10;
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.OptionsColumn.AllowFocus = false;
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 0;
            this.gridColumn14.Width = 60;
            // 
            // gridColumn15
            // 
            this.gridColumn15.Caption = "Наименование";
            this.gridColumn15.FieldName = "Name";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.OptionsColumn.AllowFocus = false;
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 1;
            this.gridColumn15.Width = 331;
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // TaxPayerBindingSource
            // 
            this.TaxPayerBindingSource.DataSource = typeof(DrasaVex.Domain.TaxPayerType.Info.TaxPayerTypeInfo);
            // 
            // TaxPayerEditForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(720, 517);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaxPayerEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Сведения о налогоплательщике";
            this.Load += new System.EventHandler(this.TaxPayerEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.taxPayerEditFormBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.legalPersonEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.certificateEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regAddressEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.postAddressEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TabPane1)).EndInit();
            this.TabPane1.ResumeLayout(false);
            this.LegalPersonCommonPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.slue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFullName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedShortName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedKpp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedInn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup111)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInnError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            this.LegalPersonRegPage.ResumeLayout(false);
            this.LegalPersonRegPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tedBookOrderNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBookRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOgrn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFssRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPfrRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFssAddCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.groupControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tedRegSeries.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dedRegDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dedRegDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedRegDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedRegNumber.Properties)).EndInit();
            this.LegalPersonLocationPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lueRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cedSameAsRegAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDescriptionPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedApartmentPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBuildingPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedLocality.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedApartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPhoneNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedZipCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBuilding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBlock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedZipCodePost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedAreaPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedCityPost.Properties)).EndInit();
        }
    }
}
