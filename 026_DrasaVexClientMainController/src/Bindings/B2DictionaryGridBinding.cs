/*
 * Connects a dictionary grid model to a DevExpress banded grid hosted in a selection dialog, so
 * that row focus, double-clicks and cell data decide whether the dialog's accept button is enabled
 * and when the dialog closes with OK. The GridView property must be assigned before
 * SubscribeToEvents hooks the handlers, and Dispose only detaches them again. The grid starts with
 * no focused row, and each focus change re-evaluates the accept button from the row's "key" and
 * "enable" cells and the model's NoCodeEmpty flag.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.SelectFromDictionary;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.DictionaryGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public class B2DictionaryGridBinding : IB2Binding
    {
        private readonly DevExpress.XtraGrid.GridControl _uiControl;
        private readonly B2DictionaryGrid _b2Control;
        public B2DictionaryGridBinding(B2DictionaryGrid b2Control, DevExpress.XtraGrid.GridControl gridControl)
        {
            _b2Control = b2Control;
            _uiControl = gridControl;
        }

        public object UiControl
        {
            get
            {
                return _uiControl;
            }
        }
        public IB2Control B2Control
        {
            get
            {
                return _b2Control;
            }
        }

        public void SubscribeToEvents()
        {
            GridView.DoubleClick += GridView1DubleClick;
            GridView.CustomRowCellEdit += GridView1OnCustomRowCellEdit;
            GridView.FocusedRowChanged += GridViewFocusedRowChanged;
            GridView.RowCellStyle += GridViewRowCellStyle;
            _uiControl.Load += GridLoad;
        }

        /// <summary>
        /// Rows whose "enabled" cell is false are drawn dimmed; a missing value falls back to
        /// "true", so rows without that column keep their normal colour.
        /// </summary>
        private void GridViewRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var view = sender as BandedGridView;
            var enabled = view.GetRowCellValue(e.RowHandle, "enabled") ?? "true";
            if (!Convert.ToBoolean(enabled))
                e.Appearance.ForeColor = B2Color.Dim;
        }

        public void UnsubscribeFromEvents()
        {
            GridView.DoubleClick -= GridView1DubleClick;
            GridView.CustomRowCellEdit -= GridView1OnCustomRowCellEdit;
            GridView.FocusedRowChanged -= GridViewFocusedRowChanged;
            GridView.RowCellStyle -= GridViewRowCellStyle;
            _uiControl.Load -= GridLoad;
        }

        /// <summary>
        /// The editor is closed first so any pending cell edit is committed before values are read.
        /// </summary>
        private void GridView1DubleClick(object sender, EventArgs e)
        {
            var view = sender as BandedGridView;
            view.CloseEditor();
            var hi = view.CalcHitInfo(view.GridControl.PointToClient(Control.MousePosition));
            if (hi.InRow || hi.InRowCell)
            {
                // Double-clicks on rows whose "enable" cell is null, blank or false are ignored,
                // so the dialog stays open.
                var value = view.GetRowCellValue(view.FocusedRowHandle, "enable");
                if (value == null || string.IsNullOrWhiteSpace(value.ToString()) || !Convert.ToBoolean(value))
                    return;
                // With no visible "key" column and NoCodeEmpty set, the row is accepted at once;
                // setting DialogResult on the form closes a modal dialog.
                if (view.VisibleColumns.Count(vc => vc.FieldName == "key") == 0 && _b2Control.NoCodeEmpty)
                {
                    view.GridControl.FindForm().DialogResult = DialogResult.OK;
                    return;
                }
                // Without a visible "key" column the key is treated as an empty string, which then
                // only passes through the NoCodeEmpty or column-count conditions below.
                var value2 = (view.VisibleColumns.Count(vc => vc.FieldName == "key") == 0) ? "" : view.GetRowCellValue(view.FocusedRowHandle, view.VisibleColumns.FirstOrDefault(vc => vc.FieldName == "key"));
                // For example, a blank key still closes the dialog when the model has three or
                // more columns.
                if ((value2 != null && !string.IsNullOrWhiteSpace(value2.ToString())) || (_b2Control.NoCodeEmpty || _b2Control.Columns.Count > 2))
                    view.GridControl.FindForm().DialogResult = DialogResult.OK;
            }
        }

        private void GridLoad(object o, EventArgs args)
        {
            // Starting with no focused row means the user must pick one, and the accept button is
            // set by the no-row branch of SetEnabledButton.
            GridView.FocusInvalidRow();
            GridView.ClearSelection();

        }

        private void GridView1OnCustomRowCellEdit(object o, CustomRowCellEditEventArgs args)
        {
            var gv = o as BandedGridView;
            if (gv != null)
            {
                // Negative handles are not data rows, so only real data rows get a multi-line memo
                // editor.
                if (args.RowHandle < 0)
                    return;
                var repositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
                args.RepositoryItem = repositoryItemMemoEdit;
            }
        }

        private void GridViewFocusedRowChanged(object o, FocusedRowChangedEventArgs args)
        {
            SetEnabledButton();
        }

        public void SetEnabledButton()
        {
            var gv = _uiControl.DefaultView as BandedGridView;
            // Int32.MinValue is the grid's handle for "no focused row", which happens right after
            // GridLoad.
            if (gv != null && gv.FocusedRowHandle != Int32.MinValue)
            {
                if (gv.VisibleColumns.Count(vc => vc.FieldName == "key") == 0)
                    ((SimpleButton)gv.GridControl.FindForm().AcceptButton).Enabled = true;
                else
                {
                    var keyColumn = gv.VisibleColumns.FirstOrDefault(vc => vc.FieldName == "key");
                    var value = gv.GetRowCellValue(gv.FocusedRowHandle, keyColumn);
                    // A blank key disables accept unless NoCodeEmpty allows empty codes; a null
                    // key always disables it.
                    if (value == null || (string.IsNullOrWhiteSpace(value.ToString()) && !_b2Control.NoCodeEmpty))
                        ((SimpleButton)gv.GridControl.FindForm().AcceptButton).Enabled = false;
                    else
                        ((SimpleButton)gv.GridControl.FindForm().AcceptButton).Enabled = true;
                }

                // The "enable" cell is checked only after the key check passed, so it can disable
                // accept but never re-enable it; a missing value counts as "true".
                if (((SimpleButton)gv.GridControl.FindForm().AcceptButton).Enabled)
                {
                    var enabledColumn = gv.Columns.FirstOrDefault(vc => vc.FieldName == "enable");
                    var value = gv.GetRowCellValue(gv.FocusedRowHandle, enabledColumn) ?? "true";
                    ((SimpleButton)gv.GridControl.FindForm().AcceptButton).Enabled = Convert.ToBoolean(value);
                }
            }
            else
            {
                // With no row focused, the dialog can still be accepted through a typed new value,
                // or when empty codes are allowed.
                var frm = (SelectFromDictionaryForm)gv.GridControl.FindForm();
                if (!frm.IsInputNewValue || string.IsNullOrWhiteSpace(frm.GetNewValue()))
                {
                    if (!_b2Control.NoCodeEmpty)
                    {
                        ((SimpleButton)gv.GridControl.FindForm().AcceptButton).Enabled = false;
                        return;
                    }
                }
                ((SimpleButton)gv.GridControl.FindForm().AcceptButton).Enabled = true;
            }
        }

        public string Id { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public string UiControlType { get; set; }

        public ControlTypeEnum B2ControlType { get; set; }


        /// <summary>
        /// Must be set before SubscribeToEvents or UnsubscribeFromEvents is called, since both
        /// attach to it directly.
        /// </summary>
        public BandedGridView GridView { get; set; }

        /// <summary>
        /// Disposal only detaches the event handlers; the grid and model are left to their owners.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeFromEvents();
        }
    }
}
