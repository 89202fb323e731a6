/*
 * Wizard form that collects details for a new branch of an existing taxpayer, starting from the
 * head taxpayer's INN and identifier string. The constructor looks up the head taxpayer to
 * preselect the type radio group. It loads the country list once into a shared field and copies
 * the head legal person's classifier names and codes into the matching edits. The Load handler
 * then binds the country, region and classifier pickers and clears the country and region
 * selections. Moving forward off the type page shows only the extra tab that matches the chosen
 * type. Picking a row in a classifier grid writes that row's name and code into a paired edit and
 * closes the popup; activity and OKOPF rows are picked by click or Enter, OKFS rows by Enter.
 */
namespace DrasaVex.Client.Desktop.TaxPayer {
    using System;
    using System.Text.RegularExpressions;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraBars.Navigation;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.XtraWizard;
    using CommonServiceLocator;
    using global::Unity;
    using NLog;
    using DrasaVex.Domain;
    using DrasaVex.Domain.BranchOffice.Edit;
    using DrasaVex.Domain.Interfaces;
    using DrasaVex.Domain.LegalPerson.Info;
    using DrasaVex.Domain.NsiCountry.Info;
    using DrasaVex.Domain.NsiOkfs.Info;
    using DrasaVex.Domain.NsiOkopf.Info;
    using DrasaVex.Domain.NsiOkved.Info;
    using DrasaVex.Domain.NsiRegion.Info;
    using DrasaVex.Domain.TaxPayer.Info;

    /// <summary>
    /// Діалогове вікно додавання філії, що приймає на вхід ІПН та ідентифікатор головної ОП
    /// </summary>
    public  partial class AddBranchOfficeWizard : XtraForm {
        /// <summary>
        /// Resolved from the global service locator when the form is created; field initializers
        /// run before the constructor body, so the locator has to be set up before any instance of
        /// this form is made.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        /// <summary>
        /// Per-class logger, named after this form's type.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Country list fetched once in the constructor and shared by the postal country lookup and
        /// both foreign-representative lookups, so page changes do not reload it.
        /// </summary>
        private readonly CountryInfoList _countries;

        /// <summary>
        /// Branch being built; BranchId and TaxPayerId read through this object, so they report
        /// whatever it holds at the moment they are read.
        /// </summary>
        private BranchOfficeEdit _branch = new BranchOfficeEdit();

        /// <summary>
        /// Ідентифікатор філії
        /// </summary>
        public Guid BranchId { get { return _branch.Id; } }

        /// <summary>
        /// Ідентифікатор ОП філії 
        /// </summary>
        public Guid TaxPayerId {
            get {
                // The 'as' cast gives null both when no taxpayer is set and when it is not a
                // legal-person taxpayer; either case returns Guid.Empty instead of throwing.
                var taxPayer = _branch.TaxPayer as ILegalPersonTaxPayer;
                if (taxPayer == null) return Guid.Empty;
                return taxPayer.Id;
            }
        }

        /// <summary>
        /// INN of the head taxpayer as passed by the caller; the constructor copies it into the INN
        /// edit.
        /// </summary>
        private string _innHead;
        /// <summary>
        /// Head taxpayer identifier kept as a string; the constructor parses it with Guid.Parse
        /// twice, which throws on null or malformed text.
        /// </summary>
        private string _taxPayerIdHead;

