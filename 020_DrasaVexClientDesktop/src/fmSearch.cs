/*
 * Declares the state of a DevExpress search form whose results are VReportSlotInfo items: the
 * criteria it is given, lookup lists for report forms, taxpayers, agencies, stream types, streams,
 * periods and the four signer kinds, and the controls of its tabbed filter pages. The class is
 * partial, so these fields are shared with the rest of the class. The parameterless constructor
 * runs InitializeComponent. The criteria constructor chains to it first and only then stores its
 * argument, so the controls already exist when criteria is set. lastCriteria is static and
 * outlives any one form, while every other field belongs to a single instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Client.Desktop.Module.Interface;

using DrasaVex.Domain;

namespace DrasaVex.Client.Desktop {
    public partial class fmSearch : XtraForm {
        /// <summary>
        /// Being const, this value is fixed when the code is compiled and is the same for every
        /// instance.
        /// </summary>
        private const int kndLen = 7;
        /// <summary>
        /// Static, so a value stored here stays after the form closes and is seen by every later
        /// fmSearch in the same process.
        /// </summary>
        private static SelectFromVReportSlotCriteria lastCriteria;

        /// <summary>
        /// Public, so the caller can read it back after the form is used; it is null when the
        /// parameterless constructor is used.
        /// </summary>
        public SelectFromVReportSlotCriteria criteria;
        /// <summary>
        /// This int, like selectedTaxPayers, selectedAgencies and selectedStreams, starts at zero
        /// for every new form.
        /// </summary>
        private int selectedNameOnly = 0;
        private IList<ReportFormsInfo> _lstNameOnly;
        private IList<ReportFormsInfo> pftRepForms;
        private int selectedTaxPayers = 0;
        private IList<VTaxPayerInfo> _lstAllTaxPayers;
        /// <summary>
        /// This flag, like _periodsInited, _documentStatusInited, streamTypesInited and
        /// streamInited, starts false on each new instance.
        /// </summary>
        private bool docPropsInited = false;
        private IList<HeadInfo> lstSignHead;
        private IList<AccGeneralInfo> lstSignAccGeneral;
        private IList<ExecutorInfo> lstSignExecutor;
        private IList<EnvoyInfo> lstSignEnvoy;
        /// <summary>
        /// These lists start null, as do the period lists below, so code that reads them must cope
        /// with null until they are assigned.
        /// </summary>
        private List<SDS> _valsSearchDocStatus = null;
        private IList<Domain.ReportPeriod.Info.ReportPeriodInfo> _allPeriodInfos = null;
        private IList<short> _lstYears = null;
        private IList<string> _lstMonth = null;
        private IList<LevelNameType> _lstPeriodTypes = null;
        private IList<LevelNameType> _lstPeriods = null;
        /// <summary>
        /// Unlike the lists around it, this one is created empty with the form, so items can be
        /// added or counted without a null check.
        /// </summary>
        private IList<int> checkedPeriodTypes = new List<int>();
        private bool _periodsInited = false;
        private bool _documentStatusInited = false;
        private bool streamTypesInited = false;
        private IList<StateAgencyStreamInfo> _lstAgencies;
        private int selectedAgencies = 0;
        private IList<ReportStreamTypeInfo> _lstStreamTypes;
        private bool streamInited = false;
        private IList<SelectingStreamsInfo> _streams2View;
        private IList<StateAgencyStreamInfo> _agencies2View;
        private IList<ReportStreamTypeInfo> _streamTypes2View;
        private IList<SelectingStreamsInfo> streamsToShow;
        private int selectedStreams = 0;
        private IList<SelectingStreamsInfo> _lstStreams;
        /// <summary>
        /// Public and without an initializer, so callers see null until something assigns a result
        /// list.
        /// </summary>
        public IList<VReportSlotInfo> foundList;
        private INewEvent _newEvent = null;
        /// <summary>
        /// It has no initializer, so it starts false like the ...Inited flags above.
        /// </summary>
        private bool _initedBrifPeriod;
        /// <summary>
        /// All five CustomFilter fields start null and stay so until assigned.
        /// </summary>
        private CustomFilter _RepForms_CustomFilter;
        private CustomFilter _BrifRepForms_CustomFilter;
        private CustomFilter _TaxPayer_CustomFilter;
        private CustomFilter _Agency_CustomFilter;
        private CustomFilter _ReportStream_CustomFilter;
        /// <summary>
        /// True for every new instance unless something changes it.
        /// </summary>
        private bool _extraSearch = true; // Выводим результаты расширенного поиска

        /// <summary>
        /// The control fields from here down have no initializers, so each is null until
        /// InitializeComponent assigns it; constructor code must not touch them before that call.
        /// </summary>
        private PanelControl panelControl1;
        private SimpleButton sbClose;
        private SimpleButton sbSearch;
        private BarManager barManager1;
        private Bar bar3;
        private BarStaticItem barStaticItem1;
        private BarStaticItem bsi;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private GridView gridView1;
        private ImageList il;
        private SimpleButton sbExtraSearch;
        private SimpleButton btRecall;
        private TabPane Tabs;
        private TabNavigationPage tabReportStream;
        private GroupControl gcStreams;
        private GridControl gReportStream;
        private GridView vReportStream;
        private GridColumn colDummy;
        private RepositoryItemCheckEdit dummyReportStream;
        private GridColumn colStreamName;
        private GridColumn gridColumn1;
        private GridColumn gridColumn3;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private RepositoryItemBreadCrumbEdit repositoryItemBreadCrumbEdit3;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GroupControl gcStreamType;
        private CheckedListBoxControl lbStreamTypes;
        private GroupControl gcOrgan;
        private GridControl gAgency;
        private GridView vAgency;
        private GridColumn colAgDummy;
        private RepositoryItemCheckEdit dummyAgency;
        private GridColumn colAgCode;
        private GridColumn colAgName;
        private TabNavigationPage tabTaxPayer;
        private PanelControl panelControl4;
        private GridControl G_AllTaxPayers;
        private GridView vTaxPayer;
        private GridColumn colDummyTaxPayer;
        private RepositoryItemCheckEdit dummyTaxPayer;
        private GridColumn colINN;
        private GridColumn colKPP;
        private GridColumn colRegularName;
        private RepositoryItemBreadCrumbEdit repositoryItemBreadCrumbEdit1;
        private TabNavigationPage tabFormPeriodStatus;
        private GroupControl groupControl7;
        private GridControl gRepForms;
        private GridView vRepForms;
        private GridColumn colDummyRepForm;
        private RepositoryItemCheckEdit dummyRepForm;
        private GridColumn colTerm;
        private GridColumn gridColumn2;
        private GridColumn colKND;
        private GridColumn colDescription;
        private GridColumn colTypeName;
        private GridColumn colGUID;
        private RepositoryItemBreadCrumbEdit repositoryItemBreadCrumbEdit2;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private GroupControl groupControl2;
        private CheckedListBoxControl lbDocumentStatus;
        private GroupControl gcPeriod;
        private CheckEdit rchAll;
        private LabelControl lbExtraMessage;
        private CheckEdit rchYear;
        /// <summary>
        /// These controls are protected internal, so subclasses and other code in the same assembly
        /// can reach them, unlike the private controls around them.
        /// </summary>
        protected internal ComboBoxEdit cbPeriodY;
        protected internal ComboBoxEdit cbPeriodP;
        protected internal LabelControl labP;
        private CheckEdit rchDiapazon;
        protected internal ComboBoxEdit cbToM;
        protected internal ComboBoxEdit cbFromM;
        protected internal ComboBoxEdit cbToY;
        protected internal ComboBoxEdit cbFromY;
        protected internal LabelControl labFromM;
        protected internal LabelControl labToM;
        protected internal LabelControl labToY;
        protected internal LabelControl labFromY;
        private LabelControl labPTypes;
        protected internal CheckedListBoxControl lbPeriodTypes;
        private TabNavigationPage tabDocProps;
        private GroupControl gcNote;
        private CheckEdit rbContain;
        private CheckEdit rbPresent;
        private CheckEdit rbNone;
        private RadioGroup rgLike;
        private TextEdit teNote;
        private GroupControl gcSign;
        private CheckEdit chPropSignDate;
        private DateEdit dePropSignDateTo;
        private DateEdit dePropSignDateFrom;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        protected internal ComboBoxEdit cbSignHead;
        private LabelControl labelControl8;
        protected internal ComboBoxEdit sbSignChifAcc;
        private LabelControl labelControl9;
        protected internal ComboBoxEdit sbSignExec;
        private LabelControl labelControl10;
        protected internal ComboBoxEdit sbSignEnvoy;
        private LabelControl labelControl11;
        private TabNavigationPage tabBrif;
        protected internal LabelControl labelControl13;
        protected internal LabelControl lblMessage;
        protected internal ComboBoxEdit cbBrifYear;
        protected internal LabelControl labelControl6;
        protected internal ComboBoxEdit cbBrifPeriod;
        protected internal LabelControl labelControl7;
        private GroupControl groupControl3;
        private GridControl brifRepForms;
        private GridView vBrifRepForms;
        private GridColumn gridColumn4;
        private GridColumn colTermBrif;
        private GridColumn gridColumn6;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private GridColumn gridColumn11;
        private GridColumn gridColumn12;
        private RepositoryItemBreadCrumbEdit repositoryItemBreadCrumbEdit4;
        private RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private GridView gridView2;
        private GridView gridView3;
        private GridView gridView4;
        private GridView gridView5;
        private GridView gridView6;
        private GroupControl gcPFR;
        private TextEdit edPfrSurname;
        private LabelControl labelControl3;
        private TextEdit edPfrName;
        private TextEdit edPfrPatronymic;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private TextEdit edPfrINN;
        private LabelControl labelControl12;

        public fmSearch() {
            // Nothing else runs in this constructor, so the controls exist as soon as it returns;
            // the criteria constructor relies on this by chaining here.
            InitializeComponent();
        }

        /// <summary>
        /// The this() chain runs the parameterless constructor, and with it InitializeComponent,
        /// before this body, so the form is fully built before any state is stored.
        /// </summary>
        public fmSearch(SelectFromVReportSlotCriteria criteria) : this() {
            // Stores the argument as given, with no null check, so passing null leaves the form in
            // the same state as the parameterless constructor.
            this.criteria = criteria;
            // This sets the value the field initializer already gave, so a form built with
            // criteria starts with no INewEvent attached.
            _newEvent = null;
        }
    }
}
