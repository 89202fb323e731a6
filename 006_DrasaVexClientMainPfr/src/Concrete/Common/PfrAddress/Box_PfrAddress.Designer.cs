using DrasaVex.Client.Main.Pfr.SDCore;
namespace DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress {
    partial class Box_PfrAddress {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #region Designer support code
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.theAddressType = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theViewOfAddressType = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfResidentStatus_Key = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfResidentStatus_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thePanelAddrType = new DevExpress.XtraEditors.PanelControl();
            this.thePanelStructured = new DevExpress.XtraEditors.PanelControl();
            this.theStructStreet = new DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress.AddrPairControl();
            this.theStructLocality = new DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress.AddrPairControl();
            this.theStructCity = new DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress.AddrPairControl();
            this.theStructArea = new DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress.AddrPairControl();
            this.theStructFlat = new SDTextEdit();
            this.theStructZipCode = new SDTextEdit();
            this.theStructBuild = new SDTextEdit();
            this.theLZipCode = new DevExpress.XtraEditors.LabelControl();
            this.theStructRegion = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfRegion = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfRegion_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfRegion_FullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theStructHouse = new SDTextEdit();
            this.theLRegion = new DevExpress.XtraEditors.LabelControl();
            this.theLFlat = new DevExpress.XtraEditors.LabelControl();
            this.theLBuild = new DevExpress.XtraEditors.LabelControl();
            this.theLArea = new DevExpress.XtraEditors.LabelControl();
            this.theLHouse = new DevExpress.XtraEditors.LabelControl();
            this.theLCity = new DevExpress.XtraEditors.LabelControl();
            this.theLLocality = new DevExpress.XtraEditors.LabelControl();
            this.theLStreet = new DevExpress.XtraEditors.LabelControl();
            this.thePanelKladr = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAddressType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfAddressType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePanelAddrType)).BeginInit();
            this.thePanelAddrType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thePanelStructured)).BeginInit();
            this.thePanelStructured.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theStructStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructLocality.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructFlat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructZipCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructBuild.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructHouse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePanelKladr)).BeginInit();
            this.thePanelKladr.SuspendLayout();
            this.SuspendLayout();
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(Rec);
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Options.UseTextOptions = true;
            this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl15.Location = new System.Drawing.Point(0, 3);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(70, 13);
            this.labelControl15.TabIndex = 49;
            this.labelControl15.Text = "Тип адреса:";
            // 
            // theAddressType
            // 
            this.theAddressType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theAddressType.Location = new System.Drawing.Point(76, 0);
            this.theAddressType.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.theAddressType.Name = "theAddressType";
            this.theAddressType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theAddressType.Properties.NullText = "";
            this.theAddressType.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.theAddressType.Properties.View = this.theViewOfAddressType;
            this.theAddressType.Size = new System.Drawing.Size(192, 20);
            this.theAddressType.TabIndex = 0;
            this.theAddressType.EditValueChanged += new System.EventHandler(this.theAddressType_EditValueChanged);
            // 
            // theViewOfAddressType
            // 
            this.theViewOfAddressType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfResidentStatus_Key,
            this.theColOfResidentStatus_Value});
            this.theViewOfAddressType.DetailHeight = 200;
            this.theViewOfAddressType.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfAddressType.Name = "theViewOfAddressType";
            this.theViewOfAddressType.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfAddressType.OptionsView.ShowColumnHeaders = false;
            this.theViewOfAddressType.OptionsView.ShowGroupPanel = false;
            this.theViewOfAddressType.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theViewOfAddressType.OptionsView.ShowIndicator = false;
            // 
            // theColOfResidentStatus_Key
            // 
            this.theColOfResidentStatus_Key.Caption = "ID";
            this.theColOfResidentStatus_Key.FieldName = "Key";
            this.theColOfResidentStatus_Key.Name = "theColOfResidentStatus_Key";
            // 
            // theColOfResidentStatus_Value
            // 
            this.theColOfResidentStatus_Value.Caption = "Наименование";
            this.theColOfResidentStatus_Value.FieldName = "Value";
            this.theColOfResidentStatus_Value.Name = "theColOfResidentStatus_Value";
            this.theColOfResidentStatus_Value.Visible = true;
            this.theColOfResidentStatus_Value.VisibleIndex = 0;
            // 
            // thePanelAddrType
            // 
            this.thePanelAddrType.AutoSize = true;
            this.thePanelAddrType.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thePanelAddrType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.thePanelAddrType.Controls.Add(this.theAddressType);
            this.thePanelAddrType.Controls.Add(this.labelControl15);
            this.thePanelAddrType.Location = new System.Drawing.Point(0, 0);
            this.thePanelAddrType.Margin = new System.Windows.Forms.Padding(0);
            this.thePanelAddrType.Name = "thePanelAddrType";
            this.thePanelAddrType.Size = new System.Drawing.Size(271, 23);
            this.thePanelAddrType.TabIndex = 50;
            // 
            // thePanelStructured
            // 
            this.thePanelStructured.AutoSize = true;
            this.thePanelStructured.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thePanelStructured.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.thePanelStructured.Controls.Add(this.theStructStreet);
            this.thePanelStructured.Controls.Add(this.theStructLocality);
            this.thePanelStructured.Controls.Add(this.theStructCity);
            this.thePanelStructured.Controls.Add(this.theStructArea);
            this.thePanelStructured.Controls.Add(this.theStructFlat);
            this.thePanelStructured.Controls.Add(this.theStructZipCode);
            this.thePanelStructured.Controls.Add(this.theStructBuild);
            this.thePanelStructured.Controls.Add(this.theLZipCode);
            this.thePanelStructured.Controls.Add(this.theStructRegion);
            this.thePanelStructured.Controls.Add(this.theStructHouse);
            this.thePanelStructured.Controls.Add(this.theLRegion);
            this.thePanelStructured.Controls.Add(this.theLFlat);
            this.thePanelStructured.Controls.Add(this.theLBuild);
            this.thePanelStructured.Controls.Add(this.theLArea);
            this.thePanelStructured.Controls.Add(this.theLHouse);
            this.thePanelStructured.Controls.Add(this.theLCity);
            this.thePanelStructured.Controls.Add(this.theLLocality);
            this.thePanelStructured.Controls.Add(this.theLStreet);
            this.thePanelStructured.Location = new System.Drawing.Point(0, 23);
            this.thePanelStructured.Margin = new System.Windows.Forms.Padding(0);
            this.thePanelStructured.Name = "thePanelStructured";
            this.thePanelStructured.Size = new System.Drawing.Size(542, 104);
            this.thePanelStructured.TabIndex = 51;
            this.thePanelStructured.Visible = false;
            // 
            // theStructStreet
            // 
            this.theStructStreet.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theStructStreet.Location = new System.Drawing.Point(347, 55);
            this.theStructStreet.Name = "theStructStreet";
            this.theStructStreet.Size = new System.Drawing.Size(192, 20);
            this.theStructStreet.TabIndex = 6;
            this.theStructStreet.EditValueChanged += new System.EventHandler(this.theStructStreet_EditValueChanged);
            // 
            // theStructLocality
            // 
            this.theStructLocality.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theStructLocality.Location = new System.Drawing.Point(76, 55);
            this.theStructLocality.Name = "theStructLocality";
            this.theStructLocality.Size = new System.Drawing.Size(192, 20);
            this.theStructLocality.TabIndex = 5;
            this.theStructLocality.EditValueChanged += new System.EventHandler(this.theStructLocality_EditValueChanged);
            // 
            // theStructCity
            // 
            this.theStructCity.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theStructCity.Location = new System.Drawing.Point(347, 29);
            this.theStructCity.Name = "theStructCity";
            this.theStructCity.Size = new System.Drawing.Size(192, 20);
            this.theStructCity.TabIndex = 4;
            this.theStructCity.EditValueChanged += new System.EventHandler(this.theStructCity_EditValueChanged);
            // 
            // theStructArea
            // 
            this.theStructArea.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theStructArea.Location = new System.Drawing.Point(76, 29);
            this.theStructArea.Name = "theStructArea";
            this.theStructArea.Size = new System.Drawing.Size(192, 20);
            this.theStructArea.TabIndex = 3;
            this.theStructArea.EditValueChanged += new System.EventHandler(this.theStructArea_EditValueChanged);
            // 
            // theStructFlat
            // 
            this.theStructFlat.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theStructFlat.Location = new System.Drawing.Point(271, 81);
            this.theStructFlat.Name = "theStructFlat";
            this.theStructFlat.Size = new System.Drawing.Size(46, 20);
            this.theStructFlat.TabIndex = 9;
            this.theStructFlat.EditValueChanged += new System.EventHandler(this.theStructFlat_EditValueChanged);
            // 
            // theStructZipCode
            // 
            this.theStructZipCode.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theStructZipCode.EditValue = "";
            this.theStructZipCode.Location = new System.Drawing.Point(76, 3);
            this.theStructZipCode.Name = "theStructZipCode";
            this.theStructZipCode.Size = new System.Drawing.Size(55, 20);
            this.theStructZipCode.TabIndex = 1;
            this.theStructZipCode.EditValueChanged += new System.EventHandler(this.theStructZipCode_EditValueChanged);
            // 
            // theStructBuild
            // 
            this.theStructBuild.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theStructBuild.Location = new System.Drawing.Point(178, 81);
            this.theStructBuild.Name = "theStructBuild";
            this.theStructBuild.Size = new System.Drawing.Size(49, 20);
            this.theStructBuild.TabIndex = 8;
            this.theStructBuild.EditValueChanged += new System.EventHandler(this.theStructBuild_EditValueChanged);
            // 
            // theLZipCode
            // 
            this.theLZipCode.Appearance.Options.UseTextOptions = true;
            this.theLZipCode.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLZipCode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLZipCode.Location = new System.Drawing.Point(0, 6);
            this.theLZipCode.Name = "theLZipCode";
            this.theLZipCode.Size = new System.Drawing.Size(70, 13);
            this.theLZipCode.TabIndex = 60;
            this.theLZipCode.Text = "Индекс:";
            // 
            // theStructRegion
            // 
            this.theStructRegion.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theStructRegion.Location = new System.Drawing.Point(347, 3);
            this.theStructRegion.Name = "theStructRegion";
            this.theStructRegion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theStructRegion.Properties.NullText = "";
            this.theStructRegion.Properties.ShowClearButton = false;
            this.theStructRegion.Properties.ShowFooter = false;
            this.theStructRegion.Properties.View = this.theViewOfRegion;
            this.theStructRegion.Size = new System.Drawing.Size(192, 20);
            this.theStructRegion.TabIndex = 2;
            this.theStructRegion.EditValueChanged += new System.EventHandler(this.theStructRegion_EditValueChanged);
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
            // theStructHouse
            // 
            this.theStructHouse.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theStructHouse.Location = new System.Drawing.Point(76, 81);
            this.theStructHouse.Name = "theStructHouse";
            this.theStructHouse.Size = new System.Drawing.Size(49, 20);
            this.theStructHouse.TabIndex = 7;
            this.theStructHouse.EditValueChanged += new System.EventHandler(this.theStructHouse_EditValueChanged);
            // 
            // theLRegion
            // 
            this.theLRegion.Appearance.Options.UseTextOptions = true;
            this.theLRegion.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLRegion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLRegion.Location = new System.Drawing.Point(271, 6);
            this.theLRegion.Name = "theLRegion";
            this.theLRegion.Size = new System.Drawing.Size(70, 13);
            this.theLRegion.TabIndex = 62;
            this.theLRegion.Text = "Регион:";
            // 
            // theLFlat
            // 
            this.theLFlat.Appearance.Options.UseTextOptions = true;
            this.theLFlat.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLFlat.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLFlat.Location = new System.Drawing.Point(233, 84);
            this.theLFlat.Name = "theLFlat";
            this.theLFlat.Size = new System.Drawing.Size(32, 13);
            this.theLFlat.TabIndex = 69;
            this.theLFlat.Text = "Кв.:";
            // 
            // theLBuild
            // 
            this.theLBuild.Appearance.Options.UseTextOptions = true;
            this.theLBuild.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLBuild.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLBuild.Location = new System.Drawing.Point(132, 84);
            this.theLBuild.Name = "theLBuild";
            this.theLBuild.Size = new System.Drawing.Size(40, 13);
            this.theLBuild.TabIndex = 68;
            this.theLBuild.Text = "Корп.:";
            // 
            // theLArea
            // 
            this.theLArea.Appearance.Options.UseTextOptions = true;
            this.theLArea.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLArea.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLArea.Location = new System.Drawing.Point(0, 32);
            this.theLArea.Name = "theLArea";
            this.theLArea.Size = new System.Drawing.Size(70, 13);
            this.theLArea.TabIndex = 63;
            this.theLArea.Text = "Район:";
            // 
            // theLHouse
            // 
            this.theLHouse.Appearance.Options.UseTextOptions = true;
            this.theLHouse.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLHouse.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLHouse.Location = new System.Drawing.Point(33, 84);
            this.theLHouse.Name = "theLHouse";
            this.theLHouse.Size = new System.Drawing.Size(37, 13);
            this.theLHouse.TabIndex = 67;
            this.theLHouse.Text = "Дом:";
            // 
            // theLCity
            // 
            this.theLCity.Appearance.Options.UseTextOptions = true;
            this.theLCity.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLCity.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLCity.Location = new System.Drawing.Point(271, 32);
            this.theLCity.Name = "theLCity";
            this.theLCity.Size = new System.Drawing.Size(70, 13);
            this.theLCity.TabIndex = 64;
            this.theLCity.Text = "Город:";
            // 
            // theLLocality
            // 
            this.theLLocality.Appearance.Options.UseTextOptions = true;
            this.theLLocality.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLLocality.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLLocality.Location = new System.Drawing.Point(0, 58);
            this.theLLocality.Name = "theLLocality";
            this.theLLocality.Size = new System.Drawing.Size(70, 13);
            this.theLLocality.TabIndex = 65;
            this.theLLocality.Text = "Нас. пункт:";
            // 
            // theLStreet
            // 
            this.theLStreet.Appearance.Options.UseTextOptions = true;
            this.theLStreet.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLStreet.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLStreet.Location = new System.Drawing.Point(271, 58);
            this.theLStreet.Name = "theLStreet";
            this.theLStreet.Size = new System.Drawing.Size(70, 13);
            this.theLStreet.TabIndex = 66;
            this.theLStreet.Text = "Улица:";
            // 
            // thePanelKladr
            // 
            this.thePanelKladr.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.thePanelKladr.Controls.Add(this.labelControl1);
            this.thePanelKladr.Location = new System.Drawing.Point(0, 145);
            this.thePanelKladr.Margin = new System.Windows.Forms.Padding(0);
            this.thePanelKladr.Name = "thePanelKladr";
            this.thePanelKladr.Size = new System.Drawing.Size(542, 95);
            this.thePanelKladr.TabIndex = 52;
            this.thePanelKladr.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(30, 21);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(262, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Здесь будет адрес по КЛАДРу, когда он появится.";
            // 
            // Box_PfrAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.thePanelKladr);
            this.Controls.Add(this.thePanelStructured);
            this.Controls.Add(this.thePanelAddrType);
            this.Name = "Box_PfrAddress";
            this.Size = new System.Drawing.Size(937, 501);
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAddressType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfAddressType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePanelAddrType)).EndInit();
            this.thePanelAddrType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thePanelStructured)).EndInit();
            this.thePanelStructured.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theStructStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructLocality.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructFlat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructZipCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructBuild.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStructHouse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePanelKladr)).EndInit();
            this.thePanelKladr.ResumeLayout(false);
            this.thePanelKladr.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.GridLookUpEdit theAddressType;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfAddressType;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Key;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Value;
        private DevExpress.XtraEditors.PanelControl thePanelAddrType;
        private DevExpress.XtraEditors.PanelControl thePanelStructured;
        private SDTextEdit theStructFlat;
        private SDTextEdit theStructBuild;
        private SDTextEdit theStructHouse;
        private DevExpress.XtraEditors.LabelControl theLFlat;
        private DevExpress.XtraEditors.LabelControl theLBuild;
        private DevExpress.XtraEditors.LabelControl theLHouse;
        private DevExpress.XtraEditors.LabelControl theLStreet;
        private DevExpress.XtraEditors.LabelControl theLLocality;
        private DevExpress.XtraEditors.LabelControl theLCity;
        private DevExpress.XtraEditors.LabelControl theLArea;
        private DevExpress.XtraEditors.LabelControl theLRegion;
        private DevExpress.XtraEditors.SearchLookUpEdit theStructRegion;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfRegion;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfRegion_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfRegion_FullName;
        private SDTextEdit theStructZipCode;
        private DevExpress.XtraEditors.LabelControl theLZipCode;
        private AddrPairControl theStructArea;
        private AddrPairControl theStructStreet;
        private AddrPairControl theStructLocality;
        private AddrPairControl theStructCity;
        private DevExpress.XtraEditors.PanelControl thePanelKladr;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
