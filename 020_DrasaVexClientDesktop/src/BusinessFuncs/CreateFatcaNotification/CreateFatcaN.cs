/*
 * Runs a wizard dialog that prepares a notice for the first of the given navigator report slots.
 * The constructor loads that slot's taxpayer, legal person, report stream and period, fills the
 * header labels, and builds the signer, licence and contact objects from saved local settings or
 * from the stream's licences. It then binds those objects to the form's grids and loads the
 * reference dictionaries for the document form. Validate gates the start of processing, WriteToLog
 * and btnCancel_Click serve the progress page, and SetComment turns values read from the binding
 * containers into a note and a cell value on a created document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.CrsDocument.GroupCreationNotice;
using DrasaVex.Domain.DocForm.Info;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.ReportStreamOfrLicense.Edit;
using DrasaVex.Domain.TaxPayer.Info;
using Prism.Events;

namespace DrasaVex.Client.Desktop.BusinessFuncs.CreateFatcaNotification
{
    public partial class CreateFatcaN : XtraForm
    {
        /// <summary>
        /// Resolved from the global service locator when the form is constructed, so the locator
        /// must already be configured.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Raised only by btnCancel_Click after the user confirms; it is a request to stop, not an
        /// immediate stop.
        /// </summary>
        private bool _cancelFlag;
        private NavigatorReportSlotInfo _newSlot;
        private Guid _firstDoc;
        private B2KeyBindingContainer _bk;
        private B2KeyBindingContainer _bkChild;
        private B2DynamicContainer _dc;
        private TaxPayerInfo _taxPayer;
        private LegalPersonInfo _legalPerson;
        private ReportPeriodInfo _periodInfo;
        private ReportStreamInfo _reportStream;
        /// <summary>
        /// Each list holds dictionary rows as string arrays, loaded in the constructor by
        /// dictionary name for this document form's number.
        /// </summary>
        private List<string[]> _dict_zv;
        private List<string[]> _d04;
        private List<string[]> _dict_pool_type;
        private List<string[]> _d07;
        private List<string[]> _dict_tip_rep;
        private List<string[]> _d04gr;
        private List<string[]> _dict_vlad_type;
        private List<string[]> _vybor;
        private List<string[]> _kod_dul;
        private List<string[]> _dict_tsh;
        /// <summary>
        /// Slot is the first element of the constructor's list; _slots keeps the whole list.
        /// </summary>
        private NavigatorReportSlotInfo Slot { get; set; }
        private List<NavigatorReportSlotInfo> _slots { get; set; }
        private bool _isPif;
        /// <summary>
        /// Starts false and is exposed read-only through WizardResult.
        /// </summary>
        private bool _wizardResult;

        /// <summary>
        /// These three are readonly and set only in the constructor from the DocFormInfo fetched
        /// for newDocForm.
        /// </summary>
        private readonly Guid _newDocType;
        private readonly Guid _newDocForm;
        private readonly string _newDocFormNum;
        private string _reportId;
        private bool _isCreatedDoc;
        private List<ListRef> _listLic;

        private short _instanceNo;
        private NoticeSignerEdit _doc;
        private NoticeLicEditList _lics;
        private NoticeContactEditList _contacts;
        /// <summary>
        /// Created empty at the end of the constructor.
        /// </summary>
        private Dictionary<string, AccountGroup> _accountDict;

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
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private TabNavigationPage tabNavigationPage4;
        private LabelControl labelControl9;
        private DateEdit dateEdit1;
        private LabelControl labelControl10;
        private LabelControl labelControl11;
        private SimpleButton sbChoice;
        private PanelControl panelControl1;
        private SimpleButton simpleButton1;

        /// <summary>
        /// The slot list must contain at least one element, because slot[0] is read; every header
        /// value comes from that first slot.
        /// </summary>
        public CreateFatcaN(List<NavigatorReportSlotInfo> slot, Guid newDocForm)
        {
            InitializeComponent();
            Slot = slot[0];
            _slots = slot;
            // The first open application form becomes the owner, so this dialog stays tied to it.
            Owner = Application.OpenForms[0];
            _wizardResult = false;
            _taxPayer = DataPortal.Fetch<TaxPayerInfo>(Slot.TaxPayerId);
            // Needs the taxpayer to have a legal person id; .Value throws if it is null.
            _legalPerson = DataPortal.Fetch<LegalPersonInfo>(new LegalPersonByID(_taxPayer.LegalPersonId.Value));
            _reportStream = DataPortal.Fetch<ReportStreamInfo>(Slot.ReportStreamId);
            _periodInfo = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(Slot.PeriodId));
            // Replaces the "YYYY" placeholder in the welcome text with the four-digit year of the
            // period's end date.
            welcomeWizardPage1.IntroductionText = welcomeWizardPage1.IntroductionText.Replace("YYYY", _periodInfo.EndDate.Value.ToString("yyyy"));

            // The full taxpayer name is shown unless it is blank, in which case the short name is
            // used.
            tp2.Text = "ИНН: " + _taxPayer.Inn + " КПП: " + _taxPayer.Kpp + Environment.NewLine + (String.IsNullOrWhiteSpace(_taxPayer.TaxPayerFullName) ? _taxPayer.TaxPayerShortName : _taxPayer.TaxPayerFullName);
            stream.Text = "Комплект: " + _reportStream.ReportStreamName;
            period.Text = "Период отчётности: " + _periodInfo.EndDate.Value.Year + " год";

            _newDocForm = newDocForm;

            var docFormInfo = DataPortal.Fetch<DocFormInfo>(newDocForm);
            _newDocType = docFormInfo.DocTypeId;
            _newDocFormNum = docFormInfo.FormNum.ToString();

            // Licences configured for the report stream; when there are any, they take precedence
            // over the saved licence list.
            var lics = DataPortal.Fetch<ReportStreamOfrLicenseEditList>(Slot.ReportStreamId);
            _doc = DataPortal.Create<NoticeSignerEdit>();
            _lics = DataPortal.Create<NoticeLicEditList>();
            _contacts = DataPortal.Create<NoticeContactEditList>();

            try
            {
                // Restores the signer fields previously saved in local settings.
                _doc.FromArrayString(LocalSettings.Instance.GroupNoticeFatcaDoc, "");

                if (!lics.Any())
                {
                    _lics.FromArrayString(LocalSettings.Instance.GroupNoticeFatcaDocLics);
                }
                else
                {
                    _lics.FromListLic(lics);

                }

                // Contacts always come from local settings, whatever the licence source.
                _contacts.FromArrayString(LocalSettings.Instance.GroupNoticeFatcaDocContacts);
                // The creation date is reset to now, replacing any date restored from settings.
                _doc.CreationDate = DateTime.Now;
            }
            catch
            {
            }

            // Runs only when neither the stream nor saved settings produced any licence, so the
            // grid does not open empty.
            if (!_lics.Any())
            {
                AddRecord(1, gvLic);
            }

            if (!_contacts.Any())
            {
                AddRecord(2, gvContact);
            }

            // Binding happens after the lists are filled, so the grids show restored or added
            // rows.
            NoticeLics.DataSource = _lics;
            NoticeContacts.DataSource = _contacts;

            NoticeSign.DataSource = _doc;

            // Subscribed after the restore, so a Sign value loaded from settings does not trigger
            // recalculation of SignCode; only later edits do.
            _doc.PropertyChanged += DocumentOnPropertyChanged;

            // Each dictionary row becomes a ListRef: element 0 is the code, element 1 the name and
            // element 2 the description, with missing elements left null; a two-element row gets a
            // null Desc.
            _listLic = DrasaVex.Client.Main.Controller.Bindings.B2DictionaryContainer.GetListRef(Convert.ToInt32(_newDocFormNum), "dict_vidl").Select(s => new ListRef { Code = s[0], Name = s.Length > 1 ? s[1] : null, Desc = s.Length > 2 ? s[2] : null }).ToList();
            gcPopup.DataSource = _listLic;
            // The popup grid hides its third column and fixes the width of its first.
            gvPopup.Columns[2].Visible = false;
            gvPopup.Columns[0].OptionsColumn.FixedWidth = true;

            // The form number is parsed back from its string form with Convert.ToInt32 for every
            // dictionary lookup.
            _dict_zv = DrasaVex.Client.Main.Controller.Bindings.B2DictionaryContainer.GetListRef(Convert.ToInt32(_newDocFormNum), "dict_zv");
            _d04 = DrasaVex.Client.Main.Controller.Bindings.B2DictionaryContainer.GetListRef(Convert.ToInt32(_newDocFormNum), "d04");
            _dict_pool_type = DrasaVex.Client.Main.Controller.Bindings.B2DictionaryContainer.GetListRef(Convert.ToInt32(_newDocFormNum), "dict_pool_type");
            _d07 = DrasaVex.Client.Main.Controller.Bindings.B2DictionaryContainer.GetListRef(Convert.ToInt32(_newDocFormNum), "d07");
            _dict_tip_rep = DrasaVex.Client.Main.Controller.Bindings.B2DictionaryContainer.GetListRef(Convert.ToInt32(_newDocFormNum), "dict_tip_rep");
            _d04gr = DrasaVex.Client.Main.Controller.Bindings.B2DictionaryContainer.GetListRef(Convert.ToInt32(_newDocFormNum), "d04gr");
            _dict_vlad_type = DrasaVex.Client.Main.Controller.Bindings.B2DictionaryContainer.GetListRef(Convert.ToInt32(_newDocFormNum), "dict_vlad_type");
            _vybor = DrasaVex.Client.Main.Controller.Bindings.B2DictionaryContainer.GetListRef(Convert.ToInt32(_newDocFormNum), "vybor");
            _kod_dul = DrasaVex.Client.Main.Controller.Bindings.B2DictionaryContainer.GetListRef(Convert.ToInt32(_newDocFormNum), "kod_dul");
            _dict_tsh = DrasaVex.Client.Main.Controller.Bindings.B2DictionaryContainer.GetListRef(Convert.ToInt32(_newDocFormNum), "dict_tsh");
            _accountDict = new Dictionary<string, AccountGroup>();
        }

        public bool WizardResult
        {
            get { return _wizardResult; }
        }

        /// <summary>
        /// Keeps SignCode in step with Sign: "Руководитель организации" gives "1", any other
        /// non-blank value gives "2", and a blank value clears the code.
        /// </summary>
        private void DocumentOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var doc = sender as NoticeSignerEdit;
            // The sender is only type-checked; the update is always written to _doc.
            if (doc != null && e.PropertyName == NoticeSignerEdit.SignProperty.Name)
            {
                if (string.IsNullOrWhiteSpace(_doc.Sign))
                {
                    _doc.SignCode = null;
                }
                else
                {
                    _doc.SignCode = _doc.Sign == "Руководитель организации" ? "1" : "2";
                }
            }
        }

        /// <summary>
        /// Returns false with a message on the first failed check: first the required signer fields
        /// together with both lists' own validity, then the chosen employee's existence.
        /// </summary>
        private bool Validate()
        {
            if (!_doc.CreationDate.HasValue || string.IsNullOrWhiteSpace(_doc.Sign) || string.IsNullOrWhiteSpace(_doc.FirstName) || string.IsNullOrWhiteSpace(_doc.LastName) || string.IsNullOrWhiteSpace(_doc.Position) || string.IsNullOrWhiteSpace(_doc.Email) || !_lics.IsValid() || !_contacts.IsValid())
            {
                OiDialogs.ErrorMsgBox("Заполните обязательные параметры во всех вкладках (выделены жирным) и нажмите \"Далее\" для начала процесса.");
                return false;
            }

            try
            {
                // Any failure here, whether EmpId is null, not a valid Guid, or not found, is
                // treated as a missing employee.
                DataPortal.Fetch<EmployeeInfo>(new Guid(_doc.EmpId));
            }
            catch
            {
                OiDialogs.ErrorMsgBox("Выбранное должностное лицо отсутствует в БД. Выберите другое.");
                return false;
            }
            return true;
        }

        private void WriteToLog(string text, Color color, bool addNewLine = false)
        {
            logBox.SuspendLayout();
            // The colour is set before appending, so only the newly appended text takes it.
            logBox.SelectionColor = color;
            logBox.AppendText(addNewLine ? $"{text}{Environment.NewLine}" : text);
            // Scrolls to the caret so the latest entry stays visible.
            logBox.ScrollToCaret();
            logBox.ResumeLayout();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the user answers Yes.
            if (XtraMessageBox.Show("Вы уверены, что хотите прервать создание уведомления?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _cancelFlag = true;
                btnCancel.Text = @"Операция будет прервана. Подождите ...";
                // The button is disabled so the request cannot be repeated while the running work
                // notices the flag.
                btnCancel.Enabled = false;
            }

        }

        /// <summary>
        /// Builds the note from values in _bkChild, and from _bk when _isPif is set, so both
        /// containers must be assigned before this is called.
        /// </summary>
        private void SetComment(Guid docId)
        {
            var comment = "";

            //Установка примечаний
            var binding = _bkChild.GetValue2("600000200003", 0, 0, "", false);
            // The value read here picks the note form: "1" gives a person- or founder-based note,
            // "2" and "3" fixed texts, and anything else, including empty, a request-reply note.
            if (binding == "1")
            {
                // Inside the "1" case, founders are checked first, then an individual, and
                // anything else is treated as a legal entity.
                if (_bkChild.GetValue2("600000700003", 0, 0, "", false) == "2") //учредители
                {
                    comment = "Учредители " + _bkChild.GetValue2("040000600005", 0, 0, "", false);
                }
                else if (_bkChild.GetValue2("010000500006", 0, 0, "", false) == "Individual") //физ.лицо
                {
                    // The name is split on commas and padded to at least two parts, so "A,B,C"
                    // gives "ФЛ: A B" and a lone "A" gives "ФЛ: A " without an index error.
                    var fiz = _bkChild.GetValue2("010000700005", 0, 0, "", false).Split(',').ToList();
                    while (fiz.Count < 2)
                    {
                        fiz.Add("");
                    }
                    comment = "ФЛ: " + fiz[0] + " " + fiz[1];
                }
                else
                {
                    comment = "ЮЛ: " + _bkChild.GetValue2("010000600005", 0, 0, "", false); //юр.лицо
                }
            }
            else if (binding == "2")
            {
                comment = "Неперс.сведения";
            }
            else if (binding == "3")
            {
                comment = "Нулевое";
            }
            else
            {
                comment = "Ответ на запрос " + _bkChild.GetValue2("600003600002", 0, 0, "", false);
            }

            if (_isPif)
            {
                // For this case the value read from _bk is put in front of the note, separated by
                // a space.
                comment = _bk.GetValue2("700002400003", 0, 0, "", false) + " " + comment;
            }

            if (!string.IsNullOrWhiteSpace(comment))
            {
                // A successful note update publishes a refresh event so the navigator reloads its
                // child nodes.
                if (SetNoteCommand.Execute(docId, comment))
                {
                    B2NodeChildRefreshEvent refreshBranch = ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();
                    refreshBranch.Publish(new B2NodeChildRefreshEventArgs { ItemType = Domain.Enums.NavigatorItemType.SelectedSourceReceiverForAll });
                }

                // The same text is written into a document cell whether or not the note command
                // succeeded.
                UpdateCellCommand.Execute(docId, "6000010000020000000000000000", comment, false, false);
            }
        }
    }
}
