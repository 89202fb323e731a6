/*
 * Declares the fields and construction logic of a DevExpress form for viewing or editing one
 * ITaxPayer. The edit constructor first chains to the parameterless one, which runs
 * InitializeComponent and shows three debug-only layout items only when B2LocalContext.IsDebug is
 * set. It then stores the passed object and combines the caller's read-only request with an
 * edit-permission check for the current user. The permission used depends on whether the tax payer
 * is a branch office. The result drives IsReadOnly, IsButtonVisible and the cancel button caption,
 * and InitOkfsPopupContainer fills the OKFS grid with the full list.
 */
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Unity;
using NLog;
using DrasaVex.Client.Main.Export;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiOkfs.Info;
using DrasaVex.Domain.NsiOkopf.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.Security.Context;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.TaxPayerType.Info;
using RENBERIO.SysLib;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using User = DrasaVex.Domain.Security.Context.User;

namespace DrasaVex.Client.Desktop.TaxPayer
{
	/// <summary>
	///     Форма редактирования налогоплательщика.
	/// </summary>
	public partial class TaxPayerEditForm : XtraForm
	{
		/// <summary>
		/// One NLog logger per class, named after this type, shared by the instance members that
		/// log.
		/// </summary>
		private readonly Logger _logger = LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Resolved through the global CommonServiceLocator when each form instance is created, so
		/// a locator must already be configured before any TaxPayerEditForm is constructed.
		/// </summary>
		private readonly IUnityContainer _container = CommonServiceLocator.ServiceLocator.Current.GetInstance<IUnityContainer>();

		/// <summary>
		/// Base constructor that every other constructor chains to, so control setup and debug
		/// visibility are settled before any tax-payer-specific state is applied.
		/// </summary>
		public TaxPayerEditForm()
		{
			InitializeComponent();
			// Writes the local time right after component setup, giving a timing mark for form
			// creation in the log.
			LogManager.GetCurrentClassLogger().Info(" После конструктора " + DateTime.Now);
			// These three layout items follow the same rule: Always when B2LocalContext.IsDebug is
			// true, Never otherwise. The flag is read once here, so changing it later does not
			// affect a form that is already open.
			layoutControlItem7.Visibility = B2LocalContext.IsDebug ? LayoutVisibility.Always : LayoutVisibility.Never;
			layoutControlItem8.Visibility = B2LocalContext.IsDebug ? LayoutVisibility.Always : LayoutVisibility.Never;
			emptySpaceItem9.Visibility = B2LocalContext.IsDebug ? LayoutVisibility.Always : LayoutVisibility.Never;
		}

