using DrasaVex.Client.Main.Pfr.SDCore;
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	partial class SheetBox
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BindingSource theRecordBS;
		private System.Windows.Forms.BindingSource theControlBS;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private DevExpress.XtraEditors.LabelControl theResidentInfo;
		private NdflRateControl theRate;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
		private NdflIncomesControl theIncomes;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private SDTextEdit theTotalIncomesSum;
		private SDTextEdit theTotalMDeductsSum;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.PanelControl theYDeductsFrame;
		private DevExpress.XtraEditors.LabelControl theNoYDeductsInfo;
		private DevExpress.XtraGrid.GridControl theYDeductsList;
		private DevExpress.XtraGrid.Views.Grid.GridView theYDeductsListView;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraEditors.SimpleButton theEditYDeduct;
		private DevExpress.XtraEditors.SimpleButton theDeleteYDeduct;
		private DevExpress.XtraEditors.SimpleButton theAddYDeduct;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private SDTextEdit theTotalYInvestSum;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private SDTextEdit theTotalYPropertySum;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private SDTextEdit theTotalYSocialSum;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private SDTextEdit theTotalYStandardSum;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.PanelControl theNotifsFrame;
		private DevExpress.XtraEditors.SimpleButton theEditNotif;
		private DevExpress.XtraEditors.SimpleButton theRemoveNotif;
		private DevExpress.XtraEditors.SimpleButton theAddNotif;
		private DevExpress.XtraGrid.GridControl theNotifsList;
		private DevExpress.XtraGrid.Views.Grid.GridView theNotifsListView;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
		private DevExpress.XtraEditors.LabelControl labelControl10;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private SDTextEdit theTotalMDeductsSum2;
		private SDTextEdit theTotalIncomesSum2;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private SDTextEdit theTotalYDeductsSum2;
		private DevExpress.XtraEditors.CheckEdit theAutoCalcTax;
		private SDTextEdit theTotalIncomesSum3;
		private DevExpress.XtraEditors.LabelControl labelControl12;
		private SDTextEdit theTaxingIncome;
		private DevExpress.XtraEditors.LabelControl labelControl13;
		private SDTextEdit theCalculTax;
		private DevExpress.XtraEditors.LabelControl labelControl14;
		private SDTextEdit theAdvancePayment;
		private DevExpress.XtraEditors.LabelControl theAdvancePaymentLabel;
		private SDTextEdit theTakenTax;
		private DevExpress.XtraEditors.LabelControl labelControl16;
		private SDTextEdit theOvertakenTax;
		private DevExpress.XtraEditors.LabelControl labelControl17;
		private DevExpress.XtraEditors.CheckButton theTakenTaxSameAsCalc;
		private SDTextEdit theNonTakenTax;
		private DevExpress.XtraEditors.LabelControl labelControl18;
		private SDTextEdit theTransferredTax;
		private DevExpress.XtraEditors.LabelControl labelControl19;
		private DevExpress.XtraEditors.CheckButton theTransferredSameAsTaken;
		private SDTextEdit theNonTakenIncome;
		private DevExpress.XtraEditors.LabelControl labelControl15;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SheetBox));
			this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
			this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
			this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
			this.theResidentInfo = new DevExpress.XtraEditors.LabelControl();
			this.theRate = new DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflRateControl();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.theTotalMDeductsSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.theTotalIncomesSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.theIncomes = new DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021.NdflIncomesControl();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.theYDeductsFrame = new DevExpress.XtraEditors.PanelControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.theTotalYInvestSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.theTotalYPropertySum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.theTotalYSocialSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.theTotalYStandardSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.theEditYDeduct = new DevExpress.XtraEditors.SimpleButton();
			this.theDeleteYDeduct = new DevExpress.XtraEditors.SimpleButton();
			this.theAddYDeduct = new DevExpress.XtraEditors.SimpleButton();
			this.theYDeductsList = new DevExpress.XtraGrid.GridControl();
			this.theYDeductsListView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theNoYDeductsInfo = new DevExpress.XtraEditors.LabelControl();
			this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
			this.theNotifsFrame = new DevExpress.XtraEditors.PanelControl();
			this.theEditNotif = new DevExpress.XtraEditors.SimpleButton();
			this.theRemoveNotif = new DevExpress.XtraEditors.SimpleButton();
			this.theAddNotif = new DevExpress.XtraEditors.SimpleButton();
			this.theNotifsList = new DevExpress.XtraGrid.GridControl();
			this.theNotifsListView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
			this.theNonTakenIncome = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
			this.theNonTakenTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
			this.theTransferredTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
			this.theTransferredSameAsTaken = new DevExpress.XtraEditors.CheckButton();
			this.theOvertakenTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
			this.theTakenTaxSameAsCalc = new DevExpress.XtraEditors.CheckButton();
			this.theTakenTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
			this.theAdvancePayment = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.theAdvancePaymentLabel = new DevExpress.XtraEditors.LabelControl();
			this.theCalculTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
			this.theTaxingIncome = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
			this.theTotalIncomesSum3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this.theAutoCalcTax = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.theTotalYDeductsSum2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.theTotalMDeductsSum2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.theTotalIncomesSum2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
			this.groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theTotalMDeductsSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalIncomesSum.Properties)).BeginInit();
			this.xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theYDeductsFrame)).BeginInit();
			this.theYDeductsFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theTotalYInvestSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalYPropertySum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalYSocialSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalYStandardSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theYDeductsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theYDeductsListView)).BeginInit();
			this.xtraTabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theNotifsFrame)).BeginInit();
			this.theNotifsFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theNotifsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theNotifsListView)).BeginInit();
			this.xtraTabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theNonTakenIncome.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theNonTakenTax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTransferredTax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theOvertakenTax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTakenTax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theAdvancePayment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCalculTax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTaxingIncome.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalIncomesSum3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcTax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalYDeductsSum2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalMDeductsSum2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalIncomesSum2.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theRecordBS
			// 
			this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021.SheetRec);
			// 
			// theControlBS
			// 
			this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
			// 
			// groupControl3
			// 
			this.groupControl3.Controls.Add(this.theResidentInfo);
			this.groupControl3.Controls.Add(this.theRate);
			this.groupControl3.Controls.Add(this.labelControl9);
			this.groupControl3.Location = new System.Drawing.Point(0, 0);
			this.groupControl3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.groupControl3.ShowCaption = false;
			this.groupControl3.Size = new System.Drawing.Size(708, 38);
			this.groupControl3.TabIndex = 4;
			this.groupControl3.Text = "Ставка";
			// 
			// theResidentInfo
			// 
			this.theResidentInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.theResidentInfo.Appearance.Options.UseFont = true;
			this.theResidentInfo.Appearance.Options.UseTextOptions = true;
			this.theResidentInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theResidentInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.theResidentInfo.Location = new System.Drawing.Point(490, 13);
			this.theResidentInfo.Name = "theResidentInfo";
			this.theResidentInfo.Size = new System.Drawing.Size(206, 13);
			this.theResidentInfo.TabIndex = 57;
			this.theResidentInfo.Text = "Статус: нерез. - спец.";
			// 
			// theRate
			// 
			this.theRate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.theRate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.theRecordBS, "Rate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.theRate.Location = new System.Drawing.Point(79, 5);
			this.theRate.Name = "theRate";
			this.theRate.NoRatesMessage = "<доступные ставки отсутствуют>";
			this.theRate.RatesString = "13; 30; 15; -1";
			this.theRate.Size = new System.Drawing.Size(423, 30);
			this.theRate.TabIndex = 55;
			this.theRate.Value = 0M;
			this.theRate.OnValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.theRate_OnValueChanging);
			// 
			// labelControl9
			// 
			this.labelControl9.Appearance.Options.UseTextOptions = true;
			this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl9.Location = new System.Drawing.Point(12, 13);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(56, 13);
			this.labelControl9.TabIndex = 54;
			this.labelControl9.Text = "Ставка:";
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.xtraTabControl1.AppearancePage.Header.Options.UseTextOptions = true;
			this.xtraTabControl1.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.xtraTabControl1.AppearancePage.Header.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.xtraTabControl1.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.True;
			this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
			this.xtraTabControl1.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
			this.xtraTabControl1.Location = new System.Drawing.Point(0, 39);
			this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
			this.xtraTabControl1.Size = new System.Drawing.Size(712, 709);
			this.xtraTabControl1.TabIndex = 5;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4});
			this.xtraTabControl1.TabPageWidth = 85;
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(this.theTotalMDeductsSum);
			this.xtraTabPage1.Controls.Add(this.labelControl2);
			this.xtraTabPage1.Controls.Add(this.theTotalIncomesSum);
			this.xtraTabPage1.Controls.Add(this.labelControl1);
			this.xtraTabPage1.Controls.Add(this.theIncomes);
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(607, 703);
			this.xtraTabPage1.Text = "Доходы";
			// 
			// theTotalMDeductsSum
			// 
			this.theTotalMDeductsSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.theTotalMDeductsSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TotalMDeductsSum", true));
			this.theTotalMDeductsSum.Location = new System.Drawing.Point(339, 670);
			this.theTotalMDeductsSum.Name = "theTotalMDeductsSum";
			this.theTotalMDeductsSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTotalMDeductsSum.Properties.Appearance.Options.UseTextOptions = true;
			this.theTotalMDeductsSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTotalMDeductsSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theTotalMDeductsSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theTotalMDeductsSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTotalMDeductsSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTotalMDeductsSum.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTotalMDeductsSum.Properties.ReadOnly = true;
			this.theTotalMDeductsSum.Size = new System.Drawing.Size(121, 20);
			this.theTotalMDeductsSum.TabIndex = 2;
			// 
			// labelControl2
			// 
			this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl2.Location = new System.Drawing.Point(269, 673);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(64, 13);
			this.labelControl2.TabIndex = 57;
			this.labelControl2.Text = "вычетов:";
			// 
			// theTotalIncomesSum
			// 
			this.theTotalIncomesSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.theTotalIncomesSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TotalIncomesSum", true));
			this.theTotalIncomesSum.Location = new System.Drawing.Point(129, 670);
			this.theTotalIncomesSum.Name = "theTotalIncomesSum";
			this.theTotalIncomesSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTotalIncomesSum.Properties.Appearance.Options.UseTextOptions = true;
			this.theTotalIncomesSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTotalIncomesSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theTotalIncomesSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theTotalIncomesSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTotalIncomesSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTotalIncomesSum.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTotalIncomesSum.Properties.ReadOnly = true;
			this.theTotalIncomesSum.Size = new System.Drawing.Size(121, 20);
			this.theTotalIncomesSum.TabIndex = 1;
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.Location = new System.Drawing.Point(25, 673);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(98, 13);
			this.labelControl1.TabIndex = 55;
			this.labelControl1.Text = "Итого, доходов:";
			// 
			// theIncomes
			// 
			this.theIncomes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theIncomes.IsReadOnly = false;
			this.theIncomes.Location = new System.Drawing.Point(16, 15);
			this.theIncomes.Name = "theIncomes";
			this.theIncomes.SheetRecord = null;
			this.theIncomes.Size = new System.Drawing.Size(580, 646);
			this.theIncomes.TabIndex = 0;
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.theYDeductsFrame);
			this.xtraTabPage2.Controls.Add(this.theNoYDeductsInfo);
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(607, 703);
			this.xtraTabPage2.Text = "Вычеты";
			// 
			// theYDeductsFrame
			// 
			this.theYDeductsFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theYDeductsFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theYDeductsFrame.Controls.Add(this.groupControl1);
			this.theYDeductsFrame.Controls.Add(this.theEditYDeduct);
			this.theYDeductsFrame.Controls.Add(this.theDeleteYDeduct);
			this.theYDeductsFrame.Controls.Add(this.theAddYDeduct);
			this.theYDeductsFrame.Controls.Add(this.theYDeductsList);
			this.theYDeductsFrame.Location = new System.Drawing.Point(16, 15);
			this.theYDeductsFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theYDeductsFrame.Name = "theYDeductsFrame";
			this.theYDeductsFrame.Size = new System.Drawing.Size(580, 677);
			this.theYDeductsFrame.TabIndex = 4;
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl1.Controls.Add(this.theTotalYInvestSum);
			this.groupControl1.Controls.Add(this.labelControl6);
			this.groupControl1.Controls.Add(this.theTotalYPropertySum);
			this.groupControl1.Controls.Add(this.labelControl5);
			this.groupControl1.Controls.Add(this.theTotalYSocialSum);
			this.groupControl1.Controls.Add(this.labelControl4);
			this.groupControl1.Controls.Add(this.theTotalYStandardSum);
			this.groupControl1.Controls.Add(this.labelControl3);
			this.groupControl1.Location = new System.Drawing.Point(0, 561);
			this.groupControl1.Margin = new System.Windows.Forms.Padding(0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(580, 116);
			this.groupControl1.TabIndex = 9;
			this.groupControl1.Text = "Итого предоставлено вычетов";
			// 
			// theTotalYInvestSum
			// 
			this.theTotalYInvestSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.theTotalYInvestSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TotalYDeduct_Invest", true));
			this.theTotalYInvestSum.Location = new System.Drawing.Point(391, 70);
			this.theTotalYInvestSum.Name = "theTotalYInvestSum";
			this.theTotalYInvestSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTotalYInvestSum.Properties.Appearance.Options.UseTextOptions = true;
			this.theTotalYInvestSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTotalYInvestSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theTotalYInvestSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theTotalYInvestSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTotalYInvestSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTotalYInvestSum.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTotalYInvestSum.Properties.ReadOnly = true;
			this.theTotalYInvestSum.Size = new System.Drawing.Size(121, 20);
			this.theTotalYInvestSum.TabIndex = 7;
			// 
			// labelControl6
			// 
			this.labelControl6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl6.Appearance.Options.UseTextOptions = true;
			this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl6.Location = new System.Drawing.Point(269, 73);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(116, 13);
			this.labelControl6.TabIndex = 63;
			this.labelControl6.Text = "Инвестиционные:";
			// 
			// theTotalYPropertySum
			// 
			this.theTotalYPropertySum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.theTotalYPropertySum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TotalYDeduct_Property", true));
			this.theTotalYPropertySum.Location = new System.Drawing.Point(391, 33);
			this.theTotalYPropertySum.Name = "theTotalYPropertySum";
			this.theTotalYPropertySum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTotalYPropertySum.Properties.Appearance.Options.UseTextOptions = true;
			this.theTotalYPropertySum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTotalYPropertySum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theTotalYPropertySum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theTotalYPropertySum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTotalYPropertySum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTotalYPropertySum.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTotalYPropertySum.Properties.ReadOnly = true;
			this.theTotalYPropertySum.Size = new System.Drawing.Size(121, 20);
			this.theTotalYPropertySum.TabIndex = 6;
			// 
			// labelControl5
			// 
			this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl5.Location = new System.Drawing.Point(269, 36);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(116, 13);
			this.labelControl5.TabIndex = 61;
			this.labelControl5.Text = "Имущественные:";
			// 
			// theTotalYSocialSum
			// 
			this.theTotalYSocialSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.theTotalYSocialSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TotalYDeduct_Social", true));
			this.theTotalYSocialSum.Location = new System.Drawing.Point(134, 70);
			this.theTotalYSocialSum.Name = "theTotalYSocialSum";
			this.theTotalYSocialSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTotalYSocialSum.Properties.Appearance.Options.UseTextOptions = true;
			this.theTotalYSocialSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTotalYSocialSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theTotalYSocialSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theTotalYSocialSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTotalYSocialSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTotalYSocialSum.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTotalYSocialSum.Properties.ReadOnly = true;
			this.theTotalYSocialSum.Size = new System.Drawing.Size(121, 20);
			this.theTotalYSocialSum.TabIndex = 5;
			// 
			// labelControl4
			// 
			this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl4.Location = new System.Drawing.Point(12, 73);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(116, 13);
			this.labelControl4.TabIndex = 59;
			this.labelControl4.Text = "Социальные:";
			// 
			// theTotalYStandardSum
			// 
			this.theTotalYStandardSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.theTotalYStandardSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TotalYDeduct_Standard", true));
			this.theTotalYStandardSum.Location = new System.Drawing.Point(134, 33);
			this.theTotalYStandardSum.Name = "theTotalYStandardSum";
			this.theTotalYStandardSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTotalYStandardSum.Properties.Appearance.Options.UseTextOptions = true;
			this.theTotalYStandardSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTotalYStandardSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theTotalYStandardSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theTotalYStandardSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTotalYStandardSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTotalYStandardSum.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTotalYStandardSum.Properties.ReadOnly = true;
			this.theTotalYStandardSum.Size = new System.Drawing.Size(121, 20);
			this.theTotalYStandardSum.TabIndex = 4;
			// 
			// labelControl3
			// 
			this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl3.Location = new System.Drawing.Point(12, 36);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(116, 13);
			this.labelControl3.TabIndex = 57;
			this.labelControl3.Text = "Стандартные:";
			// 
			// theEditYDeduct
			// 
			this.theEditYDeduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theEditYDeduct.Location = new System.Drawing.Point(446, 66);
			this.theEditYDeduct.Name = "theEditYDeduct";
			this.theEditYDeduct.Size = new System.Drawing.Size(122, 31);
			this.theEditYDeduct.TabIndex = 2;
			this.theEditYDeduct.Text = "Изменить";
			this.theEditYDeduct.Click += new System.EventHandler(this.theEditYDeduct_Click);
			// 
			// theDeleteYDeduct
			// 
			this.theDeleteYDeduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theDeleteYDeduct.Location = new System.Drawing.Point(446, 123);
			this.theDeleteYDeduct.Name = "theDeleteYDeduct";
			this.theDeleteYDeduct.Size = new System.Drawing.Size(122, 31);
			this.theDeleteYDeduct.TabIndex = 3;
			this.theDeleteYDeduct.Text = "Удалить";
			this.theDeleteYDeduct.Click += new System.EventHandler(this.theDeleteYDeduct_Click);
			// 
			// theAddYDeduct
			// 
			this.theAddYDeduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theAddYDeduct.Location = new System.Drawing.Point(446, 11);
			this.theAddYDeduct.Name = "theAddYDeduct";
			this.theAddYDeduct.Size = new System.Drawing.Size(122, 31);
			this.theAddYDeduct.TabIndex = 1;
			this.theAddYDeduct.Text = "Добавить";
			this.theAddYDeduct.Click += new System.EventHandler(this.theAddYDeduct_Click);
			// 
			// theYDeductsList
			// 
			this.theYDeductsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theYDeductsList.Location = new System.Drawing.Point(0, 0);
			this.theYDeductsList.MainView = this.theYDeductsListView;
			this.theYDeductsList.Name = "theYDeductsList";
			this.theYDeductsList.Size = new System.Drawing.Size(432, 543);
			this.theYDeductsList.TabIndex = 0;
			this.theYDeductsList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theYDeductsListView});
			// 
			// theYDeductsListView
			// 
			this.theYDeductsListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
			this.theYDeductsListView.GridControl = this.theYDeductsList;
			this.theYDeductsListView.Name = "theYDeductsListView";
			this.theYDeductsListView.OptionsBehavior.Editable = false;
			this.theYDeductsListView.OptionsCustomization.AllowColumnMoving = false;
			this.theYDeductsListView.OptionsCustomization.AllowFilter = false;
			this.theYDeductsListView.OptionsCustomization.AllowGroup = false;
			this.theYDeductsListView.OptionsCustomization.AllowQuickHideColumns = false;
			this.theYDeductsListView.OptionsCustomization.AllowSort = false;
			this.theYDeductsListView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theYDeductsListView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.theYDeductsListView.OptionsView.ShowGroupPanel = false;
			this.theYDeductsListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theYDeductsListView_RowClick);
			this.theYDeductsListView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theYDeductsListView_FocusedRowChanged);
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "Тип";
			this.gridColumn1.FieldName = "CategoryFullName";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			this.gridColumn1.Width = 100;
			// 
			// gridColumn2
			// 
			this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn2.Caption = "Код вычета";
			this.gridColumn2.FieldName = "Code";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 1;
			this.gridColumn2.Width = 50;
			// 
			// gridColumn3
			// 
			this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.gridColumn3.Caption = "Сумма вычета";
			this.gridColumn3.DisplayFormat.FormatString = "n2";
			this.gridColumn3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.gridColumn3.FieldName = "Sum";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.Visible = true;
			this.gridColumn3.VisibleIndex = 2;
			this.gridColumn3.Width = 100;
			// 
			// theNoYDeductsInfo
			// 
			this.theNoYDeductsInfo.Location = new System.Drawing.Point(25, 29);
			this.theNoYDeductsInfo.Name = "theNoYDeductsInfo";
			this.theNoYDeductsInfo.Size = new System.Drawing.Size(359, 13);
			this.theNoYDeductsInfo.TabIndex = 5;
			this.theNoYDeductsInfo.Text = "Для указанных значений статуса и ставки вычеты не предусмотрены";
			// 
			// xtraTabPage3
			// 
			this.xtraTabPage3.Controls.Add(this.theNotifsFrame);
			this.xtraTabPage3.Name = "xtraTabPage3";
			this.xtraTabPage3.Size = new System.Drawing.Size(607, 703);
			this.xtraTabPage3.Text = "Уведомления";
			// 
			// theNotifsFrame
			// 
			this.theNotifsFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theNotifsFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theNotifsFrame.Controls.Add(this.theEditNotif);
			this.theNotifsFrame.Controls.Add(this.theRemoveNotif);
			this.theNotifsFrame.Controls.Add(this.theAddNotif);
			this.theNotifsFrame.Controls.Add(this.theNotifsList);
			this.theNotifsFrame.Location = new System.Drawing.Point(16, 15);
			this.theNotifsFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theNotifsFrame.Name = "theNotifsFrame";
			this.theNotifsFrame.Size = new System.Drawing.Size(580, 677);
			this.theNotifsFrame.TabIndex = 5;
			// 
			// theEditNotif
			// 
			this.theEditNotif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theEditNotif.Location = new System.Drawing.Point(446, 66);
			this.theEditNotif.Name = "theEditNotif";
			this.theEditNotif.Size = new System.Drawing.Size(122, 31);
			this.theEditNotif.TabIndex = 2;
			this.theEditNotif.Text = "Изменить";
			this.theEditNotif.Click += new System.EventHandler(this.theEditNotif_Click);
			// 
			// theRemoveNotif
			// 
			this.theRemoveNotif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theRemoveNotif.Location = new System.Drawing.Point(446, 123);
			this.theRemoveNotif.Name = "theRemoveNotif";
			this.theRemoveNotif.Size = new System.Drawing.Size(122, 31);
			this.theRemoveNotif.TabIndex = 3;
			this.theRemoveNotif.Text = "Удалить";
			this.theRemoveNotif.Click += new System.EventHandler(this.theRemoveNotif_Click);
			// 
			// theAddNotif
			// 
			this.theAddNotif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theAddNotif.Location = new System.Drawing.Point(446, 11);
			this.theAddNotif.Name = "theAddNotif";
			this.theAddNotif.Size = new System.Drawing.Size(122, 31);
			this.theAddNotif.TabIndex = 1;
			this.theAddNotif.Text = "Добавить";
			this.theAddNotif.Click += new System.EventHandler(this.theAddNotif_Click);
			// 
			// theNotifsList
			// 
			this.theNotifsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theNotifsList.Location = new System.Drawing.Point(0, 0);
			this.theNotifsList.MainView = this.theNotifsListView;
			this.theNotifsList.Name = "theNotifsList";
			this.theNotifsList.Size = new System.Drawing.Size(432, 677);
			this.theNotifsList.TabIndex = 0;
			this.theNotifsList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theNotifsListView});
			// 
			// theNotifsListView
			// 
			this.theNotifsListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn8});
			this.theNotifsListView.GridControl = this.theNotifsList;
			this.theNotifsListView.Name = "theNotifsListView";
			this.theNotifsListView.OptionsBehavior.Editable = false;
			this.theNotifsListView.OptionsCustomization.AllowColumnMoving = false;
			this.theNotifsListView.OptionsCustomization.AllowFilter = false;
			this.theNotifsListView.OptionsCustomization.AllowGroup = false;
			this.theNotifsListView.OptionsCustomization.AllowQuickHideColumns = false;
			this.theNotifsListView.OptionsCustomization.AllowSort = false;
			this.theNotifsListView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theNotifsListView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.theNotifsListView.OptionsView.ShowGroupPanel = false;
			this.theNotifsListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theNotifsListView_RowClick);
			this.theNotifsListView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theNotifsListView_FocusedRowChanged);
			// 
			// gridColumn4
			// 
			this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn4.Caption = "Тип";
			this.gridColumn4.FieldName = "DocTypeShortName";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.Visible = true;
			this.gridColumn4.VisibleIndex = 0;
			this.gridColumn4.Width = 100;
			// 
			// gridColumn5
			// 
			this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn5.Caption = "Номер";
			this.gridColumn5.FieldName = "Number";
			this.gridColumn5.Name = "gridColumn5";
			this.gridColumn5.Visible = true;
			this.gridColumn5.VisibleIndex = 1;
			this.gridColumn5.Width = 60;
			// 
			// gridColumn6
			// 
			this.gridColumn6.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn6.Caption = "Дата";
			this.gridColumn6.FieldName = "IssueDate";
			this.gridColumn6.Name = "gridColumn6";
			this.gridColumn6.Visible = true;
			this.gridColumn6.VisibleIndex = 2;
			this.gridColumn6.Width = 60;
			// 
			// gridColumn8
			// 
			this.gridColumn8.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn8.Caption = "ИФНС";
			this.gridColumn8.FieldName = "ImnsNum";
			this.gridColumn8.Name = "gridColumn8";
			this.gridColumn8.Visible = true;
			this.gridColumn8.VisibleIndex = 3;
			this.gridColumn8.Width = 60;
			// 
			// xtraTabPage4
			// 
			this.xtraTabPage4.Controls.Add(this.theNonTakenIncome);
			this.xtraTabPage4.Controls.Add(this.labelControl15);
			this.xtraTabPage4.Controls.Add(this.theNonTakenTax);
			this.xtraTabPage4.Controls.Add(this.labelControl18);
			this.xtraTabPage4.Controls.Add(this.theTransferredTax);
			this.xtraTabPage4.Controls.Add(this.labelControl19);
			this.xtraTabPage4.Controls.Add(this.theTransferredSameAsTaken);
			this.xtraTabPage4.Controls.Add(this.theOvertakenTax);
			this.xtraTabPage4.Controls.Add(this.labelControl17);
			this.xtraTabPage4.Controls.Add(this.theTakenTaxSameAsCalc);
			this.xtraTabPage4.Controls.Add(this.theTakenTax);
			this.xtraTabPage4.Controls.Add(this.labelControl16);
			this.xtraTabPage4.Controls.Add(this.theAdvancePayment);
			this.xtraTabPage4.Controls.Add(this.theAdvancePaymentLabel);
			this.xtraTabPage4.Controls.Add(this.theCalculTax);
			this.xtraTabPage4.Controls.Add(this.labelControl14);
			this.xtraTabPage4.Controls.Add(this.theTaxingIncome);
			this.xtraTabPage4.Controls.Add(this.labelControl13);
			this.xtraTabPage4.Controls.Add(this.theTotalIncomesSum3);
			this.xtraTabPage4.Controls.Add(this.labelControl12);
			this.xtraTabPage4.Controls.Add(this.theAutoCalcTax);
			this.xtraTabPage4.Controls.Add(this.labelControl11);
			this.xtraTabPage4.Controls.Add(this.theTotalYDeductsSum2);
			this.xtraTabPage4.Controls.Add(this.labelControl10);
			this.xtraTabPage4.Controls.Add(this.labelControl8);
			this.xtraTabPage4.Controls.Add(this.theTotalMDeductsSum2);
			this.xtraTabPage4.Controls.Add(this.theTotalIncomesSum2);
			this.xtraTabPage4.Controls.Add(this.labelControl7);
			this.xtraTabPage4.Name = "xtraTabPage4";
			this.xtraTabPage4.Size = new System.Drawing.Size(607, 703);
			this.xtraTabPage4.Text = "Общие суммы";
			// 
			// theNonTakenIncome
			// 
			this.theNonTakenIncome.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "NonTakenIncome", true));
			this.theNonTakenIncome.Location = new System.Drawing.Point(185, 362);
			this.theNonTakenIncome.Name = "theNonTakenIncome";
			this.theNonTakenIncome.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theNonTakenIncome.Properties.Appearance.Options.UseTextOptions = true;
			this.theNonTakenIncome.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theNonTakenIncome.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theNonTakenIncome.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theNonTakenIncome.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theNonTakenIncome.Size = new System.Drawing.Size(120, 20);
			this.theNonTakenIncome.TabIndex = 9;
			// 
			// labelControl15
			// 
			this.labelControl15.Appearance.Options.UseTextOptions = true;
			this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl15.Location = new System.Drawing.Point(15, 359);
			this.labelControl15.Name = "labelControl15";
			this.labelControl15.Size = new System.Drawing.Size(164, 26);
			this.labelControl15.TabIndex = 85;
			this.labelControl15.Text = "Сумма дохода, с которой не удержан налог:";
			// 
			// theNonTakenTax
			// 
			this.theNonTakenTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "NonTakenTax", true));
			this.theNonTakenTax.Location = new System.Drawing.Point(468, 362);
			this.theNonTakenTax.Name = "theNonTakenTax";
			this.theNonTakenTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theNonTakenTax.Properties.Appearance.Options.UseTextOptions = true;
			this.theNonTakenTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theNonTakenTax.Properties.Mask.EditMask = "###,###,###,###,##0";
			this.theNonTakenTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theNonTakenTax.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theNonTakenTax.Size = new System.Drawing.Size(104, 20);
			this.theNonTakenTax.TabIndex = 10;
			// 
			// labelControl18
			// 
			this.labelControl18.Appearance.Options.UseTextOptions = true;
			this.labelControl18.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl18.Location = new System.Drawing.Point(306, 365);
			this.labelControl18.Name = "labelControl18";
			this.labelControl18.Size = new System.Drawing.Size(156, 13);
			this.labelControl18.TabIndex = 84;
			this.labelControl18.Text = "Не удержано налога:";
			// 
			// theTransferredTax
			// 
			this.theTransferredTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TransferredTax", true));
			this.theTransferredTax.Location = new System.Drawing.Point(468, 287);
			this.theTransferredTax.Name = "theTransferredTax";
			this.theTransferredTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTransferredTax.Properties.Appearance.Options.UseTextOptions = true;
			this.theTransferredTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTransferredTax.Properties.Mask.EditMask = "###,###,###,###,##0";
			this.theTransferredTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTransferredTax.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTransferredTax.Size = new System.Drawing.Size(104, 20);
			this.theTransferredTax.TabIndex = 7;
			// 
			// labelControl19
			// 
			this.labelControl19.Appearance.Options.UseTextOptions = true;
			this.labelControl19.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl19.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl19.Location = new System.Drawing.Point(345, 290);
			this.labelControl19.Name = "labelControl19";
			this.labelControl19.Size = new System.Drawing.Size(117, 13);
			this.labelControl19.TabIndex = 82;
			this.labelControl19.Text = "Перечислено налога:";
			// 
			// theTransferredSameAsTaken
			// 
			this.theTransferredSameAsTaken.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("theTransferredSameAsTaken.Appearance.Image")));
			this.theTransferredSameAsTaken.Appearance.Options.UseImage = true;
			this.theTransferredSameAsTaken.AppearancePressed.Image = ((System.Drawing.Image)(resources.GetObject("theTransferredSameAsTaken.AppearancePressed.Image")));
			this.theTransferredSameAsTaken.AppearancePressed.Options.UseImage = true;
			this.theTransferredSameAsTaken.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.theRecordBS, "TransferredSameAsTaken", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.theTransferredSameAsTaken.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.theTransferredSameAsTaken.Location = new System.Drawing.Point(306, 279);
			this.theTransferredSameAsTaken.Name = "theTransferredSameAsTaken";
			this.theTransferredSameAsTaken.Size = new System.Drawing.Size(36, 36);
			this.theTransferredSameAsTaken.TabIndex = 6;
			this.theTransferredSameAsTaken.CheckedChanged += new System.EventHandler(this.theTransferredSameAsTaken_CheckedChanged);
			// 
			// theOvertakenTax
			// 
			this.theOvertakenTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "OvertakenTax", true));
			this.theOvertakenTax.Location = new System.Drawing.Point(185, 325);
			this.theOvertakenTax.Name = "theOvertakenTax";
			this.theOvertakenTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theOvertakenTax.Properties.Appearance.Options.UseTextOptions = true;
			this.theOvertakenTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theOvertakenTax.Properties.Mask.EditMask = "###,###,###,###,##0";
			this.theOvertakenTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theOvertakenTax.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theOvertakenTax.Size = new System.Drawing.Size(104, 20);
			this.theOvertakenTax.TabIndex = 8;
			// 
			// labelControl17
			// 
			this.labelControl17.Appearance.Options.UseTextOptions = true;
			this.labelControl17.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl17.Location = new System.Drawing.Point(23, 328);
			this.labelControl17.Name = "labelControl17";
			this.labelControl17.Size = new System.Drawing.Size(156, 13);
			this.labelControl17.TabIndex = 79;
			this.labelControl17.Text = "Излишне удержано налога:";
			// 
			// theTakenTaxSameAsCalc
			// 
			this.theTakenTaxSameAsCalc.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("theTakenTaxSameAsCalc.Appearance.Image")));
			this.theTakenTaxSameAsCalc.Appearance.Options.UseImage = true;
			this.theTakenTaxSameAsCalc.AppearancePressed.Image = ((System.Drawing.Image)(resources.GetObject("theTakenTaxSameAsCalc.AppearancePressed.Image")));
			this.theTakenTaxSameAsCalc.AppearancePressed.Options.UseImage = true;
			this.theTakenTaxSameAsCalc.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.theRecordBS, "TakenTaxSameAsCalc", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.theTakenTaxSameAsCalc.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.theTakenTaxSameAsCalc.Location = new System.Drawing.Point(219, 236);
			this.theTakenTaxSameAsCalc.Name = "theTakenTaxSameAsCalc";
			this.theTakenTaxSameAsCalc.Size = new System.Drawing.Size(36, 36);
			this.theTakenTaxSameAsCalc.TabIndex = 4;
			this.theTakenTaxSameAsCalc.CheckedChanged += new System.EventHandler(this.theTakenTaxSameAsCalc_CheckedChanged);
			// 
			// theTakenTax
			// 
			this.theTakenTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TakenTax", true));
			this.theTakenTax.Location = new System.Drawing.Point(185, 287);
			this.theTakenTax.Name = "theTakenTax";
			this.theTakenTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTakenTax.Properties.Appearance.Options.UseTextOptions = true;
			this.theTakenTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTakenTax.Properties.Mask.EditMask = "###,###,###,###,##0";
			this.theTakenTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTakenTax.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTakenTax.Size = new System.Drawing.Size(104, 20);
			this.theTakenTax.TabIndex = 5;
			// 
			// labelControl16
			// 
			this.labelControl16.Appearance.Options.UseTextOptions = true;
			this.labelControl16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl16.Location = new System.Drawing.Point(62, 290);
			this.labelControl16.Name = "labelControl16";
			this.labelControl16.Size = new System.Drawing.Size(117, 13);
			this.labelControl16.TabIndex = 76;
			this.labelControl16.Text = "Удержано налога:";
			// 
			// theAdvancePayment
			// 
			this.theAdvancePayment.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AdvancePayment", true));
			this.theAdvancePayment.Location = new System.Drawing.Point(468, 203);
			this.theAdvancePayment.Name = "theAdvancePayment";
			this.theAdvancePayment.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theAdvancePayment.Properties.Appearance.Options.UseTextOptions = true;
			this.theAdvancePayment.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theAdvancePayment.Properties.Mask.EditMask = "###,###,###,###,##0";
			this.theAdvancePayment.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theAdvancePayment.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theAdvancePayment.Size = new System.Drawing.Size(104, 20);
			this.theAdvancePayment.TabIndex = 3;
			// 
			// theAdvancePaymentLabel
			// 
			this.theAdvancePaymentLabel.Appearance.Options.UseTextOptions = true;
			this.theAdvancePaymentLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theAdvancePaymentLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.theAdvancePaymentLabel.Location = new System.Drawing.Point(316, 206);
			this.theAdvancePaymentLabel.Name = "theAdvancePaymentLabel";
			this.theAdvancePaymentLabel.Size = new System.Drawing.Size(146, 13);
			this.theAdvancePaymentLabel.TabIndex = 74;
			this.theAdvancePaymentLabel.Text = "Фикс. авансовые платежи:";
			// 
			// theCalculTax
			// 
			this.theCalculTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CalculTax", true));
			this.theCalculTax.Location = new System.Drawing.Point(185, 203);
			this.theCalculTax.Name = "theCalculTax";
			this.theCalculTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theCalculTax.Properties.Appearance.Options.UseTextOptions = true;
			this.theCalculTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theCalculTax.Properties.Mask.EditMask = "###,###,###,###,##0";
			this.theCalculTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theCalculTax.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theCalculTax.Size = new System.Drawing.Size(104, 20);
			this.theCalculTax.TabIndex = 2;
			// 
			// labelControl14
			// 
			this.labelControl14.Appearance.Options.UseTextOptions = true;
			this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl14.Location = new System.Drawing.Point(62, 206);
			this.labelControl14.Name = "labelControl14";
			this.labelControl14.Size = new System.Drawing.Size(117, 13);
			this.labelControl14.TabIndex = 72;
			this.labelControl14.Text = "Исчислено налога:";
			// 
			// theTaxingIncome
			// 
			this.theTaxingIncome.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TaxingIncome", true));
			this.theTaxingIncome.Location = new System.Drawing.Point(468, 167);
			this.theTaxingIncome.Name = "theTaxingIncome";
			this.theTaxingIncome.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTaxingIncome.Properties.Appearance.Options.UseTextOptions = true;
			this.theTaxingIncome.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTaxingIncome.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTaxingIncome.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTaxingIncome.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTaxingIncome.Size = new System.Drawing.Size(120, 20);
			this.theTaxingIncome.TabIndex = 1;
			// 
			// labelControl13
			// 
			this.labelControl13.Appearance.Options.UseTextOptions = true;
			this.labelControl13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl13.Location = new System.Drawing.Point(345, 170);
			this.labelControl13.Name = "labelControl13";
			this.labelControl13.Size = new System.Drawing.Size(117, 13);
			this.labelControl13.TabIndex = 70;
			this.labelControl13.Text = "Налоговая база:";
			// 
			// theTotalIncomesSum3
			// 
			this.theTotalIncomesSum3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TotalIncomesSum", true));
			this.theTotalIncomesSum3.Location = new System.Drawing.Point(185, 167);
			this.theTotalIncomesSum3.Name = "theTotalIncomesSum3";
			this.theTotalIncomesSum3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTotalIncomesSum3.Properties.Appearance.Options.UseTextOptions = true;
			this.theTotalIncomesSum3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTotalIncomesSum3.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theTotalIncomesSum3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theTotalIncomesSum3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTotalIncomesSum3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTotalIncomesSum3.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTotalIncomesSum3.Properties.ReadOnly = true;
			this.theTotalIncomesSum3.Size = new System.Drawing.Size(121, 20);
			this.theTotalIncomesSum3.TabIndex = 13;
			// 
			// labelControl12
			// 
			this.labelControl12.Appearance.Options.UseTextOptions = true;
			this.labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl12.Location = new System.Drawing.Point(15, 170);
			this.labelControl12.Name = "labelControl12";
			this.labelControl12.Size = new System.Drawing.Size(164, 13);
			this.labelControl12.TabIndex = 67;
			this.labelControl12.Text = "Общая сумма дохода:";
			// 
			// theAutoCalcTax
			// 
			this.theAutoCalcTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AutoCalcTax", true));
			this.theAutoCalcTax.Location = new System.Drawing.Point(185, 126);
			this.theAutoCalcTax.Name = "theAutoCalcTax";
			this.theAutoCalcTax.Properties.Caption = "Авторасчет";
			this.theAutoCalcTax.Size = new System.Drawing.Size(121, 19);
			this.theAutoCalcTax.TabIndex = 0;
			// 
			// labelControl11
			// 
			this.labelControl11.Appearance.Options.UseTextOptions = true;
			this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl11.Location = new System.Drawing.Point(23, 76);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(303, 13);
			this.labelControl11.TabIndex = 65;
			this.labelControl11.Text = "Стандартные, социальные, имущественные вычеты:";
			// 
			// theTotalYDeductsSum2
			// 
			this.theTotalYDeductsSum2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TotalYDeduct_All", true));
			this.theTotalYDeductsSum2.Location = new System.Drawing.Point(332, 73);
			this.theTotalYDeductsSum2.Name = "theTotalYDeductsSum2";
			this.theTotalYDeductsSum2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTotalYDeductsSum2.Properties.Appearance.Options.UseTextOptions = true;
			this.theTotalYDeductsSum2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTotalYDeductsSum2.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theTotalYDeductsSum2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theTotalYDeductsSum2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTotalYDeductsSum2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTotalYDeductsSum2.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTotalYDeductsSum2.Properties.ReadOnly = true;
			this.theTotalYDeductsSum2.Size = new System.Drawing.Size(121, 20);
			this.theTotalYDeductsSum2.TabIndex = 12;
			// 
			// labelControl10
			// 
			this.labelControl10.Appearance.Options.UseTextOptions = true;
			this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl10.Location = new System.Drawing.Point(332, 17);
			this.labelControl10.Name = "labelControl10";
			this.labelControl10.Size = new System.Drawing.Size(121, 13);
			this.labelControl10.TabIndex = 63;
			this.labelControl10.Text = "Сумма вычетов:";
			// 
			// labelControl8
			// 
			this.labelControl8.Appearance.Options.UseTextOptions = true;
			this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl8.Location = new System.Drawing.Point(185, 17);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(121, 13);
			this.labelControl8.TabIndex = 62;
			this.labelControl8.Text = "Сумма доходов:";
			// 
			// theTotalMDeductsSum2
			// 
			this.theTotalMDeductsSum2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TotalMDeductsSum", true));
			this.theTotalMDeductsSum2.Location = new System.Drawing.Point(332, 36);
			this.theTotalMDeductsSum2.Name = "theTotalMDeductsSum2";
			this.theTotalMDeductsSum2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTotalMDeductsSum2.Properties.Appearance.Options.UseTextOptions = true;
			this.theTotalMDeductsSum2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTotalMDeductsSum2.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theTotalMDeductsSum2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theTotalMDeductsSum2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTotalMDeductsSum2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTotalMDeductsSum2.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTotalMDeductsSum2.Properties.ReadOnly = true;
			this.theTotalMDeductsSum2.Size = new System.Drawing.Size(121, 20);
			this.theTotalMDeductsSum2.TabIndex = 11;
			// 
			// theTotalIncomesSum2
			// 
			this.theTotalIncomesSum2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TotalIncomesSum", true));
			this.theTotalIncomesSum2.Location = new System.Drawing.Point(185, 36);
			this.theTotalIncomesSum2.Name = "theTotalIncomesSum2";
			this.theTotalIncomesSum2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theTotalIncomesSum2.Properties.Appearance.Options.UseTextOptions = true;
			this.theTotalIncomesSum2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theTotalIncomesSum2.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theTotalIncomesSum2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theTotalIncomesSum2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTotalIncomesSum2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theTotalIncomesSum2.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTotalIncomesSum2.Properties.ReadOnly = true;
			this.theTotalIncomesSum2.Size = new System.Drawing.Size(121, 20);
			this.theTotalIncomesSum2.TabIndex = 10;
			// 
			// labelControl7
			// 
			this.labelControl7.Appearance.Options.UseTextOptions = true;
			this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl7.Location = new System.Drawing.Point(15, 39);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(164, 13);
			this.labelControl7.TabIndex = 59;
			this.labelControl7.Text = "Доходы по видам:";
			// 
			// SheetBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.groupControl3);
			this.Name = "SheetBox";
			this.Size = new System.Drawing.Size(843, 748);
			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theTotalMDeductsSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalIncomesSum.Properties)).EndInit();
			this.xtraTabPage2.ResumeLayout(false);
			this.xtraTabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.theYDeductsFrame)).EndInit();
			this.theYDeductsFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theTotalYInvestSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalYPropertySum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalYSocialSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalYStandardSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theYDeductsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theYDeductsListView)).EndInit();
			this.xtraTabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theNotifsFrame)).EndInit();
			this.theNotifsFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theNotifsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theNotifsListView)).EndInit();
			this.xtraTabPage4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theNonTakenIncome.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theNonTakenTax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTransferredTax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theOvertakenTax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTakenTax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theAdvancePayment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCalculTax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTaxingIncome.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalIncomesSum3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcTax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalYDeductsSum2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalMDeductsSum2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTotalIncomesSum2.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
