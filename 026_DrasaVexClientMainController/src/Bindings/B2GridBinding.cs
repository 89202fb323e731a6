/*
 * Binds a B2Grid model to a DevExpress banded grid view and exposes grid commands for the report
 * document. The constructor finds the owning report binding and report-part binding in the shared
 * B2BindingContainer, takes the grid control's default view and then builds the shared cell
 * editors. Commands are created on first access and hooked into document-wide composite commands
 * by RegisterCommands. Selection-based commands turn each grid cell into a B2Cell model cell by
 * reading the row's "Id" value and using it with the column's FieldName. Report key bindings and
 * the calculation object are looked up by ReportId and cached on first use.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Blending;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraLayout;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Helpers.CellMergeHelper;
using DrasaVex.Client.Main.Controller.Helpers;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.DictionaryGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.PatternGrid;
using Prism.Commands;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public partial class B2GridBinding : IB2Binding, IDisposable, IB2GridBinding
    {
        /// <summary>
        /// Builds one repository editor for each kind of cell. Every editor gets the same
        /// Enter/Leave handlers and has AllowMouseWheel turned off, so scrolling the wheel over a
        /// focused cell leaves its value unchanged. The variants differ only in editor class and
        /// the context image that marks the cell kind. The constructor calls this as its last step,
        /// so the editor fields stay null until then.
        /// </summary>
        void InitCellEditors()
        {
            _defaulTextEditor = new RepositoryItemTextEdit {AllowMouseWheel = false};
            _defaulTextEditor.Enter += RepositoryItemOnEnter;
            _defaulTextEditor.Leave += RepositoryItemOnLeave;

            // Dictionary cells use a multi-line memo editor, while the dictionary-edit variant
            // below is a single-line text edit; the two also show different images.
            _dictTextEditor = new RepositoryItemMemoEdit {AllowMouseWheel = false};
            _dictTextEditor.Enter += RepositoryItemOnEnter;
            _dictTextEditor.Leave += RepositoryItemOnLeave;
            _dictTextEditor.ContextImage = Properties.Resources.next_32x32;

            _dictEditTextEditor = new RepositoryItemTextEdit {AllowMouseWheel = false};
            _dictEditTextEditor.Enter += RepositoryItemOnEnter;
            _dictEditTextEditor.Leave += RepositoryItemOnLeave;
            _dictEditTextEditor.ContextImage = Properties.Resources.nextgreen__32x32;

            _fileTextEditor = new RepositoryItemTextEdit {AllowMouseWheel = false};
            _fileTextEditor.Enter += RepositoryItemOnEnter;
            _fileTextEditor.Leave += RepositoryItemOnLeave;
            _fileTextEditor.ContextImage = Properties.Resources.file_in_folder;

            _envelTextEditor = new RepositoryItemTextEdit { AllowMouseWheel = false };
            _envelTextEditor.Enter += RepositoryItemOnEnter;
            _envelTextEditor.Leave += RepositoryItemOnLeave;
            _envelTextEditor.ContextImage = Properties.Resources.Envelope;

            // DateTime.MinValue counts as the empty date and is shown as blank text. The drop-down
            // calendar opens only on double-click, and the today button is hidden.
            _dateTimeEditor = new RepositoryItemDateEdit
            {
                NullDate = DateTime.MinValue,
                NullText = string.Empty,
                AllowMouseWheel = false,
                ShowDropDown = ShowDropDown.DoubleClick,
                ShowToday = false
            };
            // The advancing-caret mask moves to the next date part by itself as digits are typed.
            _dateTimeEditor.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
            // The first button is moved to the left side, next to the left-aligned calendar image
            // set below.
            _dateTimeEditor.Buttons[0].IsLeft = true;
            _dateTimeEditor.Enter += RepositoryItemOnEnter;
            _dateTimeEditor.Leave += RepositoryItemOnLeave;
            _dateTimeEditor.ContextImage = Properties.Resources.calendar;
            _dateTimeEditor.ContextImageAlignment = ContextImageAlignment.Left;

            _numericEditor = new RepositoryItemTextEdit {AllowMouseWheel = false};
            _numericEditor.Enter += RepositoryItemOnEnter;
            _numericEditor.Leave += RepositoryItemOnLeave;

            // _hintEditor and _hintEditorWithHint have the same setup, except that the second one
            // shows a help image on the right.
            _hintEditor = new RepositoryItemMemoEdit {AllowMouseWheel = false};
            _hintEditor.Enter += RepositoryItemOnEnter;
            _hintEditor.Leave += RepositoryItemOnLeave;

            _hintEditorWithHint = new RepositoryItemMemoEdit {AllowMouseWheel = false};
            _hintEditorWithHint.Enter += RepositoryItemOnEnter;
            _hintEditorWithHint.Leave += RepositoryItemOnLeave;
            _hintEditorWithHint.ContextImage = Properties.Resources.CellHelp_16x16;
            _hintEditorWithHint.ContextImageAlignment = ContextImageAlignment.Right;

            // Word wrap is turned off, so a long line of text stays on one line inside the cell.
            _memoEditor = new RepositoryItemMemoEdit {AllowMouseWheel = false};
            _memoEditor.Appearance.Options.UseTextOptions = true;
            _memoEditor.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            _memoEditor.Enter += RepositoryItemOnEnter;
            _memoEditor.Leave += RepositoryItemOnLeave;
            _memoEditor.ContextImage = Properties.Resources.note;
        }

        /// <summary>
        /// Reports whether this binding has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        public object UiControl => _uiControl;

        public IB2Control B2Control => _b2Control;

        /// <summary>
        /// Wraps _gridView, which the commands below read through this property.
        /// </summary>
        public BandedGridView GridView
        {
            get => _gridView;
            set => _gridView = value;
        }

        public MyCellMergeHelper CellMergeHelper
        {
            get => _cellMergeHelper;
            set => _cellMergeHelper = value;
        }

        public ToolTipController TtCont { get; set; }

        /// <summary>
        /// Fetched on first access by ReportId, with -1 and null as fixed arguments, then cached. A
        /// later change to ReportId does not replace the cached container.
        /// </summary>
        public B2KeyBindingContainer ReportKeyBindingContainer => _reportKeyBindingContainer ??
                                                                  (_reportKeyBindingContainer =
                                                                      B2KeyBindingContainer.GetContainer(
                                                                          ReportId, -1, null));

        /// <summary>
        /// Cached on first access in the same way, keyed by ReportId.
        /// </summary>
        public B2Calculate ReportCalculate => _reportCalculate ?? (_reportCalculate = B2Calculate.GetItem(ReportId));

        public bool IsWizard { get; set; }

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
        private readonly EventAggregator _eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();

        private BandedGridView _gridView;
        private bool _isLink;
        private bool _nRefresh = true;
        private System.Windows.Forms.Cursor _prev;
        private B2KeyBindingContainer _reportKeyBindingContainer;
        private B2Calculate _reportCalculate;
        private bool _pastTruncate;
        private bool _notRecalcSize;
        /// <summary>
        /// Reflection handle to the non-public "scrollInfo" field of GridView; GetField returns
        /// null when no field of that name exists.
        /// </summary>
        readonly FieldInfo _fi = typeof(GridView).GetField("scrollInfo", BindingFlags.NonPublic | BindingFlags.Instance);
        private RepositoryItemTextEdit _defaulTextEditor;
        private RepositoryItemMemoEdit _dictTextEditor;
        private RepositoryItemTextEdit _dictEditTextEditor;
        private RepositoryItemTextEdit _fileTextEditor;
        private RepositoryItemTextEdit _envelTextEditor;
        private RepositoryItemDateEdit _dateTimeEditor;
        private RepositoryItemTextEdit _numericEditor;
        private RepositoryItemMemoEdit _memoEditor;
        private RepositoryItemMemoEdit _hintEditor;
        private RepositoryItemMemoEdit _hintEditorWithHint;
        private string _lastKey;
        private DelegateCommand _markManualChange;
        private DelegateCommand _showCalcCellCommand;
        private DelegateCommand _copyToClipboardCommand;
        private DelegateCommand _pasteFromClipboard;
        private DelegateCommand _clearRowCommand;
        private DelegateCommand _clearColCommand;
        private DelegateCommand _addRowCommand;
        private DelegateCommand _addRowsCommand;
        private DelegateCommand _insertRowCommand;
        private DelegateCommand _insertRowsCommand;
        private DelegateCommand _deleteRowCommand;
        private DelegateCommand _clearCellCommand;
        private DelegateCommand _printRow;
        private readonly bool _isGridContentScrolling;
        private readonly B2ReportBinding _reportBinding;
        private readonly IB2ReportPartBinding _reportPartBinding;
        private LayoutControlItem _item;
        private MyCellMergeHelper _cellMergeHelper;
        private DelegateCommand _turnRow;
        private int _gridViewClickCount;
        private bool _mustShowEditor;
        private readonly DevExpress.XtraGrid.GridControl _uiControl;
        private readonly B2Grid _b2Control;
        private bool _isFormatError;

        /// <summary>
        /// The report binding is null when the container has none for reportId or it is not a
        /// B2ReportBinding. The part binding is the first binding with the same ReportId whose
        /// control Id equals reportPartId, or null when there is none. The grid's DefaultView must
        /// be a BandedGridView, or the cast throws.
        /// </summary>
        public B2GridBinding(B2Grid b2Control, DevExpress.XtraGrid.GridControl gridControl, string reportId,
            string reportPartId, bool isWizard = false, DevExpress.XtraLayout.LayoutControlItem item = null)
        {
            ReportId = reportId;
            ReportPartId = reportPartId;
            _item = item;

            _reportBinding = B2BindingContainer.Instance.GetReportBinding(ReportId) as B2ReportBinding;
            // Reads b.B2Control.Id for each binding in the container.
            _reportPartBinding =
                B2BindingContainer.Instance.Bindings.FirstOrDefault(
                    b => b.ReportId == ReportId && b.B2Control.Id == ReportPartId) as IB2ReportPartBinding;

            _b2Control = b2Control;
            _uiControl = gridControl;
            GridView = (BandedGridView)gridControl.DefaultView;

            // Each binding owns its own tooltip controller.
            TtCont = new ToolTipController();

            // Content scrolling is turned on only when the control does not size its height
            // automatically; _isGridContentScrolling is read-only after construction.
            if (!_b2Control.AutoHeight)
            {
                _isGridContentScrolling = true;
            }

            IsWizard = isWizard;

            InitCellEditors();
        }

        public string Id { get; set; }
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
        public string UiControlType { get; set; }

        public ControlTypeEnum B2ControlType { get; set; }

        public bool IsDynamic => _b2Control.IsDynamic;

        /// <summary>
        /// Calls UnregisterCommand first and then attaches each lazily created command to its
        /// matching DocumentCommands composite. ShowCalcCellCommand is not registered here.
        /// </summary>
        public void RegisterCommands()
        {
            UnregisterCommand();
            DocumentCommands.AddRowCommand.RegisterCommand(AddRowCommand);
            DocumentCommands.AddRowsCommand.RegisterCommand(AddRowsCommand);
            DocumentCommands.InsertRowCommand.RegisterCommand(InsertRowCommand);
            DocumentCommands.InsertRowsCommand.RegisterCommand(InsertRowsCommand);
            DocumentCommands.DeleteRowCommand.RegisterCommand(DeleteRowCommand);
            DocumentCommands.ClearRowCommand.RegisterCommand(ClearRowCommand);
            DocumentCommands.ClearColumnCommand.RegisterCommand(ClearColCommand);
            DocumentCommands.CopyCommand.RegisterCommand(CopyToClipboardCommand);
            DocumentCommands.PasteCommand.RegisterCommand(PasteFromClipboardCommand);
            DocumentCommands.MarkManualChangeCommand.RegisterCommand(MarkManualChangeCommand);
        }

        /// <summary>
        /// Makes each command's source re-query CanExecute, for example after the focus or
        /// selection changes.
        /// </summary>
        public void RaiseCanExecuteCommands()
        {
            AddRowCommand.RaiseCanExecuteChanged();
            AddRowsCommand.RaiseCanExecuteChanged();
            InsertRowCommand.RaiseCanExecuteChanged();
            DeleteRowCommand.RaiseCanExecuteChanged();
            ClearRowCommand.RaiseCanExecuteChanged();
            ClearColCommand.RaiseCanExecuteChanged();
            CopyToClipboardCommand.RaiseCanExecuteChanged();
            PasteFromClipboardCommand.RaiseCanExecuteChanged();
            MarkManualChangeCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public DelegateCommand MarkManualChangeCommand => _markManualChange ??
                                                          (_markManualChange =
                                                              new DelegateCommand(OnMarkManualChange,
                                                                  MarkManualChangeCanExecute));

        /// <summary>
        /// Enabled only when the grid is editable, has a focused column, has a valid focused row
        /// (int.MinValue is the invalid handle), and has at least one selected cell. In addition,
        /// at least one selected cell must map to a model cell that is calculated and not
        /// read-only. For example, with two selected cells where only one is calculated and
        /// editable, the result is true. A cell whose row has no "Id" maps to null and is skipped.
        /// </summary>
        private bool MarkManualChangeCanExecute()
        {
            if (_b2Control.IsReadOnly || _gridView == null || GridView.FocusedColumn == null ||
                GridView.FocusedRowHandle == int.MinValue || GridView.GetSelectedCells().Length == 0)
                return false;

            return
                GridView.GetSelectedCells()
                    .Select(oneCell => GridView.GetRowCellValue(oneCell.RowHandle, "Id") is object id
                        ? _b2Control.DataSource.Rows[id.ToString()][oneCell.Column.FieldName]
                        : null)
                    .Any(cell => cell != null && cell.IsCalculate && !cell.IsReadOnly);
        }

        /// <summary>
        /// For each selected cell, finds the model cell through the row Id and the column FieldName
        /// and marks that cell key's binding as edited. Cells with no row Id, a blank key, no
        /// calculation or no key binding are skipped. The selection is copied with ToList before
        /// the loop.
        /// </summary>
        private void OnMarkManualChange()
        {
            foreach (GridCell gridCell in GridView.GetSelectedCells().ToList())
            {
                var id = GridView.GetRowCellValue(gridCell.RowHandle, "Id");
                if (id == null) continue;
                var cell = _b2Control.DataSource.Rows[id.ToString()][gridCell.Column.FieldName];
                if (cell == null || string.IsNullOrWhiteSpace(cell.Key) || !cell.IsCalculate) continue;
                // Reads the _reportKeyBindingContainer field directly rather than the
                // ReportKeyBindingContainer property.
                var keyBinding = _reportKeyBindingContainer.GetBinding(cell.Key);
                if (keyBinding == null) continue;
                keyBinding.IsEdited = true;
            }

            // Refreshes the grid data so the edited state shows.
            GridView.RefreshData();
        }


        public DelegateCommand ShowCalcCellCommand => _showCalcCellCommand ??
                                                      (_showCalcCellCommand =
                                                          new DelegateCommand(OnShowCalcCell, ShowCalcCellCanExecute));

        /// <summary>
        /// True only when a data row is focused (row handles of 0 or more) together with a column,
        /// the row has an "Id", and the model cell found by that Id and the column's FieldName is
        /// calculated.
        /// </summary>
        private bool ShowCalcCellCanExecute()
        {
            if (GridView.FocusedRowHandle < 0 || GridView.FocusedColumn == null) return false;
            var id = GridView.GetRowCellValue(GridView.FocusedRowHandle, "Id");
            if (id == null)
                return false;
            B2Cell cell = _b2Control.DataSource.Rows[id.ToString()][GridView.FocusedColumn.FieldName];

            if (cell.IsCalculate)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same checks as ShowCalcCellCanExecute, then opens the CalcCell dialog for this
        /// cell's key within the report's document. ShowDialog is modal and blocks until the dialog
        /// closes.
        /// </summary>
        private void OnShowCalcCell()
        {
            if (GridView.FocusedRowHandle < 0 || GridView.FocusedColumn == null) return;
            var id = GridView.GetRowCellValue(GridView.FocusedRowHandle, "Id");
            if (id == null)
                return;
            B2Cell cell = _b2Control.DataSource.Rows[id.ToString()][GridView.FocusedColumn.FieldName];
            // Looks up the standard report by ReportId to get its document Id.
            var report = B2StandardReport.GetItem(ReportId);
            var dlgCalcCell = new CalcCell(report.Document.Id, cell.Key);
            dlgCalcCell.ShowDialog();
        }


        public DelegateCommand CopyToClipboardCommand => _copyToClipboardCommand ??
                                                         (_copyToClipboardCommand =
                                                             new DelegateCommand(OnCopyToClipboard,
                                                                 CopyToClipboardCanExecute));

        /// <summary>
        /// The &amp;&amp; binds tighter than ||, so this is true for a focused data cell with a
        /// column, or for any non-empty selection.
        /// </summary>
        private bool CopyToClipboardCanExecute()
        {
            return GridView.FocusedRowHandle >= 0 && GridView.FocusedColumn != null ||
                   GridView.GetSelectedCells().Any();
        }

        /// <summary>
        /// All copying is done in DoCopyToClipboard.
        /// </summary>
        private void OnCopyToClipboard()
        {
            DoCopyToClipboard();
        }

        /// <summary>
        /// Built on first access in the same way as the other commands, and registered with
        /// DocumentCommands.PasteCommand.
        /// </summary>
        public DelegateCommand PasteFromClipboardCommand => _pasteFromClipboard ??
                                                            (_pasteFromClipboard =
                                                                new DelegateCommand(OnPasteFromClipboard,
                                                                    PasteFromClipboardCanExecute));
    }
}
