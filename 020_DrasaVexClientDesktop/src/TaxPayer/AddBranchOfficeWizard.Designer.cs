namespace DrasaVex.Client.Desktop.TaxPayer
{
    partial class AddBranchOfficeWizard
    {
        private void InitializeComponent()
        {
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.BranchTaxPayerTypePage = new DevExpress.XtraWizard.WizardPage();
            this.rgTaxPayerType = new DevExpress.XtraEditors.RadioGroup();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.OrganizationPage = new DevExpress.XtraWizard.WizardPage();
            this.tabPane1 = new DevExpress.XtraBars.Navigation.TabPane();
            this.tabNavigationPage1 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.tedFullName = new DevExpress.XtraEditors.TextEdit();
            this.tedShortName = new DevExpress.XtraEditors.TextEdit();
            this.tedKpp = new DevExpress.XtraEditors.TextEdit();
            this.tedInn = new DevExpress.XtraEditors.TextEdit();
            this.lcgCommon = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem15 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tabNavigationPage2 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.BookOrderNumberEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl67 = new DevExpress.XtraEditors.LabelControl();
            this.BookRegNumberEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.tedOgrn = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.tedPfrRegNumber = new DevExpress.XtraEditors.TextEdit();
            this.tedFssRegNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.tedRegSeries = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.dedRegDate = new DevExpress.XtraEditors.DateEdit();
            this.tedRegDesc = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.tedRegNumber = new DevExpress.XtraEditors.TextEdit();
            this.tedFssAddCode = new DevExpress.XtraEditors.TextEdit();
            this.tabNavigationPage3 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.cedSameAsRegAddress = new DevExpress.XtraEditors.CheckEdit();
            this.btnKladrPost = new DevExpress.XtraEditors.SimpleButton();
            this.medDescriptionPost = new DevExpress.XtraEditors.MemoEdit();
            this.tedApartmentPost = new DevExpress.XtraEditors.TextEdit();
            this.tedBuildingPost = new DevExpress.XtraEditors.TextEdit();
            this.tedEmail = new DevExpress.XtraEditors.TextEdit();
            this.tedFax = new DevExpress.XtraEditors.TextEdit();
            this.tedPhoneNumber = new DevExpress.XtraEditors.TextEdit();
            this.tedZipCodePost = new DevExpress.XtraEditors.TextEdit();
            this.tedAreaPost = new DevExpress.XtraEditors.TextEdit();
            this.tedCityPost = new DevExpress.XtraEditors.TextEdit();
            this.tedLocalityPost = new DevExpress.XtraEditors.TextEdit();
            this.tedStreetPost = new DevExpress.XtraEditors.TextEdit();
            this.tedBlockPost = new DevExpress.XtraEditors.TextEdit();
            this.lueCountryPost = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lueRegionPost = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup13 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup11 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciZipCodePost = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAreaPost = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCityPost = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLocalityPost = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciStreetPost = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBlockPost = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBuildingPost = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciApartmentPost = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDescriptionPost = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlKladr = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem30 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciCountryPost = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRegionPost = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem12 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tabNavigationPage4 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.OkopfPopupContainer = new DevExpress.XtraEditors.PopupContainerControl();
            this.OkfsPopupContainer = new DevExpress.XtraEditors.PopupContainerControl();
            this.OkfsGrid = new DevExpress.XtraGrid.GridControl();
            this.OkfsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn29 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn30 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OkopfGrid = new DevExpress.XtraGrid.GridControl();
            this.OkopfGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn31 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn32 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn33 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sluOkopf = new DevExpress.XtraEditors.PopupContainerEdit();
            this.sluOkfs = new DevExpress.XtraEditors.PopupContainerEdit();
            this.ActivityPopupContainer = new DevExpress.XtraEditors.PopupContainerControl();
            this.ActivityGrid = new DevExpress.XtraGrid.GridControl();
            this.ActivityGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ActivityNameEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.tedOkopf = new DevExpress.XtraEditors.TextEdit();
            this.tedOkfs = new DevExpress.XtraEditors.TextEdit();
            this.ActivityCodeEdit = new DevExpress.XtraEditors.TextEdit();
            this.tedOktmo = new DevExpress.XtraEditors.TextEdit();
            this.tedOkogu = new DevExpress.XtraEditors.TextEdit();
            this.tedOkato = new DevExpress.XtraEditors.TextEdit();
            this.tedIndustry = new DevExpress.XtraEditors.TextEdit();
            this.tedOkpo = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup12 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.simpleLabelItem4 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem35 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem37 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem39 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem43 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem52 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.simpleLabelItem15 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem14 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem27 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.BankPropertiesPage = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.layoutControl6 = new DevExpress.XtraLayout.LayoutControl();
            this.tedBankRegNumber = new DevExpress.XtraEditors.TextEdit();
            this.tedBik = new DevExpress.XtraEditors.TextEdit();
            this.tedMfo = new DevExpress.XtraEditors.TextEdit();
            this.tedReportReceiver = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem22 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem33 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem32 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.InsurancePropertiesPage = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.InsuranceRegNumberEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.BudgetOrgPage = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.RbsCodeEdit = new DevExpress.XtraEditors.TextEdit();
            this.RbsNameEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ForeignOrgRepPage = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.RegCountryAddress = new DevExpress.XtraEditors.MemoEdit();
            this.LocCountryLookup = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RegCountryLookup = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ForeignTpCodeEdit = new DevExpress.XtraEditors.TextEdit();
            this.ForeignOrgNameEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl66 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.BranchTaxPayerTypePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgTaxPayerType.Properties)).BeginInit();
            this.OrganizationPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).BeginInit();
            this.tabPane1.SuspendLayout();
            this.tabNavigationPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tedFullName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedShortName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedKpp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedInn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCommon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).BeginInit();
            this.tabNavigationPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BookOrderNumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BookRegNumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOgrn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPfrRegNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFssRegNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tedRegSeries.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dedRegDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dedRegDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedRegDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedRegNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFssAddCode.Properties)).BeginInit();
            this.tabNavigationPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cedSameAsRegAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDescriptionPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedApartmentPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBuildingPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPhoneNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedZipCodePost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedAreaPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedCityPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedLocalityPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedStreetPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBlockPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueCountryPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueRegionPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciZipCodePost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAreaPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCityPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLocalityPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStreetPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBlockPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBuildingPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciApartmentPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDescriptionPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlKladr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCountryPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegionPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.tabNavigationPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OkopfPopupContainer)).BeginInit();
            this.OkopfPopupContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OkfsPopupContainer)).BeginInit();
            this.OkfsPopupContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OkfsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkfsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkopfGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkopfGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sluOkopf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sluOkfs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityPopupContainer)).BeginInit();
            this.ActivityPopupContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkopf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkfs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityCodeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOktmo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkogu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkato.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedIndustry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkpo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem52)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            this.BankPropertiesPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl6)).BeginInit();
            this.layoutControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tedBankRegNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBik.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedMfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedReportReceiver.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem32)).BeginInit();
            this.InsurancePropertiesPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InsuranceRegNumberEdit.Properties)).BeginInit();
            this.BudgetOrgPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RbsCodeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RbsNameEdit.Properties)).BeginInit();
            this.ForeignOrgRepPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RegCountryAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocCountryLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegCountryLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ForeignTpCodeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ForeignOrgNameEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.CancelText = "Отмена";
            this.wizardControl.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl.Controls.Add(this.BranchTaxPayerTypePage);
            this.wizardControl.Controls.Add(this.completionWizardPage1);
            this.wizardControl.Controls.Add(this.OrganizationPage);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.HeaderImage = global::DrasaVex.Client.Desktop.Properties.Resources.image61;
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.NextText = "&Далее >";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.BranchTaxPayerTypePage,
            this.OrganizationPage,
            this.completionWizardPage1});
            this.wizardControl.PreviousText = "< &Назад";
            this.wizardControl.Size = new System.Drawing.Size(733, 536);
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_FinishClick);
            this.wizardControl.CustomizeCommandButtons += new DevExpress.XtraWizard.WizardCustomizeCommandButtonsEventHandler(this.wizardControl_CustomizeCommandButtons);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(516, 403);
            this.welcomeWizardPage1.Visible = false;
            // 
            // BranchTaxPayerTypePage
            // 
            this.BranchTaxPayerTypePage.Controls.Add(this.rgTaxPayerType);
            this.BranchTaxPayerTypePage.DescriptionText = "";
            this.BranchTaxPayerTypePage.Name = "BranchTaxPayerTypePage";
            this.BranchTaxPayerTypePage.Size = new System.Drawing.Size(701, 391);
            this.BranchTaxPayerTypePage.Text = "Выберите тип отчетности обособленного подразделения";
            // 
            // rgTaxPayerType
            // 
            this.rgTaxPayerType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rgTaxPayerType.EditValue = 1;
            this.rgTaxPayerType.Location = new System.Drawing.Point(134, 32);
            this.rgTaxPayerType.Name = "rgTaxPayerType";
            this.rgTaxPayerType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Обособленное подразделение, применяющее ОСНО"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Обособленное подразделение кредитной организации"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Обособленное подразделение страховой организации"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "Обособленное подразделение бюджетной организации"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(5, "Обособленное подразделение представительства иностранной организации"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(7, "Обособленное подразделение негосударственного пенсионного фонда")});
            this.rgTaxPayerType.Size = new System.Drawing.Size(427, 193);
            this.rgTaxPayerType.TabIndex = 1;
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(516, 403);
            this.completionWizardPage1.Visible = false;
            // 
            // OrganizationPage
            // 
            this.OrganizationPage.Controls.Add(this.tabPane1);
            this.OrganizationPage.DescriptionText = "Сейчас необязательно заполнять все поля. Это можно будет сделать позднее.";
            this.OrganizationPage.Name = "OrganizationPage";
            this.OrganizationPage.Size = new System.Drawing.Size(701, 391);
            this.OrganizationPage.Text = "Заполните сведения об обособленном подразделении";
            // 
            // tabPane1
            // 
            this.tabPane1.Controls.Add(this.tabNavigationPage1);
            this.tabPane1.Controls.Add(this.tabNavigationPage2);
            this.tabPane1.Controls.Add(this.tabNavigationPage3);
            this.tabPane1.Controls.Add(this.tabNavigationPage4);
            this.tabPane1.Controls.Add(this.BankPropertiesPage);
            this.tabPane1.Controls.Add(this.InsurancePropertiesPage);
            this.tabPane1.Controls.Add(this.BudgetOrgPage);
            this.tabPane1.Controls.Add(this.ForeignOrgRepPage);
            this.tabPane1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPane1.Location = new System.Drawing.Point(0, 0);
            this.tabPane1.Name = "tabPane1";
            this.tabPane1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tabNavigationPage1,
            this.tabNavigationPage2,
            this.tabNavigationPage3,
            this.tabNavigationPage4,
            this.BankPropertiesPage,
            this.InsurancePropertiesPage,
            this.BudgetOrgPage,
            this.ForeignOrgRepPage});
            this.tabPane1.RegularSize = new System.Drawing.Size(701, 391);
            this.tabPane1.SelectedPage = this.tabNavigationPage2;
            this.tabPane1.Size = new System.Drawing.Size(701, 391);
            this.tabPane1.TabIndex = 3;
            this.tabPane1.Text = "Страховая организация";
            // 
            // tabNavigationPage1
            // 
            this.tabNavigationPage1.Caption = "Общие сведения";
            this.tabNavigationPage1.Controls.Add(this.layoutControl1);
            this.tabNavigationPage1.Name = "tabNavigationPage1";
            this.tabNavigationPage1.Size = new System.Drawing.Size(683, 346);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.tedFullName);
            this.layoutControl1.Controls.Add(this.tedShortName);
            this.layoutControl1.Controls.Add(this.tedKpp);
            this.layoutControl1.Controls.Add(this.tedInn);
            this.layoutControl1.Location = new System.Drawing.Point(3, 3);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1160, 149, 342, 611);
            this.layoutControl1.Root = this.lcgCommon;
            this.layoutControl1.Size = new System.Drawing.Size(680, 340);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // tedFullName
            // 
            this.tedFullName.Location = new System.Drawing.Point(125, 50);
            this.tedFullName.Name = "tedFullName";
            this.tedFullName.Properties.MaxLength = 255;
            this.tedFullName.Size = new System.Drawing.Size(553, 20);
            this.tedFullName.StyleController = this.layoutControl1;
            this.tedFullName.TabIndex = 14;
            // 
            // tedShortName
            // 
            this.tedShortName.Location = new System.Drawing.Point(125, 26);
            this.tedShortName.Name = "tedShortName";
            this.tedShortName.Properties.MaxLength = 255;
            this.tedShortName.Size = new System.Drawing.Size(553, 20);
            this.tedShortName.StyleController = this.layoutControl1;
            this.tedShortName.TabIndex = 10;
            // 
            // tedKpp
            // 
            this.tedKpp.Location = new System.Drawing.Point(213, 2);
            this.tedKpp.Name = "tedKpp";
            this.tedKpp.Properties.MaxLength = 9;
            this.tedKpp.Size = new System.Drawing.Size(126, 20);
            this.tedKpp.StyleController = this.layoutControl1;
            this.tedKpp.TabIndex = 9;
            this.tedKpp.Validating += new System.ComponentModel.CancelEventHandler(this.tedKpp_Validating);
            // 
            // tedInn
            // 
            this.tedInn.Location = new System.Drawing.Point(28, 2);
            this.tedInn.Name = "tedInn";
            this.tedInn.Properties.MaxLength = 10;
            this.tedInn.Properties.ReadOnly = true;
            this.tedInn.Size = new System.Drawing.Size(155, 20);
            this.tedInn.StyleController = this.layoutControl1;
            this.tedInn.TabIndex = 8;
            // 
            // lcgCommon
            // 
            this.lcgCommon.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgCommon.GroupBordersVisible = false;
            this.lcgCommon.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem6,
            this.emptySpaceItem15});
            this.lcgCommon.Location = new System.Drawing.Point(0, 0);
            this.lcgCommon.Name = "lcgCommon";
            this.lcgCommon.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgCommon.Size = new System.Drawing.Size(680, 340);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.tedShortName;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(680, 24);
            this.layoutControlItem5.Text = "Краткое наименование";
            this.layoutControlItem5.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(118, 13);
            this.layoutControlItem5.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem1.Control = this.tedInn;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(185, 24);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(185, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(185, 24);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "ИНН";
            this.layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(21, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem2.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem2.Control = this.tedKpp;
            this.layoutControlItem2.Location = new System.Drawing.Point(185, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(156, 24);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(156, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(495, 24);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "КПП";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(21, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.tedFullName;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(680, 24);
            this.layoutControlItem6.Text = "Полное наименование  ";
            this.layoutControlItem6.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(118, 13);
            this.layoutControlItem6.TextToControlDistance = 5;
            // 
            // emptySpaceItem15
            // 
            this.emptySpaceItem15.AllowHotTrack = false;
            this.emptySpaceItem15.Location = new System.Drawing.Point(0, 72);
            this.emptySpaceItem15.Name = "emptySpaceItem15";
            this.emptySpaceItem15.Size = new System.Drawing.Size(680, 268);
            this.emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tabNavigationPage2
            // 
            this.tabNavigationPage2.Caption = "Регистрация";
            this.tabNavigationPage2.Controls.Add(this.BookOrderNumberEdit);
            this.tabNavigationPage2.Controls.Add(this.labelControl67);
            this.tabNavigationPage2.Controls.Add(this.BookRegNumberEdit);
            this.tabNavigationPage2.Controls.Add(this.labelControl16);
            this.tabNavigationPage2.Controls.Add(this.labelControl9);
            this.tabNavigationPage2.Controls.Add(this.tedOgrn);
            this.tabNavigationPage2.Controls.Add(this.labelControl10);
            this.tabNavigationPage2.Controls.Add(this.tedPfrRegNumber);
            this.tabNavigationPage2.Controls.Add(this.tedFssRegNumber);
            this.tabNavigationPage2.Controls.Add(this.labelControl15);
            this.tabNavigationPage2.Controls.Add(this.labelControl11);
            this.tabNavigationPage2.Controls.Add(this.groupControl2);
            this.tabNavigationPage2.Controls.Add(this.tedFssAddCode);
            this.tabNavigationPage2.Name = "tabNavigationPage2";
            this.tabNavigationPage2.Size = new System.Drawing.Size(683, 346);
            // 
            // BookOrderNumberEdit
            // 
            this.BookOrderNumberEdit.Location = new System.Drawing.Point(405, 240);
            this.BookOrderNumberEdit.Name = "BookOrderNumberEdit";
            this.BookOrderNumberEdit.Properties.MaxLength = 32;
            this.BookOrderNumberEdit.Size = new System.Drawing.Size(175, 20);
            this.BookOrderNumberEdit.TabIndex = 19;
            // 
            // labelControl67
            // 
            this.labelControl67.Location = new System.Drawing.Point(388, 243);
            this.labelControl67.Name = "labelControl67";
            this.labelControl67.Size = new System.Drawing.Size(4, 13);
            this.labelControl67.TabIndex = 18;
            this.labelControl67.Text = "/";
            // 
            // BookRegNumberEdit
            // 
            this.BookRegNumberEdit.Location = new System.Drawing.Point(197, 240);
            this.BookRegNumberEdit.Name = "BookRegNumberEdit";
            this.BookRegNumberEdit.Properties.MaxLength = 32;
            this.BookRegNumberEdit.Size = new System.Drawing.Size(175, 20);
            this.BookRegNumberEdit.TabIndex = 17;
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Options.UseTextOptions = true;
            this.labelControl16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl16.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl16.Location = new System.Drawing.Point(21, 239);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(166, 46);
            this.labelControl16.TabIndex = 16;
            this.labelControl16.Text = "Регистрационный / порядковые номера в Книге государственной регистрации";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(21, 14);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(27, 13);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "ОГРН";
            // 
            // tedOgrn
            // 
            this.tedOgrn.Location = new System.Drawing.Point(54, 11);
            this.tedOgrn.Name = "tedOgrn";
            this.tedOgrn.Properties.MaxLength = 13;
            this.tedOgrn.Size = new System.Drawing.Size(180, 20);
            this.tedOgrn.TabIndex = 4;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(20, 165);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(157, 13);
            this.labelControl10.TabIndex = 5;
            this.labelControl10.Text = "Регистрационный номер в ФСС";
            // 
            // tedPfrRegNumber
            // 
            this.tedPfrRegNumber.Location = new System.Drawing.Point(197, 134);
            this.tedPfrRegNumber.Name = "tedPfrRegNumber";
            this.tedPfrRegNumber.Properties.Mask.EditMask = "\\d{10}|(\\d{3}-\\d{3}-\\d{6})";
            this.tedPfrRegNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedPfrRegNumber.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tedPfrRegNumber.Properties.MaxLength = 14;
            this.tedPfrRegNumber.Size = new System.Drawing.Size(240, 20);
            this.tedPfrRegNumber.TabIndex = 5;
            this.tedPfrRegNumber.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.tedPfrRegNumber_InvalidValue);
            // 
            // tedFssRegNumber
            // 
            this.tedFssRegNumber.Location = new System.Drawing.Point(197, 160);
            this.tedFssRegNumber.Name = "tedFssRegNumber";
            this.tedFssRegNumber.Properties.MaxLength = 10;
            this.tedFssRegNumber.Size = new System.Drawing.Size(240, 20);
            this.tedFssRegNumber.TabIndex = 6;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(21, 137);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(156, 13);
            this.labelControl15.TabIndex = 9;
            this.labelControl15.Text = "Регистрационный номер в СФР";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Options.UseTextOptions = true;
            this.labelControl11.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl11.Location = new System.Drawing.Point(21, 184);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(156, 49);
            this.labelControl11.TabIndex = 7;
            this.labelControl11.Text = "Дополнительный код в ФСС (по обособленным подразделениям)";
            // 
            // groupControl2
            // 
            this.groupControl2.CaptionLocation = DevExpress.Utils.Locations.Right;
            this.groupControl2.Controls.Add(this.labelControl12);
            this.groupControl2.Controls.Add(this.tedRegSeries);
            this.groupControl2.Controls.Add(this.labelControl13);
            this.groupControl2.Controls.Add(this.dedRegDate);
            this.groupControl2.Controls.Add(this.tedRegDesc);
            this.groupControl2.Controls.Add(this.labelControl14);
            this.groupControl2.Controls.Add(this.tedRegNumber);
            this.groupControl2.Location = new System.Drawing.Point(14, 43);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.groupControl2.Size = new System.Drawing.Size(427, 76);
            this.groupControl2.TabIndex = 8;
            this.groupControl2.Text = "Свидетельство о постановке на учет";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(7, 27);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(31, 13);
            this.labelControl12.TabIndex = 0;
            this.labelControl12.Text = "Серия";
            // 
            // tedRegSeries
            // 
            this.tedRegSeries.Location = new System.Drawing.Point(44, 22);
            this.tedRegSeries.Name = "tedRegSeries";
            this.tedRegSeries.Properties.MaxLength = 255;
            this.tedRegSeries.Size = new System.Drawing.Size(143, 20);
            this.tedRegSeries.TabIndex = 9;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(7, 51);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(33, 13);
            this.labelControl13.TabIndex = 10;
            this.labelControl13.Text = "Выдан";
            // 
            // dedRegDate
            // 
            this.dedRegDate.EditValue = null;
            this.dedRegDate.Location = new System.Drawing.Point(46, 46);
            this.dedRegDate.Name = "dedRegDate";
            this.dedRegDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dedRegDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dedRegDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dedRegDate.Size = new System.Drawing.Size(141, 20);
            this.dedRegDate.TabIndex = 11;
            // 
            // tedRegDesc
            // 
            this.tedRegDesc.Location = new System.Drawing.Point(193, 46);
            this.tedRegDesc.Name = "tedRegDesc";
            this.tedRegDesc.Properties.MaxLength = 512;
            this.tedRegDesc.Size = new System.Drawing.Size(216, 20);
            this.tedRegDesc.TabIndex = 12;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(205, 25);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(31, 13);
            this.labelControl14.TabIndex = 13;
            this.labelControl14.Text = "Номер";
            // 
            // tedRegNumber
            // 
            this.tedRegNumber.Location = new System.Drawing.Point(242, 22);
            this.tedRegNumber.Name = "tedRegNumber";
            this.tedRegNumber.Properties.MaxLength = 255;
            this.tedRegNumber.Size = new System.Drawing.Size(167, 20);
            this.tedRegNumber.TabIndex = 10;
            // 
            // tedFssAddCode
            // 
            this.tedFssAddCode.Location = new System.Drawing.Point(197, 186);
            this.tedFssAddCode.Name = "tedFssAddCode";
            this.tedFssAddCode.Properties.MaxLength = 10;
            this.tedFssAddCode.Size = new System.Drawing.Size(240, 20);
            this.tedFssAddCode.TabIndex = 7;
            // 
            // tabNavigationPage3
            // 
            this.tabNavigationPage3.Caption = "Местонахождение";
            this.tabNavigationPage3.Controls.Add(this.layoutControl3);
            this.tabNavigationPage3.Name = "tabNavigationPage3";
            this.tabNavigationPage3.Size = new System.Drawing.Size(683, 346);
            // 
            // layoutControl3
            // 
            this.layoutControl3.AllowCustomization = false;
            this.layoutControl3.Controls.Add(this.cedSameAsRegAddress);
            this.layoutControl3.Controls.Add(this.btnKladrPost);
            this.layoutControl3.Controls.Add(this.medDescriptionPost);
            this.layoutControl3.Controls.Add(this.tedApartmentPost);
            this.layoutControl3.Controls.Add(this.tedBuildingPost);
            this.layoutControl3.Controls.Add(this.tedEmail);
            this.layoutControl3.Controls.Add(this.tedFax);
            this.layoutControl3.Controls.Add(this.tedPhoneNumber);
            this.layoutControl3.Controls.Add(this.tedZipCodePost);
            this.layoutControl3.Controls.Add(this.tedAreaPost);
            this.layoutControl3.Controls.Add(this.tedCityPost);
            this.layoutControl3.Controls.Add(this.tedLocalityPost);
            this.layoutControl3.Controls.Add(this.tedStreetPost);
            this.layoutControl3.Controls.Add(this.tedBlockPost);
            this.layoutControl3.Controls.Add(this.lueCountryPost);
            this.layoutControl3.Controls.Add(this.lueRegionPost);
            this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl3.Location = new System.Drawing.Point(0, 0);
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1056, 157, 480, 553);
            this.layoutControl3.Root = this.layoutControlGroup3;
            this.layoutControl3.Size = new System.Drawing.Size(683, 346);
            this.layoutControl3.TabIndex = 0;
            this.layoutControl3.Text = "layoutControl3";
            // 
            // cedSameAsRegAddress
            // 
            this.cedSameAsRegAddress.EditValue = true;
            this.cedSameAsRegAddress.Location = new System.Drawing.Point(5, 116);
            this.cedSameAsRegAddress.Name = "cedSameAsRegAddress";
            this.cedSameAsRegAddress.Properties.Caption = "Такой же, как юридический";
            this.cedSameAsRegAddress.Size = new System.Drawing.Size(673, 19);
            this.cedSameAsRegAddress.StyleController = this.layoutControl3;
            this.cedSameAsRegAddress.TabIndex = 46;
            // 
            // btnKladrPost
            // 
            this.btnKladrPost.Location = new System.Drawing.Point(563, 187);
            this.btnKladrPost.Name = "btnKladrPost";
            this.btnKladrPost.Size = new System.Drawing.Size(114, 22);
            this.btnKladrPost.StyleController = this.layoutControl3;
            this.btnKladrPost.TabIndex = 43;
            this.btnKladrPost.Text = "КЛАДР ...";
            this.btnKladrPost.Click += new System.EventHandler(this.btnKladrPost_Click);
            // 
            // medDescriptionPost
            // 
            this.medDescriptionPost.Location = new System.Drawing.Point(144, 213);
            this.medDescriptionPost.Name = "medDescriptionPost";
            this.medDescriptionPost.Properties.MaxLength = 255;
            this.medDescriptionPost.Size = new System.Drawing.Size(533, 46);
            this.medDescriptionPost.StyleController = this.layoutControl3;
            this.medDescriptionPost.TabIndex = 41;
            // 
            // tedApartmentPost
            // 
            this.tedApartmentPost.Location = new System.Drawing.Point(492, 187);
            this.tedApartmentPost.Name = "tedApartmentPost";
            this.tedApartmentPost.Properties.MaxLength = 20;
            this.tedApartmentPost.Size = new System.Drawing.Size(54, 20);
            this.tedApartmentPost.StyleController = this.layoutControl3;
            this.tedApartmentPost.TabIndex = 39;
            // 
            // tedBuildingPost
            // 
            this.tedBuildingPost.Location = new System.Drawing.Point(270, 187);
            this.tedBuildingPost.Name = "tedBuildingPost";
            this.tedBuildingPost.Properties.MaxLength = 20;
            this.tedBuildingPost.Size = new System.Drawing.Size(56, 20);
            this.tedBuildingPost.StyleController = this.layoutControl3;
            this.tedBuildingPost.TabIndex = 38;
            // 
            // tedEmail
            // 
            this.tedEmail.Location = new System.Drawing.Point(144, 53);
            this.tedEmail.Name = "tedEmail";
            this.tedEmail.Properties.MaxLength = 100;
            this.tedEmail.Size = new System.Drawing.Size(336, 20);
            this.tedEmail.StyleController = this.layoutControl3;
            this.tedEmail.TabIndex = 17;
            // 
            // tedFax
            // 
            this.tedFax.Location = new System.Drawing.Point(144, 29);
            this.tedFax.Name = "tedFax";
            this.tedFax.Properties.MaxLength = 200;
            this.tedFax.Size = new System.Drawing.Size(336, 20);
            this.tedFax.StyleController = this.layoutControl3;
            this.tedFax.TabIndex = 16;
            // 
            // tedPhoneNumber
            // 
            this.tedPhoneNumber.Location = new System.Drawing.Point(144, 5);
            this.tedPhoneNumber.Name = "tedPhoneNumber";
            this.tedPhoneNumber.Properties.MaxLength = 200;
            this.tedPhoneNumber.Size = new System.Drawing.Size(336, 20);
            this.tedPhoneNumber.StyleController = this.layoutControl3;
            this.tedPhoneNumber.TabIndex = 15;
            // 
            // tedZipCodePost
            // 
            this.tedZipCodePost.Location = new System.Drawing.Point(270, 139);
            this.tedZipCodePost.Name = "tedZipCodePost";
            this.tedZipCodePost.Properties.Mask.EditMask = "\\d{6}";
            this.tedZipCodePost.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedZipCodePost.Properties.MaxLength = 6;
            this.tedZipCodePost.Size = new System.Drawing.Size(61, 20);
            this.tedZipCodePost.StyleController = this.layoutControl3;
            this.tedZipCodePost.TabIndex = 5;
            // 
            // tedAreaPost
            // 
            this.tedAreaPost.Location = new System.Drawing.Point(63, 163);
            this.tedAreaPost.Name = "tedAreaPost";
            this.tedAreaPost.Properties.MaxLength = 50;
            this.tedAreaPost.Size = new System.Drawing.Size(145, 20);
            this.tedAreaPost.StyleController = this.layoutControl3;
            this.tedAreaPost.TabIndex = 7;
            // 
            // tedCityPost
            // 
            this.tedCityPost.Location = new System.Drawing.Point(270, 163);
            this.tedCityPost.Name = "tedCityPost";
            this.tedCityPost.Properties.MaxLength = 50;
            this.tedCityPost.Size = new System.Drawing.Size(121, 20);
            this.tedCityPost.StyleController = this.layoutControl3;
            this.tedCityPost.TabIndex = 8;
            // 
            // tedLocalityPost
            // 
            this.tedLocalityPost.Location = new System.Drawing.Point(453, 163);
            this.tedLocalityPost.Name = "tedLocalityPost";
            this.tedLocalityPost.Properties.MaxLength = 50;
            this.tedLocalityPost.Size = new System.Drawing.Size(224, 20);
            this.tedLocalityPost.StyleController = this.layoutControl3;
            this.tedLocalityPost.TabIndex = 9;
            // 
            // tedStreetPost
            // 
            this.tedStreetPost.Location = new System.Drawing.Point(63, 187);
            this.tedStreetPost.Name = "tedStreetPost";
            this.tedStreetPost.Properties.MaxLength = 50;
            this.tedStreetPost.Size = new System.Drawing.Size(145, 20);
            this.tedStreetPost.StyleController = this.layoutControl3;
            this.tedStreetPost.TabIndex = 10;
            // 
            // tedBlockPost
            // 
            this.tedBlockPost.Location = new System.Drawing.Point(388, 187);
            this.tedBlockPost.Name = "tedBlockPost";
            this.tedBlockPost.Properties.MaxLength = 20;
            this.tedBlockPost.Size = new System.Drawing.Size(68, 20);
            this.tedBlockPost.StyleController = this.layoutControl3;
            this.tedBlockPost.TabIndex = 12;
            // 
            // lueCountryPost
            // 
            this.lueCountryPost.Location = new System.Drawing.Point(63, 139);
            this.lueCountryPost.Name = "lueCountryPost";
            this.lueCountryPost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueCountryPost.Properties.DisplayMember = "ShortName";
            this.lueCountryPost.Properties.NullText = "";
            this.lueCountryPost.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.lueCountryPost.Properties.ShowClearButton = false;
            this.lueCountryPost.Properties.ShowFooter = false;
            this.lueCountryPost.Properties.ValueMember = "Id";
            this.lueCountryPost.Properties.View = this.gridView2;
            this.lueCountryPost.Size = new System.Drawing.Size(145, 20);
            this.lueCountryPost.StyleController = this.layoutControl3;
            this.lueCountryPost.TabIndex = 49;
            this.lueCountryPost.EditValueChanged += new System.EventHandler(this.lueCountryPost_EditValueChanged);
            this.lueCountryPost.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lueCountryPost_KeyDown);
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2,
            this.gridColumn3});
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsCustomization.AllowColumnMoving = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView2.OptionsMenu.EnableColumnMenu = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.ShowColumnHeaders = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsView.ShowIndicator = false;
            this.gridView2.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Id";
            this.gridColumn2.FieldName = "Id";
            this.gridColumn2.Name = "gridColumn2";
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Наименование";
            this.gridColumn3.FieldName = "ShortName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.ShowCaption = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            // 
            // lueRegionPost
            // 
            this.lueRegionPost.Location = new System.Drawing.Point(453, 139);
            this.lueRegionPost.Name = "lueRegionPost";
            this.lueRegionPost.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.lueRegionPost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueRegionPost.Properties.DisplayMember = "FullName";
            this.lueRegionPost.Properties.NullText = "";
            this.lueRegionPost.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.lueRegionPost.Properties.ShowClearButton = false;
            this.lueRegionPost.Properties.ShowFooter = false;
            this.lueRegionPost.Properties.ValueMember = "Id";
            this.lueRegionPost.Properties.View = this.gridView3;
            this.lueRegionPost.Size = new System.Drawing.Size(225, 20);
            this.lueRegionPost.StyleController = this.layoutControl3;
            this.lueRegionPost.TabIndex = 49;
            this.lueRegionPost.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lueRegionPost_KeyDown);
            // 
            // gridView3
            // 
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6});
            this.gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsCustomization.AllowColumnMoving = false;
            this.gridView3.OptionsCustomization.AllowFilter = false;
            this.gridView3.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView3.OptionsMenu.EnableColumnMenu = false;
            this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView3.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.gridView3.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView3.OptionsView.ShowIndicator = false;
            this.gridView3.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Id";
            this.gridColumn4.FieldName = "Id";
            this.gridColumn4.Name = "gridColumn4";
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Код";
            this.gridColumn5.FieldName = "Code";
            this.gridColumn5.MinWidth = 10;
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            this.gridColumn5.Width = 10;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Наименование";
            this.gridColumn6.FieldName = "FullName";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup13,
            this.layoutControlGroup11,
            this.emptySpaceItem12,
            this.emptySpaceItem2});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "Root";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Size = new System.Drawing.Size(683, 346);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlGroup13
            // 
            this.layoutControlGroup13.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem26,
            this.layoutControlItem27,
            this.layoutControlItem28,
            this.emptySpaceItem6});
            this.layoutControlGroup13.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup13.Name = "layoutControlGroup13";
            this.layoutControlGroup13.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup13.Size = new System.Drawing.Size(683, 78);
            this.layoutControlGroup13.TextVisible = false;
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem26.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem26.Control = this.tedPhoneNumber;
            this.layoutControlItem26.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem26.MaxSize = new System.Drawing.Size(479, 24);
            this.layoutControlItem26.MinSize = new System.Drawing.Size(479, 24);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(479, 24);
            this.layoutControlItem26.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem26.Text = "Телефон";
            this.layoutControlItem26.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem26.TextSize = new System.Drawing.Size(134, 13);
            this.layoutControlItem26.TextToControlDistance = 5;
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem27.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem27.Control = this.tedFax;
            this.layoutControlItem27.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem27.MaxSize = new System.Drawing.Size(479, 24);
            this.layoutControlItem27.MinSize = new System.Drawing.Size(479, 24);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(479, 24);
            this.layoutControlItem27.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem27.Text = "Факс";
            this.layoutControlItem27.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem27.TextSize = new System.Drawing.Size(134, 13);
            this.layoutControlItem27.TextToControlDistance = 5;
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem28.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem28.Control = this.tedEmail;
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem28.MaxSize = new System.Drawing.Size(479, 24);
            this.layoutControlItem28.MinSize = new System.Drawing.Size(479, 24);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(479, 24);
            this.layoutControlItem28.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem28.Text = "Электронная почта";
            this.layoutControlItem28.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem28.TextSize = new System.Drawing.Size(134, 13);
            this.layoutControlItem28.TextToControlDistance = 5;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(479, 0);
            this.emptySpaceItem6.MaxSize = new System.Drawing.Size(197, 72);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(197, 72);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(198, 72);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup11
            // 
            this.layoutControlGroup11.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciZipCodePost,
            this.lciAreaPost,
            this.lciCityPost,
            this.lciLocalityPost,
            this.lciStreetPost,
            this.lciBlockPost,
            this.lciBuildingPost,
            this.lciApartmentPost,
            this.lciDescriptionPost,
            this.layoutControlKladr,
            this.emptySpaceItem7,
            this.emptySpaceItem11,
            this.layoutControlItem16,
            this.emptySpaceItem30,
            this.lciCountryPost,
            this.lciRegionPost});
            this.layoutControlGroup11.Location = new System.Drawing.Point(0, 93);
            this.layoutControlGroup11.Name = "layoutControlGroup11";
            this.layoutControlGroup11.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup11.Size = new System.Drawing.Size(683, 171);
            this.layoutControlGroup11.Text = "Адрес обособленного подразделения";
            // 
            // lciZipCodePost
            // 
            this.lciZipCodePost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciZipCodePost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciZipCodePost.Control = this.tedZipCodePost;
            this.lciZipCodePost.CustomizationFormText = "layoutControlItem2";
            this.lciZipCodePost.Location = new System.Drawing.Point(207, 23);
            this.lciZipCodePost.MinSize = new System.Drawing.Size(112, 24);
            this.lciZipCodePost.Name = "lciZipCodePost";
            this.lciZipCodePost.Size = new System.Drawing.Size(123, 24);
            this.lciZipCodePost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciZipCodePost.Text = "Индекс";
            this.lciZipCodePost.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciZipCodePost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciAreaPost
            // 
            this.lciAreaPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciAreaPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciAreaPost.Control = this.tedAreaPost;
            this.lciAreaPost.CustomizationFormText = "layoutControlItem4";
            this.lciAreaPost.Location = new System.Drawing.Point(0, 47);
            this.lciAreaPost.MaxSize = new System.Drawing.Size(207, 24);
            this.lciAreaPost.MinSize = new System.Drawing.Size(207, 24);
            this.lciAreaPost.Name = "lciAreaPost";
            this.lciAreaPost.Size = new System.Drawing.Size(207, 24);
            this.lciAreaPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAreaPost.Text = "Район";
            this.lciAreaPost.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciAreaPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciCityPost
            // 
            this.lciCityPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciCityPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciCityPost.Control = this.tedCityPost;
            this.lciCityPost.CustomizationFormText = "layoutControlItem5";
            this.lciCityPost.Location = new System.Drawing.Point(207, 47);
            this.lciCityPost.MaxSize = new System.Drawing.Size(183, 24);
            this.lciCityPost.MinSize = new System.Drawing.Size(183, 24);
            this.lciCityPost.Name = "lciCityPost";
            this.lciCityPost.Size = new System.Drawing.Size(183, 24);
            this.lciCityPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciCityPost.Text = "Город";
            this.lciCityPost.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciCityPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciLocalityPost
            // 
            this.lciLocalityPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciLocalityPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciLocalityPost.Control = this.tedLocalityPost;
            this.lciLocalityPost.CustomizationFormText = "layoutControlItem6";
            this.lciLocalityPost.Location = new System.Drawing.Point(390, 47);
            this.lciLocalityPost.MaxSize = new System.Drawing.Size(286, 24);
            this.lciLocalityPost.MinSize = new System.Drawing.Size(286, 24);
            this.lciLocalityPost.Name = "lciLocalityPost";
            this.lciLocalityPost.Size = new System.Drawing.Size(287, 24);
            this.lciLocalityPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLocalityPost.Text = "Нас. пункт";
            this.lciLocalityPost.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciLocalityPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciStreetPost
            // 
            this.lciStreetPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciStreetPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciStreetPost.Control = this.tedStreetPost;
            this.lciStreetPost.CustomizationFormText = "layoutControlItem7";
            this.lciStreetPost.Location = new System.Drawing.Point(0, 71);
            this.lciStreetPost.MaxSize = new System.Drawing.Size(207, 26);
            this.lciStreetPost.MinSize = new System.Drawing.Size(207, 26);
            this.lciStreetPost.Name = "lciStreetPost";
            this.lciStreetPost.Size = new System.Drawing.Size(207, 26);
            this.lciStreetPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciStreetPost.Text = "Улица";
            this.lciStreetPost.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciStreetPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciBlockPost
            // 
            this.lciBlockPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciBlockPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciBlockPost.Control = this.tedBlockPost;
            this.lciBlockPost.CustomizationFormText = "layoutControlItem9";
            this.lciBlockPost.Location = new System.Drawing.Point(325, 71);
            this.lciBlockPost.MaxSize = new System.Drawing.Size(130, 26);
            this.lciBlockPost.MinSize = new System.Drawing.Size(130, 26);
            this.lciBlockPost.Name = "lciBlockPost";
            this.lciBlockPost.Size = new System.Drawing.Size(130, 26);
            this.lciBlockPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBlockPost.Text = "Корпус";
            this.lciBlockPost.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciBlockPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciBuildingPost
            // 
            this.lciBuildingPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciBuildingPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciBuildingPost.Control = this.tedBuildingPost;
            this.lciBuildingPost.Location = new System.Drawing.Point(207, 71);
            this.lciBuildingPost.MaxSize = new System.Drawing.Size(118, 26);
            this.lciBuildingPost.MinSize = new System.Drawing.Size(118, 26);
            this.lciBuildingPost.Name = "lciBuildingPost";
            this.lciBuildingPost.Size = new System.Drawing.Size(118, 26);
            this.lciBuildingPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBuildingPost.Text = "Дом";
            this.lciBuildingPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lciApartmentPost
            // 
            this.lciApartmentPost.Control = this.tedApartmentPost;
            this.lciApartmentPost.Location = new System.Drawing.Point(465, 71);
            this.lciApartmentPost.MaxSize = new System.Drawing.Size(80, 26);
            this.lciApartmentPost.MinSize = new System.Drawing.Size(80, 26);
            this.lciApartmentPost.Name = "lciApartmentPost";
            this.lciApartmentPost.Size = new System.Drawing.Size(80, 26);
            this.lciApartmentPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciApartmentPost.Text = "Кв.";
            this.lciApartmentPost.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lciApartmentPost.TextSize = new System.Drawing.Size(17, 13);
            this.lciApartmentPost.TextToControlDistance = 5;
            // 
            // lciDescriptionPost
            // 
            this.lciDescriptionPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciDescriptionPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciDescriptionPost.Control = this.medDescriptionPost;
            this.lciDescriptionPost.Location = new System.Drawing.Point(0, 97);
            this.lciDescriptionPost.MaxSize = new System.Drawing.Size(676, 50);
            this.lciDescriptionPost.MinSize = new System.Drawing.Size(676, 50);
            this.lciDescriptionPost.Name = "lciDescriptionPost";
            this.lciDescriptionPost.Size = new System.Drawing.Size(677, 50);
            this.lciDescriptionPost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDescriptionPost.Text = "Неструктурируемая часть";
            this.lciDescriptionPost.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lciDescriptionPost.TextSize = new System.Drawing.Size(134, 13);
            this.lciDescriptionPost.TextToControlDistance = 5;
            // 
            // layoutControlKladr
            // 
            this.layoutControlKladr.Control = this.btnKladrPost;
            this.layoutControlKladr.Location = new System.Drawing.Point(558, 71);
            this.layoutControlKladr.MaxSize = new System.Drawing.Size(118, 26);
            this.layoutControlKladr.MinSize = new System.Drawing.Size(118, 26);
            this.layoutControlKladr.Name = "layoutControlKladr";
            this.layoutControlKladr.Size = new System.Drawing.Size(119, 26);
            this.layoutControlKladr.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlKladr.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlKladr.TextVisible = false;
            this.layoutControlKladr.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(545, 71);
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
            this.emptySpaceItem11.Location = new System.Drawing.Point(455, 71);
            this.emptySpaceItem11.MaxSize = new System.Drawing.Size(10, 26);
            this.emptySpaceItem11.MinSize = new System.Drawing.Size(10, 26);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.cedSameAsRegAddress;
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(677, 23);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            this.layoutControlItem16.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem30
            // 
            this.emptySpaceItem30.AllowHotTrack = false;
            this.emptySpaceItem30.Location = new System.Drawing.Point(330, 23);
            this.emptySpaceItem30.Name = "emptySpaceItem30";
            this.emptySpaceItem30.Size = new System.Drawing.Size(60, 24);
            this.emptySpaceItem30.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciCountryPost
            // 
            this.lciCountryPost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciCountryPost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciCountryPost.Control = this.lueCountryPost;
            this.lciCountryPost.CustomizationFormText = "Регион";
            this.lciCountryPost.Location = new System.Drawing.Point(0, 23);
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
            this.lciRegionPost.Location = new System.Drawing.Point(390, 23);
            this.lciRegionPost.Name = "lciRegionPost";
            this.lciRegionPost.Size = new System.Drawing.Size(287, 24);
            this.lciRegionPost.Text = "Регион";
            this.lciRegionPost.TextSize = new System.Drawing.Size(55, 13);
            // 
            // emptySpaceItem12
            // 
            this.emptySpaceItem12.AllowHotTrack = false;
            this.emptySpaceItem12.Location = new System.Drawing.Point(0, 264);
            this.emptySpaceItem12.Name = "emptySpaceItem12";
            this.emptySpaceItem12.Size = new System.Drawing.Size(683, 82);
            this.emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 78);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(683, 15);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tabNavigationPage4
            // 
            this.tabNavigationPage4.Caption = "Коды ЕГРПО";
            this.tabNavigationPage4.Controls.Add(this.layoutControl4);
            this.tabNavigationPage4.Name = "tabNavigationPage4";
            this.tabNavigationPage4.Size = new System.Drawing.Size(683, 346);
            // 
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.OkopfPopupContainer);
            this.layoutControl4.Controls.Add(this.sluOkopf);
            this.layoutControl4.Controls.Add(this.sluOkfs);
            this.layoutControl4.Controls.Add(this.ActivityPopupContainer);
            this.layoutControl4.Controls.Add(this.ActivityNameEdit);
            this.layoutControl4.Controls.Add(this.tedOkopf);
            this.layoutControl4.Controls.Add(this.tedOkfs);
            this.layoutControl4.Controls.Add(this.ActivityCodeEdit);
            this.layoutControl4.Controls.Add(this.tedOktmo);
            this.layoutControl4.Controls.Add(this.tedOkogu);
            this.layoutControl4.Controls.Add(this.tedOkato);
            this.layoutControl4.Controls.Add(this.tedIndustry);
            this.layoutControl4.Controls.Add(this.tedOkpo);
            this.layoutControl4.Location = new System.Drawing.Point(5, 3);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1173, 270, 681, 595);
            this.layoutControl4.Root = this.layoutControlGroup12;
            this.layoutControl4.Size = new System.Drawing.Size(680, 396);
            this.layoutControl4.TabIndex = 0;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // OkopfPopupContainer
            // 
            this.OkopfPopupContainer.Controls.Add(this.OkfsPopupContainer);
            this.OkopfPopupContainer.Controls.Add(this.OkopfGrid);
            this.OkopfPopupContainer.Location = new System.Drawing.Point(586, 94);
            this.OkopfPopupContainer.Name = "OkopfPopupContainer";
            this.OkopfPopupContainer.Size = new System.Drawing.Size(409, 276);
            this.OkopfPopupContainer.TabIndex = 70;
            // 
            // OkfsPopupContainer
            // 
            this.OkfsPopupContainer.Controls.Add(this.OkfsGrid);
            this.OkfsPopupContainer.Location = new System.Drawing.Point(3, 91);
            this.OkfsPopupContainer.Name = "OkfsPopupContainer";
            this.OkfsPopupContainer.Size = new System.Drawing.Size(409, 276);
            this.OkfsPopupContainer.TabIndex = 69;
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
            // sluOkopf
            // 
            this.sluOkopf.Location = new System.Drawing.Point(239, 282);
            this.sluOkopf.Name = "sluOkopf";
            this.sluOkopf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sluOkopf.Properties.MaxLength = 255;
            this.sluOkopf.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.sluOkopf.Size = new System.Drawing.Size(369, 20);
            this.sluOkopf.StyleController = this.layoutControl4;
            this.sluOkopf.TabIndex = 68;
            // 
            // sluOkfs
            // 
            this.sluOkfs.Location = new System.Drawing.Point(239, 234);
            this.sluOkfs.Name = "sluOkfs";
            this.sluOkfs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sluOkfs.Properties.MaxLength = 255;
            this.sluOkfs.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.sluOkfs.Size = new System.Drawing.Size(369, 20);
            this.sluOkfs.StyleController = this.layoutControl4;
            this.sluOkfs.TabIndex = 67;
            // 
            // ActivityPopupContainer
            // 
            this.ActivityPopupContainer.Controls.Add(this.ActivityGrid);
            this.ActivityPopupContainer.Location = new System.Drawing.Point(587, 6);
            this.ActivityPopupContainer.Name = "ActivityPopupContainer";
            this.ActivityPopupContainer.Size = new System.Drawing.Size(409, 276);
            this.ActivityPopupContainer.TabIndex = 12;
            // 
            // ActivityGrid
            // 
            this.ActivityGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActivityGrid.Location = new System.Drawing.Point(0, 0);
            this.ActivityGrid.MainView = this.ActivityGridView;
            this.ActivityGrid.Name = "ActivityGrid";
            this.ActivityGrid.Size = new System.Drawing.Size(409, 276);
            this.ActivityGrid.TabIndex = 0;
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
            // 
            // gridColumn16
            // 
            this.gridColumn16.Caption = "Id";
            this.gridColumn16.FieldName = "Id";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.OptionsColumn.AllowFocus = false;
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
            this.ActivityNameEdit.Location = new System.Drawing.Point(239, 186);
            this.ActivityNameEdit.Name = "ActivityNameEdit";
            this.ActivityNameEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ActivityNameEdit.Properties.MaxLength = 255;
            this.ActivityNameEdit.Properties.PopupControl = this.ActivityPopupContainer;
            this.ActivityNameEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ActivityNameEdit.Size = new System.Drawing.Size(369, 20);
            this.ActivityNameEdit.StyleController = this.layoutControl4;
            this.ActivityNameEdit.TabIndex = 51;
            // 
            // tedOkopf
            // 
            this.tedOkopf.Location = new System.Drawing.Point(239, 306);
            this.tedOkopf.Name = "tedOkopf";
            this.tedOkopf.Properties.MaxLength = 10;
            this.tedOkopf.Size = new System.Drawing.Size(369, 20);
            this.tedOkopf.StyleController = this.layoutControl4;
            this.tedOkopf.TabIndex = 14;
            // 
            // tedOkfs
            // 
            this.tedOkfs.Location = new System.Drawing.Point(239, 258);
            this.tedOkfs.Name = "tedOkfs";
            this.tedOkfs.Properties.MaxLength = 10;
            this.tedOkfs.Size = new System.Drawing.Size(369, 20);
            this.tedOkfs.StyleController = this.layoutControl4;
            this.tedOkfs.TabIndex = 12;
            // 
            // ActivityCodeEdit
            // 
            this.ActivityCodeEdit.Location = new System.Drawing.Point(239, 210);
            this.ActivityCodeEdit.Name = "ActivityCodeEdit";
            this.ActivityCodeEdit.Properties.MaxLength = 10;
            this.ActivityCodeEdit.Size = new System.Drawing.Size(369, 20);
            this.ActivityCodeEdit.StyleController = this.layoutControl4;
            this.ActivityCodeEdit.TabIndex = 10;
            // 
            // tedOktmo
            // 
            this.tedOktmo.Location = new System.Drawing.Point(239, 162);
            this.tedOktmo.Name = "tedOktmo";
            this.tedOktmo.Properties.MaxLength = 11;
            this.tedOktmo.Size = new System.Drawing.Size(369, 20);
            this.tedOktmo.StyleController = this.layoutControl4;
            this.tedOktmo.TabIndex = 8;
            // 
            // tedOkogu
            // 
            this.tedOkogu.Location = new System.Drawing.Point(239, 114);
            this.tedOkogu.Name = "tedOkogu";
            this.tedOkogu.Properties.MaxLength = 10;
            this.tedOkogu.Size = new System.Drawing.Size(369, 20);
            this.tedOkogu.StyleController = this.layoutControl4;
            this.tedOkogu.TabIndex = 7;
            // 
            // tedOkato
            // 
            this.tedOkato.Location = new System.Drawing.Point(239, 138);
            this.tedOkato.Name = "tedOkato";
            this.tedOkato.Properties.MaxLength = 11;
            this.tedOkato.Size = new System.Drawing.Size(369, 20);
            this.tedOkato.StyleController = this.layoutControl4;
            this.tedOkato.TabIndex = 6;
            // 
            // tedIndustry
            // 
            this.tedIndustry.Location = new System.Drawing.Point(239, 90);
            this.tedIndustry.Name = "tedIndustry";
            this.tedIndustry.Properties.MaxLength = 255;
            this.tedIndustry.Size = new System.Drawing.Size(369, 20);
            this.tedIndustry.StyleController = this.layoutControl4;
            this.tedIndustry.TabIndex = 5;
            // 
            // tedOkpo
            // 
            this.tedOkpo.Location = new System.Drawing.Point(239, 66);
            this.tedOkpo.Name = "tedOkpo";
            this.tedOkpo.Properties.MaxLength = 10;
            this.tedOkpo.Size = new System.Drawing.Size(369, 20);
            this.tedOkpo.StyleController = this.layoutControl4;
            this.tedOkpo.TabIndex = 4;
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
            this.simpleLabelItem15,
            this.emptySpaceItem14,
            this.emptySpaceItem27,
            this.layoutControlItem22,
            this.layoutControlItem18,
            this.layoutControlItem20});
            this.layoutControlGroup12.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup12.Name = "Root";
            this.layoutControlGroup12.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup12.Size = new System.Drawing.Size(680, 396);
            this.layoutControlGroup12.TextVisible = false;
            // 
            // simpleLabelItem4
            // 
            this.simpleLabelItem4.AllowHotTrack = false;
            this.simpleLabelItem4.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem4.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem4.AppearanceItemCaption.Options.UseTextOptions = true;
            this.simpleLabelItem4.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.simpleLabelItem4.Location = new System.Drawing.Point(63, 37);
            this.simpleLabelItem4.Name = "simpleLabelItem4";
            this.simpleLabelItem4.Size = new System.Drawing.Size(547, 27);
            this.simpleLabelItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.simpleLabelItem4.Text = "Идентификационные коды по общероссийским классификаторам";
            this.simpleLabelItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.simpleLabelItem4.TextSize = new System.Drawing.Size(384, 13);
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem33.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem33.Control = this.tedOkpo;
            this.layoutControlItem33.Location = new System.Drawing.Point(63, 64);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem33.Text = "ОКПО";
            this.layoutControlItem33.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem34
            // 
            this.layoutControlItem34.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem34.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem34.Control = this.tedIndustry;
            this.layoutControlItem34.Location = new System.Drawing.Point(63, 88);
            this.layoutControlItem34.Name = "layoutControlItem34";
            this.layoutControlItem34.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem34.Text = "Отрасль";
            this.layoutControlItem34.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem35
            // 
            this.layoutControlItem35.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem35.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem35.Control = this.tedOkato;
            this.layoutControlItem35.Location = new System.Drawing.Point(63, 136);
            this.layoutControlItem35.Name = "layoutControlItem35";
            this.layoutControlItem35.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem35.Text = "ОКАТО";
            this.layoutControlItem35.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem36
            // 
            this.layoutControlItem36.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem36.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem36.Control = this.tedOkogu;
            this.layoutControlItem36.Location = new System.Drawing.Point(63, 112);
            this.layoutControlItem36.Name = "layoutControlItem36";
            this.layoutControlItem36.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem36.Text = "ОКОГУ";
            this.layoutControlItem36.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem37
            // 
            this.layoutControlItem37.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem37.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem37.Control = this.tedOktmo;
            this.layoutControlItem37.Location = new System.Drawing.Point(63, 160);
            this.layoutControlItem37.Name = "layoutControlItem37";
            this.layoutControlItem37.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem37.Text = "ОКТМО";
            this.layoutControlItem37.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem39
            // 
            this.layoutControlItem39.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem39.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem39.Control = this.ActivityCodeEdit;
            this.layoutControlItem39.Location = new System.Drawing.Point(63, 208);
            this.layoutControlItem39.Name = "layoutControlItem39";
            this.layoutControlItem39.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem39.Text = "ОКВЭД";
            this.layoutControlItem39.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem43
            // 
            this.layoutControlItem43.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem43.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem43.Control = this.tedOkfs;
            this.layoutControlItem43.Location = new System.Drawing.Point(63, 256);
            this.layoutControlItem43.Name = "layoutControlItem43";
            this.layoutControlItem43.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem43.Text = "ОКФС";
            this.layoutControlItem43.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem52
            // 
            this.layoutControlItem52.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem52.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem52.Control = this.tedOkopf;
            this.layoutControlItem52.Location = new System.Drawing.Point(63, 304);
            this.layoutControlItem52.Name = "layoutControlItem52";
            this.layoutControlItem52.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem52.Text = "ОКОПФ";
            this.layoutControlItem52.TextSize = new System.Drawing.Size(171, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(63, 328);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(547, 68);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem13
            // 
            this.emptySpaceItem13.AllowHotTrack = false;
            this.emptySpaceItem13.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(63, 396);
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // simpleLabelItem15
            // 
            this.simpleLabelItem15.AllowHotTrack = false;
            this.simpleLabelItem15.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem15.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem15.AppearanceItemCaption.Options.UseTextOptions = true;
            this.simpleLabelItem15.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.simpleLabelItem15.Location = new System.Drawing.Point(63, 0);
            this.simpleLabelItem15.Name = "simpleLabelItem15";
            this.simpleLabelItem15.Size = new System.Drawing.Size(547, 17);
            this.simpleLabelItem15.Text = "Единый государственный регистр предприятий и организаций";
            this.simpleLabelItem15.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.simpleLabelItem15.TextSize = new System.Drawing.Size(366, 13);
            // 
            // emptySpaceItem14
            // 
            this.emptySpaceItem14.AllowHotTrack = false;
            this.emptySpaceItem14.Location = new System.Drawing.Point(610, 0);
            this.emptySpaceItem14.Name = "emptySpaceItem14";
            this.emptySpaceItem14.Size = new System.Drawing.Size(70, 396);
            this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem27
            // 
            this.emptySpaceItem27.AllowHotTrack = false;
            this.emptySpaceItem27.Location = new System.Drawing.Point(63, 17);
            this.emptySpaceItem27.Name = "emptySpaceItem27";
            this.emptySpaceItem27.Size = new System.Drawing.Size(547, 20);
            this.emptySpaceItem27.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem22.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem22.Control = this.ActivityNameEdit;
            this.layoutControlItem22.Location = new System.Drawing.Point(63, 184);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem22.Text = "Вид деятельности";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem18.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem18.Control = this.sluOkfs;
            this.layoutControlItem18.Location = new System.Drawing.Point(63, 232);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem18.Text = "Форма собственности";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(171, 13);
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.sluOkopf;
            this.layoutControlItem20.Location = new System.Drawing.Point(63, 280);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(547, 24);
            this.layoutControlItem20.Text = "Организационно-правовая форма";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(171, 13);
            // 
            // BankPropertiesPage
            // 
            this.BankPropertiesPage.Caption = "Банковские реквизиты";
            this.BankPropertiesPage.Controls.Add(this.layoutControl6);
            this.BankPropertiesPage.Name = "BankPropertiesPage";
            this.BankPropertiesPage.Size = new System.Drawing.Size(683, 346);
            // 
            // layoutControl6
            // 
            this.layoutControl6.Controls.Add(this.tedBankRegNumber);
            this.layoutControl6.Controls.Add(this.tedBik);
            this.layoutControl6.Controls.Add(this.tedMfo);
            this.layoutControl6.Controls.Add(this.tedReportReceiver);
            this.layoutControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl6.Location = new System.Drawing.Point(0, 0);
            this.layoutControl6.Name = "layoutControl6";
            this.layoutControl6.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1071, 276, 450, 400);
            this.layoutControl6.Root = this.layoutControlGroup1;
            this.layoutControl6.Size = new System.Drawing.Size(683, 346);
            this.layoutControl6.TabIndex = 0;
            this.layoutControl6.Text = "layoutControl6";
            // 
            // tedBankRegNumber
            // 
            this.tedBankRegNumber.Location = new System.Drawing.Point(271, 12);
            this.tedBankRegNumber.Name = "tedBankRegNumber";
            this.tedBankRegNumber.Properties.MaxLength = 10;
            this.tedBankRegNumber.Size = new System.Drawing.Size(299, 20);
            this.tedBankRegNumber.StyleController = this.layoutControl6;
            this.tedBankRegNumber.TabIndex = 4;
            // 
            // tedBik
            // 
            this.tedBik.Location = new System.Drawing.Point(271, 36);
            this.tedBik.Name = "tedBik";
            this.tedBik.Properties.MaxLength = 9;
            this.tedBik.Size = new System.Drawing.Size(299, 20);
            this.tedBik.StyleController = this.layoutControl6;
            this.tedBik.TabIndex = 5;
            // 
            // tedMfo
            // 
            this.tedMfo.Location = new System.Drawing.Point(271, 60);
            this.tedMfo.Name = "tedMfo";
            this.tedMfo.Properties.MaxLength = 10;
            this.tedMfo.Size = new System.Drawing.Size(299, 20);
            this.tedMfo.StyleController = this.layoutControl6;
            this.tedMfo.TabIndex = 6;
            // 
            // tedReportReceiver
            // 
            this.tedReportReceiver.Location = new System.Drawing.Point(271, 84);
            this.tedReportReceiver.Name = "tedReportReceiver";
            this.tedReportReceiver.Properties.MaxLength = 500;
            this.tedReportReceiver.Size = new System.Drawing.Size(299, 20);
            this.tedReportReceiver.StyleController = this.layoutControl6;
            this.tedReportReceiver.TabIndex = 7;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem19,
            this.layoutControlItem21,
            this.layoutControlItem23,
            this.layoutControlItem24,
            this.emptySpaceItem22,
            this.emptySpaceItem33,
            this.emptySpaceItem32});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(683, 346);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem19.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem19.Control = this.tedBankRegNumber;
            this.layoutControlItem19.Location = new System.Drawing.Point(74, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(488, 24);
            this.layoutControlItem19.Text = "Регистрационный номер банка";
            this.layoutControlItem19.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem19.TextSize = new System.Drawing.Size(180, 13);
            this.layoutControlItem19.TextToControlDistance = 5;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem21.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem21.Control = this.tedBik;
            this.layoutControlItem21.Location = new System.Drawing.Point(74, 24);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(488, 24);
            this.layoutControlItem21.Text = "БИК";
            this.layoutControlItem21.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem21.TextSize = new System.Drawing.Size(180, 13);
            this.layoutControlItem21.TextToControlDistance = 5;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem23.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem23.Control = this.tedMfo;
            this.layoutControlItem23.Location = new System.Drawing.Point(74, 48);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(488, 24);
            this.layoutControlItem23.Text = "МФО";
            this.layoutControlItem23.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(180, 13);
            this.layoutControlItem23.TextToControlDistance = 5;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem24.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem24.Control = this.tedReportReceiver;
            this.layoutControlItem24.Location = new System.Drawing.Point(74, 72);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(488, 24);
            this.layoutControlItem24.Text = "Кому направляется отчет";
            this.layoutControlItem24.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem24.TextSize = new System.Drawing.Size(180, 13);
            this.layoutControlItem24.TextToControlDistance = 5;
            // 
            // emptySpaceItem22
            // 
            this.emptySpaceItem22.AllowHotTrack = false;
            this.emptySpaceItem22.Location = new System.Drawing.Point(74, 96);
            this.emptySpaceItem22.Name = "emptySpaceItem22";
            this.emptySpaceItem22.Size = new System.Drawing.Size(488, 230);
            this.emptySpaceItem22.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem33
            // 
            this.emptySpaceItem33.AllowHotTrack = false;
            this.emptySpaceItem33.Location = new System.Drawing.Point(562, 0);
            this.emptySpaceItem33.Name = "emptySpaceItem33";
            this.emptySpaceItem33.Size = new System.Drawing.Size(101, 326);
            this.emptySpaceItem33.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem32
            // 
            this.emptySpaceItem32.AllowHotTrack = false;
            this.emptySpaceItem32.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem32.Name = "emptySpaceItem32";
            this.emptySpaceItem32.Size = new System.Drawing.Size(74, 326);
            this.emptySpaceItem32.TextSize = new System.Drawing.Size(0, 0);
            // 
            // InsurancePropertiesPage
            // 
            this.InsurancePropertiesPage.Caption = "Страховая организация";
            this.InsurancePropertiesPage.Controls.Add(this.InsuranceRegNumberEdit);
            this.InsurancePropertiesPage.Controls.Add(this.labelControl1);
            this.InsurancePropertiesPage.Name = "InsurancePropertiesPage";
            this.InsurancePropertiesPage.Size = new System.Drawing.Size(683, 346);
            // 
            // InsuranceRegNumberEdit
            // 
            this.InsuranceRegNumberEdit.Location = new System.Drawing.Point(275, 10);
            this.InsuranceRegNumberEdit.Name = "InsuranceRegNumberEdit";
            this.InsuranceRegNumberEdit.Properties.MaxLength = 50;
            this.InsuranceRegNumberEdit.Size = new System.Drawing.Size(114, 20);
            this.InsuranceRegNumberEdit.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(255, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Регистрационный номер страховщика по  ЕГРССД";
            // 
            // BudgetOrgPage
            // 
            this.BudgetOrgPage.Caption = "Бюджетная организация";
            this.BudgetOrgPage.Controls.Add(this.labelControl3);
            this.BudgetOrgPage.Controls.Add(this.RbsCodeEdit);
            this.BudgetOrgPage.Controls.Add(this.RbsNameEdit);
            this.BudgetOrgPage.Controls.Add(this.labelControl2);
            this.BudgetOrgPage.Name = "BudgetOrgPage";
            this.BudgetOrgPage.Size = new System.Drawing.Size(683, 346);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 40);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(140, 13);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Код распорядителя по ППП";
            // 
            // RbsCodeEdit
            // 
            this.RbsCodeEdit.Location = new System.Drawing.Point(174, 37);
            this.RbsCodeEdit.Name = "RbsCodeEdit";
            this.RbsCodeEdit.Properties.MaxLength = 32;
            this.RbsCodeEdit.Size = new System.Drawing.Size(182, 20);
            this.RbsCodeEdit.TabIndex = 2;
            // 
            // RbsNameEdit
            // 
            this.RbsNameEdit.Location = new System.Drawing.Point(174, 10);
            this.RbsNameEdit.Name = "RbsNameEdit";
            this.RbsNameEdit.Properties.MaxLength = 500;
            this.RbsNameEdit.Size = new System.Drawing.Size(423, 20);
            this.RbsNameEdit.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 13);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(154, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Наименование распорядителя";
            // 
            // ForeignOrgRepPage
            // 
            this.ForeignOrgRepPage.Caption = "Иностранная организация";
            this.ForeignOrgRepPage.Controls.Add(this.RegCountryAddress);
            this.ForeignOrgRepPage.Controls.Add(this.LocCountryLookup);
            this.ForeignOrgRepPage.Controls.Add(this.RegCountryLookup);
            this.ForeignOrgRepPage.Controls.Add(this.ForeignTpCodeEdit);
            this.ForeignOrgRepPage.Controls.Add(this.ForeignOrgNameEdit);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl8);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl7);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl6);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl5);
            this.ForeignOrgRepPage.Controls.Add(this.labelControl4);
            this.ForeignOrgRepPage.Name = "ForeignOrgRepPage";
            this.ForeignOrgRepPage.Size = new System.Drawing.Size(683, 346);
            // 
            // RegCountryAddress
            // 
            this.RegCountryAddress.Location = new System.Drawing.Point(227, 113);
            this.RegCountryAddress.Name = "RegCountryAddress";
            this.RegCountryAddress.Properties.MaxLength = 500;
            this.RegCountryAddress.Size = new System.Drawing.Size(441, 51);
            this.RegCountryAddress.TabIndex = 53;
            // 
            // LocCountryLookup
            // 
            this.LocCountryLookup.Location = new System.Drawing.Point(227, 172);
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
            this.LocCountryLookup.TabIndex = 52;
            this.LocCountryLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LocCountryLookup_KeyDown);
            // 
            // gridView7
            // 
            this.gridView7.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn19});
            this.gridView7.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView7.Name = "gridView7";
            this.gridView7.OptionsCustomization.AllowColumnMoving = false;
            this.gridView7.OptionsCustomization.AllowFilter = false;
            this.gridView7.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView7.OptionsMenu.EnableColumnMenu = false;
            this.gridView7.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView7.OptionsView.ShowColumnHeaders = false;
            this.gridView7.OptionsView.ShowGroupPanel = false;
            this.gridView7.OptionsView.ShowIndicator = false;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Id";
            this.gridColumn9.FieldName = "Id";
            this.gridColumn9.Name = "gridColumn9";
            // 
            // gridColumn19
            // 
            this.gridColumn19.Caption = "Наименование";
            this.gridColumn19.FieldName = "ShortName";
            this.gridColumn19.Name = "gridColumn19";
            this.gridColumn19.OptionsColumn.ShowCaption = false;
            this.gridColumn19.Visible = true;
            this.gridColumn19.VisibleIndex = 0;
            // 
            // RegCountryLookup
            // 
            this.RegCountryLookup.Location = new System.Drawing.Point(227, 79);
            this.RegCountryLookup.Name = "RegCountryLookup";
            this.RegCountryLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RegCountryLookup.Properties.DisplayMember = "ShortName";
            this.RegCountryLookup.Properties.NullText = "";
            this.RegCountryLookup.Properties.PopupFormSize = new System.Drawing.Size(250, 250);
            this.RegCountryLookup.Properties.ShowClearButton = false;
            this.RegCountryLookup.Properties.ShowFooter = false;
            this.RegCountryLookup.Properties.ValueMember = "Id";
            this.RegCountryLookup.Properties.View = this.gridView5;
            this.RegCountryLookup.Size = new System.Drawing.Size(262, 20);
            this.RegCountryLookup.StyleController = this.layoutControl3;
            this.RegCountryLookup.TabIndex = 50;
            this.RegCountryLookup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegCountryLookup_KeyDown);
            // 
            // gridView5
            // 
            this.gridView5.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7,
            this.gridColumn8});
            this.gridView5.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView5.Name = "gridView5";
            this.gridView5.OptionsCustomization.AllowColumnMoving = false;
            this.gridView5.OptionsCustomization.AllowFilter = false;
            this.gridView5.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView5.OptionsMenu.EnableColumnMenu = false;
            this.gridView5.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView5.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView5.OptionsView.ShowColumnHeaders = false;
            this.gridView5.OptionsView.ShowGroupPanel = false;
            this.gridView5.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView5.OptionsView.ShowIndicator = false;
            this.gridView5.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Id";
            this.gridColumn7.FieldName = "Id";
            this.gridColumn7.Name = "gridColumn7";
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Наименование";
            this.gridColumn8.FieldName = "ShortName";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.ShowCaption = false;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 0;
            // 
            // ForeignTpCodeEdit
            // 
            this.ForeignTpCodeEdit.Location = new System.Drawing.Point(227, 49);
            this.ForeignTpCodeEdit.Name = "ForeignTpCodeEdit";
            this.ForeignTpCodeEdit.Properties.MaxLength = 100;
            this.ForeignTpCodeEdit.Size = new System.Drawing.Size(262, 20);
            this.ForeignTpCodeEdit.TabIndex = 6;
            // 
            // ForeignOrgNameEdit
            // 
            this.ForeignOrgNameEdit.Location = new System.Drawing.Point(227, 13);
            this.ForeignOrgNameEdit.Name = "ForeignOrgNameEdit";
            this.ForeignOrgNameEdit.Properties.MaxLength = 500;
            this.ForeignOrgNameEdit.Size = new System.Drawing.Size(441, 20);
            this.ForeignOrgNameEdit.TabIndex = 5;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(22, 175);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(199, 13);
            this.labelControl8.TabIndex = 4;
            this.labelControl8.Text = "Страна постоянного местонахождения";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(76, 113);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(145, 13);
            this.labelControl7.TabIndex = 3;
            this.labelControl7.Text = "Адрес в стране регистрации";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(117, 79);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(104, 13);
            this.labelControl6.TabIndex = 2;
            this.labelControl6.Text = "Страна регистрации";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(13, 39);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(208, 30);
            this.labelControl5.TabIndex = 1;
            this.labelControl5.Text = "Код налогоплательщика в стране регистрации";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(13, 16);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(208, 13);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Наименование иностранной организации";
            // 
            // labelControl66
            // 
            this.labelControl66.Appearance.Options.UseTextOptions = true;
            this.labelControl66.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl66.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl66.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl66.Location = new System.Drawing.Point(2, 355);
            this.labelControl66.Name = "labelControl66";
            this.labelControl66.Size = new System.Drawing.Size(676, 39);
            this.labelControl66.TabIndex = 16;
            this.labelControl66.Text = "Регистрационный / порядковые номера в Книге государственной регистрации";
            // 
            // AddBranchOfficeWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 536);
            this.Controls.Add(this.wizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddBranchOfficeWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Добавление нового обособленного подразделения / филиала";
            this.Load += new System.EventHandler(this.AddBranchOfficeWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.BranchTaxPayerTypePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgTaxPayerType.Properties)).EndInit();
            this.OrganizationPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
            this.tabPane1.ResumeLayout(false);
            this.tabNavigationPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tedFullName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedShortName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedKpp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedInn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCommon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).EndInit();
            this.tabNavigationPage2.ResumeLayout(false);
            this.tabNavigationPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BookOrderNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BookRegNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOgrn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPfrRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFssRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tedRegSeries.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dedRegDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dedRegDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedRegDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFssAddCode.Properties)).EndInit();
            this.tabNavigationPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cedSameAsRegAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDescriptionPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedApartmentPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBuildingPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPhoneNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedZipCodePost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedAreaPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedCityPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedLocalityPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedStreetPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBlockPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueCountryPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueRegionPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciZipCodePost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAreaPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCityPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLocalityPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStreetPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBlockPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBuildingPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciApartmentPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDescriptionPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlKladr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCountryPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegionPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.tabNavigationPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OkopfPopupContainer)).EndInit();
            this.OkopfPopupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OkfsPopupContainer)).EndInit();
            this.OkfsPopupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OkfsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkfsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkopfGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkopfGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sluOkopf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sluOkfs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityPopupContainer)).EndInit();
            this.ActivityPopupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ActivityGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkopf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkfs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOktmo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkogu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkato.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedIndustry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkpo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem52)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            this.BankPropertiesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl6)).EndInit();
            this.layoutControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tedBankRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBik.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedMfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedReportReceiver.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem32)).EndInit();
            this.InsurancePropertiesPage.ResumeLayout(false);
            this.InsurancePropertiesPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InsuranceRegNumberEdit.Properties)).EndInit();
            this.BudgetOrgPage.ResumeLayout(false);
            this.BudgetOrgPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RbsCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RbsNameEdit.Properties)).EndInit();
            this.ForeignOrgRepPage.ResumeLayout(false);
            this.ForeignOrgRepPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RegCountryAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocCountryLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegCountryLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ForeignTpCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ForeignOrgNameEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
