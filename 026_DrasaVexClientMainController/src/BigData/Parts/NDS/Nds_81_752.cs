/*
 * Builds the grid layout for one big-data report section by taking a base model from
 * AllModel.CreateAllModel and appending nineteen band columns to the grid control inside it. Each
 * column ties a display position (NumberColumns 1 to 19, FieldName Col1 to Col19) to numeric
 * column codes, a FieldDictName entry and an editor kind, so these values must stay in step when a
 * column is changed. Plain columns carry a single ColumnCode and are editable in the cell.
 * Composite columns carry a group ColumnCodeCount plus a SubColumnCode list, are read-only in the
 * cell and name a DialogKey for their editing dialog. The class keeps no state of its own.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
  /// <summary>
  /// Holder for the single static factory below; it has no fields, so nothing is shared between
  /// calls.
  /// </summary>
  public class Nds_81_752
  {
    /// <summary>
    /// partCode, partName, partHint and rp are passed straight to CreateAllModel together with the
    /// notice text. This method only extends the grid that comes back and does not read these
    /// arguments itself.
    /// </summary>
    public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
    {
      // The notice, in Russian, says this section is filled only in a corrected declaration and is
      // not exported for a primary declaration, under the format approved by the Federal Tax
      // Service. Environment.NewLine splits it into two lines.
      string text = "Данный раздел предназначен для заполнения только в уточненной декларации." + System.Environment.NewLine + "Выгрузка раздела для первичной декларации не производится в соответствии с утвержденным ФНС форматом.";
      // The base model must already contain a grid control. The columns below are added to its
      // BandColumns in the order written here.
      B2ReportBigPart res = AllModel.CreateAllModel(partCode, partName, partHint, rp, text);
      // This takes the first control whose Type is BigDataGrid. If there is none, FirstOrDefault
      // yields null, the cast still succeeds, and the first BandColumns.Add throws
      // NullReferenceException. If such a control is not a B2BigGrid, the cast throws
      // InvalidCastException.
      B2BigGrid grid = (B2BigGrid)res.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
      // Record number column. It is the only column 100 wide and the only one with RowCount 5. It
      // is a right-aligned, editable string. Its code 8124 is out of step with the others, which
      // start at 8100 for column 2. Its position comes from NumberColumns, not from the code, so
      // codes only need to stay unique.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "008",
        CaptionBand = "Порядковый номер записи",
        FieldName = "Col1",
        IsUnbound = true,
        NumberColumns = 1,
        ColumnCode = 8124,
        RowCount = 5,
        Visible = true,
        Width = 100,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col1,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        },
      });
      // Operation kind code is a composite column with group code 8100 and one subcode, 8101. It
      // is read-only in the cell, and values come from the "VidOper" dictionary through the
      // "VidOper" dialog. IsMutliSelectDict allows several codes per record. It is the only column
      // here that sets DictKey or the multi-select flag.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "010",
        CaptionBand = "Код вида операции",
        FieldName = "Col2",
        IsUnbound = true,
        NumberColumns = 2,
        ColumnCodeCount = 8100,
        SubColumnCode = new List<int>() { 8101 },
        RowCount = 1,
        Visible = true,
        Width = 200,
        DictKey = "VidOper",
        DialogKey = "VidOper",
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col2,
        IsMutliSelectDict = true,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = true,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        },
      });
      // Seller invoice number, code 8102. From here through column 10, codes rise by one per
      // column (8102 to 8109), and string number columns alternate with date columns.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "020",
        CaptionBand = "Номер счета-фактуры продавца",
        FieldName = "Col3",
        IsUnbound = true,
        NumberColumns = 3,
        ColumnCode = 8102,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col3,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog,
        },
      });
      // Seller invoice date, code 8103. It is Date-typed and centred with a DateTime editor, a
      // pattern that columns 6, 8 and 10 repeat.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "030",
        CaptionBand = "Дата счета-фактуры продавца",
        FieldName = "Col4",
        IsUnbound = true,
        NumberColumns = 4,
        ColumnCode = 8103,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col4,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.Date,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Center,
          EditorTypeEnum = CellEditorTypeEnum.DateTime
        },
      });
      // Correction number of the seller invoice, code 8104. Like the other document numbers, it is
      // held as a string, not a numeric type.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "040",
        CaptionBand = "Номер исправления счета-фактуры продавца",
        FieldName = "Col5",
        IsUnbound = true,
        NumberColumns = 5,
        ColumnCode = 8104,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col5,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog,
        },
      });
      // Correction date, code 8105, which pairs with the correction number in column 5.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "050",
        CaptionBand = "Дата исправления счета-фактуры продавца",
        FieldName = "Col6",
        IsUnbound = true,
        NumberColumns = 6,
        ColumnCode = 8105,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col6,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.Date,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Center,
          EditorTypeEnum = CellEditorTypeEnum.DateTime,
        },
      });
      // Corrective invoice number, code 8106.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "060",
        CaptionBand = "Номер корректировочного счета-фактуры продавца",
        FieldName = "Col7",
        IsUnbound = true,
        NumberColumns = 7,
        ColumnCode = 8106,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col7,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog,
        },
      });
      // Corrective invoice date, code 8107, which pairs with column 7.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "070",
        CaptionBand = "Дата корректировочного счета-фактуры продавца",
        FieldName = "Col8",
        IsUnbound = true,
        NumberColumns = 8,
        ColumnCode = 8107,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col8,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.Date,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Center,
          EditorTypeEnum = CellEditorTypeEnum.DateTime,
        },
      });
      // Correction number of the corrective invoice, code 8108.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "080",
        CaptionBand = "Номер исправления корректировочного счета-фактуры продавца",
        FieldName = "Col9",
        IsUnbound = true,
        NumberColumns = 9,
        ColumnCode = 8108,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col9,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog,
        },
      });
      // Correction date of the corrective invoice, code 8109, the last of the run of consecutive
      // codes.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "090",
        CaptionBand = "Дата исправления корректировочного счета-фактуры продавца",
        FieldName = "Col10",
        IsUnbound = true,
        NumberColumns = 10,
        ColumnCode = 8109,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col10,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.Date,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Center,
          EditorTypeEnum = CellEditorTypeEnum.DateTime,
        },
      });
      // The payment document column covers two form lines. Caption therefore lists "100, 110", and
      // SubColumnCode holds two codes, 8111 and 8112, under group code 8110. It is read-only in
      // the cell and edited only through dialog "100110".
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "100, 110",
        CaptionBand = "Документ, подтверждающий оплату налога",
        FieldName = "Col11",
        IsUnbound = true,
        NumberColumns = 11,
        ColumnCodeCount = 8110,
        SubColumnCode = new List<int>() { 8111, 8112 },
        RowCount = 1,
        Visible = true,
        Width = 200,
        DialogKey = "100110",
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col_100_110,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = true,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        },
      });
      // Acceptance-for-accounting date. It holds dates but is typed String and is read-only,
      // because values are entered through dialog "120" rather than a date editor. It has group
      // code 8113, subcode 8114 and RowCount 3, where most columns use 1.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "120",
        CaptionBand = "Дата принятия на учет товаров (работ, услуг), имущественных прав",
        FieldName = "Col12",
        IsUnbound = true,
        NumberColumns = 12,
        ColumnCodeCount = 8113,
        SubColumnCode = new List<int>() { 8114 },
        RowCount = 3,
        Visible = true,
        Width = 200,
        DialogKey = "120",
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col_120,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = true,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        },
      });
      // Seller column: group code 8115 with two subcodes, 8116 and 8117, edited through dialog
      // "130".
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "130",
        CaptionBand = "Продавец",
        FieldName = "Col13",
        IsUnbound = true,
        NumberColumns = 13,
        ColumnCodeCount = 8115,
        SubColumnCode = new List<int>() { 8116, 8117 },
        RowCount = 1,
        Visible = true,
        Width = 200,
        DialogKey = "130",
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col_130,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = true,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        },
      });
      // Intermediary INN, code 8118. Caption "140" is shared with the next column, so Caption is
      // not unique here. FieldName and ColumnCode are what tell the two apart.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "140",
        CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)",
        FieldName = "Col14",
        IsUnbound = true,
        NumberColumns = 14,
        ColumnCode = 8118,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col14,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        },
      });
      // Intermediary KPP, code 8119, under the same "140" caption as the INN column.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "140",
        CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)",
        FieldName = "Col15",
        IsUnbound = true,
        NumberColumns = 15,
        ColumnCode = 8119,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col15,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        },
      });
      // Customs declaration registration number: group code 8125 with subcode 8126, read-only and
      // edited through dialog "150". Its codes follow 8124 of column 1, not 8119 of the column
      // before it.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "150",
        CaptionBand = "Регистрационный номер таможенной декларации",
        FieldName = "Col16",
        IsUnbound = true,
        NumberColumns = 16,
        ColumnCodeCount = 8125,
        SubColumnCode = new List<int>() { 8126 },
        RowCount = 1,
        Visible = true,
        Width = 200,
        DialogKey = "150",
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col16,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = true,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        },
      });
      // Currency code by OKV, single code 8121. It is typed directly as a string with no
      // dictionary or dialog key.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "160",
        CaptionBand = "Код валюты по ОКВ",
        FieldName = "Col17",
        IsUnbound = true,
        NumberColumns = 17,
        ColumnCode = 8121,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col17,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        },
      });
      // Purchase cost, or cost difference for a corrective invoice, in the invoice currency, code
      // 8122. It is one of the two Decimal columns, which are right-aligned like numbers.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "170",
        CaptionBand = "Стоимость покупок по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
        FieldName = "Col18",
        IsUnbound = true,
        NumberColumns = 18,
        ColumnCode = 8122,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col18,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.Decimal,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.Dialog,
        },
      });
      // Tax amount, or tax difference, accepted for deduction in roubles and kopecks, code 8123.
      // It is the other Decimal column.
      grid.BandColumns.Add(new B2BigGridBandColumn()
      {
        Caption = "180",
        CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре, принимаемая к вычету в рублях и копейках",
        FieldName = "Col19",
        IsUnbound = true,
        NumberColumns = 19,
        ColumnCode = 8123,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.NDS_81_2020_752_Col19,
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.Decimal,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        },
      });
      // Returns the model from CreateAllModel. The grid was taken from res.Controls and changed in
      // place, so the added columns are reached through res.
      return res;
    }
  }
}