        /// <summary>
        /// Container for non-visual components; the fields after it are the wizard's pages, tabs,
        /// edits, popups and grids.
        /// </summary>
        private IContainer components;
        private WizardControl wizardControl;
        private WelcomeWizardPage welcomeWizardPage1;
        /// <summary>
        /// Page holding the type radio group; leaving it forward triggers the tab setup in
        /// wizardControl_SelectedPageChanging.
        /// </summary>
        private WizardPage BranchTaxPayerTypePage;
        private CompletionWizardPage completionWizardPage1;
        private RadioGroup rgTaxPayerType;
        private WizardPage OrganizationPage;
        private TabPane tabPane1;
        private TabNavigationPage tabNavigationPage1;
        private LayoutControl layoutControl1;
        private TextEdit tedFullName;
        private TextEdit tedShortName;
        private TextEdit tedKpp;
        private TextEdit tedInn;
        private LayoutControlGroup lcgCommon;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem6;
        private EmptySpaceItem emptySpaceItem15;
        private TabNavigationPage tabNavigationPage2;
        private TextEdit tedRegDesc;
        private DateEdit dedRegDate;
        private TextEdit tedRegNumber;
        private TextEdit tedRegSeries;
        private TextEdit tedFssAddCode;
        private TextEdit tedFssRegNumber;
        private TextEdit tedPfrRegNumber;
        private TextEdit tedOgrn;
        private TabNavigationPage tabNavigationPage3;
        private LayoutControl layoutControl3;
        private CheckEdit cedSameAsRegAddress;
        private SimpleButton btnKladrPost;
        private MemoEdit medDescriptionPost;
        private TextEdit tedApartmentPost;
        private TextEdit tedBuildingPost;
        private TextEdit tedEmail;
        private TextEdit tedFax;
        private TextEdit tedPhoneNumber;
        private TextEdit tedZipCodePost;
        private TextEdit tedAreaPost;
        private TextEdit tedCityPost;
        private TextEdit tedLocalityPost;
        private TextEdit tedStreetPost;
        private TextEdit tedBlockPost;
        private SearchLookUpEdit lueCountryPost;
        private GridView gridView2;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private SearchLookUpEdit lueRegionPost;
        private GridView gridView3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlGroup layoutControlGroup13;
        private LayoutControlItem layoutControlItem26;
        private LayoutControlItem layoutControlItem27;
        private LayoutControlItem layoutControlItem28;
        private EmptySpaceItem emptySpaceItem6;
        private LayoutControlGroup layoutControlGroup11;
        private LayoutControlItem lciZipCodePost;
        private LayoutControlItem lciAreaPost;
        private LayoutControlItem lciCityPost;
        private LayoutControlItem lciLocalityPost;
        private LayoutControlItem lciStreetPost;
        private LayoutControlItem lciBlockPost;
        private LayoutControlItem lciBuildingPost;
        private LayoutControlItem lciApartmentPost;
        private LayoutControlItem lciDescriptionPost;
        private LayoutControlItem layoutControlKladr;
        private EmptySpaceItem emptySpaceItem7;
        private EmptySpaceItem emptySpaceItem11;
        private LayoutControlItem layoutControlItem16;
        private EmptySpaceItem emptySpaceItem30;
        private LayoutControlItem lciCountryPost;
        private LayoutControlItem lciRegionPost;
        private TabNavigationPage tabNavigationPage4;
        private LayoutControl layoutControl4;
        private PopupContainerEdit sluOkopf;
        private PopupContainerEdit sluOkfs;
        /// <summary>
        /// The popup containers hold the classifier grids and are attached to their popup edits on
        /// each forward pass from the type page.
        /// </summary>
        private PopupContainerControl ActivityPopupContainer;
        private GridControl ActivityGrid;
        private GridView ActivityGridView;
        private GridColumn gridColumn16;
        private GridColumn gridColumn17;
        private GridColumn gridColumn18;
        private PopupContainerEdit ActivityNameEdit;
        private TextEdit tedOkopf;
        private TextEdit tedOkfs;
        private TextEdit ActivityCodeEdit;
        private TextEdit tedOktmo;
        private TextEdit tedOkogu;
        private TextEdit tedOkato;
        private TextEdit tedIndustry;
        private TextEdit tedOkpo;
        private LayoutControlGroup layoutControlGroup12;
        private SimpleLabelItem simpleLabelItem4;
        private LayoutControlItem layoutControlItem33;
        private LayoutControlItem layoutControlItem34;
        private LayoutControlItem layoutControlItem35;
        private LayoutControlItem layoutControlItem36;
        private LayoutControlItem layoutControlItem37;
        private LayoutControlItem layoutControlItem39;
        private LayoutControlItem layoutControlItem43;
        private LayoutControlItem layoutControlItem52;
        private EmptySpaceItem emptySpaceItem3;
        private EmptySpaceItem emptySpaceItem13;
        private SimpleLabelItem simpleLabelItem15;
        private EmptySpaceItem emptySpaceItem14;
        private EmptySpaceItem emptySpaceItem27;
        private LayoutControlItem layoutControlItem22;
        private LayoutControlItem layoutControlItem18;
        private LayoutControlItem layoutControlItem20;
        /// <summary>
        /// The type-specific tabs BankPropertiesPage, InsurancePropertiesPage, BudgetOrgPage and
        /// ForeignOrgRepPage are hidden on each forward pass from the type page, and at most one is
        /// then shown again.
        /// </summary>
        private TabNavigationPage BankPropertiesPage;
        private LayoutControl layoutControl6;
        private TextEdit tedBankRegNumber;
        private TextEdit tedBik;
        private TextEdit tedMfo;
        private TextEdit tedReportReceiver;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem19;
        private LayoutControlItem layoutControlItem21;
        private LayoutControlItem layoutControlItem23;
        private LayoutControlItem layoutControlItem24;
        private EmptySpaceItem emptySpaceItem22;
        private EmptySpaceItem emptySpaceItem33;
        private EmptySpaceItem emptySpaceItem32;
        private TabNavigationPage InsurancePropertiesPage;
        private TextEdit InsuranceRegNumberEdit;
        private LabelControl labelControl1;
        private TabNavigationPage BudgetOrgPage;
        private LabelControl labelControl3;
        private TextEdit RbsCodeEdit;
        private TextEdit RbsNameEdit;
        private LabelControl labelControl2;
        private TabNavigationPage ForeignOrgRepPage;
        private MemoEdit RegCountryAddress;
        private SearchLookUpEdit LocCountryLookup;
        private GridView gridView7;
        private GridColumn gridColumn9;
        private GridColumn gridColumn19;
        private SearchLookUpEdit RegCountryLookup;
        private GridView gridView5;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private TextEdit ForeignTpCodeEdit;
        private TextEdit ForeignOrgNameEdit;
        private LabelControl labelControl8;
        private LabelControl labelControl7;
        private LabelControl labelControl6;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private PopupContainerControl OkopfPopupContainer;
        private GridControl OkopfGrid;
        private GridView OkopfGridView;
        private GridColumn gridColumn31;
        private GridColumn gridColumn32;
        private GridColumn gridColumn33;
        private PopupContainerControl OkfsPopupContainer;
        private GridControl OkfsGrid;
        private GridView OkfsGridView;
        private GridColumn gridColumn28;
        private GridColumn gridColumn29;
        private GridColumn gridColumn30;
        private EmptySpaceItem emptySpaceItem12;
        private EmptySpaceItem emptySpaceItem2;
        private LabelControl labelControl9;
        private LabelControl labelControl10;
        private LabelControl labelControl15;
        private LabelControl labelControl11;
        private GroupControl groupControl2;
        private LabelControl labelControl12;
        private LabelControl labelControl13;
        private LabelControl labelControl14;
        private LabelControl labelControl66;
        private TextEdit BookOrderNumberEdit;
        private LabelControl labelControl67;
        private TextEdit BookRegNumberEdit;
        private LabelControl labelControl16;

