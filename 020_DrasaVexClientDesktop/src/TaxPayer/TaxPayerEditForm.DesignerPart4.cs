/*
 * Configures one portion of the taxpayer edit form's controls, binding each editor's value to its
 * edit object and its ReadOnly state to IsReadOnly.
 */
using System;
using DevExpress.XtraEditors.Mask;
using DrasaVex.Core.Attributes;
using DrasaVex.Domain;
using DrasaVex.Domain.BankTaxPayer.Edit;
using DrasaVex.Domain.BudgetTaxPayer.Edit;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit;
using DrasaVex.Domain.InsuranceTaxPayer.Edit;
using DrasaVex.Domain.LegalPerson;
namespace DrasaVex.Client.Desktop.TaxPayer
{
    partial class TaxPayerEditForm
    {
        /// <summary>
        /// Regex masks limit the code fields to digit counts; for example, tedOktmo accepts 8 to 11
        /// digits.
        /// </summary>
        private void InitializeComponentPart4()
        {
			this.layoutControlItemKladrPost.DataBindings.Add(new System.Windows.Forms.Binding("ContentVisible", this.taxPayerEditFormBindingSource, "IsButtonVisible", true));
            this.layoutControlItemKladrPost.Location = new System.Drawing.Point(558, 48);
            this.layoutControlItemKladrPost.MaxSize = new System.Drawing.Size(118, 26);
            this.layoutControlItemKladrPost.MinSize = new System.Drawing.Size(118, 26);
            this.layoutControlItemKladrPost.Name = "layoutControlItemKladrPost";
            this.layoutControlItemKladrPost.Size = new System.Drawing.Size(118, 26);
            this.layoutControlItemKladrPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemKladrPost.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKladrPost.TextVisible = false;
            this.layoutControlItemKladrPost.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(545, 48);
            this.emptySpaceItem7.MaxSize = new System.Drawing.Size(13, 26);
            this.emptySpaceItem7.MinSize = new System.Drawing.Size(13, 26);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(13, 26);
            this.emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem11
            // 
            this.emptySpaceItem11.AllowHotTrack = false;
            this.emptySpaceItem11.Location = new System.Drawing.Point(455, 48);
            this.emptySpaceItem11.MaxSize = new System.Drawing.Size(10, 26);
            this.emptySpaceItem11.MinSize = new System.Drawing.Size(10, 26);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem30
            // 
            this.emptySpaceItem30.AllowHotTrack = false;
            this.emptySpaceItem30.Location = new System.Drawing.Point(354, 0);
            this.emptySpaceItem30.Name = "emptySpaceItem30";
            this.emptySpaceItem30.Size = new System.Drawing.Size(35, 24);
            this.emptySpaceItem30.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciCountryPost
            // 
			this.lciCountryPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciCountryPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciCountryPost.Control = this.lueCountryPost;
            this.lciCountryPost.CustomizationFormText = "Регион";
            this.lciCountryPost.Location = new System.Drawing.Point(0, 0);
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
            this.lciRegionPost.Location = new System.Drawing.Point(389, 0);
            this.lciRegionPost.Name = "lciRegionPost";
            this.lciRegionPost.Size = new System.Drawing.Size(287, 24);
            this.lciRegionPost.Text = "Регион";
            this.lciRegionPost.TextSize = new System.Drawing.Size(55, 13);
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.cedSameAsRegAddress;
			this.layoutControlItem16.Location = new System.Drawing.Point(0, 226);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(682, 23);
			this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem16.TextVisible = false;
            // 
            // LegalPersonCodesPage
            // 
            this.LegalPersonCodesPage.Caption = "Коды ЕГРПО";
            this.LegalPersonCodesPage.Controls.Add(this.layoutControl4);
            this.LegalPersonCodesPage.Name = "LegalPersonCodesPage";
            this.LegalPersonCodesPage.Size = new System.Drawing.Size(698, 415);
            // 
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.ActivityNamePopupContainer);
            this.layoutControl4.Controls.Add(this.ActivityNameEdit);
            this.layoutControl4.Controls.Add(this.tedOkopf);
            this.layoutControl4.Controls.Add(this.tedOkfs);
            this.layoutControl4.Controls.Add(this.ActivityCodeEdit);
            this.layoutControl4.Controls.Add(this.tedOktmo);
            this.layoutControl4.Controls.Add(this.tedOkogu);
            this.layoutControl4.Controls.Add(this.tedOkato);
            this.layoutControl4.Controls.Add(this.tedIndustry);
            this.layoutControl4.Controls.Add(this.tedOkpo);
            this.layoutControl4.Controls.Add(this.sluOkfs);
            this.layoutControl4.Controls.Add(this.sluOkopf);
            this.layoutControl4.Location = new System.Drawing.Point(3, 3);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1173, 270, 681, 595);
            this.layoutControl4.Root = this.layoutControlGroup12;
            this.layoutControl4.Size = new System.Drawing.Size(692, 411);
            this.layoutControl4.TabIndex = 1;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // ActivityNamePopupContainer
            // 
            this.ActivityNamePopupContainer.Controls.Add(this.ActivityGrid);
            this.ActivityNamePopupContainer.Location = new System.Drawing.Point(575, 40);
            this.ActivityNamePopupContainer.Name = "ActivityNamePopupContainer";
            this.ActivityNamePopupContainer.Size = new System.Drawing.Size(409, 312);
            this.ActivityNamePopupContainer.TabIndex = 51;
            // 
            // ActivityGrid
            // 
            this.ActivityGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActivityGrid.Location = new System.Drawing.Point(0, 0);
            this.ActivityGrid.MainView = this.ActivityGridView;
            this.ActivityGrid.Name = "ActivityGrid";
            this.ActivityGrid.Size = new System.Drawing.Size(409, 312);
            this.ActivityGrid.TabIndex = 1;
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
            this.gridColumn16.Width = 60;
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
            // ActivityNameEdit
            // 
            this.ActivityNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.legalPersonEditBindingSource, "OkvedName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ActivityNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.ActivityNameEdit.Location = new System.Drawing.Point(225, 194);
            this.ActivityNameEdit.Name = "ActivityNameEdit";
            this.ActivityNameEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ActivityNameEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.ActivityNameEdit.Size = new System.Drawing.Size(330, 20);
            this.ActivityNameEdit.StyleController = this.layoutControl4;
            this.ActivityNameEdit.TabIndex = 6;
            this.ActivityNameEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            this.ActivityNameEdit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ActivityNameEdit_MouseClick);
            // 
            // tedOkopf
            // 
            this.tedOkopf.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.legalPersonEditBindingSource, "OkopfCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedOkopf.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedOkopf.Location = new System.Drawing.Point(225, 314);
            this.tedOkopf.Name = "tedOkopf";
            this.tedOkopf.Properties.Mask.EditMask = "\\d{5}";
            this.tedOkopf.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedOkopf.Properties.Mask.ShowPlaceHolders = false;
            this.tedOkopf.Properties.MaxLength = 10;
            this.tedOkopf.Size = new System.Drawing.Size(330, 20);
            this.tedOkopf.StyleController = this.layoutControl4;
            this.tedOkopf.TabIndex = 11;
            this.tedOkopf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tedOkopf_KeyDown);
            // 
            // tedOkfs
            // 
            this.tedOkfs.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.legalPersonEditBindingSource, "OkfsCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedOkfs.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedOkfs.Location = new System.Drawing.Point(225, 266);
            this.tedOkfs.Name = "tedOkfs";
            this.tedOkfs.Properties.Mask.EditMask = "\\d{2}";
            this.tedOkfs.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedOkfs.Properties.Mask.ShowPlaceHolders = false;
            this.tedOkfs.Properties.MaxLength = 10;
            this.tedOkfs.Size = new System.Drawing.Size(330, 20);
            this.tedOkfs.StyleController = this.layoutControl4;
            this.tedOkfs.TabIndex = 9;
            this.tedOkfs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // ActivityCodeEdit
            // 
            this.ActivityCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.legalPersonEditBindingSource, "OkvedCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ActivityCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.ActivityCodeEdit.Location = new System.Drawing.Point(225, 218);
            this.ActivityCodeEdit.Name = "ActivityCodeEdit";
            this.ActivityCodeEdit.Properties.MaxLength = 10;
            this.ActivityCodeEdit.Size = new System.Drawing.Size(330, 20);
            this.ActivityCodeEdit.StyleController = this.layoutControl4;
            this.ActivityCodeEdit.TabIndex = 7;
            this.ActivityCodeEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // tedOktmo
            // 
            this.tedOktmo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.legalPersonEditBindingSource, "Oktmo", true));
            this.tedOktmo.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedOktmo.Location = new System.Drawing.Point(225, 170);
            this.tedOktmo.Name = "tedOktmo";
            this.tedOktmo.Properties.Mask.EditMask = "\\d{8,11}";
            this.tedOktmo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedOktmo.Properties.Mask.ShowPlaceHolders = false;
            this.tedOktmo.Properties.MaxLength = 11;
            this.tedOktmo.Size = new System.Drawing.Size(330, 20);
            this.tedOktmo.StyleController = this.layoutControl4;
            this.tedOktmo.TabIndex = 5;
            this.tedOktmo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // tedOkogu
            // 
            this.tedOkogu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.legalPersonEditBindingSource, "Okogu", true));
            this.tedOkogu.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedOkogu.Location = new System.Drawing.Point(225, 122);
            this.tedOkogu.Name = "tedOkogu";
            this.tedOkogu.Properties.Mask.EditMask = "\\d{7}";
            this.tedOkogu.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedOkogu.Properties.Mask.ShowPlaceHolders = false;
            this.tedOkogu.Properties.MaxLength = 10;
            this.tedOkogu.Size = new System.Drawing.Size(330, 20);
            this.tedOkogu.StyleController = this.layoutControl4;
            this.tedOkogu.TabIndex = 3;
            this.tedOkogu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // tedOkato
            // 
            this.tedOkato.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.legalPersonEditBindingSource, "Okato", true));
            this.tedOkato.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedOkato.Location = new System.Drawing.Point(225, 146);
            this.tedOkato.Name = "tedOkato";
            this.tedOkato.Properties.Mask.EditMask = "\\d{2,11}";
            this.tedOkato.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedOkato.Properties.Mask.ShowPlaceHolders = false;
            this.tedOkato.Properties.MaxLength = 11;
            this.tedOkato.Size = new System.Drawing.Size(330, 20);
            this.tedOkato.StyleController = this.layoutControl4;
            this.tedOkato.TabIndex = 4;
            this.tedOkato.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // tedIndustry
            // 
            this.tedIndustry.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.legalPersonEditBindingSource, "IndustryName", true));
            this.tedIndustry.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedIndustry.Location = new System.Drawing.Point(225, 98);
            this.tedIndustry.Name = "tedIndustry";
            this.tedIndustry.Properties.MaxLength = 255;
            this.tedIndustry.Size = new System.Drawing.Size(330, 20);
            this.tedIndustry.StyleController = this.layoutControl4;
            this.tedIndustry.TabIndex = 2;
            this.tedIndustry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // tedOkpo
            // 
            this.tedOkpo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.legalPersonEditBindingSource, "Okpo", true));
            this.tedOkpo.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedOkpo.Location = new System.Drawing.Point(225, 74);
            this.tedOkpo.Name = "tedOkpo";
            this.tedOkpo.Properties.Mask.EditMask = "\\d{8,10}";
            this.tedOkpo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedOkpo.Properties.Mask.ShowPlaceHolders = false;
            this.tedOkpo.Properties.MaxLength = 10;
            this.tedOkpo.Size = new System.Drawing.Size(330, 20);
            this.tedOkpo.StyleController = this.layoutControl4;
            this.tedOkpo.TabIndex = 0;
            this.tedOkpo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tedOkpo_KeyDown);
            // 
            // sluOkfs
            // 
            this.sluOkfs.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.legalPersonEditBindingSource, "OkfsName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.sluOkfs.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.sluOkfs.Location = new System.Drawing.Point(225, 242);
            this.sluOkfs.Name = "sluOkfs";
            this.sluOkfs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sluOkfs.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.sluOkfs.Size = new System.Drawing.Size(330, 20);
            this.sluOkfs.StyleController = this.layoutControl4;
            this.sluOkfs.TabIndex = 8;
            this.sluOkfs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // sluOkopf
            // 
            this.sluOkopf.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.legalPersonEditBindingSource, "OkopfName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.sluOkopf.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.sluOkopf.Location = new System.Drawing.Point(225, 290);
            this.sluOkopf.Name = "sluOkopf";
            this.sluOkopf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sluOkopf.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.sluOkopf.Size = new System.Drawing.Size(330, 20);
            this.sluOkopf.StyleController = this.layoutControl4;
            this.sluOkopf.TabIndex = 10;
            this.sluOkopf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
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
            this.layoutControlItem3,
            this.layoutControlItem18,
            this.layoutControlItem20});
            this.layoutControlGroup12.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup12.Name = "Root";
            this.layoutControlGroup12.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup12.Size = new System.Drawing.Size(692, 411);
            this.layoutControlGroup12.TextVisible = false;
            // 
            // simpleLabelItem4
            // 
            this.simpleLabelItem4.AllowHotTrack = false;
            this.simpleLabelItem4.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem4.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem4.AppearanceItemCaption.Options.UseTextOptions = true;
            this.simpleLabelItem4.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.simpleLabelItem4.Location = new System.Drawing.Point(44, 40);
            this.simpleLabelItem4.Name = "simpleLabelItem4";
            this.simpleLabelItem4.Size = new System.Drawing.Size(508, 27);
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
            this.layoutControlItem33.Location = new System.Drawing.Point(44, 67);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Size = new System.Drawing.Size(508, 24);
            this.layoutControlItem33.Text = "ОКПО";
            this.layoutControlItem33.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem34
            // 
			this.layoutControlItem34.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem34.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem34.Control = this.tedIndustry;
            this.layoutControlItem34.Location = new System.Drawing.Point(44, 91);
            this.layoutControlItem34.Name = "layoutControlItem34";
            this.layoutControlItem34.Size = new System.Drawing.Size(508, 24);
            this.layoutControlItem34.Text = "Отрасль";
            this.layoutControlItem34.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem35
            // 
			this.layoutControlItem35.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem35.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem35.Control = this.tedOkato;
            this.layoutControlItem35.Location = new System.Drawing.Point(44, 139);
            this.layoutControlItem35.Name = "layoutControlItem35";
            this.layoutControlItem35.Size = new System.Drawing.Size(508, 24);
            this.layoutControlItem35.Text = "ОКАТО";
            this.layoutControlItem35.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem36
            // 
			this.layoutControlItem36.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem36.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem36.Control = this.tedOkogu;
            this.layoutControlItem36.Location = new System.Drawing.Point(44, 115);
            this.layoutControlItem36.Name = "layoutControlItem36";
            this.layoutControlItem36.Size = new System.Drawing.Size(508, 24);
            this.layoutControlItem36.Text = "ОКОГУ";
            this.layoutControlItem36.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem37
            // 
			this.layoutControlItem37.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem37.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem37.Control = this.tedOktmo;
            this.layoutControlItem37.Location = new System.Drawing.Point(44, 163);
            this.layoutControlItem37.Name = "layoutControlItem37";
            this.layoutControlItem37.Size = new System.Drawing.Size(508, 24);
            this.layoutControlItem37.Text = "ОКТМО";
            this.layoutControlItem37.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem39
            // 
			this.layoutControlItem39.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem39.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem39.Control = this.ActivityCodeEdit;
            this.layoutControlItem39.Location = new System.Drawing.Point(44, 211);
            this.layoutControlItem39.Name = "layoutControlItem39";
            this.layoutControlItem39.Size = new System.Drawing.Size(508, 24);
            this.layoutControlItem39.Text = "ОКВЭД";
            this.layoutControlItem39.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem43
            // 
			this.layoutControlItem43.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem43.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem43.Control = this.tedOkfs;
            this.layoutControlItem43.Location = new System.Drawing.Point(44, 259);
            this.layoutControlItem43.Name = "layoutControlItem43";
            this.layoutControlItem43.Size = new System.Drawing.Size(508, 24);
            this.layoutControlItem43.Text = "ОКФС";
            this.layoutControlItem43.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem52
            // 
			this.layoutControlItem52.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem52.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem52.Control = this.tedOkopf;
            this.layoutControlItem52.Location = new System.Drawing.Point(44, 307);
            this.layoutControlItem52.Name = "layoutControlItem52";
            this.layoutControlItem52.Size = new System.Drawing.Size(508, 24);
            this.layoutControlItem52.Text = "ОКОПФ";
            this.layoutControlItem52.TextSize = new System.Drawing.Size(171, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(44, 331);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(508, 70);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem13
            // 
            this.emptySpaceItem13.AllowHotTrack = false;
            this.emptySpaceItem13.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(44, 401);
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem31
            // 
            this.emptySpaceItem31.AllowHotTrack = false;
            this.emptySpaceItem31.Location = new System.Drawing.Point(44, 0);
            this.emptySpaceItem31.Name = "emptySpaceItem31";
            this.emptySpaceItem31.Size = new System.Drawing.Size(508, 10);
            this.emptySpaceItem31.TextSize = new System.Drawing.Size(0, 0);
            // 
            // simpleLabelItem15
            // 
            this.simpleLabelItem15.AllowHotTrack = false;
            this.simpleLabelItem15.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem15.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem15.AppearanceItemCaption.Options.UseTextOptions = true;
            this.simpleLabelItem15.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.simpleLabelItem15.Location = new System.Drawing.Point(44, 10);
            this.simpleLabelItem15.Name = "simpleLabelItem15";
            this.simpleLabelItem15.Size = new System.Drawing.Size(508, 17);
            this.simpleLabelItem15.Text = "Единый государственный регистр предприятий и организаций";
            this.simpleLabelItem15.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.simpleLabelItem15.TextSize = new System.Drawing.Size(366, 13);
            // 
            // emptySpaceItem14
            // 
            this.emptySpaceItem14.AllowHotTrack = false;
            this.emptySpaceItem14.Location = new System.Drawing.Point(552, 0);
            this.emptySpaceItem14.Name = "emptySpaceItem14";
            this.emptySpaceItem14.Size = new System.Drawing.Size(130, 401);
            this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem27
            // 
            this.emptySpaceItem27.AllowHotTrack = false;
            this.emptySpaceItem27.Location = new System.Drawing.Point(44, 27);
            this.emptySpaceItem27.Name = "emptySpaceItem27";
            this.emptySpaceItem27.Size = new System.Drawing.Size(508, 13);
            this.emptySpaceItem27.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
			this.layoutControlItem3.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem3.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem3.Control = this.ActivityNameEdit;
            this.layoutControlItem3.Location = new System.Drawing.Point(44, 187);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(508, 24);
            this.layoutControlItem3.Text = "Вид деятельности";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem18
            // 
			this.layoutControlItem18.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem18.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem18.Control = this.sluOkfs;
            this.layoutControlItem18.CustomizationFormText = "Форма собственности";
            this.layoutControlItem18.Location = new System.Drawing.Point(44, 235);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(508, 24);
            this.layoutControlItem18.Text = "Форма собственности";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.sluOkopf;
            this.layoutControlItem20.CustomizationFormText = "Организационно-правовая форма";
            this.layoutControlItem20.Location = new System.Drawing.Point(44, 283);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(508, 24);
            this.layoutControlItem20.Text = "Организационно-правовая форма";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(171, 13);
            // 
            // BankPropertiesPage
            // 
            this.BankPropertiesPage.Caption = "Банковские реквизиты";
            this.BankPropertiesPage.Controls.Add(this.tedReportReceiver);
            this.BankPropertiesPage.Controls.Add(this.tedMfo);
            this.BankPropertiesPage.Controls.Add(this.tedBik);
            this.BankPropertiesPage.Controls.Add(this.labelControl14);
            this.BankPropertiesPage.Controls.Add(this.labelControl11);
            this.BankPropertiesPage.Controls.Add(this.labelControl10);
            this.BankPropertiesPage.Controls.Add(this.tedBankRegNumber);
            this.BankPropertiesPage.Controls.Add(this.labelControl3);
            this.BankPropertiesPage.Name = "BankPropertiesPage";
            this.BankPropertiesPage.Size = new System.Drawing.Size(698, 415);
            // 
            // tedReportReceiver
            // 
            this.tedReportReceiver.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bankTaxPayerEditBindingSource, "ReportReceiver", true));
            this.tedReportReceiver.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedReportReceiver.Location = new System.Drawing.Point(179, 78);
            this.tedReportReceiver.Name = "tedReportReceiver";
            this.tedReportReceiver.Properties.MaxLength = 500;
            this.tedReportReceiver.Size = new System.Drawing.Size(393, 20);
            this.tedReportReceiver.TabIndex = 25;
            // 
            // bankTaxPayerEditBindingSource
            // 
            this.bankTaxPayerEditBindingSource.DataSource = typeof(DrasaVex.Domain.BankTaxPayer.Edit.BankTaxPayerEdit);
            // 
            // tedMfo
            // 
            this.tedMfo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bankTaxPayerEditBindingSource, "Mfo", true));
            this.tedMfo.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedMfo.Location = new System.Drawing.Point(179, 52);
            this.tedMfo.Name = "tedMfo";
            this.tedMfo.Properties.MaxLength = 10;
            this.tedMfo.Size = new System.Drawing.Size(183, 20);
            this.tedMfo.TabIndex = 24;
            // 
            // tedBik
            // 
            this.tedBik.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bankTaxPayerEditBindingSource, "Bik", true));
            this.tedBik.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedBik.Location = new System.Drawing.Point(179, 26);
            this.tedBik.Name = "tedBik";
            this.tedBik.Properties.MaxLength = 9;
            this.tedBik.Size = new System.Drawing.Size(183, 20);
            this.tedBik.TabIndex = 23;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(41, 81);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(132, 13);
            this.labelControl14.TabIndex = 21;
            this.labelControl14.Text = "Кому направляется отчет";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(146, 55);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(24, 13);
            this.labelControl11.TabIndex = 20;
            this.labelControl11.Text = "МФО";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(150, 29);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(20, 13);
            this.labelControl10.TabIndex = 19;
            this.labelControl10.Text = "БИК";
            // 
            // tedBankRegNumber
            // 
            this.tedBankRegNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bankTaxPayerEditBindingSource, "RegNumber", true));
            this.tedBankRegNumber.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.tedBankRegNumber.Location = new System.Drawing.Point(179, 0);
            this.tedBankRegNumber.Name = "tedBankRegNumber";
            this.tedBankRegNumber.Properties.MaxLength = 10;
            this.tedBankRegNumber.Size = new System.Drawing.Size(183, 20);
            this.tedBankRegNumber.TabIndex = 18;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(156, 13);
            this.labelControl3.TabIndex = 17;
            this.labelControl3.Text = "Регистрационный номер банка";
            // 
            // InsurancePropertiesPage
            // 
            this.InsurancePropertiesPage.Caption = "Страховая организация";
            this.InsurancePropertiesPage.Controls.Add(this.InsuranceRegNumberEdit);
            this.InsurancePropertiesPage.Controls.Add(this.labelControl1);
            this.InsurancePropertiesPage.Name = "InsurancePropertiesPage";
            this.InsurancePropertiesPage.Size = new System.Drawing.Size(698, 415);
            // 
            // InsuranceRegNumberEdit
            // 
            this.InsuranceRegNumberEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.insuranceTaxPayerEditBindingSource, "RegNumber", true));
            this.InsuranceRegNumberEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.InsuranceRegNumberEdit.Location = new System.Drawing.Point(272, 12);
            this.InsuranceRegNumberEdit.Name = "InsuranceRegNumberEdit";
            this.InsuranceRegNumberEdit.Properties.MaxLength = 50;
            this.InsuranceRegNumberEdit.Size = new System.Drawing.Size(114, 20);
            this.InsuranceRegNumberEdit.TabIndex = 3;
            // 
            // insuranceTaxPayerEditBindingSource
            // 
            this.insuranceTaxPayerEditBindingSource.DataSource = typeof(DrasaVex.Domain.InsuranceTaxPayer.Edit.InsuranceTaxPayerEdit);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(11, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(255, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Регистрационный номер страховщика по  ЕГРССД";
            // 
            // BudgetOrgPage
            // 
            this.BudgetOrgPage.Caption = "Бюджетная организация";
            this.BudgetOrgPage.Controls.Add(this.labelControl2);
            this.BudgetOrgPage.Controls.Add(this.RbsCodeEdit);
            this.BudgetOrgPage.Controls.Add(this.RbsNameEdit);
            this.BudgetOrgPage.Controls.Add(this.labelControl4);
            this.BudgetOrgPage.Name = "BudgetOrgPage";
            this.BudgetOrgPage.Size = new System.Drawing.Size(698, 415);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(13, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(140, 13);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Код распорядителя по ППП";
            // 
            // RbsCodeEdit
            // 
            this.RbsCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.budgetTaxPayerEditBindingSource, "RbsCode", true));
            this.RbsCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.RbsCodeEdit.Location = new System.Drawing.Point(173, 38);
            this.RbsCodeEdit.Name = "RbsCodeEdit";
            this.RbsCodeEdit.Properties.MaxLength = 32;
            this.RbsCodeEdit.Size = new System.Drawing.Size(182, 20);
            this.RbsCodeEdit.TabIndex = 6;
            // 
            // budgetTaxPayerEditBindingSource
            // 
            this.budgetTaxPayerEditBindingSource.DataSource = typeof(DrasaVex.Domain.BudgetTaxPayer.Edit.BudgetTaxPayerEdit);
            // 
            // RbsNameEdit
            // 
            this.RbsNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.budgetTaxPayerEditBindingSource, "RbsName", true));
            this.RbsNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.RbsNameEdit.Location = new System.Drawing.Point(173, 11);
            this.RbsNameEdit.Name = "RbsNameEdit";
            this.RbsNameEdit.Properties.MaxLength = 500;
            this.RbsNameEdit.Size = new System.Drawing.Size(423, 20);
            this.RbsNameEdit.TabIndex = 5;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(13, 14);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(154, 13);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "Наименование распорядителя";
            // 
            // ForeignOrgRepPage
            // 
            this.ForeignOrgRepPage.Caption = "Иностранная организация";
            this.ForeignOrgRepPage.Controls.Add(this.labelControl9);
            this.ForeignOrgRepPage.Controls.Add(this.RegCountryAddress);
            this.ForeignOrgRepPage.Controls.Add(this.LocCountryLookup);
            this.ForeignOrgRepPage.Controls.Add(this.RegCountryLookup);
            this.ForeignOrgRepPage.Controls.Add(this.ForeignTpCodeEdit);
            this.ForeignOrgRepPage.Controls.Add(this.ForeignOrgNameEdit);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl8);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl7);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl6);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl5);
            this.ForeignOrgRepPage.Name = "ForeignOrgRepPage";
            this.ForeignOrgRepPage.Size = new System.Drawing.Size(698, 415);
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl9.Location = new System.Drawing.Point(39, 11);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(180, 26);
            this.labelControl9.TabIndex = 64;
            this.labelControl9.Text = "Полное наименование иностранной\r\nорганизации";
            // 
            // RegCountryAddress
            // 
            this.RegCountryAddress.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.foreignOrgRepTaxPayerEditBindingSource, "RegCountryAddress", true));
            this.RegCountryAddress.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.RegCountryAddress.Location = new System.Drawing.Point(225, 107);
            this.RegCountryAddress.Name = "RegCountryAddress";
            this.RegCountryAddress.Properties.MaxLength = 500;
            this.RegCountryAddress.Size = new System.Drawing.Size(441, 51);
            this.RegCountryAddress.TabIndex = 62;
            // 
            // foreignOrgRepTaxPayerEditBindingSource
            // 
            this.foreignOrgRepTaxPayerEditBindingSource.DataSource = typeof(DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit.ForeignOrgRepTaxPayerEdit);
            // 
            // LocCountryLookup
            // 
            this.LocCountryLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.foreignOrgRepTaxPayerEditBindingSource, "LocCountryId", true));
            this.LocCountryLookup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.taxPayerEditFormBindingSource, "IsReadOnly", true));
            this.LocCountryLookup.Location = new System.Drawing.Point(225, 172);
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
            this.LocCountryLookup.TabIndex = 63;
        }
    }
}
