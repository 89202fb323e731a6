namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
    partial class TdEventCancelBox
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;
        private DevExpress.XtraEditors.GroupControl theTab;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private SDCore.SDDateEdit theSrcDate;

        private DevExpress.XtraEditors.SimpleButton theEditGuid;
        private SDCore.SDTextEdit theUuid;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton theFindEvGuid;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private SDCore.SDDateEdit theCancelDate;
        private DevExpress.XtraEditors.CheckEdit theIsPartTime;
        private Main.Common.Controls.OiSearchLookupEdit theKind;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfStatusCode;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfStatusCode_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfStatusCode_Name;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private Main.Common.Controls.OiSearchLookupEdit theNorthCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private Main.Common.Controls.OiSearchLookupEdit thePartTime;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraEditors.LabelControl labelControl31;

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Конструктор класса.
        /// </summary>
        public TdEventCancelBox() : this(false) {}

        /// <summary> 
        /// Конструктор класса.
        /// </summary>
        /// <param name="aIsOptions">Признак управления объектом в контексте списка.</param>
        public TdEventCancelBox(bool aIsOptions)
        {
            fIsOptions = aIsOptions;

            InitializeComponent();
            CorrectDataBindingMode();
            RegisterBindSources(theControlBS,
                                theRecordBS);

            NeedPropertyChangedEvent = true;
        }

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.theTab = new DevExpress.XtraEditors.GroupControl();
            this.thePartTime = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.theNorthCode = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.theIsPartTime = new DevExpress.XtraEditors.CheckEdit();
            this.theKind = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
            this.theViewOfStatusCode = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfStatusCode_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfStatusCode_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theCancelDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
            this.theFindEvGuid = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.theSrcDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
            this.theEditGuid = new DevExpress.XtraEditors.SimpleButton();
            this.theUuid = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTab)).BeginInit();
            this.theTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thePartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theNorthCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsPartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theKind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCancelDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCancelDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSrcDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSrcDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theUuid.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theRecordBS
            //
            this.theRecordBS.DataSource = typeof(TdEventRec);
            // 
            // theControlBS
            //
            this.theControlBS.DataSource = typeof(Main.Pfr.SDCore.BindableRecordBoxBase);
            // 
            // theTab
            // 
            this.theTab.Controls.Add(this.thePartTime);
            this.theTab.Controls.Add(this.labelControl31);
            this.theTab.Controls.Add(this.theNorthCode);
            this.theTab.Controls.Add(this.labelControl6);
            this.theTab.Controls.Add(this.theIsPartTime);
            this.theTab.Controls.Add(this.theKind);
            this.theTab.Controls.Add(this.labelControl2);
            this.theTab.Controls.Add(this.labelControl1);
            this.theTab.Controls.Add(this.theCancelDate);
            this.theTab.Controls.Add(this.theFindEvGuid);
            this.theTab.Controls.Add(this.labelControl8);
            this.theTab.Controls.Add(this.theSrcDate);
            this.theTab.Controls.Add(this.theEditGuid);
            this.theTab.Controls.Add(this.theUuid);
            this.theTab.Controls.Add(this.labelControl4);
            this.theTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.theTab.Location = new System.Drawing.Point(0, 0);
            this.theTab.Name = "theTab";
            this.theTab.Size = new System.Drawing.Size(860, 181);
            this.theTab.TabIndex = 0;
            this.theTab.Text = "Мероприятие кадрового учета, которое отменяется";
            // 
            // thePartTime
            //
            this.thePartTime.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePartTime.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "PartTime", true));
            this.thePartTime.EditValue = "";
            this.thePartTime.Location = new System.Drawing.Point(307, 153);
            this.thePartTime.Name = "thePartTime";
            this.thePartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.thePartTime.Properties.NullText = "";
            this.thePartTime.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
            this.thePartTime.Properties.ShowClearButton = false;
            this.thePartTime.Properties.ShowFooter = false;
            this.thePartTime.Properties.View = this.gridView4;
            this.thePartTime.Size = new System.Drawing.Size(404, 20);
            this.thePartTime.TabIndex = 8;
            // 
            // gridView4
            // 
            this.gridView4.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7,
            this.gridColumn8});
            this.gridView4.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView4.Name = "gridView4";
            this.gridView4.OptionsFind.FindDelay = 200;
            this.gridView4.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView4.OptionsView.ShowColumnHeaders = false;
            this.gridView4.OptionsView.ShowGroupPanel = false;
            this.gridView4.OptionsView.ShowIndicator = false;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "gridColumn1";
            this.gridColumn7.FieldName = "Key";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 0;
            this.gridColumn7.Width = 40;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "gridColumn2";
            this.gridColumn8.FieldName = "Value";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 1;
            this.gridColumn8.Width = 360;
            // 
            // labelControl31
            // 
            this.labelControl31.Appearance.Options.UseTextOptions = true;
            this.labelControl31.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl31.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl31.Location = new System.Drawing.Point(0, 156);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(301, 13);
            this.labelControl31.TabIndex = 132;
            this.labelControl31.Text = "Совместительство:";
            // 
            // theNorthCode
            //
            this.theNorthCode.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theNorthCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "NorthCode", true));
            this.theNorthCode.EditValue = "";
            this.theNorthCode.Location = new System.Drawing.Point(307, 127);
            this.theNorthCode.Name = "theNorthCode";
            this.theNorthCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theNorthCode.Properties.NullText = "";
            this.theNorthCode.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
            this.theNorthCode.Properties.ShowClearButton = false;
            this.theNorthCode.Properties.ShowFooter = false;
            this.theNorthCode.Properties.View = this.gridView1;
            this.theNorthCode.Size = new System.Drawing.Size(404, 20);
            this.theNorthCode.TabIndex = 6;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsFind.FindDelay = 200;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "gridColumn1";
            this.gridColumn1.FieldName = "Key";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 40;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "gridColumn2";
            this.gridColumn2.FieldName = "Value";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 360;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl6.Location = new System.Drawing.Point(0, 130);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(301, 13);
            this.labelControl6.TabIndex = 81;
            this.labelControl6.Text = "Работа в районах Крайнего Севера:";
            // 
            // theIsPartTime
            //
            this.theIsPartTime.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theIsPartTime.Location = new System.Drawing.Point(731, 124);
            this.theIsPartTime.Name = "theIsPartTime";
            this.theIsPartTime.Properties.Appearance.Options.UseTextOptions = true;
            this.theIsPartTime.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theIsPartTime.Properties.Caption = "Является совместителем";
            this.theIsPartTime.Size = new System.Drawing.Size(157, 19);
            this.theIsPartTime.TabIndex = 7;
            this.theIsPartTime.Visible = false;
            // 
            // theKind
            //
            this.theKind.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theKind.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Kind", true));
            this.theKind.EditValue = "";
            this.theKind.Location = new System.Drawing.Point(307, 101);
            this.theKind.Name = "theKind";
            this.theKind.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theKind.Properties.NullText = "";
            this.theKind.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
            this.theKind.Properties.ShowClearButton = false;
            this.theKind.Properties.ShowFooter = false;
            this.theKind.Properties.View = this.theViewOfStatusCode;
            this.theKind.Size = new System.Drawing.Size(404, 20);
            this.theKind.TabIndex = 5;
            // 
            // theViewOfStatusCode
            // 
            this.theViewOfStatusCode.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfStatusCode_Id,
            this.theColOfStatusCode_Name});
            this.theViewOfStatusCode.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfStatusCode.Name = "theViewOfStatusCode";
            this.theViewOfStatusCode.OptionsFind.FindDelay = 200;
            this.theViewOfStatusCode.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfStatusCode.OptionsView.ShowColumnHeaders = false;
            this.theViewOfStatusCode.OptionsView.ShowGroupPanel = false;
            this.theViewOfStatusCode.OptionsView.ShowIndicator = false;
            // 
            // theColOfStatusCode_Id
            // 
            this.theColOfStatusCode_Id.Caption = "gridColumn1";
            this.theColOfStatusCode_Id.FieldName = "Key";
            this.theColOfStatusCode_Id.Name = "theColOfStatusCode_Id";
            this.theColOfStatusCode_Id.Width = 40;
            // 
            // theColOfStatusCode_Name
            // 
            this.theColOfStatusCode_Name.Caption = "gridColumn2";
            this.theColOfStatusCode_Name.FieldName = "Value";
            this.theColOfStatusCode_Name.Name = "theColOfStatusCode_Name";
            this.theColOfStatusCode_Name.Visible = true;
            this.theColOfStatusCode_Name.VisibleIndex = 0;
            this.theColOfStatusCode_Name.Width = 360;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(0, 104);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(301, 13);
            this.labelControl2.TabIndex = 77;
            this.labelControl2.Text = "Вид:";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(0, 78);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(301, 13);
            this.labelControl1.TabIndex = 63;
            this.labelControl1.Text = "Дата отмены мероприятия:";
            // 
            // theCancelDate
            //
            this.theCancelDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCancelDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "EvDate", true));
            this.theCancelDate.EditValue = null;
            this.theCancelDate.Location = new System.Drawing.Point(307, 75);
            this.theCancelDate.Name = "theCancelDate";
            this.theCancelDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCancelDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCancelDate.Size = new System.Drawing.Size(122, 20);
            this.theCancelDate.TabIndex = 4;
            // 
            // theFindEvGuid
            // 
            this.theFindEvGuid.Location = new System.Drawing.Point(719, 17);
            this.theFindEvGuid.Name = "theFindEvGuid";
            this.theFindEvGuid.Size = new System.Drawing.Size(127, 31);
            this.theFindEvGuid.TabIndex = 1;
            this.theFindEvGuid.Text = "Найти...";
            this.theFindEvGuid.Click += new System.EventHandler(this.theFindEvGuid_Click);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl8.Location = new System.Drawing.Point(0, 52);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(301, 13);
            this.labelControl8.TabIndex = 60;
            this.labelControl8.Text = "Дата мероприятия, подлежащего отмене:";
            // 
            // theSrcDate
            //
            this.theSrcDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSrcDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "SrcDate", true));
            this.theSrcDate.EditValue = null;
            this.theSrcDate.Location = new System.Drawing.Point(307, 49);
            this.theSrcDate.Name = "theSrcDate";
            this.theSrcDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theSrcDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theSrcDate.Size = new System.Drawing.Size(122, 20);
            this.theSrcDate.TabIndex = 3;
            // 
            // theEditGuid
            // 
            this.theEditGuid.Location = new System.Drawing.Point(719, 52);
            this.theEditGuid.Name = "theEditGuid";
            this.theEditGuid.Size = new System.Drawing.Size(127, 31);
            this.theEditGuid.TabIndex = 2;
            this.theEditGuid.Text = "Изменить вручную...";
            this.theEditGuid.Click += new System.EventHandler(this.theEditGuid_Click);
            // 
            // theUuid
            //
            this.theUuid.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Uuid", true));
            this.theUuid.Location = new System.Drawing.Point(307, 23);
            this.theUuid.Name = "theUuid";
            this.theUuid.Properties.ReadOnly = true;
            this.theUuid.Size = new System.Drawing.Size(404, 20);
            this.theUuid.TabIndex = 0;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(0, 26);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(301, 13);
            this.labelControl4.TabIndex = 59;
            this.labelControl4.Text = "UUID отменяемого мероприятия:";
            // 
            // TdEventCancelBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theTab);
            this.Name = "TdEventCancelBox";
            this.Size = new System.Drawing.Size(860, 181);
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTab)).EndInit();
            this.theTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thePartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theNorthCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsPartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theKind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCancelDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCancelDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSrcDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSrcDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theUuid.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