        /// <summary>
        /// taxPayerIdHead must be a GUID string, because Guid.Parse throws before any of the head's
        /// data is copied into the form.
        /// </summary>
        public AddBranchOfficeWizard(string innHead, string taxPayerIdHead) {
            // Runs first because every later step reads or writes the form's controls.
            InitializeComponent();
            _innHead = innHead;
            _taxPayerIdHead = taxPayerIdHead;

            // If no head taxpayer is found, the radio group keeps its initial value.
            var taxPayer = TaxPayerInfo.GetById(Guid.Parse(_taxPayerIdHead));
            if (taxPayer != null) {
                // An individual head maps to radio value 1. Any other type is stored as its own
                // enum number, which the page-change handler casts straight back to the enum, so
                // the radio items have to use those numbers as values.
                if (taxPayer.Type == Domain.Enums.TaxPayerTypeEnum.Individual) {
                    rgTaxPayerType.EditValue = 1;
                }
                else {
                    rgTaxPayerType.EditValue = (int)taxPayer.Type;
                }
            }

            // Loaded once here and kept in _countries; the lookups are bound to it later, in Load
            // and in the page-change handler.
            var countries = CountryInfoList.GetAllCountries();
            _countries = countries;
            // The branch's INN edit starts out holding the head's INN.
            tedInn.Text = _innHead;

            //якщо з головної ОП є заповнені поля - перенесемо їх на просунуту закладку
            LegalPersonInfo headLp = LegalPersonInfo.GetByTaxPayerId(Guid.Parse(taxPayerIdHead));
            // The head legal person's classifier names and codes are copied as plain text into
            // both halves of each name/code pair, so the advanced tab starts with the head's
            // values; without a legal-person record for the head these edits keep their initial
            // contents.
            if (headLp != null) {
                tedOkpo.Text = headLp.Okpo;
                tedIndustry.Text = headLp.IndustryName;
                tedOkogu.Text = headLp.Okogu;
                tedOkato.Text = headLp.Okato;
                ActivityNameEdit.Text = headLp.OkvedName;
                ActivityCodeEdit.Text = headLp.OkvedCode;
                sluOkfs.Text = headLp.OkfsName;
                tedOkfs.Text = headLp.OkfsCode;
                sluOkopf.Text = headLp.OkopfName;
                tedOkopf.Text = headLp.OkopfCode;
            }

            // Forces the layoutControlKladr item to be shown, whatever its initial setting.
            layoutControlKladr.Visibility = LayoutVisibility.Always;
        }

