/*
 * Builds the screen model for one part of a VAT declaration. It asks AllModel.CreateAllModel for a
 * base model, finds the big-data grid in that model's Controls, and appends twenty band columns to
 * the grid one after another. It then returns the same model. Each column links a form caption and
 * header text to a FieldName "ColN", a NumberColumns index, one or more numeric column codes and a
 * BDFieldDict field, and sets the cell type, alignment and editor. Single-value columns use
 * ColumnCode and stay editable, while composite columns use ColumnCodeCount with a SubColumnCode
 * list and a DialogKey and are read-only in the cell. No state is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// ЕСКЛ - Раздел III. Расчет суммы НДС, подлежащей уплате в бюджет  (Приложение 8)
    /// Название компоненты "Предъявлено различных видов счетов-фактур и корректировочных счетов-фактур при отгрузке (передаче) товаров (работ, услуг), имущественных прав (информация из книги продаж)"
    /// </summary>
    public class Nds_8_1084
    {
        /// <summary>
        /// Создать модель
        /// </summary>
        /// <param name="partCode">Код части декларации</param>
        /// <param name="partName">Наименование</param>
        /// <param name="partHint">Подсказка к части декларации</param>
        /// <param name="rp">Параметры запуска отчетов</param>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, StandardReport.ReportParams rp)
        {
            // All four arguments go unchanged to CreateAllModel, which decides the base controls
            // and settings. This method only adds grid columns to whatever model comes back, so
            // the part's code, name, hint and report parameters have no effect on the columns
            // defined here.
            var model = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            // The model must already hold a control of type B2BigGrid. If it does not, FirstOrDefault
            // returns null and the first BandColumns.Add call throws. If it holds several, only
            // the first one gets these columns.
            var dataGrid = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            // The first column is the only one that is 100 wide and has RowCount 5; every other
            // column is 200 wide. Its ColumnCode 8024 is out of step with its neighbours (Col3
            // starts at 8002), so a column code cannot be worked out from NumberColumns and must
            // be read from each definition.
            dataGrid.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "005",
                    CaptionBand = "Порядковый номер записи",
                    FieldName = "Col1",
                    IsUnbound = true,
                    NumberColumns = 1,                    
                    ColumnCode = 8024,
                    RowCount = 5,
                    Visible = true,
                    Width = 100,
                    FieldDictName = BDFieldDict.bdNDSSum_Nomer,
                    Properties = new B2BigColProperties
                    {
                        Type = CellTypeEnum.Integer,
                        IsReadOnly = false,
                        Alignment = CellAlignmentEnum.Center,
                        EditorTypeEnum = CellEditorTypeEnum.Memo
                    }
                });
            // This is the first composite column: ColumnCodeCount 8000 plus a single sub-code
            // 8001. It is the only column here that sets DictKey, and it sets IsMutliSelectDict to
            // true. The cell itself is read-only, unlike the single-value columns that follow.
            dataGrid.BandColumns.Add(
              new B2BigGridBandColumn
              {
                  Caption = "010",
                  CaptionBand = "Код вида операции",
                  FieldName = "Col2",
                  IsUnbound = true,
                  NumberColumns = 2,
                  ColumnCodeCount = 8000,
                  SubColumnCode = new List<int> { 8001 },
                  DictKey = "VidOper",
                  DialogKey = "VidOper",
                  RowCount = 1,
                  Visible = true,
                  Width = 200,
                  FieldDictName = BDFieldDict.bdNDSSum_VidOper,
                  IsMutliSelectDict = true,
                  Properties = new B2BigColProperties
                  {
                      Type = CellTypeEnum.Integer,
                      IsReadOnly = true,
                      Alignment = CellAlignmentEnum.Left,
                      EditorTypeEnum = CellEditorTypeEnum.Memo
                  }
              });
            // This starts a run of eight single-value columns, Col3 to Col10. Their ColumnCode
            // runs 8002 to 8009, one per column, continuing right after Col2's sub-code 8001. Each
            // is editable, and their settings alternate between Integer/Memo/left for the odd ones
            // and Date/DateTime/right for the even ones.
            dataGrid.BandColumns.Add(
              new B2BigGridBandColumn
              {
                  Caption = "020",
                  CaptionBand = "Номер счета-фактуры продавца",
                  FieldName = "Col3",
                  IsUnbound = true,
                  NumberColumns = 3,
                  ColumnCode = 8002,
                  RowCount = 1,
                  Visible = true,
                  Width = 200,
                  FieldDictName = BDFieldDict.bdNDSSum_KodVidOp,
                  Properties = new B2BigColProperties
                  {
                      Type = CellTypeEnum.Integer,
                      IsReadOnly = false,
                      Alignment = CellAlignmentEnum.Left,
                      EditorTypeEnum = CellEditorTypeEnum.Memo
                  }
              });
            // This date column uses CellTypeEnum.Date with the DateTime editor and right
            // alignment. Col6, Col8 and Col10 repeat that same combination, so changing how dates
            // are shown means changing all four.
            dataGrid.BandColumns.Add(
              new B2BigGridBandColumn
              {
                  Caption = "030",
                  CaptionBand = "Дата счета-фактуры продавца",
                  FieldName = "Col4",
                  IsUnbound = true,
                  NumberColumns = 4,
                  ColumnCode = 8003,
                  RowCount = 1,
                  Visible = true,
                  Width = 200,
                  FieldDictName = BDFieldDict.bdNDSSum_KodOperac,
                  Properties = new B2BigColProperties
                  {
                      Type = CellTypeEnum.Date,
                      IsReadOnly = false,
                      Alignment = CellAlignmentEnum.Right,
                      EditorTypeEnum = CellEditorTypeEnum.DateTime
                  }
              });
            // Col5 takes ColumnCode 8004, the next in the 8002–8009 run. Like Col3, it is an
            // editable Integer cell with the Memo editor and left alignment.
            dataGrid.BandColumns.Add(
              new B2BigGridBandColumn
              {
                  Caption = "040",
                  CaptionBand = "Номер исправления счета-фактуры продавца",
                  FieldName = "Col5",
                  IsUnbound = true,
                  NumberColumns = 5,
                  ColumnCode = 8004,
                  RowCount = 1,
                  Visible = true,
                  Width = 200,
                  FieldDictName = BDFieldDict.bdNDSSum_DateOperac,
                  Properties = new B2BigColProperties
                  {
                      Type = CellTypeEnum.Integer,
                      IsReadOnly= false,
                      Alignment = CellAlignmentEnum.Left,
                      EditorTypeEnum = CellEditorTypeEnum.Memo
                  }
              });
            // Col6 takes 8005 and is the second of the four date columns in the run.
            dataGrid.BandColumns.Add(
              new B2BigGridBandColumn
              {
                  Caption = "050",
                  CaptionBand = "Дата исправления счета-фактуры продавца",
                  FieldName = "Col6",
                  IsUnbound = true,
                  NumberColumns = 6,
                  ColumnCode = 8005,
                  RowCount = 1,
                  Visible = true,
                  Width = 200,
                  FieldDictName = BDFieldDict.bdNDSSum_KodValut,
                  Properties = new B2BigColProperties
                  {
                      Type = CellTypeEnum.Date,
                      IsReadOnly = false,
                      Alignment = CellAlignmentEnum.Right,
                      EditorTypeEnum = CellEditorTypeEnum.DateTime
                  }
              });
            // Col7 takes 8006. It keeps the Integer/Memo/left settings of the odd-numbered columns
            // in this run.
            dataGrid.BandColumns.Add(
              new B2BigGridBandColumn
              {
                  Caption = "060",
                  CaptionBand = "Номер корректировочного счета-фактуры продавца",
                  FieldName = "Col7",
                  IsUnbound = true,
                  NumberColumns = 7,
                  ColumnCode = 8006,
                  RowCount = 1,
                  Visible = true,
                  Width = 200,
                  FieldDictName = BDFieldDict.bdNDSSum_SFOrig_Nomer,
                  Properties = new B2BigColProperties
                  {
                      Type = CellTypeEnum.Integer,
                      IsReadOnly = false,
                      Alignment = CellAlignmentEnum.Left,
                      EditorTypeEnum = CellEditorTypeEnum.Memo
                  }
              });
            // Col8 takes 8007 and is the third date column, with the same Date, DateTime and
            // right-alignment settings as Col4.
            dataGrid.BandColumns.Add(
              new B2BigGridBandColumn
              {
                  Caption = "070",
                  CaptionBand = "Дата корректировочного счета-фактуры продавца",
                  FieldName = "Col8",
                  IsUnbound = true,
                  NumberColumns = 8,
                  ColumnCode = 8007,
                  RowCount = 1,
                  Visible = true,
                  Width = 200,
                  FieldDictName = BDFieldDict.bdNDSSum_SFOrig_Date,
                  Properties = new B2BigColProperties
                  {
                      Type = CellTypeEnum.Date,
                      IsReadOnly = false,
                      Alignment = CellAlignmentEnum.Right,
                      EditorTypeEnum = CellEditorTypeEnum.DateTime
                  }
              });
            // Col9 takes 8008, the last Integer column in the 8002–8009 run.
            dataGrid.BandColumns.Add(
              new B2BigGridBandColumn
              {
                  Caption = "080",
                  CaptionBand = "Номер исправления корректировочного счета-фактуры продавца",
                  FieldName = "Col9",
                  IsUnbound = true,
                  NumberColumns = 9,
                  ColumnCode = 8008,
                  RowCount = 1,
                  Visible = true,
                  Width = 200,
                  FieldDictName = BDFieldDict.bdNDSSum_SFKorr_Nomer,
                  Properties = new B2BigColProperties
                  {
                      Type = CellTypeEnum.Integer,
                      IsReadOnly = false,
                      Alignment = CellAlignmentEnum.Left,
                      EditorTypeEnum = CellEditorTypeEnum.Memo
                  }
              });
            // Col10 takes 8009 and closes the run. The next code, 8010, becomes the
            // ColumnCodeCount of the composite column Col11 that follows.
            dataGrid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "090",
                   CaptionBand = "Дата исправления корректировочного счета-фактуры продавца",
                   FieldName = "Col10",
                   IsUnbound = true,
                   NumberColumns = 10,
                   ColumnCode = 8009,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.bdNDSSum_SFKorr_Date,
                   Properties = new B2BigColProperties
                   {
                       Type = CellTypeEnum.Date,
                       IsReadOnly = false,
                       Alignment = CellAlignmentEnum.Right,
                       EditorTypeEnum = CellEditorTypeEnum.DateTime
                   }
               });
            // The caption covers two form lines, "100, 110", and SubColumnCode lists two codes.
            // Sub-codes follow the count code in sequence, for example 8010 gives 8011 and 8012.
            // DialogKey "100110" is the caption's digits with the separator removed. As with every
            // composite column here, the cell is read-only.
            dataGrid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "100, 110",
                   CaptionBand = "Документ, подтверждающий оплату налога",
                   FieldName = "Col11",
                   IsUnbound = true,
                   NumberColumns = 11,                   
                   ColumnCodeCount = 8010,
                   SubColumnCode = new List<int> { 8011, 8012 },
                   DialogKey = "100110",
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.bdNDSSum_PayDoc,
                   Properties = new B2BigColProperties
                   {
                       Type = CellTypeEnum.Integer,
                       IsReadOnly = true,
                       Alignment = CellAlignmentEnum.Left,
                       EditorTypeEnum = CellEditorTypeEnum.Memo
                   }
               });
            // This column is added right after Col11, so it is the twelfth entry in BandColumns
            // even though its NumberColumns and FieldName say 21. Anything that walks BandColumns
            // by position meets it before Col12, while lookups by NumberColumns or FieldName see
            // 21. Its codes 8032–8034 are the highest in this grid.
            dataGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "115, 117",
                CaptionBand = "Сведения о счете-фактуре при отгрузке в счет ранее полученной оплаты (частичной оплаты)",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCodeCount = 8032,
                SubColumnCode = new List<int> { 8033, 8034 },
                DialogKey = "dSFPrevDoc",
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.bdNDS_SFPrevDoc,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            // This composite column has one sub-code, 8014, after ColumnCodeCount 8013, and
            // RowCount 3. Its DialogKey "120" matches its caption, and Col13 follows the same
            // pattern with "130".
            dataGrid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "120",
                   CaptionBand = "Дата принятия на учет товаров (работ, услуг), имущественных прав",
                   FieldName = "Col12",
                   IsUnbound = true,
                   NumberColumns = 12,                   
                   ColumnCodeCount = 8013,
                   SubColumnCode = new List<int> { 8014 },
                   RowCount = 3,
                   DialogKey = "120",
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.bdNDSSum_DatePrinyatiaKUchetu,
                   Properties = new B2BigColProperties
                   {
                       Type = CellTypeEnum.Integer,
                       IsReadOnly = true,
                       Alignment = CellAlignmentEnum.Left,
                       EditorTypeEnum = CellEditorTypeEnum.Memo
                   }
               });
            // The seller column is composite: count code 8015 with sub-codes 8016 and 8017. Like
            // the other composite columns, it is read-only in the cell.
            dataGrid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "130",
                   CaptionBand = "Продавец",
                   FieldName = "Col13",
                   IsUnbound = true,
                   NumberColumns = 13,
                   ColumnCodeCount = 8015,
                   SubColumnCode = new List<int> { 8016, 8017 },
                   DialogKey = "130",
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.bdNDSSum_Prodavec,
                   Properties = new B2BigColProperties
                   {
                       Type = CellTypeEnum.Integer,
                       IsReadOnly = true,
                       Alignment = CellAlignmentEnum.Left,
                       EditorTypeEnum = CellEditorTypeEnum.Memo
                   }
               });
            // The grid returns to single-value editable columns here. ColumnCode 8018 continues
            // directly after Col13's last sub-code, 8017.
            dataGrid.BandColumns.Add(
              new B2BigGridBandColumn
              {
                  Caption = "140",
                  CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)",
                  FieldName = "Col14",
                  IsUnbound = true,
                  NumberColumns = 14,
                  ColumnCode = 8018,
                  RowCount = 1,
                  Visible = true,
                  Width = 200,
                  FieldDictName = BDFieldDict.bdNDSSum_NomerCD,
                  Properties = new B2BigColProperties
                  {
                      Type = CellTypeEnum.Integer,
                      IsReadOnly = false,
                      Alignment = CellAlignmentEnum.Left,
                      EditorTypeEnum = CellEditorTypeEnum.Memo
                  }
              });
            // This column has the same Caption, "140", as Col14. The two are told apart only by
            // FieldName Col15, NumberColumns 15, ColumnCode 8019 and the header text, so matching
            // columns by Caption alone finds two.
            dataGrid.BandColumns.Add(
              new B2BigGridBandColumn
              {
                  Caption = "140",
                  CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)",
                  FieldName = "Col15",
                  IsUnbound = true,
                  NumberColumns = 15,
                  ColumnCode = 8019,
                  RowCount = 1,
                  Visible = true,
                  Width = 200,
                  FieldDictName = BDFieldDict.bdNDSSum_IMNS_CD,
                  Properties = new B2BigColProperties
                  {
                      Type = CellTypeEnum.Integer,
                      IsReadOnly = false,
                      Alignment = CellAlignmentEnum.Left,
                      EditorTypeEnum = CellEditorTypeEnum.Memo
                  }
              });
            // NumberColumns goes from 15 to 17 and ColumnCode from 8019 to 8021 here. No column in
            // this grid uses NumberColumns 16, FieldName Col16 or code 8020, so NumberColumns
            // cannot be treated as a gapless index.
            dataGrid.BandColumns.Add(
             new B2BigGridBandColumn
             {
                 Caption = "160",
                 CaptionBand = "Код валюты по ОКВ",
                 FieldName = "Col17",
                 IsUnbound = true,
                 NumberColumns = 17,
                 ColumnCode = 8021,
                 RowCount = 1,
                 Visible = true,
                 Width = 200,
                 FieldDictName = BDFieldDict.bdNDSSum_OKV,
                 Properties = new B2BigColProperties
                 {
                     Type = CellTypeEnum.Integer,
                     IsReadOnly = false,
                     Alignment = CellAlignmentEnum.Left,
                     EditorTypeEnum = CellEditorTypeEnum.Memo
                 }
             });
            // Col18 is the first of two money columns: CellTypeEnum.MoneyWithFraction, centred and
            // editable, with ColumnCode 8022.
            dataGrid.BandColumns.Add(
             new B2BigGridBandColumn
             {
                 Caption = "170",
                 CaptionBand = "Стоимость покупок по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
                 FieldName = "Col18",
                 IsUnbound = true,
                 NumberColumns = 18,
                 ColumnCode = 8022,
                 RowCount = 1,
                 Visible = true,
                 Width = 200,
                 FieldDictName = BDFieldDict.bdNDSSum_SumNDSV,
                 Properties = new B2BigColProperties
                 {
                     Type = CellTypeEnum.MoneyWithFraction,
                     IsReadOnly = false,
                     Alignment = CellAlignmentEnum.Center,
                     EditorTypeEnum = CellEditorTypeEnum.Memo
                 }
             });
            // Col19 is the second and last MoneyWithFraction column, with code 8023. The next code
            // in sequence, 8024, is already taken by Col1.
            dataGrid.BandColumns.Add(
            new B2BigGridBandColumn
            {
                Caption = "180",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре, принимаемая к вычету в рублях и копейках",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 8023,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.bdNDSSum_SumNDSR,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            // This composite column has the most sub-codes of any column: ColumnCodeCount 8027
            // followed by four sub-codes, 8028 to 8031. Its cell is read-only, and it uses
            // DialogKey "Trace".
            dataGrid.BandColumns.Add(
             new B2BigGridBandColumn
             {
                 Caption = "200-230",
                 CaptionBand = "Информация по прослеживаемости товаров",
                 FieldName = "Col20",
                 IsUnbound = true,
                 NumberColumns = 20,
                 ColumnCodeCount = 8027,
                 SubColumnCode = new List<int> { 8028, 8029, 8030, 8031 },
                 DialogKey = "Trace",
                 RowCount = 1,
                 Visible = true,
                 Width = 200,
                 FieldDictName = BDFieldDict.bdNDSSum_Marked,
                 Properties = new B2BigColProperties
                 {
                     Type = CellTypeEnum.Integer,
                     IsReadOnly = true,
                     Alignment = CellAlignmentEnum.Left,
                     EditorTypeEnum = CellEditorTypeEnum.Memo
                 }
             });
            // Returns the model CreateAllModel produced, whose grid now carries the twenty columns
            // added above, in the order of the Add calls.
            return model;
        }
    }
}
