using System.Windows.Forms;
using DrasaVex.Client.Main.ViewModel.DataGridSource;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    /// <summary>The dialogs a read-only text cell of the grid opens on double-click or Enter.</summary>
    public partial class B2GridBinding
    {
        /// <summary>Typed alone into a numeric cell, this text empties the cell.</summary>
        internal static class CellValue
        {
            public const string NullSymbol = "-";
        }

        /// <summary>The cell of the grid row and column, or null when the row has no data row.</summary>
        private B2Cell GetB2Cell(int rowHandle, string fieldName)
        {
            var id = _gridView.GetRowCellValue(rowHandle, "Id");
            return id == null ? null : _b2Control.DataSource.Rows[id.ToString()][fieldName];
        }

        /// <summary>Address cells ("SA", "SL" extended): the address dialog.</summary>
        private void Lgota(Control editorParent, B2Cell cell)
        {
            ShowAddressDialog(cell, cell.CellType == "SL");
            MakeFocusedCellSelected();
        }

        /// <summary>Note cells ("T"): the memo dialog.</summary>
        private void DialogWindows(B2Cell cell)
        {
            ShowMemoDialog(cell);
            MakeFocusedCellSelected();
        }

        /// <summary>Pattern cells ("SP", "SF"): the pattern input dialog.</summary>
        private void B2DictionaryWindows(B2Cell cell)
        {
            ShowPatternInputDialog(cell);
            MakeFocusedCellSelected();
        }

        /// <summary>Cells bound to a report dictionary: the dictionary picker.</summary>
        private void SelectFromDictionary(B2Cell cell)
        {
            ShowDictionaryDialog(cell, GridView.ActiveEditor, -1, -1);
            MakeFocusedCellSelected();
        }

        /// <summary>Cells bound to a flat reference directory of the database.</summary>
        private void SelectFromBDDictionary(B2Cell cell)
        {
            ShowDictionaryDbDialog(cell);
            MakeFocusedCellSelected();
        }

        /// <summary>Cells bound to a tree directory of the database (TN VED, OKP, OKPD2).</summary>
        private void SelectTreeFromBDDictionary(B2Cell cell)
        {
            ShowDictionaryTree(cell);
            MakeFocusedCellSelected();
        }

        /// <summary>File cells ("F", "F*", "F#", "FR") of the row: the file dialog (the row's key names the row only).</summary>
        private void OpenFormula(B2Cell cell, string rowKey)
        {
            ShowFileDialog(cell);
            MakeFocusedCellSelected();
        }

        private static string KeyFromRow(B2Row row) => row?.Id;
    }
}
