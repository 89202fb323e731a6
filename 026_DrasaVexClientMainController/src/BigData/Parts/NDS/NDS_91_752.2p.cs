/*
 * Builds the grid model for one big-data report part. CreateModel first picks an information text
 * from the correction number in the report parameters. It passes that text with the caller's part
 * code, name and hint to AllModel.CreateAllModel. It then takes the first big-data grid control
 * from the part that call returns and appends band columns to it one at a time. The grid is
 * changed in place, so the returned part carries the filled grid, and the order of the Add calls
 * fixes the column order: it follows the line captions 080 through 301-304, not the numeric suffix
 * of each FieldName.
 */
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Раздел 9.1; 7.5.2 / 9.
    /// </summary>
    public class Nds_91_752_2p
    {

        /// <summary>
        /// Static factory with no state of its own. rp must not be null, because its
        /// CorrectionNumber is read first. The part built by CreateAllModel must hold a BigDataGrid
        /// control that is a B2BigGrid. If no such control exists, grid ends up null and the first
        /// Add throws NullReferenceException. If the matched control is another type, the cast
        /// throws InvalidCastException.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // For a primary declaration (correction number 0) the text says the section is filled
            // only in a corrected declaration and is not exported for a primary one under the
            // approved tax-service format. Its two sentences are joined by Environment.NewLine.
            // Any other value, such as 1 or a negative number, yields an empty string.
            string corNdsInfo = rp.CorrectionNumber == 0
                ? "Данный раздел предназначен для заполнения только в уточненной декларации." + Environment.NewLine +
                  "Выгрузка раздела для первичной декларации не производится в соответствии с утвержденным ФНС форматом."
                : "";
            // The info text goes to the shared model builder together with the caller's code, name
            // and hint. After this call the method adds no controls of its own; it only adds
            // columns to the grid the part already holds.
            B2ReportBigPart b2RepPart = AllModel.CreateAllModel(partCode, partName, partHint, rp, corNdsInfo);

            // FirstOrDefault returns the first control whose Type is BigDataGrid. If the part
            // holds several, only that first one receives the columns below.
            var grid = (B2BigGrid)b2RepPart.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            grid.BandColumns.Add(new B2BigGridBandColumn   //080
            {
                Caption = "080",
                CaptionBand = "Порядковый номер записи",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 9130,
                RowCount = 5,
                Visible = true,
                Width = 100,
                FieldDictName = BDFieldDict.SKU_NumDoc,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn   //090
            {
                Caption = "090",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 9100,
                SubColumnCode = new System.Collections.Generic.List<int>{
                    9101
                },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = "VidOper",
                DialogKey = "VidOper",
                FieldDictName = BDFieldDict.SKU_VO,
                IsMutliSelectDict = true,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn   //100
            {
                Caption = "100",
                CaptionBand = "Номер счета-фактуры продавца",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 9102,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_SellerSFNum,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn   //110
            {
                Caption = "110",
                CaptionBand = "Дата счета-фактуры продавца",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 9103,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_SellerSFDate,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn   //116
            {
                Caption = "116",
                CaptionBand = "Код вида товаров",
                FieldName = "Col25",
                IsUnbound = true,
                NumberColumns = 25,
                ColumnCodeCount = 9134,
                SubColumnCode = new System.Collections.Generic.List<int>{
                    9135
                },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "116",
                FieldDictName = BDFieldDict.SKU_CodeProd,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Combobox
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn   //120
            {
                Caption = "120",
                CaptionBand = "Номер исправления счета-фактуры продавца",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 9104,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_SellerSFAdjustNum,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn   //130
            {
                Caption = "130",
                CaptionBand = "Дата исправления счета-фактуры продавца",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 9105,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_SellerSFAdjustDate,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn   //140
            {
                Caption = "140",
                CaptionBand = "Номер корректировочного счета-фактуры продавца",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 9106,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_SellerSFCorectionNum,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn   //150
            {
                Caption = "150",
                CaptionBand = "Дата корректировочного счета-фактуры продавца",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 9107,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_SellerSFCorectionDate,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn   //160
            {
                Caption = "160",
                CaptionBand = "Номер исправления корректировочного счета-фактуры продавца",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 9108,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_SellerSFCorectionAdjustNum,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn   //170
            {
                Caption = "170",
                CaptionBand = "Дата исправления корректировочного счета-фактуры продавца",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCode = 9109,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_SellerSFCorectionAdjustDate,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn   //180
            {
                Caption = "180",
                CaptionBand = "Покупатель",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCodeCount = 9015,
                SubColumnCode = new System.Collections.Generic.List<int>{
                    9016,
                    9017
                },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "180",
                FieldDictName = BDFieldDict.SKU_Customer,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Combobox
                }
            });

            // The first of two columns that both carry Caption "190"; this one holds the
            // intermediary's INN (Col13, code 9118). Captions therefore do not identify a column
            // uniquely. FieldName, FieldDictName and ColumnCode stay distinct for every column.
            grid.BandColumns.Add(new B2BigGridBandColumn   //190 тз
            {
                Caption = "190",
                CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 9118,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_INN_Posrednic,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // The second "190" column, the intermediary's KPP (Col14, code 9119). It is added
            // right after the INN column, so the two columns with the shared caption sit side by
            // side.
            grid.BandColumns.Add(new B2BigGridBandColumn   //190 тз
            {
                Caption = "190",
                CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCode = 9119,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_KPP_Posrednic,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn    //200, 210
            {
                Caption = "200, 210",
                CaptionBand = "Документ, подтверждающий оплату налога",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCodeCount = 9110,
                SubColumnCode = new System.Collections.Generic.List<int>{
                        9111,
                        9112,
                },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "200210",
                FieldDictName = BDFieldDict.SKU_PaymentConfirm,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Combobox
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn    //220
            {
                Caption = "220",
                CaptionBand = "Код валюты по ОКВ",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCode = 9121,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_CodeCurrency_OKV,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn    //230
            {
                Caption = "230",
                CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 9122,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_StoimostSF_Val,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn    //240
            {
                Caption = "240",
                CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в рублях и копейках",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 9123,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_StoimostSF_Rbl,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn    //250
            {
                Caption = "250",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), " +
                    "в рублях и копейках, по ставке 20%",
                FieldName = "Col26",
                IsUnbound = true,
                NumberColumns = 26,
                ColumnCode = 9136,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_StoimostNDS_20,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn    //255
            {
                Caption = "255",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), " +
                    "в рублях и копейках, по ставке 18%",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 9124,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_StoimostNDS_18,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn    //260
            {
                Caption = "260",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), " +
                    "в рублях и копейках, по ставке 10%",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 9125,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_StoimostNDS_10,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn    //270
            {
                Caption = "270",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), " +
                    "в рублях и копейках, по ставке 0%",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 9126,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_StoimostNDS_0,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn    //280
            {
                Caption = "280",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 20%",
                FieldName = "Col27",
                IsUnbound = true,
                NumberColumns = 27,
                ColumnCode = 9137,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_Tax_20,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn    //285
            {
                Caption = "285",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 18%",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 9128,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_Tax_18,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn    //290
            {
                Caption = "290",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 10%",
                FieldName = "Col23",
                IsUnbound = true,
                NumberColumns = 23,
                ColumnCode = 9129,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_Tax_10,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn    //300
            {
                Caption = "300",
                CaptionBand = "Стоимость продаж, освобождаемых от налога, по счету-фактуре, разница стоимости по корректировочному счету-фактуре в рублях и копейках",
                FieldName = "Col24",
                IsUnbound = true,
                NumberColumns = 24,
                ColumnCode = 9127,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SKU_StoimostNDS_Out,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "301-304",
                CaptionBand = "Информация по прослеживаемости товаров",
                FieldName = "Col28",
                IsUnbound = true,
                NumberColumns = 28,
                ColumnCodeCount = 9140,
                SubColumnCode = new System.Collections.Generic.List<int>{
                    9141,
                    9142,
                    9143,
                    9144
                },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "Trace",
                FieldDictName = BDFieldDict.SKU_Tracability,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Combobox
                }
            });

            // The part is returned with its grid now holding 27 added columns. Each call creates
            // new column objects.
            return b2RepPart;
        }

    }
}
