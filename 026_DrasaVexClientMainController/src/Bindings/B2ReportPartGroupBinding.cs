/*
 * Links one dynamic sheet group of a report to its grid-based user control. The grid lists the
 * group's sheets as B2ReportPartInfo rows, and focusing a row builds that sheet's form into the
 * control's layout after unloading the previous one. The commands add, insert, delete and clear
 * sheets, find text, jump to a sheet, search duplicate captions and print a note. Those that
 * change sheets keep four stores in step: the grid's BindingSource list, B2Control.Controls, the
 * sheet registry in B2DynamicContainer, and field values in the report's B2KeyBindingContainer.
 * SubscribeToEvents and RegisterCommands wire the grid and the shared Prism commands after
 * construction, and Dispose undoes both. Activation events switch the main menu's active group and
 * key routing for floating documents, and a related group named by RelationPart gets pages added,
 * inserted or deleted along with this one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using CommonServiceLocator;
using NLog;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.Helpers;
using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.SearchInReportPartDialog;
using DrasaVex.Client.Main.Controller.UserInterface.UserControl;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Util;
using Prism.Commands;
using Prism.Events;
using KeyUpEventHandler = System.Windows.Forms.KeyEventHandler;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using MouseEventHandler = System.Windows.Forms.MouseEventHandler;

using B2ReportPartGroup = DrasaVex.Client.Main.ViewModel.B2ReportPartGroup;
using ReportPartGroupNewUserControl = DrasaVex.Client.Main.Controller.UserInterface.UserControl.ReportPartGroupNewUserControl;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    /// <summary>
    /// Binding between a B2ReportPartGroup model and its ReportPartGroupNewUserControl. Other group
    /// bindings reach instances of this class through B2BindingContainer (GetGroup, EventAddSheet,
    /// PostClear) and read its model control and grid directly, so the grid's data source is
    /// expected to stay a BindingSource over a List&lt;B2ReportPartInfo&gt;.
    /// </summary>
    public class B2ReportPartGroupBinding : IB2Binding, IDisposable, IB2ReportPartGroupBinding
    {

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Resolved once when the instance is created. The activation, add-sheet and coincidence
        /// subscriptions made on it must be released against this same aggregator in
        /// UnsubscribeFromEvents.
        /// </summary>
        private readonly EventAggregator _eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();


        /// <summary>
        /// Last coincidence window opened by OnFindCoincidence. Open windows are closed through the
        /// static CoincidenceForm.CloseAllForm before a new search and on Dispose.
        /// </summary>
        private CoincidenceForm form;

        /// <summary>
        ///     УПРАВЛЯЮЩИЙ ЭЛЕМЕНТ
        /// </summary>
        private readonly ReportPartGroupNewUserControl _uiControl;

        /// <summary>
        ///     ЭЛЕМЕНТ МОДЕЛИ
        /// </summary>
        private readonly B2ReportPartGroup _b2Control;

        /// <summary>
        ///     Подписка на контрол отчета
        /// </summary>
        private readonly B2ReportPartBinding _reportPartBinding;

        /// <summary>
        /// Looks up the report binding, the report's key binding container and the report part
        /// binding whose control id equals reportPartId, so these must already be registered when
        /// the group binding is created. If they are not, the as-casts and FirstOrDefault leave
        /// ReportBinding and _reportPartBinding null.
        /// </summary>
        public B2ReportPartGroupBinding(B2ReportPartGroup b2Control, ReportPartGroupNewUserControl uiControl, string reportId, string reportPartId)
        {
            _b2Control = b2Control;
            _uiControl = uiControl;
            ReportId = reportId;
            ReportPartId = reportPartId;
            ReportBinding = B2BindingContainer.Instance.GetReportBinding(ReportId) as B2ReportBinding;
            ReportKeyBindingContainer = B2KeyBindingContainer.GetContainer(ReportId);
            _reportPartBinding = B2BindingContainer.Instance.Bindings
                .FirstOrDefault(b => b.ReportId == ReportId && b.B2Control.Id == ReportPartId) as B2ReportPartBinding;
            _uiControl.SetVisibleCRSfb(ReportId);
        }

        public object UiControl
        {
            get { return _uiControl; }
        }

        public IB2Control B2Control
        {
            get { return _b2Control; }
        }

        /// <summary>
        /// Id, UiControlType and B2ControlType are plain settable properties that the constructor
        /// leaves unset for the creator. Lookups such as EventAddSheet and GetGroup filter bindings
        /// on B2ControlType.
        /// </summary>
        public string Id { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public string UiControlType { get; set; }

        public ControlTypeEnum B2ControlType { get; set; }

        /// <summary>
        /// Команда на поиск совпадений
        /// </summary>
        private DelegateCommand _findCoincidenceCommand;

        /// <summary>
        /// Finds sheet captions used more than once, ignoring captions that start with "Лист", such
        /// as the default "Лист №N" names from AddPages. Each duplicate becomes the string "caption
        /// count совп.", ordered by count descending. For example, captions A, B, A, A give the
        /// single string "A 3 совп.". GetList parses these strings back into rows for a non-modal
        /// CoincidenceForm. When no caption repeats, a message box is shown instead.
        /// </summary>
        protected void OnFindCoincidence()
        {
            // Refreshes the report's section name lists before any caption is read.
            ReportBinding.UpdateListName();

            // Only one coincidence window exists at a time: any open ones are closed before the
            // new search runs.
            CoincidenceForm.CloseAllForm();

            List<string> resultString;

            // The wait form is disposed at the end of the using block, before any message box or
            // window is shown.
            using (WaitFormManager.Show("Подождите", "Идет поиск совпадений...", default(EnWait)))
            {
                var list = ((List<B2ReportPartInfo>) _uiControl.BindingSource.DataSource).Where(w => !w.Caption.StartsWith("Лист")).ToList(); ;

                var result = list.GroupBy(g => g.Caption)
                    .Select(group => new { Acc = group.Key, Count = group.Count() })
                    .Where(c => c.Count > 1)
                    .OrderByDescending(x => x.Count)
                    .ToList();

                resultString = result.Select(g => $"{g.Acc} {g.Count} совп.").ToList();
            }

            if (resultString.Count == 0)
            {
                XtraMessageBox.Show("Совпадений наименований листов не найдено.", "Поиск совпадений", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            { 
                // GetList depends on each string having exactly this "caption count word" shape,
                // because it drops the last two space-separated tokens to recover the caption.
                form = new CoincidenceForm(ReportId, ReportPartId, GetList(resultString));

                // The owner is looked up by the form name "MainForm". If no such form is open, the
                // indexer yields null and the window has no owner.
                form.Owner = Application.OpenForms["MainForm"];
                form.Show();
            }
        }

        protected bool FindCoincidenceCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Created on first access and cached, like every command in this class. Because of that,
        /// RaiseCanExecuteChanged and the DocumentCommands registration always act on the same
        /// instance.
        /// </summary>
        public DelegateCommand FindCoincidenceCommand
        {
            get
            {
                return _findCoincidenceCommand ?? (_findCoincidenceCommand = new DelegateCommand(OnFindCoincidence,
                    FindCoincidenceCanExecute));
            }
        }


        /// <summary>
        /// Команда на переход к листу по его номеру
        /// </summary>
        private DelegateCommand _onGotoPageNumCommand;

        /// <summary>
        /// Asks for a 1-based sheet position through GotoSheet, bounded by the row count, and
        /// focuses the row at that position minus one. For example, with 10 rows, entering 3
        /// focuses row handle 2. Values outside 1..Count are ignored. The focus change raises
        /// GvOnFocusedRowChanged, which loads the chosen sheet.
        /// </summary>
        protected void OnGotoPageNum()
        {
            var list = (List<B2ReportPartInfo>) ((BindingSource) _uiControl.ReportPartGroupGrid.DataSource).DataSource;

            var form = new GotoSheet(list.Count);

            if (form.ShowDialog() == DialogResult.OK)

            {
                var result = form.GetResult();

                if (result > 0 && result <= list.Count)
                    ((GridView) _uiControl.ReportPartGroupGrid.DefaultView).FocusedRowHandle = result - 1;
            }
        }

        protected bool GotoPageNumCanExecute()
        {
            return true;
        }

        public DelegateCommand OnGotoPageNumCommand
        {
            get
            {
                return _onGotoPageNumCommand ?? (_onGotoPageNumCommand = new DelegateCommand(OnGotoPageNum,
                    GotoPageNumCanExecute));
            }
        }


        /// <summary>
        ///  Команда на "Очистить страницу"
        /// </summary>
        private DelegateCommand _clearPageCommand;

        /// <summary>
        /// Clears every field value of the focused sheet after confirmation but keeps the sheet
        /// itself. The active part code is captured before editing is closed and the page is
        /// cleared. It is reactivated through BeginInvoke on the document form, so that step runs
        /// later on the UI thread, after this handler has returned.
        /// </summary>
        protected void OnClearPage()
        {
            var gv = _uiControl.ReportPartGroupGrid.DefaultView as GridView;
            var reportPartInfo = gv.GetFocusedRow() as B2ReportPartInfo;
            // Collects the formulas touched while grids are cleared. RefreshList is called with
            // them only when at least one was collected.
            var rezl = new List<B2Formula>();
            if (reportPartInfo == null) return;
            if (XtraMessageBox.Show($"Вы действительно хотите удалить все данные листа <{reportPartInfo.Caption}>?", " Подтверждение операции",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            var activeDoc = ReportBinding.GetActivePartCode();
            B2BindingContainer.CloseEdit(this.ReportId);
            ClearPage(reportPartInfo.ReportPart, ref rezl);
            if (rezl.Count > 0)
                ReportBinding.RefreshList(rezl);
            if (activeDoc != null)
              ReportBinding.DocumentForm.BeginInvoke(new Action(() => { ReportBinding.ActivateExistingReportPart(activeDoc); }));
        }

        /// <summary>
        /// Clearing is allowed whenever the group is writable. Unlike add, insert and delete, it
        /// does not consult the NoAdding calculation.
        /// </summary>
        protected bool ClearPageCanExecute()
        {
            return !(B2Control.IsReadOnly);
        }

        public DelegateCommand ClearPageCommand
        {
            get
            {
                return _clearPageCommand ?? (_clearPageCommand = new DelegateCommand(OnClearPage, ClearPageCanExecute));
            }
        }

        /// <summary>
        ///  Команда на "Добавить страницу"
        /// </summary>
        private DelegateCommand _addPageCommand;

        /// <summary>
        /// Appends a new sheet at the end of the group. The steps run in order: limit and filter
        /// checks, building the part, registry entry, Controls, the optional after-add calculation,
        /// the grid list and focus, re-sorting and refresh, and finally the related group.
        /// </summary>
        protected void OnAddPage()
        {
            // ValidateMaxOccurs shows its own warning and returns true when the limit is reached,
            // so the add stops here before any state changes.
            if (ValidateMaxOccurs()) return;
            // Adding is refused while the control is in filtering mode; the message tells the user
            // to turn filtering off first.
            if (_uiControl.Filtered)
            {
                XtraMessageBox.Show(@"Для добавления листа отключите режим фильтрации.", @"Добавление листа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Opens the group's dock panel when it is collapsed to auto-hide, so the sheet list is
            // on screen while it changes.
            if (!_uiControl.DockPanel.Visible && _uiControl.DockPanel.Visibility == DockVisibility.AutoHide)
            {
                _uiControl.DockPanel.Show();
            }

            // Cached formula values for this report are cleared before the new sheet is built.
            B2FormulaList.Instance.ClearFormulaValues(ReportId);
            var reportPart = B2ControlBuilder.BuildReportPart(_b2Control);
            var reportPartInfo = new B2ReportPartInfo(B2Control, reportPart);
            // Passes -1 where OnInsertPage and InsertPages pass an insert position, which matches
            // the appends to Controls and the grid list below.
            B2DynamicContainer.Instance.AddSheet(ReportId, reportPart.KeyTemplate, -1);
            B2Control.Controls.Add(reportPartInfo);

            // CalcAfterAdd is a calculation text whose HEADER placeholder is replaced by the
            // operation name. It runs with a cell number converted from the new part's key
            // template and the ReportPartIndex of the row focused at this point, which is still
            // the row that was focused before the add.
            if (!String.IsNullOrWhiteSpace(_b2Control.CalcAfterAdd))
            {
                var gv = _uiControl.ReportPartGroupGrid.DefaultView as GridView;
                var number = (gv.GetFocusedRow() as B2ReportPartInfo).ReportPartIndex;
                B2Calculate.GetNewItem(ReportId).CalcAfterAddPage(_b2Control.CalcAfterAdd.Replace("HEADER", "Добавление листа"),
                    CellKey.ConvertCellNumber(reportPart.KeyTemplate, null, number));
            }

            // The grid list, focus, sorting and refresh are updated only when the data source is a
            // List<B2ReportPartInfo>.
            var reportPartInfoList = ((BindingSource)_uiControl.ReportPartGroupGrid.DataSource).DataSource as List<B2ReportPartInfo>;
            if (reportPartInfoList != null)
            {
                reportPartInfoList.Add(reportPartInfo);
                _uiControl.ReportPartGroupGrid.RefreshDataSource();

                var view = _uiControl.ReportPartGroupGrid.DefaultView as GridView;
                if (view != null)
                {
                    // Focusing the new row raises FocusedRowChanged, which unloads the previous
                    // sheet and builds the new one through ShowReportPart.
                    view.FocusedRowHandle = view.GetRowHandle(reportPartInfoList.IndexOf(reportPartInfo));
                }
                // ReOrder re-sorts through the control once focus has moved. RefreshAll then
                // refreshes values for the new sheet's key template with enabled set.
                ReOrder();
                ReportBinding.RefreshAll(reportPart.KeyTemplate, enabled: true);

                if (!_uiControl.ReportPartGroupGrid.IsFocused)
                    _uiControl.ReportPartGroupGrid.Focus();
            }

            // When RelationPart names another group's key template, that group also gets one page
            // appended, so each add here is paired with an add there.
            if (!String.IsNullOrWhiteSpace(_b2Control.RelationPart))
            {
                var pgb = GetGroup(_b2Control.RelationPart);
                pgb?.AddPages();
            }
        }

        /// <summary>
        /// Returns true, after a warning, when no further sheet may be added; only non-deleted
        /// controls are counted. For example, MaxOccurs 5 with 5 live sheets blocks, while
        /// MaxOccurs 0 disables this first check. MessageMaxOccurs, when set, is a format string
        /// that receives MaxOccurs as {0}. The report-wide DynLimits.SheetsLimit is checked second
        /// with &gt;=, so a count above that limit also blocks.
        /// </summary>
        private bool ValidateMaxOccurs()
        {
            int numOfElements = B2Control.Controls.Count(c => !c.IsDeleted);
            if (_b2Control.DynamicReportPartGroup.MaxOccurs > 0 && numOfElements == _b2Control.DynamicReportPartGroup.MaxOccurs)
            {
                XtraMessageBox.Show(String.Format(_b2Control.DynamicReportPartGroup.MessageMaxOccurs ?? "Нельзя добавить лист. Достигнуто максимально возможное количество динамических листов, равное {0}.", _b2Control.DynamicReportPartGroup.MaxOccurs), "Ограничение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }

            B2StandardReport report = B2StandardReport.GetItem(ReportId);
            if(numOfElements >= report.DynLimits.SheetsLimit)
            {
                XtraMessageBox.Show(report.DynLimits.SheetsErrorMessage, "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adding needs a writable group and a NoAdding condition that B2Calculate evaluates to
        /// false for this report. The insert and delete checks apply the same test, and the context
        /// menu and Ctrl+T call this method directly.
        /// </summary>
        protected bool AddPageCanExecute()
        {
            return !(B2Control.IsReadOnly) 
                && !B2Calculate.GetNewItem(ReportId).NoAdding(_b2Control.NoAdding);
        }

        public DelegateCommand AddPageCommand
        {
            get
            {
                return _addPageCommand ?? (_addPageCommand = new DelegateCommand(OnAddPage, AddPageCanExecute));
            }
        }

        /// <summary>
        ///  Команда на "Удалить страницу"
        /// </summary>
        private DelegateCommand _deletePageCommand;

        /// <summary>
        /// Deletes the focused sheet after confirmation. When it is the only non-deleted sheet, the
        /// message says it cannot be deleted and offers to clear the sheet's data instead.
        /// </summary>
        protected void OnDeletePage()
        {
            if (_uiControl.Filtered)
            {
                XtraMessageBox.Show(@"Для удаления листа отключите режим фильтрации.", @"Удаление листа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!_uiControl.DockPanel.Visible && _uiControl.DockPanel.Visibility == DockVisibility.AutoHide)
            {
                _uiControl.DockPanel.Show();
            }

            var gv = _uiControl.ReportPartGroupGrid.DefaultView as GridView;

            if (gv != null)
            {
                var reportPartInfo = gv.GetFocusedRow() as B2ReportPartInfo;
                if (reportPartInfo != null)
                {
                    var reportPart = reportPartInfo.ReportPart;
                    var reportPartInfoList = ((BindingSource) _uiControl.ReportPartGroupGrid.DataSource).DataSource as List<B2ReportPartInfo>;

                    // possibleDeleteAll is true when at most one non-deleted row remains. For
                    // example, two live rows give false and the delete proceeds.
                    bool possibleDeleteAll = reportPartInfoList != null &&
                                             reportPartInfoList.Count(l => !l.IsDeleted) <= 1;
                    string msg;
                    string cpt;
                    if (!possibleDeleteAll)
                    {
                        msg = $"Вы действительно хотите удалить лист <{reportPartInfo.Caption}>?";
                        cpt = "Подтвердите удаление";
                    }
                    else
                    {
                        msg = $"Нельзя удалить единственный лист. Вы хотите очистить данные листа <{reportPartInfo.Caption}>?";
                        cpt = "Подтвердите очистку";
                    }

                    if (XtraMessageBox.Show(msg, cpt, 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (possibleDeleteAll)
                        {
                            // This clear branch mirrors OnClearPage, except that it reads the
                            // active part code after clearing and reactivates the part by tab
                            // name.
                            var rezl = new List<B2Formula>();
                            ClearPage(reportPartInfo.ReportPart, ref rezl);
                            var doc = ReportBinding.GetActivePartCode();
                            if (rezl.Count > 0)
                                ReportBinding.RefreshList(rezl);
                            if (!String.IsNullOrWhiteSpace(doc))
                                ReportBinding.DocumentForm.BeginInvoke(new Action(() => { ReportBinding.ActivateTabForName(doc); }));

                            return;
                        }

                        // While IsDeleting is set, GvOnFocusedRowChanged skips ShowReportPart as
                        // the list shrinks, and UnloadPrevDynamicReportPart removes the unloaded
                        // sheet from B2DynamicContainer. It is reset a few steps below.
                        IsDeleting = true;

                        // Resets the sheet's field values to their ornamental values before the
                        // sheet is marked deleted.
                        PostClear(reportPartInfo.ReportPart);
                        reportPartInfo.IsDeleted = true;
                        reportPart.IsDeleted = true;

                        // Removing the row and refreshing the grid moves focus. ReportPart is then
                        // cleared so the removed info no longer holds the deleted part.
                        reportPartInfoList?.Remove(reportPartInfo);
                        _uiControl.ReportPartGroupGrid.RefreshDataSource();
                        reportPartInfo.ReportPart = null;

                        // Loads the newly focused sheet explicitly, because the focus change above
                        // was ignored while IsDeleting was set. The unload of the deleted sheet's
                        // form inside this call is where its registry entry is deleted.
                        ShowReportPart(gv.FocusedRowHandle);

                        if (!_uiControl.ReportPartGroupGrid.IsFocused)
                            _uiControl.ReportPartGroupGrid.Focus();

                        IsDeleting = false;

                        // The related group loses the page with the same ReportPartIndex, and
                        // passing true makes it show its first page afterwards.
                        if (!String.IsNullOrWhiteSpace(_b2Control.RelationPart))
                        {
                            var pgb = GetGroup(_b2Control.RelationPart);
                            pgb?.DeletePages(reportPartInfo.ReportPartIndex, 1, true);
                            _uiControl.ReportPartGroupGrid.Focus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// int.MinValue is the grid's invalid row handle, meaning no row is focused. A missing
        /// default view is treated as allowed.
        /// </summary>
        protected bool DeletePageCanExecute()
        {
            if (B2Control.IsReadOnly
                || B2Calculate.GetNewItem(ReportId).NoAdding(_b2Control.NoAdding))
                return false;

            return _uiControl.ReportPartGroupGrid.DefaultView == null
                   || ((GridView)(_uiControl.ReportPartGroupGrid.DefaultView)).FocusedRowHandle != int.MinValue;
        }

        public DelegateCommand DeletePageCommand
        {
            get
            {
                return _deletePageCommand ?? (_deletePageCommand = new DelegateCommand(OnDeletePage, DeletePageCanExecute));
            }
        }

        /// <summary>
        ///  Команда на вставку страницы
        /// </summary>
        private DelegateCommand _insertPageCommand;

        /// <summary>
        /// Inserts a new sheet before the focused one in the grid list, in B2Control.Controls and
        /// in the sheet registry. The previously focused sheet's part is then dropped and the new
        /// row is focused and loaded. After that, the related group gets a page inserted before its
        /// page whose index matches the previously focused sheet.
        /// </summary>
        protected void OnInsertPage()
        {
            if (ValidateMaxOccurs()) return;
            if (_uiControl.Filtered)
            {
                XtraMessageBox.Show(@"Для вставки листа отключите режим фильтрации.", @"Вставка листа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!_uiControl.DockPanel.Visible && _uiControl.DockPanel.Visibility == DockVisibility.AutoHide)
            {
                _uiControl.DockPanel.Show();
            }

            B2FormulaList.Instance.ClearFormulaValues(ReportId);
            var gv = (_uiControl.ReportPartGroupGrid.DefaultView as GridView);
            if (gv != null)
            {
                var reportPartInfo = gv.GetFocusedRow() as B2ReportPartInfo;
                var reportPart = B2ControlBuilder.BuildReportPart(_b2Control);
                var reportPartInfoNew = new B2ReportPartInfo(B2Control, reportPart);
                // The new sheet is registered at the focused row handle, the same position the
                // grid list insert uses below.
                B2DynamicContainer.Instance.AddSheet(ReportId, reportPart.KeyTemplate, gv.FocusedRowHandle);
                B2Control.Controls.Insert(B2Control.Controls.IndexOf(reportPartInfo), reportPartInfoNew);

                if (!String.IsNullOrWhiteSpace(_b2Control.CalcAfterAdd))
                {
                    var number = (gv.GetFocusedRow() as B2ReportPartInfo).ReportPartIndex;
                    B2Calculate.GetNewItem(ReportId).CalcAfterAddPage(_b2Control.CalcAfterAdd.Replace("HEADER", "Вставка листа"),
                        CellKey.ConvertCellNumber(reportPart.KeyTemplate, null, number));
                }

                var reportPartInfoList = ((BindingSource) _uiControl.ReportPartGroupGrid.DataSource).DataSource as List<B2ReportPartInfo>;
                if (reportPartInfoList == null) 
                    return;

                // Inserting at the focused handle pushes the previously focused info one position
                // down.
                reportPartInfoList.Insert(gv.FocusedRowHandle, reportPartInfoNew);

                _uiControl.ReportPartGroupGrid.RefreshDataSource();
                if (reportPartInfo != null)
                {
                    // Drops the previously focused sheet's loaded part; ShowReportPart rebuilds it
                    // when that row is focused again.
                    reportPartInfo.ReportPart = null;
                    gv.FocusedRowHandle = gv.GetRowHandle(reportPartInfoList.IndexOf(reportPartInfoNew));

                    ShowReportPart(gv.FocusedRowHandle);

                    if (!String.IsNullOrWhiteSpace(_b2Control.RelationPart))
                    {
                        var pgb = GetGroup(_b2Control.RelationPart);
                        // InsertPages receives the ReportPartIndex of the sheet focused before the
                        // insert, which in the related group identifies the page to insert before.
                        if(pgb != null) pgb.InsertPages(reportPartInfo.ReportPartIndex);
                        _uiControl.ReportPartGroupGrid.Focus();
                    }
                                       
                    ReOrder();
                    ReportBinding.RefreshAll(reportPart.KeyTemplate, enabled: true);

                    if (!_uiControl.ReportPartGroupGrid.IsFocused)
                        _uiControl.ReportPartGroupGrid.Focus();

                }
            }
        }

        protected bool InsertPageCanExecute()
        {
            if (B2Control.IsReadOnly
                || B2Calculate.GetNewItem(ReportId).NoAdding(_b2Control.NoAdding))
                return false;

            return _uiControl.ReportPartGroupGrid.DefaultView == null
                   || ((GridView) (_uiControl.ReportPartGroupGrid.DefaultView)).FocusedRowHandle != int.MinValue;
        }

        public DelegateCommand InsertPageCommand
        {
            get
            {
                return _insertPageCommand ?? (_insertPageCommand = new DelegateCommand(OnInsertPage, InsertPageCanExecute));
            }
        }

        /// <summary>
        /// Enables the print item only for a fixed set of report form numbers, some of them further
        /// restricted by the first two characters of the group's KeyCaption. For example, form
        /// "683" with a KeyCaption starting "02" is allowed, and "844" is allowed with any key
        /// caption. An empty KeyCaption gives an empty prefix, which matches only the "844" case.
        /// </summary>
        private bool PrintNoteCanExecute()
        {

            var reportNum = B2StandardReport.GetItem(ReportId).ReportPar.DocFormNum;
            var keyHeader = !string.IsNullOrEmpty(_b2Control.KeyCaption) ? _b2Control.KeyCaption.Substring(0, 2) : string.Empty;

            bool tmp = (reportNum == "633" && keyHeader == "29")
                       || (reportNum == "683" && (keyHeader == "01" || keyHeader == "02"))
                       || (reportNum == "739" && (keyHeader == "01" || keyHeader == "02"))
                       || (reportNum == "624" && keyHeader == "02")
                       || (reportNum == "846" && keyHeader == "07")
                       || (reportNum == "844")
                       || (reportNum == "716" && keyHeader == "01")
                       || ((reportNum == "989" || reportNum == "990" || reportNum == "1077" || reportNum == "1078") && (keyHeader == "07" || keyHeader == "09"));
            return tmp;
        }

        /// <summary>
        /// Prints the focused sheet. The sheet must have at least one non-empty field, and the
        /// report is saved first if it is dirty. The printout is a PrintingDoc for the stored
        /// document, limited to the sheet's key template and sheet number.
        /// </summary>
        private void OnPrintNote()
        {
            var report = B2StandardReport.GetItem(ReportId);
            var view = _uiControl.ReportPartGroupGrid.DefaultView as GridView;

            if (view == null)
                return;

            var focusedReportPartInList = view.GetFocusedRow() as B2ReportPartInfo;
            if (focusedReportPartInList == null) return;
            
            // Проверка на то, что раздел заполнен
            bool sectionIsNotEmpty = true;
            // Counts key bindings on this sheet number that have a non-empty value. The count is
            // not limited to this group's key template.
            int cntLists = ReportKeyBindingContainer.Bindings.Values.Count(c => c.SheetNumber == focusedReportPartInList.ReportPart.SheetNumber && !String.IsNullOrEmpty(c.Value));
            if (cntLists == 0)
                sectionIsNotEmpty = false;
            if (!sectionIsNotEmpty)
            {
                XtraMessageBox.Show("Данный раздел не заполнен. Отсутствуют данные для печати.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Проверка на несохраненность изменений
            if (report.IsDirty)
            {
                // The message says printing requires saving the document; Cancel stops here and OK
                // saves before continuing.
                var dialogResult = XtraMessageBox.Show("Для печати необходимо сохранить документ. Сохранить и продолжить?",
                    "Вопрос", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (dialogResult == DialogResult.Cancel)
                    return;

                var rareportBinding = (B2ReportBinding)(B2BindingContainer.Instance.GetReportBinding(ReportId));
                // The active part is remembered before saving and reactivated afterwards.
                var curdoc = rareportBinding.ActivePart;

                // SaveReport is called with all five flags set. IsOutChanged, meaning another user
                // changed the document, and UserCancelSave both stop printing; any other result
                // continues.
                SaveDocumentResult result = report.SaveReport(true, true, true, true, true);

                if (curdoc != null)
                {
                    rareportBinding.ActivateExistingReportPart(curdoc);
                }

                if (result == SaveDocumentResult.IsOutChanged)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Документ был изменен другим пользователем.\r\n Сохранение Ваших изменений невозможно.",
                        "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (result == SaveDocumentResult.UserCancelSave)
                {
                    return;
                }
            }

            Guid docId = report.Document.Id;
            var reportPart = focusedReportPartInList.ReportPart;

            // Checked after the save as well, because an info's ReportPart is null whenever its
            // sheet is not loaded.
            if (reportPart == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Выбранный раздел не заполнен или был удален.",
                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            IPrnProvider doc = new PrintingDoc(docId, new DynamicListPrintParameters { KeyTemplate = reportPart.KeyTemplate, SheetNumber = reportPart.SheetNumber });
            Starter.MoldAndShowSingleDoc(doc);

        }

        /// <summary>
        /// Команда на поиск
        /// </summary>
        private DelegateCommand<FindSettings> _findCommand;

        public DelegateCommand<FindSettings> FindCommand
        {
            get
            {
                return _findCommand
                       ?? (_findCommand = new DelegateCommand<FindSettings>(OnFind, FindCanExecute));
            }
        }

        private bool FindCanExecute(FindSettings afs)
        {
            return true;
        }

        /// <summary>
        /// Takes the settings from the command parameter or, when that is null, from the document
        /// form; without either, nothing happens. After the find dialog is confirmed, previous
        /// results are reset. Unless the search covers all dynamic parts, it is pinned to the
        /// focused sheet's index before it runs.
        /// </summary>
        private void OnFind(FindSettings findSettings)
        {
            FindSettings settings = findSettings ?? (ReportBinding.DocumentForm != null ? ReportBinding.DocumentForm.FindSettings : null);
            if (settings == null) return;

            var findForm = new FindForm(settings);
            if (findForm.ShowDialog() != DialogResult.OK) return;

            settings.ResetSearchResult();

            if (!settings.InAllDynParts)
            {
                var view = _uiControl.ReportPartGroupGrid.DefaultView as GridView;
                if (view != null)
                {
                    var reportPartInfo = view.GetFocusedRow() as B2ReportPartInfo;
                    if (reportPartInfo != null)
                    {
                        settings.CurrentSheetIdx = reportPartInfo.ReportPartIndex;
                    }
                }
            }

            B2SearchInReportPartEventHandler(new B2SearchInReportPartEventArgs() { Settings = settings });
        }

        /// <summary>
        /// Команда на поиск далее
        /// </summary>
        private DelegateCommand<FindSettings> _findNextCommand;

        public DelegateCommand<FindSettings> FindNextCommand
        {
            get
            {
                return _findNextCommand
                       ?? (_findNextCommand = new DelegateCommand<FindSettings>(OnFindNext, FindNextCanExecute));
            }
        }

        /// <summary>
        /// Enabled only when a query string exists in the given or the document form's settings.
        /// </summary>
        private bool FindNextCanExecute(FindSettings afs)
        {
            FindSettings settings = afs ?? ReportBinding.DocumentForm.FindSettings;
            if (settings == null) return false;

            return !string.IsNullOrEmpty(settings.Query);
        }

        /// <summary>
        /// Continues the previous search. Results from a different report part are discarded, and a
        /// change of focused sheet restarts the position within the sheet at 0. For example, a
        /// search that last stopped on sheet 3 at position 4 resumes at position 4 only if sheet 3
        /// is still focused.
        /// </summary>
        private void OnFindNext(FindSettings findSettings)
        {
            FindSettings settings = findSettings ?? ReportBinding.DocumentForm.FindSettings;
            if (settings == null) return;

            settings.Accomplished = false;
            if (settings.ReportPartId != null && settings.ReportPartId != ReportPartId)
                settings.ResetSearchResult();

            var view = _uiControl.ReportPartGroupGrid.DefaultView as GridView;
            if (view != null)
            {
                var reportPartInfo = view.GetFocusedRow() as B2ReportPartInfo;
                if (reportPartInfo != null)
                {
                    if (settings.CurrentSheetIdx != reportPartInfo.ReportPartIndex)
                        settings.SearchPosInSheet = 0;
                    settings.CurrentSheetIdx = reportPartInfo.ReportPartIndex;
                }
            }

            B2SearchInReportPartEventHandler(new B2SearchInReportPartEventArgs() { Settings = settings });
        }

        /// <summary>
        /// Must run once after construction, when the grid has its default view. Every handler
        /// added here is removed in UnsubscribeFromEvents, so the two lists have to be changed
        /// together. The aggregator handlers compare report and part ids themselves, because each
        /// group binding receives every published event.
        /// </summary>
        public void SubscribeToEvents()
        {
            var gv = (GridView)(_uiControl.ReportPartGroupGrid.DefaultView);

            gv.FocusedRowChanged += GvOnFocusedRowChanged;
            gv.PopupMenuShowing += GvOnPopupMenuShowing;
            gv.MouseUp += GvOnMouseUp;
            gv.KeyDown += GvOnKeyDown;
            gv.MouseDown += GvOnMouseDown; 
            _uiControl.ReportPartGroupGrid.ProcessGridKey += ReportPartGroupGridOnProcessGridKey;

            var reportPartWithGroupActivatedEvent = _eventAggregator.GetEvent<B2ReportPartWithGroupActivatedEvent>();
            reportPartWithGroupActivatedEvent.Subscribe(ActivatedAction);

            var reportPartWithGroupDeactivatedEvent = _eventAggregator.GetEvent<B2ReportPartWithGroupDeactivatedEvent>();
            reportPartWithGroupDeactivatedEvent.Subscribe(DeactivatedAction);

            var b2AddDynamicSheetEvent = _eventAggregator.GetEvent<B2AddDynamicSheetEvent>();
            b2AddDynamicSheetEvent.Subscribe(EventAddSheet);

            var eventb = _eventAggregator.GetEvent<B2CoincidenceFocusedRowEvent>();
            eventb.Subscribe(B2CoincidenceFocusedRowHandler);
            _uiControl.SubscribeToCanExecuteChanged();
        }

        /// <summary>
        /// Builds a new context menu on every right-button press. Add is offered when allowed.
        /// Insert, delete and print appear only when a row is focused and the click hits a row, a
        /// cell or the empty row area. Coincidence search and go-to-sheet are always offered. The
        /// print caption follows the same form number and key prefix rules as PrintNoteCanExecute;
        /// for example, form "989" with prefix "09" gets the Section 4 caption.
        /// </summary>
        private void GvOnMouseDown(object sender, MouseEventArgs e)
        {
            var gv = sender as GridView;
            if (gv != null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    GridViewMenu view = null;
                    GridHitInfo info = gv.CalcHitInfo(new Point(e.X, e.Y));

                    view = new GridViewMenu(gv);

                    if (AddPageCanExecute())
                    {
                        ((DXSubMenuItem)view).Items.Add(
                            new DXMenuItem("Добавить лист", (o, args) => OnAddPage(),
                                Resources.Add_16x16) { Shortcut = Shortcut.CtrlT });
                    }


                    // int.MinValue is the invalid row handle, so the items in this block require a
                    // focused row.
                    if (_uiControl.ReportPartGroupGrid.DefaultView != null && ((GridView)(_uiControl.ReportPartGroupGrid.DefaultView)).FocusedRowHandle != int.MinValue)
                    {
                        if (info.HitTest == GridHitTest.RowCell || info.HitTest == GridHitTest.Row || info.HitTest == GridHitTest.EmptyRow)
                        {
                            if (InsertPageCanExecute())
                            {
                                ((DXSubMenuItem)view).Items.Add(
                                    new DXMenuItem("Вставить лист", (o, args) => OnInsertPage(),
                                        Resources.Insert_16x16));
                            }
                            if (DeletePageCanExecute())
                            {
                                ((DXSubMenuItem)view).Items.Add(
                                    new DXMenuItem("Удалить лист", (o, args) => OnDeletePage(),
                                        Resources.Remove_16x16));
                            }
                            
                            if (PrintNoteCanExecute())
                            {

                                var reportNum = B2StandardReport.GetItem(ReportId).ReportPar.DocFormNum;
                                var keyHeader = !string.IsNullOrEmpty(_b2Control.KeyCaption) ? _b2Control.KeyCaption.Substring(0, 2) : string.Empty;

                                string caption;
                                // The branches are tested in order, so a form that fits several
                                // conditions takes the first matching caption.
                                if (reportNum == "633")
                                {
                                    caption = "Печать выделенной справки";
                                }
                                else if (reportNum == "683" || reportNum == "739" || reportNum == "716")
                                {
                                    caption = "Печать сведений текущего листа";
                                }
                                else if (reportNum == "844" || reportNum == "624" || reportNum == "846" || ((reportNum == "989" || reportNum == "990" || reportNum == "1077" || reportNum == "1078")
                                                                                                            && keyHeader == "07"))
                                {
                                    caption = "Печать Раздела 3 по выбранному листу";
                                }
                                else
                                {
                                    if ((reportNum == "989" || reportNum == "990" || reportNum == "1077" || reportNum == "1078")
                                                && keyHeader == "09")
                                    {
                                        caption = "Печать Раздела 4 по выбранному листу";
                                    }   
                                    else
                                    { 
                                        caption = "Печать справки";
                                    }
                                }

                                ((DXSubMenuItem)view).Items.Add(
                                    new DXMenuItem(caption, (o, args) => OnPrintNote(),
                                        Resources.PrintArea_16x16)
                                    { BeginGroup = true });

                            }
                        }
                    }

                    ((DXSubMenuItem)view).Items.Add(
                        new DXMenuItem("Поиск совпадений", (o, args) => OnFindCoincidence(),
                            DevExpress.Images.ImageResourceCache.Default.GetImage("images/find/findbyid_16x16.png")) { BeginGroup = true });

                    ((DXSubMenuItem)view).Items.Add(
                            new DXMenuItem("Переход к листу по его номеру", (o, args) => OnGotoPageNum(),
                                DevExpress.Images.ImageResourceCache.Default.GetImage("images/mode/touchmode_16x16.png")) { Shortcut = Shortcut.CtrlL });

                    // The menu is shown at the hit point calculated from the mouse coordinates in
                    // the grid.
                    view.Show(info.HitPoint);
                }
            }
        }

        private void GvOnMouseUp(object sender, MouseEventArgs e)
        {
           
        }


        /// <summary>
        /// Handles a row selected in a coincidence window. Only events for this report and part are
        /// acted on. The grid then focuses the first row whose ReportPartIndex equals NumSheet, by
        /// its list position, and the loop exits after that one match.
        /// </summary>
        private void B2CoincidenceFocusedRowHandler(B2CoincidenceFocusedRowEventArgs obj)
        {
            if (obj.DocId != ReportId || obj.PartId != ReportPartId) return;
            var sourceDs = (List<B2ReportPartInfo>)((BindingSource)_uiControl.ReportPartGroupGrid.DataSource).DataSource;
            foreach (var row in sourceDs.Where(d => d.ReportPartIndex == obj.NumSheet))
            {
                var grid = _uiControl.ReportPartGroupGrid.DefaultView as GridView;
                if (grid == null) break;

                grid.FocusedRowHandle = sourceDs.IndexOf(row);
                grid.Focus();
                break;
            }
        }


        /// <summary>
        /// Handles a request to add a sheet to a dynamic part. It finds the report part binding
        /// named by ReportPartId, then the first group binding in this report whose
        /// DynamicReportPartGroup key template equals that part's template, and calls OnAddPage on
        /// that group binding. Nothing happens if either lookup finds nothing.
        /// </summary>
        private void EventAddSheet(B2AddDynamicSheetEventArgs obj)
        {
            var innerBinding = B2BindingContainer.Instance.Bindings
                                                .Where(b => b.ReportId == ReportId && b.ReportPartId == obj.ReportPartId
                                                            && b.B2ControlType == ControlTypeEnum.ReportPart);
            if (innerBinding.Count() > 0)
            {
                var part = (B2ReportPart)innerBinding.FirstOrDefault().B2Control;
                var list = B2BindingContainer.Instance.Bindings

                    .Where(b => b.ReportId == ReportId && b.B2ControlType == ControlTypeEnum.ReportPartGroup)
                    .OfType<B2ReportPartGroupBinding>()
                    .Where(g => ((B2ReportPartGroup)g.B2Control).DynamicReportPartGroup.KeyTemplate == part.KeyTemplate);

                if (list.Count() > 0)
                {
                    list.FirstOrDefault().OnAddPage();
                }
            }
        }

        /// <summary>
        /// Ctrl+F, F3, F7, F8 and F9 are always marked handled, with the key press suppressed, so
        /// the grid does not process them itself. When the report part is in a floating document,
        /// the keys are republished as B2KeyDownInFloatDocEvent for this report and part, and
        /// KeyDownInFloatDocHandler turns them into find and find-next.
        /// </summary>
        private void ReportPartGroupGridOnProcessGridKey(object sender, KeyEventArgs e)
        {
            bool f2key = e.Control && e.KeyCode == Keys.F;
            if (f2key || e.KeyCode == Keys.F3
                || e.KeyCode == Keys.F7
                || e.KeyCode == Keys.F8
                || e.KeyCode == Keys.F9)
            {
                if (_reportPartBinding.IsFloat)
                {
                    EventAggregator eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                    B2KeyDownInFloatDocEvent eventKeyDownDocEvent = eventAggregator.GetEvent<B2KeyDownInFloatDocEvent>();
                    eventKeyDownDocEvent.Publish(new B2KeyDownInFloatDocEventArgs()
                    {
                        Args = e,
                        ReportId = ReportId,
                        ReportPartId = ReportPartId
                    });
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Ctrl+T adds a page when adding is allowed, and Ctrl+L opens go-to-sheet; these match the
        /// shortcuts shown on the context menu items.
        /// </summary>
        private void GvOnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.T && AddPageCanExecute())
            {
                OnAddPage();
            }
            if (e.Control && e.KeyCode == Keys.L)
            {
                OnGotoPageNum();
            }
        }

        private void GvOnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {

        }

        /// <summary>
        /// Matches on the group control's own ReportId and ReportPartId. On a match it republishes
        /// the event as a group deactivation, clears the main menu's active group and stops
        /// listening for floating-document keys.
        /// </summary>
        private void DeactivatedAction(B2ReportPartWithGroupDeactivatedEventArgs e)
        {
            if (e.ReportId == _b2Control.ReportId && e.ReportPartId == _b2Control.ReportPartId)
            {
                _eventAggregator.GetEvent<B2ReportPartGroupDeactivatedEvent>().Publish(new B2ReportPartGroupDeactivatedEventArgs()
                {
                    ReportId = e.ReportId,
                    ReportPartId = e.ReportPartId
                });

                IMainMenuForm main = Application.OpenForms["MainForm"] as IMainMenuForm;
                if (main != null) main.ActiveReportPartGroupBinding = null;

                UnsubscribeFromKeyEvents();
            }
        }

        /// <summary>
        /// Mirror of DeactivatedAction: it makes this binding the main menu's active group, starts
        /// floating-key routing and focuses the control. A focused row whose ReportPart is null,
        /// such as one dropped by OnInsertPage or by a focus change, is loaded before the group
        /// activation event is published.
        /// </summary>
        private void ActivatedAction(B2ReportPartWithGroupActivatedEventArgs e)
        {
            if (e.ReportId == _b2Control.ReportId && e.ReportPartId == _b2Control.ReportPartId)
            {
                IMainMenuForm main = Application.OpenForms["MainForm"] as IMainMenuForm;
                if (main != null) main.ActiveReportPartGroupBinding = this;

                SubscribeToKeyEvents();
                _uiControl.Focus();

                GridView view = (GridView)(_uiControl.ReportPartGroupGrid.DefaultView);
                if (view.FocusedRowHandle >= 0)
                {
                    var reportPartInfo = (B2ReportPartInfo)view.GetRow(view.FocusedRowHandle);
                    if (reportPartInfo != null && reportPartInfo.ReportPart == null)
                    {
                        ShowReportPart(view.FocusedRowHandle);
                    }
                }

                _eventAggregator.GetEvent<B2ReportPartGroupActivatedEvent>().Publish(new B2ReportPartGroupActivatedEventArgs()
                {
                    ReportId = e.ReportId,
                    ReportPartId = e.ReportPartId
                });
            }
        }

        /// <summary>
        /// Set during deletions. GvOnFocusedRowChanged reads it to skip loading, and
        /// UnloadPrevDynamicReportPart and the key binding removal read it to treat the affected
        /// sheet as deleted.
        /// </summary>
        private bool IsDeleting { get; set; }

        /// <summary>
        /// Resolved once in the constructor; it supplies active part codes, list name updates,
        /// refreshes and the document form used for find settings.
        /// </summary>
        public B2ReportBinding ReportBinding { get; private set; }
        public B2KeyBindingContainer ReportKeyBindingContainer { get; private set; }

        /// <summary>
        /// Unregisters first, so a repeated call never registers the same command twice in the
        /// shared DocumentCommands composites.
        /// </summary>
        public void RegisterCommands()
        {
            UnregisterCommands();
            DocumentCommands.AddPageCommand.RegisterCommand(AddPageCommand);
            DocumentCommands.InsertPageCommand.RegisterCommand(InsertPageCommand);
            DocumentCommands.DeletePageCommand.RegisterCommand(DeletePageCommand);
            DocumentCommands.ClearPageCommand.RegisterCommand(ClearPageCommand);
            DocumentCommands.FindCommand.RegisterCommand(FindCommand);
            DocumentCommands.FindNextCommand.RegisterCommand(FindNextCommand);
        }

        /// <summary>
        /// Raises state change notifications for the six commands registered with DocumentCommands;
        /// FindCoincidenceCommand and OnGotoPageNumCommand are not included.
        /// </summary>
        public void RaiseCanExecute()
        {
            AddPageCommand.RaiseCanExecuteChanged();
            InsertPageCommand.RaiseCanExecuteChanged();
            DeletePageCommand.RaiseCanExecuteChanged();
            ClearPageCommand.RaiseCanExecuteChanged();
            FindCommand.RaiseCanExecuteChanged();
            FindNextCommand.RaiseCanExecuteChanged();
        }

        private void UnregisterCommands()
        {
            DocumentCommands.AddPageCommand.UnregisterCommand(AddPageCommand);
            DocumentCommands.InsertPageCommand.UnregisterCommand(InsertPageCommand);
            DocumentCommands.DeletePageCommand.UnregisterCommand(DeletePageCommand);
            DocumentCommands.ClearPageCommand.UnregisterCommand(ClearPageCommand);
            DocumentCommands.FindCommand.UnregisterCommand(FindCommand);
            DocumentCommands.FindNextCommand.UnregisterCommand(FindNextCommand);
        }

        /// <summary>
        /// An empty grid immediately gets a page through AddPageCommand. Unless a delete is in
        /// progress, the newly focused sheet is loaded and the previously focused one has its part
        /// dropped. Focus is returned to the grid afterwards, because ShowReportPart moves it to
        /// the layout control.
        /// </summary>
        private void GvOnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (((GridView)(_uiControl.ReportPartGroupGrid.DefaultView)).RowCount == 0)
                AddPageCommand.Execute();

            if (!IsDeleting)
                ShowReportPart(e.FocusedRowHandle, e.PrevFocusedRowHandle);

            _uiControl.ReportPartGroupGrid.Focus();
        }

        /// <summary>
        ///     Отобразить раздел отчета, содержащий динамические таблицы
        /// </summary>
        /// <param name="focusedRowHandle"></param>
        /// <param name="prevfocusedRowHandle"></param>
        private void ShowReportPart(int focusedRowHandle, int prevfocusedRowHandle = -1, bool forceRefresh = false)
        {
            // The wait cursor is restored in finally, even when building the sheet throws.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Unloads whatever sheet form is currently in the layout. unloaded records whether
                // a previous dynamic binding existed, and that decides whether the new binding is
                // reactivated below.
                bool unloaded = UnloadPrevDynamicReportPart(_uiControl);

                _uiControl.SetCaption(" ");

                // Insert and delete availability depends on the focused row, so both states are
                // refreshed on every sheet change.
                InsertPageCommand.RaiseCanExecuteChanged();
                DeletePageCommand.RaiseCanExecuteChanged();

                var view = (GridView)(_uiControl.ReportPartGroupGrid.DefaultView);

                // Dropping the previous row's part means each sheet's form is rebuilt through
                // CreateDynamicSheet when it is focused again. A value of -1 means there is no
                // previous row.
                if (prevfocusedRowHandle != -1)
                {
                    var prevreportPartInfo = (B2ReportPartInfo)view.GetRow(prevfocusedRowHandle);
                    if (prevreportPartInfo != null) prevreportPartInfo.ReportPart = null;
                }

                var reportPartInfo = (B2ReportPartInfo)view.GetRow(focusedRowHandle);
                if (reportPartInfo != null)
                {
                    var controller = new B2ReportPartController();

                    // A new part is created only when none is cached or forceRefresh is set. For
                    // example, RefreshReportPart(true) and Normalized rebuild the focused sheet
                    // even when it is already loaded.
                    if (reportPartInfo.ReportPart == null || forceRefresh)
                    {
                        // Динамический лист
                        reportPartInfo.ReportPart = null;
                        B2ReportPartGroupInfo pg = _b2Control.DynamicReportPartGroup;
                        // CreateDynamicSheet builds the sheet from the group's key template and
                        // the row's ReportPartIndex. The ReportPartGroupId set on it next is what
                        // PublishRefreshReportPart later parses for dynamic parts.
                        var reportPar = B2StandardReport.CreateDynamicSheet(pg.KeyTemplate, reportPartInfo.ReportPartIndex, pg.ReportId, false);
                        reportPar.ReportPartGroupId = _b2Control.Id;
                        reportPar.Parent = reportPartInfo.Parent;
                        reportPar.ParentReportPartId = _b2Control.ReportPartId;
                        reportPartInfo.ReportPart = reportPar;
                    }

                    controller.Execute(reportPartInfo.ReportPart, _uiControl);

                    if (unloaded)
                    {
                        // The new part's binding is looked up by the part object, and only a
                        // B2DynamicReportPartBinding is reactivated.
                        var b = B2BindingContainer.Instance.GetBinding(reportPartInfo.ReportPart);
                        var binding = b as B2DynamicReportPartBinding;
                        if (binding != null)
                            binding.Reactivate();
                    }

                    // Parts with a KeyCaption get a caption computed from that key and the sheet
                    // index. It is published with the part id through
                    // B2ReportPartCaptionChangeEvent.
                    var keyCaption = reportPartInfo.ReportPart.KeyCaption;
                    if (!string.IsNullOrWhiteSpace(keyCaption))
                    {
                        var dynamicCaption = ReportBinding.GetCaption(keyCaption, reportPartInfo.ReportPartIndex);
                        EventAggregator eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                        B2ReportPartCaptionChangeEvent eventCaptionChanged = eventAggregator.GetEvent<B2ReportPartCaptionChangeEvent>();
                        eventCaptionChanged.Publish(new B2ReportPartCaptionChangeEventArgs()
                        {
                            Caption = dynamicCaption,
                            ReportPartId = reportPartInfo.ReportPart.ReportPartId
                        });
                    }

                    _uiControl.SetCaption($"Выбранный лист: {reportPartInfo.ReportPart.Caption}");

                    // Focus moves into the sheet's layout; GvOnFocusedRowChanged moves it back to
                    // the grid when it is the caller.
                    _uiControl.RootLayoutControl.Focus();
                }
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Reloads the focused sheet without dropping any other row's part. With forceRefresh, the
        /// part is recreated even if one is cached.
        /// </summary>
        public void RefreshReportPart(bool forceRefresh = false)
        {
            var gv = (GridView) (_uiControl.ReportPartGroupGrid.DefaultView);

            if (gv != null)
            {
                ShowReportPart(gv.FocusedRowHandle, forceRefresh: forceRefresh);
            }
        }

        /// <summary>
        /// Выгрузка формы раздела отчета, содержащую динамические таблицы
        /// </summary>
        /// <param name="container">Контейнер</param>
        private bool UnloadPrevDynamicReportPart(ReportPartGroupNewUserControl container)
        {
            // Returns true only when a dynamic part binding was attached to the layout's root and
            // has been removed.
            bool result = false;
            // BeginInit and EndInit bracket all layout changes, so the layout control applies them
            // together once the clear is complete.
            container.RootLayoutControl.BeginInit();

            // The binding is looked up by the root of the child layout named
            // layoutControlForDynReportPart, where the sheet form is built. The cast expects any
            // binding found there to be a B2DynamicReportPartBinding.
            var foundedB2ControlBinding1 = (B2DynamicReportPartBinding)B2BindingContainer.Instance.GetBindingForUiControl(this.ReportId, ((LayoutControl)container.Controls["layoutControlForDynReportPart"]).Root);
            if (foundedB2ControlBinding1 != null)
            {
                result = true;
                // The sheet's key bindings and its control binding are removed, with IsDeleting
                // passed through to the key binding removal.
                B2KeyBindingContainer.GetContainer(foundedB2ControlBinding1.ReportId).RemoveBinding(foundedB2ControlBinding1.ReportPartId, IsDeleting);
                B2BindingContainer.Instance.RemoveBinding(foundedB2ControlBinding1.ReportId, foundedB2ControlBinding1.ReportPartId);

                // The sheet is removed from the B2DynamicContainer registry only during a delete;
                // a plain focus change keeps it registered.
                if (IsDeleting)
                {
                    B2ReportPart part = (B2ReportPart)foundedB2ControlBinding1.B2Control;
                    B2DynamicContainer.Instance.DeleteSheet(part.ReportId, part.KeyTemplate, part.SheetNumber);
                }
            }

            // The layout is emptied in every case, including when no binding was found.
            container.RootLayoutControl.Clear();
            container.RootLayoutControl.HiddenItems.Clear();
            container.RootLayoutControl.Controls.Clear();
            container.RootLayoutControl.EndInit();

            return result;
        }

        /// <summary>
        /// Reverses SubscribeToEvents, RegisterCommands and SubscribeToKeyEvents, and closes any
        /// open coincidence windows.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeFromEvents();
             UnregisterCommands();

            UnsubscribeFromKeyEvents();

            CoincidenceForm.CloseAllForm();
        }

        /// <summary>
        /// Grid handlers are removed only while the default view is still a GridView. Aggregator
        /// and command-state subscriptions are released unconditionally.
        /// </summary>
        public void UnsubscribeFromEvents()
        {
            var gv = _uiControl.ReportPartGroupGrid.DefaultView as GridView;
            if (gv != null)
            {
                gv.FocusedRowChanged -= GvOnFocusedRowChanged;
                gv.PopupMenuShowing -= GvOnPopupMenuShowing;
                gv.KeyDown -= GvOnKeyDown; 
                gv.MouseUp -= GvOnMouseUp;
                gv.MouseDown -= GvOnMouseDown; 
            }
            _uiControl.ReportPartGroupGrid.ProcessGridKey -= ReportPartGroupGridOnProcessGridKey;

            var reportPartWithGroupActivatedEvent = _eventAggregator.GetEvent<B2ReportPartWithGroupActivatedEvent>();
            reportPartWithGroupActivatedEvent.Unsubscribe(ActivatedAction);

            var reportPartWithGroupDeactivatedEvent = _eventAggregator.GetEvent<B2ReportPartWithGroupDeactivatedEvent>();
            reportPartWithGroupDeactivatedEvent.Unsubscribe(DeactivatedAction);

            var addDynamicSheetEvent = _eventAggregator.GetEvent<B2AddDynamicSheetEvent>();
            addDynamicSheetEvent.Unsubscribe(EventAddSheet);

            var eventb = _eventAggregator.GetEvent<B2CoincidenceFocusedRowEvent>();
            eventb.Unsubscribe(B2CoincidenceFocusedRowHandler);
            _uiControl.UnsubscribeToCanExecuteChanged();
        }

        #region Очистка страницы

        /// <summary>
        /// Clears one sheet. Button edits and grids anywhere in its control tree are emptied, and
        /// formulas affected by grid clearing are appended to rezl for the caller to refresh.
        /// Remaining values with the sheet's key prefix are reset to ornamental values. A refresh
        /// event for the part is published before the section name lists are updated.
        /// </summary>
        public void ClearPage(B2ReportPart part, ref List<B2Formula> rezl)
        {
            if (part.Controls != null && part.Controls.Count > 0)
            {
                ClearControl(part.Controls, ref rezl);
            }

            PostClear(part);
            
            PublishRefreshReportPart(part);
            // Обновляем списки разделов в дереве навигации и на итоговой странице
            ReportBinding.UpdateListName();
        }

        /// <summary>
        /// Resets every non-blank key binding to its ornamental value when its key starts with the
        /// first two characters of the part's key template and its sheet number is ns. ns is 0 for
        /// a non-dynamic part. For a dynamic part it is the ReportPartIndex of the focused row in
        /// the first group binding whose template starts with the same two characters. For example,
        /// template "05…" with the row of index 3 focused resets only "05" keys on sheet 3.
        /// </summary>
        private void PostClear(B2ReportPart part)
        {
            var code = part.KeyTemplate.Substring(0, 2);
            int ns = 0;
            if (part.IsDynamic)
            {
                var bid = B2BindingContainer.Instance.Bindings.FirstOrDefault(b => b.B2ControlType == ControlTypeEnum.ReportPartGroup && ((B2ReportPartGroup)(b.B2Control)).DynamicReportPartGroup.KeyTemplate.StartsWith(code));
                if (bid != null)
                {
                    var g = (GridView)((ReportPartGroupNewUserControl)bid.UiControl).ReportPartGroupGrid.DefaultView;
                    if (g.FocusedRowHandle >= 0)
                        ns = ((B2ReportPartInfo) g.GetRow(g.FocusedRowHandle)).ReportPartIndex;

                }
            }

            // The matching bindings are copied with ToList before SetValue is called on the same
            // container.
            foreach (var kv in ReportKeyBindingContainer.Bindings.Where(b => b.Value.Key.StartsWith(code) && b.Value.SheetNumber == ns
               && !string.IsNullOrWhiteSpace(b.Value.Value)).ToList())
            ReportKeyBindingContainer.SetValue(kv.Key, ReportKeyBindingContainer.GetOrnamentalValue(kv.Value.KeyTemplate));
        }

        /// <summary>
        /// Marks every non-deleted key binding with the given key prefix and sheet number as
        /// deleted. GetBinding is called for each key before its flag is set.
        /// </summary>
        private void PostDeleted(string code, int sheetNum)
        {
            foreach (var kv in ReportKeyBindingContainer.Bindings.Where(b => b.Value.Key.StartsWith(code) && b.Value.SheetNumber == sheetNum
                && !b.Value.IsDeleted).ToList())
            {
                ReportKeyBindingContainer.GetBinding(kv.Key);
                kv.Value.IsDeleted = true;
            }
        }

        /// <summary>
        /// ReportPartGroupId stays Guid.Empty unless a registered report part binding for this part
        /// id is dynamic. In that case the group id that ShowReportPart stored on the part is
        /// parsed. The event carries no grid, int.MinValue as the focused row handle, and
        /// ForceRefrechDynamicPart set. Guid.Parse throws if an id is not a GUID string.
        /// </summary>
        private void PublishRefreshReportPart(B2ReportPart reportPart)
        {
            Guid reportPartGroupId = Guid.Empty;

            B2ReportPart part;
            var binding = B2BindingContainer.Instance.Bindings.FirstOrDefault(b => b.B2ControlType == ControlTypeEnum.ReportPart && b.ReportPartId == reportPart.ReportPartId);
            if (binding != null)
            {
                part = (B2ReportPart)binding.B2Control;
                if (part.IsDynamic)
                {
                    reportPartGroupId = Guid.Parse(part.ReportPartGroupId);
                }
            }

            EventAggregator eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            B2ReportPartRefreshEvent eventReportPartRefresh = eventAggregator.GetEvent<B2ReportPartRefreshEvent>();
            eventReportPartRefresh.Publish(new B2ReportPartRefreshEventArgs()
            {
                ReportId = Guid.Parse(reportPart.ReportId),
                ReportPartId = Guid.Parse(reportPart.ReportPartId),
                ReportPartGroupId = reportPartGroupId,
                B2Grid = null,
                FocusedRowHandle = Int32.MinValue,
                ForceRefrechDynamicPart = true
            });
        }

        /// <summary>
        /// Walks the control tree depth-first. Button edits get a null value, passed with fixed
        /// SetValue flags, and have their edited mark cleared. Grids with a registered binding
        /// clear themselves and add the affected formulas to rezl. Children are visited for every
        /// control type, including grids and button edits.
        /// </summary>
        public void ClearControl(List<IB2Control> list, ref List<B2Formula> rezl)
        {
            foreach (var control in list)
            {
                if (control is B2ButtonEdit)
                {
                    ReportKeyBindingContainer.SetValue(((B2ButtonEdit)control).Key, null, true, false, false, true, false, false);
                    ReportKeyBindingContainer.MarkIsEdit(((B2ButtonEdit)control).Key, false);

                }
                else if (control is B2Grid)
                {
                    var bind = B2BindingContainer.Instance.GetBinding(ReportId, control);
                    if (bind != null)
                    {
                        ((B2GridBinding)bind).ClearGrid(ref rezl);
                    }
                }

                if (control.Controls != null && control.Controls.Count > 0)
                {
                    ClearControl(control.Controls, ref rezl);
                }
            }
        }

        #endregion

        #region Вставка/Удаление раздела группы

        /// <summary>
        /// Appends countPage placeholder rows without building their parts. Each row uses
        /// GetNextReportPartKey as its ReportPartIndex and "Лист №" plus that key plus one as its
        /// caption; for example, key 4 gives "Лист №5". Controls always gets the row, while the
        /// grid list and the registry are updated only when the list exists. The grid is refreshed
        /// once after the loop, and countPage 0 or less adds nothing.
        /// </summary>
        public void AddPages(int countPage = 1)
        {
            for (var i = 1; i <= countPage; i++)
            {
                var val = _b2Control.DynamicReportPartGroup.GetNextReportPartKey();
                var reportPartInfo = new B2ReportPartInfo(_b2Control, "Лист №" + (val + 1), ReportId, _b2Control.Id,
                    val, _b2Control.DynamicReportPartGroup.KeyTemplate);

                B2Control.Controls.Add(reportPartInfo);

                var reportPartInfoList = ((BindingSource) _uiControl.ReportPartGroupGrid.DataSource).DataSource as List<B2ReportPartInfo>;
                if (reportPartInfoList != null)
                {
                    reportPartInfoList.Add(reportPartInfo);
                    B2DynamicContainer.Instance.AddSheet(ReportId, _b2Control.DynamicReportPartGroup.KeyTemplate, -1);

                }
            }
            _uiControl.ReportPartGroupGrid.RefreshDataSource();
        }

        /// <summary>
        /// Inserts one placeholder sheet before the row whose ReportPartIndex equals pageNum, at
        /// matching positions in Controls, the grid list and the registry. ValidateMaxOccurs can
        /// stop it with a warning. Afterwards the focused sheet is reloaded: passing the focused
        /// handle as both the current and the previous row drops its part, so it is rebuilt.
        /// </summary>
        public void InsertPages(int pageNum)
        {
            if (ValidateMaxOccurs()) return;

            B2FormulaList.Instance.ClearFormulaValues(ReportId);
            var val = _b2Control.DynamicReportPartGroup.GetNextReportPartKey();
            var reportPartInfo = new B2ReportPartInfo(_b2Control, "Лист №" + (val + 1), ReportId, _b2Control.Id,
                val, _b2Control.DynamicReportPartGroup.KeyTemplate);

            // Every control of the group is cast to B2ReportPartInfo to compare its stored index
            // with pageNum.
            IB2Control pristRpi = B2Control.Controls.FirstOrDefault(p => ((B2ReportPartInfo)p).ReportPartIndex == pageNum);
            var idx = B2Control.Controls.IndexOf(pristRpi);
            B2Control.Controls.Insert(idx, reportPartInfo);

            var reportPartInfoList = ((BindingSource) _uiControl.ReportPartGroupGrid.DataSource).DataSource as List<B2ReportPartInfo>;
            if (reportPartInfoList != null)
            {
                var pidx = reportPartInfoList.IndexOf((B2ReportPartInfo)pristRpi);
                reportPartInfoList.Insert(pidx, reportPartInfo);
                // The registry insert position pidx is the target row's position in the grid list.
                B2DynamicContainer.Instance.AddSheet(ReportId, _b2Control.DynamicReportPartGroup.KeyTemplate, pidx);
            }

            _uiControl.ReportPartGroupGrid.RefreshDataSource();

            var gv = _uiControl.ReportPartGroupGrid.DefaultView as GridView;
            if (gv != null)
            {
                var pfr = gv.FocusedRowHandle;
                ShowReportPart(gv.FocusedRowHandle, pfr < 0 ? -1 : pfr);
            }
        }

        /// <summary>
        /// Removes countPage consecutive grid rows, starting at the first row whose ReportPartIndex
        /// equals sheetNum. Removal always happens at position pidx, because each Remove shifts the
        /// next row into it; for example, rows with indexes 0, 3, 5, 7, sheetNum 3 and countPage 2
        /// remove 3 and 5. Without possibleDeleteAll, more than one row must exist; with it, one
        /// row is enough.
        /// </summary>
        public void DeletePages(int sheetNum, int countPage = 1, bool showFirstPage = false, bool possibleDeleteAll = false)
        {
            // IsDeleting is held for the whole loop, so key binding removal treats these sheets as
            // deleted and focus changes load no sheet midway.
            IsDeleting = true;
            
            var container = B2KeyBindingContainer.GetContainer(ReportId);
            var bindingContainer = B2BindingContainer.Instance;


            var reportPartInfoList = ((BindingSource) _uiControl.ReportPartGroupGrid.DataSource).DataSource as List<B2ReportPartInfo>;
            if (reportPartInfoList != null)
            {
                // Rows are matched by their stored ReportPartIndex, not by grid position. With no
                // match nothing is deleted, but the grid is still refreshed.
                List<B2ReportPartInfo> pristRpi = reportPartInfoList.Where(l => l.ReportPartIndex == sheetNum).ToList();

                if (pristRpi.Count > 0)
                {
                    if ((reportPartInfoList.Count() > 0 && possibleDeleteAll != false) ||
                      (reportPartInfoList.Count() > 1 && possibleDeleteAll == false))
                    {
                        var elem = pristRpi.FirstOrDefault();
                        var pidx = reportPartInfoList.ToList().FindIndex(l => l == elem);

                        for (int i = 0; i < countPage; i++)
                        {
                            var reportpartInfo = reportPartInfoList[pidx];
                            reportpartInfo.IsDeleted = true;
                            if (reportpartInfo.ReportPart != null)
                            {
                                reportpartInfo.ReportPart.IsDeleted = true;
                            }

                            reportPartInfoList.Remove(reportpartInfo);
                            if (reportpartInfo.ReportPart != null)
                            {
                                container.RemoveBinding(reportpartInfo.ReportPart.ReportPartId, IsDeleting);
                                bindingContainer.RemoveBinding(ReportId, reportpartInfo.ReportPart.ReportPartId);
                                reportpartInfo.ReportPart = null;
                            }
                            else
                            {
                                // An unloaded sheet has no part id, so its key bindings are
                                // removed by report id, ReportPartKey and sheet index instead.
                                container.RemoveBinding(reportpartInfo.ReportId, reportpartInfo.ReportPartKey, reportpartInfo.ReportPartIndex, IsDeleting);
                            }
                            B2Control.Controls.Remove(reportpartInfo);

                            // Each removed row is deleted from the sheet registry here,
                            // independent of any form unload.
                            B2DynamicContainer.Instance.DeleteSheet(ReportId, reportpartInfo.ReportPartKey, reportpartInfo.ReportPartIndex);
                        }
                    }
                }
            }
			
            IsDeleting = false;
            _uiControl.ReportPartGroupGrid.RefreshDataSource();
            // showFirstPage loads row 0 with no previous row, after IsDeleting has been cleared.
            if (showFirstPage)
            {
                ShowReportPart(0);
            }
        }

        /// <summary>
        /// Returns the dynamic grid binding on the loaded part of sheet numSheet that has a row in
        /// the dynamic row group templateGroup. It returns null when the sheet is absent, not
        /// loaded or has no such grid. Only the first grid row with that index is examined.
        /// </summary>
        public B2GridBinding GetGrid(int numSheet, string templateGroup)
        {
            var inlist = (((BindingSource)_uiControl.ReportPartGroupGrid.DataSource).DataSource as List<B2ReportPartInfo>)
                .Where(l => l.ReportPartIndex == numSheet);
            if (inlist.Any())
            {
                if (inlist.FirstOrDefault().ReportPart != null)
                {
                    var part = inlist.FirstOrDefault().ReportPart.Id;
                    foreach (var binding in B2BindingContainer.Instance.Bindings.Where(
                        b => b.ReportId == ReportId && b.B2ControlType == ControlTypeEnum.DataGrid && b.ReportPartId == part))
                    {
                        var b = (B2Grid)binding.B2Control;
                        if (b.IsDynamic)
                        {
                            // A grid qualifies when any of its rows has a DynamicRowGroup whose
                            // RowTemplate equals templateGroup.
                            var keyvalue = b.DataSource.Rows;
                            if (keyvalue.Any(r => r.Value.DynamicRowGroup != null && r.Value.DynamicRowGroup.RowTemplate == templateGroup))
                                return (B2GridBinding)binding;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the first group binding of this report whose dynamic key template equals
        /// templateGroup, which may be this binding itself, or returns null. It is used to reach
        /// the group named by RelationPart.
        /// </summary>
        public B2ReportPartGroupBinding GetGroup(string templateGroup)
        {
            var bind = B2BindingContainer.Instance.Bindings
                .Where(b =>
                        b.ReportId == ReportId &&
                        b.B2ControlType == ControlTypeEnum.ReportPartGroup &&

                        ((B2ReportPartGroupBinding)b)._b2Control.DynamicReportPartGroup.KeyTemplate == templateGroup);

            // Reuses the sequence when it already is a list; otherwise it is materialized once, so
            // Any and FirstOrDefault do not run the filter twice.
            var list = bind as IList<IB2Binding> ?? bind.ToList();
            if (list.Any())
            {
                return (B2ReportPartGroupBinding)list.FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Получить порядковый номер листа по хранимому в гриде (по листу)
        /// </summary>
        /// <param name="listNum"></param>
        /// <returns></returns>
        public int GetListOrderNum(int listNum)
        {
            // Converts a stored sheet index into a 1-based grid position. For example, rows with
            // indexes 0, 3, 5 give 3 for listNum 5, and an index not in the list gives 0, because
            // IndexOf of the null FirstOrDefault result is -1.
            var reportPartInfoList = ((BindingSource)_uiControl.ReportPartGroupGrid.DataSource).DataSource as List<B2ReportPartInfo>;
            return reportPartInfoList.IndexOf(reportPartInfoList.FirstOrDefault(l => l.ReportPartIndex == listNum)) + 1;
        }

        /// <summary>
        /// Brings the group back to a single sheet with ornamental values. It finds the registry
        /// element of type 1 for this group's key template and report, and deletes Count − 1 pages
        /// starting from the sheet number in DynamicList[1]; for example, four registered sheets
        /// lead to one DeletePages call with a count of 3. It then resets every key binding whose
        /// key starts with the template's first two characters and clears the rows of the first
        /// grid row's part when that part is loaded.
        /// </summary>
        public void ClearGroup()
        {
            var tabl = B2DynamicContainer.Instance
                    .Elements.FirstOrDefault(s =>
                        (s.Type == 1
                        && s.KeySheet == _b2Control.DynamicReportPartGroup.KeyTemplate
                        && s.ReportId == ReportId));
            if (tabl.DynamicList.Count > 1)
                DeletePages(tabl.DynamicList[1], tabl.DynamicList.Count - 1);

            var code = _b2Control.DynamicReportPartGroup.KeyTemplate.Substring(0, 2);

            foreach (var kv in ReportKeyBindingContainer.Bindings.Where(b => b.Key.StartsWith(code)).ToList())
            {

                ReportKeyBindingContainer.SetValue(kv.Key, ReportKeyBindingContainer.GetOrnamentalValue(kv.Value.KeyTemplate));

            }

            var currList = ((((BindingSource) _uiControl.ReportPartGroupGrid.DataSource).DataSource as List<B2ReportPartInfo>)[0]);
            // Rows are cleared through B2DynamicReportPartBinding.ClearRows only for a part that
            // has a registered binding.
            if (currList.ReportPart != null && B2BindingContainer.Instance.Bindings.Count(b => b.B2Control == currList.ReportPart) > 0)
            {
                var binding = B2BindingContainer.Instance.Bindings.FirstOrDefault(b => b.B2Control == currList.ReportPart);
                var bindingDynamic = binding as B2DynamicReportPartBinding;
                bindingDynamic?.ClearRows();
            }
        }

        /// <summary>
        /// Like ClearGroup, but deletes every registered page, starting from DynamicList[0], with
        /// possibleDeleteAll set so the last row may go too. showFirstPage is false, so no page is
        /// loaded afterwards, and values with the template's two-character prefix are then reset to
        /// ornamental values.
        /// </summary>
        public void FullClearGroup()
        {
            var tabl = B2DynamicContainer.Instance
                    .Elements.FirstOrDefault(s =>
                        (s.Type == 1
                        && s.KeySheet == _b2Control.DynamicReportPartGroup.KeyTemplate
                        && s.ReportId == ReportId));
            if (tabl.DynamicList.Count > 0)
                DeletePages(tabl.DynamicList[0], tabl.DynamicList.Count, false, true);

            var code = _b2Control.DynamicReportPartGroup.KeyTemplate.Substring(0, 2);

            foreach (
                var kv in
                    ReportKeyBindingContainer.Bindings.Where(k => k.Key.StartsWith(code)). ToList())
            {
                ReportKeyBindingContainer.SetValue(kv.Key, ReportKeyBindingContainer.GetOrnamentalValue(kv.Value.KeyTemplate));
            }

        }

        /// <summary>
        /// Sorting is delegated to the control, with order passed as given, including null.
        /// </summary>
        public void SetOrder(int? order = null)
        {
            (UiControl as ReportPartGroupNewUserControl).Sorted(order);
        }

        public void ReOrder()
        {
            (UiControl as ReportPartGroupNewUserControl).ReSorted();
        }

        /// <summary>
        /// Removes empty sheets and then empty dynamic rows in two passes. The sheet pass runs when
        /// isFull is set or the group has no RelationPart. A sheet counts as filled when any
        /// non-deleted key binding with the group's two-character prefix and that sheet number
        /// holds a value different from its ornamental value, with null treated as empty text.
        /// </summary>
        public void Normalized(bool isFull = false)
        {
            var storage = B2DynamicContainer.Instance;
           
            bool delFlag = false;

            B2Dynamic container = storage.Elements
                .FirstOrDefault(s => s.Type == 1 && s.KeySheet == _b2Control.DynamicReportPartGroup.KeyTemplate && s.ReportId == ReportId);

            if (isFull || String.IsNullOrWhiteSpace(_b2Control.RelationPart))
            {
                if (container != null)
                {
                    var prt = _b2Control.DynamicReportPartGroup.KeyTemplate.Substring(0, 2);

                    var fsheet = ReportKeyBindingContainer.Bindings.Where(b => b.Value.KeyTemplate.Substring(0, 2) == prt &&
                        !b.Value.IsDeleted && (b.Value.Value ?? "") != (ReportKeyBindingContainer.GetOrnamentalValue(b.Value.KeyTemplate) ?? "")).
                        Select(s => s.Value.SheetNumber).Distinct().ToList();

                    // The per-sheet check is skipped when there are at least as many filled sheet
                    // numbers as registered sheets. Otherwise, each unfilled sheet is deleted only
                    // while the registry element lists more than one sheet.
                    if (fsheet.Count < container.DynamicList.Values.Count)
                    {
                        foreach (var key in container.DynamicList.Values.ToList())
                        {
                            if (!fsheet.Contains(key))
                            {
                                if (container.DynamicList.Count > 1)
                                {
                                    DeletePages(key);

                                    delFlag = true;
                                }
                            }
                        }
                    }
                }

                // After any deletion, row 0 is focused and reloaded with forceRefresh, passing the
                // old handle as the previous row so its part is dropped. This refreshes the
                // displayed numbering.
                if (delFlag)
                {
                    // Обновляем отображение нумерации
                    var gv = _uiControl.ReportPartGroupGrid.DefaultView as GridView;
                    if (gv != null)
                    {
                        var pfr = gv.FocusedRowHandle;
                        gv.FocusedRowHandle = 0;
                        ShowReportPart(0, pfr, true);
                    }
                }
            }


            var reportPartInfoList = ((BindingSource)_uiControl.ReportPartGroupGrid.DataSource).DataSource as List<B2ReportPartInfo>;
            if (reportPartInfoList != null)
            {
                // Type 2 registry elements for this group carry a KeyRow and a row list, and rows
                // are removed from them with DeleteRow below. The first seven characters of a row
                // key identify its table.
                var rtags = storage.Elements.Where(s => s.Type == 2 && s.KeySheet == _b2Control.DynamicReportPartGroup.KeyTemplate && s.ReportId == ReportId);
                var tbls = rtags.Select(t => t.KeyRow.Substring(0, 7)).Distinct().ToList();

                // rows holds each (sheet, row) pair that has a non-deleted, non-ornamental value
                // in one of those tables. Anonymous types compare by value, so the Contains check
                // below matches pairs with equal SheetNumber and RowNumber.
                var rows = ReportKeyBindingContainer.Bindings.Where(b => tbls.Contains(b.Value.KeyTemplate.Substring(0, 7)) &&
                    !b.Value.IsDeleted && (b.Value.Value ?? "") != (ReportKeyBindingContainer.GetOrnamentalValue(b.Key) ?? "")).
                                            Select(s => new { s.Value.SheetNumber, s.Value.RowNumber }).Distinct().ToList();

                // Each loaded dynamic sheet first normalizes its own rows through its binding.
                foreach (var rpi in reportPartInfoList)
                {
                    if (rpi.ReportPart != null && B2BindingContainer.Instance.Bindings.Count(b => b.B2Control == rpi.ReportPart) > 0)
                    {
                        var binding = B2BindingContainer.Instance.Bindings.FirstOrDefault(b => b.B2Control == rpi.ReportPart);
                        var bindingDynamic = binding as B2DynamicReportPartBinding;
                        if (bindingDynamic != null)
                        { 
                            bindingDynamic.Normalized();
                        }
                    }
                }

                foreach (var t in rtags.ToList())
                {
                    foreach (var row in t.DynamicList.Values.ToList())
                    {
                        // A row number with no filled pair on the element's sheet is deleted from
                        // the registry while the element lists more than one row. Its key bindings
                        // are then detached and marked deleted.
                        if (!rows.Contains(new { SheetNumber = Convert.ToInt32(t.NumSheet), RowNumber = row }))
                        {
                            if (t.DynamicList.Count > 1)
                            {
                                storage.DeleteRow(ReportId, t.KeySheet, t.KeyRow, t.NumSheet, row);

                                var code = t.KeyRow.Substring(0, 7);
                                foreach (
                                   var kv in
                                       ReportKeyBindingContainer.Bindings.Where(
                                           b => b.Value.KeyTemplate.Substring(0, 7) == code && b.Value.RowNumber == row && b.Value.SheetNumber == Convert.ToInt32(t.NumSheet))
                                           .ToList())
                                {
                                    // Because IsDeleted is set, these keys are excluded from later
                                    // searches and from the sheet pass of later normalizations.
                                    kv.Value.Binding = null;
                                    kv.Value.IsDeleted = true;
                                }
                                delFlag = true;
                            }
                        }
                    }
                }
                
                // The grid is refreshed once if either pass deleted anything.
                if (delFlag)
                {
                    _uiControl.ReportPartGroupGrid.RefreshDataSource();
                }
            }
        }

        #endregion
        #region Окно с клавишами

        /// <summary>
        /// Unsubscribes first, so repeated activation never subscribes the handler twice. It
        /// subscribes only when the report part's document has no Parent but has a Control; the
        /// report part binding's UiControl must be a tabbed Document.
        /// </summary>
        private void SubscribeToKeyEvents()
        {
            UnsubscribeFromKeyEvents();

            DevExpress.XtraBars.Docking2010.Views.Tabbed.Document floatDocument = (DevExpress.XtraBars.Docking2010.Views.Tabbed.Document)_reportPartBinding.UiControl;
            if (floatDocument.Parent == null && floatDocument.Control != null)
            {
                EventAggregator eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                B2KeyDownInFloatDocEvent eventKeyDownDocEvent = eventAggregator.GetEvent<B2KeyDownInFloatDocEvent>();
                eventKeyDownDocEvent.Subscribe(KeyDownInFloatDocHandler);
            }
        }

        /// <summary>
        /// Acts only for this report and part while the part is floating. Ctrl+F refreshes the main
        /// menu's find items and runs the shared find command if it can execute; F3 runs find-next.
        /// F7, F8 and F9 are published by ReportPartGroupGridOnProcessGridKey but are not handled
        /// here.
        /// </summary>
        private void KeyDownInFloatDocHandler(B2KeyDownInFloatDocEventArgs e)
        {
            if (!_reportPartBinding.IsFloat || e.ReportId != ReportId || e.ReportPartId != ReportPartId) return;

            if (e.Args.Control && e.Args.KeyCode == Keys.F)
            {
                IMainMenuForm main = Application.OpenForms["MainForm"] as IMainMenuForm;
                main.RefreshFindMenuItems();
                if (DocumentCommands.FindCommand.CanExecute(null))
                {
                    DocumentCommands.FindCommand.Execute(null);
                }
            }
            else if (e.Args.KeyCode == Keys.F3)
            {
                DocumentCommands.FindNextCommand.Execute(null);
            }
        }

        private void UnsubscribeFromKeyEvents()
        {
            // Called from activation, deactivation and Dispose; the aggregator is resolved through
            // the service locator on each call.
            EventAggregator eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            B2KeyDownInFloatDocEvent eventKeyDownDocEvent = eventAggregator.GetEvent<B2KeyDownInFloatDocEvent>();
            eventKeyDownDocEvent.Unsubscribe(KeyDownInFloatDocHandler);
        }

        // Метод поиска текста pattern во всех динамических частях отчета
        private void B2SearchInReportPartEventHandler(B2SearchInReportPartEventArgs e)
        {
            // The wait cursor is restored in finally, whether the search finds a hit, returns
            // early or throws.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var list = ((BindingSource) _uiControl.ReportPartGroupGrid.DataSource).DataSource as List<B2ReportPartInfo>;
                if (list == null) return;

                var bindings = ReportKeyBindingContainer as B2KeyBindingContainer;

                var keyTmpl = _b2Control.DynamicReportPartGroup.KeyTemplate.Substring(0, 2);
                // Candidates are key bindings with the group's two-character prefix and a non-null
                // value. Their sheet must be the current one or, when searching all dynamic parts,
                // any sheet at or after it in grid order. The value must contain, equal or start
                // with the query, ignoring case, depending on the mode flags. Deleted and
                // temporary bindings are excluded, and the order is grid position, then key. For
                // example, with rows 0, 3, 5 and current sheet 3, an all-parts search covers
                // sheets 3 and 5.
                var bindingFindList = from b in bindings.Bindings
                                      where b.Value.KeyTemplate.Substring(0, 2) == keyTmpl &&
                                            b.Value.Value != null &&
                                            (e.Settings.InAllDynParts && GetSheetOrderIdx(list, b.Value.SheetNumber) >= GetSheetOrderIdx(list, e.Settings.CurrentSheetIdx)
                                            || !e.Settings.InAllDynParts && GetSheetOrderIdx(list, b.Value.SheetNumber) == GetSheetOrderIdx(list, e.Settings.CurrentSheetIdx)) &&
                                            (e.Settings.Contains &&
                                            b.Value.Value != null &&
                                            (b.Value.Value as string).ToLower().Contains(e.Settings.Query.ToLower()) ||

                                            (e.Settings.WholeString &&
                                            string.Equals((b.Value.Value as string), e.Settings.Query,
                                                StringComparison
                                                    .CurrentCultureIgnoreCase)) ||

                                            (e.Settings.StartWith &&
                                            b.Value.Value != null &&
                                            (b.Value.Value as string).ToLower().StartsWith(
                                                e.Settings.Query.ToLower())))
                                      where !b.Value.IsDeleted && !b.Value.IsTemp
                                      orderby GetSheetOrderIdx(list, b.Value.SheetNumber), b.Key
                                      select new { b.Key, b.Value };

                // SearchPosInSheet skips the candidates already visited, so find-next resumes
                // after the previous hit; OnFindNext resets it to 0 when the focused sheet
                // changes.
                var query = bindingFindList.Skip(e.Settings.SearchPosInSheet);

                var view = (GridView)(_uiControl.ReportPartGroupGrid.DefaultView);
                // The starting focus is remembered so it can be restored after a candidate that is
                // not shown.
                var focusedRowHandle = view.FocusedRowHandle;

                foreach (var rb in query)
                {
                    if (rb.Key == null) continue;

                    var reportPartInfo = list.FirstOrDefault(i => i.ReportPartIndex == rb.Value.SheetNumber);
                    // A candidate whose sheet is not in the grid ends the search without
                    // publishing the completion event.
                    if (reportPartInfo == null) return;

                    // Focusing the candidate's sheet loads it through GvOnFocusedRowChanged before
                    // its UI binding is inspected.
                    view.FocusedRowHandle = list.IndexOf(reportPartInfo);

                    var gridBinding = rb.Value.Binding as B2GridBinding;
                    if (gridBinding != null)
                    {
                        // ForceInitialize sets up a grid that has not been loaded yet, so its
                        // columns and rows can be located.
                        if (!gridBinding.GridView.GridControl.IsLoaded)
                            gridBinding.GridView.GridControl.ForceInitialize();

                        BandedGridColumn column = gridBinding.GridView.Columns[rb.Value.FieldName];

                        // A hit must lie in a visible row and a visible column. Otherwise
                        // SkippedInSheet is incremented and the next candidate is tried.
                        if (gridBinding.IsRowVisible(rb.Value.RowId) && column.Visible)
                        {
                            int rowHandle = gridBinding.GridView.LocateByValue("Id", rb.Value.RowId);
                            e.Settings.SetSearchResult(true, ReportPartId, (Control)rb.Value.Binding.UiControl, rowHandle, column.VisibleIndex, rb.Value.SheetNumber);
                            gridBinding.ShowSearchResult(e.Settings);
                            break;
                        }
                        else e.Settings.SkippedInSheet += 1;
                    }
                    else
                    {
                        var buttonEditBinding = rb.Value.Binding as B2ButtonEditBinding;
                        if (buttonEditBinding != null)
                        {
                            if (((ButtonEdit)buttonEditBinding.UiControl).Visible)
                            {
                                e.Settings.SetSearchResult(true, ReportPartId, (Control)rb.Value.Binding.UiControl, -1, -1, rb.Value.SheetNumber);
                                buttonEditBinding.ShowSearchResult(e.Settings);
                                break;
                            }
                            else e.Settings.SkippedInSheet += 1;
                        }
                    }

                    // Restores the original focus after a candidate that produced no hit, so the
                    // grid does not stay on an unrelated sheet.
                    if (view.FocusedRowHandle != focusedRowHandle) view.FocusedRowHandle = focusedRowHandle;
                }
                // The completion event is published with the updated settings whether or not a hit
                // was found.
                EventAggregator eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                B2SearchInReportPartCompleteEvent eventSearchCompl = eventAggregator.GetEvent<B2SearchInReportPartCompleteEvent>();
                eventSearchCompl.Publish(new B2SearchInReportPartCompleteEventArgs() { Settings = e.Settings });
            }
            catch (Exception ex)
            {
                // Errors are logged and shown in a message box instead of propagating to the
                // command that started the search.
                _logger.Error(ex, "Ошибка при поиске");

                XtraMessageBox.Show( @"Ошибка при поиске" + Environment.NewLine + ex.Message, @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Returns the grid position of the row with the given sheet index, or -1 if it is absent.
        /// For example, rows with indexes 0, 3, 5 give 2 for sheetIdx 5.
        /// </summary>
        private static int GetSheetOrderIdx(List<B2ReportPartInfo> list, int sheetIdx)
        {
            return list.FindIndex(i => i.ReportPartIndex == sheetIdx);
        }

        #endregion
        
        /// <summary>
        /// Turns the strings built by OnFindCoincidence back into rows. The last two
        /// space-separated tokens, the count and the suffix, are dropped to recover the caption;
        /// for example, "North Store 3 совп." gives "North Store". Every sheet with exactly that
        /// caption becomes a row holding its caption, its stored index and its 1-based grid
        /// position.
        /// </summary>
        private List<CoincidenceRow> GetList(List<string> textL)
        {
            var l = new List<CoincidenceRow>();

            var list = (List<B2ReportPartInfo>) ((BindingSource) _uiControl.ReportPartGroupGrid.DataSource).DataSource;

            foreach (var str in textL)
            {
                var ls = str.Split(' ').ToList();
                var val = string.Join(" ", ls.GetRange(0, (ls.Count - 2)));

                foreach (var accauntRpi in list.Where(d => d.Caption == val))
                {
                    l.Add(new CoincidenceRow
                    {
                        NameSheet = accauntRpi.Caption,
                        NumSheet = accauntRpi.ReportPartIndex,
                        OrderNumSheet = list.IndexOf(accauntRpi) + 1
                    });
                }
            }

            return l;
        }
    }
}
