/*
 * Builds the view model for one big-data report part that shows a table of invoice records.
 * CreateModel first gets a base model from AllModel.CreateAllModel. It then finds that model's
 * big-data grid control and appends 23 band columns named Col1 to Col23, one after another. Each
 * column gets a caption code, a header text, a cell type, an editor and a numeric column code. The
 * same model is then returned, and no state is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
  /// <summary>
  /// Holds a single static factory method and has no fields, so nothing is shared between calls to
  /// CreateModel.
  /// </summary>
  public class Nds_11_562
  {
    /// <summary>
    /// Returns the report part with its grid columns defined. The caller's partCode, partName,
    /// partHint and ReportParams go straight to CreateAllModel and are not used anywhere else here.
    /// </summary>
    public static B2ReportBigPart CreateModel(
      string partCode,
      string partName,
      string partHint,
      ReportParams rp)
    {
      // The last two arguments are passed as null; what CreateAllModel does with them is decided
      // there. Every later step works on the controls of this model.
      var m = AllModel.CreateAllModel(partCode, partName, partHint, rp, null, null);
      // The model needs a control whose Type is BigDataGrid. If there is none, FirstOrDefault
      // gives null and the first BandColumns.Add below throws. If the control is not a B2BigGrid,
      // the cast throws. When several controls match, only the first gets the columns.
      var grid = (B2BigGrid)m.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
      // Col1 ("005", record sequence number) is the only column 100 wide; all others are 200. Like
      // Col2, it has RowCount 4 while every later column has 1. Its code 1124 lies outside the run
      // 1102 to 1121 used by Col4 onward.
      grid.BandColumns.Add(new B2BigGridBandColumn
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
        FieldDictName = BDFieldDict.Col1,
        Properties = new B2BigColProperties {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col2 ("010", date of receipt) is the first of five Date columns, which use the DateTime
      // editor. The others are Col5, Col7, Col9 and Col11. It has code 1125, next after Col1's
      // 1124.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "010",
        CaptionBand = "Дата получения",
        FieldName = "Col2",
        IsUnbound = true,
        NumberColumns = 2,
        ColumnCode = 1125,
        RowCount = 4,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col2,
        Properties = new B2BigColProperties {Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime}
      }
        );
      // Col3 ("020", operation type code) does not set ColumnCode. It sets ColumnCodeCount 1100
      // and a SubColumnCode list with the single entry 1101. It is the only read-only column and
      // the only one with DictKey and DialogKey ("VidOper"), with multi-select on.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "020",
        CaptionBand = "Код вида операции",
        FieldName = "Col3",
        IsUnbound = true,
        NumberColumns = 3,
        ColumnCodeCount = 1100,
        SubColumnCode = new List<int>() {1101},
        RowCount = 1,
        Visible = true,
        Width = 200,
        DictKey = "VidOper",
        DialogKey = "VidOper",
        IsMutliSelectDict = true,
        FieldDictName = BDFieldDict.Col3,
        Properties = new B2BigColProperties {Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // From Col4 on, the column codes rise by one per column, starting at 1102. For example, Col4
      // is 1102, Col12 is 1102 + 8 = 1110 and Col23 is 1102 + 19 = 1121. A column inserted here
      // would need the later codes checked.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "030",
        CaptionBand = "Номер счета-фактуры",
        FieldName = "Col4",
        IsUnbound = true,
        NumberColumns = 4,
        ColumnCode = 1102,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col4,
        Properties = new B2BigColProperties {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col5 ("040", invoice date) pairs with Col4's invoice number. It is a Date cell with the
      // DateTime editor and code 1103.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "040",
        CaptionBand = "Дата счета-фактуры",
        FieldName = "Col5",
        IsUnbound = true,
        NumberColumns = 5,
        ColumnCode = 1103,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col5,
        Properties = new B2BigColProperties {Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime}
      }
        );
      // Col6 ("050") holds the correction number of the invoice as a plain String cell. The
      // matching correction date follows in Col7.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "050",
        CaptionBand = "Номер исправления счета-фактуры",
        FieldName = "Col6",
        IsUnbound = true,
        NumberColumns = 6,
        ColumnCode = 1104,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col6,
        Properties = new B2BigColProperties {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col7 ("060", correction date) has code 1105. NumberColumns stays equal to the number in
      // the FieldName (7 for Col7) all through the method.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "060",
        CaptionBand = "Дата исправления счета-фактуры",
        FieldName = "Col7",
        IsUnbound = true,
        NumberColumns = 7,
        ColumnCode = 1105,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col7,
        Properties = new B2BigColProperties {Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime}
      }
        );
      // Col8 ("070") starts the group for the adjustment invoice: its number here, then its date
      // in Col9.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "070",
        CaptionBand = "Номер корректировочного счета-фактуры",
        FieldName = "Col8",
        IsUnbound = true,
        NumberColumns = 8,
        ColumnCode = 1106,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col8,
        Properties = new B2BigColProperties {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col9 ("080", adjustment invoice date) is another Date cell with the DateTime editor, code
      // 1107.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "080",
        CaptionBand = "Дата корректировочного счета-фактуры",
        FieldName = "Col9",
        IsUnbound = true,
        NumberColumns = 9,
        ColumnCode = 1107,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col9,
        Properties = new B2BigColProperties {Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime}
      }
        );
      // Col10 ("090") and Col11 ("100") hold the correction number and correction date of the
      // adjustment invoice.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "090",
        CaptionBand = "Номер исправления корректировочного счета-фактуры",
        FieldName = "Col10",
        IsUnbound = true,
        NumberColumns = 10,
        ColumnCode = 1108,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col10,
        Properties = new B2BigColProperties {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col11 is the last of the five Date columns. Every column after it is either a String or a
      // MoneyWithFraction cell.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "100",
        CaptionBand = "Дата исправления корректировочного счета-фактуры",
        FieldName = "Col11",
        IsUnbound = true,
        NumberColumns = 11,
        ColumnCode = 1109,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col11,
        Properties = new B2BigColProperties {Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime}
      }
        );
      // Col12 (seller ИНН) and Col13 (seller КПП) both use caption "110". They still differ in
      // FieldName, NumberColumns and ColumnCode (1110 and 1111).
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "110",
        CaptionBand = "ИНН продавца",
        FieldName = "Col12",
        IsUnbound = true,
        NumberColumns = 12,
        ColumnCode = 1110,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col12,
        Properties = new B2BigColProperties {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col13 repeats caption "110" from Col12, so the caption alone does not tell these two
      // columns apart. FieldName or ColumnCode does.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "110",
        CaptionBand = "КПП продавца",
        FieldName = "Col13",
        IsUnbound = true,
        NumberColumns = 13,
        ColumnCode = 1111,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col13,
        Properties = new B2BigColProperties {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col14 and Col15 also share one caption, "120", for the ИНН and КПП of the sub-agent. Their
      // codes are 1112 and 1113.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "120",
        CaptionBand = "ИНН субкомиссионера (субагента)",
        FieldName = "Col14",
        IsUnbound = true,
        NumberColumns = 14,
        ColumnCode = 1112,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col14,
        Properties = new B2BigColProperties {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col15 is the second column with caption "120". Like Col13, only its header text, FieldName
      // and codes set it apart from its neighbour.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "120",
        CaptionBand = "КПП субкомиссионера (субагента)",
        FieldName = "Col15",
        IsUnbound = true,
        NumberColumns = 15,
        ColumnCode = 1113,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col15,
        Properties = new B2BigColProperties {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col16 ("130", deal type code) is a plain editable String cell. Unlike Col3, it has no
      // dictionary or dialog key.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "130",
        CaptionBand = "Код вида сделки",
        FieldName = "Col16",
        IsUnbound = true,
        NumberColumns = 16,
        ColumnCode = 1114,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col16,
        Properties = new B2BigColProperties {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col17 ("140", currency code) is a String cell, so any digits in it are kept as text.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "140",
        CaptionBand = "Код валюты по ОКВ",
        FieldName = "Col17",
        IsUnbound = true,
        NumberColumns = 17,
        ColumnCode = 1115,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col17,
        Properties = new B2BigColProperties {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col18 ("150", total value of goods on the invoice) starts the last six columns, Col18 to
      // Col23. Each of them uses the MoneyWithFraction cell type but keeps the String editor.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "150",
        CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав по счету-фактуре, всего",
        FieldName = "Col18",
        IsUnbound = true,
        NumberColumns = 18,
        ColumnCode = 1116,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col18,
        Properties = new B2BigColProperties {Type = CellTypeEnum.MoneyWithFraction, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col19 ("160") holds the tax amount included in Col18's total, with code 1117.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "160",
        CaptionBand = "В том числе сумма налога по счету-фактуре",
        FieldName = "Col19",
        IsUnbound = true,
        NumberColumns = 19,
        ColumnCode = 1117,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col19,
        Properties = new B2BigColProperties {Type = CellTypeEnum.MoneyWithFraction, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col20 to Col23 split the adjustment invoice differences into decrease and increase
      // columns. Col20 and Col21 cover the value including tax, and Col22 and Col23 cover the tax
      // alone.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "170",
        CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, уменьшение",
        FieldName = "Col20",
        IsUnbound = true,
        NumberColumns = 20,
        ColumnCode = 1118,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col20,
        Properties = new B2BigColProperties {Type = CellTypeEnum.MoneyWithFraction, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col21 ("180") is the increase partner of Col20's decrease, with code 1119.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "180",
        CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, увеличение",
        FieldName = "Col21",
        IsUnbound = true,
        NumberColumns = 21,
        ColumnCode = 1119,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col21,
        Properties = new B2BigColProperties {Type = CellTypeEnum.MoneyWithFraction, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col22 ("190") is the tax decrease, code 1120. Together with Col23 it mirrors the
      // Col20/Col21 pair for the tax alone.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "190",
        CaptionBand = "Разница налога по корректировочному счету-фактуре, уменьшение",
        FieldName = "Col22",
        IsUnbound = true,
        NumberColumns = 22,
        ColumnCode = 1120,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col22,
        Properties = new B2BigColProperties {Type = CellTypeEnum.MoneyWithFraction, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Col23 ("200", tax increase) is the last column added. With code 1121 it closes the
      // sequence that starts at 1102 in Col4.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "200",
        CaptionBand = "Разница налога по корректировочному счету-фактуре, увеличение",
        FieldName = "Col23",
        IsUnbound = true,
        NumberColumns = 23,
        ColumnCode = 1121,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.Col23,
        Properties = new B2BigColProperties {Type = CellTypeEnum.MoneyWithFraction, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}
      }
        );
      // Returns the model from CreateAllModel. Its grid has been located and the 23 columns above
      // have been added to it.
      return m;
    }
  }
}
