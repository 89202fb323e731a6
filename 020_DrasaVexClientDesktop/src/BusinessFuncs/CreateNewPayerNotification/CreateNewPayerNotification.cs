/*
 * Runs a DevExpress wizard that gathers signer details, the party the notice is made for,
 * licenses, contacts and an Excel file path, then creates notice documents for the reporting slot
 * passed to the constructor. The constructor fetches the taxpayer, report stream and period for
 * that slot, fills lookups and restores earlier entries from LocalSettings. The two
 * property-change handlers turn the text picked in the editors into codes and switch the on-behalf
 * tab on or off. Moving forward onto the process page validates the input, runs processing
 * synchronously, then saves the entries back to LocalSettings. createNewDoc creates the first
 * document from scratch and builds each later one from the first document's slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraWizard;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Desktop.BusinessFuncs.CreateFatcaNotification;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.CrsDocument.GroupCreationNotice;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.ReportStreamOfrLicense.Edit;
using DrasaVex.Domain.TaxPayer.Info;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;

namespace DrasaVex.Client.Desktop.BusinessFuncs.CreateNewPayerNotification
{
    public partial class CreateNewPayerNotification : XtraForm
    {
        private bool _cancelFlag = false;
        private NavigatorReportSlotInfo _newSlot;
        /// <summary>
        /// Id of the first document saved by createNewDoc. It stays Guid.Empty until then, and
        /// later calls fetch that document's slot to build their reports.
        /// </summary>
        private Guid _firstDoc = Guid.Empty;
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private B2KeyBindingContainer _bk;
        private B2KeyBindingContainer _bkChild;
        private B2DynamicContainer _dc;
        private TaxPayerInfo _taxPayer;
        private ReportPeriodInfo _periodInfo;
        private ReportStreamInfo _reportStream;
        private bool _wizardResult;
        private string _reportId = null;
        private bool _isCreatedDoc;
        /// <summary>
        /// Rows of the "dict_vidl" dictionary for the current form number, shown in the popup grid.
        /// </summary>
        private List<ListRef> _listLic;
        /// <summary>
        /// Stays 0 in the code shown here.
        /// </summary>
        private short _instanceNo = 0;
        private NoticeSignerEdit _doc;
        private NoticeForWhomEdit _somebody;
        private NoticeLicEditList _lics;
        private NoticeContactEditList _contacts;
        /// <summary>
        /// Pairs of (Alpha2, ShortName). The lookup stores Item2, the name, so
        /// SomebodyOnPropertyChanged has to map the name back to a code.
        /// </summary>
        private List<Tuple<string, string>> _country;
        /// <summary>
        /// Pairs of (Code, FullName) sorted by OrderNum. The region lookup stores Item1, the code,
        /// and shows Item2.
        /// </summary>
        private List<Tuple<string, string>> _region;
        /// <summary>
        /// When true, the next createNewDoc call creates a brand-new document instead of
        /// instantiating one from the first document's slot. That call resets it to false.
        /// </summary>
        private bool _firstInstance = false;
        private CancellationTokenSource _cts;
        private string _fileExcel;
        private int _totalCount;
        private int _successCount;
        private int _errorCount;

        private IContainer components;
        private WizardControl wizardControl1;
        private WelcomeWizardPage welcomeWizardPage1;
        private WizardPage wpSettings;
        private CompletionWizardPage completionWizardPage1;
        private WizardPage wpProcess;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private LabelControl period;
        private LabelControl stream;
        private LabelControl tp;
        private LabelControl tp2;
        private RichTextBox logBox;
        private PanelControl panCancel;
        private PanelControl panPB;
        private ProgressBarControl progressBar;
        private SimpleButton btnCancel;
        private BindingSource NoticeSign;
        private TabPane tabPane1;
        private TabNavigationPage tabNavigationPage2;
        private TabNavigationPage tabNavigationPage1;
        private TextEdit textEdit17;
        private TextEdit textEdit15;
        private TextEdit textEdit14;
        private TextEdit textEdit13;
        private TextEdit textEdit12;
        private TextEdit textEdit11;
        private TextEdit textEdit10;
        private LabelControl labelControl8;
        private LabelControl labelControl7;
        private LabelControl labelControl6;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private TextEdit textEdit1;
        private ComboBoxEdit comboBoxEdit1;
        private LabelControl labelControl1;
        private TabNavigationPage tabNavigationPage3;
        private GridControl gcLic;
        private GridView gvLic;
        private GridControl gcContact;
        private GridView gvContact;
        private BindingSource NoticeLics;
        private GridColumn colLicNo;
        private GridColumn colLicDate;
        private GridColumn colLicType;
        private GridColumn colLicTypeCode;
        private BindingSource NoticeContacts;
        private GridColumn colFirstName;
        private GridColumn colLastName;
        private GridColumn colMiddleName;
        private GridColumn colEmail;
        private GridColumn colPhone;
        private RepositoryItemDateEdit repositoryItemDateEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private PopupContainerControl popupContainerControl1;
        private GridControl gcPopup;
        private GridView gvPopup;
        private PopupMenu popupMenu1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private TabNavigationPage tabNavigationPage4;
        private LabelControl labelControl9;
        private DateEdit dateEdit1;
        private LabelControl labelControl10;
        private LabelControl labelControl11;
        private TextEdit textEdit16;
        private LabelControl labelControl13;
        private TextEdit textEdit2;
        private ComboBoxEdit comboBoxEdit2;
        private LabelControl labelControl12;
        private LabelControl labelControl14;
        private ButtonEdit beExcel;
        private TabNavigationPage tabNavigationPage5;
        private LabelControl labelControl15;
        private LabelControl labelControl16;
        private LabelControl labelControl17;
        private LabelControl labelControl18;
        private TextEdit textEdit20;
        private TextEdit textEdit22;
        private BindingSource NoticeSomeBody;
        private ButtonEdit buttonEdit1;
        private SearchLookUpEdit searchLookUpEdit1;
        private GridView searchLookUpEdit1View;
        private PopupContainerControl popupContainerControl2;
        private TextEdit textEdit18;
        private PopupContainerEdit popupContainerEdit1;
        private TextEdit textEdit25;
        private TextEdit textEdit24;
        private TextEdit textEdit23;
        private TextEdit textEdit21;
        private TextEdit textEdit19;
        private LabelControl labelControl25;
        private LabelControl labelControl24;
        private LabelControl labelControl23;
        private LabelControl labelControl22;
        private LabelControl labelControl21;
        private LabelControl labelControl20;
        private LabelControl labelControl19;
        private SimpleButton simpleButton1;
        private SearchLookUpEdit searchLookUpEdit2;
        private GridView searchLookUpEdit2View;
        private TextEdit textEdit26;
        private LabelControl labelControl26;
        private SimpleButton sbChoice;

        private NavigatorReportSlotInfo Slot { get; set; }
        /// <summary>
        /// Stays false in the code shown here unless set elsewhere.
        /// </summary>
        public bool WizardResult => _wizardResult;

        public CreateNewPayerNotification(NavigatorReportSlotInfo slot)
        {
            InitializeComponent();
            Slot = slot;

            // Makes the first form the application opened the owner, so the wizard stays in front
            // of it and is minimized and closed with it.
            Owner = Application.OpenForms[0];
            _wizardResult = false;

            _taxPayer = DataPortal.Fetch<TaxPayerInfo>(slot.TaxPayerId);
            _reportStream = DataPortal.Fetch<ReportStreamInfo>(slot.ReportStreamId);
            _periodInfo = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(slot.PeriodId));
            // Replaces the "YYYY" placeholder in the welcome text with the four-digit year of the
            // period end date. EndDate must have a value, or .Value throws.
            welcomeWizardPage1.IntroductionText = welcomeWizardPage1.IntroductionText.Replace("YYYY", _periodInfo.EndDate.Value.ToString("yyyy"));
            // Shows the full name when it is not blank and the short name otherwise.
            tp2.Text = $"ИНН: {_taxPayer.Inn} КПП: {_taxPayer.Kpp}{Environment.NewLine}{(string.IsNullOrWhiteSpace(_taxPayer.TaxPayerFullName) ? _taxPayer.TaxPayerShortName : _taxPayer.TaxPayerFullName)}";
            stream.Text = $"Комплект: {_reportStream.ReportStreamName}";
            period.Text = $"Период отчётности: {_periodInfo.EndDate.Value.Year.ToString()} год";

            _country = CountryInfoList.GetAllCountries().Select(s=>new Tuple<string, string>(s.Alpha2,s.ShortName)).ToList();
            searchLookUpEdit1.Properties.DataSource = _country;
            searchLookUpEdit1.Properties.DisplayMember = "Item2";
            // Because the value member is the display name, the edit value holds the country name
            // and not its code.
            searchLookUpEdit1.Properties.ValueMember = "Item2";
            _region = RegionInfoList.GetAllRegions().OrderBy(o=>o.OrderNum).Select(s=>new Tuple<string, string>(s.Code,s.FullName)).ToList();
            searchLookUpEdit2.Properties.DataSource = _region;
            searchLookUpEdit2.Properties.DisplayMember = "Item2";
            searchLookUpEdit2.Properties.ValueMember = "Item1";
            _doc = DataPortal.Create<NoticeSignerEdit>();
            _somebody = DataPortal.Create<NoticeForWhomEdit>();
            var listLic = DataPortal.Fetch<ReportStreamOfrLicenseEditList>(Slot.ReportStreamId);
            _lics = DataPortal.Create<NoticeLicEditList>();
            _contacts = DataPortal.Create<NoticeContactEditList>();
            // Earlier input is restored from LocalSettings. Any exception inside this block is
            // ignored, so the steps after the failing one are skipped and the objects keep the
            // values DataPortal.Create gave them.
            try
            {
                // ToArrayString gets the same "1114702" argument when the settings are saved, so
                // the saved and restored formats match.
                _doc.FromArrayString(LocalSettings.Instance.GroupNoticeNewPayer, "1114702");
                _somebody.FromArrayString(LocalSettings.Instance.GroupNoticeNewPayerSomeBody);
                // When the stream has licenses of its own, those are used and the saved license
                // list is ignored. The saved list is restored only when the stream has none.
                if (!listLic.Any())
                {
                    _lics.FromArrayString(LocalSettings.Instance.GroupNoticeNewPayerLics);
                }
                else
                {
                    _lics.FromListLic(listLic);
                }
                _contacts.FromArrayString(LocalSettings.Instance.GroupNoticeNewPayerContacts);
                // The creation date is always reset to now, even when an older date was restored.
                _doc.CreationDate = DateTime.Now;
                var s = LocalSettings.Instance.GroupNoticeNewPayerFile;
                // A saved Excel path is reused only if the file still exists, so a moved or
                // deleted file leaves the editor empty.
                if (!string.IsNullOrWhiteSpace(s) && File.Exists(s))
                {
                    _fileExcel = s;
                    beExcel.EditValue = _fileExcel;
                }
            }
            catch { }


            // Makes sure each grid opens with at least one row to edit, whether nothing was
            // restored or the restore failed.
            if (!_lics.Any())
            {
                AddRecord(1, gvLic);
            }
            if (!_contacts.Any())
            {
                AddRecord(2, gvContact);
            }

            NoticeLics.DataSource = _lics;
            NoticeContacts.DataSource = _contacts;
            NoticeSign.DataSource = _doc;
            NoticeSomeBody.DataSource = _somebody;
            // The handlers are attached only after the values are restored, so restoring does not
            // trigger them. That is why the state of the on-behalf tab is set by hand at the end
            // of the constructor.
            _doc.PropertyChanged += DocumentOnPropertyChanged;
            _somebody.PropertyChanged += SomebodyOnPropertyChanged;
            
            // Each dictionary row is a string array: element 0 is the code, element 1 the name and
            // element 2 the description. Missing elements become null, so a row of length 1 gives
            // Name = null and Desc = null.
            _listLic = B2DictionaryContainer.GetListRef(Convert.ToInt32(slot.DocFormNum), "dict_vidl").Select(s => new ListRef { Code = s[0], Name = s.Length > 1 ? s[1] : null, Desc = s.Length > 2 ? s[2] : null }).ToList();
            gcPopup.DataSource = _listLic;
            // Hides popup column 2 and fixes column 0 at 40 pixels. A memo editor on column 1 lets
            // long names wrap.
            gvPopup.Columns[2].Visible = false;
            gvPopup.Columns[0].OptionsColumn.FixedWidth = true;
            gvPopup.Columns[0].Width = 40;
            gvPopup.Columns[1].ColumnEdit=new RepositoryItemMemoEdit();
            // The tab for the party the notice is made for is usable only when ForCode is "2".
            tabNavigationPage5.Enabled = _doc.ForCode == "2";
            tabPane1.Refresh();
        }

        /// <summary>
        /// Derives coded values from the text chosen in the signer editors. A blank value clears
        /// the code.
        /// </summary>
        private void DocumentOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var t = sender as NoticeSignerEdit;
            if (t != null)
            {
                if (e.PropertyName == NoticeSignerEdit.SignProperty.Name)
                {
                    if (string.IsNullOrWhiteSpace(_doc.Sign))
                    {
                        _doc.SignCode = null;
                    }
                    else
                    {
                        // Only the exact text "Руководитель организации" (head of the
                        // organization) gives "1". Any other non-blank text gives "2".
                        _doc.SignCode = _doc.Sign == "Руководитель организации" ? "1" : "2";
                    }
                }
                if (e.PropertyName == NoticeSignerEdit.ForProperty.Name)
                {
                    if (string.IsNullOrWhiteSpace(_doc.For))
                    {
                        _doc.ForCode = null;
                    }
                    else
                    {
                        // "от собственного имени" (on its own behalf) gives "1" and any other
                        // non-blank text gives "2". The tab and repaint below run for every change
                        // of For, including clearing it, which disables the tab.
                        _doc.ForCode = _doc.For == "от собственного имени" ? "1" : "2";
                    }
                    tabNavigationPage5.Enabled = _doc.ForCode == "2";
                    tabPane1.Refresh();
                }
            }
        }

        /// <summary>
        /// Keeps CountryCode in step with the country name chosen in the lookup.
        /// </summary>
        private void SomebodyOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var t = sender as NoticeForWhomEdit;
            if (t != null)
            {
                if (e.PropertyName == NoticeForWhomEdit.CountryProperty.Name)
                {
                    if (string.IsNullOrWhiteSpace(_somebody.Country))
                    {
                        _somebody.CountryCode = null;
                    }
                    else
                    {
                        // Looks up the tuple whose name matches. For example, a name stored as
                        // ("XX", name) sets CountryCode to "XX", and a name not in _country clears
                        // the code.
                        var s = _country.FirstOrDefault(f => f.Item2 == _somebody.Country);
                        if (s != null)
                        {
                            _somebody.CountryCode = s.Item1;
                        }
                        else
                        {
                            _somebody.CountryCode = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the signer fields, the Excel path and both grid lists. Address, Country and Name
        /// of the other party are required only when ForCode is "2". On failure it shows one
        /// message asking the user to fill the bold required fields on all tabs, then returns
        /// false.
        /// </summary>
        private bool Validate()
        {
            if (!_doc.CreationDate.HasValue || string.IsNullOrWhiteSpace(_doc.Sign) || string.IsNullOrWhiteSpace(_doc.FirstName) || string.IsNullOrWhiteSpace(_doc.LastName) ||
                string.IsNullOrWhiteSpace(_doc.Position) || string.IsNullOrWhiteSpace(_doc.Email) || string.IsNullOrWhiteSpace(_doc.ForCode) || string.IsNullOrWhiteSpace(_fileExcel) ||
                (_doc.ForCode == "2" && (string.IsNullOrWhiteSpace(_somebody.Address) || string.IsNullOrWhiteSpace(_somebody.Country) || string.IsNullOrWhiteSpace(_somebody.Name))) ||
                !_lics.IsValid() || !_contacts.IsValid())
            {
                OiDialogs.ErrorMsgBox("Заполните обязательные параметры во всех вкладках (выделены жирным) и нажмите \"Далее\" для начала процесса.", null);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Acts only on forward moves. e.Page is the page being entered and e.PrevPage the page
        /// being left.
        /// </summary>
        private void wizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            if (e.Direction != Direction.Forward)
            {
                return;
            }
            if (e.Page == wpProcess)
            {
                // Commits any cell still being edited in the grids, so the list validation sees
                // the latest values.
                gvLic.CloseEditor();
                gvContact.CloseEditor();
                if (!Validate())
                {
                    // Cancelling the page change keeps the wizard on the current page so the user
                    // can fix the input.
                    e.Cancel = true;
                    return;
                }
                // Navigation is turned off while processing runs on the UI thread. DoEvents
                // repaints the page first so the disabled buttons show.
                e.Page.AllowNext = false;
                e.Page.AllowBack = false;
                e.Page.AllowCancel = false;
                System.Windows.Forms.Application.DoEvents();
                CreateNewPayerNotification_Load(this, EventArgs.Empty); // sets the first instance, then runs ProcessGromova
                try
                {
                    // Entries are saved only after validation passed and processing returned.
                    // Failures while saving are ignored.
                    LocalSettings.Instance.GroupNoticeNewPayer = _doc.ToArrayString("1114702");
                    LocalSettings.Instance.GroupNoticeNewPayerSomeBody = _somebody.ToArrayString();
                    LocalSettings.Instance.GroupNoticeNewPayerLics = _lics.ToArrayString();
                    LocalSettings.Instance.GroupNoticeNewPayerContacts = _contacts.ToArrayString();
                    LocalSettings.Instance.GroupNoticeNewPayerFile = _fileExcel;
                }
                catch { }

                // Lets pending UI messages run before the navigation buttons are turned back on.
                System.Windows.Forms.Application.DoEvents();
                e.Page.AllowNext = true;
                e.Page.AllowBack = true;
                e.Page.AllowCancel = true;

            }
            // The page entered after the process page gets Next turned off.
            if (e.PrevPage == wpProcess)
            {
                e.Page.AllowNext = false;
            }
        }

        /// <summary>
        /// Creates one document and saves it as a sent report, returning a DocMan for its id. It
        /// returns null when no report object is found or the id stays empty.
        /// </summary>
        private DocMan createNewDoc()
        {
            Guid reportId = Guid.Empty;
            Guid docId = Guid.Empty;
            NavigatorReportSlotInfo slot = null;
            string formCode = "828";
            Guid formId = Guid.Parse("E8CF6F8E-347D-4366-811A-FEFBCDABF647");
            Guid versionId = Guid.Parse("B96A84DE-2A7C-4A69-8394-35081798A8BB");
            B2StandardReport stReport = null;
            var mainController = _container.Resolve<IB2DocumentManager>();

            // The first call creates a new document for the slot's stream, period and taxpayer,
            // and clears the flag so later calls take the else branch.
            if (_firstInstance)
            {
                _firstInstance = false;
                reportId = mainController.CreateNewDocument(Slot.ReportStreamId, Slot.PeriodId, formId, Slot.TaxPayerId.Value, formCode, versionId);
            }
            else
            {
                // Later calls load the slot of the first saved document and instantiate a report
                // from it, wrapping the result in a new B2StandardReport.
                if (slot == null)
                {
                    slot = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(_firstDoc));
                }
                reportId = mainController.InstantiateReport(slot, false, 0);
                var reportParams = new ReportParams(reportId.ToString(), reportId.ToString(), false);
                stReport = new B2StandardReport(reportParams, null);
            }

            if (stReport == null)
            {
                // After CreateNewDocument the report is looked up in the loaded report list by its
                // id. When no entry matches, nothing is saved and null is returned.
                stReport = B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId.ToString());
            }
            if (stReport != null)
            {
                B2KeyBindingContainer bk = B2KeyBindingContainer.GetContainer(reportId.ToString());
                // Clears the edit flags on the report's binding container, marks the report as
                // sent, saves it, then reads the document id from the report parameters.
                bk.ClearIsEdited(false);
                stReport.CalcStatus = DocCheckStatus.SENDED;
                stReport.SaveReport(true, true, true, false, true);
                docId = new Guid(stReport.ReportPar.DocId);
                // Only the first saved document is remembered, so every later document is built
                // from that one's slot.
                if (_firstDoc == Guid.Empty)
                {
                    _firstDoc = docId;
                }
                // Removes the report from the loaded report list once it has been saved.
                B2StandardReport.ClearReport(stReport.ReportPar.ReportId);
            }
            if (!Guid.Empty.Equals(docId))
            {
                return new DocMan(docId);
            }
            return null;
        }

        /// <summary>
        /// Writes to the log box from any thread. Invoke blocks the caller until WriteToLog has run
        /// on the UI thread that owns logBox.
        /// </summary>
        private void threadWriteToLog(string text, Color color, bool addNewLine = false)
        {
            logBox.Invoke(new MethodInvoker(
                              () =>
                              {
                                  WriteToLog(text, color, addNewLine);
                              }));
        }
    }
}
