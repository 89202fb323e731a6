/*
 * Builds the screen model for one part of a big-data report: a titled part with a notice banner
 * and a grid whose columns cover income lines and the tax calculation, form items 001 through 190.
 * CreateModel hands the shared shell (title, notice text, colours, alignments and the grid
 * control) to AllModel.CreateAllModel, then takes that grid and appends twenty-one unbound band
 * columns to it in a fixed order. Each column ties a field name ColN to a BDFieldDict entry, and
 * some also to a lookup dictionary key. The filled part is returned to the caller, and no state is
 * kept between calls.
 */
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System.Drawing;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.Utils;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.Ino
{
    /// <summary>
    /// Contains only the static factory CreateModel and declares no fields, so nothing is shared
    /// between calls.
    /// </summary>
    public class Ino_4_844
    {
        /// <summary>
        /// partCode, partName, partHint and rp are passed unchanged to CreateAllModel, and this
        /// method reads none of them itself. No column added here depends on an argument, so every
        /// call adds the same layout on top of what CreateAllModel builds.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // The title goes to CreateAllModel with its own background colour and left alignment,
            // separate from the notice text placed before it in the argument list.
            const string title = "3.2. Сведения о доходах и расчет суммы налога.";
            // The long string is the notice for the part; it says the section and its continuation
            // are filled automatically from Section 3 and are not to be edited. It takes the first
            // colour, FromArgb(250, 200, 146), with centred alignment, and the title takes
            // FromArgb(202, 200, 204) with left alignment. The arguments are matched by position,
            // so swapping the two strings or the two colours would swap their styling without any
            // error.
            B2ReportBigPart big = AllModel.CreateAllModel(partCode, partName, partHint, rp, "В Н И М А Н И Е! Данный раздел и его продолжение автоматически формируются из Раздела 3 и не подлежат редактированию! (см. инструкцию)", Color.FromArgb(250, 200, 146), CellAlignmentEnum.Center, title, Color.FromArgb(202, 200, 204), CellAlignmentEnum.Left);
            // The cast picks the first B2BigGrid control that CreateAllModel placed in the part. Every
            // column below is appended to that grid, so they follow whatever columns
            // CreateAllModel already put there.
            var grid = (B2BigGrid)big.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            // The indexer result is checked before Visible is set, so a grid without a RowNum
            // column is left as it is instead of throwing; when the column exists it stays in the
            // grid but is hidden.
            if (grid["RowNum"] != null) grid["RowNum"].Visible = false;
            // All 21 columns follow one numbering pattern: the N-th column has FieldName "ColN",
            // NumberColumns N and ColumnCode 4000 + N, so this first one is Col1, 1, 4001 and item
            // 190 at the end is Col21, 21, 4021. Caption holds the form item code and CaptionBand
            // its heading. A column inserted in the middle would shift all three values of every
            // later column to keep the pattern.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "001", CaptionBand = "Уникальный номер", FieldName = "Col1", IsUnbound = true, NumberColumns = 1, ColumnCode = 4001, RowCount = 3, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal), DictKey = "dict_liz", FieldDictName = BDFieldDict.Ino_4_844_Col1, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Col1 and Col2 are the only columns with RowCount 3; all the others use 1. Col2 is
            // typed Integer and, unlike Col1, has no DictKey, so no lookup dictionary is attached
            // to it.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "010", CaptionBand = "Порядковый номер доходa", FieldName = "Col2", IsUnbound = true, NumberColumns = 2, ColumnCode = 4002, RowCount = 3, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1300, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col2, Properties = new B2BigColProperties { Type = CellTypeEnum.Integer, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Widths are given in twips, 1/1440 of an inch, and converted to pixels along the
            // horizontal axis; the 950 twips here are about two thirds of an inch before
            // conversion. dict_kvdox is the lookup attached to this code column.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "020", CaptionBand = "Код дохода", FieldName = "Col3", IsUnbound = true, NumberColumns = 3, ColumnCode = 4003, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(950, MeasureDirection.Horizontal), DictKey = "dict_kvdox", FieldDictName = BDFieldDict.Ino_4_844_Col3, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Col4 is the third column with a DictKey, dict_NVD, and at 2200 twips it is among the
            // wider columns.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "030", CaptionBand = "Символ дохода", FieldName = "Col4", IsUnbound = true, NumberColumns = 4, ColumnCode = 4004, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(2200, MeasureDirection.Horizontal), DictKey = "dict_NVD", FieldDictName = BDFieldDict.Ino_4_844_Col4, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Col5 is the first Decimal column; Col8, Col10 and Col11 are the only other Decimal
            // ones.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "040", CaptionBand = "Сумма дохода до удержания налога", FieldName = "Col5", IsUnbound = true, NumberColumns = 5, ColumnCode = 4005, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1700, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col5, Properties = new B2BigColProperties { Type = CellTypeEnum.Decimal, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // The currency code is stored as a String rather than a number and is bound to the
            // currency_dig lookup.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "050", CaptionBand = "Код валюты выплаты дохода", FieldName = "Col6", IsUnbound = true, NumberColumns = 6, ColumnCode = 4006, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(900, MeasureDirection.Horizontal), DictKey = "currency_dig", FieldDictName = BDFieldDict.Ino_4_844_Col6, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Col7, Col9, Col12 and Col15 are typed Date and are the only columns that use the
            // DateTime editor; every other column uses Dialog.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "060", CaptionBand = "Дата выплаты дохода", FieldName = "Col7", IsUnbound = true, NumberColumns = 7, ColumnCode = 4007, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col7, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            // The rate is a Decimal in percent, and at 800 twips this is the narrowest column in
            // the set.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "070", CaptionBand = "Ставка налога, в %", FieldName = "Col8", IsUnbound = true, NumberColumns = 8, ColumnCode = 4008, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(800, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col8, Properties = new B2BigColProperties { Type = CellTypeEnum.Decimal, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "080", CaptionBand = "Дата исчисления (удержания) налога налоговым агентом", FieldName = "Col9", IsUnbound = true, NumberColumns = 9, ColumnCode = 4009, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col9, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            // Col10 is a Decimal tax amount, separate from the tax sum in Col11 that follows it.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "090", CaptionBand = "Сумма налога, удержанная у источника выплаты дохода между датами исполнения первой и второй частей РЕПО", FieldName = "Col10", IsUnbound = true, NumberColumns = 10, ColumnCode = 4010, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1800, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col10, Properties = new B2BigColProperties { Type = CellTypeEnum.Decimal, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // B2Color.Calculated marks this column's background; Col11 and Col16 are the only
            // columns here that set BColor.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "100", CaptionBand = "Сумма налога", FieldName = "Col11", IsUnbound = true, NumberColumns = 11, ColumnCode = 4011, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1700, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col11, Properties = new B2BigColProperties { Type = CellTypeEnum.Decimal, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog, BColor = B2Color.Calculated } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "110", CaptionBand = "Срок уплаты налога в бюджет", FieldName = "Col12", IsUnbound = true, NumberColumns = 12, ColumnCode = 4012, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col12, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            // Col13 is the only MoneyWithFraction column; it holds the rouble rate that sits next
            // to the unit count in Col14.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "120", CaptionBand = "Официальный курс рубля на дату перечисления налога в бюджет", FieldName = "Col13", IsUnbound = true, NumberColumns = 13, ColumnCode = 4013, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col13, Properties = new B2BigColProperties { Type = CellTypeEnum.MoneyWithFraction, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // The count of currency units per rouble is an Integer, so it pairs with the rate in
            // Col13 as a separate whole-number value.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "121", CaptionBand = "Количество единиц валюты за 1 руб.", FieldName = "Col14", IsUnbound = true, NumberColumns = 14, ColumnCode = 4014, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col14, Properties = new B2BigColProperties { Type = CellTypeEnum.Integer, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "130", CaptionBand = "Дата перечисления в бюджет", FieldName = "Col15", IsUnbound = true, NumberColumns = 15, ColumnCode = 4015, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col15, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            // Col16 is the second Calculated column. It is typed Integer, while the tax amount in
            // Col11 is Decimal.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "140", CaptionBand = "Сумма налога в рублях", FieldName = "Col16", IsUnbound = true, NumberColumns = 16, ColumnCode = 4016, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1700, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col16, Properties = new B2BigColProperties { Type = CellTypeEnum.Integer, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog, BColor = B2Color.Calculated } });
            // Col17 is the last column with a DictKey, dict_kfpd; in total Col1, Col3, Col4, Col6
            // and Col17 carry one.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "150", CaptionBand = "Код фактического права на доход", FieldName = "Col17", IsUnbound = true, NumberColumns = 17, ColumnCode = 4017, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal), DictKey = "dict_kfpd", FieldDictName = BDFieldDict.Ino_4_844_Col17, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // From Col18 to Col21 the cells are left-aligned, and every earlier column is centred.
            // At 2700 twips, Col18 and Col19 are the widest columns.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "160", CaptionBand = "Основание применения пониженной ставки налога или освобождения от исчисления и удержания налога", FieldName = "Col18", IsUnbound = true, NumberColumns = 18, ColumnCode = 4018, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(2700, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col18, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "170", CaptionBand = "Наименование российской организации - эмитента эмиссионных ценных бумаг", FieldName = "Col19", IsUnbound = true, NumberColumns = 19, ColumnCode = 4019, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(2700, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col19, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // The INN is kept as a String at 1700 twips, so its digits are not handled as a
            // numeric value.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "180", CaptionBand = "ИНН российской организации - эмитента эмиссионных ценных бумаг", FieldName = "Col20", IsUnbound = true, NumberColumns = 20, ColumnCode = 4020, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1700, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col20, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Col21 closes the pattern with ColumnCode 4021. The twenty-one widths add up to 33250
            // twips, about 23 inches before pixel conversion.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "190", CaptionBand = "КПП российской организации - эмитента эмиссионных ценных бумаг", FieldName = "Col21", IsUnbound = true, NumberColumns = 21, ColumnCode = 4021, RowCount = 1, Visible = true, Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal), FieldDictName = BDFieldDict.Ino_4_844_Col21, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // The columns were added to the grid taken from big.Controls, so the returned part
            // already holds them together with whatever CreateAllModel set up.
            return big;
        }
    }
}