        /// <summary>
        /// Инициализация списка опций выбора стран
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="countryInfoList"></param>
        private void InitCountrySearchLookUpEdit(SearchLookUpEdit obj, CountryInfoList countryInfoList) {
            // Binds the lookup to the list, showing ShortName and storing Id as the edit value. A
            // non-empty list selects its first country, while an empty list leaves the current
            // value untouched. Load clears the postal lookup right after this call; the two
            // foreign lookups, bound only on the page change, keep the first country.
            obj.Properties.DataSource = countryInfoList;
            obj.Properties.DisplayMember = "ShortName";
            obj.Properties.ValueMember = "Id";

            if (countryInfoList.Any()) {
                obj.EditValue = countryInfoList.First().Id;
            }
        }

        /// <summary>
        /// Переключение видимости панелей в зависимости от типа ОП
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardControl_SelectedPageChanging(object sender, WizardPageChangingEventArgs e) {
            // Acts only when leaving the type page forward; going back, or moving between other
            // pages, leaves the tabs as they are.
            if (e.PrevPage == BranchTaxPayerTypePage && e.Direction == Direction.Forward) {
                // Opens the first tab and hides all four type-specific tabs before showing one, so
                // changing the type after going back does not leave the previous type's tab
                // visible.
                tabPane1.SelectedPageIndex = 0;
                BankPropertiesPage.PageVisible = false;
                InsurancePropertiesPage.PageVisible = false;
                BudgetOrgPage.PageVisible = false;
                ForeignOrgRepPage.PageVisible = false;

                // Each popup edit is attached to the container that holds its classifier grid, so
                // the dropdown shows that grid.
                ActivityNameEdit.Properties.PopupControl = ActivityPopupContainer;
                sluOkfs.Properties.PopupControl = OkfsPopupContainer;
                sluOkopf.Properties.PopupControl = OkopfPopupContainer;

                // Unboxes the radio value to the enum; an empty radio value makes the unboxing
                // throw, and a type other than the four below shows no extra tab. Example: with
                // the radio set to the Insurance number, only InsurancePropertiesPage becomes
                // visible.
                switch ((Domain.Enums.TaxPayerTypeEnum)rgTaxPayerType.EditValue) {
                    case Domain.Enums.TaxPayerTypeEnum.Credit: //Банк
                        BankPropertiesPage.PageVisible = true;
                        break;
                    case Domain.Enums.TaxPayerTypeEnum.Insurance: //Страхова кампанія
                        InsurancePropertiesPage.PageVisible = true;
                        break;
                    case Domain.Enums.TaxPayerTypeEnum.Budget: //Бюджетна установа
                        BudgetOrgPage.PageVisible = true;
                        break;
                    case Domain.Enums.TaxPayerTypeEnum.ForeignOrgRep: //Представництво іноземної організації
                        ForeignOrgRepPage.PageVisible = true;
                        // Binding runs on every forward pass with this type, so each pass resets
                        // both country lookups to the first country in the list and replaces any
                        // earlier choice.
                        InitCountrySearchLookUpEdit(RegCountryLookup, _countries);
                        InitCountrySearchLookUpEdit(LocCountryLookup, _countries);
                        break;
                }
            }
        }
        /// <summary>
        /// Валідація КПП (4 цифри, 2 цифри або 2 літери, 3 цифри)
        /// </summary>
        /// <returns></returns>
        private bool ValidateKpp() {
            // Requires four digits, then two digits or two uppercase Latin letters, then three
            // digits: '123456789' and '1234AB567' pass, but '1234ab567' fails because the match is
            // case-sensitive. The pattern has no anchors, so longer text containing such a run,
            // like 'X123456789Y', also passes, and empty text fails.
            var reg = new Regex(@"\d{4}(\d{2}|[A-Z]{2})\d{3}");
            return reg.IsMatch(tedKpp.Text);
        }

