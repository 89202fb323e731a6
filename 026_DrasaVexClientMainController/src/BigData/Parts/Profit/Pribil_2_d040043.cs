/*
 * Builds a four-column grid model for one data part. AllModel creates the full view, and the first
 * BigDataGrid control in it is reused as the returned grid. That grid is stamped with the cell id
 * and part name, then receives columns "040" to "043" in order. These alternate between a code and
 * an amount, first for income and then for deduction. Every column is an editable, left-aligned
 * string edited through a dialog, and each one points at its own field dictionary.
 */
using System;
using System.Linq;

using DrasaVex.Client.Main.Controller.StandardReport;

using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.Profit
{
    public class Pribil_2_d040043
    {
        public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId)
        {
            var view = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            // FirstOrDefault with as gives null if no B2BigGrid of type BigDataGrid is in the
            // view, and the assignment on the next line then throws NullReferenceException.
            var bigGrid = view.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid) as B2BigGrid;
            // cellId is nullable and stored as given, so a null id passes through unchanged.
            bigGrid.CellId = cellId;
            bigGrid.Caption = partName;
            #region #1-ая;Код дохода
            // Column 1 holds the income code from the KodDohod dictionary; across all four columns
            // the digit in FieldName matches NumberColumns and the order of adding.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn //1
            {
                Caption = "040",
                CaptionBand = "Код дохода",
                FieldName = "Col1",
                IsUnbound = false,
                NumberColumns = 1,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.KodDohod,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });
            #endregion #1;Код дохода
            #region #2-ая;Сумма дохода
            // The income amount is still typed as String and uses the same dialog editor, with
            // values drawn from the SummaDohod dictionary.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn //2
            {
                Caption = "041",
                CaptionBand = "Сумма дохода",
                FieldName = "Col2",
                IsUnbound = false,
                NumberColumns = 2,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SummaDohod,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });
            #endregion #2;Сумма дохода
            #region #3-ая;Код вычета
            // The third column pairs with the fourth, as the first pairs with the second: the
            // deduction code here comes from KodVichet.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn //3
            {
                Caption = "042",
                CaptionBand = "Код вычета",
                FieldName = "Col3",
                IsUnbound = false,
                NumberColumns = 3,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.KodVichet,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });
            #endregion #3;Код вычета
            #region #4-ая;Сумма вычета
            // The deduction amount uses SummaVichet, the same dictionary as the amount column of
            // the standard-deduction part.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn //4
            {
                Caption = "043",
                CaptionBand = "Сумма вычета",
                FieldName = "Col4",
                IsUnbound = false,
                NumberColumns = 4,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SummaVichet,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });
            #endregion #4;Сумма вычета
            // Only the grid control is returned; the rest of the view built by AllModel is not
            // passed back.
            return bigGrid;
        }
    }
}
