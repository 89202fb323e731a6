/*
 * Builds a two-column grid model for one data part. The first BigDataGrid control of the view made
 * by AllModel is labelled with the cell id and part name. It then gets a standard-deduction code
 * column "051" and a deduction amount column "052". Both are editable, left-aligned strings edited
 * through a dialog.
 */
using System;
using System.Linq;

using DrasaVex.Client.Main.Controller.StandardReport;

using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.Profit
{
    public class Pribil_2_d051052
    {
        public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId)
        {
            var view = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            // Null comes back when the view holds no B2BigGrid of type BigDataGrid, which makes
            // the next line throw NullReferenceException.
            var bigGrid = view.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid) as B2BigGrid;
            bigGrid.CellId = cellId;
            bigGrid.Caption = partName;
            #region #1-ая;Код стандартного вычета
            // The code values come from the KodStVichet dictionary, and Col1 with NumberColumns 1
            // marks the first position.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn //1
            {
                Caption = "051",
                CaptionBand = "Код стандартного вычета",
                FieldName = "Col1",
                IsUnbound = false,
                NumberColumns = 1,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.KodStVichet,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });
            #endregion #1;Код стандартного вычета
            #region #2-ая;Сумма вычета
            // The amount column shares SummaVichet with the deduction amount of the four-column
            // income part and is typed as String, like that column.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn //2
            {
                Caption = "052",
                CaptionBand = "Сумма вычета",
                FieldName = "Col2",
                IsUnbound = false,
                NumberColumns = 2,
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
            #endregion #2;Сумма вычета
            return bigGrid;
        }
    }
}
