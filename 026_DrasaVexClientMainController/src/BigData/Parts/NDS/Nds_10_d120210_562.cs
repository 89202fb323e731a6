/*
 * Builds the editable big-data grid for one NDS report part from a fixed set of eleven band
 * columns. CreateModel asks AllModel for a report model built from the part code, name, hint and
 * report parameters, and takes the first big-data grid control from it. It then sets the grid's
 * cell id and caption and appends columns Col1 through Col11 in order. Each column pairs a
 * FieldName with a BDFieldDict entry and a cell type, and all eleven are bound, visible, editable,
 * left-aligned and 200 wide. Only the grid is returned to the caller, not the model that holds it.
 */
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Has no fields or instance members, so every call to the static CreateModel starts from
    /// whatever AllModel returns and keeps no state between calls.
    /// </summary>
    public class Nds_10_d120210_562
    {
        /// <summary>
        /// partCode, partHint and rp are used only to create the model. partName is passed on as
        /// well and also becomes the grid caption. cellId is copied to the grid unchanged, so a
        /// null cellId stays null.
        /// </summary>
        public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId)
        {


            // The as-cast yields null when the created model is not a B2ReportBigPart. In that
            // case reading Controls on the next line throws NullReferenceException, so
            // CreateAllModel must return that type for these arguments.
            var model = AllModel.CreateAllModel(partCode: partCode, partName: partName, partHint: partHint, rp: rp) as B2ReportBigPart;
            // Takes the first control whose Type is BigDataGrid. If there is none, or it is not a
            // B2BigGrid, grid is null and the CellId assignment throws NullReferenceException. Any
            // further grid controls in the model are left as they are.
            var grid = model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid) as B2BigGrid;
            grid.CellId = cellId;
            // Overwrites whatever caption the model gave the grid with the part name.
            grid.Caption = partName;
            // Each Add appends to the end of BandColumns, so the column order follows the order of
            // these calls. NumberColumns repeats the FieldName suffix, from 1 for Col1 to 11 for
            // Col11. Col1 is the only column with RowCount 4; every later one uses 1.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                CaptionBand = "ИНН продавца",
                FieldName = "Col1",
                IsUnbound = false,
                NumberColumns = 1,
                RowCount = 4,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS10_d120210_562_Col1_ИННПродавца,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Second column under the same "120" caption as Col1. Col1 and Col2 are the only
            // columns whose FieldDictName entries are named for this part; the others use shared
            // NDS10_d1_ entries or PurchTransInvcDate.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                CaptionBand = "КПП продавца",
                FieldName = "Col2",
                IsUnbound = false,
                NumberColumns = 2,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS10_d120210_562_Col2_КППпродавца,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Invoice number received from the seller, stored as a String through the shared
            // NDS10_d1_ОснованиеНомСчФакт entry. From here on each column has its own caption,
            // rising by 10 per column from "130" to "210".
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "130",
                CaptionBand = "Номер счета-фактуры, полученного от продавца",
                FieldName = "Col3",
                IsUnbound = false,
                NumberColumns = 3,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS10_d1_ОснованиеНомСчФакт,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // The date column carries the invoice date's FieldDictName, as in the 656/752 grid.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "140",
                CaptionBand = "Дата счета-фактуры, полученного от продавца",
                FieldName = "Col4",
                IsUnbound = false,
                NumberColumns = 4,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.PurchTransInvcDate,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // The currency code uses the String cell type and editor, and no DictKey is set. This
            // differs from Col2 in the trace grids below, which sets DictKey "okei".
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "150",
                CaptionBand = "Код валюты по ОКВ",
                FieldName = "Col5",
                IsUnbound = false,
                NumberColumns = 5,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS10_d1_Валюта,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Col6 through Col11 all use the MoneyWithFraction cell type but keep the String
            // editor, and they stay left-aligned like the text columns. This column is the invoice
            // total, bound to NDS10_d1_Всего.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "160",
                CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав по счету-фактуре, всего",
                FieldName = "Col6",
                IsUnbound = false,
                NumberColumns = 6,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS10_d1_Всего,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Tax contained in the Col6 total, bound to NDS10_d1_СуммаНДС with the same money
            // settings. Each of the two is its own bound field.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "170",
                CaptionBand = "В том числе сумма налога по счету-фактуре",
                FieldName = "Col7",
                IsUnbound = false,
                NumberColumns = 7,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS10_d1_СуммаНДС,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Col8 and Col9 hold the corrective invoice's value difference including tax, decrease
            // first and then increase.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
                CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, уменьшение",
                FieldName = "Col8",
                IsUnbound = false,
                NumberColumns = 8,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS10_d1_СтоимостьУмень,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Increase side of the Col8 pair. Decrease stays before increase because NumberColumns
            // 8 and 9 and captions "180" and "190" follow that order.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "190",
                CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, увеличение",
                FieldName = "Col9",
                IsUnbound = false,
                NumberColumns = 9,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS10_d1_СтоимостьУвелич,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col10 and Col11 repeat the decrease and increase pair for the tax difference alone,
            // bound to НДСУмень and НДСУвелич.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "200",
                CaptionBand = "Разница налога по корректировочному счету-фактуре, уменьшение",
                FieldName = "Col10",
                IsUnbound = false,
                NumberColumns = 10,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS10_d1_НДСУмень,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Last column. With eleven columns at width 200 each, the columns added here total
            // 2200 in width, on top of any columns the model's grid already held.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "210",
                CaptionBand = "Разница налога по корректировочному счету-фактуре, увеличение",
                FieldName = "Col11",
                IsUnbound = false,
                NumberColumns = 11,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS10_d1_НДСУвелич,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Only the grid leaves this method, so the caller cannot reach the other controls of
            // the created model through this return value.
            return grid;
        }
    }
}
