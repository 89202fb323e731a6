/*
 * Wraps one report's binding and its key-binding container to navigate to a cell and to highlight
 * error cells. CellView finds the template part for a cell key and swaps the key when that part
 * has Turn 1. It then activates the tab, focuses the sheet's row in a part-group grid, and shows
 * the cell in a grid or button edit. CellPaint first undoes the previous highlighting through
 * CellPaintClear, marks each key through SetColorCell, and stores a copy of the keys in ErrCell so
 * the next clear knows what to undo.
 */
namespace DrasaVex.Client.Main.Controller.Wrapper
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DrasaVex.Client.Main.Controller.Bindings;
    using DrasaVex.Client.Main.Controller.UserInterface.UserControl;
    using DrasaVex.Client.Main.Module.Interface;
    using DrasaVex.Client.Main.ViewModel;
    using DrasaVex.Client.Main.ViewModel.Constants;
    using DrasaVex.Client.Main.ViewModel.Enums;
    using DrasaVex.Client.Main.ViewModel.Interfaces;
    using DrasaVex.CoreLib;
    using DrasaVex.Domain.Util;

    /// <summary>
    /// Both containers are resolved once in the constructor. Every method works against them for
    /// the report id given there.
    /// </summary>
    public class WReportBinding : IB2WReportBinding
    {
        private readonly B2ReportBinding _reportBinding;
        private readonly B2KeyBindingContainer _keyBinding;
        private readonly string _reportId;

        public WReportBinding(string reportId)
        {
            _reportBinding =
                (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(reportId);
            _keyBinding = B2KeyBindingContainer.GetContainer(reportId);
            // The id is read back from the resolved binding rather than taken from the constructor
            // argument.
            _reportId = _reportBinding.ReportId;
        }

        /// <summary>
        /// Returns true only when the cell is handed to a grid or a button edit for display. It
        /// returns false if the part is missing or hidden, or if partType is not ExecuteEngine.
        /// </summary>
        public bool CellView(string cell0, PartEngineType partType = PartEngineType.ExecuteEngine)
        {
            var rez = false;
            var cell = cell0;

            var keyPart =
                ((B2Report)_reportBinding.B2Control).Parts.FirstOrDefault(
                    p => p.KeyTemplate == CellKey.GetTemplateCode(cell0));
            if (keyPart == null || !keyPart.IsVisible)
            {
                return false;
            }

            // Parts with Turn 1 use the swapped key from here on. The part lookup above still uses
            // the original key.
            if (keyPart.Turn == 1)
            {
                cell = CellKey.SwapKeyDyn(cell0);
            }

            if (partType == PartEngineType.ExecuteEngine)
            {
                // This second part lookup matches on the first two characters of the possibly
                // swapped key, not on the full template code.
                var partForPhone = ((B2Report)_reportBinding.B2Control).Parts.FirstOrDefault(
                    p => p.KeyTemplate.StartsWith(cell.Substring(0, 2)));

                if (partForPhone == null)
                {
                    return rez;
                }

                var tempCode = CellKey.GetTemplateCode(cell);
                // The sheet number picks the part-group row below. For example, n = 3 focuses the
                // row whose ReportPartIndex is 3.
                var n = Convert.ToInt32(CellKey.GetSheet_N(cell));
                var fs = new FindSettings();

                // The template's tab is activated before any row focusing or search display.
                _reportBinding.ActivateTabForName(tempCode);

                if (partForPhone.IsReportPartGroup)
                {
                    var reportPartGroupBinding = B2BindingContainer.Instance.GetBindingForReportPartGroup(
                       _reportId,
                       tempCode);

                    if (reportPartGroupBinding != null)
                    {
                        var gridControl = ((ReportPartGroupNewUserControl)reportPartGroupBinding.UiControl).ReportPartGroupGrid;

                        var dtRpg = ((BindingSource)gridControl.DataSource).DataSource
                            as List<B2ReportPartInfo>;

                        var rpg = dtRpg?.FirstOrDefault(l => l.ReportPartIndex == n);

                        if (rpg != null)
                        {
                            // IndexOf of an item just found in the same list always falls within
                            // range, so the focused row is that item's position.
                            var row = dtRpg.IndexOf(rpg);

                            if (row >= 0 && row < dtRpg.Count)
                            {
                                (gridControl.DefaultView as GridView).FocusedRowHandle = row;
                            }
                        }
                    }
                }

                // This container is fetched with -1 and null arguments; it is separate from the
                // _keyBinding field.
                var container = B2KeyBindingContainer.GetContainer(
                    _reportId,
                    -1,
                    null);

                if (container == null)
                {
                    return rez;
                }

                var binding = container.GetBinding(cell);

                if (binding == null)
                {
                    return rez;
                }

                var baseBinding = binding.Binding;

                if (baseBinding == null)
                {
                    return rez;
                }

                if (binding.Binding is B2GridBinding gb)
                {
                    // An unloaded grid is initialized first so its columns and row lookup can be
                    // used.
                    if (!gb.GridView.GridControl.IsLoaded)
                    {
                        gb.GridView.GridControl.ForceInitialize();
                    }

                    var column = gb.GridView.Columns[binding.FieldName];

                    // A hidden row or hidden column ends the search with false, even though a
                    // binding exists.
                    if (!gb.IsRowVisible(binding.RowId) || !column.Visible)
                    {
                        return rez;
                    }

                    // The row handle is found by matching the binding's RowId against the Id
                    // column.
                    var rowIndex = gb.GridView.LocateByValue(
                        "Id",
                        binding.RowId);

                    fs.SetSearchResult(
                        true,
                        binding.Binding.ReportPartId,
                        (Control)binding.Binding.UiControl,
                        rowIndex,
                        column.VisibleIndex,
                        binding.SheetNumber);

                    var gridControl = gb.GridView.GridControl;

                    // Showing the result is queued on the grid's UI thread. The cell was found,
                    // so success is reported without waiting for the queued action.
                    gridControl.BeginInvoke(new System.Action(
                        () =>
                        {
                            gb.ShowSearchResult(fs);
                        }));
                    rez = true;
                    return rez;
                }

                // A button edit has no row or column, so -1 is passed for both, and the result is
                // shown at once rather than queued.
                if (binding.Binding is B2ButtonEditBinding buttonEditBinding)
                {
                    fs.SetSearchResult(
                        true,
                        binding.Binding.ReportPartId,
                        (Control)binding.Binding.UiControl,
                        -1,
                        -1,
                        binding.SheetNumber);

                    buttonEditBinding.ShowSearchResult(fs);
                    rez = true;
                }
            }

            return rez;
        }

        /// <summary>
        /// Previous highlighting is always cleared first. With a null list or no key container, the
        /// method stops after that, leaving ErrCell emptied rather than replaced.
        /// </summary>
        public void CellPaint(List<string> cellStd)
        {
            this.CellPaintClear();

            if (cellStd == null || _keyBinding == null)
            {
                return;
            }

            foreach (var item in cellStd)
            {
                this.SetColorCell(item);
            }

            // A copy is stored, so later changes to the caller's list do not alter what
            // CellPaintClear will undo.
            _reportBinding.ErrCell = new List<string>(cellStd);
        }

        /// <summary>
        /// Unpaints every key stored by the last CellPaint, then empties that list. It does nothing
        /// when no list is stored or there is no key container.
        /// </summary>
        public void CellPaintClear()
        {
            if (_reportBinding.ErrCell == null || _keyBinding == null)
            {
                return;
            }

            foreach (var item in _reportBinding.ErrCell)
            {
                this.SetColorCell(item, true);
            }

            // Clear empties the list instance that CellPaint stored, which is a copy of the
            // caller's list.
            _reportBinding.ErrCell.Clear();
        }

        /// <summary>
        /// Sets or clears the error flag for one key and repaints its control. isClear chooses
        /// between the ordinary color and the error color.
        /// </summary>
        private void SetColorCell(string key0, bool isClear = false)
        {
            object ctrl = null;
            IB2Control type = null;
            var cell = key0;

            var partForPhone =
                ((B2Report)_reportBinding.B2Control).Parts.FirstOrDefault(
                    p => p.KeyTemplate == CellKey.GetTemplateCode(key0));
            // Applies the same Turn 1 key swap as CellView, so both methods address the same
            // binding entry.
            if (partForPhone is { Turn: 1 })
            {
                cell = CellKey.SwapKeyDyn(key0);
            }

            if (_keyBinding.Bindings.TryGetValue(cell, out var bnd))
            {
                var baseBind = bnd.Binding;

                if (baseBind != null)
                {
                    type = baseBind.B2Control;
                    ctrl = baseBind.UiControl;
                }

                // The flag is set before the control switch, so it changes even when the control
                // type matches neither case.
                bnd.IsErrorCell = !isClear;
                switch (type)
                {
                    case not null when type.Type == ControlTypeEnum.Cell
                                   && ctrl != null:
                        var be = (ButtonEdit)ctrl;
                        be.BackColor = isClear
                                           ? B2Color.Ordinar
                                           : B2Color.ErrorCell;
                        be.Refresh();
                        break;
                    // Grid cells get no direct color here; only the view's data is refreshed after
                    // the flag changes.
                    case not null when type.Type == ControlTypeEnum.DataGrid
                                   && ctrl != null:
                        GridView gv = (GridView)((GridControl)ctrl).DefaultView;
                        gv?.RefreshData();
                        break;
                }
            }
            else
            {
                // A key with no binding entry gets SetValue with a null value. The flag is then
                // set on the binding that GetBinding returns for the key.
                _keyBinding.SetValue(cell, null, false, true, false, false, true, false, true);
                var bindingCell = _keyBinding.GetBinding(cell);
                bindingCell.IsErrorCell = !isClear;
            }
        }
    }
}
