/*
 * A DevExpress XtraForm built around a WizardControl, with six wizard-page fields, two TabPane
 * controls, many text, date, check and search-lookup editors, layout items and label controls.
 * None of these control fields has an initializer, so all of them stay null until
 * InitializeComponent assigns them, and anything that touches them has to run after that call. The
 * constructor takes three steps in this order. It runs InitializeComponent, then loads the country
 * list once into a read-only field, then shows or hides three layout elements according to
 * B2LocalContext.IsDebug. The flag is read only at that point, so each form instance keeps the
 * visibility it had when it was built.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;

using Csla;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Converter;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraWizard;

using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using Unity;

using NLog;

using DrasaVex.Client.Interface;
using DrasaVex.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.NsiCountry;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.TaxPayerType;
using DrasaVex.Domain.TaxPayerType.Info;



namespace DrasaVex.Client.Desktop.TaxPayer
{
    #region

    using DrasaVex.Domain.NsiOkato.Info;

    #endregion

    /// <summary>
    ///     Новый налогоплательщик.
    /// </summary>
    public partial class AddTaxPayerWizard : XtraForm
    {
        /// <summary>
        ///     Список стран.
        /// </summary>
        private readonly CountryInfoList _countries;
        /// <summary>
        ///     Контейнер.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        /// <summary>
        ///     Логгер.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Container for non-visual components; it has no initializer here, so it remains null
        /// unless InitializeComponent or other class code assigns it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The wizard and its pages. welcomeWizardPage1, wpTaxPayerType, wpOrganizationInfo,
        /// wzpLastChance, SelfEmployedWizardPage and completionWizardPage are held as separate
        /// fields, so code can refer to a specific page by reference rather than by index.
        /// </summary>
        private WizardControl wizardControl;
        private WelcomeWizardPage welcomeWizardPage1;
        private WizardPage wpTaxPayerType;
        private CompletionWizardPage completionWizardPage;
        private RadioGroup rgTaxPayerType;
        private WizardPage wpOrganizationInfo;
        private LayoutControl layoutControl1;
        private LayoutControlGroup lcgUnknown;
        private TextEdit tedKpp;
        private TextEdit tedInn;
        private TextEdit tedShortName;
        private TextEdit tedFssAddCode;
        private TextEdit tedFssRegNumber;
        private TextEdit tedPfrRegNumber;
        private TextEdit tedOgrn;
        private TextEdit tedRegDesc;
        private DateEdit dedRegDate;
        private TextEdit tedRegNumber;
        private TextEdit tedRegSeries;
        private LayoutControl layoutControl3;
        private LayoutControlGroup layoutControlGroup3;
        private TextEdit tedEmail;
        private TextEdit tedFax;
        private TextEdit tedPhoneNumber;
        private TextEdit tedApartment;
        private TextEdit tedZipCode;
        private TextEdit tedArea;
        private TextEdit tedCity;
        private TextEdit tedStreet;
        private TextEdit tedBuilding;
        private TextEdit tedBlock;
        private TextEdit tedLocality;
        private MemoEdit medDescription;
        private TextEdit tedZipCodePost;
        private TextEdit tedAreaPost;
        private TextEdit tedCityPost;
        private TextEdit tedLocalityPost;
        private TextEdit tedStreetPost;
        private TextEdit tedBlockPost;
        private TextEdit tedBuildingPost;
        private TextEdit tedApartmentPost;
        private MemoEdit medDescriptionPost;
        private LayoutControl layoutControl4;
        private LayoutControlGroup layoutControlGroup12;
        private TextEdit tedOkopf;
        private TextEdit tedOkfs;
        private TextEdit ActivityCodeEdit;
        private TextEdit tedOktmo;
        private TextEdit tedOkogu;
        private TextEdit tedOkato;
        private TextEdit tedIndustry;
        private TextEdit tedOkpo;
        private SimpleButton btnKladrPost;
        private SimpleButton btnKladr;
        private SimpleButton btnEgrulRequest;
        private WizardPage wzpLastChance;
        private LayoutControl layoutControl5;
        private TextEdit tedLastChanceInn;
        private LayoutControlGroup layoutControlGroup5;
        private EmptySpaceItem emptySpaceItem2;
        private SimpleLabelItem simpleLabelItem5;
        private LayoutControlItem layoutControlItem3;
        private SimpleLabelItem simpleLabelItem7;
        private EmptySpaceItem emptySpaceItem16;
        private EmptySpaceItem emptySpaceItem17;
        private EmptySpaceItem emptySpaceItem18;
        private EmptySpaceItem emptySpaceItem19;
        private EmptySpaceItem emptySpaceItem20;
        private EmptySpaceItem emptySpaceItem21;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlGroup layoutControlGroup14;
        private LayoutControlItem layoutControlItem42;
        private LayoutControlItem layoutControlItem44;
        private LayoutControlItem layoutControlItem45;
        private LayoutControlItem layoutControlItem47;
        private LayoutControlItem layoutControlItem48;
        private LayoutControlItem layoutControlItem49;
        private LayoutControlItem layoutControlItem50;
        private LayoutControlItem layoutControlItem51;
        private LayoutControlItem layoutControlItem11;
        private LayoutControlItem layoutControlKladr;
        private LayoutControlGroup layoutControlGroup13;
        private LayoutControlItem layoutControlItem26;
        private LayoutControlItem layoutControlItem27;
        private LayoutControlItem layoutControlItem28;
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
        private LayoutControlItem layoutControlKladrPost;
        private EmptySpaceItem emptySpaceItem7;
        private EmptySpaceItem emptySpaceItem8;
        private EmptySpaceItem emptySpaceItem6;
        private EmptySpaceItem emptySpaceItem10;
        private EmptySpaceItem emptySpaceItem11;
        private EmptySpaceItem emptySpaceItem23;
        private EmptySpaceItem emptySpaceItem26;
        private EmptySpaceItem emptySpaceItem29;
        private TextEdit tedFullName;
        private LayoutControlItem layoutControlItem6;
        private EmptySpaceItem emptySpaceItem15;
        private CheckEdit cedSameAsRegAddress;
        private LayoutControlItem layoutControlItem16;
        private EmptySpaceItem emptySpaceItem28;
        private EmptySpaceItem emptySpaceItem30;
        /// <summary>
        /// Each SearchLookUpEdit is declared together with its own GridView and GridColumn fields,
        /// for example lueRegion with searchLookUpEdit1View and the Id, Code and FullName columns.
        /// The columns on that view decide what the drop-down grid shows, so renaming or removing a
        /// column field here also changes what the lookup can display.
        /// </summary>
        private SearchLookUpEdit lueRegion;
        private GridView searchLookUpEdit1View;
        private LayoutControlItem layoutControlItem17;
        private GridColumn Id;
        private GridColumn Code;
        private GridColumn FullName;
        private SearchLookUpEdit lueCountry;
        private GridView gridView1;
        private GridColumn gridColumn1;
        private GridColumn ShortName;
        private LayoutControlItem layoutControlItem62;
        private SearchLookUpEdit lueCountryPost;
        private GridView gridView2;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private LayoutControlItem lciCountryPost;
        private SearchLookUpEdit lueRegionPost;
        private GridView gridView3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private LayoutControlItem lciRegionPost;
        /// <summary>
        /// A WinForms BindingSource; editors bound through it read and write the current item of
        /// whatever is set as its DataSource, so the DataSource must be assigned before bound
        /// values are expected to appear.
        /// </summary>
        private BindingSource legalPersonEditBindingSource;
        private LabelControl lblInnError;
        private LayoutControlItem lciInnError;
        private EmptySpaceItem emptySpaceItem12;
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
        private EmptySpaceItem emptySpaceItem31;
        private SimpleLabelItem simpleLabelItem15;
        private EmptySpaceItem emptySpaceItem14;
        private EmptySpaceItem emptySpaceItem27;
        /// <summary>
        /// The first TabPane splits its content across TabNavigationPage fields, including
        /// BankPropertiesPage, InsurancePropertiesPage, BudgetOrgPage and ForeignOrgRepPage, each
        /// of which carries its own editors and labels.
        /// </summary>
        private TabPane tabPane1;
        private TabNavigationPage tabNavigationPage1;
        private TabNavigationPage tabNavigationPage2;
        private TabNavigationPage tabNavigationPage3;
        private TabNavigationPage tabNavigationPage4;
        /// <summary>
        /// A PopupContainerControl that hosts a GridControl and GridView (ActivityGrid,
        /// ActivityGridView); a PopupContainerEdit whose PopupControl points at it opens this grid
        /// as its drop-down.
        /// </summary>
        private PopupContainerControl ActivityPopupContainer;
        private PopupContainerEdit ActivityNameEdit;
        private LayoutControlItem layoutControlItem22;
        private GridControl ActivityGrid;
        private GridView ActivityGridView;
        private GridColumn gridColumn16;
        private GridColumn gridColumn17;
        private GridColumn gridColumn18;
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
        private LabelControl labelControl1;
        private TextEdit InsuranceRegNumberEdit;
        private TabNavigationPage BudgetOrgPage;
        private LabelControl labelControl3;
        private TextEdit RbsCodeEdit;
        private TextEdit RbsNameEdit;
        private LabelControl labelControl2;
        private TabNavigationPage ForeignOrgRepPage;
        private TextEdit ForeignOrgNameEdit;
        private LabelControl labelControl8;
        private LabelControl labelControl7;
        private LabelControl labelControl6;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private SearchLookUpEdit RegCountryLookup;
        private GridView gridView5;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private TextEdit ForeignTpCodeEdit;
        private SearchLookUpEdit LocCountryLookup;
        private GridView gridView7;
        private GridColumn gridColumn9;
        private GridColumn gridColumn19;
        private MemoEdit RegCountryAddress;
        /// <summary>
        /// SelfEmployedWizardPage holds the second TabPane, tabPane2, with its own set of
        /// navigation pages, editors and label controls, kept separate from the fields of the
        /// organization page.
        /// </summary>
        private WizardPage SelfEmployedWizardPage;
        private TabPane tabPane2;
        private TabNavigationPage tabNavigationPage5;
        private TextEdit BirthPlaceTextEdit;
        private SearchLookUpEdit CitizenshipLookUp;
        private GridView gridView8;
        private GridColumn gridColumn20;
        private GridColumn gridColumn21;
        private DateEdit BirthDateEdit;
        private CheckEdit IsFemailGender;
        private CheckEdit IsMailGender;
        private TextEdit InnTextEdit;
        private TextEdit PatrNameTextEdit;
        private TextEdit FirstNameTextEdit;
        private GroupControl groupControl1;
        private SearchLookUpEdit PersonalIdentityTypeLookup;
        private GridView gridView9;
        private GridColumn gridColumn22;
        private GridColumn gridColumn23;
        private TextEdit IssueOrgText;
        private DateEdit IssueDateEdit;
        private TextEdit IdCardNumberText;
        private LabelControl labelControl11;
        private TextEdit IdCardSeriesText;
        private LabelControl labelControl10;
        private LabelControl labelControl9;
        private LabelControl labelControl12;
        private LabelControl labelControl13;
        private LabelControl labelControl14;
        private LabelControl labelControl15;
        private LabelControl labelControl16;
        private LabelControl labelControl17;
        private LabelControl labelControl18;
        private TextEdit LastNameTextEdit;
        private TabNavigationPage tabNavigationPage6;
        private Label label2;
        private Label label1;
        private LabelControl labelControl36;
        private MemoEdit ForeignAddressTextEdit;
        private LabelControl labelControl35;
        private TextEdit WorkPhoneTextEdit;
        private TabNavigationPage tabNavigationPage7;
        private LabelControl labelControl23;
        private TextEdit textEdit16;
        private LabelControl labelControl22;
        private TextEdit HomePhoneTextEdit;
        private GroupControl groupControl2;
        private TextEdit ZipCodeTextEdit;
        private LabelControl labelControl21;
        private MemoEdit NonStructMemo;
        private TextEdit SEAppartmentTextEdit;
        private LabelControl labelControl20;
        private TextEdit SEBlockTextEdit;
        private LabelControl labelControl19;
        private TextEdit SEBuildingTextEdit;
        private LabelControl labelControl37;
        private TextEdit LocalityTextEdit;
        private LabelControl labelControl38;
        private TextEdit StreetTextEdit;
        private LabelControl labelControl39;
        private TextEdit SECityTextEdit;
        private LabelControl labelControl40;
        private TextEdit SEAreaTextEdit;
        private LabelControl labelControl41;
        private SearchLookUpEdit RegionLookUp;
        private GridView gridView12;
        private GridColumn gridColumn24;
        private GridColumn gridColumn25;
        private LabelControl labelControl42;
        private LabelControl labelControl43;
        private SearchLookUpEdit CountryLookUp;
        private GridView searchLookUpEdit2View;
        private GridColumn gridColumn26;
        private GridColumn gridColumn27;
        private LabelControl labelControl44;
        private TabNavigationPage tabNavigationPage8;
        private TextEdit OgrnipTextEdit;
        private LabelControl labelControl45;
        private TextEdit FssRegnumSelfTextEdit;
        private LabelControl labelControl50;
        private TextEdit FssRegnumTextEdit;
        private LabelControl labelControl49;
        private TextEdit SnilsTextEditold;
        private LabelControl labelControl48;
        private LabelControl labelControl47;
        private TextEdit PfrRegnumSelfTextEdit;
        private TextEdit PfrRegnumTextEdit;
        private LabelControl labelControl46;
        private LabelControl labelControl55;
        private LabelControl labelControl54;
        private TextEdit SEOkfsCodeTextEdit;
        private LabelControl labelControl53;
        private TextEdit OkpoTextEdit;
        private LabelControl labelControl52;
        private TextEdit SEActivityCodeTextEdit;
        private LabelControl labelControl51;
        private PopupContainerEdit SEActivityNamePopup;
        private TextEdit SEOkopfTextEdit;
        private LabelControl labelControl57;
        private LabelControl labelControl56;
        private PopupContainerEdit SEOkfsNamePopup;
        private PopupContainerEdit SEOkopfNamePopup;
        /// <summary>
        /// Two more popup containers, each wrapping its own GridControl and GridView with three
        /// columns, declared the same way as the activity popup above.
        /// </summary>
        private PopupContainerControl OkfsPopupContainer;
        private GridControl OkfsGrid;
        private GridView OkfsGridView;
        private GridColumn gridColumn28;
        private GridColumn gridColumn29;
        private GridColumn gridColumn30;
        private PopupContainerControl OkopfPopupContainer;
        private GridControl OkopfGrid;
        private GridView OkopfGridView;
        private GridColumn gridColumn31;
        private GridColumn gridColumn32;
        private GridColumn gridColumn33;
        private PopupContainerEdit sluOkopf;
        private PopupContainerEdit sluOkfs;
        private LayoutControlItem layoutControlItem18;
        private LayoutControlItem layoutControlItem20;
        private LabelControl SEInnErrorLabel;
        private LabelControl labelControl58;
        private LabelControl labelControl59;
        private GroupControl groupControl5;
        private LabelControl labelControl60;
        private LabelControl labelControl61;
        private LabelControl labelControl62;
        private LayoutConverter layoutConverter1;
        private LabelControl labelControl63;
        private LabelControl labelControl64;
        private LabelControl labelControl65;
        private TextEdit tedBookOrderNumber;
        private LabelControl labelControl67;
        private TextEdit tedBookRegNumber;
        private LabelControl labelControl66;
        private TextEdit tedSeBookOrderNumber;
        private LabelControl labelControl68;
        private TextEdit tedSeBookRegNumber;
        private LabelControl labelControl69;
        private PanelControl panelKladr;
        private SimpleButton butKladrIndivid;
        private EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// The only control field declared public, so code outside this class can reach this layout
        /// item directly, unlike every other control listed here.
        /// </summary>
        public LayoutControlItem layoutControlItem4;
        private EmptySpaceItem emptySpaceItem4;
        private TextEdit OktmoTextEdit;
        private LabelControl labelControl24;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        /// <summary>
        /// layoutControlItem7, layoutControlItem8 and emptySpaceItem5 are the three layout elements
        /// whose visibility the constructor ties to B2LocalContext.IsDebug. Any visibility given to
        /// them during InitializeComponent is overwritten straight afterwards.
        /// </summary>
        private LayoutControlItem layoutControlItem7;
        private LayoutControlItem layoutControlItem8;
        private EmptySpaceItem emptySpaceItem5;
        private LabelControl labelControl25;
        private TextEdit SnilsTextEdit;
        private TextEdit IssueCodeOrg;
        private LabelControl labelControl26;

        #region Constructor + Init

        /// <summary>
        ///     Новый налогоплательщик.
        /// </summary>
        public AddTaxPayerWizard()
        {
            // Must run first: every control field is null before this call, and the visibility
            // lines below dereference three of those fields, so moving them above this call would
            // throw a NullReferenceException.
            InitializeComponent();
            // Fetches the country list once per form instance and stores it in a readonly field,
            // so it cannot be replaced after construction. Because the call sits in the
            // constructor, any exception from GetAllCountries leaves the constructor and no form
            // instance is created.
            _countries = CountryInfoList.GetAllCountries();

            // When IsDebug is true, LayoutVisibility.Always keeps the element shown; when false,
            // LayoutVisibility.Never hides it from the layout. For example, with IsDebug false all
            // three elements are hidden as soon as the form is constructed. The same ternary is
            // repeated for each element, so a new element that should follow the flag needs its
            // own line here.
            layoutControlItem7.Visibility = B2LocalContext.IsDebug ? LayoutVisibility.Always : LayoutVisibility.Never;
            // Same rule as the line above, applied to the second layout item; it has to stay
            // consistent with that line, or only part of the group would show.
            layoutControlItem8.Visibility = B2LocalContext.IsDebug ? LayoutVisibility.Always : LayoutVisibility.Never;
            // The empty space item follows the same flag as the two layout items. Hiding it
            // together with them leaves no blank spacer behind in the layout when they are not
            // shown.
            emptySpaceItem5.Visibility = B2LocalContext.IsDebug ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        #endregion
			
#region Radio Events

        /// <summary>
        /// Изменение типа плательщика
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
#endregion
    }
}
