/*
 * Lets the user pick rows from a dictionary grid in a modal form and returns them with the
 * dictionary's key and value column names. An empty dictionary shows a warning and returns null
 * unless entering a new value is allowed. A cancelled dialog also returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.SelectFromDictionary;
using DrasaVex.Client.Main.ViewModel.DictionaryGrid;

namespace DrasaVex.Client.Main.Controller.InteractionServices.SelectFromDictionary
{
    public class SelectFromDictionaryService : ISelectFromDictionaryService
    {
        public SelectFromDictionaryServiceResult ShowDialog(B2DictionaryGrid grid, bool isInputNewValue = false,
                string searchText = null, string lastKey = null)
        {
            SelectFromDictionaryServiceResult result = null;

            var aDlg = new SelectFromDictionaryForm();

            var dictionaryController = new B2DictionaryGridController();
            var gridControl = dictionaryController.Execute(grid);

            grid.IsInputNewValue = isInputNewValue;

            // The grid's data source must be a DataTable, because it is cast to one to count its
            // rows.
            if (((DataTable)(gridControl.DataSource)).Rows.Count == 0
                && !grid.IsInputNewValue)
            {
                XtraMessageBox.Show("Справочник не содержит ни одного элемента.",
                    "Выбор из справочника",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return null;
            }

            aDlg.AddDataGridControl(grid.Caption, gridControl, grid.IsInputNewValue, searchText, lastKey);
            ((GridView)gridControl.DefaultView).FocusInvalidRow();

            if (aDlg.ShowDialog() == DialogResult.OK)
            {
                var selectedRows = aDlg.GetSelectedRows();

                result = new SelectFromDictionaryServiceResult();

                // Each selected row handle becomes a dictionary row by using its "Id" cell text as
                // the key into grid.DataSource. This happens only when the default view is a
                // BandedGridView; otherwise Rows stays empty.
                var bandedView = gridControl.DefaultView as BandedGridView;
                if (bandedView != null)
                    foreach (var row in selectedRows)
                    {
                        var keyValue =
                            bandedView.GetRowCellValue(
                                row, bandedView.Columns["Id"]).ToString();
                        var dictionaryRow = grid.DataSource[keyValue];
                        result.Rows.Add(dictionaryRow);
                    }
                // A typed new value is returned only when new input is allowed and no row was
                // selected.
                if (grid.IsInputNewValue && selectedRows.Count() == 0)
                {
                    result.NewValue = aDlg.GetNewValue();
                }

                string keyColumn, valueColumn;
                // The key and value column names come from the shared dictionary container by
                // ReportId and KeyRef, not from the chosen rows.
                B2DictionaryContainer.Instance.GetKeys(grid.ReportId, grid.KeyRef, out keyColumn, out valueColumn);
                result.KeyColumn = keyColumn;
                result.ValueColumn = valueColumn;
            }

            return result;
        }
    }

    public class SelectFromDictionaryServiceResult
    {
        /// <summary>
        /// Starts as an empty list, so it is not null even when nothing was selected.
        /// </summary>
        public List<B2DictionaryRow> Rows = new List<B2DictionaryRow>();

        public string KeyColumn { get; set; }

        public string ValueColumn { get; set; }

        public string NewValue { get; set; }
    }
}
