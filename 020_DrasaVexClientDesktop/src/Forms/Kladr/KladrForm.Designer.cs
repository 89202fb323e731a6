namespace DrasaVex.Client.Desktop.Forms.Kladr
{
    partial class KladrForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KladrForm));
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.textEditAfter = new DevExpress.XtraEditors.TextEdit();
            this.textEditBefore = new DevExpress.XtraEditors.TextEdit();
            this.gridLookUpStreet = new DevExpress.XtraEditors.GridLookUpEdit();
            this.bindingAddress = new System.Windows.Forms.BindingSource(this.components);
            this.gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridLookUpVilla = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridLookUpCity = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridLookUpArea = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.checkIndex = new DevExpress.XtraEditors.CheckEdit();
            this.textFlat = new DevExpress.XtraEditors.TextEdit();
            this.textCorpus = new DevExpress.XtraEditors.TextEdit();
            this.textBuildIt = new DevExpress.XtraEditors.TextEdit();
            this.RegionLookUp = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEdZip = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.checkKladr = new DevExpress.XtraEditors.CheckEdit();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.bindingRegion = new System.Windows.Forms.BindingSource(this.components);
            this.bindingArea = new System.Windows.Forms.BindingSource(this.components);
            this.bindingCity = new System.Windows.Forms.BindingSource(this.components);
            this.bindingVilla = new System.Windows.Forms.BindingSource(this.components);
            this.bindingStreet = new System.Windows.Forms.BindingSource(this.components);
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpVilla.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textFlat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textCorpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBuildIt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegionLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkKladr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingVilla)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingStreet)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.textEditAfter);
            this.panelTop.Controls.Add(this.textEditBefore);
            this.panelTop.Controls.Add(this.gridLookUpStreet);
            this.panelTop.Controls.Add(this.gridLookUpVilla);
            this.panelTop.Controls.Add(this.gridLookUpCity);
            this.panelTop.Controls.Add(this.gridLookUpArea);
            this.panelTop.Controls.Add(this.labelControl11);
            this.panelTop.Controls.Add(this.labelControl10);
            this.panelTop.Controls.Add(this.checkIndex);
            this.panelTop.Controls.Add(this.textFlat);
            this.panelTop.Controls.Add(this.textCorpus);
            this.panelTop.Controls.Add(this.textBuildIt);
            this.panelTop.Controls.Add(this.RegionLookUp);
            this.panelTop.Controls.Add(this.textEdZip);
            this.panelTop.Controls.Add(this.labelControl9);
            this.panelTop.Controls.Add(this.labelControl8);
            this.panelTop.Controls.Add(this.labelControl7);
            this.panelTop.Controls.Add(this.labelControl6);
            this.panelTop.Controls.Add(this.labelControl5);
            this.panelTop.Controls.Add(this.labelControl4);
            this.panelTop.Controls.Add(this.labelControl3);
            this.panelTop.Controls.Add(this.labelControl2);
            this.panelTop.Controls.Add(this.labelControl1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(570, 324);
            this.panelTop.TabIndex = 0;
            // 
            // textEditAfter
            // 
            this.textEditAfter.EditValue = "Квартира";
            this.textEditAfter.Location = new System.Drawing.Point(124, 287);
            this.textEditAfter.Name = "textEditAfter";
            this.textEditAfter.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditAfter.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.textEditAfter.Properties.ReadOnly = true;
            this.textEditAfter.Size = new System.Drawing.Size(430, 20);
            this.textEditAfter.TabIndex = 24;
            // 
            // textEditBefore
            // 
            this.textEditBefore.EditValue = "Квартира";
            this.textEditBefore.Location = new System.Drawing.Point(124, 261);
            this.textEditBefore.Name = "textEditBefore";
            this.textEditBefore.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditBefore.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.textEditBefore.Properties.ReadOnly = true;
            this.textEditBefore.Size = new System.Drawing.Size(430, 20);
            this.textEditBefore.TabIndex = 23;
            // 
            // gridLookUpStreet
            // 
            this.gridLookUpStreet.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingAddress, "Street", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.gridLookUpStreet.EditValue = "";
            this.gridLookUpStreet.Location = new System.Drawing.Point(125, 153);
            this.gridLookUpStreet.Name = "gridLookUpStreet";
            this.gridLookUpStreet.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this.gridLookUpStreet.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.gridLookUpStreet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gridLookUpStreet.Properties.NullText = "";
            this.gridLookUpStreet.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.gridLookUpStreet.Properties.View = this.gridView8;
            this.gridLookUpStreet.Size = new System.Drawing.Size(247, 20);
            this.gridLookUpStreet.TabIndex = 7;
            this.gridLookUpStreet.EditValueChanged += new System.EventHandler(this.gridLookUp_EditValueChanged);
            this.gridLookUpStreet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridLookUp_KeyDown);
            // 
            // bindingAddress
            // 
            this.bindingAddress.DataSource = typeof(DrasaVex.Domain.Address.Edit.AddressEdit);
            // 
            // gridView8
            // 
            this.gridView8.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn14});
            this.gridView8.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView8.Name = "gridView8";
            this.gridView8.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView8.OptionsView.ShowColumnHeaders = false;
            this.gridView8.OptionsView.ShowGroupPanel = false;
            this.gridView8.OptionsView.ShowIndicator = false;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "gridColumn11";
            this.gridColumn14.FieldName = "ObjectNameFull";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 0;
            // 
            // gridLookUpVilla
            // 
            this.gridLookUpVilla.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingAddress, "Locality", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.gridLookUpVilla.EditValue = "";
            this.gridLookUpVilla.Location = new System.Drawing.Point(124, 127);
            this.gridLookUpVilla.Name = "gridLookUpVilla";
            this.gridLookUpVilla.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this.gridLookUpVilla.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.gridLookUpVilla.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gridLookUpVilla.Properties.NullText = "";
            this.gridLookUpVilla.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.gridLookUpVilla.Properties.View = this.gridView7;
            this.gridLookUpVilla.Size = new System.Drawing.Size(248, 20);
            this.gridLookUpVilla.TabIndex = 6;
            this.gridLookUpVilla.EditValueChanged += new System.EventHandler(this.gridLookUp_EditValueChanged);
            this.gridLookUpVilla.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.gridLookUpVilla_EditValueChanging);
            this.gridLookUpVilla.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridLookUp_KeyDown);
            // 
            // gridView7
            // 
            this.gridView7.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn13});
            this.gridView7.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView7.Name = "gridView7";
            this.gridView7.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView7.OptionsView.ShowColumnHeaders = false;
            this.gridView7.OptionsView.ShowGroupPanel = false;
            this.gridView7.OptionsView.ShowIndicator = false;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "gridColumn11";
            this.gridColumn13.FieldName = "ObjectNameFull";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 0;
            // 
            // gridLookUpCity
            // 
            this.gridLookUpCity.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingAddress, "City", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.gridLookUpCity.EditValue = "";
            this.gridLookUpCity.Location = new System.Drawing.Point(124, 101);
            this.gridLookUpCity.Name = "gridLookUpCity";
            this.gridLookUpCity.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this.gridLookUpCity.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.gridLookUpCity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gridLookUpCity.Properties.NullText = "";
            this.gridLookUpCity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.gridLookUpCity.Properties.View = this.gridView6;
            this.gridLookUpCity.Size = new System.Drawing.Size(248, 20);
            this.gridLookUpCity.TabIndex = 5;
            this.gridLookUpCity.EditValueChanged += new System.EventHandler(this.gridLookUp_EditValueChanged);
            this.gridLookUpCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridLookUp_KeyDown);
            // 
            // gridView6
            // 
            this.gridView6.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn12});
            this.gridView6.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView6.Name = "gridView6";
            this.gridView6.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView6.OptionsView.ShowColumnHeaders = false;
            this.gridView6.OptionsView.ShowGroupPanel = false;
            this.gridView6.OptionsView.ShowIndicator = false;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "gridColumn11";
            this.gridColumn12.FieldName = "ObjectNameFull";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 0;
            // 
            // gridLookUpArea
            // 
            this.gridLookUpArea.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingAddress, "Area", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.gridLookUpArea.EditValue = "";
            this.gridLookUpArea.Location = new System.Drawing.Point(124, 75);
            this.gridLookUpArea.Name = "gridLookUpArea";
            this.gridLookUpArea.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this.gridLookUpArea.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.gridLookUpArea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gridLookUpArea.Properties.NullText = "";
            this.gridLookUpArea.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.gridLookUpArea.Properties.View = this.gridLookUpEdit1View;
            this.gridLookUpArea.Size = new System.Drawing.Size(248, 20);
            this.gridLookUpArea.TabIndex = 4;
            this.gridLookUpArea.EditValueChanged += new System.EventHandler(this.gridLookUp_EditValueChanged);
            this.gridLookUpArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridLookUp_KeyDown);
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn11});
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.ShowColumnHeaders = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.gridLookUpEdit1View.OptionsView.ShowIndicator = false;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "gridColumn11";
            this.gridColumn11.FieldName = "ObjectNameFull";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 0;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Options.UseTextOptions = true;
            this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl11.Location = new System.Drawing.Point(52, 290);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(70, 13);
            this.labelControl11.TabIndex = 20;
            this.labelControl11.Text = "Новый адрес:";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Options.UseTextOptions = true;
            this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl10.Location = new System.Drawing.Point(40, 262);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(82, 13);
            this.labelControl10.TabIndex = 19;
            this.labelControl10.Text = "Текущий адрес:";
            // 
            // checkIndex
            // 
            this.checkIndex.EditValue = true;
            this.checkIndex.Location = new System.Drawing.Point(230, 24);
            this.checkIndex.Name = "checkIndex";
            this.checkIndex.Properties.Caption = "Автоматически";
            this.checkIndex.Size = new System.Drawing.Size(128, 19);
            this.checkIndex.TabIndex = 2;
            this.checkIndex.CheckedChanged += new System.EventHandler(this.checkIndex_CheckedChanged);
            // 
            // textFlat
            // 
            this.textFlat.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingAddress, "Apartment", true));
            this.textFlat.Location = new System.Drawing.Point(124, 231);
            this.textFlat.Name = "textFlat";
            this.textFlat.Size = new System.Drawing.Size(100, 20);
            this.textFlat.TabIndex = 10;
            this.textFlat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridLookUp_KeyDown);
            // 
            // textCorpus
            // 
            this.textCorpus.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingAddress, "Block", true));
            this.textCorpus.Location = new System.Drawing.Point(124, 205);
            this.textCorpus.Name = "textCorpus";
            this.textCorpus.Size = new System.Drawing.Size(100, 20);
            this.textCorpus.TabIndex = 9;
            this.textCorpus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridLookUp_KeyDown);
            // 
            // textBuildIt
            // 
            this.textBuildIt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingAddress, "Building", true));
            this.textBuildIt.Location = new System.Drawing.Point(124, 179);
            this.textBuildIt.Name = "textBuildIt";
            this.textBuildIt.Size = new System.Drawing.Size(100, 20);
            this.textBuildIt.TabIndex = 8;
            this.textBuildIt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridLookUp_KeyDown);
            // 
            // RegionLookUp
            // 
            this.RegionLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingAddress, "RegionId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.RegionLookUp.Location = new System.Drawing.Point(124, 49);
            this.RegionLookUp.Name = "RegionLookUp";
            this.RegionLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RegionLookUp.Properties.NullText = "";
            this.RegionLookUp.Properties.View = this.gridView1;
            this.RegionLookUp.Size = new System.Drawing.Size(248, 20);
            this.RegionLookUp.TabIndex = 3;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn15,
            this.gridColumn16});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // gridColumn15
            // 
            this.gridColumn15.Caption = "gridColumn15";
            this.gridColumn15.FieldName = "ShortCode";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 0;
            this.gridColumn15.Width = 25;
            // 
            // gridColumn16
            // 
            this.gridColumn16.Caption = "gridColumn16";
            this.gridColumn16.FieldName = "ObjectNameFull";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 1;
            this.gridColumn16.Width = 125;
            // 
            // textEdZip
            // 
            this.textEdZip.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingAddress, "ZipCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEdZip.Location = new System.Drawing.Point(124, 23);
            this.textEdZip.Name = "textEdZip";
            this.textEdZip.Properties.Mask.EditMask = "\\d[0-9]{1,6}";
            this.textEdZip.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.textEdZip.Properties.Mask.ShowPlaceHolders = false;
            this.textEdZip.Properties.MaxLength = 6;
            this.textEdZip.Size = new System.Drawing.Size(100, 20);
            this.textEdZip.TabIndex = 1;
            this.textEdZip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridLookUp_KeyDown);
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl9.Location = new System.Drawing.Point(69, 234);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(49, 13);
            this.labelControl9.TabIndex = 8;
            this.labelControl9.Text = "Квартира";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl8.Location = new System.Drawing.Point(82, 208);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(36, 13);
            this.labelControl8.TabIndex = 7;
            this.labelControl8.Text = "Корпус";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl7.Location = new System.Drawing.Point(98, 182);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(20, 13);
            this.labelControl7.TabIndex = 6;
            this.labelControl7.Text = "Дом";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl6.Location = new System.Drawing.Point(87, 156);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(31, 13);
            this.labelControl6.TabIndex = 5;
            this.labelControl6.Text = "Улица";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.Location = new System.Drawing.Point(23, 130);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(95, 13);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "Населенный пункт";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.Location = new System.Drawing.Point(87, 104);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(31, 13);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "Город";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.Location = new System.Drawing.Point(88, 78);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(30, 13);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Район";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.Location = new System.Drawing.Point(83, 52);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(35, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Регион";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.Location = new System.Drawing.Point(81, 26);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(37, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Индекс";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.buttonOk);
            this.panelControl2.Controls.Add(this.checkKladr);
            this.panelControl2.Controls.Add(this.buttonCancel);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 324);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(570, 45);
            this.panelControl2.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOk.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Apply_16x16;
            this.buttonOk.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.buttonOk.Location = new System.Drawing.Point(351, 14);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(96, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "ОК";
            this.buttonOk.Click += new System.EventHandler(this.buttnOk_Click);
            // 
            // checkKladr
            // 
            this.checkKladr.EditValue = true;
            this.checkKladr.Location = new System.Drawing.Point(124, 16);
            this.checkKladr.Name = "checkKladr";
            this.checkKladr.Properties.Caption = "Адрес соответствует КЛАДР";
            this.checkKladr.Size = new System.Drawing.Size(212, 19);
            this.checkKladr.TabIndex = 2;
            this.checkKladr.CheckedChanged += new System.EventHandler(this.checkKladr_CheckedChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Cancel_16x16;
            this.buttonCancel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.buttonCancel.Location = new System.Drawing.Point(462, 14);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(96, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "gridColumn5";
            this.gridColumn5.FieldName = "ShortCode";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            this.gridColumn5.Width = 35;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "gridColumn6";
            this.gridColumn6.FieldName = "ObjectNameFull";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            this.gridColumn6.Width = 250;
            // 
            // KladrForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(570, 369);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KladrForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ввод адреса";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KladrForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBefore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpVilla.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textFlat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textCorpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBuildIt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegionLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkKladr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingVilla)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingStreet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.TextEdit textEdZip;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.CheckEdit checkIndex;
        private DevExpress.XtraEditors.TextEdit textFlat;
        private DevExpress.XtraEditors.TextEdit textCorpus;
        private DevExpress.XtraEditors.TextEdit textBuildIt;
        private DevExpress.XtraEditors.CheckEdit checkKladr;
        private System.Windows.Forms.BindingSource bindingAddress;
        private System.Windows.Forms.BindingSource bindingRegion;
        private System.Windows.Forms.BindingSource bindingArea;
        private System.Windows.Forms.BindingSource bindingCity;
        private System.Windows.Forms.BindingSource bindingVilla;
        private System.Windows.Forms.BindingSource bindingStreet;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpArea;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpStreet;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpVilla;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpCity;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraEditors.SearchLookUpEdit RegionLookUp;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.TextEdit textEditAfter;
        private DevExpress.XtraEditors.TextEdit textEditBefore;



    }
}
