/*
 * Builds the column layout for one report part. It takes the generic part model produced by
 * AllModel.CreateAllModel, finds the big-data grid control in that model's Controls, and adds
 * twenty-four band columns to the grid before returning the same model. Nothing is loaded,
 * validated or computed here: each column is a fixed declaration that is unbound and visible, with
 * its own FieldDictName running from NDS_758_P2_N5_1001 to NDS_758_P2_N5_1024. The Add calls run
 * in the order of NumberColumns 1 to 24 and FieldName Col1 to Col24. The class holds no fields, so
 * nothing carries over from one call to the next.
 */
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Only a static factory method sits here; with no fields or instance members, there is nothing
    /// to construct or share between calls.
    /// </summary>
    public class Nds_10_752_2p_1054
    {
        /// <summary>
        /// Passes all four arguments unchanged to AllModel.CreateAllModel and uses none of them
        /// itself, so the columns added afterwards are identical whatever partCode, partName,
        /// partHint or rp contain. Any differences between parts built this way come from the base
        /// model. BandColumns is never cleared here, so the new columns are added to whatever the
        /// base model already placed in that collection.
        /// </summary>
        public static B2ReportBigPart CreateModel(
            string partCode, 
            string partName, 
            string partHint,
            StandardReport.ReportParams rp)
        {
            // The base model must exist before the grid lookup below, because the grid is searched
            // for in its Controls list; all part-specific layout happens after this call.
            B2ReportBigPart model = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            // This method requires the base model to hold a B2BigGrid control. If
            // there is no grid, FirstOrDefault yields null and the first BandColumns.Add throws
            // NullReferenceException. If the control is some other type, the cast throws
            // InvalidCastException.
            B2BigGrid gridPart = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // Col1 is an editable string column that is right-aligned and has a width of 100,
            // while every later column uses 200. Its RowCount is 4 where most columns use 1; only
            // Col13 repeats that value. Its ColumnCode 1024 sits outside the run used by the
            // columns that follow: the next ColumnCode, on Col3, is 1002. No other column in this
            // method uses 1024.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "005",
                CaptionBand = "Порядковый номер записи",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 1024,
                RowCount = 4,
                Visible = true,
                Width = 100,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1001,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // Col2 has no ColumnCode. Instead it sets ColumnCodeCount to 1000 and a SubColumnCode
            // list with the single entry 1001; only Col24 uses the same pair of properties. The
            // cell is read-only, so nothing can be typed into it. Its editing hooks in this layout
            // are DictKey and DialogKey, both set to "VidOper", and IsMutliSelectDict, which is
            // set to true here and on no other column.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "020",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 1000,
                SubColumnCode = new List<int>
                {
                    1001
                },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = "VidOper",
                DialogKey = "VidOper",
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1002,
                IsMutliSelectDict = true,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // From Col3 to Col12, ColumnCode equals 999 plus NumberColumns: for example, Col3
            // gives 999 + 3 = 1002 and Col12 gives 999 + 12 = 1011. Col3 through Col10 alternate
            // between a left-aligned editable string column and a date column. When inserting or
            // moving a column, keep NumberColumns, FieldName, ColumnCode and FieldDictName in step
            // with each other.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030",
                CaptionBand = "Номер счета-фактуры",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 1002,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1003,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // Date columns pair CellTypeEnum.Date with CellEditorTypeEnum.DateTime and centre
            // alignment. Col6, Col8, Col10 and Col16 repeat exactly this combination, so a change
            // to date handling has to be made in all five places.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "040",
                CaptionBand = "Дата счета-фактуры",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 1003,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1004,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });
            // Col5 follows the string pattern of Col3: an editable String type with the String
            // editor, left-aligned. Its ColumnCode is 1004, which is 999 + 5.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "050",
                CaptionBand = "Номер исправления счета-фактуры",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 1004,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1005,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "060",
                CaptionBand = "Дата исправления счета-фактуры",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 1005,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1006,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });
            // Col7 and Col9 repeat the string settings of Col3 and Col5. They differ only in
            // Caption, CaptionBand, FieldName, NumberColumns, ColumnCode and FieldDictName.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "070",
                CaptionBand = "Номер корректировочного счета-фактуры",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 1006,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1007,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "080",
                CaptionBand = "Дата корректировочного счета-фактуры",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 1007,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1008,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = "Номер исправления корректировочного счета-фактуры",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 1008,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1009,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // Col10 is the last date column in the Col3 to Col10 run. Its ColumnCode, 1009, still
            // follows the 999 + NumberColumns rule.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "Дата исправления корректировочного счета-фактуры",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 1009,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1010,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });
            // Col11 and Col12 share the Caption "110" but have separate FieldName, ColumnCode and
            // FieldDictName values. A lookup by Caption alone would therefore match two columns,
            // while FieldName or ColumnCode picks out exactly one.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                CaptionBand = "ИНН покупателя",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCode = 1010,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1011,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // Col12 is the last column whose ColumnCode follows 999 + NumberColumns: 999 + 12 =
            // 1011. The next column does not continue at 1012.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                CaptionBand = "КПП покупателя",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCode = 1011,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1012,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // From Col13 to Col23, ColumnCode equals 1000 plus NumberColumns: Col13 gives 1013 and
            // Col23 gives 1023. As a result, no column in this method carries ColumnCode 1012.
            // Col13 also uses RowCount 4 like Col1, and it shares the Caption "120" with Col14.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                CaptionBand = "ИНН продавца",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 1013,
                RowCount = 4,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1013,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // Col14 repeats Caption "120" from Col13. As with the "110" pair, only FieldName,
            // ColumnCode and FieldDictName tell the two columns apart.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                CaptionBand = "КПП продавца",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCode = 1014,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1014,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // Col15 is the last plain editable string column before the currency and amount
            // columns.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "130",
                CaptionBand = "Номер счета-фактуры (корректировочного счета-фактуры), полученного от продавца",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCode = 1015,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1015,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // Col16 is the final date column. It uses the same Date type, DateTime editor and
            // centre alignment as Col4.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "140",
                CaptionBand = "Дата счета-фактуры (корректировочного счета-фактуры), полученного от продавца",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCode = 1016,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1016,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });
            // Col17 is a plain editable string column. Nothing here limits its length or content,
            // so any such checks are not made in this method.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "150",
                CaptionBand = "Код валюты по ОКВ",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 1017,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1017,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // Col18 through Col23 are all editable DEC columns, right-aligned but edited with
            // CellEditorTypeEnum.String rather than a numeric editor. Whatever turns the typed
            // text into a decimal happens outside this method.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "160",
                CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав по счету-фактуре, всего",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 1018,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1018,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.DEC,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // Col19 matches Col18 in every property except Caption, CaptionBand, FieldName,
            // NumberColumns, ColumnCode and FieldDictName.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "170",
                CaptionBand = "В том числе сумма налога по счету-фактуре",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 1019,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1019,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.DEC,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // Col20 and Col21 share the same settings and differ only in their captions and
            // identifiers. The same holds for the Col22 and Col23 pair that follows.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
                CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, уменьшение",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 1020,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1020,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.DEC,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "190",
                CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, увеличение",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 1021,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1021,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.DEC,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "200",
                CaptionBand = "Разница налога по корректировочному счету-фактуре, уменьшение",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 1022,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1022,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.DEC,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // Col23 assigns IsUnbound after ColumnCode, unlike the other columns. Object
            // initializer assignments run in the order they are written, and each property here is
            // still set exactly once to the same kind of value as in its neighbours.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "210",
                CaptionBand = "Разница налога по корректировочному счету-фактуре, увеличение",
                FieldName = "Col23",
                NumberColumns = 23,
                ColumnCode = 1023,
                IsUnbound = true,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1023,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.DEC,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });
            // Col24 is the second column to use ColumnCodeCount with a SubColumnCode list instead
            // of a ColumnCode: it sets ColumnCodeCount 1026 and four sub-codes, 1027 to 1030. None
            // of these values appear on any other column, and 1025 is not used at all. The cell is
            // read-only and uses CellEditorTypeEnum.Dialog with DialogKey "Trace". Unlike Col2, it
            // sets no DictKey.
            gridPart.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "220-250",
                CaptionBand = "Информация по прослеживаемости товаров",
                FieldName = "Col24",
                IsUnbound = true,
                NumberColumns = 24,
                ColumnCodeCount = 1026,
                SubColumnCode = new List<int> 
                {
                    1027,
                    1028,
                    1029,
                    1030
                },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "Trace",
                FieldDictName = BDFieldDict.NDS_758_P2_N5_1024,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                }
            });
            // The cast above yields the same control object that is stored in model.Controls. The
            // columns added through gridPart are therefore part of this returned model, and no
            // separate copy of the grid needs to be written back.
            return model;
        }
    }
}
