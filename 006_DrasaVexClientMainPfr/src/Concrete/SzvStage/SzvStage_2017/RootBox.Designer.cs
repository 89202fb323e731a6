namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    partial class RootBox
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RootBox));
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.theTab = new DevExpress.XtraBars.Navigation.TabPane();
            this.theTabCommon = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.theNpfFrame = new DrasaVex.Client.Main.Common.Controls.OiGroupControl();
            this.theDeleteNpf = new DevExpress.XtraEditors.SimpleButton();
            this.theInsertNpf = new DevExpress.XtraEditors.SimpleButton();
            this.theAddNpf = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.theNpfList = new DevExpress.XtraGrid.GridControl();
            this.theNpfListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thePensionChangesFrame = new DevExpress.XtraEditors.GroupControl();
            this.thePensionAddCharges = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.thePensionMainCharges = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.theMakeupDateFrame = new DevExpress.XtraEditors.GroupControl();
            this.theMakeupDate = new DrasaVex.Client.Main.Common.Controls.OiDateEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.theCorrYear = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theCorrYearView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theLCorrYear = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.theCorrType = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theCorrTypeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thePersonFrame = new DevExpress.XtraEditors.PanelControl();
            this.theSurname = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theName = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.thePatronymic = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theSnils = new DrasaVex.Client.Main.Pfr.SDCore.SDSnilsEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.theOptionsFrame = new DevExpress.XtraEditors.GroupControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.theTabStages = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.theStages = new DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017.StagesBox();
            this.theIsDismiss1231 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTab)).BeginInit();
            this.theTab.SuspendLayout();
            this.theTabCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theNpfFrame)).BeginInit();
            this.theNpfFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theNpfList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theNpfListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePensionChangesFrame)).BeginInit();
            this.thePensionChangesFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thePensionAddCharges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePensionMainCharges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMakeupDateFrame)).BeginInit();
            this.theMakeupDateFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theMakeupDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMakeupDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrYearView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrTypeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePersonFrame)).BeginInit();
            this.thePersonFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theOptionsFrame)).BeginInit();
            this.theOptionsFrame.SuspendLayout();
            this.theTabStages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theIsDismiss1231.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017.RootRec);
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
            // 
            // theTab
            // 
            this.theTab.Controls.Add(this.theTabCommon);
            this.theTab.Controls.Add(this.theTabStages);
            this.theTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.theTab.Location = new System.Drawing.Point(0, 0);
            this.theTab.Name = "theTab";
            this.theTab.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.theTabCommon,
            this.theTabStages});
            this.theTab.RegularSize = new System.Drawing.Size(1011, 797);
            this.theTab.SelectedPage = this.theTabCommon;
            this.theTab.Size = new System.Drawing.Size(1011, 797);
            this.theTab.TabIndex = 78;
            this.theTab.Text = "tabPane1";
            // 
            // theTabCommon
            // 
            this.theTabCommon.Caption = "Общие сведения";
            this.theTabCommon.Controls.Add(this.theIsDismiss1231);
            this.theTabCommon.Controls.Add(this.theNpfFrame);
            this.theTabCommon.Controls.Add(this.thePensionChangesFrame);
            this.theTabCommon.Controls.Add(this.theMakeupDateFrame);
            this.theTabCommon.Controls.Add(this.theCorrYear);
            this.theTabCommon.Controls.Add(this.theLCorrYear);
            this.theTabCommon.Controls.Add(this.labelControl2);
            this.theTabCommon.Controls.Add(this.theCorrType);
            this.theTabCommon.Controls.Add(this.thePersonFrame);
            this.theTabCommon.Controls.Add(this.theOptionsFrame);
            this.theTabCommon.Name = "theTabCommon";
            this.theTabCommon.Size = new System.Drawing.Size(993, 752);
            // 
            // theNpfFrame
            // 
            this.theNpfFrame.AppearanceCaption.Options.UseTextOptions = true;
            this.theNpfFrame.AppearanceCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theNpfFrame.Controls.Add(this.theDeleteNpf);
            this.theNpfFrame.Controls.Add(this.theInsertNpf);
            this.theNpfFrame.Controls.Add(this.theAddNpf);
            this.theNpfFrame.Controls.Add(this.labelControl7);
            this.theNpfFrame.Controls.Add(this.theNpfList);
            this.theNpfFrame.Location = new System.Drawing.Point(3, 422);
            this.theNpfFrame.Name = "theNpfFrame";
            this.theNpfFrame.Size = new System.Drawing.Size(631, 207);
            this.theNpfFrame.TabIndex = 6;
            this.theNpfFrame.Text = "Раздел 5. Сведения об уплаченных пенсионных взносах в соответствии с пенсионными" +
    " договорами досрочного негосударственного пенсионного обеспечения";
            // 
            // theDeleteNpf
            // 
            this.theDeleteNpf.Location = new System.Drawing.Point(493, 167);
            this.theDeleteNpf.Name = "theDeleteNpf";
            this.theDeleteNpf.Size = new System.Drawing.Size(121, 32);
            this.theDeleteNpf.TabIndex = 84;
            this.theDeleteNpf.Text = "Удалить";
            this.theDeleteNpf.Click += new System.EventHandler(this.theDeleteNpf_Click);
            // 
            // theInsertNpf
            // 
            this.theInsertNpf.Location = new System.Drawing.Point(493, 99);
            this.theInsertNpf.Name = "theInsertNpf";
            this.theInsertNpf.Size = new System.Drawing.Size(121, 32);
            this.theInsertNpf.TabIndex = 83;
            this.theInsertNpf.Text = "Вставить";
            this.theInsertNpf.Click += new System.EventHandler(this.theInsertNpf_Click);
            // 
            // theAddNpf
            // 
            this.theAddNpf.Location = new System.Drawing.Point(493, 61);
            this.theAddNpf.Name = "theAddNpf";
            this.theAddNpf.Size = new System.Drawing.Size(121, 32);
            this.theAddNpf.TabIndex = 82;
            this.theAddNpf.Text = "Добавить";
            this.theAddNpf.Click += new System.EventHandler(this.theAddNpf_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Location = new System.Drawing.Point(11, 42);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(209, 13);
            this.labelControl7.TabIndex = 81;
            this.labelControl7.Text = "- пенсионные взносы за период...";
            // 
            // theNpfList
            // 
            this.theNpfList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theNpfList.Location = new System.Drawing.Point(11, 61);
            this.theNpfList.MainView = this.theNpfListView;
            this.theNpfList.Name = "theNpfList";
            this.theNpfList.Size = new System.Drawing.Size(462, 138);
            this.theNpfList.TabIndex = 2;
            this.theNpfList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theNpfListView});
            // 
            // theNpfListView
            // 
            this.theNpfListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7});
            this.theNpfListView.GridControl = this.theNpfList;
            this.theNpfListView.Name = "theNpfListView";
            this.theNpfListView.OptionsBehavior.Editable = false;
            this.theNpfListView.OptionsCustomization.AllowColumnMoving = false;
            this.theNpfListView.OptionsCustomization.AllowFilter = false;
            this.theNpfListView.OptionsCustomization.AllowGroup = false;
            this.theNpfListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theNpfListView.OptionsCustomization.AllowSort = false;
            this.theNpfListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theNpfListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theNpfListView.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn5.Caption = "с";
            this.gridColumn5.FieldName = "BegDate";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn6.Caption = "по";
            this.gridColumn6.FieldName = "EndDate";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn7.Caption = "уплачены (да/нет)";
            this.gridColumn7.FieldName = "IsPayed";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 2;
            // 
            // thePensionChangesFrame
            // 
            this.thePensionChangesFrame.Controls.Add(this.thePensionAddCharges);
            this.thePensionChangesFrame.Controls.Add(this.labelControl6);
            this.thePensionChangesFrame.Controls.Add(this.thePensionMainCharges);
            this.thePensionChangesFrame.Controls.Add(this.labelControl4);
            this.thePensionChangesFrame.Location = new System.Drawing.Point(3, 263);
            this.thePensionChangesFrame.Name = "thePensionChangesFrame";
            this.thePensionChangesFrame.Size = new System.Drawing.Size(631, 143);
            this.thePensionChangesFrame.TabIndex = 5;
            this.thePensionChangesFrame.Text = " Раздел 4. Сведения о начисленных (уплаченных) страховых взносах на ОПС";
            // 
            // thePensionAddCharges
            // 
            this.thePensionAddCharges.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePensionAddCharges.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "PensionAddCharges", true));
            this.thePensionAddCharges.Location = new System.Drawing.Point(410, 98);
            this.thePensionAddCharges.Name = "thePensionAddCharges";
            this.thePensionAddCharges.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.thePensionAddCharges.Properties.Appearance.Options.UseBackColor = true;
            this.thePensionAddCharges.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.thePensionAddCharges.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.thePensionAddCharges.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017.EnYesNoAbsent.Yes, "Да   "),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017.EnYesNoAbsent.No, "Нет   "),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017.EnYesNoAbsent.Absent, "Отсутствуют")});
            this.thePensionAddCharges.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Columns;
            this.thePensionAddCharges.Size = new System.Drawing.Size(216, 30);
            this.thePensionAddCharges.TabIndex = 84;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl6.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl6.Location = new System.Drawing.Point(17, 86);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(390, 44);
            this.labelControl6.TabIndex = 83;
            this.labelControl6.Text = "Страховые взносы по дополнительному тарифу за период, указанный в таблице \"Перио" +
    "д работы за последние три месяца отчетного периода\", начислены:";
            // 
            // thePensionMainCharges
            // 
            this.thePensionMainCharges.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePensionMainCharges.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "PensionMainCharges", true));
            this.thePensionMainCharges.Location = new System.Drawing.Point(410, 38);
            this.thePensionMainCharges.Name = "thePensionMainCharges";
            this.thePensionMainCharges.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.thePensionMainCharges.Properties.Appearance.Options.UseBackColor = true;
            this.thePensionMainCharges.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.thePensionMainCharges.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Да   "),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Нет   ")});
            this.thePensionMainCharges.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Columns;
            this.thePensionMainCharges.Size = new System.Drawing.Size(160, 34);
            this.thePensionMainCharges.TabIndex = 82;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(17, 28);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(390, 44);
            this.labelControl4.TabIndex = 81;
            this.labelControl4.Text = "Страховые взносы на обязательное пенсионное страхование за период, указанный в т" +
    "аблице \"Период работы за последние три месяца отчетного периода\", начислены:";
            // 
            // theMakeupDateFrame
            // 
            this.theMakeupDateFrame.Controls.Add(this.theMakeupDate);
            this.theMakeupDateFrame.Controls.Add(this.labelControl3);
            this.theMakeupDateFrame.Location = new System.Drawing.Point(3, 176);
            this.theMakeupDateFrame.Name = "theMakeupDateFrame";
            this.theMakeupDateFrame.Size = new System.Drawing.Size(631, 73);
            this.theMakeupDateFrame.TabIndex = 4;
            this.theMakeupDateFrame.Text = "Предполагаемая дата установления пенсии";
            // 
            // theMakeupDate
            // 
            this.theMakeupDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theMakeupDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "MakeupDate", true));
            this.theMakeupDate.EditValue = null;
            this.theMakeupDate.Location = new System.Drawing.Point(167, 35);
            this.theMakeupDate.Name = "theMakeupDate";
            this.theMakeupDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theMakeupDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theMakeupDate.Size = new System.Drawing.Size(110, 20);
            this.theMakeupDate.TabIndex = 81;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(20, 38);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(141, 13);
            this.labelControl3.TabIndex = 80;
            this.labelControl3.Text = "Дата выхода на пенсию:";
            // 
            // theCorrYear
            // 
            this.theCorrYear.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCorrYear.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CorrYear", true));
            this.theCorrYear.Location = new System.Drawing.Point(398, 117);
            this.theCorrYear.Name = "theCorrYear";
            this.theCorrYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCorrYear.Properties.NullText = "";
            this.theCorrYear.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.theCorrYear.Properties.View = this.theCorrYearView;
            this.theCorrYear.Size = new System.Drawing.Size(78, 20);
            this.theCorrYear.TabIndex = 2;
            // 
            // theCorrYearView
            // 
            this.theCorrYearView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn4});
            this.theCorrYearView.DetailHeight = 200;
            this.theCorrYearView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theCorrYearView.Name = "theCorrYearView";
            this.theCorrYearView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theCorrYearView.OptionsView.ShowColumnHeaders = false;
            this.theCorrYearView.OptionsView.ShowGroupPanel = false;
            this.theCorrYearView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theCorrYearView.OptionsView.ShowIndicator = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "ID";
            this.gridColumn3.FieldName = "Key";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Наименование";
            this.gridColumn4.FieldName = "Value";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 0;
            // 
            // theLCorrYear
            // 
            this.theLCorrYear.Appearance.Options.UseTextOptions = true;
            this.theLCorrYear.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLCorrYear.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theLCorrYear.Location = new System.Drawing.Point(311, 120);
            this.theLCorrYear.Name = "theLCorrYear";
            this.theLCorrYear.Size = new System.Drawing.Size(81, 13);
            this.theLCorrYear.TabIndex = 81;
            this.theLCorrYear.Text = "за год:";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(23, 120);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(141, 13);
            this.labelControl2.TabIndex = 79;
            this.labelControl2.Text = "Тип сведений:";
            // 
            // theCorrType
            // 
            this.theCorrType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCorrType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CorrType", true));
            this.theCorrType.Location = new System.Drawing.Point(170, 117);
            this.theCorrType.Name = "theCorrType";
            this.theCorrType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCorrType.Properties.NullText = "";
            this.theCorrType.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.theCorrType.Properties.View = this.theCorrTypeView;
            this.theCorrType.Size = new System.Drawing.Size(135, 20);
            this.theCorrType.TabIndex = 1;
            // 
            // theCorrTypeView
            // 
            this.theCorrTypeView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.theCorrTypeView.DetailHeight = 200;
            this.theCorrTypeView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theCorrTypeView.Name = "theCorrTypeView";
            this.theCorrTypeView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theCorrTypeView.OptionsView.ShowColumnHeaders = false;
            this.theCorrTypeView.OptionsView.ShowGroupPanel = false;
            this.theCorrTypeView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theCorrTypeView.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "ID";
            this.gridColumn1.FieldName = "Key";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Наименование";
            this.gridColumn2.FieldName = "Value";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            // 
            // thePersonFrame
            // 
            this.thePersonFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.thePersonFrame.Controls.Add(this.theSurname);
            this.thePersonFrame.Controls.Add(this.labelControl1);
            this.thePersonFrame.Controls.Add(this.theName);
            this.thePersonFrame.Controls.Add(this.thePatronymic);
            this.thePersonFrame.Controls.Add(this.theSnils);
            this.thePersonFrame.Controls.Add(this.labelControl5);
            this.thePersonFrame.Location = new System.Drawing.Point(0, 3);
            this.thePersonFrame.Margin = new System.Windows.Forms.Padding(0);
            this.thePersonFrame.Name = "thePersonFrame";
            this.thePersonFrame.Size = new System.Drawing.Size(598, 95);
            this.thePersonFrame.TabIndex = 0;
            // 
            // theSurname
            // 
            this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Surname", true));
            this.theSurname.Location = new System.Drawing.Point(170, 11);
            this.theSurname.Name = "theSurname";
            this.theSurname.Size = new System.Drawing.Size(135, 20);
            this.theSurname.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(3, 14);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(161, 13);
            this.labelControl1.TabIndex = 45;
            this.labelControl1.Text = "Фамилия, имя, отчество:";
            // 
            // theName
            // 
            this.theName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theName.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theName.Location = new System.Drawing.Point(311, 11);
            this.theName.Name = "theName";
            this.theName.Size = new System.Drawing.Size(135, 20);
            this.theName.TabIndex = 1;
            // 
            // thePatronymic
            // 
            this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Patronymic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePatronymic.Location = new System.Drawing.Point(452, 11);
            this.thePatronymic.Name = "thePatronymic";
            this.thePatronymic.Size = new System.Drawing.Size(135, 20);
            this.thePatronymic.TabIndex = 2;
            // 
            // theSnils
            // 
            this.theSnils.CausesValidation = false;
            this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Snils", true));
            this.theSnils.Location = new System.Drawing.Point(170, 47);
            this.theSnils.Name = "theSnils";
            this.theSnils.Size = new System.Drawing.Size(135, 20);
            this.theSnils.TabIndex = 3;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(3, 50);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(161, 13);
            this.labelControl5.TabIndex = 50;
            this.labelControl5.Text = "Страховой номер (СНИЛС):";
            // 
            // theOptionsFrame
            // 
            this.theOptionsFrame.Controls.Add(this.labelControl9);
            this.theOptionsFrame.Location = new System.Drawing.Point(614, 3);
            this.theOptionsFrame.Name = "theOptionsFrame";
            this.theOptionsFrame.ShowCaption = false;
            this.theOptionsFrame.Size = new System.Drawing.Size(608, 95);
            this.theOptionsFrame.TabIndex = 75;
            this.theOptionsFrame.Visible = false;
            // 
            // labelControl9
            // 
            this.labelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl9.Location = new System.Drawing.Point(14, 5);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(577, 85);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = resources.GetString("labelControl9.Text");
            // 
            // theTabStages
            // 
            this.theTabStages.Caption = "Стаж работы";
            this.theTabStages.Controls.Add(this.theStages);
            this.theTabStages.Name = "theTabStages";
            this.theTabStages.Size = new System.Drawing.Size(993, 752);
            // 
            // theStages
            // 
            this.theStages.Location = new System.Drawing.Point(3, 3);
            this.theStages.MakeupDate = null;
            this.theStages.Name = "theStages";
            this.theStages.PersonID = null;
            this.theStages.ReadOnly = false;
            this.theStages.Size = new System.Drawing.Size(813, 672);
            this.theStages.Stages = null;
            this.theStages.TabIndex = 7;
            // 
            // theIsDismiss1231
            // 
            this.theIsDismiss1231.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theIsDismiss1231.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsDismiss1231", true));
            this.theIsDismiss1231.Location = new System.Drawing.Point(170, 157);
            this.theIsDismiss1231.Name = "theIsDismiss1231";
            this.theIsDismiss1231.Properties.Caption = "Сведения об увольнении застрахованного лица 31 декабря текущего года";
            this.theIsDismiss1231.Size = new System.Drawing.Size(428, 19);
            this.theIsDismiss1231.TabIndex = 3;
            // 
            // RootBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theTab);
            this.Name = "RootBox";
            this.Size = new System.Drawing.Size(1011, 797);
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTab)).EndInit();
            this.theTab.ResumeLayout(false);
            this.theTabCommon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theNpfFrame)).EndInit();
            this.theNpfFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theNpfList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theNpfListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePensionChangesFrame)).EndInit();
            this.thePensionChangesFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thePensionAddCharges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePensionMainCharges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMakeupDateFrame)).EndInit();
            this.theMakeupDateFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theMakeupDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMakeupDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrYearView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrTypeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePersonFrame)).EndInit();
            this.thePersonFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theOptionsFrame)).EndInit();
            this.theOptionsFrame.ResumeLayout(false);
            this.theTabStages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theIsDismiss1231.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;
        private DevExpress.XtraBars.Navigation.TabPane theTab;
        private DevExpress.XtraBars.Navigation.TabNavigationPage theTabCommon;
        private DevExpress.XtraEditors.PanelControl thePersonFrame;
        private SDCore.SDTextEdit theSurname;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private SDCore.SDTextEdit theName;
        private SDCore.SDTextEdit thePatronymic;
        private SDCore.SDSnilsEdit theSnils;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.GroupControl theOptionsFrame;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraBars.Navigation.TabNavigationPage theTabStages;
        private DevExpress.XtraEditors.LabelControl theLCorrYear;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GridLookUpEdit theCorrType;
        private DevExpress.XtraGrid.Views.Grid.GridView theCorrTypeView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.GridLookUpEdit theCorrYear;
        private DevExpress.XtraGrid.Views.Grid.GridView theCorrYearView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private StagesBox theStages;
        private DevExpress.XtraEditors.GroupControl theMakeupDateFrame;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private Client.Main.Common.Controls.OiDateEdit theMakeupDate;
        private DevExpress.XtraEditors.GroupControl thePensionChangesFrame;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.RadioGroup thePensionAddCharges;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.RadioGroup thePensionMainCharges;
        private Client.Main.Common.Controls.OiGroupControl theNpfFrame;
        private DevExpress.XtraGrid.GridControl theNpfList;
        private DevExpress.XtraGrid.Views.Grid.GridView theNpfListView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraEditors.SimpleButton theDeleteNpf;
        private DevExpress.XtraEditors.SimpleButton theInsertNpf;
        private DevExpress.XtraEditors.SimpleButton theAddNpf;
        private DevExpress.XtraEditors.CheckEdit theIsDismiss1231;
    }
}
