/*
 * Builds the column layout of one big-data report part. It takes the generic part that
 * AllModel.CreateAllModel makes from the code, name, hint and report parameters, finds that part's
 * big-data grid, and appends twenty-two band columns for invoice records. The columns cover a
 * record number, an operation code, invoice, correction and corrective-invoice numbers and dates,
 * seller and sub-agent identifiers, deal and currency codes, and value and tax amounts. The class
 * keeps no state, and each call changes only the grid of the part it has just obtained. Columns
 * are added in order, and FieldName ColN always matches NumberColumns N.
 */
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using AllProperties = DrasaVex.Client.Main.ViewModel.AllProperties;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Holds a single static factory; there is nothing to construct and nothing kept between calls.
    /// </summary>
    public class Nds_11_752
    {
        /// <summary>
        /// The four arguments are passed unchanged to AllModel.CreateAllModel and are not read
        /// anywhere else here, so the columns added below are the same whatever values they carry.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // The part returned here must already hold a control whose Type is
            // ControlTypeEnum.BigDataGrid, because every step below depends on finding it.
            B2ReportBigPart tmp = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            // FirstOrDefault takes the first matching control if there are several. If none
            // matches it yields null, the cast keeps the null, and the first BandColumns.Add below
            // throws NullReferenceException. If a control is typed BigDataGrid but is not a
            // B2BigGrid object, the cast throws InvalidCastException instead.
            B2BigGrid tmpGrid = (B2BigGrid)tmp.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // Column 1, caption 005, is the record sequence number. It is the only column with
            // width 100 and RowCount 4, while every other column here uses 200 and 1. It is typed
            // String yet aligned right and edited with the spin editor. Its ColumnCode 1124 lies
            // outside the run 1102 to 1121 used by columns 3 to 22.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_005,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // Column 2, caption 020, is the operation-kind code. It is the only read-only column
            // and the only one with dictionary settings: DictKey and DialogKey both name VidOper,
            // and IsMutliSelectDict is true. Unlike every other column, it leaves ColumnCode unset
            // and instead sets ColumnCodeCount to 1100 and a one-item SubColumnCode list holding
            // 1101.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "020",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 1100,
                SubColumnCode = new List<int>() { 1101 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = "VidOper",
                DialogKey = "VidOper",
                IsMutliSelectDict = true,
                FieldDictName = BDFieldDict.Nds_11_752_020,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // From here to the end, each column N carries ColumnCode 1099 + N. For example, column
            // 3 gets 1102, column 17 gets 1116 and column 22 gets 1121. Inserting or moving a
            // column means shifting FieldName, NumberColumns and ColumnCode together to keep that
            // pattern.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_030,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // The four date columns (captions 040, 060, 080 and 100) share one setup:
            // CellTypeEnum.Date, the DateTime editor and centre alignment. The text columns around
            // them are left aligned and use the spin editor.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_040,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });

            // This is the invoice correction number, paired with its date in column 6. The same
            // number-then-date pairing repeats for the corrective invoice (070/080) and for that
            // invoice's correction (090/100).
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_050,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // Closes the first number/date pair; its ColumnCode is 1099 + 6 = 1105.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_060,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });

            // This starts the corrective-invoice pair. It uses the same String, left-aligned,
            // spin-editor setup as the plain invoice number in column 3.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_070,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_080,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });

            // Column 9 holds the number of a correction to the corrective invoice. Column 10 gives
            // the matching date.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_090,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // This is the last of the four date columns. Its ColumnCode is 1099 + 10 = 1109.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_100,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });

            // Captions are not unique here. Caption 110 labels both the seller INN (Col11) and the
            // seller KPP (Col12), and caption 120 does the same for the sub-agent pair in Col13
            // and Col14. Within each pair, the columns differ by FieldName, by ColumnCode and by
            // FieldDictName, where the KPP entry has the _KPP suffix.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_110,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // This is the second column under caption 110. Its ColumnCode 1111 follows the 1110 of
            // the INN column before it.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_110_KPP,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // This pair repeats the seller layout for the sub-agent, with ColumnCode 1112 for the
            // INN and 1113 for the KPP.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_120,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_120_KPP,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // The deal-kind code 130 is an editable String with no dictionary keys, unlike the
            // operation code in column 2.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_130,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // The currency code is kept as an editable String. Nds_12_562 points its own currency
            // column at this same BDFieldDict.Nds_11_752_140 entry.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_140,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // Columns 17 to 22 are money amounts. Each is CellTypeEnum.MoneyWithFraction, right
            // aligned, edited with the spin editor and not read-only.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_150,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // The tax amount 160 sits after the total value 150 that its caption says it is part
            // of.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_160,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // Columns 19 to 22 come in decrease/increase pairs for a corrective invoice: 170 and
            // 180 hold the difference in value including tax, and 190 and 200 hold the difference
            // in tax alone.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_170,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_180,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_190,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // This is the last column. Its ColumnCode 1121 ends the 1102 to 1121 run that began at
            // column 3.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Nds_11_752_200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // Returns the same part that CreateAllModel produced, now with twenty-two more band
            // columns on its grid.
            return tmp;
        }
    }
}
