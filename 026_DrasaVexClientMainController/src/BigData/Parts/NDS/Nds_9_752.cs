/*
 * Builds the right-hand block of the section 9 big-data part for line code 752 and returns the
 * whole part model. It gets the generic part model from AllModel.CreateAllModel and finds the
 * big-data grid among its controls. It then appends 27 band columns that describe one record of
 * seller invoice and corrective-invoice data. Each column ties a caption and band title to a field
 * name, a numeric code (or a head code plus sub-codes), a dictionary field and cell properties for
 * type, editing and alignment. The one static method keeps no state, and each call adds new column
 * objects to the model that CreateAllModel returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
  /// <summary>
  /// Конструктор правого блока раздела. (Сведения о корректировках к счету-фактуре и корректировочному счету-фактуре продавца)
  /// Раздел 9. (КодСтроки = 752)
  /// </summary>
  public class Nds_9_752
  {
    /// <summary>
    /// CreateAllModel must return a model whose Controls include a control of type BigDataGrid.
    /// partCode, partName, partHint and rp are only passed on to it, so how empty or null values
    /// are handled is decided there. The Add calls run in a fixed sequence that does not follow
    /// NumberColumns: Col25 (caption 036) comes right after Col5 (035), and Col26 and Col27 come
    /// before Col19 and Col22.
    /// </summary>
    public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
    {
      //Общая инициализация модели раздела бигдаты.
      var retVal = AllModel.CreateAllModel(partCode, partName, partHint, rp);

      // FirstOrDefault takes the first control whose Type is BigDataGrid. If there is none it
      // yields null, and the first BandColumns.Add below throws NullReferenceException. If that
      // control is not a B2BigGrid, the cast throws InvalidCastException. Every column below keeps
      // FieldName equal to "Col" plus its NumberColumns, from Col1 with 1 up to Col27 with 27. No
      // ColumnCode, ColumnCodeCount or sub-code value is used twice in the grid. A new column has
      // to take an unused number and unused codes to keep both patterns.
      var grid = (B2BigGrid)retVal.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

      #region Таблица раздела 9 (КС-1, КС-2). Инициализация....

      //Описание столбцов правого блока раздела.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "005",
        CaptionBand = "Порядковый номер записи",
        FieldName = "Col1",
        IsUnbound = true,
        NumberColumns = 1,
        ColumnCode = 9030,
        RowCount = 5,
        Visible = true,
        Width = 100,
        FieldDictName = BDFieldDict.RsvSerialNumber,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // Column 010 is the first of five composite columns: 010, 035, 036, 100 and 120/130. These
      // set ColumnCodeCount as a head code instead of ColumnCode and list further codes in
      // SubColumnCode, here 9000 with 9001. Only this column also sets DictKey and
      // IsMutliSelectDict. Its cell is read-only while DialogKey "VidOper" is set.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "010",
        CaptionBand = "Код вида операции",
        FieldName = "Col2",
        IsUnbound = true,
        NumberColumns = 2,
        ColumnCodeCount = 9000,
        SubColumnCode = new List<int> { 9001 },
        RowCount = 1,
        Visible = true,
        Width = 200,
        DictKey = "VidOper",
        DialogKey = "VidOper",
        FieldDictName = BDFieldDict.RsvOperationCode,
        IsMutliSelectDict = true,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = true,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // Columns 020 to 090 each set one code, running in caption order from 9002 to 9009. The text
      // columns among them are editable and left-aligned. The date columns use the Date type with
      // the DateTime editor.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "020",
        CaptionBand = "Номер счета-фактуры продавца",
        FieldName = "Col3",
        IsUnbound = true,
        NumberColumns = 3,
        ColumnCode = 9002,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvNumSFSeller,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // Like its neighbours, this date column sets a single ColumnCode.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "030",
        CaptionBand = "Дата счета-фактуры продавца",
        FieldName = "Col4",
        IsUnbound = true,
        NumberColumns = 4,
        ColumnCode = 9003,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvDateSF,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.Date,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Center,
          EditorTypeEnum = CellEditorTypeEnum.DateTime
        }
      });
      // Column 035 is composite like 010, with 9031 and sub-code 9032, but unlike 010 it stays
      // editable and uses the Dialog editor under key "035". Its dictionary field RsvDTDN is not
      // the RsvDTDNRow used by the customs-declaration detail grid in Nds_9_d035.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "035",
        CaptionBand = "Регистрационный номер таможенной декларации",
        FieldName = "Col5",
        IsUnbound = true,
        NumberColumns = 5,
        ColumnCodeCount = 9031,
        SubColumnCode = new List<int> { 9032 },
        RowCount = 1,
        Visible = true,
        Width = 200,
        DialogKey = "035",
        FieldDictName = BDFieldDict.RsvDTDN,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        }
      });
      // Column 036 has FieldName Col25 and NumberColumns 25 although it is the sixth column added,
      // placed between Col5 and Col6. The name and number still match, and its codes 9034 and 9035
      // follow the same composite pattern as 035.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "036",
        CaptionBand = "Код вида товаров",
        FieldName = "Col25",
        IsUnbound = true,
        NumberColumns = 25,
        ColumnCodeCount = 9034,
        SubColumnCode = new List<int> { 9035 },
        RowCount = 1,
        Visible = true,
        Width = 200,
        DialogKey = "036",
        FieldDictName = BDFieldDict.RsvKodVid,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        }
      });
      // Correction number 040 and date 050 take codes 9004 and 9005. The date columns 050, 070 and
      // 090 are right-aligned, whereas 030 is centred.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "040",
        CaptionBand = "Номер исправления счета-фактуры продавца",
        FieldName = "Col6",
        IsUnbound = true,
        NumberColumns = 6,
        ColumnCode = 9004,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvIspNumSf,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "050",
        CaptionBand = "Дата исправления счета-фактуры продавца",
        FieldName = "Col7",
        IsUnbound = true,
        NumberColumns = 7,
        ColumnCode = 9005,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvIspDateSf,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.Date,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.DateTime
        }
      });
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "060",
        CaptionBand = "Номер корректировочного счета-фактуры продавца",
        FieldName = "Col8",
        IsUnbound = true,
        NumberColumns = 8,
        ColumnCode = 9006,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvKSFSeller,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "070",
        CaptionBand = "Дата корректировочного счета-фактуры продавца",
        FieldName = "Col9",
        IsUnbound = true,
        NumberColumns = 9,
        ColumnCode = 9007,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvKSFDateSeller,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.Date,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.DateTime
        }
      });
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "080",
        CaptionBand = "Номер исправления корректировочного счета-фактуры продавца",
        FieldName = "Col10",
        IsUnbound = true,
        NumberColumns = 10,
        ColumnCode = 9008,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvIspNumKsf,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "090",
        CaptionBand = "Дата исправления корректировочного счета-фактуры продавца",
        FieldName = "Col11",
        IsUnbound = true,
        NumberColumns = 11,
        ColumnCode = 9009,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvIspDateKsf,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.Date,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.DateTime
        }
      });
      // Column 100 has two sub-codes, with 9015 as head plus 9016 and 9017, so it spans three
      // codes. Like 010 and 120/130, it is read-only in the cell and uses the Dialog editor.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "100",
        CaptionBand = "Покупатель",
        FieldName = "Col12",
        IsUnbound = true,
        NumberColumns = 12,
        ColumnCodeCount = 9015,
        SubColumnCode = new List<int> { 9016, 9017 },
        RowCount = 1,
        Visible = true,
        Width = 200,
        DialogKey = "100",
        FieldDictName = BDFieldDict.RsvPokup,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = true,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        }
      });
      // The two intermediary columns share the caption "110", so a caption alone does not identify
      // a column. They are told apart by FieldName Col13 and Col14, codes 9018 and 9019, and their
      // dictionary fields.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "110",
        CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)",
        FieldName = "Col13",
        IsUnbound = true,
        NumberColumns = 13,
        ColumnCode = 9018,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvPrInn,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // This KPP column stands next to the INN column under the same caption. Both are
      // single-code, editable, left-aligned text.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "110",
        CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)",
        FieldName = "Col14",
        IsUnbound = true,
        NumberColumns = 14,
        ColumnCode = 9019,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvPrKPP,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // One column covers captions 120 and 130 together under DialogKey "120130". Its head code
      // 9010 and sub-codes 9011 and 9012 give it three codes, the same count as column 100.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "120, 130",
        CaptionBand = "Документ, подтверждающий оплату налога",
        FieldName = "Col15",
        IsUnbound = true,
        NumberColumns = 15,
        ColumnCodeCount = 9010,
        SubColumnCode = new List<int> { 9011, 9012 },
        RowCount = 1,
        Visible = true,
        Width = 200,
        DialogKey = "120130",
        FieldDictName = BDFieldDict.RsvPayDoc,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = true,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        }
      });
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "140",
        CaptionBand = "Код валюты по ОКВ",
        FieldName = "Col16",
        IsUnbound = true,
        NumberColumns = 16,
        ColumnCode = 9021,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvCodeOkv,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // From 150 onward, the amount columns use MoneyWithFraction cells that are right-aligned and
      // edited with the plain String editor. 150 and 160 hold the same amount in the invoice
      // currency and in roubles, under codes 9022 and 9023.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "150",
        CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
        FieldName = "Col17",
        IsUnbound = true,
        NumberColumns = 17,
        ColumnCode = 9022,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvCostTaxVKVTax,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.MoneyWithFraction,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "160",
        CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в рублях и копейках",
        FieldName = "Col18",
        IsUnbound = true,
        NumberColumns = 18,
        ColumnCode = 9023,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvCostTaxVRubTax,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.MoneyWithFraction,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // The 20% column 170 is added before the 18% column 175 but has the higher numbers Col26 and
      // code 9036. Columns 175, 180 and 190 use Col19 to Col21 and codes 9024 to 9026. Inserting a
      // rate column here therefore does not shift the numbers of its neighbours.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "170",
        CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 20%",
        FieldName = "Col26",
        IsUnbound = true,
        NumberColumns = 26,
        ColumnCode = 9036,
        RowCount = 3,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvCostTaxes20,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.MoneyWithFraction,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // Column 175 keeps the codes of the sequence that 170 breaks into: Col19 with 9024 follows
      // Col18 with 9023.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "175",
        CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 18%",
        FieldName = "Col19",
        IsUnbound = true,
        NumberColumns = 19,
        ColumnCode = 9024,
        RowCount = 3,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvCostTaxes18,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.MoneyWithFraction,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // Column 180 (10%) is the only rate column in this group with RowCount 1, while 170, 175 and
      // 190 use 3. RowCount and Width are literals set per column and are not derived here.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "180",
        CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 10%",
        FieldName = "Col20",
        IsUnbound = true,
        NumberColumns = 20,
        ColumnCode = 9025,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvCostTaxes10,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.MoneyWithFraction,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // Column 190 is for the 0% rate. The tax-amount columns 200 to 210 that follow cover only
      // 20%, 18% and 10%, so 190 has no tax-amount column paired with it.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "190",
        CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 0%",
        FieldName = "Col21",
        IsUnbound = true,
        NumberColumns = 21,
        ColumnCode = 9026,
        RowCount = 3,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvCostTaxes0,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.MoneyWithFraction,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // The tax-amount columns split the same way as the cost columns. 200 (20%) takes Col27 and
      // code 9037, while 205 and 210 take Col22 and Col23 with codes 9028 and 9029.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "200",
        CaptionBand = "Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 20%",
        FieldName = "Col27",
        IsUnbound = true,
        NumberColumns = 27,
        ColumnCode = 9037,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvSum20,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.MoneyWithFraction,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "205",
        CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 18%",
        FieldName = "Col22",
        IsUnbound = true,
        NumberColumns = 22,
        ColumnCode = 9028,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvSum18,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.MoneyWithFraction,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "210",
        CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 10%",
        FieldName = "Col23",
        IsUnbound = true,
        NumberColumns = 23,
        ColumnCode = 9029,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvSum10,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.MoneyWithFraction,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // Column 220 is the last one added, yet its code 9027 is lower than the 9028 of column 205,
      // so codes do not follow caption order. This column closes the sequence with NumberColumns
      // 24.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "220",
        CaptionBand = "Стоимость продаж, освобождаемых от налога, по счету-фактуре, разница стоимости по корректировочному счету-фактуре в рублях и копейках",
        FieldName = "Col24",
        IsUnbound = true,
        NumberColumns = 24,
        ColumnCode = 9027,
        RowCount = 1,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvNoUchit,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.MoneyWithFraction,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Right,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      #endregion

      // Returns the full part model from CreateAllModel rather than the grid.
      // Nds_9_d035.CreateModel instead returns only its grid. The columns above were added to the
      // grid found in this model's Controls.
      return retVal;
    }
  }
}
