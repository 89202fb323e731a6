/*
 * Builds the definition of one report part whose body is a single large data grid. It starts from
 * the generic part model returned by AllModel.CreateAllModel, finds that model's first BigDataGrid
 * control, and appends 22 band columns to it in a fixed order. Each column ties a printed caption
 * code and a band title to an unbound field named Col1 to Col22, a numeric column code and a
 * BDFieldDict entry. The class holds no state, so every call builds and returns a separate model
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.Controller.StandardReport;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Static factory holder for this part; it has no instance members, so it is used only through
    /// CreateModel.
    /// </summary>
    public class Nds_11_656
    {
        #region Public Methods

        /// <summary>
        /// Takes the part's code, name and hint plus the report parameters, passes them unchanged
        /// to the generic builder, then fills the grid. The result is the same model object
        /// CreateAllModel returned, with only the grid's BandColumns changed. Calling it again
        /// yields a new model and does not touch earlier ones.
        /// </summary>
        public static B2ReportBigPart CreateModel(
            string partCode, string partName, string partHint, ReportParams rp)
        {
            // Supplies the shell of the part, including its Controls collection. The column setup
            // below depends on that shell containing a grid control of type BigDataGrid.
            var model = AllModel.CreateAllModel(
                partCode, partName, partHint, rp);
            // Picks the first control whose Type is BigDataGrid and casts it to B2BigGrid. If no
            // such control exists, FirstOrDefault yields null and the first BandColumns.Add below
            // throws NullReferenceException. If the matching control is not a B2BigGrid, the cast
            // throws InvalidCastException. In both cases no model is returned.
            var gridModel = (B2BigGrid)model.Controls.FirstOrDefault(c =>
                c.Type == ControlTypeEnum.BigDataGrid);
            // Column 1, the record sequence number, is added first so it appears leftmost.
            // NumberColumns matches the Col suffix here and in every later column, and the Add
            // calls run in that same order. It is the only column with RowCount 4 and width 100,
            // and its ColumnCode 1124 falls outside the 1102 to 1121 run used by columns 3 to 22.
            // Its dictionary name is SP_1124.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "005",
                    CaptionBand = "Порядковый номер записи",
                    FieldName = "Col1",
                    IsUnbound = true,
                    NumberColumns = 1,
                    ColumnCode = 1124,
                    RowCount = 4,
                    Visible = true,
                    Width = 100,
                    FieldDictName = BDFieldDict.SP_1124,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.String,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 2, the operation type code, has a different shape from the rest. It sets
            // ColumnCodeCount 1100 with one SubColumnCode, 1101, instead of a single ColumnCode.
            // It names "VidOper" as both DictKey and DialogKey and allows several values to be
            // picked. It is the only read-only column, so its value comes through that dictionary
            // dialog rather than by typing in the cell.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "020",
                    CaptionBand = "Код вида операции",
                    FieldName = "Col2",
                    IsUnbound = true,
                    NumberColumns = 2,
                    ColumnCodeCount = 1100,
                    SubColumnCode = new List<int>()
                        {
                        1101
                        },
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    DictKey = "VidOper",
                    DialogKey = "VidOper",
                    IsMutliSelectDict = true,
                    FieldDictName = BDFieldDict.SP_1125,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.String,
                        IsReadOnly = true,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 3, invoice number. From here on ColumnCode rises by one per column, from 1102
            // here to 1121 at column 22. FieldDictName jumps to SP_1129 and then also rises by
            // one, so column n uses SP_(1126+n). Worked example: column 3 gives 1126 + 3 = 1129.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "030",
                    CaptionBand = "Номер счета-фактуры",
                    FieldName = "Col3",
                    IsUnbound = true,
                    NumberColumns = 3,
                    ColumnCode = 1102,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1129,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.String,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 4, invoice date. It uses cell type Date with the DateTime editor. Columns 6,
            // 8 and 10 share this pattern, while the number columns beside them are String cells
            // with the Numeric editor.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "040",
                    CaptionBand = "Дата счета-фактуры",
                    FieldName = "Col4",
                    IsUnbound = true,
                    NumberColumns = 4,
                    ColumnCode = 1103,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1130,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.Date,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.DateTime
                    }
                });
            // Column 5, invoice correction number. It is paired with the date column that follows,
            // which is the same number-then-date layout used by columns 3 and 4.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "050",
                    CaptionBand = "Номер исправления счета-фактуры",
                    FieldName = "Col5",
                    IsUnbound = true,
                    NumberColumns = 5,
                    ColumnCode = 1104,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1131,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.String,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 6, invoice correction date, the date half of the pair started by column 5.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "060",
                    CaptionBand = "Дата исправления счета-фактуры",
                    FieldName = "Col6",
                    IsUnbound = true,
                    NumberColumns = 6,
                    ColumnCode = 1105,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1132,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.Date,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.DateTime
                    }
                });
            // Column 7, adjustment invoice number. It opens the second number/date pair, which has
            // the same settings as columns 3 and 4.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "070",
                    CaptionBand = "Номер корректировочного счета-фактуры",
                    FieldName = "Col7",
                    IsUnbound = true,
                    NumberColumns = 7,
                    ColumnCode = 1106,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1133,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.String,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 8, adjustment invoice date, with ColumnCode 1107 and dictionary SP_1134.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "080",
                    CaptionBand = "Дата корректировочного счета-фактуры",
                    FieldName = "Col8",
                    IsUnbound = true,
                    NumberColumns = 8,
                    ColumnCode = 1107,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1134,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.Date,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.DateTime
                    }
                });
            // Column 9, correction number of the adjustment invoice. Only the brace indentation
            // differs from the neighbouring blocks; the properties follow the same pattern.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = "Номер исправления корректировочного счета-фактуры",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 1108,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SP_1135,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Numeric
                }
            });
            // Column 10, correction date of the adjustment invoice, and the last Date column.
            // Every column after it is either String or MoneyWithFraction.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "Дата исправления корректировочного счета-фактуры",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 1109,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SP_1136,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Column 11, seller INN. It shares caption "110" with column 12, so both cells print
            // under one code. They stay separate fields through their own FieldName, ColumnCode
            // and FieldDictName.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "110",
                    CaptionBand = "ИНН продавца",
                    FieldName = "Col11",
                    IsUnbound = true,
                    NumberColumns = 11,
                    ColumnCode = 1110,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1137,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.String,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 12, seller KPP, the second column under caption "110". Code that finds
            // columns by Caption would match both this column and column 11, so lookups should use
            // FieldName or ColumnCode.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "110",
                    CaptionBand = "КПП продавца",
                    FieldName = "Col12",
                    IsUnbound = true,
                    NumberColumns = 12,
                    ColumnCode = 1111,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1138,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.String,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 13, sub-commission agent INN. It pairs with column 14 under caption "120",
            // the same way columns 11 and 12 share "110".
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "120",
                    CaptionBand = "ИНН субкомиссионера (субагента)",
                    FieldName = "Col13",
                    IsUnbound = true,
                    NumberColumns = 13,
                    ColumnCode = 1112,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1139,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.String,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 14, sub-commission agent KPP, with ColumnCode 1113 and dictionary SP_1140.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "120",
                    CaptionBand = "КПП субкомиссионера (субагента)",
                    FieldName = "Col14",
                    IsUnbound = true,
                    NumberColumns = 14,
                    ColumnCode = 1113,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1140,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.String,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 15, transaction type code. Unlike column 2, it is entered by hand: it has no
            // DictKey or DialogKey and is not read-only.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "130",
                    CaptionBand = "Код вида сделки",
                    FieldName = "Col15",
                    IsUnbound = true,
                    NumberColumns = 15,
                    ColumnCode = 1114,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1141,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.String,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 16, currency code by OKV. It is also a free String cell with no dictionary
            // link.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "140",
                    CaptionBand = "Код валюты по ОКВ",
                    FieldName = "Col16",
                    IsUnbound = true,
                    NumberColumns = 16,
                    ColumnCode = 1115,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1142,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.String,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 17, total value of goods, work, services and property rights on the invoice.
            // It is the first of six MoneyWithFraction columns, 17 to 22, which all use the
            // Numeric editor and are editable.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "150",
                    CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав по счету-фактуре, всего",
                    FieldName = "Col17",
                    IsUnbound = true,
                    NumberColumns = 17,
                    ColumnCode = 1116,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1143,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.MoneyWithFraction,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 18, the tax amount included in the invoice total from column 17.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "160",
                    CaptionBand = "В том числе сумма налога по счету-фактуре",
                    FieldName = "Col18",
                    IsUnbound = true,
                    NumberColumns = 18,
                    ColumnCode = 1117,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1144,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.MoneyWithFraction,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 19, the decrease in value including tax on an adjustment invoice. It is
            // paired with the increase in column 20. Each direction has its own field, so a
            // decrease is kept in its own column instead of being stored as a signed amount in a
            // shared one.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "170",
                    CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, уменьшение",
                    FieldName = "Col19",
                    IsUnbound = true,
                    NumberColumns = 19,
                    ColumnCode = 1118,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1145,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.MoneyWithFraction,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 20, the increase in value including tax on an adjustment invoice, the
            // counterpart of column 19.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "180",
                    CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, увеличение",
                    FieldName = "Col20",
                    IsUnbound = true,
                    NumberColumns = 20,
                    ColumnCode = 1119,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1146,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.MoneyWithFraction,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 21, the decrease in tax on an adjustment invoice. It pairs with column 22 in
            // the same way that columns 19 and 20 pair for value.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "190",
                    CaptionBand = "Разница налога по корректировочному счету-фактуре, уменьшение",
                    FieldName = "Col21",
                    IsUnbound = true,
                    NumberColumns = 21,
                    ColumnCode = 1120,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1147,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.MoneyWithFraction,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            // Column 22 is the increase in tax on an adjustment invoice and the last column added.
            // Its ColumnCode 1121 and SP_1148 close both numeric sequences. A new column appended
            // after it would need NumberColumns 23 and field name Col23 to keep the order and
            // naming used here.
            gridModel.BandColumns.Add(new B2BigGridBandColumn
                {
                    Caption = "200",
                    CaptionBand = "Разница налога по корректировочному счету-фактуре, увеличение",
                    FieldName = "Col22",
                    IsUnbound = true,
                    NumberColumns = 22,
                    ColumnCode = 1121,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.SP_1148,
                    Properties = new B2BigColProperties()
                    {
                        Type = CellTypeEnum.MoneyWithFraction,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Left,
                        EditorTypeEnum = CellEditorTypeEnum.Numeric
                    }
                });
            
            // Returns the model taken from CreateAllModel. The grid reached through its Controls
            // now holds the columns added above, after any columns the generic builder had already
            // placed there.
            return model;
        }
        #endregion
    }
}
