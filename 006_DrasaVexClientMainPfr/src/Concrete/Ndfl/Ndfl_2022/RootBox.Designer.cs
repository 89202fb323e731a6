using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
    partial class RootBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private TabPane theTab;
        private TabNavigationPage theTabPerson;
        private TabNavigationPage theTabIncome;
        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;

        private LabelControl labelControl14;
        private DevExpress.XtraEditors.SearchLookUpEdit theCitizenship;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCitizenship;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_ShortName;
        private DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit theBirthDate;
        private LabelControl labelControl8;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theInn;
        private LabelControl labelControl6;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit thePatronymic;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theName;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theSurname;
        private LabelControl labelControl1;
        private LabelControl labelControl15;
        private DevExpress.XtraEditors.GridLookUpEdit theResidentStatus;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfResidentStatus;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Key;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Value;
        private LabelControl labelControl2;
        private GroupControl groupControl1;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theSheetNum;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private DevExpress.XtraEditors.GridLookUpEdit theCorrType;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theCorrNum;
        private LabelControl theLCorrNum;
        private GroupControl theSheetsPanel;
        private DevExpress.XtraGrid.GridControl theSheetsList;
        private DevExpress.XtraGrid.Views.Grid.GridView theSheetsView;
        private DevExpress.XtraGrid.Columns.GridColumn theColSheetRate;
        private DevExpress.XtraGrid.Columns.GridColumn theColSheetIncome;
        private DevExpress.XtraGrid.Columns.GridColumn theColSheetCalcTax;
        private DevExpress.XtraGrid.Columns.GridColumn theColSheetPayedTax;
        private DevExpress.XtraEditors.SimpleButton theAddSheet;
        private SheetBox theSheet;
        private SimpleButton theDeleteSheet;
        private LabelControl labelControl3;
        private LabelControl labelControl9;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit thePassportNumber;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit thePassportSeries;
        private DevExpress.XtraEditors.SearchLookUpEdit thePassportCertType;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCertificateType;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Name;
        private SimpleButton theCopyToDict;
        private SimpleButton theCalcNumbers;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.theTab = new DevExpress.XtraBars.Navigation.TabPane();
            this.theTabPerson = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.theCopyToDict = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.thePassportNumber = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.thePassportSeries = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.thePassportCertType = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfCertificateType = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfCertificateType_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfCertificateType_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.theResidentStatus = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theViewOfResidentStatus = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfResidentStatus_Key = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfResidentStatus_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.theCitizenship = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfCitizenship = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfCitizenship_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfCitizenship_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theBirthDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.theInn = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.thePatronymic = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theName = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theSurname = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theTabIncome = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.theSheet = new DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022.SheetBox();
            this.theSheetsPanel = new DevExpress.XtraEditors.GroupControl();
            this.theDeleteSheet = new DevExpress.XtraEditors.SimpleButton();
            this.theAddSheet = new DevExpress.XtraEditors.SimpleButton();
            this.theSheetsList = new DevExpress.XtraGrid.GridControl();
            this.theSheetsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColSheetRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColSheetIncome = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColSheetCalcTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColSheetPayedTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.theCalcNumbers = new DevExpress.XtraEditors.SimpleButton();
            this.theCorrNum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theLCorrNum = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.theCorrType = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theSheetNum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.theTab)).BeginInit();
            this.theTab.SuspendLayout();
            this.theTabPerson.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thePassportNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePassportSeries.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePassportCertType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCertificateType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theResidentStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfResidentStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).BeginInit();
            this.theTabIncome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theSheetsPanel)).BeginInit();
            this.theSheetsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theSheetsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSheetsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSheetNum.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theTab
            // 
            this.theTab.Controls.Add(this.theTabPerson);
            this.theTab.Controls.Add(this.theTabIncome);
            this.theTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.theTab.Location = new System.Drawing.Point(0, 0);
            this.theTab.Name = "theTab";
            this.theTab.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.theTabPerson,
            this.theTabIncome});
            this.theTab.RegularSize = new System.Drawing.Size(732, 839);
            this.theTab.SelectedPage = this.theTabPerson;
            this.theTab.Size = new System.Drawing.Size(732, 839);
            this.theTab.TabIndex = 0;
            this.theTab.Text = "Общие сведения";
            // 
            // theTabPerson
            // 
            this.theTabPerson.AutoScroll = true;
            this.theTabPerson.Caption = "Общие сведения";
            this.theTabPerson.Controls.Add(this.theCopyToDict);
            this.theTabPerson.Controls.Add(this.labelControl3);
            this.theTabPerson.Controls.Add(this.labelControl9);
            this.theTabPerson.Controls.Add(this.thePassportNumber);
            this.theTabPerson.Controls.Add(this.thePassportSeries);
            this.theTabPerson.Controls.Add(this.thePassportCertType);
            this.theTabPerson.Controls.Add(this.labelControl2);
            this.theTabPerson.Controls.Add(this.labelControl15);
            this.theTabPerson.Controls.Add(this.theResidentStatus);
            this.theTabPerson.Controls.Add(this.labelControl14);
            this.theTabPerson.Controls.Add(this.theCitizenship);
            this.theTabPerson.Controls.Add(this.theBirthDate);
            this.theTabPerson.Controls.Add(this.labelControl8);
            this.theTabPerson.Controls.Add(this.theInn);
            this.theTabPerson.Controls.Add(this.labelControl6);
            this.theTabPerson.Controls.Add(this.thePatronymic);
            this.theTabPerson.Controls.Add(this.theName);
            this.theTabPerson.Controls.Add(this.theSurname);
            this.theTabPerson.Controls.Add(this.labelControl1);
            this.theTabPerson.Name = "theTabPerson";
            this.theTabPerson.Size = new System.Drawing.Size(714, 749);
            // 
            // theCopyToDict
            // 
            this.theCopyToDict.Location = new System.Drawing.Point(451, 41);
            this.theCopyToDict.Name = "theCopyToDict";
            this.theCopyToDict.Size = new System.Drawing.Size(173, 30);
            this.theCopyToDict.TabIndex = 76;
            this.theCopyToDict.Text = "Перенести в справочник";
            this.theCopyToDict.ToolTip = "Перенести имеющиеся в документе сведения о сотруднике в справочник сотрудников";
            this.theCopyToDict.Click += new System.EventHandler(this.theCopyToDict_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(339, 176);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(52, 13);
            this.labelControl3.TabIndex = 58;
            this.labelControl3.Text = "Номер:";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl9.Location = new System.Drawing.Point(171, 176);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(56, 13);
            this.labelControl9.TabIndex = 57;
            this.labelControl9.Text = "Серия:";
            // 
            // thePassportNumber
            // 
            this.thePassportNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.thePassportNumber.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePassportNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "PassportNumber", true));
            this.thePassportNumber.Location = new System.Drawing.Point(397, 173);
            this.thePassportNumber.Name = "thePassportNumber";
            this.thePassportNumber.Size = new System.Drawing.Size(97, 20);
            this.thePassportNumber.TabIndex = 56;
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022.RootRec);
            // 
            // thePassportSeries
            // 
            this.thePassportSeries.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "PassportSeries", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePassportSeries.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePassportSeries.Location = new System.Drawing.Point(233, 173);
            this.thePassportSeries.Name = "thePassportSeries";
            this.thePassportSeries.Size = new System.Drawing.Size(100, 20);
            this.thePassportSeries.TabIndex = 55;
            // 
            // thePassportCertType
            // 
            this.thePassportCertType.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thePassportCertType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePassportCertType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "PassportCertType", true));
            this.thePassportCertType.EditValue = "";
            this.thePassportCertType.Location = new System.Drawing.Point(169, 147);
            this.thePassportCertType.Name = "thePassportCertType";
            this.thePassportCertType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.thePassportCertType.Properties.NullText = "";
            this.thePassportCertType.Properties.ShowClearButton = false;
            this.thePassportCertType.Properties.ShowFooter = false;
            this.thePassportCertType.Properties.View = this.theViewOfCertificateType;
            this.thePassportCertType.Size = new System.Drawing.Size(325, 20);
            this.thePassportCertType.TabIndex = 54;
            // 
            // theViewOfCertificateType
            // 
            this.theViewOfCertificateType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCertificateType_Id,
            this.theColOfCertificateType_Name});
            this.theViewOfCertificateType.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfCertificateType.Name = "theViewOfCertificateType";
            this.theViewOfCertificateType.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfCertificateType.OptionsView.ShowColumnHeaders = false;
            this.theViewOfCertificateType.OptionsView.ShowGroupPanel = false;
            this.theViewOfCertificateType.OptionsView.ShowIndicator = false;
            // 
            // theColOfCertificateType_Id
            // 
            this.theColOfCertificateType_Id.Caption = "gridColumn1";
            this.theColOfCertificateType_Id.FieldName = "Id";
            this.theColOfCertificateType_Id.Name = "theColOfCertificateType_Id";
            // 
            // theColOfCertificateType_Name
            // 
            this.theColOfCertificateType_Name.Caption = "gridColumn2";
            this.theColOfCertificateType_Name.FieldName = "Name";
            this.theColOfCertificateType_Name.Name = "theColOfCertificateType_Name";
            this.theColOfCertificateType_Name.Visible = true;
            this.theColOfCertificateType_Name.VisibleIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(2, 143);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(161, 26);
            this.labelControl2.TabIndex = 48;
            this.labelControl2.Text = "Документ, удостоверяющий личность:";
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Options.UseTextOptions = true;
            this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl15.Location = new System.Drawing.Point(42, 110);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(121, 13);
            this.labelControl15.TabIndex = 47;
            this.labelControl15.Text = "Статус:";
            // 
            // theResidentStatus
            // 
            this.theResidentStatus.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ResidentStatus", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theResidentStatus.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theResidentStatus.Location = new System.Drawing.Point(169, 107);
            this.theResidentStatus.Name = "theResidentStatus";
            this.theResidentStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theResidentStatus.Properties.NullText = "";
            this.theResidentStatus.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.theResidentStatus.Properties.View = this.theViewOfResidentStatus;
            this.theResidentStatus.Size = new System.Drawing.Size(276, 20);
            this.theResidentStatus.TabIndex = 46;
            this.theResidentStatus.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.theResidentStatus_EditValueChanging);
            // 
            // theViewOfResidentStatus
            // 
            this.theViewOfResidentStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfResidentStatus_Key,
            this.theColOfResidentStatus_Value});
            this.theViewOfResidentStatus.DetailHeight = 200;
            this.theViewOfResidentStatus.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfResidentStatus.Name = "theViewOfResidentStatus";
            this.theViewOfResidentStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfResidentStatus.OptionsView.ShowColumnHeaders = false;
            this.theViewOfResidentStatus.OptionsView.ShowGroupPanel = false;
            this.theViewOfResidentStatus.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.theViewOfResidentStatus.OptionsView.ShowIndicator = false;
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
            // labelControl14
            // 
            this.labelControl14.Appearance.Options.UseTextOptions = true;
            this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl14.Location = new System.Drawing.Point(2, 84);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(161, 13);
            this.labelControl14.TabIndex = 45;
            this.labelControl14.Text = "Гражданство:";
            // 
            // theCitizenship
            // 
            this.theCitizenship.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCitizenship.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CitizenshipID", true));
            this.theCitizenship.Location = new System.Drawing.Point(169, 81);
            this.theCitizenship.Name = "theCitizenship";
            this.theCitizenship.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCitizenship.Properties.NullText = "";
            this.theCitizenship.Properties.ShowClearButton = false;
            this.theCitizenship.Properties.ShowFooter = false;
            this.theCitizenship.Properties.View = this.theViewOfCitizenship;
            this.theCitizenship.Size = new System.Drawing.Size(276, 20);
            this.theCitizenship.TabIndex = 43;
            // 
            // theViewOfCitizenship
            // 
            this.theViewOfCitizenship.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCitizenship_Id,
            this.theColOfCitizenship_ShortName});
            this.theViewOfCitizenship.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfCitizenship.Name = "theViewOfCitizenship";
            this.theViewOfCitizenship.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfCitizenship.OptionsView.ShowColumnHeaders = false;
            this.theViewOfCitizenship.OptionsView.ShowGroupPanel = false;
            this.theViewOfCitizenship.OptionsView.ShowIndicator = false;
            // 
            // theColOfCitizenship_Id
            // 
            this.theColOfCitizenship_Id.Caption = "Id";
            this.theColOfCitizenship_Id.FieldName = "Id";
            this.theColOfCitizenship_Id.Name = "theColOfCitizenship_Id";
            // 
            // theColOfCitizenship_ShortName
            // 
            this.theColOfCitizenship_ShortName.Caption = "ShortName";
            this.theColOfCitizenship_ShortName.FieldName = "ShortName";
            this.theColOfCitizenship_ShortName.Name = "theColOfCitizenship_ShortName";
            this.theColOfCitizenship_ShortName.Visible = true;
            this.theColOfCitizenship_ShortName.VisibleIndex = 0;
            // 
            // theBirthDate
            // 
            this.theBirthDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BirthDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBirthDate.EditValue = null;
            this.theBirthDate.Location = new System.Drawing.Point(169, 55);
            this.theBirthDate.Name = "theBirthDate";
            this.theBirthDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theBirthDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theBirthDate.Size = new System.Drawing.Size(135, 20);
            this.theBirthDate.TabIndex = 41;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl8.Location = new System.Drawing.Point(42, 58);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(121, 13);
            this.labelControl8.TabIndex = 44;
            this.labelControl8.Text = "Дата рождения:";
            // 
            // theInn
            // 
            this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Inn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theInn.Location = new System.Drawing.Point(169, 29);
            this.theInn.Name = "theInn";
            this.theInn.Size = new System.Drawing.Size(135, 20);
            this.theInn.TabIndex = 40;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl6.Location = new System.Drawing.Point(2, 32);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(161, 13);
            this.labelControl6.TabIndex = 42;
            this.labelControl6.Text = "ИНН:";
            // 
            // thePatronymic
            // 
            this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Patronymic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePatronymic.Location = new System.Drawing.Point(451, 3);
            this.thePatronymic.Name = "thePatronymic";
            this.thePatronymic.Size = new System.Drawing.Size(135, 20);
            this.thePatronymic.TabIndex = 39;
            // 
            // theName
            // 
            this.theName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theName.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theName.Location = new System.Drawing.Point(310, 3);
            this.theName.Name = "theName";
            this.theName.Size = new System.Drawing.Size(135, 20);
            this.theName.TabIndex = 37;
            // 
            // theSurname
            // 
            this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Surname", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSurname.Location = new System.Drawing.Point(169, 3);
            this.theSurname.Name = "theSurname";
            this.theSurname.Size = new System.Drawing.Size(135, 20);
            this.theSurname.TabIndex = 36;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(2, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(161, 13);
            this.labelControl1.TabIndex = 38;
            this.labelControl1.Text = "Фамилия, имя, отчество:";
            // 
            // theTabIncome
            // 
            this.theTabIncome.AutoScroll = true;
            this.theTabIncome.Caption = "Справки о доходах";
            this.theTabIncome.Controls.Add(this.theSheet);
            this.theTabIncome.Controls.Add(this.theSheetsPanel);
            this.theTabIncome.Controls.Add(this.groupControl1);
            this.theTabIncome.Name = "theTabIncome";
            this.theTabIncome.Size = new System.Drawing.Size(714, 794);
            // 
            // theSheet
            // 
            this.theSheet.IsReadOnly = false;
            this.theSheet.Location = new System.Drawing.Point(3, 214);
            this.theSheet.Name = "theSheet";
            this.theSheet.ReadOnly = false;
            this.theSheet.Size = new System.Drawing.Size(711, 577);
            this.theSheet.TabIndex = 2;
            // 
            // theSheetsPanel
            // 
            this.theSheetsPanel.Controls.Add(this.theDeleteSheet);
            this.theSheetsPanel.Controls.Add(this.theAddSheet);
            this.theSheetsPanel.Controls.Add(this.theSheetsList);
            this.theSheetsPanel.Location = new System.Drawing.Point(3, 78);
            this.theSheetsPanel.Name = "theSheetsPanel";
            this.theSheetsPanel.Size = new System.Drawing.Size(708, 130);
            this.theSheetsPanel.TabIndex = 1;
            this.theSheetsPanel.Text = "Список сведений по справке";
            // 
            // theDeleteSheet
            // 
            this.theDeleteSheet.Location = new System.Drawing.Point(574, 94);
            this.theDeleteSheet.Name = "theDeleteSheet";
            this.theDeleteSheet.Size = new System.Drawing.Size(122, 31);
            this.theDeleteSheet.TabIndex = 2;
            this.theDeleteSheet.Text = "Удалить";
            this.theDeleteSheet.Click += new System.EventHandler(this.theDeleteSheet_Click);
            // 
            // theAddSheet
            // 
            this.theAddSheet.Location = new System.Drawing.Point(574, 24);
            this.theAddSheet.Name = "theAddSheet";
            this.theAddSheet.Size = new System.Drawing.Size(122, 31);
            this.theAddSheet.TabIndex = 1;
            this.theAddSheet.Text = "Добавить";
            this.theAddSheet.Click += new System.EventHandler(this.theAddSheet_Click);
            // 
            // theSheetsList
            // 
            this.theSheetsList.Location = new System.Drawing.Point(5, 23);
            this.theSheetsList.MainView = this.theSheetsView;
            this.theSheetsList.Name = "theSheetsList";
            this.theSheetsList.Size = new System.Drawing.Size(563, 102);
            this.theSheetsList.TabIndex = 0;
            this.theSheetsList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theSheetsView});
            // 
            // theSheetsView
            // 
            this.theSheetsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColSheetRate,
            this.theColSheetIncome,
            this.theColSheetCalcTax,
            this.theColSheetPayedTax});
            this.theSheetsView.GridControl = this.theSheetsList;
            this.theSheetsView.Name = "theSheetsView";
            this.theSheetsView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.theSheetsView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.theSheetsView.OptionsBehavior.Editable = false;
            this.theSheetsView.OptionsCustomization.AllowColumnMoving = false;
            this.theSheetsView.OptionsCustomization.AllowFilter = false;
            this.theSheetsView.OptionsCustomization.AllowGroup = false;
            this.theSheetsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theSheetsView.OptionsCustomization.AllowSort = false;
            this.theSheetsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theSheetsView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theSheetsView.OptionsView.ShowDetailButtons = false;
            this.theSheetsView.OptionsView.ShowGroupPanel = false;
            this.theSheetsView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.theSheetsView_SelectionChanged);
            this.theSheetsView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.theSheetsView_InitNewRow);
            this.theSheetsView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theSheetsView_FocusedRowChanged);
            // 
            // theColSheetRate
            // 
            this.theColSheetRate.Caption = "Ставка";
            this.theColSheetRate.FieldName = "Rate";
            this.theColSheetRate.Name = "theColSheetRate";
            this.theColSheetRate.Visible = true;
            this.theColSheetRate.VisibleIndex = 0;
            // 
            // theColSheetIncome
            // 
            this.theColSheetIncome.Caption = "Доход";
            this.theColSheetIncome.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColSheetIncome.FieldName = "TotalIncomesSum";
            this.theColSheetIncome.Name = "theColSheetIncome";
            this.theColSheetIncome.Visible = true;
            this.theColSheetIncome.VisibleIndex = 1;
            // 
            // theColSheetCalcTax
            // 
            this.theColSheetCalcTax.Caption = "Исчисленный налог";
            this.theColSheetCalcTax.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColSheetCalcTax.FieldName = "CalculTax";
            this.theColSheetCalcTax.Name = "theColSheetCalcTax";
            this.theColSheetCalcTax.Visible = true;
            this.theColSheetCalcTax.VisibleIndex = 2;
            // 
            // theColSheetPayedTax
            // 
            this.theColSheetPayedTax.Caption = "Удержанный налог";
            this.theColSheetPayedTax.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theColSheetPayedTax.FieldName = "TakenTax";
            this.theColSheetPayedTax.Name = "theColSheetPayedTax";
            this.theColSheetPayedTax.Visible = true;
            this.theColSheetPayedTax.VisibleIndex = 3;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.theCalcNumbers);
            this.groupControl1.Controls.Add(this.theCorrNum);
            this.groupControl1.Controls.Add(this.theLCorrNum);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.theCorrType);
            this.groupControl1.Controls.Add(this.theSheetNum);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Location = new System.Drawing.Point(3, 3);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.groupControl1.Size = new System.Drawing.Size(708, 69);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Справка";
            // 
            // theCalcNumbers
            // 
            this.theCalcNumbers.Location = new System.Drawing.Point(574, 25);
            this.theCalcNumbers.Name = "theCalcNumbers";
            this.theCalcNumbers.Size = new System.Drawing.Size(122, 31);
            this.theCalcNumbers.TabIndex = 57;
            this.theCalcNumbers.Text = "Рассчитать номера";
            this.theCalcNumbers.Click += new System.EventHandler(this.theCalcNumbers_Click);
            // 
            // theCorrNum
            // 
            this.theCorrNum.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCorrNum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CorrNum", true));
            this.theCorrNum.Location = new System.Drawing.Point(499, 31);
            this.theCorrNum.Name = "theCorrNum";
            this.theCorrNum.Size = new System.Drawing.Size(46, 20);
            this.theCorrNum.TabIndex = 56;
            // 
            // theLCorrNum
            // 
            this.theLCorrNum.Appearance.Options.UseTextOptions = true;
            this.theLCorrNum.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLCorrNum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theLCorrNum.Location = new System.Drawing.Point(361, 34);
            this.theLCorrNum.Name = "theLCorrNum";
            this.theLCorrNum.Size = new System.Drawing.Size(132, 13);
            this.theLCorrNum.TabIndex = 57;
            this.theLCorrNum.Text = "Номер корректировки:";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(175, 34);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(40, 13);
            this.labelControl5.TabIndex = 55;
            this.labelControl5.Text = "Тип:";
            // 
            // theCorrType
            // 
            this.theCorrType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCorrType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CorrType", true));
            this.theCorrType.Location = new System.Drawing.Point(221, 31);
            this.theCorrType.Name = "theCorrType";
            this.theCorrType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCorrType.Properties.NullText = "";
            this.theCorrType.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.theCorrType.Properties.View = this.gridView1;
            this.theCorrType.Size = new System.Drawing.Size(134, 20);
            this.theCorrType.TabIndex = 54;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridView1.DetailHeight = 200;
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsView.ShowIndicator = false;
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
            // theSheetNum
            // 
            this.theSheetNum.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSheetNum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "SheetNum", true));
            this.theSheetNum.Location = new System.Drawing.Point(98, 31);
            this.theSheetNum.Name = "theSheetNum";
            this.theSheetNum.Size = new System.Drawing.Size(71, 20);
            this.theSheetNum.TabIndex = 52;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(2, 34);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(90, 13);
            this.labelControl4.TabIndex = 53;
            this.labelControl4.Text = "Номер справки:";
            // 
            // RootBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theTab);
            this.Name = "RootBox";
            this.Size = new System.Drawing.Size(732, 839);
            ((System.ComponentModel.ISupportInitialize)(this.theTab)).EndInit();
            this.theTab.ResumeLayout(false);
            this.theTabPerson.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thePassportNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePassportSeries.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePassportCertType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCertificateType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theResidentStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfResidentStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).EndInit();
            this.theTabIncome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theSheetsPanel)).EndInit();
            this.theSheetsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theSheetsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSheetsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theCorrNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSheetNum.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
