/*
 * Declares the state and the controls of a DevExpress XtraUserControl for editing CRS sheets. The
 * data fields hold one edited sheet, two sheet lists, an int-keyed sheet dictionary, report and
 * search objects, filter and sort settings and several mode flags. The controls are grid controls
 * paired with grid views and their columns, repository editors, labelled text, button and date
 * edits grouped in group controls, binding sources, a bar manager with a toolbar and popup menu,
 * and a dock manager with one dock panel. No field has an initializer, so each one keeps its
 * language default (null, false, 0 or the enum's zero value) until something assigns it. Any code
 * that reads these fields has to allow for that default.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Controller.Crs;
using DrasaVex.Client.Main.Controller.Crs.Enum;
using DrasaVex.Client.Main.Controller.OverridedUIC;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.Utils;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Client.Main.Common.Controls;
using OiDateEdit = DrasaVex.Client.Main.Controller.OverridedUIC.OiDateEdit;
using DrasaVex.Client.Main.Common.UiExtention;
using Prism.Commands;
using Prism.Regions;

namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    public partial class CrsGroupControl : XtraUserControl
    {
        /// <summary>
        /// This single sheet is typed CrsSheetEdit rather than CrsSheet, so it is not
        /// interchangeable with the list and dictionary entries. As a reference field with no
        /// initializer, it is null until set.
        /// </summary>
        private CrsSheetEdit _oneAccount;
        /// <summary>
        /// _list and _listCoin are separate List&lt;CrsSheet&gt; fields with no initializer.
        /// Reading Count or iterating either one before it is assigned throws
        /// NullReferenceException, while an assigned empty list simply iterates zero times.
        /// </summary>
        private List<CrsSheet> _list;
        private List<CrsSheet> _listCoin;
        /// <summary>
        /// Keys are ints and must be unique. Dictionary.Add with an existing key throws
        /// ArgumentException, while the indexer setter overwrites the old sheet. The indexer getter
        /// throws KeyNotFoundException for a missing key, whereas TryGetValue returns false
        /// instead.
        /// </summary>
        private Dictionary<int, CrsSheet> _dictAll;
        private ReportParams _rp;
        private TaxPayerInfo _tp;
        private B2StandardReport _rep;
        private CrsOthers _crsOthers;
        private ScrollHelper _scr;
        /// <summary>
        /// Starts at 0 like any int field without an initializer, so a stored 0 and the untouched
        /// default cannot be told apart.
        /// </summary>
        private int _sheetCurrentF8; // номер листа для скролла f8
        /// <summary>
        /// Typed as IReadOnlyList&lt;string&gt;, so the field offers only Count, the indexer and
        /// enumeration. Changing the set of error cells through this field means assigning a
        /// different list to it.
        /// </summary>
        private IReadOnlyList<string> _listErrorCell;
        /// <summary>
        /// _isFiltered, _onlyChange, _readonly, _isEditGroup, _isEdit and _showThrsep are plain
        /// bool flags that default to false, so each mode they track is off until code sets it.
        /// </summary>
        private bool _isFiltered;
        /// <summary>
        /// With no initializer this enum field holds the numeric value 0. That is whichever
        /// DirectSortEnum member is numbered 0, or an unnamed value if no member is.
        /// </summary>
        private DirectSortEnum _sort;
        /// <summary>
        /// Null until assigned, which is a different state from an assigned filter set that filters
        /// nothing.
        /// </summary>
        private CrsFilterSet _filter;
        private bool _onlyChange;
        private bool _readonly;
        private bool _isEditGroup;
        private CrsSearch _cs;
        private bool _isEdit;
        private bool _showThrsep;
        /// <summary>
        /// Because it is readonly, _width can be set only in a field initializer or a constructor
        /// and stays fixed afterwards. If neither sets it, it remains 0.
        /// </summary>
        private readonly int _width;

        /// <summary>
        /// An IContainer disposes every component added to it when the container itself is
        /// disposed.
        /// </summary>
        private IContainer components;
        private PanelControl panelControl4;
        private PanelControl panelControl2;
        private XtraScrollableControl xtraScrollableControl1;
        private GroupControl groupControl9;
        /// <summary>
        /// Each GridControl here is declared next to a GridView. A GridControl draws through
        /// whichever view is set as its MainView. A GridColumn shows data only once it is in a
        /// view's Columns collection and its FieldName matches a property of the bound rows.
        /// </summary>
        private GridControl gridControl5;
        private GridView gridView5;
        private GridColumn colVidClText;
        /// <summary>
        /// A RepositoryItemButtonEdit is an in-place editor setting, not a control. One repository
        /// item can be assigned as ColumnEdit to several columns, and the grid creates the real
        /// editor only while a cell is being edited.
        /// </summary>
        private RepositoryItemButtonEdit repositoryItemButtonEdit5;
        private GridColumn colCitizenShipText1;
        private GridColumn colCitizenShip1;
        private GridColumn colId1;
        private GridColumn colReasonNoIdText1;
        private GridColumn colReasonNoIdDesc1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private GridColumn colClNameTypeText;
        private GridColumn colClNameLat;
        private GridColumn colAddressTypeText1;
        private GridColumn colAddressCountryCode;
        private GridColumn colAddressFix;
        private GridColumn colAddressFixAdd;
        private GridColumn colAddressFree;
        private GridColumn colVidCl;
        private GridColumn colNameType;
        private GridColumn colAddressType1;
        private GridColumn colBirthData;
        private GridColumn colReasonNoBirthData;
        private GridColumn colReasonNoBirthDataCode;
        private GridColumn colInn;
        private GridColumn colReasonNoInnText;
        private GridColumn colReasonNoInnCode;
        private GridColumn colNameClCyr;
        private GridColumn colConfirmDiffCountryText;
        private GridColumn colConfirmDiffCountry;
        private GridColumn colReasonNoId;
        private GroupControl groupControl8;
        private OiButtonEdit buttonEdit22;
        private OiTextEdit textEdit39;
        private LabelControl labelControl39;
        private GroupControl groupControl7;
        private GridControl gridControl4;
        private GridView gridView4;
        private GridColumn colAddressTypeText;
        private RepositoryItemButtonEdit repositoryItemButtonEdit3;
        private GridColumn colCountryText;
        private GridColumn colCountryCode;
        private GridColumn colFizAddress;
        private GridColumn colFixAddressAdd;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private GridColumn colFreeAddress;
        private GridColumn colAddressType;
        private GroupControl groupControl6;
        private OiButtonEdit buttonEdit17;
        private OiButtonEdit buttonEdit16;
        private OiButtonEdit buttonEdit21;
        private OiButtonEdit buttonEdit20;
        private OiButtonEdit buttonEdit19;
        private LabelControl labelControl38;
        private OiTextEdit textEdit32;
        private OiTextEdit textEdit33;
        private OiTextEdit textEdit34;
        private OiTextEdit textEdit35;
        private OiTextEdit textEdit36;
        private OiTextEdit textEdit37;
        private OiTextEdit textEdit38;
        private OiButtonEdit buttonEdit18;
        private OiTextEdit textEdit42;
        private LabelControl labelControl31;
        private LabelControl labelControl32;
        private LabelControl labelControl33;
        private LabelControl labelControl34;
        private LabelControl labelControl35;
        private LabelControl labelControl36;
        private LabelControl labelControl37;
        private GroupControl groupControl5;
        private OiTextEdit textEdit31;
        private OiTextEdit textEdit30;
        private OiTextEdit textEdit29;
        private OiTextEdit textEdit28;
        private OiTextEdit textEdit27;
        private OiTextEdit textEdit25;
        private OiTextEdit textEdit24;
        private OiButtonEdit buttonEdit15;
        private OiButtonEdit buttonEdit14;
        private OiTextEdit textEdit22;
        private OiButtonEdit buttonEdit13;
        private OiTextEdit textEdit21;
        private LabelControl labelControl30;
        private LabelControl labelControl29;
        private LabelControl labelControl28;
        private LabelControl labelControl27;
        private LabelControl labelControl26;
        private LabelControl labelControl25;
        private LabelControl labelControl24;
        private GroupControl groupControl4;
        private GridControl gridControl3;
        private GridView gridView3;
        private GridColumn gridColumn1;
        private RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private RepositoryItemTextEdit repositoryItemTextEdit4;
        private GridColumn gridColumn6;
        private GroupControl groupControl3;
        private GridControl gridControl2;
        private GridView gridView2;
        private GridColumn colCitizenShipText;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private GridColumn colCitizenShip;
        private GridColumn colId;
        private GridColumn colReasonNoIdText;
        private GridColumn colReasonNoIdDesc;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private GridColumn colReasonNoIdCode;
        private GroupControl groupControl2;
        private LabelControl labelControl23;
        private OiButtonEdit buttonEdit11;
        private OiTextEdit textEdit14;
        private GroupControl groupControl1;
        private GroupControl groupControl100;
        private GroupControl groupControl101;
        private OiTextEdit textEdit8;
        private LabelControl labelControl6;
        private OiTextEdit textEdit13;
        private LabelControl labelControl7;
        private OiButtonEdit buttonEdit5;
        private OiButtonEdit buttonEdit10;
        private GroupControl gcAccount;
        private OiTextEdit textEdit20;
        private OiTextEdit textEdit19;
        private OiTextEdit textEdit18;
        private OiTextEdit textEdit17;
        private OiTextEdit textEdit16;
        private OiButtonEdit buttonEdit12;
        private OiTextEdit textEdit15;
        private OiTextEdit textEdit12;
        /// <summary>
        /// OiDateEdit resolves to DrasaVex.Client.Main.Controller.OverridedUIC.OiDateEdit through
        /// the using alias. C# checks an alias before the types brought in by using-namespace
        /// directives, so a same-named type in another imported namespace does not make the name
        /// ambiguous.
        /// </summary>
        private OiDateEdit dateEdit1;
        private OiTextEdit textEdit11;
        private OiTextEdit textEdit10;
        private OiTextEdit textEdit9;
        private OiTextEdit textEdit7;
        private OiTextEdit textEdit5;
        private OiTextEdit textEdit4;
        private OiTextEdit textEdit3;
        private OiTextEdit textEdit2;
        private OiTextEdit textEdit1;
        private LabelControl labelControl17;
        private OiButtonEdit buttonEdit9;
        private OiButtonEdit buttonEdit8;
        private OiButtonEdit buttonEdit7;
        private OiButtonEdit buttonEdit6;
        private OiButtonEdit buttonEdit4;
        private OiButtonEdit buttonEdit3;
        private OiButtonEdit buttonEdit2;
        private OiButtonEdit buttonEdit1;
        private LabelControl labelControl21;
        private LabelControl labelControl22;
        private LabelControl labelControl19;
        private LabelControl labelControl18;
        private LabelControl labelControl16;
        private LabelControl labelControl15;
        private LabelControl labelControl14;
        private LabelControl labelControl13;
        private LabelControl labelControl11;
        private LabelControl labelControl10;
        private LabelControl labelControl9;
        private LabelControl labelControl8;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private LabelControl lRez;
        private OiTextEdit vCorrDocRefId;
        private OiTextEdit vDocRefId;
        private LabelControl lCorrDocRefId;
        private LabelControl lDocRefId;
        private OiButtonEdit beDel;
        private LabelControl nameDel;
        private PanelControl panelControl5;
        private LabelControl labelControl3;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        /// <summary>
        /// A BindingSource sits between a data source and the controls bound to it. Replacing its
        /// DataSource or calling ResetBindings refreshes every bound control, and Current follows
        /// the position it tracks. The same applies to the other BindingSource fields below.
        /// </summary>
        private BindingSource crsErrorSheets;
        private BindingSource crsErrorOneSheetList;
        private BindingSource citizenShipFlBindingSource;
        private BindingSource citizenshipUlBindingSource;
        private BindingSource addressBindingSource;
        private BindingSource controlPersonBindingSource;
        private BindingSource crsSheetBindingSource;
        /// <summary>
        /// Unlike most editors declared here, this is a plain DevExpress ComboBoxEdit rather than
        /// an Oi-prefixed type.
        /// </summary>
        private ComboBoxEdit comboBoxEdit1;
        private GridColumn colForeignPhone;
        private GridColumn colForeignAddress;
        private GroupControl groupControl10;
        private GroupControl groupControl11;
        private OiTextEdit oiTextEdit4;
        private OiTextEdit oiTextEdit3;
        private OiTextEdit oiTextEdit2;
        private OiTextEdit oiTextEdit1;
        private LabelControl labelControl43;
        private LabelControl labelControl41;
        private LabelControl labelControl40;
        private LabelControl labelControl44;
        private LabelControl labelControl50;
        private OiTextEdit oiTextEdit20;
        private LabelControl labelControl45;
        private LabelControl labelControl46;
        private LabelControl labelControl47;
        private LabelControl labelControl48;
        private LabelControl labelControl49;
        private OiTextEdit oiTextEdit15;
        private OiTextEdit oiTextEdit16;
        private OiTextEdit oiTextEdit17;
        private OiTextEdit oiTextEdit18;
        /// <summary>
        /// A BarManager owns bars and bar items and draws bars into its BarDockControls. The four
        /// BarDockControls that follow mark the top, bottom, left and right edges where bars can
        /// dock.
        /// </summary>
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        /// <summary>
        /// A DockManager handles docking, floating and auto-hide for its panels. Controls placed in
        /// a DockPanel go into its ControlContainer, here dockPanel1_Container, rather than
        /// directly onto the panel.
        /// </summary>
        private DockManager dockManager1;
        private DockPanel dockPanel1;
        private ControlContainer dockPanel1_Container;
        private PanelControl panelControl1;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn gridColumn7;
        private GridColumn colId2;
        private GridColumn colDocId;
        private GridColumn colDocRefId;
        private GridColumn colCorrRefId;
        private GridColumn colModeWork;
        private GridColumn colPayerNo;
        private GridColumn colCaption;
        private GridColumn colFormVersion;
        private GridColumn colNumSheet;
        private GridColumn colHasError;
        /// <summary>
        /// A StandaloneBarDockControl lets a bar dock at any spot inside the layout, for example
        /// within a panel, instead of only at a form edge.
        /// </summary>
        private StandaloneBarDockControl standaloneBarDockControl1;
        private Bar bar1;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItem7;
        /// <summary>
        /// A PopupMenu needs a BarManager as its Manager in order to display. It lists links to
        /// BarItems rather than the items themselves, so one BarButtonItem can appear both on a bar
        /// and in the menu while raising the same ItemClick.
        /// </summary>
        private PopupMenu popupMenu1;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barButtonItem10;
        private BindingSource crsSheetCoinBindingSource;
        private GroupControl groupControl12;
        private GridControl gridControl6;
        private GridView gridView6;
        private GridColumn gridColumn8;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private GridColumn gridColumn11;
        private GridColumn gridColumn12;
        private GridColumn gridColumn13;
        private GridColumn gridColumn14;
        private GridColumn gridColumn15;
        private GridColumn gridColumn16;
        private GridColumn gridColumn17;
        private GridColumn gridColumn18;
        private BarButtonItem bbUtoch;
        private GridColumn gridColumn20;
        private GridColumn gridColumn19;
        private GridColumn gridColumn21;
        /// <summary>
        /// A CheckEdit holds a bool by default. With AllowGrayed enabled it can also hold null as a
        /// third state, which readers of its value have to handle.
        /// </summary>
        private CheckEdit checkEdit1;
        private CheckEdit checkEdit2;
        private LabelControl labelControl42;
        private GridColumn colExcluded;
        private GroupControl groupControl13;
        private OiTextEdit oiTextEdit14;
        private LabelControl labelControl52;
        private GridColumn gridColumn25;
        private GridColumn gridColumn26;
        private GridColumn gridColumn27;
        private GridColumn gridColumn22;
        private GridColumn gridColumn23;
        private GridColumn gridColumn24;
        private GridColumn gridColumn28;
        private GridColumn gridColumn29;
        private LabelControl labelControl56;
        private LabelControl labelControl55;
        private LabelControl labelControl54;
        private OiTextEdit oiTextEdit28;
        private OiTextEdit oiTextEdit27;
        private OiTextEdit oiTextEdit26;
        private OiTextEdit oiTextEdit5;
        private OiButtonEdit oiButtonEdit1;
        private LabelControl labelControl51;
        private OiTextEdit oiTextEdit7;
        private OiButtonEdit oiButtonEdit3;
        private OiTextEdit oiTextEdit6;
        private OiButtonEdit oiButtonEdit2;
        private LabelControl labelControl57;
        private LabelControl labelControl53;
        private OiDateEdit oiDateEdit1;
        private LabelControl labelControl58;
        private LabelControl labelControl59;
        private OiTextEdit oiTextEdit9;
        private OiButtonEdit oiButtonEdit4;
        private LabelControl labelControl60;
        private GridControl gridControl7;
        private GridView gridView7;
        private RepositoryItemTextEdit repositoryItemTextEdit5;
        private LabelControl labelControl61;
        private OiTextEdit oiTextEdit10;
        private OiButtonEdit oiButtonEdit5;
        private OiButtonEdit oiButtonEdit7;
        private OiTextEdit oiTextEdit12;
        private LabelControl labelControl63;
        private LabelControl labelControl62;
        private OiTextEdit oiTextEdit21;
        private OiTextEdit oiTextEdit22;
        private LabelControl labelControl65;
        private OiTextEdit oiTextEdit13;
        private OiTextEdit oiTextEdit19;
        private LabelControl labelControl64;
        private OiTextEdit oiTextEdit23;
        private OiButtonEdit oiButtonEdit8;
        private BindingSource crsAuditSource;
        private GridColumn colName;
        private GridColumn colInn1;
        private RepositoryItemTextEdit repositoryItemTextEdit6;
        private GridColumn colKpp;
        private RepositoryItemTextEdit repositoryItemTextEdit7;
        private GridColumn gridColumn30;
        private GridColumn gridColumn31;
        private GridColumn gridColumn32;
        private GridColumn gridColumn33;
        private GridColumn gridColumn34;
        private GridColumn gridColumn35;
        private OiDateEdit oiDateEdit4;
        private OiDateEdit oiDateEdit3;
        private OiDateEdit oiDateEdit2;
        private LabelControl labelControl12;
        private LabelControl labelControl66;
        private GridControl gridControl8;
        private GridView gridView8;
        private RepositoryItemTextEdit repositoryItemTextEdit8;
        private RepositoryItemTextEdit repositoryItemTextEdit9;
        private RepositoryItemTextEdit repositoryItemTextEdit10;
        private BindingSource crsDulSource;
        private GridColumn colDul;
        private GridColumn colJur;
        private RepositoryItemButtonEdit repositoryItemButtonEdit4;
        private OiTextEdit oiTextEdit8;
        private GridColumn gridColumn36;
        private LabelControl labelControl20;
        private OiTextEdit oiTextEdit11;
        private LabelControl labelControl67;
        private OiDateEdit oiDateEdit5;
        /// <summary>
        /// A GroupControl draws a captioned border around the controls in its Controls collection.
        /// The date edit, text edits and labels after it appear inside that border only once they
        /// are added there.
        /// </summary>
        private GroupControl groupControl14;
        private OiTextEdit oiTextEdit29;
        private OiDateEdit oiDateEdit6;
        private OiTextEdit oiTextEdit25;
        private OiTextEdit oiTextEdit24;
        private LabelControl labelControl70;
        private LabelControl labelControl69;
        private LabelControl labelControl68;
    }
}
