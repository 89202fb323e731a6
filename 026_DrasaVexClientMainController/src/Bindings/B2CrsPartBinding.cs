/*
 * Binds the tabbed document of a report's CRS part to the shared document commands and to the main
 * form. SubscribeToEvents attaches activation and focus handlers to the TabbedView. When this
 * document becomes active, it registers clear-page, find and find-next commands with
 * DocumentCommands and makes itself the main form's ActiveReportPartBinding. On the first
 * activation it also loads the account-group binding under a splash wait form. Deactivation
 * unregisters the commands and the key handler, and every command acts through the
 * B2CrsAccountGroupBinding that B2BindingContainer returns for the same report id. Dispose undoes
 * the subscriptions and registrations.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonServiceLocator;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using NLog;
using Prism.Events;
using Prism.Commands;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    /// <summary>
    /// Provides binding for the outcome part of the report.
    /// </summary>
    public class B2CrsPartBinding : IB2Binding, IDisposable, IB2ReportPartBinding
    {
        #region Fields
        private readonly EventAggregator _ea = ServiceLocator.Current.GetInstance<EventAggregator>();
        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly B2ReportBinding _reportBinding;
        private readonly BaseDocument _uiControl;
        private readonly ViewModel.B2CrsPart _b2Control;
        private readonly B2KeyBindingContainer _reportKeyBindingContainer;

        /// <summary>
        /// Holds the caption with any "{...}" suffix removed; SetCaption appends a count to it.
        /// </summary>
        private string _oldCaption;
        /// <summary>
        /// Guards the one-time work in ActivateDocument and lets DeactivateDocument do nothing
        /// unless the part was activated.
        /// </summary>
        private bool _isActivated;
        /// <summary>
        /// Each command is created lazily in its getter and then cached, so registering and
        /// unregistering always use the same instance.
        /// </summary>
        private DelegateCommand _clearPageCommand;
        private DelegateCommand<FindSettings> _findCommand;
        private DelegateCommand<FindSettings> _findNextCommand;
        #endregion Fields

        #region Constructor

        public B2CrsPartBinding(ViewModel.B2CrsPart b2Control, BaseDocument layoutGroup)
        {
            _b2Control = b2Control;
            _uiControl = layoutGroup;
            IsEditForm = b2Control.IsEditForm;

            _oldCaption = layoutGroup.Caption;
            // Keeps everything before the first '{'; for example "Accounts{12}" becomes
            // "Accounts".
            if (_oldCaption.IndexOf("{") != -1)
            {
                _oldCaption = _oldCaption.Split('{')[0];
            }
            _reportKeyBindingContainer = B2KeyBindingContainer.GetContainer(_b2Control.ReportId);
            var parent = B2BindingContainer.Instance.GetReportBinding(_b2Control.ReportId);
            // The result is null when the registered binding is not a B2ReportBinding.
            _reportBinding = parent as B2ReportBinding;
        }

        #endregion Constructor

        #region Properties

        public B2ReportBinding ReportBinding { get { return _reportBinding; } }

        /// <summary>
        /// Returns true if this report part is displayed in the floating document.
        /// </summary>
        public bool IsFloat
        {
            // Throws InvalidCastException if the wrapped BaseDocument is not a Document; a
            // document with no Parent counts as floating.
            get { return ((Document)_uiControl).Parent == null; }
        }

        #endregion Properties

        #region IB2Binding Members

        public object UiControl
        {
            get { return _uiControl; }
        }

        public IB2Control B2Control
        {
            get { return _b2Control; }
        }

        public string Id { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public string UiControlType { get; set; }

        public ControlTypeEnum B2ControlType { get; set; }

        public bool IsEditForm { get; set; }
        #endregion IB2Binding Members

        #region Commands

        public DelegateCommand ClearPageCommand
        {
            get { return _clearPageCommand ?? (_clearPageCommand = new DelegateCommand(OnClearPage, ClearPageCanExecute)); }
        }

        private void OnClearPage()
        {
            // Finds the account-group binding for this report; the confirmation text shows its
            // current sheet name, and clearing runs under a wait form that the using block closes.
            var binding = B2BindingContainer.Instance.GetBindingForCrsUc(ReportId);
            if (
                  OiDialogs.YesNoMsgBox("Лист \"" + binding.GetCurrentSheetName() + "\" будет очищен без возможности восстановления. Продолжить процесс очистки?",
                                        "Подтверждение операции",
                                        MessageBoxDefaultButton.Button1))
            {
                using (WaitFormManager.Show("Подождите", "Идет очистка листа ...", EnWait.None))
                {
                    if (binding != null)
                        binding.ClearPage();
                }
            }


        }

        private bool ClearPageCanExecute()
        {
            // Clearing is disabled while the part's view model is read-only.
            return !B2Control.IsReadOnly;
        }


        public DelegateCommand<FindSettings> FindCommand
        {
            get
            {
                return _findCommand ?? (_findCommand = new DelegateCommand<FindSettings>(OnFind, FindCanExecute));
            }
        }

        private bool FindCanExecute(FindSettings fs)
        {
            return true;
        }

        /// <summary>
        /// A null argument, as sent by the Ctrl+F key handler, falls back to the document form's
        /// FindSettings; the method returns when neither exists or when the dialog is not confirmed
        /// with OK.
        /// </summary>
        private void OnFind(FindSettings findSettings)
        {
            var fs = findSettings ?? (_reportBinding.DocumentForm == null ? null : _reportBinding.DocumentForm.FindSettings);
            if (fs == null)
            {
                return;
            }
            var dlg = new SearchInCrsPart(fs);
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Earlier results are reset before a new search, so the Accomplished flag reflects
            // only this search.
            fs.ResetSearchResult();

            B2SearchInReportPartEventHandler(new B2SearchInReportPartEventArgs { Settings = fs });
            if (fs.Accomplished)
            {
                fs.Assign(fs);
            }
        }

        public DelegateCommand<FindSettings> FindNextCommand
        {
            get
            {
                return _findNextCommand ?? (_findNextCommand = new DelegateCommand<FindSettings>(OnFindNext, FindNextCanExecute));
            }
        }

        private bool FindNextCanExecute(FindSettings afs)
        {
            // Find-next is enabled only when some settings hold a non-empty query.
            var fs = afs ?? _reportBinding.DocumentForm.FindSettings;
            return fs != null && !string.IsNullOrEmpty(fs.Query);
        }

        private void OnFindNext(FindSettings findSettings)
        {
            var fs = findSettings ?? _reportBinding.DocumentForm.FindSettings;
            if (fs != null)
            {
                // The flag is cleared first so that it afterwards reports only the outcome of this
                // search.
                fs.Accomplished = false;
            }
            B2SearchInReportPartEventHandler(new B2SearchInReportPartEventArgs { Settings = fs });
            if (fs.Accomplished)
            {
                fs.Assign(fs);
            }
        }
        #endregion Commands

        #region IB2ReportPartBinding Members

        /// <summary>
        /// Registers all report part commands.
        /// </summary>
        public void RegisterCommands()
        {
            // first unregister all
            UnregisterCommands();

            // ActivateDocument calls this on every activation and focus, so the preceding
            // unregister keeps each command in its composite at most once.
            DocumentCommands.ClearPageCommand.RegisterCommand(ClearPageCommand);
            DocumentCommands.FindCommand.RegisterCommand(FindCommand);
            DocumentCommands.FindNextCommand.RegisterCommand(FindNextCommand);

        }

        /// <summary>
        /// Invalidates availability of the commands. Fires OnCanExecuteChanged events.
        /// </summary>
        public void RaiseCanExecuteCommands()
        {
            FindCommand.RaiseCanExecuteChanged();
            FindNextCommand.RaiseCanExecuteChanged();

        }

        public XtraForm DocumentForm
        {
            get
            {
                // Null when this part has no parent report binding.
                return (ReportBinding)?.DocumentForm;
            }
        }
        #endregion IB2ReportPartBinding Members

        #region Unregister commands

        private void UnregisterCommands()
        {
            DocumentCommands.ClearPageCommand.UnregisterCommand(ClearPageCommand);
            DocumentCommands.FindCommand.UnregisterCommand(FindCommand);
            DocumentCommands.FindNextCommand.UnregisterCommand(FindNextCommand);
        }

        #endregion Unregister commands

        #region Subscribe to events

        public void SubscribeToEvents()
        {
            // Handlers are attached only when the document has a manager whose view is a
            // TabbedView; otherwise nothing here activates the part or registers its commands.
            if (_uiControl.Manager != null)
            {
                var tabbedView = _uiControl.Manager.View as TabbedView;
                if (tabbedView != null)
                {
                    tabbedView.DocumentActivated += OnDocumentActivated;
                    tabbedView.DocumentDeactivated += OnDocumentDeactivated;
                    tabbedView.GotFocus += OnGotFocus;
                    tabbedView.LostFocus += OnLostFocus;
                }
            }
        }


        #endregion Subscribe to events

        #region Key events handlers

        /// <summary>
        /// Handles keys only for a floating document of this report and part. Ctrl+F refreshes the
        /// main menu's find items and runs FindCommand if it can execute; F3 runs FindNextCommand
        /// without checking CanExecute first.
        /// </summary>
        private void KeyDownInFloadDocHandler(B2KeyDownInFloatDocEventArgs e)
        {
            if (!IsFloat || e.ReportId != ReportId || e.ReportPartId != ReportPartId)
            {
                return;
            }

            if (e.Args.Control && e.Args.KeyCode == Keys.F)
            {
                var mf = Application.OpenForms["MainForm"] as IMainMenuForm;
                if (mf != null)
                {
                    mf.RefreshFindMenuItems();
                    if (DocumentCommands.FindCommand.CanExecute(null))
                    {
                        DocumentCommands.FindCommand.Execute(null);
                        return;
                    }
                }
            }
            else if (e.Args.KeyCode == Keys.F3)
            {
                DocumentCommands.FindNextCommand.Execute(null);
            }
        }

        #endregion Key event handlers

        #region Event handlers

        /// <summary>
        /// Focus events come from the whole view, so the part reacts only when it is the view's
        /// active document.
        /// </summary>
        private void OnLostFocus(object sender, EventArgs eventArgs)
        {
            if (_uiControl.Manager != null)
            {
                var tabbedView = _uiControl.Manager.View as TabbedView;
                if (tabbedView != null)
                    if (tabbedView.ActiveDocument == _uiControl)
                    {
                        DeactivateDocument();
                    }
            }
        }

        /// <summary>
        /// Gaining focus while active goes through the same path as DocumentActivated.
        /// </summary>
        private void OnGotFocus(object sender, EventArgs eventArgs)
        {
            if (_uiControl.Manager != null)
            {
                var tabbedView = _uiControl.Manager.View as TabbedView;
                if (tabbedView != null)
                    if (tabbedView.ActiveDocument == _uiControl)
                    {
                        ActivateDocument();
                    }
            }
        }
        #endregion Event handlers

        /// <summary>
        /// A non-blank caption wins first, then a count, and the last case reassigns the caption
        /// unchanged. For example, count 7 with a stored caption of "Accounts" gives "Accounts
        /// {7}".
        /// </summary>
        public void SetCaption(string caption = null, int? count = null)
        {
            if (!string.IsNullOrWhiteSpace(caption))
            {
                _uiControl.Caption = caption;
                return;
            }
            if (count != null)
            {
                _uiControl.Caption = _oldCaption + " {" + count.Value + "}";
                return;
            }
            //искуственное обновление caption'а
            _uiControl.Caption = _uiControl.Caption;
        }

        private void B2SearchInReportPartEventHandler(B2SearchInReportPartEventArgs e)
        {

            // The search runs under a wait form; the account-group binding performs the search and
            // sets the result on the settings.
            using (var state = WaitFormManager.Show("Подождите", "...  Идет поиск  ... ", EnWait.None))
            {
                try
                {
                    var crsGroupUi = B2BindingContainer.Instance.GetBindingForCrsUc(ReportId);
                    if (crsGroupUi != null)
                    {
                        crsGroupUi.Find(e.Settings);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Ошибка при поиске");
                    // Disposed here so the wait form closes before the message box is shown; the
                    // using block disposes it again on exit.
                    state.Dispose();
                    XtraMessageBox.Show(@"Ошибка при поиске" + Environment.NewLine + ex.Message, @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

        }

        private void OnDocumentDeactivated(object sender, DocumentEventArgs e)
        {
            if (e.Document == _uiControl)
            {
                DeactivateDocument();
            }
        }
        private void DeactivateDocument()
        {
            // Returns early unless activated, so repeated deactivation or focus-loss events do no
            // work.
            if (!_isActivated) return;


            UnregisterCommands();
            UnsubscribeFromKeyEvents();

            NullActiveReportPartBinding();
            _isActivated = false;
        }

        private void NullActiveReportPartBinding()
        {
            // Clears the main form's active part only when the part has child controls and the
            // first one is not a B2ReportPartGroup; with no children nothing changes.
            if (_b2Control.Controls.Any() && !(_b2Control.Controls[0] is ViewModel.B2ReportPartGroup))
            {
                var mainMenuForm = Application.OpenForms["MainForm"] as IMainMenuForm;
                if (mainMenuForm != null)
                    mainMenuForm.ActiveReportPartBinding = null;
            }
        }

        private void OnDocumentActivated(object sender, DocumentEventArgs e)
        {
            if (e.Document == _uiControl)
            {
                ActivateDocument();
            }
        }

        private void ActivateDocument()
        {
            // Command registration and the main form's active binding are updated on every
            // activation, even when the part is already active; only the steps below are one-time.
            RegisterCommands();
            var mainMenuForm = Application.OpenForms["MainForm"] as IMainMenuForm;
            mainMenuForm.ActiveReportPartBinding = this;

            if (_isActivated)
            {
                return;
            }

            //загружаем листы при первом обращении, оптимизация
            var accountGroupBinding = B2BindingContainer.Instance.GetBindingForCrsUc(ReportId);
            // The sheets load on the first activation of the part; the IsActive flag on the
            // account-group binding stops later parts or activations from loading them again.
            if (accountGroupBinding != null && accountGroupBinding.IsActive == false)
            {
                SplashScreenManager splash = new SplashScreenManager(null, typeof(BigData.Forms.WaitForm5), true, true);
                splash.ShowWaitForm();
                splash.SetWaitFormCaption(" Подождите ");
                splash.SetWaitFormDescription(" Идет загрузка данных по счетам ...");
                accountGroupBinding.Init();
                accountGroupBinding.IsActive = true;
                // The wait form is closed only if it is still visible.
                if (splash.IsSplashFormVisible)
                    splash.CloseWaitForm();
            }
            // на 3м уровне редактируем параллельно
            if (!IsEditForm)
            {
                // The overload with IsEditForm returns a second account-group binding. The current
                // account of the default binding is saved before that other binding is
                // initialized.
                var otherAccountGroupBinding = B2BindingContainer.Instance.GetBindingForCrsUc(ReportId, this.IsEditForm);
                B2BindingContainer.Instance.GetBindingForCrsUc(ReportId).SaveCurrentAccount();
                otherAccountGroupBinding.Init();
            }
            _isActivated = true;
        }

        public void Dispose()
        {
            // Clears the main form's reference to this part before detaching the view handlers,
            // commands and key handler.
            NullActiveReportPartBinding();
            UnsubscribeFromEvents();
            UnregisterCommands();
            UnsubscribeFromKeyEvents();
        }

        #region Unsubscribe from events

        /// <summary>
        /// Cancels all event subscriptions.
        /// </summary>
        public void UnsubscribeFromEvents()
        {
            // Mirrors SubscribeToEvents, so it detaches only when a TabbedView is present.
            if (_uiControl.Manager != null)
            {
                var tabbedView = _uiControl.Manager.View as TabbedView;
                if (tabbedView != null)
                {
                    tabbedView.GotFocus -= OnGotFocus;
                    tabbedView.LostFocus -= OnLostFocus;
                    tabbedView.DocumentActivated -= OnDocumentActivated;
                    tabbedView.DocumentDeactivated -= OnDocumentDeactivated;
                }
            }
        }

        #endregion Unsubscribe from events

        #region Unsubscribe from key events

        private void UnsubscribeFromKeyEvents()
        {
            B2KeyDownInFloatDocEvent keyDownInFloatDocEvent = _ea.GetEvent<B2KeyDownInFloatDocEvent>();
            // Removes this part's float-document key handler from the shared Prism event.
            keyDownInFloatDocEvent.Unsubscribe(KeyDownInFloadDocHandler);
        }

        #endregion Unsubscribe from key events
    }
}
