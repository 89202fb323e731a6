/*
 * Connects one big-data report part, shown as a tab document in a tabbed view, to the shared
 * document commands: find and find next, clear page, import from books into the NDS part, and set
 * or cancel a filter. The constructor looks up the owning report binding and a row cache container
 * keyed by the part's identifiers. Data comes into the grid lazily, the first time the document is
 * activated, and that cache also serves the cell-by-cell search. Filtering, import and clearing
 * each reset the cache or the grid and then rebuild the grid's unbound table. Callers are expected
 * to run RegisterCommands and SubscribeToEvents after construction, and to call Dispose to undo
 * both.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using Prism.Commands;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.Enums;
using B2NextMainControllerBigDataCashB2RowsCashContainer = DrasaVex.Client.Main.Controller.BigData.Cash.B2RowsCashContainer;
using B2NextMainModuleInterfaceIB2Binding = DrasaVex.Client.Main.Module.Interface.IB2Binding;
using DrasaVex.Core.Utils;
using TemplateUtils = DrasaVex.Core.Utils.TemplateUtils;
using DrasaVex.Client.Main.Controller.ResourceList;
using DevExpress.XtraSplashScreen;
using B2NextMainControllerBigDataFormsSearchInBigPart = DrasaVex.Client.Main.Controller.BigData.Forms.SearchInBigPart;
using DrasaVex.Client.UserInterface;
using B2NextMainControllerUserInterfaceDialogSelectRadioGroupSelectRadioGroup = DrasaVex.Client.Main.Controller.UserInterface.Dialog.SelectRadioGroup.SelectRadioGroup;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using B2NextMainControllerUserInterfaceDialogFilterDialogFilterDialog = DrasaVex.Client.Main.Controller.UserInterface.Dialog.FilterDialog.FilterDialog;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Domain.Filter;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Domain.BigData.RowCell;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using B2NextMainControllerBigDataFormsWaitForm5 = DrasaVex.Client.Main.Controller.BigData.Forms.WaitForm5;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public class B2ReportBigPartBinding : B2NextMainModuleInterfaceIB2Binding, IDisposable, IB2ReportPartBinding
    {
        #region Private Fields

        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Tab document that hosts the part; its Manager.View is cast to TabbedView for event
        /// subscriptions and for checks on which document is active.
        /// </summary>
        private readonly BaseDocument _uiControl;
        private readonly B2ReportBigPart _b2Control;
        /// <summary>
        /// Row cache for this report, document, code, part, database and table; search reads cell
        /// values from it, and clearing and import reset it.
        /// </summary>
        private readonly B2NextMainControllerBigDataCashB2RowsCashContainer _cash;
        /// <summary>
        /// Set through an as-cast, so it is null if the container returns another binding type; the
        /// DocumentForm property checks for that case.
        /// </summary>
        private readonly B2ReportBinding _reportBinding;
        /// <summary>
        /// Becomes true after the first activation and is never reset, so later activations skip
        /// the grid load unless it is forced; DeactivateDocument does nothing while it is false.
        /// </summary>
        private bool _isActivated;
        private DelegateCommand<FindSettings> _findCommand;
        private DelegateCommand<FindSettings> _findNextCommand;
        private DelegateCommand _clearPageCommand;
        private DelegateCommand _importFromBookToNdsCommand;
        private DelegateCommand _setFilterCommand;
        private DelegateCommand _cancelFilterCommand;
        /// <summary>
        /// Resolved once at construction; used to publish the search-complete event.
        /// </summary>
        private readonly Prism.Events.EventAggregator _ea = CommonServiceLocator.ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();

        #endregion

        /// <summary>
        /// Id, ReportId and ReportPartId are not set here; callers assign them, and search and
        /// filter status depend on them.
        /// </summary>
        public B2ReportBigPartBinding(B2ReportBigPart b2Control, BaseDocument layoutGroup)
        {
            _b2Control = b2Control;
            _uiControl = layoutGroup;
            var bind = B2BindingContainer.Instance.GetReportBinding(_b2Control.ReportId);
            _reportBinding = bind as B2ReportBinding;
            _cash = B2NextMainControllerBigDataCashB2RowsCashContainer.GetInstance(_b2Control.ReportId, _b2Control.DocId, _b2Control.Code, _b2Control.PartId, _b2Control.DbName, _b2Control.TbNo);
        }

        #region implements IB2Binding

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

        #endregion

        #region Command

        #region FindCommand

        /// <summary>
        /// Created lazily and cached, so RegisterCommands and UnregisterCommands always pass the
        /// same instance to the composite command.
        /// </summary>
        public DelegateCommand<FindSettings> FindCommand
        {
            get
            {
                return _findCommand ?? (_findCommand = new DelegateCommand<FindSettings>(OnFind, FindCanExecute));
            }
        }

        private bool FindCanExecute(FindSettings findSettings)
        {
            return true;
        }

        /// <summary>
        /// Takes the report form's settings when none are passed, and returns silently if neither
        /// exists. After the search dialog is confirmed, the previous result is reset, so the
        /// search starts from the focused cell and not from the last hit.
        /// </summary>
        private void OnFind(FindSettings findSettings)
        {
            var afs = findSettings ?? (_reportBinding.DocumentForm == null ? null : _reportBinding.DocumentForm.FindSettings);
            if (afs == null)
                return;

            var form = new B2NextMainControllerBigDataFormsSearchInBigPart(afs);
            if (form.ShowDialog() != DialogResult.OK)
                return;

            afs.ResetSearchResult();
            B2SearchInReportPartEventHandler(new B2SearchInReportPartEventArgs() { Settings = afs});
        }
        #endregion

        #region FindNextCommand

        public DelegateCommand<FindSettings> FindNextCommand
        {
            get
            {
                return _findNextCommand ?? (_findNextCommand = new DelegateCommand<FindSettings>(OnFindNext, FindNextCanExecute));
            }
        }

        /// <summary>
        /// Enabled only when settings exist and hold a non-empty query.
        /// </summary>
        private bool FindNextCanExecute(FindSettings afs)
        {
            var fs = afs ?? _reportBinding.DocumentForm.FindSettings;
            return fs != null && !string.IsNullOrEmpty(fs.Query);
        }

        /// <summary>
        /// Clears Accomplished before searching. If the settings last belonged to another part
        /// (ReportPartId set and different), the result is reset so the search does not continue
        /// from that part's coordinates.
        /// </summary>
        private void OnFindNext(FindSettings findSettings)
        {
            var fs = findSettings ?? _reportBinding.DocumentForm.FindSettings;
            if (fs != null)
            {
                fs.Accomplished = false;
                if (fs.ReportPartId != null)
                {
                    if (fs.ReportPartId != ReportPartId)
                        fs.ResetSearchResult();
                }
            }
            B2SearchInReportPartEventHandler(new B2SearchInReportPartEventArgs() { Settings = fs });
        }
        #endregion

        #region ClearPageCommand

        public DelegateCommand ClearPageCommand
        {
            get
            {
                return _clearPageCommand ?? (_clearPageCommand = new DelegateCommand(OnClearPage, ClearPageCanExecute));
            }
        }

        /// <summary>
        /// Asks for confirmation and shows a wait form with no parent. Open grid editors are closed
        /// before the data is dropped, then the wait form is closed if it is still visible.
        /// </summary>
        private void OnClearPage()
        {
            var warningForm = new UserInterface.SpecialForm.WarningForm("clear_bigdata_part", true, true);
            if (warningForm.ShowDialog() == DialogResult.Cancel)
                return;

            var spl = new SplashScreenManager((Form)null, typeof(B2NextMainControllerBigDataFormsWaitForm5), true, true);
            spl.ShowWaitForm();
            spl.SetWaitFormCaption(" Подождите ");
            spl.SetWaitFormDescription(" Идет очистка листа ...");
            //указываем завершение редактирования перед очисткой листа, иначе в инспекторе возникнет ошибка
            foreach (
                var c in _b2Control.Controls.Where(c => (int)c.Type == (int)ControlTypeEnum.BigDataGrid))
            {
                // ReSharper disable once PossibleInvalidCastException
                var b = (B2BigGridBinding)B2BindingContainer.Instance.GetBinding((B2BigGrid)c);
                b.GridView.CloseEditor();
            }
           
            ClearPage();
            if (spl.IsSplashFormVisible)
                spl.CloseWaitForm();
        }

        /// <summary>
        /// ClearDataPart returns a value that becomes the Id of a single placeholder BdId row. Each
        /// big grid that already has a data source is bound to that one-row list; grids with no
        /// data source are left alone and load when the document is activated. The filter is reset
        /// without a refresh, so the placeholder row stays and only the status text changes.
        /// </summary>
        public void ClearPage()
        {
            var ndate = _cash.ClearDataPart(true);
            foreach (
                var c in _b2Control.Controls.Where(c => (int) c.Type == (int) ControlTypeEnum.BigDataGrid))
            {
                var b = (B2BigGridBinding) B2BindingContainer.Instance.GetBinding((B2BigGrid) c);
                if (b.GridView.GridControl.DataSource != null)
                {
                    var ritem = new BdId() {Id = ndate};

                    b.GridView.GridControl.DataSource = new List<BdId>() {ritem};
                    b.GridView.GridControl.RefreshDataSource();
                }
            }
            ClearFilter(false);
        }

        /// <summary>
        /// Clearing is allowed only when the control is not read-only.
        /// </summary>
        private bool ClearPageCanExecute()
        {
            return !B2Control.IsReadOnly;
        }
        #endregion

        #region ImportFromBookToNdsCommand

        public DelegateCommand ImportFromBookToNdsCommand
        {
            get
            {
                return _importFromBookToNdsCommand ?? (_importFromBookToNdsCommand = new DelegateCommand(OnImportFromBookToNds, ImportFromBookToNdsCanExecute));
            }
        }

        /// <summary>
        /// Needs an editable control, an NDS big-data form number, and an accessible book mapping
        /// for the report's active part code.
        /// </summary>
        private bool ImportFromBookToNdsCanExecute()
        {
            return !_b2Control.IsReadOnly && TemplateUtils.IsNdsBigData(_reportBinding.DocumentForm.Rp.DocFormNum) &&
                    ListBookToNds.IsAccessible(_reportBinding.DocumentForm.Rp.DocFormNum, ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(ReportId)).GetActivePartCode());
        }

        /// <summary>
        /// Gets the book templates for the form number and active part code; if there are none, the
        /// method ends without any message. It then fetches matching documents for the same
        /// taxpayer, period and stream. Zero documents shows an error, one is taken directly, and
        /// several are offered in a radio dialog. After confirmation, two commands run in order: a
        /// server export/import operation on this document, then ImportFromBookCommand from the
        /// chosen source document. Any exception is logged and shown.
        /// </summary>
        private void OnImportFromBookToNds()
        {
            var docFormNum = _reportBinding.DocumentForm.Rp.DocFormNum;
            var curPartCode = ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(ReportId)).GetActivePartCode();
            var bookList = ListBookToNds.GetTemplateList(docFormNum, curPartCode);
            var docId = new Guid(_reportBinding.DocumentForm.Rp.DocId);
            // Value taken from Rp by the active part code; it is passed where the commands take a
            // part identifier.
            var taxPariod = _reportBinding.DocumentForm.Rp[curPartCode];
            if (bookList.Any())
            {
                var taxpayerId = new Guid(_reportBinding.DocumentForm.Rp.TaxPayerId);
                var periodId = _reportBinding.DocumentForm.Rp.PeriodId;
                // An empty list is passed for correction numbers.
                var corrNumList = new List<Guid>();
                Guid streamId = _reportBinding.DocumentForm.Rp.ReportStreamId;
                var docCrt = new Domain.DocumentLight.Criteria.DocSearchCriteria(taxpayerId, periodId, corrNumList, bookList, streamId);
                var list = Csla.DataPortal.Fetch<DocumentLightInfoList>(docCrt);

                if (!list.Any())
                {
                    OiDialogs.ErrorMsgBox("В текущем периоде не найдено документа-источника для импорта для вкладки " + curPartCode + " -  <" + ListBookToNds.GetDictName(curPartCode) + ">", "Импорт данных из отчётов книг и журналов");
                    return;
                }

                string fromDocFormNum;
                Guid fromDocId;
                if (list.Count == 1)
                {
                    fromDocId = list.FirstOrDefault().Id;
                    fromDocFormNum = list.FirstOrDefault().DocFormNum;
                }
                else
                {
                    // Each entry is the form name and number. The instance number is added only
                    // when it is above 1, and the correction number only when it is above 0. The
                    // index chosen in the dialog maps back to the same position in list.
                    var list2 = list.Select(s => s.DocFormName + " №" + s.DocFormNum + (s.InstanceNumber > 1 ? " Экземпляр №" + s.InstanceNumber : "") + (s.CorrectionNumber > 0 ? " Уточнение №" + s.CorrectionNumber : "")).ToList();
                    var callForm = new B2NextMainControllerUserInterfaceDialogSelectRadioGroupSelectRadioGroup("Выберите один из документов", list2, 0);
                    if (callForm.ShowDialog() == DialogResult.OK)
                    {
                        var l = callForm.GetResult();
                        fromDocId = list[l].Id;
                        fromDocFormNum = list[l].DocFormNum;
                    }
                    else
                    {
                        return;
                    }
                }

                if (OiDialogs.YesNoMsgBox("Процесс импорта может занять некоторое время. Продолжить?", "Импорт данных из отчётов книг и журналов"))
                {
                    try
                    {
                        using (WaitFormManager.Show(" ... Идёт импорт данных ", "", EnWait.None))
                        {
                            // Required ref outputs of the command; the values are not read
                            // afterwards.
                            int? r = 0;
                            long? l = 0;
                            RowCellBigDataCommand.Execute(new RowCellBigDataCriteria(docId, BigDataOperaionTypeEnum.ExportToBookAndImportFromBook, taxPariod, _reportBinding.DocumentForm.Rp.DbName, _reportBinding.DocumentForm.Rp.TableNo), ref r, ref l);

                            ImportFromBookCommand.Execute(fromDocId, docId, taxPariod, ListBookToNds.GetDict(curPartCode, fromDocFormNum, docFormNum));


                            OiDialogs.InfoMsgBox("Импорт завершен.", "Импорт данных из отчётов книг и журналов");
                            // The cache is dropped after import so the rebuilt grid reads the
                            // imported rows and not cached ones; the current filter is kept.
                            _cash.ClearPart();
                            RefreshBigGrid(_b2Control, CurrentFilter);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                        OiDialogs.ErrorMsgBox("Ошибка в процессе:" + Environment.NewLine + ex.Message, "Импорт данных из отчётов книг и журналов");
                    }
                }
            }
        }

        #endregion

        #region IsFloat
        /// <summary>
        /// True when the hosting Document has no Parent.
        /// </summary>
        public bool IsFloat
        {
            get
            {
                return ((Document)_uiControl).Parent == null;
            }
        }
        #endregion

        #region SetFilterCommand
        public DelegateCommand SetFilterCommand
        {
            get
            {
                return _setFilterCommand ?? (_setFilterCommand = new DelegateCommand(OnSetFilterCommand, SetFilterCanExecute));
            }
        }

        public DelegateCommand CancelFilterCommand
        {
            get
            {
                return _cancelFilterCommand ?? (_cancelFilterCommand = new DelegateCommand(OnCancelFilter, CancelFilterCanExecute));
            }
        }

        /// <summary>
        /// Checks the report's active part, which may differ from this binding's part. Filtering is
        /// allowed only for a big part whose Code is one of the seven listed.
        /// </summary>
        private bool SetFilterCanExecute()
        {
            IB2ReportPart aReportPart = GetPart();
            if (aReportPart is B2ReportBigPart)
            {
                if (new List<string>() { "3", "31", "4", "41", "32", "33", "42" }.Contains((aReportPart as B2ReportBigPart).Code))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same code check as SetFilterCanExecute, and it also requires this binding to be
        /// filtered. RefreshBigGrid raises its CanExecuteChanged each time IsFiltered may have
        /// changed.
        /// </summary>
        private bool CancelFilterCanExecute()
        {
            IB2ReportPart aReportPart = GetPart();
            if (aReportPart is B2ReportBigPart)
            {
                if (new List<string>() { "3", "31", "4", "41", "32", "33", "42" }.Contains((aReportPart as B2ReportBigPart).Code) && IsFiltered)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Asks the report binding for its currently active part, not for this binding's own
        /// control.
        /// </summary>
        private IB2ReportPart GetPart() 
        {
            var rp = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(ReportId);
            return rp.GetActivePart();
        }

        /// <summary>
        /// The dialog starts from a Filter built on the current one, with type StandardReport when
        /// no filter has been set yet. A filter that comes back clear is ignored and does not
        /// cancel an existing filter. Otherwise the active part's cache is dropped, the server
        /// GetFilterData operation runs for this control's part, and the active part's grid is
        /// rebuilt with the new filter.
        /// </summary>
        private void OnSetFilterCommand()
        {
            var aForm = new B2NextMainControllerUserInterfaceDialogFilterDialogFilterDialog(new Filter(CurrentFilter, CurrentFilter != null ? CurrentFilter.FilterType : FilterType.StandardReport), new ReportParams(_b2Control.DocId, _b2Control.ReportId));
            if (aForm.ShowDialog() == DialogResult.OK)
            {
                var aFilter = aForm.GetResult();
                if (!aFilter.IsClear())
                {
                    CurrentFilter = aFilter;
                    IsFiltered = true;
                    IB2ReportPart aReportPart = GetPart();
                    // Cache container looked up by report, document and the active part's code
                    // only, with the other keys passed as null.
                    B2NextMainControllerBigDataCashB2RowsCashContainer.GetInstance(_b2Control.ReportId, _b2Control.DocId, ((B2ReportBigPart)aReportPart).Code, null, null, null).ClearPart();
                    int? ndate = 0;
                    long? nloop = 0;
                    using (WaitFormManager.Show("Подождите", "Идет фильтрация данных ...", EnWait.None))
                    {
                        RowCellBigDataCommand.Execute(new RowCellBigDataCriteria(new Guid(_b2Control.DocId), BigDataOperaionTypeEnum.GetFilterData, _b2Control.PartId, _b2Control.DbName, _b2Control.TbNo), ref ndate, ref nloop);
                        RefreshBigGrid(aReportPart, CurrentFilter);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors OnSetFilterCommand with an empty StandardReport filter: the cache is dropped,
        /// IsFiltered is cleared, GetFilterData is rerun, and the grid is rebuilt.
        /// </summary>
        private void OnCancelFilter()
        {
            IB2ReportPart aReportPart = GetPart();
            B2NextMainControllerBigDataCashB2RowsCashContainer.GetInstance(_b2Control.ReportId, _b2Control.DocId, ((B2ReportBigPart)aReportPart).Code, null, null, null).ClearPart();
            CurrentFilter = Filter.GetEmptyFilter(FilterType.StandardReport);
            IsFiltered = false;
            int? ndate = 0;
            long? nloop = 0;
            using (WaitFormManager.Show("Подождите", "Идет отмена фильтрации данных ...", EnWait.None))
            {
                RowCellBigDataCommand.Execute(new RowCellBigDataCriteria(new Guid(_b2Control.DocId), BigDataOperaionTypeEnum.GetFilterData, _b2Control.PartId, _b2Control.DbName, _b2Control.TbNo), ref ndate, ref nloop);
                RefreshBigGrid(aReportPart, CurrentFilter);
            }
        }

        /// <summary>
        /// Binds the first big-data grid of the given part to a new unbound table. The table is
        /// built from the passed part's Code but from this binding's DocId, DbName and TbNo.
        /// Afterwards it raises CancelFilter's CanExecute and updates the status text.
        /// </summary>
        private void RefreshBigGrid(IB2ReportPart currentPart, Filter filter)
        {
            // ReSharper disable once PossibleInvalidCastException
            var gr = (B2BigGrid)(((B2ReportBigPart)currentPart).Controls.FirstOrDefault(c => ((int)c.Type == (int)ControlTypeEnum.BigDataGrid)));
            // ReSharper disable once PossibleInvalidCastException
            var gridControl = (GridControl)B2BindingContainer.Instance.GetBinding(gr).UiControl;
            gridControl.DataSource = null;
            var gridController = new B2BigGridController();
            gridControl.DataSource = gridController.CreateUnboundDataTable(gr, (BandedGridView)gridControl.DefaultView,
                _b2Control.DocId, ((B2ReportBigPart)currentPart).Code,
                _b2Control.DbName, _b2Control.TbNo, filter);
            gridControl.RefreshDataSource();
            CancelFilterCommand.RaiseCanExecuteChanged();
            SetTextFilter();
        }

        /// <summary>
        /// With isRefresh false only the status text is updated; ClearPage relies on this to keep
        /// its placeholder row.
        /// </summary>
        public void ClearFilter(bool isRefresh = true) 
        {
            CurrentFilter = Filter.GetEmptyFilter(FilterType.StandardReport);
            IsFiltered = false;

            if (isRefresh)
                RefreshBigGrid(_b2Control, CurrentFilter);
            else
                SetTextFilter();
        }

        /// <summary>
        /// Null until a filter is first set or cleared; OnSetFilterCommand handles the null case.
        /// </summary>
        public Filter CurrentFilter { get; private set; }

        public bool IsFiltered { get; private set; }

        /// <summary>
        /// Publishes a status bar message scoped to this report, with filter text only when
        /// filtered and isEmpty is false. DeactivateDocument passes true to blank it. ReportId must
        /// parse as a Guid.
        /// </summary>
        private void SetTextFilter(bool isEmpty = false) 
        {
            var ev = CommonServiceLocator.ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>().GetEvent<B2StatusBarMessageEvent>();
            ev.Publish(new B2StatusBarMessageEventArgs { TextFilter = IsFiltered && !isEmpty ? "Фильтр включен" : "", TextFilterColor = Color.OrangeRed, ReportId = new Guid(ReportId), NotClear = true});
        }

        #endregion

        #endregion

        #region IB2ReportPartBinding

        /// <summary>
        /// Unregisters first, so calling this again does not add the same command instances twice
        /// to the composite commands.
        /// </summary>
        public void RegisterCommands()
        {
            UnregisterCommands();
            DocumentCommands.ClearPageCommand.RegisterCommand(ClearPageCommand);  
            DocumentCommands.SetFilterCommand.RegisterCommand(SetFilterCommand);
            DocumentCommands.CancelFilterCommand.RegisterCommand(CancelFilterCommand);
            DocumentCommands.FindCommand.RegisterCommand(FindCommand);
            DocumentCommands.FindNextCommand.RegisterCommand(FindNextCommand);
            DocumentCommands.ImportFromBookToNdsCommand.RegisterCommand(ImportFromBookToNdsCommand);
        }

        /// <summary>
        /// Raises CanExecuteChanged for clear, find and find next only; the filter and import
        /// commands are not refreshed here.
        /// </summary>
        public void RaiseCanExecuteCommands()
        {
            ClearPageCommand.RaiseCanExecuteChanged();
            FindCommand.RaiseCanExecuteChanged();
            FindNextCommand.RaiseCanExecuteChanged();
        }

        public DevExpress.XtraEditors.XtraForm DocumentForm
        {
            get
            {
                return _reportBinding == null ? null : _reportBinding.DocumentForm;
            }
        }

        private void UnregisterCommands()
        {
            DocumentCommands.ClearPageCommand.UnregisterCommand(ClearPageCommand);
            DocumentCommands.SetFilterCommand.UnregisterCommand(SetFilterCommand);
            DocumentCommands.CancelFilterCommand.UnregisterCommand(CancelFilterCommand);
            DocumentCommands.FindCommand.UnregisterCommand(FindCommand);
            DocumentCommands.FindNextCommand.UnregisterCommand(FindNextCommand);
            DocumentCommands.ImportFromBookToNdsCommand.UnregisterCommand(ImportFromBookToNdsCommand);
        }

        /// <summary>
        /// Casts the view directly, so it throws when the document has no manager or the view is
        /// not a TabbedView; UnsubscribeFromEvents checks both.
        /// </summary>
        public void SubscribeToEvents()
        {
            ((TabbedView)_uiControl.Manager.View).DocumentActivated += OnDocumentActivated;
            ((TabbedView)_uiControl.Manager.View).DocumentDeactivated += OnDocumentDeactivated;
            ((TabbedView)_uiControl.Manager.View).GotFocus += OnGotFocus;
            ((TabbedView)_uiControl.Manager.View).LostFocus += OnLostFocus;
        }

        /// <summary>
        /// Focus events come from the whole tabbed view, so each part binding reacts only when its
        /// own document is the active one.
        /// </summary>
        private void OnLostFocus(object sender, EventArgs eventArgs)
        {
            if (_uiControl.Manager == null || ((TabbedView)_uiControl.Manager.View).ActiveDocument != _uiControl)
                return;

            DeactivateDocument();
        }

        private void OnGotFocus(object sender, EventArgs eventArgs)
        {
            if (_uiControl.Manager == null || ((TabbedView)_uiControl.Manager.View).ActiveDocument != _uiControl)
                return;

            ActivateDocument();
        }

        /// <summary>
        /// Raised for every document in the view; only this binding's document deactivates it.
        /// </summary>
        private void OnDocumentDeactivated(object sender, DocumentEventArgs e)
        {
            if (e.Document == _uiControl)
                DeactivateDocument();
        }

        /// <summary>
        /// Clears the main form's active part binding and blanks the filter text, but keeps
        /// _isActivated true, so the next activation does not reload the grid.
        /// </summary>
        private void DeactivateDocument()
        {
            if (!_isActivated)
                return;

            // The main form is found by the name MainForm among the open forms.
            var mainForm = Application.OpenForms["MainForm"] as IMainMenuForm;
            mainForm.ActiveReportPartBinding = null;
            SetTextFilter(true);
        }

        private void OnDocumentActivated(object sender, DocumentEventArgs e)
        {
            if (e.Document == _uiControl)
                ActivateDocument();
        }

        /// <summary>
        /// On every call it refreshes the row count, republishes the filter text and makes this the
        /// main form's active part binding. A load happens only on the first activation when the
        /// grid has no data source, or whenever isForce is true. For example, first activation with
        /// no data source loads data; a second activation returns early; RefreshReportPart forces a
        /// reload even when data is bound.
        /// </summary>
        private void ActivateDocument(bool isForce = false)
        {
            // ReSharper disable once PossibleInvalidCastException
            var bigGrid = (B2BigGrid)_b2Control.Controls.First(c => ((int)c.Type == (int)ControlTypeEnum.BigDataGrid));
            // ReSharper disable once PossibleInvalidCastException
            var gridBinding = (B2BigGridBinding)B2BindingContainer.Instance.GetBinding(bigGrid);
            gridBinding.RefreshRowCount();

            SetTextFilter();

            var mainForm = Application.OpenForms["MainForm"] as IMainMenuForm;
            mainForm.ActiveReportPartBinding = this;
            if (_isActivated && !isForce)
            {
                return;
            }
            if (gridBinding.GridView.GridControl.DataSource == null || isForce)
            {
                var spl = new SplashScreenManager((Form)null, typeof(B2NextMainControllerBigDataFormsWaitForm5), true, true);
                spl.ShowWaitForm();
                spl.SetWaitFormCaption(" Подождите ");
                spl.SetWaitFormDescription(" Идет загрузка данных ...");
                var gridController = new B2BigGridController();
                gridBinding.GridView.GridControl.DataSource = gridController.CreateUnboundDataTable(bigGrid, gridBinding.GridView, _b2Control.DocId, _b2Control.Code, _b2Control.DbName, _b2Control.TbNo);
                gridBinding.GridView.GridControl.RefreshDataSource();
                gridBinding.GridView.RefreshData();
                gridBinding.GridView.GridControl.Refresh();
                if (spl.IsSplashFormVisible)
                    spl.CloseWaitForm();
            }
            _isActivated = true;
        }

        /// <summary>
        /// Detaches the view events and removes the commands from the composite commands.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeFromEvents();
            UnregisterCommands();
        }

        /// <summary>
        /// Does nothing if the manager is gone or the view is not a TabbedView.
        /// </summary>
        public void UnsubscribeFromEvents()
        {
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

        /// <summary>
        /// Forces ActivateDocument to rebuild the grid's table even when one is already bound.
        /// </summary>
        public void RefreshReportPart()
        {
            ActivateDocument(true);
        }

        #endregion

        /// <summary>
        /// Runs one find step from the current cell. Visible columns are scanned in the current row
        /// first, then the server finds the next matching row, and if nothing is found the search
        /// wraps within the current row. Any exception is only logged.
        /// </summary>
        private void B2SearchInReportPartEventHandler(B2SearchInReportPartEventArgs e)
        {
            B2BigGridBinding binding;
            GridControl gridControl;
            int rowIdx;
            bool found = false;
            B2SearchInReportPartCompleteEvent ev;
            try
            {
                // ReSharper disable once PossibleInvalidCastException
                binding = B2BindingContainer.Instance.GetBindingForBigGrid(ReportId, ReportPartId);
                // Holds the visible band columns in grid order; positions in this list are what
                // the in-row scans use as ranges.
                var columns = ((B2BigGrid)binding.B2Control).BandColumns.Where((bc) => bc.Visible).ToList();
                gridControl = (GridControl) binding.UiControl;
                var view = (BandedGridView)gridControl.DefaultView;
                if (!gridControl.Focused) gridControl.Focus();
                if (view.FocusedRowHandle >= 0)
                {
                    // A focused row supplies the start row from its Id cell. Without one, a fresh
                    // search (-1) starts at row 0's Id, and a continued search keeps the saved
                    // index.
                    e.Settings.CurrentRowIdx = (int)view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Id"]);
                }
                else if (e.Settings.CurrentRowIdx == -1)
                {
                    e.Settings.CurrentRowIdx = (int)view.GetRowCellValue(0, view.Columns["Id"]);
                }
                if (view.FocusedColumn != null)
                {
                    // The focused column's number is used. With no focused column, a fresh search
                    // takes the first visible column, and a continued one keeps the saved number.
                    e.Settings.CurrentColumnIdx =
                        columns.FirstOrDefault((c) => c.FieldName == view.FocusedColumn.FieldName).NumberColumns;
                }
                else if (e.Settings.CurrentColumnIdx == -1)
                {
                    e.Settings.CurrentColumnIdx = columns.FirstOrDefault((f) => f.Visible).NumberColumns;
                }

                rowIdx = e.Settings.CurrentRowIdx;
                var col = e.Settings.CurrentColumnIdx;

                e.Settings.Accomplished = false;
                // CurrentRowIdx is used as an index into the cached rows, and that row's Id is
                // where the scans and the server search start.
                var rr = _cash.Rows[rowIdx].Id;
                // cc is the position of the start column among the visible columns. For example,
                // with visible column numbers 1, 2, 5, 7 and start column 5, cc is 2.
                var cc = columns.IndexOf(columns.FirstOrDefault((c) => c.NumberColumns == col));

                var rez = false;
                DrasaVex.Client.Main.ViewModel.BigData.B2BigGridBandColumn rz = null;
                var rowId = -1; var colNo = -1;


                found = false;
                // The lambda ends with return on the first hit; the result leaves it only through
                // the captured rez, rowId and colNo.
                ProgressManager.Execute((x) =>
                {
                    x.SetAppearance(true, 1, 1);
                    x.Caption = "Поиск информации ";
                    x.StopEnabled = false;
                    x.Position = 0.01;
                    x.IsProgressBarVisible = false;
                    // Null lets the server search every column; with ForCurrColumn the search is
                    // limited to the start column.
                    short? currCol = null;
                    if (e.Settings.ForCurrColumn)
                        currCol = (short)col;

                    if (e.Settings.Forward)
                    {
                        // Forward: the rest of the current row is scanned first, skipped when the
                        // start column is last. In the example, this scans position 3 (column 7)
                        // only.
                        if (!e.Settings.ForCurrColumn && cc != columns.Count - 1)
                            if (FindIntoCurrentRow(rr, col, (short)(cc + 1), (short)(columns.Count - 1), e.Settings, columns, out rz))
                            {
                                rowId = rr;
                                colNo = rz.NumberColumns;
                                rez = true;
                                return;
                            }

                        // Returns the next matching row id after rr in the given direction, or
                        // null when there is none.
                        var rset = DrasaVex.Domain.BigData.Command.FindBigDataCommand.Execute(new Guid(_b2Control.DocId), _b2Control.PartId, e.Settings.Query, e.Settings.GetFindMode(), rr, e.Settings.Forward, currCol);
                        if (rset != null)
                        {

                            if (e.Settings.ForCurrColumn)
                            {
                                rowId = rset.Value;
                                colNo = col;
                                rez = true;
                                return;
                            }
                            else
                            {
                                // The server finds the row, not the column, so the whole row is
                                // rescanned left to right to pick the first matching visible
                                // column.
                                if (FindIntoCurrentRow(rset.Value, -1, 0, (short)(columns.Count - 1), e.Settings, columns, out rz))
                                {
                                    rowId = rset.Value;
                                    colNo = rz.NumberColumns;
                                    rez = true;
                                    return;
                                }
                            }
                           
                        }
                        else if (!e.Settings.ForCurrColumn && cc != 0)
                        {
                            if (FindIntoCurrentRow(rr, col, 0, (short)(cc - 1), e.Settings, columns, out rz))
                            {
                                rowId = rr;
                                colNo = rz.NumberColumns;
                                rez = true;
                                return;
                            }
                        }
                    }
                    else if (e.Settings.Backward)
                    {
                        // Backward: the columns left of the start are scanned right to left;
                        // ranges given high to low are reversed by FindIntoCurrentRow.
                        if (!e.Settings.ForCurrColumn && cc != 0)
                            if (FindIntoCurrentRow(rr, col, (short)(cc - 1), 0, e.Settings, columns, out rz))
                            {
                                rowId = rr;
                                colNo = rz.NumberColumns;
                                rez = true;
                                return;
                            }

                        var rset = DrasaVex.Domain.BigData.Command.FindBigDataCommand.Execute(new Guid(_b2Control.DocId), _b2Control.PartId, e.Settings.Query, e.Settings.GetFindMode(), rr, e.Settings.Forward, currCol);

                        if (rset != null)
                        {
                            if (e.Settings.ForCurrColumn)
                            {
                                rowId = rset.Value;
                                colNo = col;
                                rez = true;
                                return;
                            }
                            else
                            {
                                // Scans the found row from the last visible column down to the
                                // first.
                                if (FindIntoCurrentRow(rset.Value, -1, (short)(columns.Count - 1), 0, e.Settings, columns, out rz))
                                {
                                    rowId = rset.Value;
                                    colNo = rz.NumberColumns;
                                    rez = true;
                                    return;
                                }
                            }
                        }
                        else if (!e.Settings.ForCurrColumn && cc != columns.Count - 1)
                        {
                            // Wraps to the columns right of the start, scanning from the last down
                            // to cc + 1.
                            if(FindIntoCurrentRow(rr, col, (short)(columns.Count - 1), (short)(cc + 1), e.Settings, columns, out rz))
                            {
                                rowId = rr;
                                colNo = rz.NumberColumns;
                                rez = true;
                            }
                        }
                    }
                }
                , "Идет поиск данных ...", null, true);
                // A miss publishes the complete event with the settings so listeners can report
                // it.
                if (!rez)
                {
                    if (!found)
                    {
                        ev = _ea.GetEvent<B2SearchInReportPartCompleteEvent>();
                        ev.Publish(new B2SearchInReportPartCompleteEventArgs() { Settings = e.Settings });
                    }
                }
                else
                {
                    e.Settings.Accomplished = true;
                    // Maps the found row id to a grid row handle and the column number to its Col
                    // field, then focuses and selects that single cell and stores the position for
                    // FindNext.
                    view.FocusedRowHandle = GetRowHandle(rowId, view);
                    view.FocusedColumn = view.Columns[GetFieldName(colNo)];
                    view.ClearSelection();
                    view.SelectCell(view.FocusedRowHandle, view.FocusedColumn);
                    e.Settings.CurrentRowIdx = rowId;
                    e.Settings.CurrentColumnIdx = colNo;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка при поиске");
            }
        }

		/// <summary>
		/// ibeg and iend are positions in the visible column list. Ascending ranges are scanned in
		/// order, and when iend is below ibeg the range is reversed. For example, ibeg 3 and iend 1
		/// take positions 1 to 3 and scan 3, 2, 1. The column whose number equals currCol is
		/// skipped; callers pass -1 to scan every column in the range.
		/// </summary>
		private bool FindIntoCurrentRow (int rowId, int currCol, short ibeg, short iend, FindSettings setting, List<DrasaVex.Client.Main.ViewModel.BigData.B2BigGridBandColumn> columns, out DrasaVex.Client.Main.ViewModel.BigData.B2BigGridBandColumn rezCol)
		{
			rezCol = null;

			List<DrasaVex.Client.Main.ViewModel.BigData.B2BigGridBandColumn> lcols;

			if(iend >= ibeg)
				lcols = columns.GetRange(ibeg, iend - ibeg + 1).Where ((w) => w.Visible).ToList();
			else
				lcols = columns.GetRange(iend, ibeg - iend + 1).Where ((w) => w.Visible).Reverse().ToList();


			foreach(var l in lcols)
			{
				if(l.NumberColumns != currCol)
					if(Find(rowId, l, setting))
					{
						rezCol = l;
						return true;
					}
			}

			return false;
		}

		/// <summary>
		/// Columns with a DialogKey hold several items of string values, and a match on any
		/// non-blank value counts. Other columns hold one string. Comparison upper-cases both
		/// sides, and the enabled modes are OR-ed. For example, query "ab" against "xAbz" matches
		/// Contains but not StartWith. Blank values never match.
		/// </summary>
		private bool Find(int rowId, DrasaVex.Client.Main.ViewModel.BigData.B2BigGridBandColumn col, FindSettings setting)
		{
			var cno = col.NumberColumns;
			bool rez = false;

			if(!string.IsNullOrWhiteSpace(col.DialogKey))
			{
				var l = _cash.GetDatas(rowId, cno);
				if(l != null && l.Any())
					rez = l.Any((a) => a.Value != null && a.Value.Any((b) =>
					{
						if(!string.IsNullOrWhiteSpace(b))
						{
							if((setting.Contains && b.ToUpper().Contains(setting.Query.ToUpper())) ||
							(setting.StartWith && b.ToUpper().StartsWith(setting.Query.ToUpper())) ||
							(setting.EndWith && b.ToUpper().EndsWith(setting.Query.ToUpper())) ||
							(setting.WholeString && b.ToUpper() == setting.Query.ToUpper()))
								return true;
						}
						return false;
					}));
			}
			else
			{
				// The third argument is passed as false; the result is used only as text to
				// compare.
				var l = _cash.GetData(rowId, cno, false);
				if(!string.IsNullOrWhiteSpace(l))
				{
					if((setting.Contains && l.ToUpper().Contains(setting.Query.ToUpper())) ||
					(setting.StartWith && l.ToUpper().StartsWith(setting.Query.ToUpper())) ||
					(setting.EndWith && l.ToUpper().EndsWith(setting.Query.ToUpper())) ||
					(setting.WholeString && l.ToUpper() == setting.Query.ToUpper()))
						rez = true;
				}
			}

			return rez;
		}

        /// <summary>
        /// LocateByValue returns Int32.MinValue when no row has that Id; that case becomes -1.
        /// </summary>
        private int GetRowHandle(int rowId, BandedGridView view )
        {
            int i = view.LocateByValue("Id", rowId);
            if (i != Int32.MinValue)
                return i;
            return -1;
        }

        /// <summary>
        /// Grid columns are named Col plus the column number, so column 7 maps to field Col7.
        /// </summary>
        private string GetFieldName(int colNum)
        {
            return "Col" + colNum.ToString();
        }

    }
}
