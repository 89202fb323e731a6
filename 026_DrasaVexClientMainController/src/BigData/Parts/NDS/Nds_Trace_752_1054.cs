/*
 * Builds a four-column traceability grid that matches Nds_Trace_1084 in its field names,
 * BDFieldDict entries, DictKey and the colNums caption lookup, except for the last column.
 * CreateModel creates the model through AllModel, takes its first big-data grid, sets the cell id
 * and caption, appends Col1 to Col4 in that order and returns the grid. Here Col4 describes the
 * value in rubles only and uses the Decimal cell type instead of MoneyWithFraction.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    public class Nds_Trace_752_1054
    {
        /// <summary>
        /// colNums needs at least four entries, and the captions are read in order from index 0 to
        /// 3. A shorter list throws ArgumentOutOfRangeException once the missing index is reached,
        /// possibly after earlier columns were added. A null list throws NullReferenceException.
        /// Entries past index 3 are ignored.
        /// </summary>
        public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId, List<string> colNums)
        {
            // A model that is not a B2ReportBigPart makes the cast null, so the Controls access on
            // the next line throws NullReferenceException.
            var model = AllModel.CreateAllModel(partCode: partCode, partName: partName, partHint: partHint, rp: rp) as B2ReportBigPart;
            // With no BigDataGrid control, or one that is not a B2BigGrid, grid is null and
            // setting CellId throws NullReferenceException.
            var grid = model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid) as B2BigGrid;
            grid.CellId = cellId;
            grid.Caption = partName;
            // Registration number column, the only one with RowCount 4. It is bound to the same
            // NDS1084_Col111 entry as in Nds_Trace_1084.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = colNums[0],
                CaptionBand = "Регистрационный номер декларации на товары или регистрационный номер партии товара, подлежащего прослеживаемости",
                FieldName = "Col1",
                IsUnbound = false,
                NumberColumns = 1,
                RowCount = 4,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS1084_Col111,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Unit code column. It keeps DictKey "okei" and a String value, as in the 1084 grid.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = colNums[1],
                CaptionBand = "Код количественной единицы измерения товара, используемой в целях осуществления прослеживаемости",
                FieldName = "Col2",
                IsUnbound = false,
                NumberColumns = 2,
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = "okei",
                FieldDictName = BDFieldDict.NDS1084_Col112,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Quantity uses the Decimal type with a Spin editor. It is the only column here with a
            // Spin editor.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = colNums[2],
                CaptionBand = "Количество товара, подлежащего прослеживаемости, в количественной единице измерения товара, используемой в целях осуществления прослеживаемости",
                FieldName = "Col3",
                IsUnbound = false,
                NumberColumns = 3,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS1084_Col113,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });

            // Value without VAT in rubles only. It shares the NDS1084_Col114 entry with
            // Nds_Trace_1084 but uses the Decimal type with a String editor instead of
            // MoneyWithFraction.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = colNums[3],
                CaptionBand = "Стоимость товара, подлежащего прослеживаемости, без НДС в рублях",
                FieldName = "Col4",
                IsUnbound = false,
                NumberColumns = 4,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS1084_Col114,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Only the grid is returned, now holding these four columns after any the model had
            // already put in it.
            return grid;
        }
    }
}
