/*
 * Builds a four-column traceability grid for an NDS report part, taking the column captions from
 * the caller instead of fixing them in code. CreateModel creates the report model through
 * AllModel, pulls out its first big-data grid, and sets the grid's cell id and caption. It then
 * appends Col1 to Col4 in order, reading their captions from colNums[0] to colNums[3]. All four
 * columns are bound, visible, editable, left-aligned and 200 wide, and only the grid is returned.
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
    public class Nds_Trace_1084
    {
        /// <summary>
        /// colNums must hold at least four entries. A shorter list makes the indexer throw
        /// ArgumentOutOfRangeException, possibly after earlier columns were already added, and a
        /// null list throws NullReferenceException. Entries past index 3 are ignored. For colNums
        /// {"1","2","3","4"}, Col1 gets caption "1" and Col4 gets caption "4".
        /// </summary>
        public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId, List<string> colNums)
        {
            // If the created model is not a B2ReportBigPart, the cast gives null and reading
            // Controls on the next line throws NullReferenceException.
            var model = AllModel.CreateAllModel(partCode: partCode, partName: partName, partHint: partHint, rp: rp) as B2ReportBigPart;
            // The first BigDataGrid control is used. If there is none, or it is not a B2BigGrid,
            // the CellId assignment throws NullReferenceException.
            var grid = model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid) as B2BigGrid;
            grid.CellId = cellId;
            grid.Caption = partName;
            // Registration number of the declaration or batch, kept as text. As in the other
            // grids, only this first column has RowCount 4.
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

            // This is the only column with a DictKey, set to "okei". Its value is still typed as a
            // String with a String editor.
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

            // Quantity is the one column that uses the Decimal cell type with a Spin editor
            // instead of a String editor.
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

            // Value without VAT in rubles and kopecks uses MoneyWithFraction with a String editor,
            // matching the money columns of Nds_10_d120210_562.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = colNums[3],
                CaptionBand = "Стоимость товара, подлежащего прослеживаемости, без НДС в рублях и копейках",
                FieldName = "Col4",
                IsUnbound = false,
                NumberColumns = 4,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS1084_Col114,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Returns the grid alone. The FieldDictName entries NDS1084_Col111 to NDS1084_Col114
            // used here are shared with Nds_Trace_752_1054.
            return grid;
        }
    }
}
