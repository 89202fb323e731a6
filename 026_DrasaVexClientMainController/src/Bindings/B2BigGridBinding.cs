/*
 * Binds a DevExpress banded grid to a shared row cache for one table part of a report, so that
 * grid cells read and write their values through that cache rather than through a data table. The
 * constructor gives each "Col…" column an editor chosen by cell type, or by dialog, dictionary,
 * pattern or memo settings, and wires each button editor to the matching selection dialog.
 * SubscribeToEvents must then be called to hook the display, styling, mouse and keyboard handlers;
 * Dispose removes those handlers and the command registrations. The grid's data source is a
 * List<BdId> holding only row ids, and the unbound column handler formats values from the cache on
 * read and normalizes them before storing them on write. Row add, delete, print and manual-input
 * marking are offered as Prism commands and a context menu, and the shared _mustShowEditor flag
 * decides whether in-place editing may start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Helpers;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Main.Controller.BigData.Cash;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.Controller.BigData.Parts;
using DrasaVex.Client.Main.Controller.BigData.Utils;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.InteractionServices.MultiSelectFromList;
using DrasaVex.Client.Main.Controller.InteractionServices.SelectFromBDDictionary;
using DrasaVex.Client.Main.Controller.PatternDialog;
using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Client.Main.Controller.ResourceList;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.GridHintDialog;
using DrasaVex.Client.Main.Controller.Utils;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.BigData.ChildGrid;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.Module.Interface.MemoDialog;
using DrasaVex.Client.Main.Module.Interface.MultiSelectFromList;
using DrasaVex.Client.Main.Module.Interface.PatternInputDialog;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.Main.Module.Interface.SelectFromBDDictionary;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.Pattern;
using DrasaVex.Client.Main.ViewModel.Pattern;
using DrasaVex.Client.Main.ViewModel.Utils;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DrasaVex.Core;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NsiCurrency.Info;
using Prism.Commands;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Bindings
{
	public class B2BigGridBinding : IB2Binding, IDisposable, IB2GridBinding
	{
		#region Fields

		private readonly GridControl _uiControl;
		private readonly B2BigGrid _b2Control;
		private readonly Logger _logger = LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Row cache for this part, obtained by report id, document id, part code, database name
		/// and table number; every cell value the grid shows or stores passes through it.
		/// </summary>
		private readonly B2RowsCashContainer cash;
		private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
		private ReportParams _rp;
		private Parts _part;
		private IB2DictionaryContainer _dict;
		/// <summary>
		/// Numeric and default text editors come from this single instance and are shared by all
		/// columns of the same type, while date and button editors are taken from a fresh
		/// B2CellEditors per column, so each button editor's handlers belong to one column only.
		/// </summary>
		private readonly B2CellEditors cedit;
		/// <summary>
		/// Set to true by a click, double click or key press on an editable grid; cleared by focus
		/// moves, row count changes, Enter navigation, Ctrl+D and the function keys.
		/// GridViewOnShowingEditor cancels in-place editing while it is false, except on dialog and
		/// multi-select columns.
		/// </summary>
		private bool _mustShowEditor;
		/// <summary>
		/// Ids of rows flagged as erroneous. Only the keys matter; AddErrRowId always stores 0 as
		/// the value.
		/// </summary>
		private readonly Dictionary<long, short> _errRowId;
		private readonly B2ReportBinding _reportBinding;
		private readonly IB2ReportPartBinding _reportPartBinding;
		private readonly BandedGridView _gridView;
		private DelegateCommand _markManualChange;
		private DelegateCommand _clearRowCommand;
		private DelegateCommand _clearColCommand;
		private DelegateCommand _addRowCommand;
		private DelegateCommand _deleteRowCommand;
		private DelegateCommand _printRowCommand;

		#endregion


		/// <summary>
		/// Looks up the report binding and this part's binding, binds the grid's default view,
		/// takes the cache for the parent part, reads the report parameters, registers the report's
		/// dictionaries, and assigns an editor and alignment to every "Col…" column.
		/// </summary>
		public B2BigGridBinding(B2BigGrid b2Control, GridControl gridControl, string reportId, string reportPartId)
		{
			ReportId = reportId;
			ReportPartId = reportPartId;
			_errRowId = new Dictionary<long, short>();
			_reportBinding = B2BindingContainer.Instance.GetReportBinding(ReportId) as B2ReportBinding;
			// May be null when no matching part binding is registered; GridViewOnKeyDown checks
			// for that before forwarding keys.
			_reportPartBinding = B2BindingContainer.Instance.Bindings.FirstOrDefault(b => b.ReportId == ReportId && b.B2Control.Id == ReportPartId) as IB2ReportPartBinding;
			_b2Control = b2Control;
			_uiControl = gridControl;
			// The grid's default view must be a BandedGridView, or this cast throws.
			_gridView = (BandedGridView)gridControl.DefaultView;
			// The parent of the control must be a B2ReportBigPart; its document id, database name
			// and table number identify the cache instance.
			cash = B2RowsCashContainer.GetInstance(_b2Control.Parent.ReportId,
			                                       ((B2ReportBigPart)_b2Control.Parent).DocId,
			                                       _b2Control.Code,
			                                       null,
			                                       ((B2ReportBigPart)_b2Control.Parent).DbName,
			                                       ((B2ReportBigPart)_b2Control.Parent).TbNo);
			// Requires an entry for this report id in B2StandardReport.ListReport; when there is
			// none, FirstOrDefault returns null and reading ReportPar throws.
			_rp = B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == ReportId).ReportPar;
			TtCont = new ToolTipController();
			cedit = new B2CellEditors();
			_uiControl.ToolTipController = TtCont;
			// The part code with its dots removed is parsed as a Parts member, for example "2.1"
			// becomes "21". When no member matches, _part keeps its default value and no exception
			// is raised.
			Enum.TryParse(_b2Control.Code.Replace(".", ""), out _part);
			_dict = _container.Resolve<IB2DictionaryContainer>();
			// Registers the dictionaries for this form number and report, which ShowDict later
			// checks through IsExistrRefReportId and IfExistDict.
			_dict.Registers(_rp.DocFormNum, ReportId);

			// Columns whose field name does not start with "Col" keep their designer editors. The
			// tests run in order: cell type first, then dialog key, multi-select dictionary, plain
			// dictionary, pattern, memo and finally plain text. A Date column that also has a
			// dictionary key therefore gets the date editor.
			foreach (B2BigGridBandColumn col in b2Control.BandColumns)
			{
				if (col.FieldName.StartsWith("Col"))
				{
					if (col.Properties.Type == CellTypeEnum.Date)
					{
						// Date columns open their drop-down only on double click, so a single
						// click just focuses the cell.
						RepositoryItemDateEdit dateTimeEditor = new B2CellEditors().DateTimeEditor;
						dateTimeEditor.ShowDropDown = ShowDropDown.DoubleClick;
						_gridView.Columns[col.FieldName].ColumnEdit = dateTimeEditor;
						_gridView.Columns[col.FieldName].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
					}
					else if (col.Properties.Type == CellTypeEnum.MoneyWithFraction)
					{
						_gridView.Columns[col.FieldName].ColumnEdit = cedit.AmountEditor;
						_gridView.Columns[col.FieldName].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
					}
					else if (col.Properties.Type == CellTypeEnum.MoneyWithDoubleFraction)
					{
						_gridView.Columns[col.FieldName].ColumnEdit = cedit.DoubleAmountEditor;
						_gridView.Columns[col.FieldName].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
					}
					else if (col.Properties.Type == CellTypeEnum.MoneyWithQuatroFraction)
					{
						_gridView.Columns[col.FieldName].ColumnEdit = cedit.QuatroAmountEditor;
						_gridView.Columns[col.FieldName].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
					}
					else if (col.Properties.Type == CellTypeEnum.Integer)
					{
						_gridView.Columns[col.FieldName].ColumnEdit = cedit.NumericEditor;
						_gridView.Columns[col.FieldName].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
					}
					else if (!string.IsNullOrWhiteSpace(col.DialogKey) && (string.IsNullOrWhiteSpace(col.DictKey) || string.IsNullOrWhiteSpace(col.PatternName)) && !col.IsMutliSelectDict)
					{
						RepositoryItemButtonEdit cellEditor1 = new B2CellEditors().ButtonEditor;
						_gridView.Columns[col.FieldName].ColumnEdit = cellEditor1;
						_gridView.Columns[col.FieldName].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
						// The button, entering the editor and double-clicking it all open the same
						// dialog. Entering happens only once GridViewOnShowingEditor lets the
						// editor open.
						cellEditor1.ButtonClick += (sender, eventArgs) => ShowDialog(col);
						cellEditor1.Enter += (sender, eventArgs) => ShowDialog(col);
						cellEditor1.DoubleClick += (sender, eventArgs) => ShowDialog(col);
					}
					else if (!string.IsNullOrWhiteSpace(col.DictKey) && col.IsMutliSelectDict)
					{
						RepositoryItemButtonEdit cellEditor2 = new B2CellEditors().ButtonEditor;
						_gridView.Columns[col.FieldName].ColumnEdit = cellEditor2;
						_gridView.Columns[col.FieldName].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
						cellEditor2.ButtonClick += (sender, eventArgs) => ShowMultiDict(col);
						cellEditor2.Enter += (sender, eventArgs) => ShowMultiDict(col);
						cellEditor2.DoubleClick += (sender, eventArgs) => ShowMultiDict(col);
					}
					else if (!string.IsNullOrWhiteSpace(col.DictKey))
					{
						RepositoryItemButtonEdit cellEditor2 = new B2CellEditors().ButtonEditor;
						_gridView.Columns[col.FieldName].ColumnEdit = cellEditor2;
						_gridView.Columns[col.FieldName].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
						cellEditor2.ButtonClick += (sender, eventArgs) => ShowDict(col);
						cellEditor2.Enter += (sender, eventArgs) => ShowDict(col);
						cellEditor2.DoubleClick += (sender, eventArgs) => ShowDict(col);
					}
					else if (!string.IsNullOrWhiteSpace(col.PatternName))
					{
						RepositoryItemButtonEdit cellEditor1 = new B2CellEditors().ButtonEditor;
						_gridView.Columns[col.FieldName].ColumnEdit = cellEditor1;
						_gridView.Columns[col.FieldName].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
						cellEditor1.ButtonClick += (sender, eventArgs) => ShowPattern(col);
						cellEditor1.Enter += (sender, eventArgs) => ShowPattern(col);
						cellEditor1.DoubleClick += (sender, eventArgs) => ShowPattern(col);
					}
					else if (col.MaxMemoLength > 0)
					{
						RepositoryItemButtonEdit cellEditor1 = new B2CellEditors().MemoEditor;
						_gridView.Columns[col.FieldName].ColumnEdit = cellEditor1;
						_gridView.Columns[col.FieldName].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
						cellEditor1.ButtonClick += (sender, eventArgs) => ShowMemo(col);
						cellEditor1.Enter += (sender, eventArgs) => ShowMemo(col);
						cellEditor1.DoubleClick += (sender, eventArgs) => ShowMemo(col);
					}
					else
					{
						_gridView.Columns[col.FieldName].ColumnEdit = cedit.DefaulTextEditor;
						_gridView.Columns[col.FieldName].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
					}
				}
			}
		}

		#region Implementation of IBinding

		public string Id { get; set; }

		/// <summary>
		/// Идентификатор репортера, которому принадлежит binding
		/// </summary>
		public string ReportId { get; set; }
		/// <summary>
		/// Идентификатор неизменяемой части репортера
		/// </summary>
		public string ReportPartId { get; set; }

		/// <summary>
		/// Возвращает контрол библиотеки UI, к которому привязана модель
		/// </summary>
		public object UiControl
		{
			get { return _uiControl; }
		}
		public IB2Control B2Control 
		{
			get { return _b2Control; }
		}

		public string UiControlType { get; set; }
		public ControlTypeEnum B2ControlType { get; set; }

		#endregion

		public BandedGridView GridView
		{
			get { return _gridView; }
		}

		public ToolTipController TtCont { get; set; }

		/// <summary>
		/// Вынужденная команда простановки ручного ввода.
		/// </summary>
		public DelegateCommand MarkManualChangeCommand
		{
			get { return _markManualChange ?? (_markManualChange = new DelegateCommand(OnMarkManualChange, MarkManualChangeCanExecute)); }
		}

		/// <summary>
		/// Returns false when the grid is read-only or when reading that option throws; otherwise
		/// it returns true only if at least one cell is selected.
		/// </summary>
		private bool MarkManualChangeCanExecute()
		{
			try
			{
				if (GridView.OptionsBehavior.ReadOnly)
				{
					return false;
				}
			}
			catch (Exception)
			{
				return false;
			}
			if (GridView.GetSelectedCells().Any())
				return true;
			return false;
		}

		/// <summary>
		/// Collects the selected cells of calculated columns into a table of row id, column number,
		/// null value and a true flag, sends it in one ImportListCellsCommand call for the cache's
		/// document while a wait form is shown, then drops the cached part and refreshes the view.
		/// </summary>
		private void OnMarkManualChange()
		{
			OiDataTable markInput = new OiDataTable("rowId", typeof (int), "colNum", typeof (int), "ColValue", typeof (string), "IsEdited", typeof (bool));
			using (WaitFormManager.Show("... Идет сохранение данных ..."))
			{
				List<GridCell> cells = GridView.GetSelectedCells().ToList();
				foreach (GridCell cell in cells)
				{
					int id = Convert.ToInt32(GridView.GetRowCellValue(cell.RowHandle, "Id"));
					string fieldName = cell.Column.FieldName;
					int numCol = 0;
					if (fieldName.StartsWith("Col"))
					{
						// Field names have the form "Col" plus a number, e.g. "Col12" gives 12.
						// Fields without the prefix, such as "RowNum", keep number 0.
						numCol = Convert.ToInt16(fieldName.Substring(3));
					}
					B2BigGridBandColumn b2Col = _b2Control.BandColumns.FirstOrDefault(c => c.NumberColumns == numCol);
					// Only calculated columns are marked; the value is sent as null, so only the
					// flag is imported.
					if (b2Col.IsCalculate())
						markInput.AddRow(id, numCol, null, true);
				}
				ImportListCellsCommand.Execute(cash.DocId, markInput, true);
			}
			// The cached part is cleared after the import and the view refreshed, so the unbound
			// handler reads the cells through the cache again instead of showing values held from
			// before.
			cash.ClearPart();
			GridView.RefreshData();
		}

		/// <summary>
		/// Marks cells in the cache alone: for each selected cell of a calculated column it
		/// rewrites the current value with the flag set to true, updating a stoppable progress bar
		/// as it goes.
		/// </summary>
		private void MarkCells(List<GridCell> cells, IProgressBlock aProgress)
		{
			// The count is one higher than the number of cells, so the bar never reaches the end
			// inside the loop; with 3 cells the positions are 1/4, 2/4 and 3/4.
			int cellsCount = cells.Count + 1;
			int currentCell = 0;
			aProgress.SetAppearance(true, 1, 0);
			aProgress.StopEnabled = true;
			foreach (GridCell cell in cells)
			{
				// Pressing Stop ends the loop; cells already processed stay marked.
				if (aProgress.IsStopPressed(true))
				{
					break;
				}
				currentCell++;
				aProgress.Position = (double)currentCell / cellsCount;
				int id = Convert.ToInt32(GridView.GetRowCellValue(cell.RowHandle, "Id"));
				string fieldName = cell.Column.FieldName;
				int numCol = 0;
				if (fieldName.StartsWith("Col"))
				{
					numCol = Convert.ToInt16(fieldName.Substring(3));
				}
				B2BigGridBandColumn b2Col = _b2Control.BandColumns.FirstOrDefault(c => c.NumberColumns == numCol);
				if (b2Col.IsCalculate())
				{
					string value = cash.GetData(id, numCol, false);
					cash.SetData(id, numCol, value, true);
				}
			}
		}

		#region Реализация Интерфейса ICommand

		public DelegateCommand ClearRowCommand
		{
			get { return _clearRowCommand ?? (_clearRowCommand = new DelegateCommand(OnClearRowCommand, ClearRowCanExecute)); }
		}

		/// <summary>
		/// Always returns false, so the command registered with DocumentCommands stays disabled;
		/// OnDeleteRowCommand still calls OnClearRowCommand directly when only one row is left.
		/// </summary>
		protected bool ClearRowCanExecute()
		{
			return false;
		}

		protected void OnClearRowCommand()
		{
			// int.MinValue is the grid's invalid row handle, meaning no row is focused.
			if (GridView != null && GridView.FocusedRowHandle != int.MinValue)
			{
				object id = GetIdFromFocusedRow(GridView);
				if (id == null)
					return;
				// Only the cached values of the row are cleared; the BdId entry stays in the data
				// source, so the row remains in the grid, now empty.
				cash.ClearDataRow(Convert.ToInt32(id));
				GridView.RefreshRow(GridView.FocusedRowHandle);
				RaiseCanExecuteChanged();
			}
		}

		public DelegateCommand ClearColCommand
		{
			get { return _clearColCommand ?? (_clearColCommand = new DelegateCommand(OnClearColCommand, ClearColCanExecute)); }
		}

		protected bool ClearColCanExecute()
		{
			return false;
		}

		protected void OnClearColCommand()
		{
		}

		public DelegateCommand AddRowCommand
		{
			get { return _addRowCommand ?? (_addRowCommand = new DelegateCommand(OnAddRowCommand, AddRowCanExecute)); }
		}

		/// <summary>
		/// Remembers the focused cell, appends a new row, rebinds the data source so the row
		/// appears, and moves focus and selection to the new row in the same column.
		/// </summary>
		protected void OnAddRowCommand()
		{
			int rowHandle;
			GridColumn focusedColumn = GridView.FocusedColumn;
			int focusedRowHandle = GridView.FocusedRowHandle;
			// DoAddRow always returns false, so the focus and selection steps always run.
			if (DoAddRow(out rowHandle))
				return;
			GridView.GridControl.RefreshDataSource();
			GridView.FocusedRowHandle = rowHandle;
			GridView.UnselectCell(focusedRowHandle, focusedColumn);
			GridView.SelectCell(rowHandle, focusedColumn);
			RaiseCanExecuteChanged();
		}

		/// <summary>
		/// cash.Register() supplies the id of a new row; the id is wrapped in a BdId and appended
		/// to the grid's list, and the row handle is taken from its list index. The data source
		/// must be a List&lt;BdId&gt;.
		/// </summary>
		private bool DoAddRow(out int rowHandle)
		{
			B2BigGridController controller = new B2BigGridController();
			int result = cash.Register();
			var idb = new BdId { Id = result };
			((List<BdId>)_uiControl.DataSource).Add(idb);
			rowHandle = GridView.GetRowHandle(((List<BdId>)_uiControl.DataSource).IndexOf(idb));
			return false;
		}

		protected bool AddRowCanExecute()
		{
			if (_b2Control.IsReadOnly)
			{
				return false;
			}
			return true;
		}

		public DelegateCommand DeleteRowCommand
		{
			get { return _deleteRowCommand ?? (_deleteRowCommand = new DelegateCommand(OnDeleteRowCommand, DeleteRowCanExecute)); }
		}

		/// <summary>
		/// Removes the focused row from the list and the cache, or clears it when it is the only
		/// row, so the grid always keeps at least one row; afterwards it drops the row's error flag
		/// and restores focus near the old position.
		/// </summary>
		protected void OnDeleteRowCommand()
		{
			if (GridView != null && GridView.FocusedRowHandle != int.MinValue)
			{
				GridColumn focusedColumn = GridView.FocusedColumn;
				int focusedRowHandle = GridView.FocusedRowHandle;
				object id = GetIdFromFocusedRow(GridView);
				if (id == null)
					return;
				if (((List<BdId>)_uiControl.DataSource).Count > 1)
				{
					((List<BdId>)_uiControl.DataSource).RemoveAt(GridView.GetDataSourceRowIndex(GridView.FocusedRowHandle));
					cash.RemoveRow(Convert.ToInt32(id));
				}
				else
					OnClearRowCommand();
				GridView.RefreshData();
				_errRowId.Remove(Convert.ToInt32(id));
				// When the deleted row was the last one, focus moves one row up; with 5 rows and
				// handle 4 focused, the count becomes 4, 4 > 3, so handle 3 is chosen. Otherwise
				// the same handle is kept, which now shows the next row.
				GridView.SelectCell(focusedRowHandle > ((List<BdId>)_uiControl.DataSource).Count - 1 ? focusedRowHandle - 1 : focusedRowHandle, focusedColumn);
				GridView.FocusedRowHandle = focusedRowHandle > ((List<BdId>)_uiControl.DataSource).Count - 1 ? focusedRowHandle - 1 : focusedRowHandle;
				RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Deleting needs an editable control, a focused row and a non-null Id in that row.
		/// </summary>
		protected bool DeleteRowCanExecute()
		{
			if (_b2Control.IsReadOnly)
			{
				return false;
			}
			if (GridView == null || GridView.FocusedRowHandle == int.MinValue)
			{
				return false;
			}
			object id = GetIdFromFocusedRow(GridView);
			if (id == null)
			{
				return false;
			}

			return true;
		}

		public DelegateCommand PrintRowCommand
		{
			get { return _printRowCommand ?? (_printRowCommand = new DelegateCommand(OnPrintRowCommand, PrintRowCanExecute)); }
		}

		private bool PrintRowCanExecute()
		{
			// Printing is offered only for two specific form numbers and only in part "2" of the
			// cache.
			bool flag = (_rp.DocFormNum == "635" || _rp.DocFormNum == "783") && (cash.PartCode == "2");
			return flag;
		}

		/// <summary>
		/// Builds print parameters from the cache's database, document, table and part, the focused
		/// row's id, and the report's taxpayer and stream; TaxPayerId must be a valid Guid string
		/// or Guid.Parse throws.
		/// </summary>
		private void OnPrintRowCommand()
		{
			B2BgRow row = cash.Rows.FirstOrDefault(w => w.Value.Id == Convert.ToInt32(GetIdFromFocusedRow(GridView))).Value;
			PrintingDoc prnDoc = new PrintingDoc(new BigDataRowPrintParameters() {
				DbName = cash.DbNum, DocumentId = cash.DocId, TableNo = cash.TbNum, PartNumber = cash.PartCode,
				RowNumber = Convert.ToInt32(GetIdFromFocusedRow(GridView)), TaxPayerId = Guid.Parse(_rp.TaxPayerId), ReportStreamId = _rp.ReportStreamId
			});
			DrasaVex.Client.PrintDoc.Visual.Starter.MoldAndShowSingleDoc(prnDoc);
		}

		/// <summary>
		/// Refreshes the add, delete, clear and print commands; RaiseCanExecuteCommands covers the
		/// manual-input command instead of print.
		/// </summary>
		private void RaiseCanExecuteChanged()
		{
			AddRowCommand.RaiseCanExecuteChanged();
			DeleteRowCommand.RaiseCanExecuteChanged();
			ClearRowCommand.RaiseCanExecuteChanged();
			ClearColCommand.RaiseCanExecuteChanged();
			PrintRowCommand.RaiseCanExecuteChanged();
		}

		#endregion

		public int GetRowCount()
		{
			// Counts every BdId in the list, including rows hidden by a filter, unlike
			// GridView.RowCount used for the status bar.
			return ((List<BdId>) _uiControl.DataSource).Count;
		}

		public void ClearErrRowId()
		{
			_errRowId.Clear();
		}

		public void AddErrRowId(long id)
		{
			_errRowId[id] = 0;
		}

		public bool IsErrRow(long id)
		{
			// A flagged row whose cells are all empty is not reported as an error row, so clearing
			// a row also removes its error colouring.
			return _errRowId.ContainsKey(id) && !cash.IsEmptyRow((int)id);
		}

		public void SubscribeToEvents()
		{
			// Each call adds the handlers again, so it should be paired with
			// UnsubscribeFromEvents. RowCountChanged gets two handlers: one refreshes the status
			// bar, the other resets _mustShowEditor.
			GridView.CustomColumnDisplayText += GridViewOnCustomColumnDisplayText;
			GridView.CustomUnboundColumnData += GridView1OnCustomUnboundColumnData;
			GridView.KeyDown += GridViewOnKeyDown;
			GridView.DoubleClick += GridViewOnDoubleClick;
			GridView.Click += GridViewOnClick;
			GridView.FocusedRowChanged += GridViewOnFocusedRowChanged;
			GridView.FocusedColumnChanged += GridViewOnFocusedColumnChanged;
			GridView.MouseUp += GridViewOnMouseUp;
			GridView.RowCountChanged += GridViewOnRowCountChanged;
			GridView.RowCellStyle += GridViewRowCellStyle;
			GridView.ShowingEditor += GridViewOnShowingEditor;
			GridView.RowCountChanged += GridViewRowCountChanged;
			GridView.CustomDrawCell += GridViewCustomDrawCell;
			((Control)_uiControl).GotFocus += UiControlOnGotFocus;
			((Control)_uiControl).LostFocus += UiControlOnLostFocus;
			TtCont.GetActiveObjectInfo += TtGetActiveObjectInfo;
		}

		/// <summary>
		/// Custom-paints only the focused cell while the grid has focus: it fills the background,
		/// draws the cell editor's content, then adds a black frame and marks the event handled so
		/// default painting is skipped.
		/// </summary>
		private void GridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (!GridView.GridControl.Focused || e.RowHandle != GridView.FocusedRowHandle || e.Column != GridView.FocusedColumn)
			{
				return;
			}
			e.Appearance.FillRectangle(e.Cache, e.Bounds);
			if (e.Cell is GridCellInfo)
			{
				GridCellInfo cellInfo = e.Cell as GridCellInfo;
				((IViewController)GridView.GridControl).EditorHelper.DrawCellEdit(new GridViewDrawArgs(e.Cache, GridView.GetViewInfo() as GridViewInfo, e.Bounds), cellInfo.Editor, cellInfo.ViewInfo, e.Appearance, cellInfo.CellValueRect.Location);
			}
			// Each side is a 2-pixel strip reaching 1 pixel outside the cell; for bounds at 10,20
			// sized 100×18 the top strip covers x 9 to 111 and y 19 to 21.
			e.Graphics.FillRectangle(Brushes.Black, new Rectangle(e.Bounds.X - 1, e.Bounds.Y - 1, e.Bounds.Width + 2, 2));
			e.Graphics.FillRectangle(Brushes.Black, new Rectangle(e.Bounds.Right - 1, e.Bounds.Y - 1, 2, e.Bounds.Height + 2));
			e.Graphics.FillRectangle(Brushes.Black, new Rectangle(e.Bounds.X - 1, e.Bounds.Bottom - 1, e.Bounds.Width + 2, 2));
			e.Graphics.FillRectangle(Brushes.Black, new Rectangle(e.Bounds.X - 1, e.Bounds.Y - 1, 2, e.Bounds.Height + 2));
			e.Handled = true;
		}

		/// <summary>
		/// Colour priority: an error row's background overrides the column colour; the column
		/// colour is skipped for selected cells so the selection highlight stays visible;
		/// calculated cells with the edited flag get DarkOrchid text in either case; alignment
		/// always follows the column settings.
		/// </summary>
		private void GridViewRowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			B2BigGridBandColumn col = _b2Control[e.Column.FieldName];
			int rowHandle = e.RowHandle;
			if (col != null)
			{
				// The row id is read as display text of the Id column and parsed as a long before
				// the error check.
				var id = Convert.ToInt64(GridView.GetRowCellDisplayText(e.RowHandle, GridView.Columns["Id"]));
				if (IsErrRow(id))
				{
					e.Appearance.BackColor = B2Color.ErrorRowBigData;
					e.Appearance.BackColor2 = B2Color.ErrorRowBigData;
				}
				else if (col.Properties.BColor != B2Color.Ordinar)
				{
					GridCell[] cells = GridView.GetSelectedCells();
					if (!cells.Any(a => a.Column.FieldName == col.FieldName && a.RowHandle == rowHandle))
					{
						e.Appearance.BackColor = col.Properties.BColor;
						e.Appearance.BackColor2 = col.Properties.BColor;
					}
				}
				if (col.IsCalculate())
				{
					var cell = cash.GetDataCell(Convert.ToInt32(id), col.NumberColumns);
					if (cell != null && cell.IsEdited)
					{
						e.Appearance.ForeColor = Color.DarkOrchid;
					}
				}
				e.Appearance.TextOptions.HAlignment = ConvertUtils.ConvertHorizontalAlignment(col.Properties.Alignment);
			}
		}

		/// <summary>
		/// On a right click over a row indicator or the group panel at a real row (handle 0 or
		/// more), builds a menu containing only the actions whose CanExecute check passes, and
		/// shows it only when it has at least one item.
		/// </summary>
		private void GridViewOnMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				GridView view = sender as GridView;
				GridViewMenu menu = null;
				GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
				menu = new GridViewMenu(view);
				if (hitInfo.HitTest == GridHitTest.RowIndicator || hitInfo.HitTest == GridHitTest.GroupPanel)
				{
					// Clicks to the right of the row's data area are ignored when row info exists;
					// without row info the click is accepted.
					if ((hitInfo.RowInfo != null && e.X <= hitInfo.RowInfo.DataBounds.X + hitInfo.RowInfo.DataBounds.Width) || hitInfo.RowInfo == null)
					{
						if (hitInfo.RowHandle >= 0)
						{
							menu.Items.Clear();
							if (AddRowCanExecute())
							{
								menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Добавить строку", (o, args) => OnAddRowCommand(), Resources.Add_16x16) {Shortcut = Shortcut.CtrlR});
							}
							if (DeleteRowCanExecute())
							{
								menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Удалить строку", (o, args) => OnDeleteRowCommand(), Resources.Remove_16x16) {Shortcut = Shortcut.CtrlD});
							}
							if (PrintRowCanExecute())
							{
								menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Печать выделенной справки", (o, args) => OnPrintRowCommand(), Resources.PrintTitles_16x16) {BeginGroup = true});
							}
							if (MarkManualChangeCanExecute())
							{
								string menuText = "Установить признак ручного ввода";
								menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(menuText, (o, args) => OnMarkManualChange(), DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/edit_16x16.png")));
							}
						}
					}
				}
				if (menu.Items.Any())
				{
					menu.Show(hitInfo.HitPoint);
				}
			}
		}

		/// <summary>
		/// Detaches exactly the handlers attached by SubscribeToEvents; Dispose calls it.
		/// </summary>
		public void UnsubscribeFromEvents()
		{
			GridView.CustomUnboundColumnData -= GridView1OnCustomUnboundColumnData;
			GridView.CustomColumnDisplayText -= GridViewOnCustomColumnDisplayText;
			GridView.KeyDown -= GridViewOnKeyDown;
			GridView.DoubleClick -= GridViewOnDoubleClick;
			GridView.Click -= GridViewOnClick;
			GridView.FocusedRowChanged -= GridViewOnFocusedRowChanged;
			GridView.FocusedColumnChanged -= GridViewOnFocusedColumnChanged;
			GridView.MouseUp -= GridViewOnMouseUp;
			GridView.RowCountChanged -= GridViewOnRowCountChanged;
			GridView.RowCellStyle -= GridViewRowCellStyle;
			GridView.ShowingEditor -= GridViewOnShowingEditor;
			GridView.RowCountChanged -= GridViewRowCountChanged;
			GridView.CustomDrawCell -= GridViewCustomDrawCell;
			((Control)_uiControl).GotFocus -= UiControlOnGotFocus;
			((Control)_uiControl).LostFocus -= UiControlOnLostFocus;
			TtCont.GetActiveObjectInfo -= TtGetActiveObjectInfo;
		}

		private void GridViewRowCountChanged(object sender, EventArgs e)
		{
			_mustShowEditor = false;
		}

		/// <summary>
		/// Выполняется при открытии ячейки на редактирование, в том числе и при нажатии F2.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridViewOnShowingEditor(object sender, CancelEventArgs e)
		{
			// Decides whether the in-place editor may open: it is cancelled unless a click or key
			// press set _mustShowEditor or the focused column is a dialog or multi-select column.
			try
			{
				bool isDictOrPatternCol = false;
				if (GridView.FocusedColumn != null)
				{
					B2BigGridBandColumn col = _b2Control.BandColumns.FirstOrDefault(c => c.FieldName == GridView.FocusedColumn.FieldName);
					// && binds tighter than ||, so this is true for columns with a DialogKey and
					// neither a DictKey nor a PatternName, or for any multi-select column; it is
					// narrower than the dialog test in the constructor.
					if (col != null)
						isDictOrPatternCol = !string.IsNullOrWhiteSpace(col.DialogKey) && string.IsNullOrWhiteSpace(col.DictKey) && string.IsNullOrWhiteSpace(col.PatternName) || col.IsMutliSelectDict;
				}
				if (!_mustShowEditor && !isDictOrPatternCol)
					e.Cancel = true;
			}
			catch (Exception err)
			{
				string message = "Ошибка при редактировании или просмотре значения ячейки.";
				_logger.Error(err, message);
				XtraMessageBox.Show(message + Environment.NewLine + err.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void Dispose()
		{
			// Events are detached before the commands are unregistered; both must happen so the
			// grid and DocumentCommands keep no references to this binding.
			UnsubscribeFromEvents();
			UnregisterCommands();
		}

		/// <summary>
		/// Publishes the row status to the status bar; a negative focused handle (no row or a group
		/// row) shows the total, otherwise a 1-based position, e.g. handle 4 of 10 rows gives row 5
		/// of 10. ReportId must be a Guid string, and the parent part's binding must be a
		/// B2ReportBigPartBinding, whose IsFiltered adds the filter text.
		/// </summary>
		public void RefreshRowCount()
		{
			var parent = (B2ReportBigPart) _b2Control.Parent;
			B2ReportBigPartBinding binding = (B2ReportBigPartBinding) B2BindingContainer.Instance.GetBinding(parent);
			var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
			B2StatusBarMessageEvent showMessageEvent = eventAggregator.GetEvent<B2StatusBarMessageEvent>();
			showMessageEvent.Publish(new B2StatusBarMessageEventArgs
			{
				Text = GridView.FocusedRowHandle < 0 ? "Всего строк " + GridView.RowCount : "Строка " + (GridView.FocusedRowHandle + 1) + " из " + GridView.RowCount,
				TextColor = Color.Black,
				ReportId = new Guid(ReportId),
				TextFilterColor = Color.OrangeRed,
				TextFilter = binding.IsFiltered ? "Фильтр включен" : ""
			});
		}

		/// <summary>
		/// Opens a multi-select list for the focused cell, pre-checked with the cell's current
		/// items, and on confirmation writes the joined selection into the cell and saves each item
		/// as a child row under the cell's id in one WriteRows command.
		/// </summary>
		private void ShowMultiDict(B2BigGridBandColumn col)
		{
			if (_gridView.FocusedRowHandle != int.MinValue)
			{
				object objValue = _gridView.GetRowCellValue(_gridView.FocusedRowHandle, col.FieldName);
				var preValuesIdStrList = new List<string>();
				if (objValue != null)
				{
					// Stored values are separated by ';', e.g. "A;B" pre-checks items A and B.
					preValuesIdStrList = objValue.ToString().Split(';').ToList();
				}
				object id = _gridView.GetRowCellValue(_gridView.FocusedRowHandle, "Id");
				int rowNumber = _gridView.FocusedRowHandle + 1;
				if (id == null)
					return;
				int i = Convert.ToInt32(col.FieldName.Substring(3));
				// A null cell id means the cell is not in the cache yet; registering it with a
				// null value creates it, and the id is read again because the child rows need a
				// parent cell id.
				long? cellId = cash.GetCellId(Convert.ToInt32(id), i);
				if (!cellId.HasValue)
				{
					cash.Register(Convert.ToInt32(id), i, null);
					cellId = cash.GetCellId(Convert.ToInt32(id), i);
				}

				var service = new MultiSelectFromListService();
				MultiSelectFromListServiceResult result = service.ShowDialog(col.CaptionBand + " - строка " + rowNumber,
				                                                             ResourceSelector.GetResource(col.DictKey, OperationType.GetPeriod(_rp.PeriodStart), _part, _rp.PeriodStart),
				                                                             preValuesIdStrList,
				                                                             _rp.Readonly);
				if (result != null)
				{
					// Setting the value goes through the unbound setter into the cache;
					// CloseEditor and UpdateCurrentRow then commit it to the row.
					_gridView.SetRowCellValue(_gridView.FocusedRowHandle, col.FieldName, string.Join(";", result.List));
					_gridView.CloseEditor();
					_gridView.UpdateCurrentRow();
					var bgRows = new List<B2BgRow>();
					foreach (string item in result.List)
					{
						// Each selected item becomes a child row with a single cell, linked to the
						// parent through ParentCellId.
						var row = new B2BgRow { Cells = new Dictionary<int, B2BgCell>(), ParentCellId = cellId.Value };
						var cell = new B2BgCell { NumCol = 1, Value = item };
						row.Cells.Add(i, cell);
						bgRows.Add(row);
					}
					{
						int? total = null;
						long? modified = null;
						RowCellBigDataCommand.Execute(new RowCellBigDataCriteria(new Guid(_rp.DocId),
						                                                         BigDataOperaionTypeEnum.WriteRows,
						                                                         _rp[_b2Control.Code],
						                                                         _rp.DbName,
						                                                         _rp.TableNo,
						                                                         null,
						                                                         cellId,
						                                                         null,
						                                                         null,
						                                                         bgRows,
						                                                         false,
						                                                         false), ref total, ref modified);
					}
				}
				// Sends Escape to the focused control so the in-place editor that opened the
				// dialog closes.
				SendKeys.Send("{ESC}");
			}
		}
		/// <summary>
		/// Picks a dictionary value for the focused cell. A dictionary registered for the report is
		/// tried first; otherwise a database dictionary is used, where only the "currency_dig" key
		/// is supported and any other key returns without sending Escape.
		/// </summary>
		private void ShowDict(B2BigGridBandColumn col)
		{
			if (_gridView.FocusedRowHandle != int.MinValue)
			{
				string preValue = ((_gridView.GetRowCellValue(_gridView.FocusedRowHandle, col.FieldName) ?? "")).ToString();
				object id = _gridView.GetRowCellValue(_gridView.FocusedRowHandle, "Id");
				int rowNumber = _gridView.FocusedRowHandle;
				if (id == null)
					return;
				int i = Convert.ToInt32(col.FieldName.Substring(3));
				long? cellId = cash.GetCellId(Convert.ToInt32(id), i);
				if (!cellId.HasValue)
				{
					cash.Register(Convert.ToInt32(id), i, null);
					cellId = cash.GetCellId(Convert.ToInt32(id), i);
				}
				if (_dict.IsExistrRefReportId(ReportId) && _dict.IfExistDict(col.DictKey, ReportId))
				{
					string mainParamName;
					string secondParamName;
					List<string> listViewParam;
					bool flg = _dict.GetDictionary(ReportId, col.DictKey, out mainParamName, out secondParamName, out listViewParam, preValue);
					if (flg)
					{
						// SetDictValue chooses which of the two returned values goes into the
						// cell: the second value when set, the main value otherwise.
						_gridView.SetRowCellValue(_gridView.FocusedRowHandle, col.FieldName, col.SetDictValue ? secondParamName : mainParamName);
						_gridView.CloseEditor();
						_gridView.UpdateCurrentRow();
					}
				}
				else if (DbDictionary.IsDictionaryDb(col.DictKey))
				{
					var service = _container.Resolve<ISelectFromBdDictionaryService>();
					string dictCaption, dictKeyColumnList;
					switch (col.DictKey)
					{
						case "currency_dig":
							{
								dictCaption = "Коды валют";
								dictKeyColumnList = "NumCode,CurrName";
								break;
							}
						default:
							return;
					}
					// The part of the key before any '(' is passed as the dictionary name, with
					// the listed columns as the columns to show.
					SelectFromBdDictionaryServiceResult result = service.ShowDialog(ReportId, dictCaption, col.DictKey.Split('(')[0], dictKeyColumnList, "", preValue, null, false);
					if (result != null)
					{
						var code = "";
						var name = "";
						switch (col.DictKey)
						{
							case "currency_dig":
								{
									name = ((NsiCurrencyInfo)result.Row).CurrName;
									code = ((NsiCurrencyInfo)result.Row).NumCode;
									break;
								}
						}
						// As with report dictionaries, SetDictValue chooses between the currency
						// name and its numeric code.
						_gridView.SetRowCellValue(_gridView.FocusedRowHandle, col.FieldName, col.SetDictValue ? name : code);
						_gridView.CloseEditor();
						_gridView.UpdateCurrentRow();
					}
				}
				SendKeys.Send("{ESC}");
			}
		}
		private void ShowPattern(B2BigGridBandColumn col)
		{
			if (_gridView.FocusedRowHandle != int.MinValue)
			{
				string preValue = ((_gridView.GetRowCellValue(_gridView.FocusedRowHandle, col.FieldName) ?? "")).ToString();
				object id = _gridView.GetRowCellValue(_gridView.FocusedRowHandle, "Id");
				int rowNumber = _gridView.FocusedRowHandle;
				if (id == null)
					return;
				int i = Convert.ToInt32(col.FieldName.Substring(3));
				long? cellId = cash.GetCellId(Convert.ToInt32(id), i);
				if (!cellId.HasValue)
				{
					cash.Register(Convert.ToInt32(id), i, null);
					cellId = cash.GetCellId(Convert.ToInt32(id), i);
				}
				// The "SF" pattern is looked up without a report id; every other pattern name is
				// looked up for this report.
				B2Pattern pattern = col.PatternName != "SF" ? B2PatternList.Instance.GetPattern(ReportId, col.PatternName, null) : B2PatternList.Instance.GetPattern(null, "SF", null);
				B2PatternInput input = B2PatternManager.GetPatternInput(pattern, ReportId, col.PatternName, preValue);
				var dialogService = _container.Resolve<IPatternInputDialogService>();
				PatternInputDialogServiceResult result = dialogService.ShowDialog(input, null);
				if (result != null)
				{
					_gridView.SetRowCellValue(_gridView.FocusedRowHandle, col.FieldName, result.Value);
					_gridView.CloseEditor();
					_gridView.UpdateCurrentRow();
				}
				SendKeys.Send("{ESC}");
			}
		}
		/// <summary>
		/// Opens a memo dialog limited to the column's MaxMemoLength and read-only when the control
		/// is; the returned text replaces the cell value.
		/// </summary>
		private void ShowMemo(B2BigGridBandColumn col)
		{
			if (_gridView.FocusedRowHandle != int.MinValue)
			{
				string preValue = ((_gridView.GetRowCellValue(_gridView.FocusedRowHandle, col.FieldName) ?? "")).ToString();
				object id = _gridView.GetRowCellValue(_gridView.FocusedRowHandle, "Id");
				int rowNumber = _gridView.FocusedRowHandle;

				if (id == null)
					return;
				int i = Convert.ToInt32(col.FieldName.Substring(3));
				long? cellId = cash.GetCellId(Convert.ToInt32(id), i);
				if (!cellId.HasValue)
				{
					cash.Register(Convert.ToInt32(id), i, null);
					cellId = cash.GetCellId(Convert.ToInt32(id), i);
				}
				var dialogService = _container.Resolve<IMemoDialogService>();
				MemoDialogServiceResult result = dialogService.ShowDialog(preValue, col.MaxMemoLength, false, _b2Control.IsReadOnly, col.Caption);
				if (result != null)
				{
					_gridView.SetRowCellValue(_gridView.FocusedRowHandle, col.FieldName, result.MemoText);
					_gridView.CloseEditor();
					_gridView.UpdateCurrentRow();
				}
				SendKeys.Send("{ESC}");
			}
		}
		/// <summary>
		/// Opens the column's child-grid dialog for the focused cell, saves the returned rows as
		/// child rows of that cell, and stores a short summary of them as the cell's own value.
		/// </summary>
		private void ShowDialog(B2BigGridBandColumn col)
		{
			if (_gridView.FocusedRowHandle != int.MinValue)
			{
				object id = _gridView.GetRowCellValue(_gridView.FocusedRowHandle, "Id");
				if (id == null)
					return;
				int i = Convert.ToInt32(col.FieldName.Substring(3));
				// A column without a DialogKey opens no dialog, even when the editor was assigned
				// by the dialog branch.
				if (string.IsNullOrWhiteSpace(_b2Control.BandColumns.FirstOrDefault(bc => bc.FieldName == col.FieldName).DialogKey))
					return;
				long? cellId = cash.GetCellId(Convert.ToInt32(id), i);
				if (!cellId.HasValue)
				{
					cash.Register(Convert.ToInt32(id), i, null);
					cellId = cash.GetCellId(Convert.ToInt32(id), i);
				}
				ChildGridServiceResult res = DialogSelector.ShowDialog(col.DialogKey, _rp, new BigDataParams {DocId = _rp.DocId, PartNo = _b2Control.Code, DbName = ((B2ReportBigPart) _b2Control.Parent).DbName, TbNo = ((B2ReportBigPart) _b2Control.Parent).TbNo, CellId = cellId});
				if (res != null)
				{
					var bgRows = new List<B2BgRow>();
					foreach (DataRow item in res.List.Rows)
					{
						bool isDataRow = false;
						// Columns from index 2 on are checked; a row is kept only if at least one
						// of them holds non-blank text, so rows filled only in the first two
						// columns are dropped.
						for (int i1 = 2; i1 < item.ItemArray.Length; i1++)
						{
							if (item.ItemArray[i1] != null && !string.IsNullOrWhiteSpace(item.ItemArray[i1].ToString()))
							{
								isDataRow = true;
								break;
							}
						}
						if (isDataRow)
							bgRows.Add(new B2BgRow(item));
					}
					{
						int? total = null;
						long? modified = null;
						using (WaitFormManager.Show("Подождите", "Идет сохранение данных ..."))
						{
							RowCellBigDataCommand.Execute(new RowCellBigDataCriteria(new Guid(_rp.DocId),
							                                                         BigDataOperaionTypeEnum.WriteRows,
							                                                         _rp[_b2Control.Code],
							                                                         _rp.DbName,
							                                                         _rp.TableNo,
							                                                         null,
							                                                         cellId,
							                                                         null,
							                                                         null,
							                                                         bgRows,
							                                                         false,
							                                                         false), ref total, ref modified);
						}
					}
					// The summary is the first cell of the first row, trimmed to 10 characters if
					// it parses as a date and is longer, then ", ..." when there are several rows,
					// then the count; e.g. 3 rows starting "ABC" give "ABC, ... (3)", a single row
					// gives "ABC (1)", and no rows leave null.
					string cellValue = null;
					if (bgRows.Count > 0 && bgRows[0].Cells.Count > 0)
					{
						cellValue = bgRows[0].Cells.Values.ElementAt(0).Value;
						DateTime date;
						if (DateTime.TryParse(cellValue, out date) && cellValue.Length > 10)
						{
							cellValue = cellValue.Substring(0, 10);
						}
						if (bgRows.Count > 1)
						{
							cellValue += ", ...";
						}
						cellValue += " (" + bgRows.Count + ")";
					}
					// The summary is written straight to the cache with the flag false and is not
					// parsed by the column's type.
					cash.SetData(Convert.ToInt32(id), i, cellValue, false);
					_gridView.CloseEditor();
					_gridView.UpdateCurrentRow();
				}
				SendKeys.Send("{ESC}");
			}
		}

		/// <summary>
		/// Returns null when there is no view; otherwise it returns the Id value of the focused
		/// row.
		/// </summary>
		private object GetIdFromFocusedRow(ColumnView gridView)
		{
			if (gridView == null)
				return null;
			return gridView.GetRowCellValue(gridView.FocusedRowHandle, "Id");
		}

		#region Implementation of IB2DynamicControl
		/// <summary>
		/// Признак "Изменчивости" : можно ли добавлять или удалять строки.
		/// </summary>
		public bool IsDynamic { get { return true; } }

		#endregion

		#region Реализация interface ICommandSubscriber
		/// <summary>
		/// Подписка на команды в момент открытия документа пользователем.
		/// </summary>
		public void RegisterCommands()
		{
			// Unregistering first keeps a repeated call from registering the same commands twice.
			// The print command is not registered here; it is reached only through the context
			// menu.
			UnregisterCommands();
			DocumentCommands.AddRowCommand.RegisterCommand(AddRowCommand);
			DocumentCommands.DeleteRowCommand.RegisterCommand(DeleteRowCommand);
			DocumentCommands.ClearRowCommand.RegisterCommand(ClearRowCommand);
			DocumentCommands.ClearColumnCommand.RegisterCommand(ClearColCommand);
			DocumentCommands.MarkManualChangeCommand.RegisterCommand(MarkManualChangeCommand);
		}
		/// <summary>
		/// Вызов пересчета состояния команд.
		/// </summary>
		public void RaiseCanExecuteCommands()
		{
			// Unlike the private RaiseCanExecuteChanged, this refreshes the manual-input command
			// and not the print command.
			AddRowCommand.RaiseCanExecuteChanged();
			DeleteRowCommand.RaiseCanExecuteChanged();
			ClearRowCommand.RaiseCanExecuteChanged();
			ClearColCommand.RaiseCanExecuteChanged();
			MarkManualChangeCommand.RaiseCanExecuteChanged();
		}

		private void UnregisterCommands()
		{
			DocumentCommands.AddRowCommand.UnregisterCommand(AddRowCommand);
			DocumentCommands.DeleteRowCommand.UnregisterCommand(DeleteRowCommand);
			DocumentCommands.ClearRowCommand.UnregisterCommand(ClearRowCommand);
			DocumentCommands.ClearColumnCommand.UnregisterCommand(ClearColCommand);
			DocumentCommands.MarkManualChangeCommand.UnregisterCommand(MarkManualChangeCommand);
		}
		#endregion
		/// <summary>
		/// When hints are enabled and the mouse is over a "Col…" cell of this grid, shows a tooltip
		/// with the row handle and column as the title and the row id, column number and cached
		/// value as text.
		/// </summary>
		private void TtGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if (e.SelectedControl == _uiControl && B2LocalContext.ShowHint)
			{
				GridView view = _uiControl.FocusedView as GridView;
				//determine which part of the grid (what row and/or column) gets under the mouse cursor
				GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);
				//return information about the cell, over which the cursor is hovering
				if (hi.InRowCell)
				{
					if (hi.Column.FieldName.StartsWith("Col"))
					{
						var r = (BdId)GridView.GetRow(hi.RowHandle);
						if (r != null)
						{
							// "Col7" becomes "7", which is then parsed as the column number for
							// the cache lookup.
							string colNum = hi.Column.FieldName.Replace("Col", "");
							int id = r.Id;
							string title = hi.RowHandle + " - " + hi.Column;
							e.Info = new ToolTipControlInfo(title,
							                                "Строка/колонка/значение: " + id + " / " + colNum + " / " + cash.GetData(Convert.ToInt32(id), Convert.ToInt16(colNum), false));
						}
						else
							e.Info = null;
					}
				}
			}
		}

		private void GridViewOnRowCountChanged(object sender, EventArgs e)
		{
			RefreshRowCount();
		}

		private void GridViewOnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// RowNum shows the 1-based list position, e.g. index 0 shows "1"; it follows the
			// position in the data source, not the visual order.
			if (e.Column.FieldName == "RowNum")
				e.DisplayText = (e.ListSourceRowIndex + 1).ToString();
		}

		/// <summary>
		/// A double click in a cell of a read-only grid shows a read-only message unless the column
		/// has a DialogKey or is multi-select; in an editable grid it allows the editor to open. A
		/// double click on a column or band header with a non-empty Tag shows that Tag as a hint,
		/// with tabs replaced by spaces.
		/// </summary>
		private void GridViewOnDoubleClick(object sender, EventArgs eventArgs)
		{
			var view = (BandedGridView)sender;
			System.Drawing.Point pt = _uiControl.PointToClient(Control.MousePosition);
			BandedGridHitInfo info = view.CalcHitInfo(pt);
			if (info.InRowCell)
			{
				if (GridView.OptionsBehavior.ReadOnly)
				{
					if (string.IsNullOrWhiteSpace(_b2Control.BandColumns.FirstOrDefault(c => c.FieldName == _gridView.FocusedColumn.FieldName).DialogKey))
					{
						if (!_b2Control.BandColumns.FirstOrDefault(c => c.FieldName == _gridView.FocusedColumn.FieldName).IsMutliSelectDict)
						{
							XtraMessageBox.Show("Документ открыт только для чтения", "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}
				}
				if (!GridView.OptionsBehavior.ReadOnly)
					_mustShowEditor = true;
			}
			else
			{
				if (info.HitTest == BandedGridHitTest.Column && info.Column.Tag != null && !string.IsNullOrEmpty(info.Column.Tag.ToString()))
				{
					var formHint = new GridHintDialog(null);
					formHint.SetRichText(info.Column.Tag.ToString().Replace('\t', ' ').Trim());
					formHint.ShowDialog();
				}
				else if (info.HitTest == BandedGridHitTest.Band && info.Band.Tag != null && !string.IsNullOrEmpty(info.Band.Tag.ToString()))
				{
					var formHint = new GridHintDialog(null);
					formHint.SetRichText(info.Band.Tag.ToString().Replace('\t', ' ').Trim());
					formHint.ShowDialog();
				}
			}
		}

		private void GridViewOnClick(object sender, EventArgs eventArgs)
		{
			// Behaves like the double-click handler for cells but shows no message, and it also
			// refreshes the status bar's row position.
			var view = (GridView)sender;
			System.Drawing.Point pt = _uiControl.PointToClient(Control.MousePosition);
			GridHitInfo info = view.CalcHitInfo(pt);
			if (info.InRowCell)
			{
				RefreshRowCount();
				if (GridView.OptionsBehavior.ReadOnly)
				{
					if (string.IsNullOrWhiteSpace(_b2Control.BandColumns.FirstOrDefault(c => c.FieldName == _gridView.FocusedColumn.FieldName).DialogKey))
						if (!_b2Control.BandColumns.FirstOrDefault(c => c.FieldName == _gridView.FocusedColumn.FieldName).IsMutliSelectDict)
							return;
				}
				if (!GridView.OptionsBehavior.ReadOnly)
					_mustShowEditor = true;
			}
		}

		private void GridViewOnKeyDown(object sender, KeyEventArgs e)
		{
			// On a read-only grid, any key other than navigation, modifier and system keys,
			// Ctrl+F, Ctrl+P, Ctrl+C, F1, F3, F8 and F9 is suppressed with a read-only message, so
			// the Delete, Enter and Ctrl+D handling below runs only on editable grids or for the
			// allowed keys.
			if (GridView.OptionsBehavior.ReadOnly && e.KeyCode != Keys.Tab && e.KeyCode != Keys.Escape
				&& e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior && e.KeyCode != Keys.End && e.KeyCode != Keys.Home
				&& e.KeyCode != Keys.Capital && e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu && e.KeyCode != Keys.Snapshot && e.KeyCode != Keys.Pause
				 && e.KeyCode != Keys.NumLock && e.KeyCode != Keys.LWin && e.KeyCode != Keys.RWin)
			{
				if (!e.Control || e.KeyCode != Keys.F)
				{
					if (!e.Control || e.KeyCode != Keys.P)
					{
						if (!e.Control || e.KeyCode != Keys.C)
						{
							if (e.KeyCode != Keys.F3 && e.KeyCode != Keys.F1 && e.KeyCode != Keys.F8 && e.KeyCode != Keys.F9)
							{
								e.SuppressKeyPress = true;
								XtraMessageBox.Show("Документ открыт только для чтения", "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Information);
								return;
							}
						}
					}
				}
			}
			// Any key on an editable grid allows the editor to open; later branches clear the flag
			// again for Ctrl+D and the function keys.
			if (!GridView.OptionsBehavior.ReadOnly)
				_mustShowEditor = true;
			// Delete clears every selected cell in the grid and the cache. For dialog columns
			// holding a value it first asks for confirmation and deletes the cell's child rows;
			// Cancel stops the loop, leaving the cells already cleared as they are.
			if (e.KeyCode == Keys.Delete)
			{
				GridCell[] sel = GridView.GetSelectedCells();
				foreach (GridCell cell in sel)
				{
					object pId = GridView.GetRowCellValue(cell.RowHandle, "Id");
					string fieldName = cell.Column.FieldName;
					int numCol = 0;
					if (fieldName.StartsWith("Col"))
					{
						numCol = Convert.ToInt16(fieldName.Substring(3));
					}
					B2BigGridBandColumn currentColumn = _b2Control.BandColumns.FirstOrDefault(c => c.NumberColumns == numCol);
					if (!string.IsNullOrWhiteSpace(currentColumn.DialogKey) && !string.IsNullOrWhiteSpace(cash.GetData(Convert.ToInt32(pId), numCol, false)))
					{
						long? cellId = cash.GetCellId(Convert.ToInt32(pId), numCol);
						if (!cellId.HasValue)
						{
							// Without a cell id the cell is skipped entirely, so it is not cleared
							// either.
							continue;
						}
						if (XtraMessageBox.Show("Вы действительно хотите удалить все записи данной ячейки?", "Подтверждение операции", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
						{
							return;
						}
						int? total = null;
						long? modified = null;
						RowCellBigDataCommand.Execute(new RowCellBigDataCriteria(new Guid(_rp.DocId),
						                                                         BigDataOperaionTypeEnum.DeleteChildRows,
						                                                         _rp[_b2Control.Code],
						                                                         _rp.DbName,
						                                                         _rp.TableNo,
						                                                         null,
						                                                         cellId,
						                                                         null,
						                                                         null,
						                                                         null,
						                                                         false,
						                                                         false), ref total, ref modified);
					}
					GridView.SetRowCellValue(cell.RowHandle, fieldName, null);
					cash.SetData(Convert.ToInt32(pId), numCol, null, false);
				}
			}
			// Enter is suppressed and moves focus to the next cell instead of the grid's own
			// handling.
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				SetNextCell();
			}
			if (e.KeyCode == Keys.D && e.Control)
			{
				if (DeleteRowCanExecute())
				{
					DeleteRowCommand.Execute();
					_mustShowEditor = false;
					return;
				}
			}
			else if (e.Control && e.KeyCode == Keys.F ||
			    e.KeyCode == Keys.F3 ||
			    e.KeyCode == Keys.F7 || (e.KeyCode == Keys.F8 || e.KeyCode == Keys.F9 || e.KeyCode == Keys.F1) || e.KeyCode == Keys.F6 ||
			    (e.Control && e.KeyCode == Keys.S || e.Control && e.KeyCode == Keys.P))
			{
				_mustShowEditor = false;
				if (_reportPartBinding != null && _reportPartBinding.IsFloat)
				{
					var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
					B2KeyDownInFloatDocEvent multiSelectUi = eventAggregator.GetEvent<B2KeyDownInFloatDocEvent>();
					multiSelectUi.Publish(new B2KeyDownInFloatDocEventArgs
					{
						Args = e,
						ReportId = ReportId,
						ReportPartId = ReportPartId
					});
				}
				e.Handled = true;
				e.SuppressKeyPress = true;
				return;
			}
		}

		/// <summary>
		/// Moves focus to the next column in BandColumns order, wrapping to the first grid column
		/// of the next row, and repeats while the column reached is a system column; at the last
		/// column of the last row it stops where it is. For Col1, Col2 (system), Col3, Enter on
		/// Col1 lands on Col3.
		/// </summary>
		private void SetNextCell()
		{
			if (GridView.FocusedColumn == null || GridView.FocusedRowHandle < 0)
				return;
			if (GridView.ActiveEditor != null)
				GridView.CloseEditor();
			int ind = 0;
			do
			{
				string col = GridView.FocusedColumn.FieldName;
				object id = GridView.GetRowCellValue(GridView.FocusedRowHandle, "Id");
				// When the focused column is not among BandColumns, IndexOf returns -1 and the
				// next step focuses the first band column.
				ind = _b2Control.BandColumns.IndexOf(_b2Control.BandColumns.FirstOrDefault(c => c.FieldName == col));
				if (ind < _b2Control.BandColumns.Count - 1)
				{
					ind = ind + 1;
					GridView.FocusedColumn = GridView.Columns.FirstOrDefault(c => c.FieldName == _b2Control.BandColumns[ind].FieldName);
				}
				else
				{
					if (GridView.FocusedRowHandle + 1 < GridView.RowCount)
					{
						object id1 = GridView.GetRowCellValue(GridView.FocusedRowHandle + 1, "Id");
						GridView.FocusedRowHandle = GridView.FocusedRowHandle + 1;
						GridView.FocusedColumn = GridView.Columns[0];
						// After wrapping, the loop tests BandColumns[0] for the column just
						// focused as Columns[0].
						ind = 0;
					}
					else
					{
						break;
					}
				}
				GridView.MakeRowVisible(GridView.FocusedRowHandle);
				GridView.MakeColumnVisible(GridView.FocusedColumn);
				GridView.ClearSelection();
				GridView.SelectCell(GridView.FocusedRowHandle, GridView.FocusedColumn);
			}
			while (_b2Control.BandColumns[ind].IsSystem);
			_mustShowEditor = false;
		}

		private void GridViewOnFocusedRowChanged(object sender, FocusedRowChangedEventArgs focusedRowChangedEventArgs)
		{
			// Delete and clear depend on the focused row, so only those commands are refreshed
			// here.
			DeleteRowCommand.RaiseCanExecuteChanged();
			ClearRowCommand.RaiseCanExecuteChanged();
			RefreshRowCount();
			_mustShowEditor = false;
		}

		private void GridViewOnFocusedColumnChanged(object sender, FocusedColumnChangedEventArgs focusedColumnChangedEventArgs)
		{
			_mustShowEditor = false;
		}

		private void UiControlOnLostFocus(object sender, EventArgs eventArgs)
		{
			// The main form, found by the name "MainForm", tracks which grid binding is active; it
			// must exist and implement IMainMenuForm. Losing focus clears that reference.
			IMainMenuForm mainMenuForm = Application.OpenForms["MainForm"] as IMainMenuForm;
			// ReSharper disable once PossibleNullReferenceException
			mainMenuForm.ActiveGridBinding = null;
		}

		private void UiControlOnGotFocus(object sender, EventArgs eventArgs)
		{
			IMainMenuForm mainMenuForm = Application.OpenForms["MainForm"] as IMainMenuForm;
			// ReSharper disable once PossibleNullReferenceException
			mainMenuForm.ActiveGridBinding = this;
		}

		/// <summary>
		/// Rows are BdId objects, so every "Col…" value comes from or goes to the cache by row id
		/// and column number. Reading formats the cached text by cell type; writing normalizes the
		/// entered text before storing it.
		/// </summary>
		private void GridView1OnCustomUnboundColumnData(object o, CustomColumnDataEventArgs e)
		{
			var row = e.Row as BdId;
			if (row != null && e.Column.FieldName.StartsWith("Col"))
			{
				int id = row.Id;
				int numCol = Convert.ToInt32(e.Column.FieldName.Substring(3));
				B2BigGridBandColumn col = _b2Control.BandColumns.FirstOrDefault(c => c.FieldName == e.Column.FieldName);

				if (col != null)
				{
					if (e.IsGetData)
					{
						string value = cash.GetData(id, numCol, false);
						// Blank values are returned unchanged, with no formatting.
						if (String.IsNullOrWhiteSpace(value))
						{
							e.Value = value;
							return;
						}
						switch (col.Properties.Type)
						{
							case CellTypeEnum.Date:
								DateTime dt;
								// Date cells yield a DateTime; text that does not parse leaves
								// Value unset.
								if (DateTime.TryParse(cash.GetData(id, numCol, false), out dt))
								{
									e.Value = dt;
								}
								break;
							case CellTypeEnum.MoneyWithFraction:
							case CellTypeEnum.Count:
								decimal amount;
								// Numbers are given two decimals, e.g. "1234.5" becomes "1234.50",
								// then grouped when the report's ShowThousandsSep is on; text that
								// does not parse as a decimal is passed through as it is.
								e.Value = NumberFormatHelper.ApplyGroupSeparator((decimal.TryParse(value, out amount) ? amount.ToString("#########################0.00") : value), ((B2Report)_reportBinding.B2Control).ShowThousandsSep);
								break;
							case CellTypeEnum.MoneyWithDoubleFraction:
								decimal doubleAmount;
								// This type is shown with four decimals, e.g. "1.5" becomes
								// "1.5000".
								e.Value = NumberFormatHelper.ApplyGroupSeparator((decimal.TryParse(value, out doubleAmount) ? doubleAmount.ToString("#########################0.0000") : value), ((B2Report)_reportBinding.B2Control).ShowThousandsSep);
								break;
							case CellTypeEnum.MoneyWithQuatroFraction:
								decimal quatroAmount;
								// This type is shown with eight decimals, e.g. "1.5" becomes
								// "1.50000000".
								e.Value = NumberFormatHelper.ApplyGroupSeparator((decimal.TryParse(value, out quatroAmount) ? quatroAmount.ToString("#####################0.00000000") : value), ((B2Report)_reportBinding.B2Control).ShowThousandsSep);
								break;
							case CellTypeEnum.Integer:
							case CellTypeEnum.Code:
							case CellTypeEnum.Delivery:
								decimal integer;
								// The format has no decimals, so a fractional value is rounded,
								// e.g. "12.7" becomes "13".
								var intValue = (decimal.TryParse(value, out integer) ? integer.ToString("###########################0") : value);
								e.Value = NumberFormatHelper.ApplyGroupSeparator(intValue, ((B2Report)_reportBinding.B2Control).ShowThousandsSep);
								break;
							default:
								e.Value = value;
								break;
						}
					}
					else //e.IsSetData
					{
						// Null is stored as empty text; date text longer than 10 characters keeps
						// only its first 10.
						string val = (e.Value ?? string.Empty).ToString();
						if (col.Properties.Type == CellTypeEnum.Date && !String.IsNullOrEmpty(val) && val.Length > 10)
							val = val.Substring(0, 10);

						// True is passed for calculated columns, as MarkCells does, so edits there
						// are stored with the same flag that RowCellStyle shows as DarkOrchid
						// text.
						var isCalculate = col.IsCalculate();
						switch (col.Properties.Type)
						{
							case CellTypeEnum.MoneyWithQuatroFraction:
								{
									// Empty text is stored and clears the cell; non-empty text
									// that does not parse as a decimal is not stored, so the cache
									// keeps its previous value.
									if (string.IsNullOrEmpty(val))
									{
										cash.SetData(id, numCol, val, isCalculate);
									}
									else
									{
										decimal quatroAmount;
										// Stored with eight decimals, e.g. "1.5" becomes
										// "1.50000000".
										if (decimal.TryParse(val, out quatroAmount))
											cash.SetData(id, numCol, quatroAmount.ToString("#####################0.00000000"), isCalculate);
									}
								}
								break;
							case CellTypeEnum.MoneyWithDoubleFraction:
								{
									if (string.IsNullOrEmpty(val))
									{
										cash.SetData(id, numCol, val, isCalculate);
									}
									else
									{
										decimal amount;
										// Stored with four decimals, e.g. "1.5" becomes "1.5000".
										if (decimal.TryParse(val, out amount))
											cash.SetData(id, numCol, amount.ToString("#########################0.0000"), isCalculate);
									}
								}
								break;
							case CellTypeEnum.MoneyWithFraction:
							case CellTypeEnum.Count:
								{
									if (string.IsNullOrEmpty(val))
									{
										cash.SetData(id, numCol, val, isCalculate);
									}
									else
									{
										decimal integer;
										// Stored with two decimals, e.g. "7" becomes "7.00".
										if (decimal.TryParse(val, out integer))
											cash.SetData(id, numCol, integer.ToString("###########################0.00"), isCalculate);
									}
								}
								break;
							case CellTypeEnum.Code:
							case CellTypeEnum.Delivery:
							case CellTypeEnum.Integer:
								{
									if (string.IsNullOrEmpty(val))
									{
										cash.SetData(id, numCol, val, isCalculate);
									}
									else
									{
										decimal amount;
										// Stored without decimals, so "7.6" is rounded to "8".
										if (decimal.TryParse(val, out amount))
											cash.SetData(id, numCol, amount.ToString("###########################0"), isCalculate);
									}
								}
								break;
							default:
								// Other types are stored as entered, after the null and date
								// trimming above.
								cash.SetData(id, numCol, val, isCalculate);
								break;
						}
					}
				}
			}
		}
	}
}