		/// <summary>
		/// Opens the form for a given tax payer; the form ends up read-only if the caller asks for
		/// it or the current user lacks edit permission for this specific record.
		/// </summary>
		public TaxPayerEditForm(ITaxPayer edit, bool isReadOnly)
			:this()
		{
			_taxPayer = edit;
			// Branch offices are checked against BranchPermissions.Edit and all other tax payers
			// against TaxPayerPermissions.Edit, both scoped to this record's Id. For example, a
			// user with the branch edit grant but not the tax payer grant can edit a branch office
			// but not a head organisation.
			var actionMode = _taxPayer.IsBranchOffice
				? User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.Edit, _taxPayer.Id)
				: User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.Edit, _taxPayer.Id);
			// The caller can only tighten access, never lift it. Passing isReadOnly false with
			// actionMode false still yields true, and passing true yields true whatever the
			// permission check says.
			_isReadOnly = isReadOnly || (!actionMode) ;
			// Buttons are shown exactly when the form is editable, so IsButtonVisible is always
			// the negation of IsReadOnly after this constructor.
			_isButtonVisible = !_isReadOnly;
			// Copies the enum value at open time, so later changes to edit.TaxPayerType do not
			// alter this field.
			_incomeTaxPayerType = edit.TaxPayerType;
			// In read-only mode there is nothing to cancel, so the same button is captioned as a
			// plain close.
			btnCancel.Text = _isReadOnly ? "Закрыть" : "Отмена";
		}

		#region Поля

		/// <summary>
		/// Returns the same instance that was passed to the constructor, or null if the
		/// parameterless constructor was used.
		/// </summary>
		public ITaxPayer TaxPayer
		{
			get
			{
				return _taxPayer;
			}
		}

		/// <summary>
		/// Plain auto-property with no logic; it is null until a caller assigns it.
		/// </summary>
		public string TaxPayerTypeName { get; set; }

		private ITaxPayer _taxPayer;
		private readonly bool _isReadOnly;

		/// <summary>
		/// No initializers, so both lists are null until something assigns them.
		/// </summary>
		CountryInfoList _countries;
		RegionInfoList _regions;

		/// <summary>
		/// Combined result of the caller's request and the permission check; false when only the
		/// parameterless constructor ran.
		/// </summary>
		public bool IsReadOnly
		{
			get { return _isReadOnly; }
		}

		/// <summary>
		/// Backing value for IsButtonVisible, fixed at construction because the field is readonly.
		/// </summary>
		private readonly bool _isButtonVisible;

		public bool IsButtonVisible
		{
			get { return _isButtonVisible; }
		}

		/// <summary>
		/// With the parameterless constructor this stays at the enum's default (zero) value.
		/// </summary>
		private readonly TaxPayerTypeEnum _incomeTaxPayerType;
		#endregion

		/// <summary>
		/// Loads every OKFS entry into the popup grid and focuses the first row, handle 0, so the
		/// popup opens with a selection rather than none.
		/// </summary>
		private void InitOkfsPopupContainer()
		{
			var ds = OkfsInfoList.GetAllOkfs();
			OkfsGrid.DataSource = ds;
			OkfsGridView.FocusedRowHandle = 0;
		}

		#region Элементы управления

		/// <summary>
		/// Container for non-visual components declared alongside the controls below.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Binding sources for the legal person, its certificate and its registration and postal
		/// addresses.
		/// </summary>
		private BindingSource legalPersonEditBindingSource;
		private SimpleButton btnCancel;
		private SimpleButton btnSave;
		private BindingSource certificateEditBindingSource;
		private BindingSource regAddressEditBindingSource;
		private BindingSource postAddressEditBindingSource;
		private PanelControl panelControl2;
		private PanelControl panelControl1;
		/// <summary>
		/// Tab pane whose navigation pages, declared below, group the editors for each section of
		/// the tax payer record.
		/// </summary>
		private TabPane TabPane1;
		private TabNavigationPage LegalPersonCommonPage;
		private LayoutControl layoutControl1;
		private LabelControl lblInnError;
		private TextEdit tedFullName;
		private TextEdit tedShortName;
		private TextEdit tedKpp;
		private TextEdit tedInn;
		private LayoutControlGroup layoutControlGroup111;
		private LayoutControlItem layoutControlItem5;
		private LayoutControlItem layoutControlItem1;
		private LayoutControlItem layoutControlItem2;
		private EmptySpaceItem emptySpaceItem26;
		private EmptySpaceItem emptySpaceItem29;
		private LayoutControlItem layoutControlItem6;
		private EmptySpaceItem emptySpaceItem15;
		private EmptySpaceItem emptySpaceItem12;
		private LayoutControlItem lciInnError;
		/// <summary>
		/// Registration page editors: certificate series, number, date and issuing body, plus OGRN
		/// and fund registration numbers.
		/// </summary>
		private TabNavigationPage LegalPersonRegPage;
		private TextEdit tedRegDesc;
		private DateEdit dedRegDate;
		private TextEdit tedRegNumber;
		private TextEdit tedRegSeries;
		private TextEdit tedFssAddCode;
		private TextEdit tedFssRegNumber;
		private TextEdit tedPfrRegNumber;
		private TextEdit tedOgrn;
		/// <summary>
		/// Location page: the registered-address editors and the postal-address editors mirror each
		/// other field for field, with separate country and region lookups for each.
		/// </summary>
		private TabNavigationPage LegalPersonLocationPage;
		private LayoutControl layoutControl3;
		private SearchLookUpEdit lueRegion;
		private GridView searchLookUpEdit1View;
		private GridColumn Id;
		private GridColumn Code;
		private GridColumn FullName;
		/// <summary>
		/// Check box that ties the postal address to the registered address; the lcg and lci items
		/// for the postal fields are the layout pieces it can affect.
		/// </summary>
		private CheckEdit cedSameAsRegAddress;
		private SimpleButton btnKladrPost;
		private SimpleButton btnKladr;
		private MemoEdit medDescriptionPost;
		private TextEdit tedApartmentPost;
		private TextEdit tedBuildingPost;
		private TextEdit tedLocality;
		private MemoEdit medDescription;
		private TextEdit tedApartment;
		private TextEdit tedEmail;
		private TextEdit tedFax;
		private TextEdit tedPhoneNumber;
		private TextEdit tedZipCode;
		private TextEdit tedArea;
		private TextEdit tedCity;
		private TextEdit tedStreet;
		private TextEdit tedBuilding;
		private TextEdit tedBlock;
		private TextEdit tedZipCodePost;
		private TextEdit tedAreaPost;
		private TextEdit tedCityPost;
		private TextEdit tedLocalityPost;
		private TextEdit tedStreetPost;
		private TextEdit tedBlockPost;
		private SearchLookUpEdit lueCountry;
		private GridView gridView1;
		private GridColumn gridColumn1;
		private GridColumn ShortName;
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
		private LayoutControlGroup legalAddressGroup;
		private LayoutControlItem layoutControlItem42;
		private LayoutControlItem layoutControlItem44;
		private LayoutControlItem layoutControlItem45;
		private LayoutControlItem layoutControlItem47;
		private LayoutControlItem layoutControlItem48;
		private LayoutControlItem layoutControlItem49;
		private LayoutControlItem layoutControlItem50;
		private LayoutControlItem layoutControlItem51;
		private LayoutControlItem layoutControlItem11;
		private LayoutControlItem layoutControlItemKladr;
		private EmptySpaceItem emptySpaceItem8;
		private EmptySpaceItem emptySpaceItem10;
		private EmptySpaceItem emptySpaceItem28;
		private LayoutControlItem layoutControlItem17;
		private LayoutControlItem layoutControlItem62;
		private LayoutControlGroup layoutControlGroup13;
		private LayoutControlItem layoutControlItem26;
		private LayoutControlItem layoutControlItem27;
		private LayoutControlItem layoutControlItem28;
		private EmptySpaceItem emptySpaceItem6;
		private LayoutControlGroup lcgPostAddress;
		private LayoutControlItem lciZipCodePost;
		private LayoutControlItem lciAreaPost;
		private LayoutControlItem lciCityPost;
		private LayoutControlItem lciLocalityPost;
		private LayoutControlItem lciStreetPost;
		private LayoutControlItem lciBlockPost;
		private LayoutControlItem lciBuildingPost;
		private LayoutControlItem lciApartmentPost;
		private LayoutControlItem lciDescriptionPost;
		private LayoutControlItem layoutControlItemKladrPost;
		private EmptySpaceItem emptySpaceItem7;
		private EmptySpaceItem emptySpaceItem11;
		private EmptySpaceItem emptySpaceItem30;
		private LayoutControlItem lciCountryPost;
		private LayoutControlItem lciRegionPost;
		private LayoutControlItem layoutControlItem16;
		/// <summary>
		/// Codes page: classifier code text boxes paired with popup editors for activity, OKFS and
		/// OKOPF selection.
		/// </summary>
		private TabNavigationPage LegalPersonCodesPage;
		private LayoutControl layoutControl4;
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
		private EmptySpaceItem emptySpaceItem31;
		private SimpleLabelItem simpleLabelItem15;
		private EmptySpaceItem emptySpaceItem14;
		private EmptySpaceItem emptySpaceItem27;
		/// <summary>
		/// Binding source declared with the form's own type, for binding editors to form
		/// properties.
		/// </summary>
		private BindingSource taxPayerEditFormBindingSource;
		private PopupContainerEdit ActivityNameEdit;
		private LayoutControlItem layoutControlItem3;
		private PopupContainerControl ActivityNamePopupContainer;
		private GridControl ActivityGrid;
		private GridView ActivityGridView;
		private GridColumn gridColumn16;
		private GridColumn gridColumn17;
		private GridColumn gridColumn18;
		/// <summary>
		/// Bank-specific page and the binding source that backs its editors.
		/// </summary>
		private TabNavigationPage BankPropertiesPage;
		private TextEdit tedReportReceiver;
		private TextEdit tedMfo;
		private TextEdit tedBik;
		private LabelControl labelControl14;
		private LabelControl labelControl11;
		private LabelControl labelControl10;
		private TextEdit tedBankRegNumber;
		private LabelControl labelControl3;
		private BindingSource bankTaxPayerEditBindingSource;
		/// <summary>
		/// Insurance-specific page with a single registration-number editor.
		/// </summary>
		private TabNavigationPage InsurancePropertiesPage;
		private TextEdit InsuranceRegNumberEdit;
		private LabelControl labelControl1;
		private BindingSource insuranceTaxPayerEditBindingSource;
		/// <summary>
		/// Budget organisation page with code and name editors.
		/// </summary>
		private TabNavigationPage BudgetOrgPage;
		private LabelControl labelControl2;
		private TextEdit RbsCodeEdit;
		private TextEdit RbsNameEdit;
		private LabelControl labelControl4;
		private BindingSource budgetTaxPayerEditBindingSource;
		/// <summary>
		/// Page for foreign organisation representatives, with separate registration and location
		/// country lookups and a free-text registration address.
		/// </summary>
		private TabNavigationPage ForeignOrgRepPage;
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
		private BindingSource foreignOrgRepTaxPayerEditBindingSource;
		private MemoEdit RegCountryAddress;
		/// <summary>
		/// Private-person pages, including the self-employed page whose editors occupy most of the
		/// fields that follow.
		/// </summary>
		private TabNavigationPage PrivatePersonCommonPage;
		private TabNavigationPage PrivatePersonLocationPage;
		private TabNavigationPage SelfEmployedPage;
		private LabelControl SEInnErrorLabel;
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
		/// <summary>
		/// Identity document group: document type lookup, series, number, issue date and issuing
		/// body.
		/// </summary>
		private SearchLookUpEdit PersonalIdentityTypeLookup;
		private GridView gridView9;
		private GridColumn gridColumn22;
		private GridColumn gridColumn23;
		private TextEdit IssueOrgText;
		private DateEdit IssueDateEdit;
		private TextEdit IdCardNumberText;
		private LabelControl labelControl12;
		private TextEdit IdCardSeriesText;
		private LabelControl labelControl13;
		private LabelControl labelControl16;
		private LabelControl labelControl18;
		private LabelControl labelControl19;
		private LabelControl labelControl20;
		private LabelControl labelControl21;
		private LabelControl labelControl22;
		private LabelControl labelControl23;
		private LabelControl labelControl24;
		private TextEdit LastNameTextEdit;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private LabelControl labelControl36;
		private MemoEdit ForeignAddressTextEdit;
		private LabelControl labelControl35;
		private TextEdit WorkPhoneTextEdit;
		private LabelControl labelControl25;
		private TextEdit HomePhoneTextEdit;
		/// <summary>
		/// Self-employed address group, laid out like the legal person's registered address.
		/// </summary>
		private GroupControl groupControl2;
		private TextEdit ZipCodeTextEdit;
		private SimpleButton sbuttonKladr;
		private LabelControl labelControl26;
		private MemoEdit NonStructMemo;
		private TextEdit SEAppartmentTextEdit;
		private LabelControl labelControl27;
		private TextEdit SEBlockTextEdit;
		private LabelControl labelControl28;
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
		/// <summary>
		/// Popup containers holding the OKOPF and OKFS grids; InitOkfsPopupContainer fills
		/// OkfsGrid.
		/// </summary>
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
		private PopupContainerEdit SEOkopfNamePopup;
		private PopupContainerEdit SEOkfsNamePopup;
		private LabelControl labelControl57;
		private LabelControl labelControl56;
		private TextEdit SEOkopfTextEdit;
		private LabelControl labelControl55;
		private LabelControl labelControl54;
		private TextEdit SEOkfsCodeTextEdit;
		private LabelControl labelControl53;
		private TextEdit OkpoTextEdit;
		private LabelControl labelControl52;
		private TextEdit SEActivityCodeTextEdit;
		private LabelControl labelControl51;
		private PopupContainerEdit SEActivityNamePopup;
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
		private TextEdit OgrnipTextEdit;
		private LabelControl labelControl45;
		/// <summary>
		/// Binding sources for the private person, its certificate and address, and the
		/// self-employed record.
		/// </summary>
		private BindingSource privatePersonEditBindingSource;
		private BindingSource certificateEditBindingSource1;
		private BindingSource addressEditBindingSource;
		private BindingSource selfEmployedTaxPayerEditBindingSource;
		/// <summary>
		/// Second pair of OKFS and OKOPF popup editors, each with its own grid and layout item on
		/// the codes page.
		/// </summary>
		private PopupContainerEdit sluOkfs;
		private GridControl gridControl1;
		private GridView gridView4;
		private GridColumn gridColumn10;
		private GridColumn gridColumn11;
		private GridColumn gridColumn12;
		private LayoutControlItem layoutControlItem18;
		private PopupContainerEdit sluOkopf;
		private GridControl gridControl2;
		private GridView gridView6;
		private GridColumn gridColumn13;
		private GridColumn gridColumn14;
		private GridColumn gridColumn15;
		private LayoutControlItem layoutControlItem20;
		private TextEdit textEdit1;
		private EmptySpaceItem emptySpaceItem2;
		private LayoutControlItem lcItemText;
		private EmptySpaceItem emptySpaceItem4;
		private LabelControl labelControl9;
		/// <summary>
		/// Error provider for marking editors with validation messages.
		/// </summary>
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
		private LabelControl labelControl29;
		private LabelControl labelControl15;
		private GroupControl groupControl4;
		private LabelControl labelControl17;
		private LabelControl labelControl30;
		private LabelControl labelControl31;
		/// <summary>
		/// Layout converter component declared with the other non-visual components.
		/// </summary>
		private DevExpress.XtraLayout.Converter.LayoutConverter layoutConverter1;
		private LabelControl labelControl63;
		private LabelControl labelControl64;
		private LabelControl labelControl65;
		/// <summary>
		/// Book registration and order number editors, one pair for the legal person and one pair
		/// prefixed Se.
		/// </summary>
		private TextEdit tedBookOrderNumber;
		private LabelControl labelControl67;
		private TextEdit tedBookRegNumber;
		private LabelControl labelControl66;
		private TextEdit tedSeBookOrderNumber;
		private LabelControl labelControl68;
		private TextEdit tedSeBookRegNumber;
		private LabelControl labelControl69;
		/// <summary>
		/// Binding source declared alongside the other data sources for the editors.
		/// </summary>
		private BindingSource TaxPayerBindingSource;
		/// <summary>
		/// Generic search lookup with Id and Name columns and its own layout item.
		/// </summary>
		private SearchLookUpEdit slue;
		private GridView gridView11;
		private GridColumn colId;
		private GridColumn colName;
		private LayoutControlItem lcItemLookup;
		private EmptySpaceItem emptySpaceItem5;
		private TextEdit textEdit2;
		private LabelControl labelControl32;
		/// <summary>
		/// Button with its layout item, placed in the layout beside an empty space item.
		/// </summary>
		private SimpleButton btnGetEgrul;
		private LayoutControlItem layoutControlItem4;
		private EmptySpaceItem emptySpaceItem1;
		private SimpleButton simpleButton2;
		private SimpleButton simpleButton3;
		/// <summary>
		/// These three layout items are the ones hidden or shown by the debug check in the
		/// parameterless constructor.
		/// </summary>
		private EmptySpaceItem emptySpaceItem9;
		private LayoutControlItem layoutControlItem7;
		private LayoutControlItem layoutControlItem8;
		private LabelControl labelControl33;
		/// <summary>
		/// SNILS editor declared together with an extra text box and its label.
		/// </summary>
		private TextEdit SnilsTextEdit;
		private TextEdit textEdit3;
		private LabelControl labelControl34;

		#endregion
	}
}