        /// <summary>
        ///  Загрузка формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddBranchOfficeWizard_Load(object sender, EventArgs e) {
            // Binds the postal country lookup to the list loaded in the constructor, then binds
            // the region lookup to a freshly loaded region list.
            InitCountrySearchLookUpEdit(lueCountryPost, _countries);
            RegionInfoList regionInfoList = RegionInfoList.GetAllRegions();
            InitRegionSearchLookUpEdit(lueRegionPost, regionInfoList);
            // The three classifier grids are each filled from their full list, with the first row
            // focused.
            InitActivityLookUpEdit();
            // Clears the values the Init methods just preselected, so the postal address starts
            // with no country or region. The two foreign lookups are not bound yet; they receive
            // the first country later, when the page-change handler binds them.
            lueCountryPost.EditValue = null;
            lueRegionPost.EditValue = null;
            RegCountryLookup.EditValue = null;
            LocCountryLookup.EditValue = null;
            InitOkfsPopupContainer();
            InitOkopfPopupContainer();
        }
        /// <summary>
        /// Инициализация списка опций выбора областей
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="regionInfoList"></param>
        private void InitRegionSearchLookUpEdit(SearchLookUpEdit obj, RegionInfoList regionInfoList) {
            // Works the same way as the country lookup, but rows show FullName; Load clears the
            // first region preselected here.
            obj.Properties.DataSource = regionInfoList;
            obj.Properties.DisplayMember = "FullName";
            obj.Properties.ValueMember = "Id";

            if (regionInfoList.Any()) {
                obj.EditValue = regionInfoList.First().Id;
            }
        }

        /// <summary>
        /// Инициализация выпадающего списка видов деятельности
        /// </summary>
        private void InitActivityLookUpEdit() {
            // Loads the whole activity classifier list into the popup grid.
            var list = OkvedInfoList.GetAllOkved();

            ActivityGrid.DataSource = list;
            // Focusing row 0 means that pressing Enter as soon as the popup opens picks the first
            // entry.
            ActivityGridView.FocusedRowHandle = 0;
        }

