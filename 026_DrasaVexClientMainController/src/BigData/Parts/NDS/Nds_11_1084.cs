/*
 * Builds one report part for the invoice register by asking AllModel.CreateAllModel for a base
 * part, finding its big-data grid and adding twenty-three band columns to that grid in place
 * before returning the same part. The method is static and keeps no state of its own, so the only
 * shared object is the grid inside the part it receives. Columns are added in display order, and
 * FieldName, NumberColumns and FieldDictName advance together from Col1, 1 and COL1 up to Col23,
 * 23 and COL23. Inserting or removing a column therefore means renumbering all three on every
 * column after it. Every column is flagged IsUnbound and Visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Ведомость_учета_счетов-фактур
    /// </summary>
    public class Nds_11_1084
    {
        /// <summary>
        /// The part code, name, hint and report parameters are passed unchanged to
        /// AllModel.CreateAllModel. The method adds nothing to them and only extends the grid that
        /// call provides, so anything about the part other than its columns comes from that call.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName,
            string partHint, StandardReport.ReportParams rp)
        {
            // Everything below changes this object in place through its grid. That is why the
            // returned part carries the new columns without any further assignment back into
            // part.Controls.
            B2ReportBigPart part = AllModel.CreateAllModel(
              partCode,
              partName,
              partHint,
              rp);
            // FirstOrDefault takes the first control whose Type is BigDataGrid, so if there are
            // several, only the first gets the columns. If there is none, grid is null and the
            // first Add below throws a NullReferenceException. If the matching control is not a
            // B2BigGrid, the cast throws an InvalidCastException. The method relies on
            // CreateAllModel supplying exactly such a grid.
            B2BigGrid grid = (B2BigGrid)part.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            // Record number column. It is the only column with Width 100 and RowCount 4. Its
            // ColumnCode 1124 lies outside the consecutive 1102 to 1121 run used by columns 3 to
            // 22, so codes cannot be derived from position for every column. It is editable text,
            // centred.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "005",
                CaptionBand = "Порядковый номер записи",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 1124, 
                RowCount = 4, //(мах)
                Visible = true,
                Width = 100,
                FieldDictName = BDFieldDict.COL1,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Unlike the single-code columns, this one sets ColumnCodeCount 1100 and one
            // SubColumnCode entry, 1101, the same pattern column 23 uses with four entries. The
            // cell is read-only with no inline editor, while DictKey and DialogKey are both
            // VidOper and multi-select is enabled. Its content is therefore tied to that
            // dictionary rather than typed into the cell.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "020",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 1100,
                SubColumnCode = new List<int> {1101},
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                DictKey = "VidOper",
                DialogKey = "VidOper",
                IsMutliSelectDict = true,
                FieldDictName = BDFieldDict.COL2,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Columns 3 to 22 each set a single ColumnCode, and these codes run consecutively, so
            // column n gets 1099 + n. Column 3 gets 1102 and column 10 gets 1109 (1099 + 10),
            // ending with column 22 at 1121. A column added in this range would shift that rule
            // for every later column.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030",
                CaptionBand = "Номер счета-фактуры",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 1102,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL3,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Columns 4, 6, 8 and 10 share one date recipe: CellTypeEnum.Date, right alignment and
            // the DateTime editor. Each follows the text number column it pairs with: 3 with 4, 5
            // with 6, 7 with 8, and 9 with 10.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "040",
                CaptionBand = "Дата счета-фактуры",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 1103,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL4,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Number of a correction to the invoice. Like the other plain text columns, it is
            // editable, left-aligned and has no special editor.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "050",
                CaptionBand = "Номер исправления счета-фактуры",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 1104,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL5,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Date of the correction whose number is in column 5, using the same date recipe as
            // column 4.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "060",
                CaptionBand = "Дата исправления счета-фактуры",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 1105,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL6,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // First column of the corrective-invoice pair, with its date in the next column.
            // Columns 9 and 10 repeat the pattern for a correction of the corrective invoice.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "070",
                CaptionBand = "Номер корректировочного счета-фактуры",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 1106,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL7,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Date for the corrective invoice numbered in column 7, with code 1107.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "080",
                CaptionBand = "Дата корректировочного счета-фактуры",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 1107,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL8,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Number of a correction to the corrective invoice, kept as editable text like columns
            // 3, 5 and 7.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = "Номер исправления корректировочного счета-фактуры",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 1108,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL9,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Last of the four date columns. The identity and code columns that follow are all
            // editable, left-aligned strings.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "Дата исправления корректировочного счета-фактуры",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 1109,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL10,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Captions are not unique. This column and the next both show 110, splitting the
            // seller identity into ИНН and КПП, and columns 13 and 14 do the same under 120. Code
            // that needs to tell columns apart should use FieldName, NumberColumns or ColumnCode,
            // which stay distinct across all twenty-three columns.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                CaptionBand = "ИНН продавца",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCode = 1110,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL11,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Second half of the 110 pair. It differs from column 11 only in CaptionBand,
            // FieldName, NumberColumns, FieldDictName and its code 1111.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                CaptionBand = "КПП продавца",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCode = 1111,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL12,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // First column of the 120 pair, holding the ИНН of the subcommission agent (subagent),
            // with code 1112.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                CaptionBand = "ИНН субкомиссионера (субагента)",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 1112,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL13,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // КПП half of the 120 pair, with code 1113. Like column 12, it is an editable string,
            // so any digit format is kept exactly as typed.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                CaptionBand = "КПП субкомиссионера (субагента)",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCode = 1113,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL14,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // The transaction-type code is stored as a string, so its text form, including any
            // leading zeros, is kept instead of being read as a number.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "130",
                CaptionBand = "Код вида сделки",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCode = 1114,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL15,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // The currency code per ОКВ is also text, for the same reason: it is a code, not a
            // quantity to calculate with.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "140",
                CaptionBand = "Код валюты по ОКВ",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCode = 1115,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL16,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Columns 17 to 22 are the money columns. Each uses CellTypeEnum.Double, centred
            // alignment and no special editor, and all stay editable. This one holds the total
            // cost under the invoice.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "150",
                CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав по счету-фактуре, всего",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 1116,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL17,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Tax amount included in the total of column 17. This definition sets no formula or
            // check linking the two values, so each is entered on its own.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "160",
                CaptionBand = "В том числе сумма налога по счету-фактуре",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 1117,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL18,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Difference including tax under a corrective invoice, decrease side. Decrease and
            // increase are kept in separate columns, 19 and 20, rather than as one signed value,
            // so a single correction fills one side of the pair.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "170",
                CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, уменьшение",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 1118,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL19,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Increase side of the difference including tax, with code 1119. It is paired with
            // column 19.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
                CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, увеличение",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 1119,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL20,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Tax-only difference under a corrective invoice, decrease side. It mirrors column 19
            // for the tax component alone, with code 1120.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "190",
                CaptionBand = "Разница налога по корректировочному счету-фактуре, уменьшение",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 1120,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL21,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // Tax-only increase, with code 1121. It is the last column in the consecutive
            // single-code run that started at column 3.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "200",
                CaptionBand = "Разница налога по корректировочному счету-фактуре, увеличение",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 1121,
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.COL22,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.None
                }
            });
            // The caption 210-240 spans four items, matching the four SubColumnCode entries, 1127
            // to 1130, under ColumnCodeCount 1126. The cell is read-only but uses
            // CellTypeEnum.Dialog with DialogKey Trace, so goods-traceability details are entered
            // through that dialog rather than typed into the cell.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "210-240",
                CaptionBand = "Информация по прослеживаемости товаров",
                FieldName = "Col23",
                IsUnbound = true,
                NumberColumns = 23,
                ColumnCodeCount = 1126,
                SubColumnCode = new List<int> { 1127, 1128, 1129, 1130 },
                RowCount = 1, //(мах)
                Visible = true,
                Width = 200,
                DialogKey = "Trace",
                FieldDictName = BDFieldDict.COL23,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });
            // The part comes back with the twenty-three columns added, in the order above, after
            // whatever BandColumns the grid already held.
            return part;
        }
    }
}
