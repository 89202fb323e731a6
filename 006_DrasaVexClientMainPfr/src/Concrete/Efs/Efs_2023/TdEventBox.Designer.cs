namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
  partial class TdEventBox
  {
    /// <summary> 
    /// Обязательная переменная конструктора.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Код, автоматически созданный конструктором компонентов

    /// <summary> 
    /// Требуемый метод для поддержки конструктора - не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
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
      this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
      this.theBasdoc2Date = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
      this.theBasdoc2Number = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
      this.theBasdoc2Series = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
      this.theBasdoc2Name = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
      this.theBasdoc1Date = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
      this.theBasdoc1Number = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
      this.theBasdoc1Series = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
      this.theBasdoc1Name = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
      this.theEndDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
      this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
      this.theBegDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
      this.theDismReason = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
      this.theDismReasonCode = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
      this.theDismBMiniPara = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
      this.theDismBSubPara = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
      this.theDismBPara = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
      this.theDismBPart = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
      this.theDismBSect = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
      this.theDismBasisName = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
      this.theDismBType = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
      this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
      this.theFuncCodeGpc = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
      this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
      this.theFuncCode = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
      this.theJobDescription = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.theDivision = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
      this.theIsPartTime = new DevExpress.XtraEditors.CheckEdit();
      this.thePost = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theNorthCode = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
      this.theDetails = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.theKind = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
      this.theViewOfStatusCode = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.theColOfStatusCode_Id = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theColOfStatusCode_Name = new DevExpress.XtraGrid.Columns.GridColumn();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
      this.theEvDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
      this.theEditGuid = new DevExpress.XtraEditors.SimpleButton();
      this.theUuid = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTab)).BeginInit();
      this.theTab.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.thePartTime.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc2Date.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc2Date.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc2Number.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc2Series.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc2Name.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc1Date.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc1Date.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc1Number.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc1Series.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc1Name.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theEndDate.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theEndDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBegDate.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBegDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismReason.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismReasonCode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBMiniPara.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBSubPara.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBPara.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBPart.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBSect.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBasisName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theFuncCodeGpc.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theFuncCode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theJobDescription.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDivision.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIsPartTime.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.thePost.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theNorthCode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDetails.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theKind.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theViewOfStatusCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theEvDate.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theEvDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theUuid.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // theRecordBS
      // 
      this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023.TdEventRec);
      // 
      // theControlBS
      // 
      this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
      // 
      // theTab
      // 
      this.theTab.Controls.Add(this.thePartTime);
      this.theTab.Controls.Add(this.labelControl31);
      this.theTab.Controls.Add(this.labelControl27);
      this.theTab.Controls.Add(this.theBasdoc2Date);
      this.theTab.Controls.Add(this.theBasdoc2Number);
      this.theTab.Controls.Add(this.labelControl28);
      this.theTab.Controls.Add(this.theBasdoc2Series);
      this.theTab.Controls.Add(this.labelControl29);
      this.theTab.Controls.Add(this.theBasdoc2Name);
      this.theTab.Controls.Add(this.labelControl30);
      this.theTab.Controls.Add(this.labelControl26);
      this.theTab.Controls.Add(this.theBasdoc1Date);
      this.theTab.Controls.Add(this.theBasdoc1Number);
      this.theTab.Controls.Add(this.labelControl25);
      this.theTab.Controls.Add(this.theBasdoc1Series);
      this.theTab.Controls.Add(this.labelControl24);
      this.theTab.Controls.Add(this.theBasdoc1Name);
      this.theTab.Controls.Add(this.labelControl23);
      this.theTab.Controls.Add(this.labelControl22);
      this.theTab.Controls.Add(this.theEndDate);
      this.theTab.Controls.Add(this.labelControl21);
      this.theTab.Controls.Add(this.theBegDate);
      this.theTab.Controls.Add(this.theDismReason);
      this.theTab.Controls.Add(this.labelControl20);
      this.theTab.Controls.Add(this.theDismReasonCode);
      this.theTab.Controls.Add(this.labelControl19);
      this.theTab.Controls.Add(this.theDismBMiniPara);
      this.theTab.Controls.Add(this.labelControl18);
      this.theTab.Controls.Add(this.theDismBSubPara);
      this.theTab.Controls.Add(this.labelControl17);
      this.theTab.Controls.Add(this.theDismBPara);
      this.theTab.Controls.Add(this.labelControl16);
      this.theTab.Controls.Add(this.theDismBPart);
      this.theTab.Controls.Add(this.labelControl15);
      this.theTab.Controls.Add(this.theDismBSect);
      this.theTab.Controls.Add(this.labelControl14);
      this.theTab.Controls.Add(this.theDismBasisName);
      this.theTab.Controls.Add(this.labelControl13);
      this.theTab.Controls.Add(this.theDismBType);
      this.theTab.Controls.Add(this.labelControl12);
      this.theTab.Controls.Add(this.labelControl11);
      this.theTab.Controls.Add(this.theFuncCodeGpc);
      this.theTab.Controls.Add(this.labelControl10);
      this.theTab.Controls.Add(this.theFuncCode);
      this.theTab.Controls.Add(this.labelControl9);
      this.theTab.Controls.Add(this.theJobDescription);
      this.theTab.Controls.Add(this.labelControl1);
      this.theTab.Controls.Add(this.theDivision);
      this.theTab.Controls.Add(this.labelControl7);
      this.theTab.Controls.Add(this.theIsPartTime);
      this.theTab.Controls.Add(this.thePost);
      this.theTab.Controls.Add(this.theNorthCode);
      this.theTab.Controls.Add(this.labelControl6);
      this.theTab.Controls.Add(this.labelControl5);
      this.theTab.Controls.Add(this.theDetails);
      this.theTab.Controls.Add(this.labelControl3);
      this.theTab.Controls.Add(this.theKind);
      this.theTab.Controls.Add(this.labelControl2);
      this.theTab.Controls.Add(this.labelControl8);
      this.theTab.Controls.Add(this.theEvDate);
      this.theTab.Controls.Add(this.theEditGuid);
      this.theTab.Controls.Add(this.theUuid);
      this.theTab.Controls.Add(this.labelControl4);
      this.theTab.Dock = System.Windows.Forms.DockStyle.Fill;
      this.theTab.Location = new System.Drawing.Point(0, 0);
      this.theTab.Name = "theTab";
      this.theTab.Size = new System.Drawing.Size(860, 482);
      this.theTab.TabIndex = 0;
      this.theTab.Text = "Мероприятие кадрового учета";
      // 
      // thePartTime
      // 
      this.thePartTime.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.thePartTime.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "PartTime", true));
      this.thePartTime.EditValue = "";
      this.thePartTime.Location = new System.Drawing.Point(308, 187);
      this.thePartTime.Name = "thePartTime";
      this.thePartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.thePartTime.Properties.NullText = "";
      this.thePartTime.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
      this.thePartTime.Properties.ShowClearButton = false;
      this.thePartTime.Properties.ShowFooter = false;
      this.thePartTime.Properties.View = this.gridView4;
      this.thePartTime.Size = new System.Drawing.Size(404, 20);
      this.thePartTime.TabIndex = 6;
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
      this.labelControl31.Location = new System.Drawing.Point(1, 190);
      this.labelControl31.Name = "labelControl31";
      this.labelControl31.Size = new System.Drawing.Size(301, 13);
      this.labelControl31.TabIndex = 130;
      this.labelControl31.Text = "Совместительство:";
      // 
      // labelControl27
      // 
      this.labelControl27.Appearance.Options.UseTextOptions = true;
      this.labelControl27.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl27.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl27.Location = new System.Drawing.Point(702, 458);
      this.labelControl27.Name = "labelControl27";
      this.labelControl27.Size = new System.Drawing.Size(42, 13);
      this.labelControl27.TabIndex = 128;
      this.labelControl27.Text = "Дата:";
      // 
      // theBasdoc2Date
      // 
      this.theBasdoc2Date.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theBasdoc2Date.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Bd2_IssueDate", true));
      this.theBasdoc2Date.EditValue = null;
      this.theBasdoc2Date.Location = new System.Drawing.Point(751, 455);
      this.theBasdoc2Date.Name = "theBasdoc2Date";
      this.theBasdoc2Date.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theBasdoc2Date.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theBasdoc2Date.Size = new System.Drawing.Size(94, 20);
      this.theBasdoc2Date.TabIndex = 29;
      // 
      // theBasdoc2Number
      // 
      this.theBasdoc2Number.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theBasdoc2Number.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Bd2_Number", true));
      this.theBasdoc2Number.Location = new System.Drawing.Point(626, 455);
      this.theBasdoc2Number.Name = "theBasdoc2Number";
      this.theBasdoc2Number.Size = new System.Drawing.Size(70, 20);
      this.theBasdoc2Number.TabIndex = 28;
      // 
      // labelControl28
      // 
      this.labelControl28.Appearance.Options.UseTextOptions = true;
      this.labelControl28.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl28.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl28.Location = new System.Drawing.Point(572, 458);
      this.labelControl28.Name = "labelControl28";
      this.labelControl28.Size = new System.Drawing.Size(48, 13);
      this.labelControl28.TabIndex = 126;
      this.labelControl28.Text = "Номер:";
      // 
      // theBasdoc2Series
      // 
      this.theBasdoc2Series.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theBasdoc2Series.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Bd2_Series", true));
      this.theBasdoc2Series.Location = new System.Drawing.Point(520, 455);
      this.theBasdoc2Series.Name = "theBasdoc2Series";
      this.theBasdoc2Series.Size = new System.Drawing.Size(46, 20);
      this.theBasdoc2Series.TabIndex = 27;
      // 
      // labelControl29
      // 
      this.labelControl29.Appearance.Options.UseTextOptions = true;
      this.labelControl29.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl29.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl29.Location = new System.Drawing.Point(468, 458);
      this.labelControl29.Name = "labelControl29";
      this.labelControl29.Size = new System.Drawing.Size(46, 13);
      this.labelControl29.TabIndex = 124;
      this.labelControl29.Text = "Серия:";
      // 
      // theBasdoc2Name
      // 
      this.theBasdoc2Name.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theBasdoc2Name.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Bd2_Name", true));
      this.theBasdoc2Name.Location = new System.Drawing.Point(308, 455);
      this.theBasdoc2Name.Name = "theBasdoc2Name";
      this.theBasdoc2Name.Size = new System.Drawing.Size(155, 20);
      this.theBasdoc2Name.TabIndex = 26;
      // 
      // labelControl30
      // 
      this.labelControl30.Appearance.Options.UseTextOptions = true;
      this.labelControl30.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl30.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl30.Location = new System.Drawing.Point(1, 458);
      this.labelControl30.Name = "labelControl30";
      this.labelControl30.Size = new System.Drawing.Size(301, 13);
      this.labelControl30.TabIndex = 122;
      this.labelControl30.Text = "Документ-основание для мероприятия, наименование:";
      // 
      // labelControl26
      // 
      this.labelControl26.Appearance.Options.UseTextOptions = true;
      this.labelControl26.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl26.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl26.Location = new System.Drawing.Point(702, 432);
      this.labelControl26.Name = "labelControl26";
      this.labelControl26.Size = new System.Drawing.Size(42, 13);
      this.labelControl26.TabIndex = 120;
      this.labelControl26.Text = "Дата:";
      // 
      // theBasdoc1Date
      // 
      this.theBasdoc1Date.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theBasdoc1Date.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Bd1_IssueDate", true));
      this.theBasdoc1Date.EditValue = null;
      this.theBasdoc1Date.Location = new System.Drawing.Point(751, 429);
      this.theBasdoc1Date.Name = "theBasdoc1Date";
      this.theBasdoc1Date.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theBasdoc1Date.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theBasdoc1Date.Size = new System.Drawing.Size(94, 20);
      this.theBasdoc1Date.TabIndex = 25;
      // 
      // theBasdoc1Number
      // 
      this.theBasdoc1Number.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theBasdoc1Number.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Bd1_Number", true));
      this.theBasdoc1Number.Location = new System.Drawing.Point(626, 429);
      this.theBasdoc1Number.Name = "theBasdoc1Number";
      this.theBasdoc1Number.Size = new System.Drawing.Size(70, 20);
      this.theBasdoc1Number.TabIndex = 24;
      // 
      // labelControl25
      // 
      this.labelControl25.Appearance.Options.UseTextOptions = true;
      this.labelControl25.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl25.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl25.Location = new System.Drawing.Point(572, 432);
      this.labelControl25.Name = "labelControl25";
      this.labelControl25.Size = new System.Drawing.Size(48, 13);
      this.labelControl25.TabIndex = 118;
      this.labelControl25.Text = "Номер:";
      // 
      // theBasdoc1Series
      // 
      this.theBasdoc1Series.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theBasdoc1Series.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Bd1_Series", true));
      this.theBasdoc1Series.Location = new System.Drawing.Point(520, 429);
      this.theBasdoc1Series.Name = "theBasdoc1Series";
      this.theBasdoc1Series.Size = new System.Drawing.Size(46, 20);
      this.theBasdoc1Series.TabIndex = 23;
      // 
      // labelControl24
      // 
      this.labelControl24.Appearance.Options.UseTextOptions = true;
      this.labelControl24.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl24.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl24.Location = new System.Drawing.Point(468, 432);
      this.labelControl24.Name = "labelControl24";
      this.labelControl24.Size = new System.Drawing.Size(46, 13);
      this.labelControl24.TabIndex = 116;
      this.labelControl24.Text = "Серия:";
      // 
      // theBasdoc1Name
      // 
      this.theBasdoc1Name.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theBasdoc1Name.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Bd1_Name", true));
      this.theBasdoc1Name.Location = new System.Drawing.Point(308, 429);
      this.theBasdoc1Name.Name = "theBasdoc1Name";
      this.theBasdoc1Name.Size = new System.Drawing.Size(155, 20);
      this.theBasdoc1Name.TabIndex = 22;
      // 
      // labelControl23
      // 
      this.labelControl23.Appearance.Options.UseTextOptions = true;
      this.labelControl23.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl23.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl23.Location = new System.Drawing.Point(1, 432);
      this.labelControl23.Name = "labelControl23";
      this.labelControl23.Size = new System.Drawing.Size(301, 13);
      this.labelControl23.TabIndex = 114;
      this.labelControl23.Text = "Документ-основание для мероприятия, наименование:";
      // 
      // labelControl22
      // 
      this.labelControl22.Appearance.Options.UseTextOptions = true;
      this.labelControl22.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl22.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl22.Location = new System.Drawing.Point(440, 406);
      this.labelControl22.Name = "labelControl22";
      this.labelControl22.Size = new System.Drawing.Size(113, 13);
      this.labelControl22.TabIndex = 112;
      this.labelControl22.Text = "Дата окончания:";
      // 
      // theEndDate
      // 
      this.theEndDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theEndDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "EndDate", true));
      this.theEndDate.EditValue = null;
      this.theEndDate.Location = new System.Drawing.Point(559, 403);
      this.theEndDate.Name = "theEndDate";
      this.theEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theEndDate.Size = new System.Drawing.Size(122, 20);
      this.theEndDate.TabIndex = 21;
      // 
      // labelControl21
      // 
      this.labelControl21.Appearance.Options.UseTextOptions = true;
      this.labelControl21.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl21.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl21.Location = new System.Drawing.Point(1, 406);
      this.labelControl21.Name = "labelControl21";
      this.labelControl21.Size = new System.Drawing.Size(301, 13);
      this.labelControl21.TabIndex = 110;
      this.labelControl21.Text = "Дата начала:";
      // 
      // theBegDate
      // 
      this.theBegDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theBegDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BegDate", true));
      this.theBegDate.EditValue = null;
      this.theBegDate.Location = new System.Drawing.Point(308, 403);
      this.theBegDate.Name = "theBegDate";
      this.theBegDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theBegDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theBegDate.Size = new System.Drawing.Size(122, 20);
      this.theBegDate.TabIndex = 20;
      // 
      // theDismReason
      // 
      this.theDismReason.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theDismReason.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DismReason", true));
      this.theDismReason.Location = new System.Drawing.Point(602, 377);
      this.theDismReason.Name = "theDismReason";
      this.theDismReason.Size = new System.Drawing.Size(243, 20);
      this.theDismReason.TabIndex = 19;
      // 
      // labelControl20
      // 
      this.labelControl20.Appearance.Options.UseTextOptions = true;
      this.labelControl20.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl20.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl20.Location = new System.Drawing.Point(469, 380);
      this.labelControl20.Name = "labelControl20";
      this.labelControl20.Size = new System.Drawing.Size(127, 13);
      this.labelControl20.TabIndex = 108;
      this.labelControl20.Text = "Причины увольнения:";
      // 
      // theDismReasonCode
      // 
      this.theDismReasonCode.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theDismReasonCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DismReasonCode", true));
      this.theDismReasonCode.EditValue = "";
      this.theDismReasonCode.Location = new System.Drawing.Point(308, 377);
      this.theDismReasonCode.Name = "theDismReasonCode";
      this.theDismReasonCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theDismReasonCode.Properties.DropDownRows = 15;
      this.theDismReasonCode.Size = new System.Drawing.Size(155, 20);
      this.theDismReasonCode.TabIndex = 18;
      // 
      // labelControl19
      // 
      this.labelControl19.Appearance.Options.UseTextOptions = true;
      this.labelControl19.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl19.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl19.Location = new System.Drawing.Point(0, 380);
      this.labelControl19.Name = "labelControl19";
      this.labelControl19.Size = new System.Drawing.Size(301, 13);
      this.labelControl19.TabIndex = 105;
      this.labelControl19.Text = "Код причины увольнения:";
      // 
      // theDismBMiniPara
      // 
      this.theDismBMiniPara.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theDismBMiniPara.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DismBMiniPara", true));
      this.theDismBMiniPara.Location = new System.Drawing.Point(759, 349);
      this.theDismBMiniPara.Name = "theDismBMiniPara";
      this.theDismBMiniPara.Size = new System.Drawing.Size(46, 20);
      this.theDismBMiniPara.TabIndex = 17;
      // 
      // labelControl18
      // 
      this.labelControl18.Appearance.Options.UseTextOptions = true;
      this.labelControl18.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl18.Location = new System.Drawing.Point(702, 352);
      this.labelControl18.Name = "labelControl18";
      this.labelControl18.Size = new System.Drawing.Size(51, 13);
      this.labelControl18.TabIndex = 104;
      this.labelControl18.Text = "абзац:";
      // 
      // theDismBSubPara
      // 
      this.theDismBSubPara.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theDismBSubPara.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DismBSubPara", true));
      this.theDismBSubPara.Location = new System.Drawing.Point(650, 349);
      this.theDismBSubPara.Name = "theDismBSubPara";
      this.theDismBSubPara.Size = new System.Drawing.Size(46, 20);
      this.theDismBSubPara.TabIndex = 16;
      // 
      // labelControl17
      // 
      this.labelControl17.Appearance.Options.UseTextOptions = true;
      this.labelControl17.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl17.Location = new System.Drawing.Point(578, 352);
      this.labelControl17.Name = "labelControl17";
      this.labelControl17.Size = new System.Drawing.Size(66, 13);
      this.labelControl17.TabIndex = 102;
      this.labelControl17.Text = "подпункт:";
      // 
      // theDismBPara
      // 
      this.theDismBPara.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theDismBPara.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DismBPara", true));
      this.theDismBPara.Location = new System.Drawing.Point(526, 349);
      this.theDismBPara.Name = "theDismBPara";
      this.theDismBPara.Size = new System.Drawing.Size(46, 20);
      this.theDismBPara.TabIndex = 15;
      // 
      // labelControl16
      // 
      this.labelControl16.Appearance.Options.UseTextOptions = true;
      this.labelControl16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl16.Location = new System.Drawing.Point(469, 352);
      this.labelControl16.Name = "labelControl16";
      this.labelControl16.Size = new System.Drawing.Size(51, 13);
      this.labelControl16.TabIndex = 100;
      this.labelControl16.Text = "пункт:";
      // 
      // theDismBPart
      // 
      this.theDismBPart.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theDismBPart.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DismBPart", true));
      this.theDismBPart.Location = new System.Drawing.Point(417, 349);
      this.theDismBPart.Name = "theDismBPart";
      this.theDismBPart.Size = new System.Drawing.Size(46, 20);
      this.theDismBPart.TabIndex = 14;
      // 
      // labelControl15
      // 
      this.labelControl15.Appearance.Options.UseTextOptions = true;
      this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl15.Location = new System.Drawing.Point(360, 352);
      this.labelControl15.Name = "labelControl15";
      this.labelControl15.Size = new System.Drawing.Size(51, 13);
      this.labelControl15.TabIndex = 98;
      this.labelControl15.Text = "часть:";
      // 
      // theDismBSect
      // 
      this.theDismBSect.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theDismBSect.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DismBSect", true));
      this.theDismBSect.Location = new System.Drawing.Point(308, 349);
      this.theDismBSect.Name = "theDismBSect";
      this.theDismBSect.Size = new System.Drawing.Size(46, 20);
      this.theDismBSect.TabIndex = 13;
      // 
      // labelControl14
      // 
      this.labelControl14.Appearance.Options.UseTextOptions = true;
      this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl14.Location = new System.Drawing.Point(1, 352);
      this.labelControl14.Name = "labelControl14";
      this.labelControl14.Size = new System.Drawing.Size(301, 13);
      this.labelControl14.TabIndex = 96;
      this.labelControl14.Text = "статья:";
      // 
      // theDismBasisName
      // 
      this.theDismBasisName.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theDismBasisName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DismBasisName", true));
      this.theDismBasisName.Location = new System.Drawing.Point(590, 323);
      this.theDismBasisName.Name = "theDismBasisName";
      this.theDismBasisName.Size = new System.Drawing.Size(255, 20);
      this.theDismBasisName.TabIndex = 12;
      // 
      // labelControl13
      // 
      this.labelControl13.Appearance.Options.UseTextOptions = true;
      this.labelControl13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl13.Location = new System.Drawing.Point(440, 326);
      this.labelControl13.Name = "labelControl13";
      this.labelControl13.Size = new System.Drawing.Size(144, 13);
      this.labelControl13.TabIndex = 94;
      this.labelControl13.Text = "Нормативный документ:";
      // 
      // theDismBType
      // 
      this.theDismBType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theDismBType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DismBType", true));
      this.theDismBType.EditValue = "";
      this.theDismBType.Location = new System.Drawing.Point(308, 323);
      this.theDismBType.Name = "theDismBType";
      this.theDismBType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theDismBType.Properties.NullText = "";
      this.theDismBType.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
      this.theDismBType.Properties.ShowClearButton = false;
      this.theDismBType.Properties.ShowFooter = false;
      this.theDismBType.Properties.View = this.gridView3;
      this.theDismBType.Size = new System.Drawing.Size(122, 20);
      this.theDismBType.TabIndex = 11;
      // 
      // gridView3
      // 
      this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.gridColumn6});
      this.gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.gridView3.Name = "gridView3";
      this.gridView3.OptionsFind.FindDelay = 200;
      this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView3.OptionsView.ShowColumnHeaders = false;
      this.gridView3.OptionsView.ShowGroupPanel = false;
      this.gridView3.OptionsView.ShowIndicator = false;
      // 
      // gridColumn5
      // 
      this.gridColumn5.Caption = "gridColumn1";
      this.gridColumn5.FieldName = "Key";
      this.gridColumn5.Name = "gridColumn5";
      this.gridColumn5.Width = 40;
      // 
      // gridColumn6
      // 
      this.gridColumn6.Caption = "gridColumn2";
      this.gridColumn6.FieldName = "Value";
      this.gridColumn6.Name = "gridColumn6";
      this.gridColumn6.Visible = true;
      this.gridColumn6.VisibleIndex = 0;
      this.gridColumn6.Width = 360;
      // 
      // labelControl12
      // 
      this.labelControl12.Appearance.Options.UseTextOptions = true;
      this.labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl12.Location = new System.Drawing.Point(1, 326);
      this.labelControl12.Name = "labelControl12";
      this.labelControl12.Size = new System.Drawing.Size(301, 13);
      this.labelControl12.TabIndex = 92;
      this.labelControl12.Text = "Основание увольнения:";
      // 
      // labelControl11
      // 
      this.labelControl11.Appearance.Options.UseTextOptions = true;
      this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl11.Location = new System.Drawing.Point(0, 304);
      this.labelControl11.Name = "labelControl11";
      this.labelControl11.Size = new System.Drawing.Size(641, 13);
      this.labelControl11.TabIndex = 90;
      this.labelControl11.Text = "Номер статьи и пункт Трудового кодекса, на основании которого было проведено расто" +
    "ржение трудового договора:";
      // 
      // theFuncCodeGpc
      // 
      this.theFuncCodeGpc.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theFuncCodeGpc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "FuncCodeGpc", true));
      this.theFuncCodeGpc.EditValue = "";
      this.theFuncCodeGpc.Location = new System.Drawing.Point(590, 265);
      this.theFuncCodeGpc.Name = "theFuncCodeGpc";
      this.theFuncCodeGpc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theFuncCodeGpc.Properties.NullText = "";
      this.theFuncCodeGpc.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
      this.theFuncCodeGpc.Properties.ShowClearButton = false;
      this.theFuncCodeGpc.Properties.ShowFooter = false;
      this.theFuncCodeGpc.Properties.View = this.gridView2;
      this.theFuncCodeGpc.Size = new System.Drawing.Size(122, 20);
      this.theFuncCodeGpc.TabIndex = 10;
      // 
      // gridView2
      // 
      this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn4});
      this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.gridView2.Name = "gridView2";
      this.gridView2.OptionsFind.FindDelay = 200;
      this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView2.OptionsView.ShowColumnHeaders = false;
      this.gridView2.OptionsView.ShowGroupPanel = false;
      this.gridView2.OptionsView.ShowIndicator = false;
      // 
      // gridColumn3
      // 
      this.gridColumn3.Caption = "gridColumn1";
      this.gridColumn3.FieldName = "Key";
      this.gridColumn3.Name = "gridColumn3";
      this.gridColumn3.Width = 40;
      // 
      // gridColumn4
      // 
      this.gridColumn4.Caption = "gridColumn2";
      this.gridColumn4.FieldName = "Value";
      this.gridColumn4.Name = "gridColumn4";
      this.gridColumn4.Visible = true;
      this.gridColumn4.VisibleIndex = 0;
      this.gridColumn4.Width = 360;
      // 
      // labelControl10
      // 
      this.labelControl10.Appearance.Options.UseTextOptions = true;
      this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl10.Location = new System.Drawing.Point(452, 261);
      this.labelControl10.Name = "labelControl10";
      this.labelControl10.Size = new System.Drawing.Size(132, 26);
      this.labelControl10.TabIndex = 89;
      this.labelControl10.Text = "Код выполняемой функции ГПХ:";
      // 
      // theFuncCode
      // 
      this.theFuncCode.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theFuncCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "FuncCode", true));
      this.theFuncCode.Location = new System.Drawing.Point(308, 265);
      this.theFuncCode.Name = "theFuncCode";
      this.theFuncCode.Size = new System.Drawing.Size(122, 20);
      this.theFuncCode.TabIndex = 9;
      // 
      // labelControl9
      // 
      this.labelControl9.Appearance.Options.UseTextOptions = true;
      this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl9.Location = new System.Drawing.Point(1, 268);
      this.labelControl9.Name = "labelControl9";
      this.labelControl9.Size = new System.Drawing.Size(301, 13);
      this.labelControl9.TabIndex = 87;
      this.labelControl9.Text = "Код выполняемой функции:";
      // 
      // theJobDescription
      // 
      this.theJobDescription.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theJobDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "JobDescription", true));
      this.theJobDescription.Location = new System.Drawing.Point(308, 239);
      this.theJobDescription.Name = "theJobDescription";
      this.theJobDescription.Size = new System.Drawing.Size(404, 20);
      this.theJobDescription.TabIndex = 8;
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Options.UseTextOptions = true;
      this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl1.Location = new System.Drawing.Point(1, 242);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(301, 13);
      this.labelControl1.TabIndex = 85;
      this.labelControl1.Text = "Конкретный вид поручаемой работы:";
      // 
      // theDivision
      // 
      this.theDivision.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theDivision.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Division", true));
      this.theDivision.Location = new System.Drawing.Point(308, 213);
      this.theDivision.Name = "theDivision";
      this.theDivision.Size = new System.Drawing.Size(404, 20);
      this.theDivision.TabIndex = 7;
      // 
      // labelControl7
      // 
      this.labelControl7.Appearance.Options.UseTextOptions = true;
      this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl7.Location = new System.Drawing.Point(1, 216);
      this.labelControl7.Name = "labelControl7";
      this.labelControl7.Size = new System.Drawing.Size(301, 13);
      this.labelControl7.TabIndex = 83;
      this.labelControl7.Text = "Структурное подразделение:";
      // 
      // theIsPartTime
      // 
      this.theIsPartTime.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theIsPartTime.Location = new System.Drawing.Point(736, 162);
      this.theIsPartTime.Name = "theIsPartTime";
      this.theIsPartTime.Properties.Appearance.Options.UseTextOptions = true;
      this.theIsPartTime.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.theIsPartTime.Properties.Caption = "Является совместителем";
      this.theIsPartTime.Size = new System.Drawing.Size(157, 19);
      this.theIsPartTime.TabIndex = 5;
      this.theIsPartTime.Visible = false;
      // 
      // thePost
      // 
      this.thePost.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.thePost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Post", true));
      this.thePost.Location = new System.Drawing.Point(308, 161);
      this.thePost.Name = "thePost";
      this.thePost.Size = new System.Drawing.Size(404, 20);
      this.thePost.TabIndex = 4;
      // 
      // theNorthCode
      // 
      this.theNorthCode.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theNorthCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "NorthCode", true));
      this.theNorthCode.EditValue = "";
      this.theNorthCode.Location = new System.Drawing.Point(308, 135);
      this.theNorthCode.Name = "theNorthCode";
      this.theNorthCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theNorthCode.Properties.NullText = "";
      this.theNorthCode.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
      this.theNorthCode.Properties.ShowClearButton = false;
      this.theNorthCode.Properties.ShowFooter = false;
      this.theNorthCode.Properties.View = this.gridView1;
      this.theNorthCode.Size = new System.Drawing.Size(404, 20);
      this.theNorthCode.TabIndex = 3;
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
      this.labelControl6.Location = new System.Drawing.Point(1, 138);
      this.labelControl6.Name = "labelControl6";
      this.labelControl6.Size = new System.Drawing.Size(301, 13);
      this.labelControl6.TabIndex = 79;
      this.labelControl6.Text = "Работа в районах Крайнего Севера:";
      // 
      // labelControl5
      // 
      this.labelControl5.Appearance.Options.UseTextOptions = true;
      this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl5.Location = new System.Drawing.Point(0, 164);
      this.labelControl5.Name = "labelControl5";
      this.labelControl5.Size = new System.Drawing.Size(302, 13);
      this.labelControl5.TabIndex = 77;
      this.labelControl5.Text = "Должность, специальность, профессия, квалификация:";
      // 
      // theDetails
      // 
      this.theDetails.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theDetails.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Details", true));
      this.theDetails.Location = new System.Drawing.Point(308, 109);
      this.theDetails.Name = "theDetails";
      this.theDetails.Size = new System.Drawing.Size(404, 20);
      this.theDetails.TabIndex = 2;
      // 
      // labelControl3
      // 
      this.labelControl3.Appearance.Options.UseTextOptions = true;
      this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl3.Location = new System.Drawing.Point(1, 112);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(301, 13);
      this.labelControl3.TabIndex = 76;
      this.labelControl3.Text = "Иные сведения о мероприятии:";
      // 
      // theKind
      // 
      this.theKind.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theKind.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Kind", true));
      this.theKind.EditValue = "";
      this.theKind.Location = new System.Drawing.Point(308, 75);
      this.theKind.Name = "theKind";
      this.theKind.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theKind.Properties.NullText = "";
      this.theKind.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
      this.theKind.Properties.ShowClearButton = false;
      this.theKind.Properties.ShowFooter = false;
      this.theKind.Properties.View = this.theViewOfStatusCode;
      this.theKind.Size = new System.Drawing.Size(404, 20);
      this.theKind.TabIndex = 1;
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
      this.labelControl2.Location = new System.Drawing.Point(1, 78);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(301, 13);
      this.labelControl2.TabIndex = 74;
      this.labelControl2.Text = "Вид:";
      // 
      // labelControl8
      // 
      this.labelControl8.Appearance.Options.UseTextOptions = true;
      this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl8.Location = new System.Drawing.Point(1, 52);
      this.labelControl8.Name = "labelControl8";
      this.labelControl8.Size = new System.Drawing.Size(301, 13);
      this.labelControl8.TabIndex = 55;
      this.labelControl8.Text = "Дата мероприятия:";
      // 
      // theEvDate
      // 
      this.theEvDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theEvDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "EvDate", true));
      this.theEvDate.EditValue = null;
      this.theEvDate.Location = new System.Drawing.Point(308, 49);
      this.theEvDate.Name = "theEvDate";
      this.theEvDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theEvDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theEvDate.Size = new System.Drawing.Size(122, 20);
      this.theEvDate.TabIndex = 0;
      // 
      // theEditGuid
      // 
      this.theEditGuid.Location = new System.Drawing.Point(718, 17);
      this.theEditGuid.Name = "theEditGuid";
      this.theEditGuid.Size = new System.Drawing.Size(127, 31);
      this.theEditGuid.TabIndex = 30;
      this.theEditGuid.Text = "Изменить...";
      this.theEditGuid.Click += new System.EventHandler(this.theEditGuid_Click);
      // 
      // theUuid
      // 
      this.theUuid.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Uuid", true));
      this.theUuid.Location = new System.Drawing.Point(308, 23);
      this.theUuid.Name = "theUuid";
      this.theUuid.Properties.ReadOnly = true;
      this.theUuid.Size = new System.Drawing.Size(404, 20);
      this.theUuid.TabIndex = 29;
      // 
      // labelControl4
      // 
      this.labelControl4.Appearance.Options.UseTextOptions = true;
      this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl4.Location = new System.Drawing.Point(1, 26);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(301, 13);
      this.labelControl4.TabIndex = 47;
      this.labelControl4.Text = "UUID мероприятия:";
      // 
      // TdEventBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.theTab);
      this.Name = "TdEventBox";
      this.Size = new System.Drawing.Size(860, 482);
      ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTab)).EndInit();
      this.theTab.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.thePartTime.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc2Date.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc2Date.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc2Number.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc2Series.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc2Name.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc1Date.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc1Date.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc1Number.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc1Series.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBasdoc1Name.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theEndDate.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theEndDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBegDate.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBegDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismReason.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismReasonCode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBMiniPara.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBSubPara.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBPara.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBPart.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBSect.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBasisName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDismBType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theFuncCodeGpc.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theFuncCode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theJobDescription.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDivision.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIsPartTime.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.thePost.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theNorthCode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDetails.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theKind.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theViewOfStatusCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theEvDate.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theEvDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theUuid.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.BindingSource theRecordBS;
    private System.Windows.Forms.BindingSource theControlBS;
    private DevExpress.XtraEditors.GroupControl theTab;
    private Pfr.SDCore.SDTextEdit theUuid;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.SimpleButton theEditGuid;
    private DevExpress.XtraEditors.LabelControl labelControl8;
    private Pfr.SDCore.SDDateEdit theEvDate;
    private Main.Common.Controls.OiSearchLookupEdit theKind;
    private DevExpress.XtraGrid.Views.Grid.GridView theViewOfStatusCode;
    private DevExpress.XtraGrid.Columns.GridColumn theColOfStatusCode_Id;
    private DevExpress.XtraGrid.Columns.GridColumn theColOfStatusCode_Name;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.LabelControl labelControl5;
    private Pfr.SDCore.SDTextEdit theDetails;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private Main.Common.Controls.OiSearchLookupEdit theNorthCode;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
    private DevExpress.XtraEditors.LabelControl labelControl6;
    private Pfr.SDCore.SDTextEdit thePost;
    private DevExpress.XtraEditors.CheckEdit theIsPartTime;
    private Pfr.SDCore.SDTextEdit theDivision;
    private DevExpress.XtraEditors.LabelControl labelControl7;
    private Pfr.SDCore.SDTextEdit theJobDescription;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private Main.Common.Controls.OiSearchLookupEdit theFuncCodeGpc;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
    private DevExpress.XtraEditors.LabelControl labelControl10;
    private Pfr.SDCore.SDTextEdit theFuncCode;
    private DevExpress.XtraEditors.LabelControl labelControl9;
    private DevExpress.XtraEditors.LabelControl labelControl11;
    private Main.Common.Controls.OiSearchLookupEdit theDismBType;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
    private DevExpress.XtraEditors.LabelControl labelControl12;
    private Pfr.SDCore.SDTextEdit theDismBasisName;
    private DevExpress.XtraEditors.LabelControl labelControl13;
    private Pfr.SDCore.SDTextEdit theDismBMiniPara;
    private DevExpress.XtraEditors.LabelControl labelControl18;
    private Pfr.SDCore.SDTextEdit theDismBSubPara;
    private DevExpress.XtraEditors.LabelControl labelControl17;
    private Pfr.SDCore.SDTextEdit theDismBPara;
    private DevExpress.XtraEditors.LabelControl labelControl16;
    private Pfr.SDCore.SDTextEdit theDismBPart;
    private DevExpress.XtraEditors.LabelControl labelControl15;
    private Pfr.SDCore.SDTextEdit theDismBSect;
    private DevExpress.XtraEditors.LabelControl labelControl14;
    private DevExpress.XtraEditors.LabelControl labelControl19;
    private DevExpress.XtraEditors.ComboBoxEdit theDismReasonCode;
    private Pfr.SDCore.SDTextEdit theDismReason;
    private DevExpress.XtraEditors.LabelControl labelControl20;
    private DevExpress.XtraEditors.LabelControl labelControl22;
    private Pfr.SDCore.SDDateEdit theEndDate;
    private DevExpress.XtraEditors.LabelControl labelControl21;
    private Pfr.SDCore.SDDateEdit theBegDate;
    private Pfr.SDCore.SDTextEdit theBasdoc1Name;
    private DevExpress.XtraEditors.LabelControl labelControl23;
    private DevExpress.XtraEditors.LabelControl labelControl26;
    private Pfr.SDCore.SDDateEdit theBasdoc1Date;
    private Pfr.SDCore.SDTextEdit theBasdoc1Number;
    private DevExpress.XtraEditors.LabelControl labelControl25;
    private Pfr.SDCore.SDTextEdit theBasdoc1Series;
    private DevExpress.XtraEditors.LabelControl labelControl24;
    private DevExpress.XtraEditors.LabelControl labelControl27;
    private Pfr.SDCore.SDDateEdit theBasdoc2Date;
    private Pfr.SDCore.SDTextEdit theBasdoc2Number;
    private DevExpress.XtraEditors.LabelControl labelControl28;
    private Pfr.SDCore.SDTextEdit theBasdoc2Series;
    private DevExpress.XtraEditors.LabelControl labelControl29;
    private Pfr.SDCore.SDTextEdit theBasdoc2Name;
    private DevExpress.XtraEditors.LabelControl labelControl30;
    private Main.Common.Controls.OiSearchLookupEdit thePartTime;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
    private DevExpress.XtraEditors.LabelControl labelControl31;
  }
}
