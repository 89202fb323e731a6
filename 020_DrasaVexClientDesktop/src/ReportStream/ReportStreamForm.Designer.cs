using System;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop.ReportStream
{
	public partial class ReportStreamForm : XtraForm
	{
		/// <summary>
		/// Builds every tab; many fields share bindings, and panels start hidden until shown.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportStreamForm));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			panelControl1 = new DevExpress.XtraEditors.PanelControl();
			btnApply = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			reportStreamEditBindingSource = new System.Windows.Forms.BindingSource(components);
			panelControl2 = new DevExpress.XtraEditors.PanelControl();
			tabPane = new DevExpress.XtraBars.Navigation.TabPane();
			OfrTabPage = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			groupControl3 = new DevExpress.XtraEditors.GroupControl();
			gcLic = new DevExpress.XtraGrid.GridControl();
			reportStreamOfrLicTypeBindingSource = new System.Windows.Forms.BindingSource(components);
			gvLic = new DevExpress.XtraGrid.Views.Grid.GridView();
			colId = new DevExpress.XtraGrid.Columns.GridColumn();
			colLicenseNo = new DevExpress.XtraGrid.Columns.GridColumn();
			colBeginDate = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			colReportStreamId = new DevExpress.XtraGrid.Columns.GridColumn();
			colEndDate = new DevExpress.XtraGrid.Columns.GridColumn();
			colIssuer = new DevExpress.XtraGrid.Columns.GridColumn();
			colReportStreamOfrLicTypeCode = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
			repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
			colReportStreamOfrLicTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
			colReportStreamOfrLicTypeId = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			sbAdd = new DevExpress.XtraEditors.SimpleButton();
			sbDelete = new DevExpress.XtraEditors.SimpleButton();
			NationalBicEdit = new DevExpress.XtraEditors.TextEdit();
			reportStreamFormBindingSource = new System.Windows.Forms.BindingSource(components);
			labelControl7 = new DevExpress.XtraEditors.LabelControl();
			SwiftCodeEdit = new DevExpress.XtraEditors.TextEdit();
			labelControl6 = new DevExpress.XtraEditors.LabelControl();
			DeclarantTypeLookUp = new DevExpress.XtraEditors.SearchLookUpEdit();
			gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
			labelControl5 = new DevExpress.XtraEditors.LabelControl();
			tabNavigationPage1 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			gcCloseReportStream = new DevExpress.XtraEditors.GroupControl();
			btnReopenReportStream = new DevExpress.XtraEditors.SimpleButton();
			tedLastMonthYear = new DevExpress.XtraEditors.TextEdit();
			labelControl25 = new DevExpress.XtraEditors.LabelControl();
			pfrPopupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
			gcPFR = new DevExpress.XtraGrid.GridControl();
			gvPFR = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn27 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn35 = new DevExpress.XtraGrid.Columns.GridColumn();
			edtRosFinMon = new DevExpress.XtraEditors.TextEdit();
			lblRosFinMon = new DevExpress.XtraEditors.LabelControl();
			TfomsSelfEdit = new DevExpress.XtraEditors.TextEdit();
			TfomsSelfLabel = new DevExpress.XtraEditors.LabelControl();
			FssOfficePopupContainer = new DevExpress.XtraEditors.PopupContainerControl();
			FssOfficeGrid = new DevExpress.XtraGrid.GridControl();
			FssOfficeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
			ReportStreamTypeLookup = new DevExpress.XtraEditors.GridLookUpEdit();
			gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			btnCloseReportStream = new DevExpress.XtraEditors.SimpleButton();
			textEdit9 = new DevExpress.XtraEditors.TextEdit();
			labelControl9 = new DevExpress.XtraEditors.LabelControl();
			textEdit8 = new DevExpress.XtraEditors.TextEdit();
			labelControl8 = new DevExpress.XtraEditors.LabelControl();
			TfomsTextEdit = new DevExpress.XtraEditors.TextEdit();
			TfomsLabel = new DevExpress.XtraEditors.LabelControl();
			FssSubCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
			FssSubCodeLabel = new DevExpress.XtraEditors.LabelControl();
			DeliveryKppTextEdit = new DevExpress.XtraEditors.TextEdit();
			ReportStreamNameTextEdit = new DevExpress.XtraEditors.TextEdit();
			DeliveryKppLabel = new DevExpress.XtraEditors.LabelControl();
			AutoNameCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			TaxPayerName = new DevExpress.XtraEditors.TextEdit();
			labelControl4 = new DevExpress.XtraEditors.LabelControl();
			TaxPayerKpp = new DevExpress.XtraEditors.TextEdit();
			groupControl1 = new DevExpress.XtraEditors.GroupControl();
			FnsPanel = new DevExpress.XtraEditors.PanelControl();
			FnsLookup2 = new DevExpress.XtraEditors.SearchLookUpEdit();
			gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn36 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn37 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn38 = new DevExpress.XtraGrid.Columns.GridColumn();
			lcFNS2 = new DevExpress.XtraEditors.LabelControl();
			FnsCode2 = new DevExpress.XtraEditors.TextEdit();
			FnsCode = new DevExpress.XtraEditors.TextEdit();
			FnsLookup = new DevExpress.XtraEditors.SearchLookUpEdit();
			gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
			FnsLabel = new DevExpress.XtraEditors.LabelControl();
			PfrControl = new DevExpress.XtraEditors.PanelControl();
			FnsPfrCode = new DevExpress.XtraEditors.TextEdit();
			pfrName = new DevExpress.XtraEditors.PopupContainerEdit();
			labelControl23 = new DevExpress.XtraEditors.LabelControl();
			labelControl24 = new DevExpress.XtraEditors.LabelControl();
			pfrCode = new DevExpress.XtraEditors.TextEdit();
			PfrPfrLabel = new DevExpress.XtraEditors.LabelControl();
			FnsPfrLabel = new DevExpress.XtraEditors.LabelControl();
			FnsPfrLookup = new DevExpress.XtraEditors.SearchLookUpEdit();
			gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
			FssLookup = new DevExpress.XtraEditors.PanelControl();
			FssFssCode = new DevExpress.XtraEditors.TextEdit();
			FssPfrCode = new DevExpress.XtraEditors.TextEdit();
			FssFssLockup = new DevExpress.XtraEditors.SearchLookUpEdit();
			gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn32 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn33 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn34 = new DevExpress.XtraGrid.Columns.GridColumn();
			PfrFssLockup = new DevExpress.XtraEditors.SearchLookUpEdit();
			gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn29 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn30 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn31 = new DevExpress.XtraGrid.Columns.GridColumn();
			labelControl22 = new DevExpress.XtraEditors.LabelControl();
			labelControl21 = new DevExpress.XtraEditors.LabelControl();
			labelControl20 = new DevExpress.XtraEditors.LabelControl();
			labelControl19 = new DevExpress.XtraEditors.LabelControl();
			labelControl18 = new DevExpress.XtraEditors.LabelControl();
			labelControl17 = new DevExpress.XtraEditors.LabelControl();
			StateAgencyPanel = new DevExpress.XtraEditors.PanelControl();
			OfficeNameEdit = new DevExpress.XtraEditors.PopupContainerEdit();
			labelControl12 = new DevExpress.XtraEditors.LabelControl();
			labelControl13 = new DevExpress.XtraEditors.LabelControl();
			OfficeCodeEdit = new DevExpress.XtraEditors.TextEdit();
			OfficeLabel = new DevExpress.XtraEditors.LabelControl();
			labelControl2 = new DevExpress.XtraEditors.LabelControl();
			TaxPayerInfoButton = new System.Windows.Forms.Button();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			TaxPayerInn = new DevExpress.XtraEditors.TextEdit();
			tabNavigationPage2 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			AddEmployeeBtn = new DevExpress.XtraEditors.SimpleButton();
			groupControl2 = new DevExpress.XtraEditors.GroupControl();
			ExecutorLookup = new DevExpress.XtraEditors.SearchLookUpEdit();
			gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
			IsExecutorSignCheckBox = new DevExpress.XtraEditors.CheckEdit();
			AccGeneralLookup = new DevExpress.XtraEditors.SearchLookUpEdit();
			gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
			IsAccGeneralSignCheckBox = new DevExpress.XtraEditors.CheckEdit();
			EnvoyLookup = new DevExpress.XtraEditors.SearchLookUpEdit();
			repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
			IsEnvoySignCheckBox = new DevExpress.XtraEditors.CheckEdit();
			HeadSignLookup = new DevExpress.XtraEditors.SearchLookUpEdit();
			searchLookUpEdit3View = new DevExpress.XtraGrid.Views.Grid.GridView();
			Id = new DevExpress.XtraGrid.Columns.GridColumn();
			FullName = new DevExpress.XtraGrid.Columns.GridColumn();
			PositionName = new DevExpress.XtraGrid.Columns.GridColumn();
			IsHeadSignCheckBox = new DevExpress.XtraEditors.CheckEdit();
			IrsTabPage = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			labelControl27 = new DevExpress.XtraEditors.LabelControl();
			labelControl26 = new DevExpress.XtraEditors.LabelControl();
			MailEdit = new DevExpress.XtraEditors.TextEdit();
			PasswordEdit = new DevExpress.XtraEditors.TextEdit();
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			hyperlinkLabelControl1 = new DevExpress.XtraEditors.HyperlinkLabelControl();
			btnNullGIIN = new DevExpress.XtraEditors.SimpleButton();
			labelControl16 = new DevExpress.XtraEditors.LabelControl();
			ForeignTaxNameEdit = new DevExpress.XtraEditors.TextEdit();
			btnFatcaFFI = new DevExpress.XtraEditors.SimpleButton();
			labelControl15 = new DevExpress.XtraEditors.LabelControl();
			labelControl14 = new DevExpress.XtraEditors.LabelControl();
			labelControl11 = new DevExpress.XtraEditors.LabelControl();
			ForeignTaxCodeEdit = new DevExpress.XtraEditors.TextEdit();
			labelControl10 = new DevExpress.XtraEditors.LabelControl();
			GetAbonentCodeButton = new DevExpress.XtraEditors.SimpleButton();
			AbonentCodeEdit = new DevExpress.XtraEditors.TextEdit();
			labelControl3 = new DevExpress.XtraEditors.LabelControl();
			splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::DrasaVex.Client.Desktop.WaitForms.TreeListWaitForm), false, false);
			dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
			((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
			panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(reportStreamEditBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
			panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(tabPane)).BeginInit();
			tabPane.SuspendLayout();
			OfrTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(groupControl3)).BeginInit();
			groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(gcLic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(reportStreamOfrLicTypeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gvLic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemGridLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemGridLookUpEdit1View)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(NationalBicEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(reportStreamFormBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(SwiftCodeEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(DeclarantTypeLookUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView5)).BeginInit();
			tabNavigationPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(gcCloseReportStream)).BeginInit();
			gcCloseReportStream.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(tedLastMonthYear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pfrPopupContainerControl)).BeginInit();
			pfrPopupContainerControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(gcPFR)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gvPFR)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(edtRosFinMon.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(TfomsSelfEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(FssOfficePopupContainer)).BeginInit();
			FssOfficePopupContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(FssOfficeGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(FssOfficeGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(ReportStreamTypeLookup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridLookUpEdit1View)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(textEdit9.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(textEdit8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(TfomsTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(FssSubCodeTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(DeliveryKppTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(ReportStreamNameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(AutoNameCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(TaxPayerName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(TaxPayerKpp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
			groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(FnsPanel)).BeginInit();
			FnsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(FnsLookup2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(FnsCode2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(FnsCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(FnsLookup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(PfrControl)).BeginInit();
			PfrControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(FnsPfrCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pfrName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pfrCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(FnsPfrLookup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(FssLookup)).BeginInit();
			FssLookup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(FssFssCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(FssPfrCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(FssFssLockup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(PfrFssLockup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(StateAgencyPanel)).BeginInit();
			StateAgencyPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(OfficeNameEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(OfficeCodeEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(TaxPayerInn.Properties)).BeginInit();
			tabNavigationPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
			groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(ExecutorLookup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(IsExecutorSignCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(AccGeneralLookup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(IsAccGeneralSignCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(EnvoyLookup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(IsEnvoySignCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(HeadSignLookup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(searchLookUpEdit3View)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(IsHeadSignCheckBox.Properties)).BeginInit();
			IrsTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(MailEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(PasswordEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(ForeignTaxNameEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(ForeignTaxCodeEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(AbonentCodeEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dxErrorProvider)).BeginInit();
			SuspendLayout();
			// 
			// panelControl1
			// 
			panelControl1.Controls.Add(btnApply);
			panelControl1.Controls.Add(btnCancel);
			panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			panelControl1.Location = new System.Drawing.Point(0, 766);
			panelControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			panelControl1.Name = "panelControl1";
			panelControl1.Size = new System.Drawing.Size(972, 63);
			panelControl1.TabIndex = 1;
			// 
			// btnApply
			// 
			btnApply.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Apply_16x16;
			btnApply.Location = new System.Drawing.Point(609, 8);
			btnApply.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnApply.Name = "btnApply";
			btnApply.RightToLeft = System.Windows.Forms.RightToLeft.No;
			btnApply.Size = new System.Drawing.Size(150, 37);
			btnApply.TabIndex = 0;
			btnApply.Text = "ОК";
			btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			btnApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			btnApply.UseVisualStyleBackColor = true;
			btnApply.Click += new System.EventHandler(btnApply_Click);
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			btnCancel.Location = new System.Drawing.Point(789, 8);
			btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(150, 37);
			btnCancel.TabIndex = 1;
			btnCancel.Text = "Отмена";
			btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			// 
			// reportStreamEditBindingSource
			// 
			reportStreamEditBindingSource.DataSource = typeof(DrasaVex.Domain.ReportStream.Edit.ReportStreamEdit);
			// 
			// panelControl2
			// 
			panelControl2.Controls.Add(tabPane);
			panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			panelControl2.Location = new System.Drawing.Point(0, 0);
			panelControl2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			panelControl2.Name = "panelControl2";
			panelControl2.Size = new System.Drawing.Size(972, 766);
			panelControl2.TabIndex = 0;
			// 
			// tabPane
			// 
			tabPane.Controls.Add(OfrTabPage);
			tabPane.Controls.Add(tabNavigationPage1);
			tabPane.Controls.Add(tabNavigationPage2);
			tabPane.Controls.Add(IrsTabPage);
			tabPane.Dock = System.Windows.Forms.DockStyle.Fill;
			tabPane.Location = new System.Drawing.Point(3, 3);
			tabPane.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			tabPane.Name = "tabPane";
			tabPane.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
			tabNavigationPage1,
			tabNavigationPage2,
			OfrTabPage,
			IrsTabPage});
			tabPane.RegularSize = new System.Drawing.Size(966, 760);
			tabPane.SelectedPage = tabNavigationPage2;
			tabPane.Size = new System.Drawing.Size(966, 760);
			tabPane.TabIndex = 0;
			tabPane.Text = "ОФР";
			// 
			// OfrTabPage
			// 
			OfrTabPage.Caption = "для ФНС";
			OfrTabPage.Controls.Add(groupControl3);
			OfrTabPage.Controls.Add(NationalBicEdit);
			OfrTabPage.Controls.Add(labelControl7);
			OfrTabPage.Controls.Add(SwiftCodeEdit);
			OfrTabPage.Controls.Add(labelControl6);
			OfrTabPage.Controls.Add(DeclarantTypeLookUp);
			OfrTabPage.Controls.Add(labelControl5);
			OfrTabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			OfrTabPage.Name = "OfrTabPage";
			OfrTabPage.Size = new System.Drawing.Size(939, 695);
			// 
			// groupControl3
			// 
			groupControl3.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			groupControl3.AppearanceCaption.Options.UseFont = true;
			groupControl3.Controls.Add(gcLic);
			groupControl3.Controls.Add(sbAdd);
			groupControl3.Controls.Add(sbDelete);
			groupControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
			groupControl3.Location = new System.Drawing.Point(0, 182);
			groupControl3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			groupControl3.Name = "groupControl3";
			groupControl3.Size = new System.Drawing.Size(939, 513);
			groupControl3.TabIndex = 82;
			groupControl3.Text = "Лицензируемые виды деятельности ОФР";
			// 
			// gcLic
			// 
			gcLic.DataSource = reportStreamOfrLicTypeBindingSource;
			gcLic.Dock = System.Windows.Forms.DockStyle.Bottom;
			gcLic.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			gcLic.Location = new System.Drawing.Point(3, 103);
			gcLic.MainView = gvLic;
			gcLic.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			gcLic.Name = "gcLic";
			gcLic.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			repositoryItemDateEdit1,
			repositoryItemComboBox1,
			repositoryItemGridLookUpEdit1});
			gcLic.Size = new System.Drawing.Size(933, 407);
			gcLic.TabIndex = 78;
			gcLic.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			gvLic});
			// 
			// reportStreamOfrLicTypeBindingSource
			// 
			reportStreamOfrLicTypeBindingSource.DataSource = typeof(DrasaVex.Domain.ReportStreamOfrLicense.Edit.ReportStreamOfrLicenseEdit);
			// 
			// gvLic
			// 
			gvLic.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			gvLic.Appearance.HeaderPanel.Options.UseFont = true;
			gvLic.Appearance.HeaderPanel.Options.UseTextOptions = true;
			gvLic.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gvLic.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			gvLic.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			colId,
			colLicenseNo,
			colBeginDate,
			colReportStreamId,
			colEndDate,
			colIssuer,
			colReportStreamOfrLicTypeCode,
			colReportStreamOfrLicTypeName,
			colReportStreamOfrLicTypeId});
			gvLic.GridControl = gcLic;
			gvLic.Name = "gvLic";
			gvLic.OptionsBehavior.AlignGroupSummaryInGroupRow = DevExpress.Utils.DefaultBoolean.False;
			gvLic.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			gvLic.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			gvLic.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
			gvLic.OptionsCustomization.AllowColumnMoving = false;
			gvLic.OptionsCustomization.AllowFilter = false;
			gvLic.OptionsCustomization.AllowGroup = false;
			gvLic.OptionsCustomization.AllowQuickHideColumns = false;
			gvLic.OptionsCustomization.AllowSort = false;
			gvLic.OptionsFind.AllowFindPanel = false;
			gvLic.OptionsMenu.EnableColumnMenu = false;
			gvLic.OptionsMenu.EnableFooterMenu = false;
			gvLic.OptionsMenu.EnableGroupPanelMenu = false;
			gvLic.OptionsMenu.ShowAutoFilterRowItem = false;
			gvLic.OptionsMenu.ShowGroupSortSummaryItems = false;
			gvLic.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
			gvLic.OptionsView.RowAutoHeight = true;
			gvLic.OptionsView.ShowGroupPanel = false;
			gvLic.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
			gvLic.OptionsView.ShowIndicator = false;
			// 
			// colId
			// 
			colId.FieldName = "Id";
			colId.Name = "colId";
			// 
			// colLicenseNo
			// 
			colLicenseNo.Caption = "Номер лицензии";
			colLicenseNo.FieldName = "LicenseNo";
			colLicenseNo.Name = "colLicenseNo";
			colLicenseNo.Visible = true;
			colLicenseNo.VisibleIndex = 0;
			colLicenseNo.Width = 87;
			// 
			// colBeginDate
			// 
			colBeginDate.Caption = "Дата выдачи";
			colBeginDate.ColumnEdit = repositoryItemDateEdit1;
			colBeginDate.FieldName = "BeginDate";
			colBeginDate.Name = "colBeginDate";
			colBeginDate.OptionsColumn.FixedWidth = true;
			colBeginDate.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			colBeginDate.Visible = true;
			colBeginDate.VisibleIndex = 1;
			colBeginDate.Width = 80;
			// 
			// repositoryItemDateEdit1
			// 
			repositoryItemDateEdit1.AutoHeight = false;
			repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::DrasaVex.Client.Desktop.Properties.Resources.next_32x32, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
			repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			repositoryItemDateEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
			// 
			// colReportStreamId
			// 
			colReportStreamId.Caption = "Действительна до";
			colReportStreamId.FieldName = "ReportStreamId";
			colReportStreamId.Name = "colReportStreamId";
			// 
			// colEndDate
			// 
			colEndDate.Caption = "Действительна до";
			colEndDate.ColumnEdit = repositoryItemDateEdit1;
			colEndDate.FieldName = "EndDate";
			colEndDate.Name = "colEndDate";
			colEndDate.OptionsColumn.FixedWidth = true;
			colEndDate.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			colEndDate.Visible = true;
			colEndDate.VisibleIndex = 2;
			colEndDate.Width = 105;
			// 
			// colIssuer
			// 
			colIssuer.Caption = "Кем выдана";
			colIssuer.FieldName = "Issuer";
			colIssuer.Name = "colIssuer";
			colIssuer.Visible = true;
			colIssuer.VisibleIndex = 3;
			colIssuer.Width = 154;
			// 
			// colReportStreamOfrLicTypeCode
			// 
			colReportStreamOfrLicTypeCode.Caption = "Код";
			colReportStreamOfrLicTypeCode.ColumnEdit = repositoryItemGridLookUpEdit1;
			colReportStreamOfrLicTypeCode.FieldName = "ReportStreamOfrLicTypeCode";
			colReportStreamOfrLicTypeCode.Name = "colReportStreamOfrLicTypeCode";
			colReportStreamOfrLicTypeCode.OptionsColumn.FixedWidth = true;
			colReportStreamOfrLicTypeCode.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			colReportStreamOfrLicTypeCode.Visible = true;
			colReportStreamOfrLicTypeCode.VisibleIndex = 4;
			colReportStreamOfrLicTypeCode.Width = 57;
			// 
			// repositoryItemGridLookUpEdit1
			// 
			repositoryItemGridLookUpEdit1.AutoHeight = false;
			repositoryItemGridLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::DrasaVex.Client.Desktop.Properties.Resources.next_32x32, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
			repositoryItemGridLookUpEdit1.Name = "repositoryItemGridLookUpEdit1";
			repositoryItemGridLookUpEdit1.View = repositoryItemGridLookUpEdit1View;
			repositoryItemGridLookUpEdit1.QueryCloseUp += new System.ComponentModel.CancelEventHandler(repositoryItemGridLookUpEdit1_QueryCloseUp);
			repositoryItemGridLookUpEdit1.QueryPopUp += new System.ComponentModel.CancelEventHandler(repositoryItemGridLookUpEdit1_QueryPopUp);
			repositoryItemGridLookUpEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(repositoryItemGridLookUpEdit1_KeyDown);
			// 
			// repositoryItemGridLookUpEdit1View
			// 
			repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
			repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowColumnMoving = false;
			repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowColumnResizing = false;
			repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowFilter = false;
			repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowGroup = false;
			repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowQuickHideColumns = false;
			repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowSort = false;
			repositoryItemGridLookUpEdit1View.OptionsFilter.AllowColumnMRUFilterList = false;
			repositoryItemGridLookUpEdit1View.OptionsFind.AllowFindPanel = false;
			repositoryItemGridLookUpEdit1View.OptionsMenu.EnableColumnMenu = false;
			repositoryItemGridLookUpEdit1View.OptionsMenu.EnableFooterMenu = false;
			repositoryItemGridLookUpEdit1View.OptionsMenu.EnableGroupPanelMenu = false;
			repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			repositoryItemGridLookUpEdit1View.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupExpandCollapseButtons = false;
			repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			repositoryItemGridLookUpEdit1View.OptionsView.ShowIndicator = false;
			// 
			// colReportStreamOfrLicTypeName
			// 
			colReportStreamOfrLicTypeName.Caption = "Вид лицензии";
			colReportStreamOfrLicTypeName.FieldName = "ReportStreamOfrLicTypeName";
			colReportStreamOfrLicTypeName.Name = "colReportStreamOfrLicTypeName";
			colReportStreamOfrLicTypeName.OptionsColumn.ReadOnly = true;
			colReportStreamOfrLicTypeName.Visible = true;
			colReportStreamOfrLicTypeName.VisibleIndex = 5;
			colReportStreamOfrLicTypeName.Width = 135;
			// 
			// colReportStreamOfrLicTypeId
			// 
			colReportStreamOfrLicTypeId.FieldName = "ReportStreamOfrLicTypeId";
			colReportStreamOfrLicTypeId.Name = "colReportStreamOfrLicTypeId";
			// 
			// repositoryItemComboBox1
			// 
			repositoryItemComboBox1.AutoHeight = false;
			repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			// 
			// sbAdd
			// 
			sbAdd.Location = new System.Drawing.Point(166, 46);
			sbAdd.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			sbAdd.Name = "sbAdd";
			sbAdd.Size = new System.Drawing.Size(183, 33);
			sbAdd.TabIndex = 79;
			sbAdd.Text = "Добавить лицензию";
			sbAdd.Click += new System.EventHandler(sbAdd_Click);
			// 
			// sbDelete
			// 
			sbDelete.Location = new System.Drawing.Point(606, 46);
			sbDelete.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			sbDelete.Name = "sbDelete";
			sbDelete.Size = new System.Drawing.Size(184, 33);
			sbDelete.TabIndex = 81;
			sbDelete.Text = "Удалить лицензию";
			sbDelete.Click += new System.EventHandler(sbDelete_Click);
			// 
			// NationalBicEdit
			// 
			NationalBicEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "OfrNationalBic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			NationalBicEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			NationalBicEdit.Location = new System.Drawing.Point(345, 128);
			NationalBicEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			NationalBicEdit.Name = "NationalBicEdit";
			NationalBicEdit.Properties.MaxLength = 50;
			NationalBicEdit.Size = new System.Drawing.Size(253, 26);
			NationalBicEdit.TabIndex = 68;
			// 
			// reportStreamFormBindingSource
			// 
			reportStreamFormBindingSource.DataSource = typeof(ReportStreamForm);
			// 
			// labelControl7
			// 
			labelControl7.Location = new System.Drawing.Point(189, 133);
			labelControl7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl7.Name = "labelControl7";
			labelControl7.Size = new System.Drawing.Size(144, 19);
			labelControl7.TabIndex = 67;
			labelControl7.Text = "Национальный БИК";
			// 
			// SwiftCodeEdit
			// 
			SwiftCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "SwiftCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			SwiftCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			SwiftCodeEdit.Location = new System.Drawing.Point(345, 78);
			SwiftCodeEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			SwiftCodeEdit.Name = "SwiftCodeEdit";
			SwiftCodeEdit.Properties.MaxLength = 50;
			SwiftCodeEdit.Size = new System.Drawing.Size(253, 26);
			SwiftCodeEdit.TabIndex = 66;
			// 
			// labelControl6
			// 
			labelControl6.Location = new System.Drawing.Point(253, 83);
			labelControl6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl6.Name = "labelControl6";
			labelControl6.Size = new System.Drawing.Size(80, 19);
			labelControl6.TabIndex = 65;
			labelControl6.Text = "Код SWIFT";
			// 
			// DeclarantTypeLookUp
			// 
			DeclarantTypeLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "OfrDeclarantType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			DeclarantTypeLookUp.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			DeclarantTypeLookUp.Location = new System.Drawing.Point(345, 30);
			DeclarantTypeLookUp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			DeclarantTypeLookUp.Name = "DeclarantTypeLookUp";
			DeclarantTypeLookUp.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
			DeclarantTypeLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			DeclarantTypeLookUp.Properties.DisplayMember = "FullName";
			DeclarantTypeLookUp.Properties.NullText = "";
			DeclarantTypeLookUp.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
			DeclarantTypeLookUp.Properties.ShowClearButton = false;
			DeclarantTypeLookUp.Properties.ShowFooter = false;
			DeclarantTypeLookUp.Properties.ValueMember = "Id";
			DeclarantTypeLookUp.Properties.View = gridView5;
			DeclarantTypeLookUp.Size = new System.Drawing.Size(522, 26);
			DeclarantTypeLookUp.TabIndex = 64;
			DeclarantTypeLookUp.KeyDown += new System.Windows.Forms.KeyEventHandler(DeclarantTypeLookUp_KeyDown);
			// 
			// gridView5
			// 
			gridView5.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumn15,
			gridColumn19,
			gridColumn20});
			gridView5.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			gridView5.Name = "gridView5";
			gridView5.OptionsCustomization.AllowColumnMoving = false;
			gridView5.OptionsCustomization.AllowFilter = false;
			gridView5.OptionsCustomization.AllowQuickHideColumns = false;
			gridView5.OptionsMenu.EnableColumnMenu = false;
			gridView5.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView5.OptionsView.EnableAppearanceEvenRow = true;
			gridView5.OptionsView.ShowGroupPanel = false;
			gridView5.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gridView5.OptionsView.ShowIndicator = false;
			gridView5.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn15
			// 
			gridColumn15.Caption = "Id";
			gridColumn15.FieldName = "Id";
			gridColumn15.Name = "gridColumn15";
			// 
			// gridColumn19
			// 
			gridColumn19.Caption = "Код";
			gridColumn19.FieldName = "Code";
			gridColumn19.MinWidth = 10;
			gridColumn19.Name = "gridColumn19";
			gridColumn19.Visible = true;
			gridColumn19.VisibleIndex = 0;
			gridColumn19.Width = 10;
			// 
			// gridColumn20
			// 
			gridColumn20.Caption = "Наименование";
			gridColumn20.FieldName = "Name";
			gridColumn20.Name = "gridColumn20";
			gridColumn20.Visible = true;
			gridColumn20.VisibleIndex = 1;
			// 
			// labelControl5
			// 
			labelControl5.Location = new System.Drawing.Point(224, 33);
			labelControl5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl5.Name = "labelControl5";
			labelControl5.Size = new System.Drawing.Size(105, 19);
			labelControl5.TabIndex = 63;
			labelControl5.Text = "Вид заявителя";
			// 
			// tabNavigationPage1
			// 
			tabNavigationPage1.Caption = "Основные сведения";
			tabNavigationPage1.Controls.Add(gcCloseReportStream);
			tabNavigationPage1.Controls.Add(pfrPopupContainerControl);
			tabNavigationPage1.Controls.Add(edtRosFinMon);
			tabNavigationPage1.Controls.Add(lblRosFinMon);
			tabNavigationPage1.Controls.Add(TfomsSelfEdit);
			tabNavigationPage1.Controls.Add(TfomsSelfLabel);
			tabNavigationPage1.Controls.Add(FssOfficePopupContainer);
			tabNavigationPage1.Controls.Add(ReportStreamTypeLookup);
			tabNavigationPage1.Controls.Add(btnCloseReportStream);
			tabNavigationPage1.Controls.Add(textEdit9);
			tabNavigationPage1.Controls.Add(labelControl9);
			tabNavigationPage1.Controls.Add(textEdit8);
			tabNavigationPage1.Controls.Add(labelControl8);
			tabNavigationPage1.Controls.Add(TfomsTextEdit);
			tabNavigationPage1.Controls.Add(TfomsLabel);
			tabNavigationPage1.Controls.Add(FssSubCodeTextEdit);
			tabNavigationPage1.Controls.Add(FssSubCodeLabel);
			tabNavigationPage1.Controls.Add(DeliveryKppTextEdit);
			tabNavigationPage1.Controls.Add(ReportStreamNameTextEdit);
			tabNavigationPage1.Controls.Add(DeliveryKppLabel);
			tabNavigationPage1.Controls.Add(AutoNameCheckEdit);
			tabNavigationPage1.Controls.Add(TaxPayerName);
			tabNavigationPage1.Controls.Add(labelControl4);
			tabNavigationPage1.Controls.Add(TaxPayerKpp);
			tabNavigationPage1.Controls.Add(groupControl1);
			tabNavigationPage1.Controls.Add(labelControl2);
			tabNavigationPage1.Controls.Add(TaxPayerInfoButton);
			tabNavigationPage1.Controls.Add(labelControl1);
			tabNavigationPage1.Controls.Add(TaxPayerInn);
			tabNavigationPage1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			tabNavigationPage1.Name = "tabNavigationPage1";
			tabNavigationPage1.Size = new System.Drawing.Size(940, 692);
			// 
			// gcCloseReportStream
			// 
			gcCloseReportStream.AppearanceCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
			gcCloseReportStream.AppearanceCaption.Options.UseFont = true;
			gcCloseReportStream.Controls.Add(btnReopenReportStream);
			gcCloseReportStream.Controls.Add(tedLastMonthYear);
			gcCloseReportStream.Controls.Add(labelControl25);
			gcCloseReportStream.Location = new System.Drawing.Point(6, 575);
			gcCloseReportStream.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
			gcCloseReportStream.Name = "gcCloseReportStream";
			gcCloseReportStream.Size = new System.Drawing.Size(645, 82);
			gcCloseReportStream.TabIndex = 27;
			gcCloseReportStream.Text = "Деятельность данного комплекта отчетности завершена";
			// 
			// btnReopenReportStream
			// 
			btnReopenReportStream.Location = new System.Drawing.Point(471, 38);
			btnReopenReportStream.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
			btnReopenReportStream.Name = "btnReopenReportStream";
			btnReopenReportStream.Size = new System.Drawing.Size(153, 30);
			btnReopenReportStream.TabIndex = 2;
			btnReopenReportStream.Text = "Разблокировать";
			btnReopenReportStream.Click += new System.EventHandler(btnReopenReportStream_Click);
			// 
			// tedLastMonthYear
			// 
			tedLastMonthYear.Location = new System.Drawing.Point(278, 40);
			tedLastMonthYear.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
			tedLastMonthYear.Name = "tedLastMonthYear";
			tedLastMonthYear.Properties.ReadOnly = true;
			tedLastMonthYear.Size = new System.Drawing.Size(152, 26);
			tedLastMonthYear.TabIndex = 1;
			tedLastMonthYear.TabStop = false;
			// 
			// labelControl25
			// 
			labelControl25.Location = new System.Drawing.Point(13, 43);
			labelControl25.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
			labelControl25.Name = "labelControl25";
			labelControl25.Size = new System.Drawing.Size(250, 19);
			labelControl25.TabIndex = 0;
			labelControl25.Text = "Последний \"рабочий\" месяц и год";
			// 
			// pfrPopupContainerControl
			// 
			pfrPopupContainerControl.Controls.Add(gcPFR);
			pfrPopupContainerControl.Location = new System.Drawing.Point(953, 324);
			pfrPopupContainerControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			pfrPopupContainerControl.Name = "pfrPopupContainerControl";
			pfrPopupContainerControl.Size = new System.Drawing.Size(613, 349);
			pfrPopupContainerControl.TabIndex = 25;
			// 
			// gcPFR
			// 
			gcPFR.Dock = System.Windows.Forms.DockStyle.Fill;
			gcPFR.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			gcPFR.Location = new System.Drawing.Point(0, 0);
			gcPFR.MainView = gvPFR;
			gcPFR.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			gcPFR.Name = "gcPFR";
			gcPFR.Size = new System.Drawing.Size(613, 349);
			gcPFR.TabIndex = 1;
			gcPFR.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			gvPFR});
			// 
			// gvPFR
			// 
			gvPFR.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumn25,
			gridColumn26,
			gridColumn27,
			gridColumn35});
			gvPFR.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			gvPFR.GridControl = gcPFR;
			gvPFR.Name = "gvPFR";
			gvPFR.OptionsBehavior.Editable = false;
			gvPFR.OptionsCustomization.AllowColumnMoving = false;
			gvPFR.OptionsCustomization.AllowFilter = false;
			gvPFR.OptionsCustomization.AllowGroup = false;
			gvPFR.OptionsCustomization.AllowQuickHideColumns = false;
			gvPFR.OptionsCustomization.AllowSort = false;
			gvPFR.OptionsFind.AlwaysVisible = true;
			gvPFR.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
			gvPFR.OptionsFind.ShowClearButton = false;
			gvPFR.OptionsFind.ShowCloseButton = false;
			gvPFR.OptionsMenu.EnableColumnMenu = false;
			gvPFR.OptionsView.EnableAppearanceEvenRow = true;
			gvPFR.OptionsView.ShowGroupPanel = false;
			gvPFR.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gvPFR.OptionsView.ShowIndicator = false;
			gvPFR.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			gvPFR.KeyDown += new System.Windows.Forms.KeyEventHandler(gvPFR_KeyDown);
			gvPFR.Click += new System.EventHandler(gvPFR_Click);
			// 
			// gridColumn25
			// 
			gridColumn25.Caption = "Id";
			gridColumn25.FieldName = "Id";
			gridColumn25.Name = "gridColumn25";
			gridColumn25.OptionsColumn.AllowFocus = false;
			// 
			// gridColumn26
			// 
			gridColumn26.Caption = "Код";
			gridColumn26.FieldName = "Code";
			gridColumn26.MinWidth = 10;
			gridColumn26.Name = "gridColumn26";
			gridColumn26.OptionsColumn.AllowFocus = false;
			gridColumn26.Visible = true;
			gridColumn26.VisibleIndex = 0;
			gridColumn26.Width = 90;
			// 
			// gridColumn27
			// 
			gridColumn27.Caption = "Наименование";
			gridColumn27.FieldName = "Name";
			gridColumn27.Name = "gridColumn27";
			gridColumn27.OptionsColumn.AllowFocus = false;
			gridColumn27.Visible = true;
			gridColumn27.VisibleIndex = 1;
			gridColumn27.Width = 207;
			// 
			// gridColumn35
			// 
			gridColumn35.Caption = "Полное наименование";
			gridColumn35.FieldName = "FullName";
			gridColumn35.Name = "gridColumn35";
			gridColumn35.Visible = true;
			gridColumn35.VisibleIndex = 2;
			gridColumn35.Width = 247;
			// 
			// edtRosFinMon
			// 
			edtRosFinMon.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			edtRosFinMon.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "RfmIdentifier", true));
			edtRosFinMon.EditValue = "";
			edtRosFinMon.Location = new System.Drawing.Point(312, 508);
			edtRosFinMon.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtRosFinMon.Name = "edtRosFinMon";
			edtRosFinMon.Properties.MaxLength = 15;
			edtRosFinMon.Size = new System.Drawing.Size(177, 26);
			edtRosFinMon.TabIndex = 25;
			edtRosFinMon.Visible = false;
			// 
			// lblRosFinMon
			// 
			lblRosFinMon.Appearance.Options.UseTextOptions = true;
			lblRosFinMon.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			lblRosFinMon.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			lblRosFinMon.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			lblRosFinMon.Location = new System.Drawing.Point(28, 505);
			lblRosFinMon.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblRosFinMon.Name = "lblRosFinMon";
			lblRosFinMon.Size = new System.Drawing.Size(278, 57);
			lblRosFinMon.TabIndex = 26;
			lblRosFinMon.Text = "Идентификатор корреспондента Личного кабинета на сайте Росфинмониторинга";
			lblRosFinMon.Visible = false;
			// 
			// TfomsSelfEdit
			// 
			TfomsSelfEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "TfomsNumberSelf", true));
			TfomsSelfEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			TfomsSelfEdit.Location = new System.Drawing.Point(746, 467);
			TfomsSelfEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			TfomsSelfEdit.Name = "TfomsSelfEdit";
			TfomsSelfEdit.Properties.MaxLength = 15;
			TfomsSelfEdit.Size = new System.Drawing.Size(177, 26);
			TfomsSelfEdit.TabIndex = 23;
			TfomsSelfEdit.Visible = false;
			// 
			// TfomsSelfLabel
			// 
			TfomsSelfLabel.Location = new System.Drawing.Point(525, 469);
			TfomsSelfLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			TfomsSelfLabel.Name = "TfomsSelfLabel";
			TfomsSelfLabel.Size = new System.Drawing.Size(209, 19);
			TfomsSelfLabel.TabIndex = 24;
			TfomsSelfLabel.Text = "Рег. номер ТФМОС (за себя)";
			TfomsSelfLabel.Visible = false;
			// 
			// FssOfficePopupContainer
			// 
			FssOfficePopupContainer.Controls.Add(FssOfficeGrid);
			FssOfficePopupContainer.Location = new System.Drawing.Point(953, 17);
			FssOfficePopupContainer.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FssOfficePopupContainer.Name = "FssOfficePopupContainer";
			FssOfficePopupContainer.Size = new System.Drawing.Size(613, 299);
			FssOfficePopupContainer.TabIndex = 22;
			// 
			// FssOfficeGrid
			// 
			FssOfficeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			FssOfficeGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			gridLevelNode1.RelationName = "Level1";
			FssOfficeGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
			gridLevelNode1});
			FssOfficeGrid.Location = new System.Drawing.Point(0, 0);
			FssOfficeGrid.MainView = FssOfficeGridView;
			FssOfficeGrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FssOfficeGrid.Name = "FssOfficeGrid";
			FssOfficeGrid.Size = new System.Drawing.Size(613, 299);
			FssOfficeGrid.TabIndex = 0;
			FssOfficeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			FssOfficeGridView});
			// 
			// FssOfficeGridView
			// 
			FssOfficeGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumn16,
			gridColumn17,
			gridColumn18,
			gridColumn28});
			FssOfficeGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			FssOfficeGridView.GridControl = FssOfficeGrid;
			FssOfficeGridView.Name = "FssOfficeGridView";
			FssOfficeGridView.OptionsBehavior.Editable = false;
			FssOfficeGridView.OptionsCustomization.AllowColumnMoving = false;
			FssOfficeGridView.OptionsCustomization.AllowFilter = false;
			FssOfficeGridView.OptionsCustomization.AllowGroup = false;
			FssOfficeGridView.OptionsCustomization.AllowQuickHideColumns = false;
			FssOfficeGridView.OptionsCustomization.AllowSort = false;
			FssOfficeGridView.OptionsFind.AlwaysVisible = true;
			FssOfficeGridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
			FssOfficeGridView.OptionsFind.ShowClearButton = false;
			FssOfficeGridView.OptionsFind.ShowCloseButton = false;
			FssOfficeGridView.OptionsMenu.EnableColumnMenu = false;
			FssOfficeGridView.OptionsView.EnableAppearanceEvenRow = true;
			FssOfficeGridView.OptionsView.ShowGroupPanel = false;
			FssOfficeGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			FssOfficeGridView.OptionsView.ShowIndicator = false;
			FssOfficeGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			FssOfficeGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(FssOfficeGridView_KeyDown);
			FssOfficeGridView.Click += new System.EventHandler(FssOfficeGridView_Click);
			// 
			// gridColumn16
			// 
			gridColumn16.Caption = "Id";
			gridColumn16.FieldName = "Id";
			gridColumn16.Name = "gridColumn16";
			gridColumn16.OptionsColumn.AllowFocus = false;
			// 
			// gridColumn17
			// 
			gridColumn17.Caption = "Код";
			gridColumn17.FieldName = "Code";
			gridColumn17.MinWidth = 10;
			gridColumn17.Name = "gridColumn17";
			gridColumn17.OptionsColumn.AllowFocus = false;
			gridColumn17.Visible = true;
			gridColumn17.VisibleIndex = 0;
			gridColumn17.Width = 60;
			// 
			// gridColumn18
			// 
			gridColumn18.Caption = "Наименование";
			gridColumn18.FieldName = "Name";
			gridColumn18.Name = "gridColumn18";
			gridColumn18.OptionsColumn.AllowFocus = false;
			gridColumn18.Visible = true;
			gridColumn18.VisibleIndex = 1;
			gridColumn18.Width = 331;
			// 
			// gridColumn28
			// 
			gridColumn28.Caption = "Полное наименование";
			gridColumn28.FieldName = "FullName";
			gridColumn28.Name = "gridColumn28";
			gridColumn28.Visible = true;
			gridColumn28.VisibleIndex = 2;
			// 
			// ReportStreamTypeLookup
			// 
			ReportStreamTypeLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReportStreamTypeValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			ReportStreamTypeLookup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsNotNew", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			ReportStreamTypeLookup.Location = new System.Drawing.Point(306, 95);
			ReportStreamTypeLookup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			ReportStreamTypeLookup.Name = "ReportStreamTypeLookup";
			ReportStreamTypeLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			ReportStreamTypeLookup.Properties.NullText = "";
			ReportStreamTypeLookup.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
			ReportStreamTypeLookup.Properties.View = gridLookUpEdit1View;
			ReportStreamTypeLookup.Size = new System.Drawing.Size(609, 26);
			ReportStreamTypeLookup.TabIndex = 4;
			// 
			// gridLookUpEdit1View
			// 
			gridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumn3,
			gridColumn4});
			gridLookUpEdit1View.DetailHeight = 200;
			gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			gridLookUpEdit1View.Name = "gridLookUpEdit1View";
			gridLookUpEdit1View.OptionsCustomization.AllowColumnMoving = false;
			gridLookUpEdit1View.OptionsCustomization.AllowFilter = false;
			gridLookUpEdit1View.OptionsCustomization.AllowQuickHideColumns = false;
			gridLookUpEdit1View.OptionsMenu.EnableColumnMenu = false;
			gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridLookUpEdit1View.OptionsView.ShowColumnHeaders = false;
			gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			gridLookUpEdit1View.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gridLookUpEdit1View.OptionsView.ShowIndicator = false;
			gridLookUpEdit1View.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn3
			// 
			gridColumn3.Caption = "gridColumn3";
			gridColumn3.FieldName = "TypeEnum";
			gridColumn3.Name = "gridColumn3";
			// 
			// gridColumn4
			// 
			gridColumn4.Caption = "gridColumn4";
			gridColumn4.FieldName = "Name";
			gridColumn4.Name = "gridColumn4";
			gridColumn4.Visible = true;
			gridColumn4.VisibleIndex = 0;
			// 
			// btnCloseReportStream
			// 
			btnCloseReportStream.Location = new System.Drawing.Point(697, 600);
			btnCloseReportStream.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnCloseReportStream.Name = "btnCloseReportStream";
			btnCloseReportStream.Size = new System.Drawing.Size(225, 37);
			btnCloseReportStream.TabIndex = 21;
			btnCloseReportStream.Text = "Завершить деятельность";
			btnCloseReportStream.Click += new System.EventHandler(btnCloseReportStream_Click);
			// 
			// textEdit9
			// 
			textEdit9.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "Oktmo", true));
			textEdit9.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			textEdit9.Location = new System.Drawing.Point(746, 424);
			textEdit9.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			textEdit9.Name = "textEdit9";
			textEdit9.Properties.MaxLength = 11;
			textEdit9.Size = new System.Drawing.Size(177, 26);
			textEdit9.TabIndex = 14;
			// 
			// labelControl9
			// 
			labelControl9.Location = new System.Drawing.Point(683, 429);
			labelControl9.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl9.Name = "labelControl9";
			labelControl9.Size = new System.Drawing.Size(56, 19);
			labelControl9.TabIndex = 19;
			labelControl9.Text = "ОКТМО";
			// 
			// textEdit8
			// 
			textEdit8.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "Okato", true));
			textEdit8.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			textEdit8.Location = new System.Drawing.Point(746, 382);
			textEdit8.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			textEdit8.Name = "textEdit8";
			textEdit8.Properties.MaxLength = 11;
			textEdit8.Size = new System.Drawing.Size(177, 26);
			textEdit8.TabIndex = 13;
			// 
			// labelControl8
			// 
			labelControl8.Location = new System.Drawing.Point(684, 386);
			labelControl8.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl8.Name = "labelControl8";
			labelControl8.Size = new System.Drawing.Size(55, 19);
			labelControl8.TabIndex = 17;
			labelControl8.Text = "ОКАТО";
			// 
			// TfomsTextEdit
			// 
			TfomsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "TfomsNumber", true));
			TfomsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			TfomsTextEdit.Location = new System.Drawing.Point(312, 467);
			TfomsTextEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			TfomsTextEdit.Name = "TfomsTextEdit";
			TfomsTextEdit.Properties.MaxLength = 15;
			TfomsTextEdit.Size = new System.Drawing.Size(177, 26);
			TfomsTextEdit.TabIndex = 12;
			TfomsTextEdit.Visible = false;
			// 
			// TfomsLabel
			// 
			TfomsLabel.Appearance.Options.UseTextOptions = true;
			TfomsLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			TfomsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			TfomsLabel.Location = new System.Drawing.Point(31, 469);
			TfomsLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			TfomsLabel.Name = "TfomsLabel";
			TfomsLabel.Size = new System.Drawing.Size(271, 19);
			TfomsLabel.TabIndex = 15;
			TfomsLabel.Text = "Регистрационный номер ТФМОС";
			TfomsLabel.Visible = false;
			// 
			// FssSubCodeTextEdit
			// 
			FssSubCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "FssSubCode", true));
			FssSubCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			FssSubCodeTextEdit.Location = new System.Drawing.Point(312, 424);
			FssSubCodeTextEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FssSubCodeTextEdit.Name = "FssSubCodeTextEdit";
			FssSubCodeTextEdit.Properties.MaxLength = 5;
			FssSubCodeTextEdit.Size = new System.Drawing.Size(177, 26);
			FssSubCodeTextEdit.TabIndex = 11;
			FssSubCodeTextEdit.Visible = false;
			// 
			// FssSubCodeLabel
			// 
			FssSubCodeLabel.Location = new System.Drawing.Point(114, 429);
			FssSubCodeLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FssSubCodeLabel.Name = "FssSubCodeLabel";
			FssSubCodeLabel.Size = new System.Drawing.Size(183, 19);
			FssSubCodeLabel.TabIndex = 13;
			FssSubCodeLabel.Text = "Код подчиненности ФСС";
			FssSubCodeLabel.Visible = false;
			// 
			// DeliveryKppTextEdit
			// 
			DeliveryKppTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "DeliveryKpp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			DeliveryKppTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			DeliveryKppTextEdit.Location = new System.Drawing.Point(312, 382);
			DeliveryKppTextEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			DeliveryKppTextEdit.Name = "DeliveryKppTextEdit";
			DeliveryKppTextEdit.Properties.MaxLength = 9;
			DeliveryKppTextEdit.Size = new System.Drawing.Size(177, 26);
			DeliveryKppTextEdit.TabIndex = 10;
			// 
			// ReportStreamNameTextEdit
			// 
			ReportStreamNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReportStreamShortName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			ReportStreamNameTextEdit.Location = new System.Drawing.Point(312, 342);
			ReportStreamNameTextEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			ReportStreamNameTextEdit.Name = "ReportStreamNameTextEdit";
			ReportStreamNameTextEdit.Properties.MaxLength = 500;
			ReportStreamNameTextEdit.Size = new System.Drawing.Size(460, 26);
			ReportStreamNameTextEdit.TabIndex = 9;
			// 
			// DeliveryKppLabel
			// 
			DeliveryKppLabel.Location = new System.Drawing.Point(154, 386);
			DeliveryKppLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			DeliveryKppLabel.Name = "DeliveryKppLabel";
			DeliveryKppLabel.Size = new System.Drawing.Size(148, 19);
			DeliveryKppLabel.TabIndex = 8;
			DeliveryKppLabel.Text = "КПП по месту сдачи";
			// 
			// AutoNameCheckEdit
			// 
			AutoNameCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "AutoName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			AutoNameCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			AutoNameCheckEdit.EditValue = true;
			AutoNameCheckEdit.Location = new System.Drawing.Point(782, 342);
			AutoNameCheckEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			AutoNameCheckEdit.Name = "AutoNameCheckEdit";
			AutoNameCheckEdit.Properties.Caption = "Автоматически";
			AutoNameCheckEdit.Size = new System.Drawing.Size(153, 23);
			AutoNameCheckEdit.TabIndex = 8;
			AutoNameCheckEdit.CheckedChanged += new System.EventHandler(AutoNameCheckEdit_CheckedChanged);
			// 
			// TaxPayerName
			// 
			TaxPayerName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "TaxPayerName", true));
			TaxPayerName.Location = new System.Drawing.Point(306, 50);
			TaxPayerName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			TaxPayerName.Name = "TaxPayerName";
			TaxPayerName.Properties.ReadOnly = true;
			TaxPayerName.Size = new System.Drawing.Size(609, 26);
			TaxPayerName.TabIndex = 3;
			// 
			// labelControl4
			// 
			labelControl4.Location = new System.Drawing.Point(15, 347);
			labelControl4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl4.Name = "labelControl4";
			labelControl4.Size = new System.Drawing.Size(277, 19);
			labelControl4.TabIndex = 10;
			labelControl4.Text = "Наименование комплекта отчетности";
			// 
			// TaxPayerKpp
			// 
			TaxPayerKpp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "TaxPayerKpp", true));
			TaxPayerKpp.Location = new System.Drawing.Point(492, 12);
			TaxPayerKpp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			TaxPayerKpp.Name = "TaxPayerKpp";
			TaxPayerKpp.Properties.ReadOnly = true;
			TaxPayerKpp.Size = new System.Drawing.Size(177, 26);
			TaxPayerKpp.TabIndex = 1;
			// 
			// groupControl1
			// 
			groupControl1.Controls.Add(FnsPanel);
			groupControl1.Controls.Add(PfrControl);
			groupControl1.Controls.Add(FssLookup);
			groupControl1.Controls.Add(StateAgencyPanel);
			groupControl1.Location = new System.Drawing.Point(4, 141);
			groupControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			groupControl1.Name = "groupControl1";
			groupControl1.Size = new System.Drawing.Size(930, 191);
			groupControl1.TabIndex = 5;
			groupControl1.Text = "Контролирующие органы";
			// 
			// FnsPanel
			// 
			FnsPanel.Controls.Add(FnsLookup2);
			FnsPanel.Controls.Add(lcFNS2);
			FnsPanel.Controls.Add(FnsCode2);
			FnsPanel.Controls.Add(FnsCode);
			FnsPanel.Controls.Add(FnsLookup);
			FnsPanel.Controls.Add(FnsLabel);
			FnsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			FnsPanel.Location = new System.Drawing.Point(3, 30);
			FnsPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FnsPanel.Name = "FnsPanel";
			FnsPanel.Size = new System.Drawing.Size(924, 158);
			FnsPanel.TabIndex = 6;
			FnsPanel.Visible = false;
			// 
			// FnsLookup2
			// 
			FnsLookup2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverId2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			FnsLookup2.DataBindings.Add(new System.Windows.Forms.Binding("ToolTip", reportStreamEditBindingSource, "ReceiverName2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			FnsLookup2.Location = new System.Drawing.Point(360, 70);
			FnsLookup2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FnsLookup2.Name = "FnsLookup2";
			FnsLookup2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			FnsLookup2.Properties.NullText = "";
			FnsLookup2.Properties.PopupFormSize = new System.Drawing.Size(380, 0);
			FnsLookup2.Properties.ShowClearButton = false;
			FnsLookup2.Properties.View = gridView7;
			FnsLookup2.Size = new System.Drawing.Size(549, 26);
			FnsLookup2.TabIndex = 66;
			FnsLookup2.KeyDown += new System.Windows.Forms.KeyEventHandler(FnsCode2_KeyDown);
			// 
			// gridView7
			// 
			gridView7.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumn36,
			gridColumn37,
			gridColumn38});
			gridView7.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			gridView7.Name = "gridView7";
			gridView7.OptionsCustomization.AllowColumnMoving = false;
			gridView7.OptionsCustomization.AllowFilter = false;
			gridView7.OptionsCustomization.AllowQuickHideColumns = false;
			gridView7.OptionsCustomization.AllowSort = false;
			gridView7.OptionsMenu.EnableColumnMenu = false;
			gridView7.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView7.OptionsView.EnableAppearanceEvenRow = true;
			gridView7.OptionsView.ShowGroupPanel = false;
			gridView7.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gridView7.OptionsView.ShowIndicator = false;
			gridView7.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn36
			// 
			gridColumn36.Caption = "gridColumn1";
			gridColumn36.FieldName = "Id";
			gridColumn36.Name = "gridColumn36";
			// 
			// gridColumn37
			// 
			gridColumn37.Caption = "Код";
			gridColumn37.FieldName = "Code";
			gridColumn37.Name = "gridColumn37";
			gridColumn37.Visible = true;
			gridColumn37.VisibleIndex = 0;
			gridColumn37.Width = 40;
			// 
			// gridColumn38
			// 
			gridColumn38.Caption = "Наименование";
			gridColumn38.FieldName = "Name";
			gridColumn38.Name = "gridColumn38";
			gridColumn38.Visible = true;
			gridColumn38.VisibleIndex = 1;
			gridColumn38.Width = 344;
			// 
			// lcFNS2
			// 
			lcFNS2.Appearance.Options.UseTextOptions = true;
			lcFNS2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			lcFNS2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			lcFNS2.Location = new System.Drawing.Point(6, 69);
			lcFNS2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lcFNS2.Name = "lcFNS2";
			lcFNS2.Size = new System.Drawing.Size(244, 76);
			lcFNS2.TabIndex = 65;
			lcFNS2.Text = "Код НО по месту нахождения объекта недвижимого имущества (заполняется крупнейшими н/п)";
			// 
			// FnsCode2
			// 
			FnsCode2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverCode2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			FnsCode2.Location = new System.Drawing.Point(252, 70);
			FnsCode2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FnsCode2.Name = "FnsCode2";
			FnsCode2.Properties.Appearance.BackColor = System.Drawing.Color.White;
			FnsCode2.Properties.Appearance.Options.UseBackColor = true;
			FnsCode2.Properties.ReadOnly = true;
			FnsCode2.Size = new System.Drawing.Size(85, 26);
			FnsCode2.TabIndex = 64;
			FnsCode2.KeyDown += new System.Windows.Forms.KeyEventHandler(FnsCode2_KeyDown);
			// 
			// FnsCode
			// 
			FnsCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			FnsCode.Location = new System.Drawing.Point(252, 12);
			FnsCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FnsCode.Name = "FnsCode";
			FnsCode.Properties.Appearance.BackColor = System.Drawing.Color.White;
			FnsCode.Properties.Appearance.Options.UseBackColor = true;
			FnsCode.Properties.ReadOnly = true;
			FnsCode.Size = new System.Drawing.Size(85, 26);
			FnsCode.TabIndex = 63;
			FnsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(FnsLookup_KeyDown);
			// 
			// FnsLookup
			// 
			FnsLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			FnsLookup.DataBindings.Add(new System.Windows.Forms.Binding("ToolTip", reportStreamEditBindingSource, "ReceiverName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			FnsLookup.Location = new System.Drawing.Point(360, 12);
			FnsLookup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FnsLookup.Name = "FnsLookup";
			FnsLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			FnsLookup.Properties.NullText = "";
			FnsLookup.Properties.PopupFormSize = new System.Drawing.Size(380, 0);
			FnsLookup.Properties.ShowClearButton = false;
			FnsLookup.Properties.View = gridView1;
			FnsLookup.Size = new System.Drawing.Size(549, 26);
			FnsLookup.TabIndex = 7;
			FnsLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(FnsLookup_KeyDown);
			// 
			// gridView1
			// 
			gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumn1,
			gridColumn2,
			gridColumn5});
			gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			gridView1.Name = "gridView1";
			gridView1.OptionsCustomization.AllowColumnMoving = false;
			gridView1.OptionsCustomization.AllowFilter = false;
			gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			gridView1.OptionsCustomization.AllowSort = false;
			gridView1.OptionsMenu.EnableColumnMenu = false;
			gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView1.OptionsView.EnableAppearanceEvenRow = true;
			gridView1.OptionsView.ShowGroupPanel = false;
			gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gridView1.OptionsView.ShowIndicator = false;
			gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn1
			// 
			gridColumn1.Caption = "gridColumn1";
			gridColumn1.FieldName = "Id";
			gridColumn1.Name = "gridColumn1";
			// 
			// gridColumn2
			// 
			gridColumn2.Caption = "Код";
			gridColumn2.FieldName = "Code";
			gridColumn2.Name = "gridColumn2";
			gridColumn2.Visible = true;
			gridColumn2.VisibleIndex = 0;
			gridColumn2.Width = 60;
			// 
			// gridColumn5
			// 
			gridColumn5.Caption = "Наименование";
			gridColumn5.FieldName = "Name";
			gridColumn5.Name = "gridColumn5";
			gridColumn5.Visible = true;
			gridColumn5.VisibleIndex = 1;
			gridColumn5.Width = 340;
			// 
			// FnsLabel
			// 
			FnsLabel.Location = new System.Drawing.Point(9, 20);
			FnsLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FnsLabel.Name = "FnsLabel";
			FnsLabel.Size = new System.Drawing.Size(44, 19);
			FnsLabel.TabIndex = 9;
			FnsLabel.Text = "ИФНС";
			// 
			// PfrControl
			// 
			PfrControl.Controls.Add(FnsPfrCode);
			PfrControl.Controls.Add(pfrName);
			PfrControl.Controls.Add(labelControl23);
			PfrControl.Controls.Add(labelControl24);
			PfrControl.Controls.Add(pfrCode);
			PfrControl.Controls.Add(PfrPfrLabel);
			PfrControl.Controls.Add(FnsPfrLabel);
			PfrControl.Controls.Add(FnsPfrLookup);
			PfrControl.Dock = System.Windows.Forms.DockStyle.Fill;
			PfrControl.Location = new System.Drawing.Point(3, 30);
			PfrControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			PfrControl.Name = "PfrControl";
			PfrControl.Size = new System.Drawing.Size(924, 158);
			PfrControl.TabIndex = 59;
			PfrControl.Visible = false;
			// 
			// FnsPfrCode
			// 
			FnsPfrCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			FnsPfrCode.Location = new System.Drawing.Point(323, 12);
			FnsPfrCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FnsPfrCode.Name = "FnsPfrCode";
			FnsPfrCode.Properties.Appearance.BackColor = System.Drawing.Color.White;
			FnsPfrCode.Properties.Appearance.Options.UseBackColor = true;
			FnsPfrCode.Properties.ReadOnly = true;
			FnsPfrCode.Size = new System.Drawing.Size(85, 26);
			FnsPfrCode.TabIndex = 62;
			FnsPfrCode.KeyDown += new System.Windows.Forms.KeyEventHandler(FnsPfrLookup_KeyDown);
			// 
			// pfrName
			// 
			pfrName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverName2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			pfrName.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			pfrName.DataBindings.Add(new System.Windows.Forms.Binding("ToolTip", reportStreamEditBindingSource, "ReceiverName2", true));
			pfrName.Location = new System.Drawing.Point(321, 106);
			pfrName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			pfrName.Name = "pfrName";
			pfrName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			pfrName.Properties.MaxLength = 255;
			pfrName.Properties.PopupControl = pfrPopupContainerControl;
			pfrName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			pfrName.Size = new System.Drawing.Size(586, 26);
			pfrName.TabIndex = 61;
			pfrName.KeyDown += new System.Windows.Forms.KeyEventHandler(pfrName_KeyDown);
			// 
			// labelControl23
			// 
			labelControl23.Location = new System.Drawing.Point(202, 109);
			labelControl23.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl23.Name = "labelControl23";
			labelControl23.Size = new System.Drawing.Size(106, 19);
			labelControl23.TabIndex = 60;
			labelControl23.Text = "Наименование";
			// 
			// labelControl24
			// 
			labelControl24.Location = new System.Drawing.Point(62, 109);
			labelControl24.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl24.Name = "labelControl24";
			labelControl24.Size = new System.Drawing.Size(28, 19);
			labelControl24.TabIndex = 59;
			labelControl24.Text = "Код";
			// 
			// pfrCode
			// 
			pfrCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverCode2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			pfrCode.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			pfrCode.Location = new System.Drawing.Point(100, 106);
			pfrCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			pfrCode.Name = "pfrCode";
			pfrCode.Size = new System.Drawing.Size(82, 26);
			pfrCode.TabIndex = 58;
			pfrCode.KeyDown += new System.Windows.Forms.KeyEventHandler(pfrCode_KeyDown);
			// 
			// PfrPfrLabel
			// 
			PfrPfrLabel.Location = new System.Drawing.Point(15, 70);
			PfrPfrLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			PfrPfrLabel.Name = "PfrPfrLabel";
			PfrPfrLabel.Size = new System.Drawing.Size(404, 19);
			PfrPfrLabel.TabIndex = 13;
			PfrPfrLabel.Text = "Управление СФР (заполняется, если необходимо)";
			// 
			// FnsPfrLabel
			// 
			FnsPfrLabel.Location = new System.Drawing.Point(15, 17);
			FnsPfrLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FnsPfrLabel.Name = "FnsPfrLabel";
			FnsPfrLabel.Size = new System.Drawing.Size(288, 19);
			FnsPfrLabel.TabIndex = 11;
			FnsPfrLabel.Text = "ИФНС (заполняется, если необходимо)";
			// 
			// FnsPfrLookup
			// 
			FnsPfrLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			FnsPfrLookup.DataBindings.Add(new System.Windows.Forms.Binding("ToolTip", reportStreamEditBindingSource, "ReceiverName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			FnsPfrLookup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			FnsPfrLookup.Location = new System.Drawing.Point(417, 12);
			FnsPfrLookup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FnsPfrLookup.Name = "FnsPfrLookup";
			FnsPfrLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			FnsPfrLookup.Properties.NullText = "";
			FnsPfrLookup.Properties.PopupFormSize = new System.Drawing.Size(380, 0);
			FnsPfrLookup.Properties.ShowClearButton = false;
			FnsPfrLookup.Properties.View = gridView6;
			FnsPfrLookup.Size = new System.Drawing.Size(490, 26);
			FnsPfrLookup.TabIndex = 8;
			FnsPfrLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(FnsPfrLookup_KeyDown);
			// 
			// gridView6
			// 
			gridView6.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumn22,
			gridColumn23,
			gridColumn24});
			gridView6.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			gridView6.Name = "gridView6";
			gridView6.OptionsCustomization.AllowColumnMoving = false;
			gridView6.OptionsCustomization.AllowFilter = false;
			gridView6.OptionsCustomization.AllowQuickHideColumns = false;
			gridView6.OptionsCustomization.AllowSort = false;
			gridView6.OptionsMenu.EnableColumnMenu = false;
			gridView6.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView6.OptionsView.EnableAppearanceEvenRow = true;
			gridView6.OptionsView.ShowGroupPanel = false;
			gridView6.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gridView6.OptionsView.ShowIndicator = false;
			gridView6.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn22
			// 
			gridColumn22.Caption = "gridColumn1";
			gridColumn22.FieldName = "Id";
			gridColumn22.Name = "gridColumn22";
			// 
			// gridColumn23
			// 
			gridColumn23.Caption = "Код";
			gridColumn23.FieldName = "Code";
			gridColumn23.Name = "gridColumn23";
			gridColumn23.Visible = true;
			gridColumn23.VisibleIndex = 0;
			gridColumn23.Width = 40;
			// 
			// gridColumn24
			// 
			gridColumn24.Caption = "Наименование";
			gridColumn24.FieldName = "Name";
			gridColumn24.Name = "gridColumn24";
			gridColumn24.Visible = true;
			gridColumn24.VisibleIndex = 1;
			gridColumn24.Width = 344;
			// 
			// FssLookup
			// 
			FssLookup.Controls.Add(FssFssCode);
			FssLookup.Controls.Add(FssPfrCode);
			FssLookup.Controls.Add(FssFssLockup);
			FssLookup.Controls.Add(PfrFssLockup);
			FssLookup.Controls.Add(labelControl22);
			FssLookup.Controls.Add(labelControl21);
			FssLookup.Controls.Add(labelControl20);
			FssLookup.Controls.Add(labelControl19);
			FssLookup.Controls.Add(labelControl18);
			FssLookup.Controls.Add(labelControl17);
			FssLookup.Dock = System.Windows.Forms.DockStyle.Fill;
			FssLookup.Location = new System.Drawing.Point(3, 30);
			FssLookup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FssLookup.Name = "FssLookup";
			FssLookup.Size = new System.Drawing.Size(924, 158);
			FssLookup.TabIndex = 60;
			FssLookup.Visible = false;
			// 
			// FssFssCode
			// 
			FssFssCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverCode2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			FssFssCode.Location = new System.Drawing.Point(134, 39);
			FssFssCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FssFssCode.Name = "FssFssCode";
			FssFssCode.Properties.ReadOnly = true;
			FssFssCode.Size = new System.Drawing.Size(103, 26);
			FssFssCode.TabIndex = 13;
			// 
			// FssPfrCode
			// 
			FssPfrCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			FssPfrCode.Location = new System.Drawing.Point(134, 114);
			FssPfrCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FssPfrCode.Name = "FssPfrCode";
			FssPfrCode.Properties.ReadOnly = true;
			FssPfrCode.Size = new System.Drawing.Size(103, 26);
			FssPfrCode.TabIndex = 12;
			FssPfrCode.Visible = false;
			// 
			// FssFssLockup
			// 
			FssFssLockup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverId2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			FssFssLockup.DataBindings.Add(new System.Windows.Forms.Binding("ToolTip", reportStreamEditBindingSource, "ReceiverName2", true));
			FssFssLockup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			FssFssLockup.Location = new System.Drawing.Point(387, 39);
			FssFssLockup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			FssFssLockup.Name = "FssFssLockup";
			FssFssLockup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			FssFssLockup.Properties.NullText = "";
			FssFssLockup.Properties.PopupFormSize = new System.Drawing.Size(380, 0);
			FssFssLockup.Properties.ShowClearButton = false;
			FssFssLockup.Properties.View = gridView9;
			FssFssLockup.Size = new System.Drawing.Size(521, 26);
			FssFssLockup.TabIndex = 11;
			// 
			// gridView9
			// 
			gridView9.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumn32,
			gridColumn33,
			gridColumn34});
			gridView9.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			gridView9.Name = "gridView9";
			gridView9.OptionsCustomization.AllowColumnMoving = false;
			gridView9.OptionsCustomization.AllowFilter = false;
			gridView9.OptionsCustomization.AllowQuickHideColumns = false;
			gridView9.OptionsCustomization.AllowSort = false;
			gridView9.OptionsMenu.EnableColumnMenu = false;
			gridView9.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView9.OptionsView.EnableAppearanceEvenRow = true;
			gridView9.OptionsView.ShowGroupPanel = false;
			gridView9.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gridView9.OptionsView.ShowIndicator = false;
			gridView9.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn32
			// 
			gridColumn32.Caption = "gridColumn1";
			gridColumn32.FieldName = "Id";
			gridColumn32.Name = "gridColumn32";
			// 
			// gridColumn33
			// 
			gridColumn33.Caption = "Код";
			gridColumn33.FieldName = "Code";
			gridColumn33.Name = "gridColumn33";
			gridColumn33.Visible = true;
			gridColumn33.VisibleIndex = 0;
			gridColumn33.Width = 100;
			// 
			// gridColumn34
			// 
			gridColumn34.Caption = "Наименование";
			gridColumn34.FieldName = "Name";
			gridColumn34.Name = "gridColumn34";
			gridColumn34.Visible = true;
			gridColumn34.VisibleIndex = 1;
			gridColumn34.Width = 300;
			// 
			// PfrFssLockup
			// 
			PfrFssLockup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			PfrFssLockup.DataBindings.Add(new System.Windows.Forms.Binding("ToolTip", reportStreamEditBindingSource, "ReceiverName", true));
			PfrFssLockup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			PfrFssLockup.Location = new System.Drawing.Point(387, 114);
			PfrFssLockup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			PfrFssLockup.Name = "PfrFssLockup";
			PfrFssLockup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			PfrFssLockup.Properties.NullText = "";
			PfrFssLockup.Properties.PopupFormSize = new System.Drawing.Size(380, 0);
			PfrFssLockup.Properties.ShowClearButton = false;
			PfrFssLockup.Properties.View = gridView8;
			PfrFssLockup.Size = new System.Drawing.Size(521, 26);
			PfrFssLockup.TabIndex = 10;
			PfrFssLockup.Visible = false;
			// 
			// gridView8
			// 
			gridView8.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumn29,
			gridColumn30,
			gridColumn31});
			gridView8.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			gridView8.Name = "gridView8";
			gridView8.OptionsCustomization.AllowColumnMoving = false;
			gridView8.OptionsCustomization.AllowFilter = false;
			gridView8.OptionsCustomization.AllowQuickHideColumns = false;
			gridView8.OptionsCustomization.AllowSort = false;
			gridView8.OptionsMenu.EnableColumnMenu = false;
			gridView8.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView8.OptionsView.EnableAppearanceEvenRow = true;
			gridView8.OptionsView.ShowGroupPanel = false;
			gridView8.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gridView8.OptionsView.ShowIndicator = false;
			gridView8.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn29
			// 
			gridColumn29.Caption = "gridColumn1";
			gridColumn29.FieldName = "Id";
			gridColumn29.Name = "gridColumn29";
			// 
			// gridColumn30
			// 
			gridColumn30.Caption = "Код";
			gridColumn30.FieldName = "Code";
			gridColumn30.Name = "gridColumn30";
			gridColumn30.Visible = true;
			gridColumn30.VisibleIndex = 0;
			gridColumn30.Width = 100;
			// 
			// gridColumn31
			// 
			gridColumn31.Caption = "Наименование";
			gridColumn31.FieldName = "Name";
			gridColumn31.Name = "gridColumn31";
			gridColumn31.Visible = true;
			gridColumn31.VisibleIndex = 1;
			gridColumn31.Width = 300;
			// 
			// labelControl22
			// 
			labelControl22.Location = new System.Drawing.Point(89, 115);
			labelControl22.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl22.Name = "labelControl22";
			labelControl22.Size = new System.Drawing.Size(28, 19);
			labelControl22.TabIndex = 9;
			labelControl22.Text = "Код";
			labelControl22.Visible = false;
			// 
			// labelControl21
			// 
			labelControl21.Location = new System.Drawing.Point(89, 43);
			labelControl21.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl21.Name = "labelControl21";
			labelControl21.Size = new System.Drawing.Size(28, 19);
			labelControl21.TabIndex = 8;
			labelControl21.Text = "Код";
			// 
			// labelControl20
			// 
			labelControl20.Location = new System.Drawing.Point(15, 77);
			labelControl20.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl20.Name = "labelControl20";
			labelControl20.Size = new System.Drawing.Size(367, 19);
			labelControl20.TabIndex = 7;
			labelControl20.Text = "Управление ПФР (заполняется, если необходимо)";
			labelControl20.Visible = false;
			// 
			// labelControl19
			// 
			labelControl19.Location = new System.Drawing.Point(15, 12);
			labelControl19.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl19.Name = "labelControl19";
			labelControl19.Size = new System.Drawing.Size(117, 19);
			labelControl19.TabIndex = 6;
			labelControl19.Text = "Отделение ФСС";
			// 
			// labelControl18
			// 
			labelControl18.Location = new System.Drawing.Point(258, 115);
			labelControl18.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl18.Name = "labelControl18";
			labelControl18.Size = new System.Drawing.Size(106, 19);
			labelControl18.TabIndex = 5;
			labelControl18.Text = "Наименование";
			labelControl18.Visible = false;
			// 
			// labelControl17
			// 
			labelControl17.Location = new System.Drawing.Point(258, 44);
			labelControl17.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl17.Name = "labelControl17";
			labelControl17.Size = new System.Drawing.Size(106, 19);
			labelControl17.TabIndex = 4;
			labelControl17.Text = "Наименование";
			// 
			// StateAgencyPanel
			// 
			StateAgencyPanel.Controls.Add(OfficeNameEdit);
			StateAgencyPanel.Controls.Add(labelControl12);
			StateAgencyPanel.Controls.Add(labelControl13);
			StateAgencyPanel.Controls.Add(OfficeCodeEdit);
			StateAgencyPanel.Controls.Add(OfficeLabel);
			StateAgencyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			StateAgencyPanel.Location = new System.Drawing.Point(3, 30);
			StateAgencyPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			StateAgencyPanel.Name = "StateAgencyPanel";
			StateAgencyPanel.Size = new System.Drawing.Size(924, 158);
			StateAgencyPanel.TabIndex = 10;
			StateAgencyPanel.Visible = false;
			// 
			// OfficeNameEdit
			// 
			OfficeNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			OfficeNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("ToolTip", reportStreamEditBindingSource, "ReceiverName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			OfficeNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			OfficeNameEdit.Location = new System.Drawing.Point(370, 46);
			OfficeNameEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			OfficeNameEdit.Name = "OfficeNameEdit";
			OfficeNameEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			OfficeNameEdit.Properties.MaxLength = 255;
			OfficeNameEdit.Properties.PopupControl = FssOfficePopupContainer;
			OfficeNameEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			OfficeNameEdit.Size = new System.Drawing.Size(537, 26);
			OfficeNameEdit.TabIndex = 57;
			OfficeNameEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(OfficeNameEdit_KeyDown);
			// 
			// labelControl12
			// 
			labelControl12.Location = new System.Drawing.Point(252, 51);
			labelControl12.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl12.Name = "labelControl12";
			labelControl12.Size = new System.Drawing.Size(106, 19);
			labelControl12.TabIndex = 56;
			labelControl12.Text = "Наименование";
			// 
			// labelControl13
			// 
			labelControl13.Location = new System.Drawing.Point(89, 51);
			labelControl13.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl13.Name = "labelControl13";
			labelControl13.Size = new System.Drawing.Size(28, 19);
			labelControl13.TabIndex = 55;
			labelControl13.Text = "Код";
			// 
			// OfficeCodeEdit
			// 
			OfficeCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ReceiverCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			OfficeCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			OfficeCodeEdit.Location = new System.Drawing.Point(127, 46);
			OfficeCodeEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			OfficeCodeEdit.Name = "OfficeCodeEdit";
			OfficeCodeEdit.Size = new System.Drawing.Size(82, 26);
			OfficeCodeEdit.TabIndex = 54;
			OfficeCodeEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(OfficeCodeEdit_KeyDown);
			// 
			// OfficeLabel
			// 
			OfficeLabel.Location = new System.Drawing.Point(18, 17);
			OfficeLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			OfficeLabel.Name = "OfficeLabel";
			OfficeLabel.Size = new System.Drawing.Size(117, 19);
			OfficeLabel.TabIndex = 53;
			OfficeLabel.Text = "Отделение ФСС";
			// 
			// labelControl2
			// 
			labelControl2.Location = new System.Drawing.Point(91, 100);
			labelControl2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl2.Name = "labelControl2";
			labelControl2.Size = new System.Drawing.Size(199, 19);
			labelControl2.TabIndex = 3;
			labelControl2.Text = "Тип комплекта отчетности";
			// 
			// TaxPayerInfoButton
			// 
			TaxPayerInfoButton.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Info_16x16;
			TaxPayerInfoButton.Location = new System.Drawing.Point(765, 5);
			TaxPayerInfoButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			TaxPayerInfoButton.Name = "TaxPayerInfoButton";
			TaxPayerInfoButton.Size = new System.Drawing.Size(150, 37);
			TaxPayerInfoButton.TabIndex = 2;
			TaxPayerInfoButton.Text = "Сведения";
			TaxPayerInfoButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			TaxPayerInfoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			TaxPayerInfoButton.UseVisualStyleBackColor = true;
			TaxPayerInfoButton.Click += new System.EventHandler(btnTaxPayerInfo_Click);
			// 
			// labelControl1
			// 
			labelControl1.Location = new System.Drawing.Point(22, 17);
			labelControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size(258, 19);
			labelControl1.TabIndex = 1;
			labelControl1.Text = "Организация, сдающая отчетность";
			// 
			// TaxPayerInn
			// 
			TaxPayerInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "TaxPayerInn", true));
			TaxPayerInn.Location = new System.Drawing.Point(306, 12);
			TaxPayerInn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			TaxPayerInn.Name = "TaxPayerInn";
			TaxPayerInn.Properties.ReadOnly = true;
			TaxPayerInn.Size = new System.Drawing.Size(177, 26);
			TaxPayerInn.TabIndex = 0;
			// 
			// tabNavigationPage2
			// 
			tabNavigationPage2.Caption = "Подписи по умолчанию";
			tabNavigationPage2.Controls.Add(AddEmployeeBtn);
			tabNavigationPage2.Controls.Add(groupControl2);
			tabNavigationPage2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			tabNavigationPage2.Name = "tabNavigationPage2";
			tabNavigationPage2.Size = new System.Drawing.Size(940, 692);
			// 
			// AddEmployeeBtn
			// 
			AddEmployeeBtn.Location = new System.Drawing.Point(13, 284);
			AddEmployeeBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			AddEmployeeBtn.Name = "AddEmployeeBtn";
			AddEmployeeBtn.Size = new System.Drawing.Size(395, 37);
			AddEmployeeBtn.TabIndex = 1;
			AddEmployeeBtn.Text = "Добавить должностное лицо ...";
			AddEmployeeBtn.Click += new System.EventHandler(simpleButton2_Click);
			// 
			// groupControl2
			// 
			groupControl2.Controls.Add(ExecutorLookup);
			groupControl2.Controls.Add(IsExecutorSignCheckBox);
			groupControl2.Controls.Add(AccGeneralLookup);
			groupControl2.Controls.Add(IsAccGeneralSignCheckBox);
			groupControl2.Controls.Add(EnvoyLookup);
			groupControl2.Controls.Add(IsEnvoySignCheckBox);
			groupControl2.Controls.Add(HeadSignLookup);
			groupControl2.Controls.Add(IsHeadSignCheckBox);
			groupControl2.Location = new System.Drawing.Point(4, 5);
			groupControl2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			groupControl2.Name = "groupControl2";
			groupControl2.Size = new System.Drawing.Size(872, 246);
			groupControl2.TabIndex = 0;
			groupControl2.Text = "Набор подписей на документах по умолчанию";
			// 
			// ExecutorLookup
			// 
			ExecutorLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "ExecutorSignId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			ExecutorLookup.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", reportStreamEditBindingSource, "IsExecutorSign", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			ExecutorLookup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			ExecutorLookup.Location = new System.Drawing.Point(467, 183);
			ExecutorLookup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			ExecutorLookup.Name = "ExecutorLookup";
			ExecutorLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			ExecutorLookup.Properties.NullText = "";
			ExecutorLookup.Properties.PopupFormSize = new System.Drawing.Size(380, 0);
			ExecutorLookup.Properties.ShowClearButton = false;
			ExecutorLookup.Properties.View = gridView4;
			ExecutorLookup.Size = new System.Drawing.Size(395, 26);
			ExecutorLookup.TabIndex = 3;
			ExecutorLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(ExecutorLookup_KeyDown);
			// 
			// gridView4
			// 
			gridView4.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumn12,
			gridColumn13,
			gridColumn14});
			gridView4.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			gridView4.Name = "gridView4";
			gridView4.OptionsCustomization.AllowColumnMoving = false;
			gridView4.OptionsCustomization.AllowFilter = false;
			gridView4.OptionsCustomization.AllowQuickHideColumns = false;
			gridView4.OptionsMenu.EnableColumnMenu = false;
			gridView4.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView4.OptionsView.EnableAppearanceEvenRow = true;
			gridView4.OptionsView.ShowGroupPanel = false;
			gridView4.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gridView4.OptionsView.ShowIndicator = false;
			gridView4.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn12
			// 
			gridColumn12.Caption = "gridColumn12";
			gridColumn12.FieldName = "Id";
			gridColumn12.Name = "gridColumn12";
			// 
			// gridColumn13
			// 
			gridColumn13.Caption = "ФИО";
			gridColumn13.FieldName = "FullName";
			gridColumn13.Name = "gridColumn13";
			gridColumn13.Visible = true;
			gridColumn13.VisibleIndex = 0;
			gridColumn13.Width = 200;
			// 
			// gridColumn14
			// 
			gridColumn14.Caption = "Должность";
			gridColumn14.FieldName = "PositionName";
			gridColumn14.Name = "gridColumn14";
			gridColumn14.Visible = true;
			gridColumn14.VisibleIndex = 1;
			gridColumn14.Width = 184;
			// 
			// IsExecutorSignCheckBox
			// 
			IsExecutorSignCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "IsExecutorSign", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			IsExecutorSignCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			IsExecutorSignCheckBox.Location = new System.Drawing.Point(467, 145);
			IsExecutorSignCheckBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			IsExecutorSignCheckBox.Name = "IsExecutorSignCheckBox";
			IsExecutorSignCheckBox.Properties.Caption = "Подписывается исполнителем";
			IsExecutorSignCheckBox.Size = new System.Drawing.Size(395, 23);
			IsExecutorSignCheckBox.TabIndex = 6;
			// 
			// AccGeneralLookup
			// 
			AccGeneralLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "AccGeneralSignId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			AccGeneralLookup.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", reportStreamEditBindingSource, "IsAccGeneralSign", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			AccGeneralLookup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			AccGeneralLookup.Location = new System.Drawing.Point(9, 183);
			AccGeneralLookup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			AccGeneralLookup.Name = "AccGeneralLookup";
			AccGeneralLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			AccGeneralLookup.Properties.NullText = "";
			AccGeneralLookup.Properties.PopupFormSize = new System.Drawing.Size(380, 0);
			AccGeneralLookup.Properties.ShowClearButton = false;
			AccGeneralLookup.Properties.View = gridView3;
			AccGeneralLookup.Size = new System.Drawing.Size(395, 26);
			AccGeneralLookup.TabIndex = 2;
			AccGeneralLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(AccGeneralLookup_KeyDown);
			// 
			// gridView3
			// 
			gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumn9,
			gridColumn10,
			gridColumn11});
			gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			gridView3.Name = "gridView3";
			gridView3.OptionsCustomization.AllowColumnMoving = false;
			gridView3.OptionsCustomization.AllowFilter = false;
			gridView3.OptionsCustomization.AllowQuickHideColumns = false;
			gridView3.OptionsMenu.EnableColumnMenu = false;
			gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView3.OptionsView.EnableAppearanceEvenRow = true;
			gridView3.OptionsView.ShowGroupPanel = false;
			gridView3.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gridView3.OptionsView.ShowIndicator = false;
			gridView3.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn9
			// 
			gridColumn9.Caption = "gridColumn9";
			gridColumn9.FieldName = "Id";
			gridColumn9.Name = "gridColumn9";
			// 
			// gridColumn10
			// 
			gridColumn10.Caption = "ФИО";
			gridColumn10.FieldName = "FullName";
			gridColumn10.Name = "gridColumn10";
			gridColumn10.Visible = true;
			gridColumn10.VisibleIndex = 0;
			gridColumn10.Width = 200;
			// 
			// gridColumn11
			// 
			gridColumn11.Caption = "Должность";
			gridColumn11.FieldName = "PositionName";
			gridColumn11.Name = "gridColumn11";
			gridColumn11.Visible = true;
			gridColumn11.VisibleIndex = 1;
			gridColumn11.Width = 200;
			// 
			// IsAccGeneralSignCheckBox
			// 
			IsAccGeneralSignCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "IsAccGeneralSign", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			IsAccGeneralSignCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			IsAccGeneralSignCheckBox.Location = new System.Drawing.Point(9, 145);
			IsAccGeneralSignCheckBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			IsAccGeneralSignCheckBox.Name = "IsAccGeneralSignCheckBox";
			IsAccGeneralSignCheckBox.Properties.Caption = "Подписывается главным бухгалтером";
			IsAccGeneralSignCheckBox.Size = new System.Drawing.Size(395, 23);
			IsAccGeneralSignCheckBox.TabIndex = 4;
			// 
			// EnvoyLookup
			// 
			EnvoyLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "EnvoySignId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			EnvoyLookup.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", reportStreamEditBindingSource, "IsEnvoySign", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			EnvoyLookup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			EnvoyLookup.Location = new System.Drawing.Point(467, 74);
			EnvoyLookup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			EnvoyLookup.Name = "EnvoyLookup";
			EnvoyLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			EnvoyLookup.Properties.NullText = "";
			EnvoyLookup.Properties.PopupFormSize = new System.Drawing.Size(380, 0);
			EnvoyLookup.Properties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			repositoryItemMemoEdit1});
			EnvoyLookup.Properties.ShowClearButton = false;
			EnvoyLookup.Properties.View = gridView2;
			EnvoyLookup.Size = new System.Drawing.Size(395, 26);
			EnvoyLookup.TabIndex = 1;
			EnvoyLookup.Visible = false;
			EnvoyLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(EnvoyLookup_KeyDown);
			// 
			// repositoryItemMemoEdit1
			// 
			repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
			// 
			// gridView2
			// 
			gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumn6,
			gridColumn7,
			gridColumn8,
			gridColumn21});
			gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			gridView2.Name = "gridView2";
			gridView2.OptionsCustomization.AllowColumnMoving = false;
			gridView2.OptionsCustomization.AllowFilter = false;
			gridView2.OptionsCustomization.AllowQuickHideColumns = false;
			gridView2.OptionsMenu.EnableColumnMenu = false;
			gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView2.OptionsView.EnableAppearanceEvenRow = true;
			gridView2.OptionsView.RowAutoHeight = true;
			gridView2.OptionsView.ShowGroupPanel = false;
			gridView2.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gridView2.OptionsView.ShowIndicator = false;
			gridView2.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColumn6
			// 
			gridColumn6.Caption = "gridColumn6";
			gridColumn6.FieldName = "Id";
			gridColumn6.Name = "gridColumn6";
			// 
			// gridColumn7
			// 
			gridColumn7.Caption = "Наименование или ФИО";
			gridColumn7.FieldName = "Name";
			gridColumn7.Name = "gridColumn7";
			gridColumn7.Visible = true;
			gridColumn7.VisibleIndex = 0;
			gridColumn7.Width = 200;
			// 
			// gridColumn8
			// 
			gridColumn8.Caption = "Должность";
			gridColumn8.Name = "gridColumn8";
			gridColumn8.Width = 200;
			// 
			// gridColumn21
			// 
			gridColumn21.Caption = "Доверенность";
			gridColumn21.ColumnEdit = repositoryItemMemoEdit1;
			gridColumn21.FieldName = "ActiveWarrantName";
			gridColumn21.Name = "gridColumn21";
			gridColumn21.Visible = true;
			gridColumn21.VisibleIndex = 1;
			// 
			// IsEnvoySignCheckBox
			// 
			IsEnvoySignCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "IsEnvoySign", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			IsEnvoySignCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			IsEnvoySignCheckBox.Location = new System.Drawing.Point(467, 36);
			IsEnvoySignCheckBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			IsEnvoySignCheckBox.Name = "IsEnvoySignCheckBox";
			IsEnvoySignCheckBox.Properties.Caption = "Подписывается представителем";
			IsEnvoySignCheckBox.Size = new System.Drawing.Size(395, 23);
			IsEnvoySignCheckBox.TabIndex = 2;
			IsEnvoySignCheckBox.Visible = false;
			// 
			// HeadSignLookup
			// 
			HeadSignLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "HeadSignId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			HeadSignLookup.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", reportStreamEditBindingSource, "IsHeadSign", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			HeadSignLookup.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			HeadSignLookup.Location = new System.Drawing.Point(9, 74);
			HeadSignLookup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			HeadSignLookup.Name = "HeadSignLookup";
			HeadSignLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			HeadSignLookup.Properties.NullText = "";
			HeadSignLookup.Properties.PopupFormSize = new System.Drawing.Size(380, 0);
			HeadSignLookup.Properties.ShowClearButton = false;
			HeadSignLookup.Properties.View = searchLookUpEdit3View;
			HeadSignLookup.Size = new System.Drawing.Size(395, 26);
			HeadSignLookup.TabIndex = 0;
			HeadSignLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(HeadSignLookup_KeyDown);
			// 
			// searchLookUpEdit3View
			// 
			searchLookUpEdit3View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			Id,
			FullName,
			PositionName});
			searchLookUpEdit3View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			searchLookUpEdit3View.Name = "searchLookUpEdit3View";
			searchLookUpEdit3View.OptionsCustomization.AllowColumnMoving = false;
			searchLookUpEdit3View.OptionsCustomization.AllowFilter = false;
			searchLookUpEdit3View.OptionsCustomization.AllowQuickHideColumns = false;
			searchLookUpEdit3View.OptionsMenu.EnableColumnMenu = false;
			searchLookUpEdit3View.OptionsSelection.EnableAppearanceFocusedCell = false;
			searchLookUpEdit3View.OptionsView.EnableAppearanceEvenRow = true;
			searchLookUpEdit3View.OptionsView.ShowGroupPanel = false;
			searchLookUpEdit3View.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			searchLookUpEdit3View.OptionsView.ShowIndicator = false;
			searchLookUpEdit3View.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// Id
			// 
			Id.Caption = "Id";
			Id.FieldName = "Id";
			Id.Name = "Id";
			// 
			// FullName
			// 
			FullName.Caption = "ФИО";
			FullName.FieldName = "FullName";
			FullName.Name = "FullName";
			FullName.Visible = true;
			FullName.VisibleIndex = 0;
			FullName.Width = 200;
			// 
			// PositionName
			// 
			PositionName.Caption = "Должность";
			PositionName.FieldName = "PositionName";
			PositionName.Name = "PositionName";
			PositionName.Visible = true;
			PositionName.VisibleIndex = 1;
			PositionName.Width = 200;
			// 
			// IsHeadSignCheckBox
			// 
			IsHeadSignCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "IsHeadSign", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			IsHeadSignCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			IsHeadSignCheckBox.Location = new System.Drawing.Point(9, 36);
			IsHeadSignCheckBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			IsHeadSignCheckBox.Name = "IsHeadSignCheckBox";
			IsHeadSignCheckBox.Properties.Caption = "Подписывается руководителем";
			IsHeadSignCheckBox.Size = new System.Drawing.Size(395, 23);
			IsHeadSignCheckBox.TabIndex = 0;
			// 
			// IrsTabPage
			// 
			IrsTabPage.Caption = "для IRS";
			IrsTabPage.Controls.Add(labelControl27);
			IrsTabPage.Controls.Add(labelControl26);
			IrsTabPage.Controls.Add(MailEdit);
			IrsTabPage.Controls.Add(PasswordEdit);
			IrsTabPage.Controls.Add(label2);
			IrsTabPage.Controls.Add(label1);
			IrsTabPage.Controls.Add(hyperlinkLabelControl1);
			IrsTabPage.Controls.Add(btnNullGIIN);
			IrsTabPage.Controls.Add(labelControl16);
			IrsTabPage.Controls.Add(ForeignTaxNameEdit);
			IrsTabPage.Controls.Add(btnFatcaFFI);
			IrsTabPage.Controls.Add(labelControl15);
			IrsTabPage.Controls.Add(labelControl14);
			IrsTabPage.Controls.Add(labelControl11);
			IrsTabPage.Controls.Add(ForeignTaxCodeEdit);
			IrsTabPage.Controls.Add(labelControl10);
			IrsTabPage.Controls.Add(GetAbonentCodeButton);
			IrsTabPage.Controls.Add(AbonentCodeEdit);
			IrsTabPage.Controls.Add(labelControl3);
			IrsTabPage.Margin = new System.Windows.Forms.Padding(4);
			IrsTabPage.Name = "IrsTabPage";
			IrsTabPage.Size = new System.Drawing.Size(940, 692);
			// 
			// labelControl27
			// 
			labelControl27.Location = new System.Drawing.Point(127, 457);
			labelControl27.Name = "labelControl27";
			labelControl27.Size = new System.Drawing.Size(783, 19);
			labelControl27.TabIndex = 96;
			labelControl27.Text = "Email должен совпадать с Email-адресом зарегистрированного профиля (account) на Login.gov или ID.me";
			// 
			// labelControl26
			// 
			labelControl26.Appearance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			labelControl26.Appearance.Options.UseFont = true;
			labelControl26.Location = new System.Drawing.Point(28, 457);
			labelControl26.Name = "labelControl26";
			labelControl26.Size = new System.Drawing.Size(93, 19);
			labelControl26.TabIndex = 95;
			labelControl26.Text = "Внимание! ";
			// 
			// MailEdit
			// 
			MailEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "FatcaMail", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			MailEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			MailEdit.Location = new System.Drawing.Point(330, 411);
			MailEdit.Margin = new System.Windows.Forms.Padding(4);
			MailEdit.Name = "MailEdit";
			MailEdit.Size = new System.Drawing.Size(377, 26);
			MailEdit.TabIndex = 94;
			// 
			// PasswordEdit
			// 
			PasswordEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			PasswordEdit.Location = new System.Drawing.Point(330, 347);
			PasswordEdit.Margin = new System.Windows.Forms.Padding(4);
			PasswordEdit.Name = "PasswordEdit";
			PasswordEdit.Properties.MaxLength = 100;
			PasswordEdit.Size = new System.Drawing.Size(377, 26);
			PasswordEdit.TabIndex = 93;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(24, 414);
			label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(48, 19);
			label2.TabIndex = 92;
			label2.Text = "Email";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(24, 353);
			label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(247, 19);
			label1.TabIndex = 91;
			label1.Text = "Пароль к учетной записи на IRS";
			// 
			// hyperlinkLabelControl1
			// 
			hyperlinkLabelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			hyperlinkLabelControl1.Appearance.Options.UseFont = true;
			hyperlinkLabelControl1.Cursor = System.Windows.Forms.Cursors.Hand;
			hyperlinkLabelControl1.Location = new System.Drawing.Point(24, 303);
			hyperlinkLabelControl1.Margin = new System.Windows.Forms.Padding(4);
			hyperlinkLabelControl1.Name = "hyperlinkLabelControl1";
			hyperlinkLabelControl1.Size = new System.Drawing.Size(383, 24);
			hyperlinkLabelControl1.TabIndex = 90;
			hyperlinkLabelControl1.Text = "Войти или создать учётную запись на IRS";
			hyperlinkLabelControl1.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(hyperlinkLabelControl1_HyperlinkClick);
			// 
			// btnNullGIIN
			// 
			btnNullGIIN.Location = new System.Drawing.Point(710, 25);
			btnNullGIIN.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnNullGIIN.Name = "btnNullGIIN";
			btnNullGIIN.Size = new System.Drawing.Size(143, 33);
			btnNullGIIN.TabIndex = 89;
			btnNullGIIN.Text = "Нулевой GIIN";
			btnNullGIIN.Click += new System.EventHandler(btnNullGIIN_Click);
			// 
			// labelControl16
			// 
			labelControl16.Appearance.Options.UseTextOptions = true;
			labelControl16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			labelControl16.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			labelControl16.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			labelControl16.Location = new System.Drawing.Point(3, 82);
			labelControl16.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl16.Name = "labelControl16";
			labelControl16.Size = new System.Drawing.Size(319, 50);
			labelControl16.TabIndex = 88;
			labelControl16.Text = "Наименование абонента при регистрации в иностранном налоговом органе (IRS)";
			// 
			// ForeignTaxNameEdit
			// 
			ForeignTaxNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "OfrForeignName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			ForeignTaxNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			ForeignTaxNameEdit.Location = new System.Drawing.Point(330, 83);
			ForeignTaxNameEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			ForeignTaxNameEdit.Name = "ForeignTaxNameEdit";
			ForeignTaxNameEdit.Size = new System.Drawing.Size(522, 26);
			ForeignTaxNameEdit.TabIndex = 87;
			// 
			// btnFatcaFFI
			// 
			btnFatcaFFI.Location = new System.Drawing.Point(593, 25);
			btnFatcaFFI.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnFatcaFFI.Name = "btnFatcaFFI";
			btnFatcaFFI.Size = new System.Drawing.Size(108, 33);
			btnFatcaFFI.TabIndex = 86;
			btnFatcaFFI.Text = "Выбрать";
			btnFatcaFFI.Click += new System.EventHandler(btnFatcaFFI_Click);
			// 
			// labelControl15
			// 
			labelControl15.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			labelControl15.Appearance.ForeColor = System.Drawing.Color.Blue;
			labelControl15.Appearance.Options.UseFont = true;
			labelControl15.Appearance.Options.UseForeColor = true;
			labelControl15.Appearance.Options.UseTextOptions = true;
			labelControl15.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			labelControl15.Location = new System.Drawing.Point(84, 211);
			labelControl15.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl15.Name = "labelControl15";
			labelControl15.Size = new System.Drawing.Size(337, 20);
			labelControl15.TabIndex = 85;
			labelControl15.Text = "CCC - трехцифровой код страны (Alfa3).";
			// 
			// labelControl14
			// 
			labelControl14.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			labelControl14.Appearance.ForeColor = System.Drawing.Color.Blue;
			labelControl14.Appearance.Options.UseFont = true;
			labelControl14.Appearance.Options.UseForeColor = true;
			labelControl14.Appearance.Options.UseTextOptions = true;
			labelControl14.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			labelControl14.Location = new System.Drawing.Point(84, 185);
			labelControl14.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl14.Name = "labelControl14";
			labelControl14.Size = new System.Drawing.Size(540, 20);
			labelControl14.TabIndex = 84;
			labelControl14.Text = "LL - один из буквенных кодов:  LE, SL, ME, BR, SP, SF, SD, SS, SB\r\n";
			// 
			// labelControl11
			// 
			labelControl11.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			labelControl11.Appearance.ForeColor = System.Drawing.Color.Blue;
			labelControl11.Appearance.Options.UseFont = true;
			labelControl11.Appearance.Options.UseForeColor = true;
			labelControl11.Appearance.Options.UseTextOptions = true;
			labelControl11.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			labelControl11.Location = new System.Drawing.Point(84, 140);
			labelControl11.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl11.Name = "labelControl11";
			labelControl11.Size = new System.Drawing.Size(688, 46);
			labelControl11.TabIndex = 83;
			labelControl11.Text = "Ожидаемый формат поля GIIN: XXXXXX.XXXXX.LL.CCC, где XXXXXX.XXXXX - цифры или заглавные латинские буквы, буква O не используется;";
			// 
			// ForeignTaxCodeEdit
			// 
			ForeignTaxCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "OfrForeignTaxCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			ForeignTaxCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			ForeignTaxCodeEdit.Location = new System.Drawing.Point(330, 27);
			ForeignTaxCodeEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			ForeignTaxCodeEdit.Name = "ForeignTaxCodeEdit";
			ForeignTaxCodeEdit.Properties.Mask.EditMask = "[0-9A-Z]{6}\\.\\d{5}\\.(LE|ME|BR|S[LPFDSB])\\.643";
			ForeignTaxCodeEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			ForeignTaxCodeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			ForeignTaxCodeEdit.Properties.MaxLength = 50;
			ForeignTaxCodeEdit.Size = new System.Drawing.Size(253, 26);
			ForeignTaxCodeEdit.TabIndex = 82;
			// 
			// labelControl10
			// 
			labelControl10.Appearance.Options.UseTextOptions = true;
			labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			labelControl10.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			labelControl10.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			labelControl10.Location = new System.Drawing.Point(46, 26);
			labelControl10.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl10.Name = "labelControl10";
			labelControl10.Size = new System.Drawing.Size(276, 50);
			labelControl10.TabIndex = 81;
			labelControl10.Text = "Номер регистрации (GIIN)  в иностранном налоговом органе (IRS)";
			// 
			// GetAbonentCodeButton
			// 
			GetAbonentCodeButton.Location = new System.Drawing.Point(593, 251);
			GetAbonentCodeButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			GetAbonentCodeButton.Name = "GetAbonentCodeButton";
			GetAbonentCodeButton.Size = new System.Drawing.Size(260, 37);
			GetAbonentCodeButton.TabIndex = 80;
			GetAbonentCodeButton.Text = "Получить идентификатор ...";
			GetAbonentCodeButton.Visible = false;
			GetAbonentCodeButton.Click += new System.EventHandler(GetAbonentCodeButton_Click);
			// 
			// AbonentCodeEdit
			// 
			AbonentCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", reportStreamEditBindingSource, "OfrAbonentCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			AbonentCodeEdit.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", reportStreamFormBindingSource, "IsReadOnly", true));
			AbonentCodeEdit.Location = new System.Drawing.Point(330, 256);
			AbonentCodeEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			AbonentCodeEdit.Name = "AbonentCodeEdit";
			AbonentCodeEdit.Properties.MaxLength = 50;
			AbonentCodeEdit.Size = new System.Drawing.Size(253, 26);
			AbonentCodeEdit.TabIndex = 79;
			AbonentCodeEdit.Visible = false;
			// 
			// labelControl3
			// 
			labelControl3.Appearance.Options.UseTextOptions = true;
			labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			labelControl3.Location = new System.Drawing.Point(46, 245);
			labelControl3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControl3.Name = "labelControl3";
			labelControl3.Size = new System.Drawing.Size(276, 50);
			labelControl3.TabIndex = 78;
			labelControl3.Text = "Идентификтор абонента в системе сдачи налоговой отчетности";
			labelControl3.Visible = false;
			// 
			// dxErrorProvider
			// 
			dxErrorProvider.ContainerControl = this;
			// 
			// ReportStreamForm
			// 
			AcceptButton = btnApply;
			AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(972, 829);
			Controls.Add(panelControl2);
			Controls.Add(panelControl1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ReportStreamForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "ReportStreamForm";
			Load += new System.EventHandler(ReportStreamForm_Load);
			Shown += new System.EventHandler(ReportStreamForm_Shown);
			((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
			panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(reportStreamEditBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
			panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(tabPane)).EndInit();
			tabPane.ResumeLayout(false);
			OfrTabPage.ResumeLayout(false);
			OfrTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(groupControl3)).EndInit();
			groupControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(gcLic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(reportStreamOfrLicTypeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gvLic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemGridLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemGridLookUpEdit1View)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(NationalBicEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(reportStreamFormBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(SwiftCodeEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(DeclarantTypeLookUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView5)).EndInit();
			tabNavigationPage1.ResumeLayout(false);
			tabNavigationPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(gcCloseReportStream)).EndInit();
			gcCloseReportStream.ResumeLayout(false);
			gcCloseReportStream.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(tedLastMonthYear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pfrPopupContainerControl)).EndInit();
			pfrPopupContainerControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(gcPFR)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gvPFR)).EndInit();
			((System.ComponentModel.ISupportInitialize)(edtRosFinMon.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(TfomsSelfEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(FssOfficePopupContainer)).EndInit();
			FssOfficePopupContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(FssOfficeGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(FssOfficeGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(ReportStreamTypeLookup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridLookUpEdit1View)).EndInit();
			((System.ComponentModel.ISupportInitialize)(textEdit9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(textEdit8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(TfomsTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(FssSubCodeTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(DeliveryKppTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(ReportStreamNameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(AutoNameCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(TaxPayerName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(TaxPayerKpp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
			groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(FnsPanel)).EndInit();
			FnsPanel.ResumeLayout(false);
			FnsPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(FnsLookup2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(FnsCode2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(FnsCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(FnsLookup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(PfrControl)).EndInit();
			PfrControl.ResumeLayout(false);
			PfrControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(FnsPfrCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pfrName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pfrCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(FnsPfrLookup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(FssLookup)).EndInit();
			FssLookup.ResumeLayout(false);
			FssLookup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(FssFssCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(FssPfrCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(FssFssLockup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(PfrFssLockup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(StateAgencyPanel)).EndInit();
			StateAgencyPanel.ResumeLayout(false);
			StateAgencyPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(OfficeNameEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(OfficeCodeEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(TaxPayerInn.Properties)).EndInit();
			tabNavigationPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
			groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(ExecutorLookup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(IsExecutorSignCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(AccGeneralLookup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(IsAccGeneralSignCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(EnvoyLookup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(IsEnvoySignCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(HeadSignLookup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(searchLookUpEdit3View)).EndInit();
			((System.ComponentModel.ISupportInitialize)(IsHeadSignCheckBox.Properties)).EndInit();
			IrsTabPage.ResumeLayout(false);
			IrsTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(MailEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(PasswordEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(ForeignTaxNameEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(ForeignTaxCodeEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(AbonentCodeEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dxErrorProvider)).EndInit();
			ResumeLayout(false);
		}
	}
}