        /// <summary>
        /// Инициализация выпадающего списка ОКФС
        /// </summary>
        private void InitOkfsPopupContainer() {
            // Same setup as the activity grid, applied to the OKFS grid.
            OkfsInfoList list = OkfsInfoList.GetAllOkfs();

            OkfsGrid.DataSource = list;
            OkfsGridView.FocusedRowHandle = 0;
        }
        /// <summary>
        /// Инициализация выпадающего списка ОКОПФ
        /// </summary>
        private void InitOkopfPopupContainer() {
            // Same setup as the activity grid, applied to the OKOPF grid.
            OkopfInfoList list = OkopfInfoList.GetAllOkopf();

            OkopfGrid.DataSource = list;
            OkopfGridView.FocusedRowHandle = 0;
        } 

        /// <summary>
        /// Клик по строке справочника ОКВЭД
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActivityGridView_Click(object sender, EventArgs e) {
            var view = (GridView)sender;

            // The click event carries no position, so the current mouse position is converted from
            // screen to grid coordinates and hit-tested. Clicks on headers or empty space land
            // outside a row and are ignored.
            var pt = view.GridControl.PointToClient(MousePosition);
            var info = view.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell) {
                // Name goes to the popup edit and Code to its paired text edit, both from the same
                // row, which keeps the pair consistent. ToString throws on a null cell, so both
                // columns need values.
                ActivityNameEdit.EditValue = view.GetRowCellValue(info.RowHandle, view.Columns["Name"]).ToString();
                ActivityCodeEdit.EditValue = view.GetRowCellValue(info.RowHandle, view.Columns["Code"]).ToString();

                // Closes the dropdown once both halves of the pair are written.
                ActivityNameEdit.ClosePopup();
            }
        }
       /// <summary>
        /// Реакция на клавишу Enter в справочнике ОКВЭД
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActivityGridView_KeyDown(object sender, KeyEventArgs e) {
            // Only Enter picks a row; other keys are left to the grid.
            if (e.KeyCode == Keys.Return) {
                var view = (GridView)sender;

                // Uses the focused row rather than a hit test, so it takes the row reached with
                // the arrow keys, or row 0 as set during initialisation.
                ActivityNameEdit.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Name"]).ToString();
                ActivityCodeEdit.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Code"]).ToString();

                ActivityNameEdit.ClosePopup();
            }
        }

        /// <summary>
        /// Клик по строке справочника ОКОПФ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkopfGridView_Click(object sender, EventArgs e) {
            // Uses the same hit-test pick as the activity grid, writing the OKOPF name into
            // sluOkopf and its code into tedOkopf.
            var view = (GridView)sender;

            var pt = view.GridControl.PointToClient(MousePosition);
            var info = view.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell) {
                sluOkopf.EditValue = view.GetRowCellValue(info.RowHandle, view.Columns["Name"]).ToString();
                tedOkopf.EditValue = view.GetRowCellValue(info.RowHandle, view.Columns["Code"]).ToString();
                
                sluOkopf.ClosePopup();
            }
        }
        /// <summary>
        /// Реакция на клавишу Enter в справочнике ОКОПФ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkopfGridView_KeyDown(object sender, KeyEventArgs e) {
            // Enter picks the focused OKOPF row into the same name/code pair that a click fills.
            if (e.KeyCode == Keys.Return) {
                var view = (GridView)sender;

                sluOkopf.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Name"]).ToString();
                tedOkopf.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Code"]).ToString();

                sluOkopf.ClosePopup();
            }
        }

        /// <summary>
        /// Реакция на клавишу Enter в справочнике ОКФС
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkfsGridView_KeyDown(object sender, KeyEventArgs e) {

            // In the OKFS grid only Enter picks a row. It writes the name to sluOkfs and the code
            // to tedOkfs, then closes the popup; the focused row starts at 0, set by
            // InitOkfsPopupContainer.
            if (e.KeyCode == Keys.Return) {
                var view = (GridView)sender;

                sluOkfs.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Name"]).ToString();
                tedOkfs.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Code"]).ToString();

                sluOkfs.ClosePopup();
            }
        }
    }
}
