/*
 * Builds the display model for part 3.2 of a tax report, a grid where each row holds one income
 * payment and the tax on it. CreateAllModel supplies the shared part layout, and this code then
 * finds the big-data grid inside it and appends its columns. Each column ties a form line code
 * shown as its caption to a field named Col{n}, a ColumnCode of 3200 + n and a BDFieldDict entry
 * for binding. Columns are appended in line-code order rather than field-number order, so Col29
 * and Col30 sit between Col2 and Col3. A few columns are further tied to a dictionary (DictKey), a
 * pattern, a hint or a calculated background.
 */
using DevExpress.XtraGrid.Columns;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Utils;
using System;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.Enums;
using System.Drawing;
using DrasaVex.Core;
using DrasaVex.Client.Main.Controller.StandardReport;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.Ino
{
    /// <summary>
    /// Static holder for one report part; it keeps no state of its own, so every call to
    /// CreateModel starts from a fresh model.
    /// </summary>
    public class Ino_32_1078
    {

        /// <summary>
        /// Returns the common model for the part with its grid's band columns filled in; partCode,
        /// partName, partHint and rp go straight to AllModel.CreateAllModel unchanged. Each call
        /// builds a fresh model, so nothing added here carries over from one call to the next.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {

            // The part title is a literal passed to CreateAllModel together with a colour;
            // ColorTranslator.FromWin32 reads the integer as a Win32 COLORREF, where the low byte
            // is red, then green, then blue.
            var partTitle = "3.2. Сведения о доходах и расчет суммы налога.";

            //common
            var modelAll = AllModel.CreateAllModel(partCode, partName, partHint, rp,
                partTitle, ColorTranslator.FromWin32(13420746));

            // Takes the first control of type BigDataGrid from the freshly built model and casts
            // it to B2BigGrid; every Add call below goes to this one grid, so the part is meant to
            // hold a single such grid.
            var dataGrid4 = (B2BigGrid)modelAll.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            //удалим лишнюю неиспользуемую колонку
            var rowNumColumn = dataGrid4["RowNum"];
            // The indexer may yield null when the grid has no RowNum column, and the check lets
            // the method go on in that case instead of failing on the assignment.
            if (rowNumColumn != null)
            {
                // The column is only hidden, not taken out of the grid, so any code that looks it
                // up by the name RowNum still finds it.
                rowNumColumn.Visible = false;
            }

            //columns2
            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "001",
                CaptionBand = "Уникальный номер",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 3201,
                RowCount = 3,
                Visible = true,
                Width = 2000.ConvertTwipsToPixels(),
                DictKey = "dict_liz",
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_UID,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "010",
                CaptionBand = "Порядковый номер доходa",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCode = 3202,
                RowCount = 3,
                Visible = true,
                Width = 1300.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_Row,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "014",
                CaptionBand = "Признак наличия ведомости банк. контроля",
                FieldName = "Col29",
                IsUnbound = true,
                NumberColumns = 29,
                ColumnCode = 3229,
                RowCount = 1,
                Visible = true,
                Width = 900.ConvertTwipsToPixels(),
                DictKey = "dict_da_net",
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_Indicator,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "016",
                CaptionBand = "Номер ведомости банковского контроля",
                FieldName = "Col30",
                IsUnbound = true,
                NumberColumns = 30,
                ColumnCode = 3230,
                RowCount = 1,
                Visible = true,
                Width = 2100.ConvertTwipsToPixels(),
                PatternName = "form_32",
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_BankControl,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });


            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "020",
                CaptionBand = "Код дохода",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 3203,
                RowCount = 1,
                Visible = true,
                Width = 950.ConvertTwipsToPixels(),
                DictKey = "dict_kvdox",
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_CodeIncome,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030",
                CaptionBand = "Символ дохода",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 3204,
                RowCount = 1,
                Visible = true,
                Width = 2200.ConvertTwipsToPixels(),
                DictKey = "dict_NVD",
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_Symbol,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "040",
                CaptionBand = "Сумма дохода в валюте выплаты",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 3205,
                RowCount = 1,
                Visible = true,
                Width = 1700.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_Summa,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "050",
                CaptionBand = "Код валюты выплаты дохода",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 3206,
                RowCount = 1,
                Visible = true,
                Width = 900.ConvertTwipsToPixels(),
                DictKey = "currency_dig",
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_Currency,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "060",
                CaptionBand = "Дата выплаты дохода",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 3207,
                RowCount = 1,
                Visible = true,
                Width = 1500.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_Date,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }

            });


            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "070",
                CaptionBand = "Ставка налога, в %",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 3208,
                RowCount = 1,
                Visible = true,
                Width = 800.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_TaxRate,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "080",
                CaptionBand = "Дата исчисления (удержания) налога",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 3209,
                RowCount = 1,
                Visible = true,
                Width = 1500.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_DateNalog,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = "Сумма налога, удержанная у источника выплаты дохода между датами исполнения первой и второй частей РЕПО",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 3210,
                RowCount = 1,
                Visible = true,
                Width = 1800.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_Nalog,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "Сумма налога в валюте выплаты дохода",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCode = 3211,
                RowCount = 1,
                Visible = true,
                Width = 1700.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_NalogCur,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                    ,BColor = B2Color.Calculated

                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                CaptionBand = "Срок уплаты налога в бюджет",
                Hint = "Сроком уплаты по стр.110 является 28 число следующего за отчетным периодом месяца. \\par " +
                "\\par К сведению: " +
                "\\par \\parВ 2026 году в соответствии с Постановлением РФ от 24 сентября 2025 г. N 1466 переносятся следующие выходные дни:" +
                "с субботы 3 января на пятницу 9 января; " +
                "\\par с воскресенья 4 января на четверг 31 декабря. " +
                "\\par \\par Таким образом, нерабочими днями будут: " +
                "\\par - с 31 декабря 2025 года по 11 января 2026 года. " +
                "\\par - с 21 по 23 февраля,\\par - с 7 по 9 марта, \\par - с 1 по 3 мая, \\par - с 9 по 11 мая, \\par - с 12 по 14 июня, " +
                "\\par- 4 ноября, \\par- 31 декабря.",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCode = 3212,
                RowCount = 1,
                Visible = true,
                Width = 1500.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_DatePay,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }

            });


            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                CaptionBand = "Официальный курс рубля на дату выплаты дохода",
                Hint = "По строке 120 указывается официальный курс иностранной валюты к рублю ЦБ РФ "+
                "на дату выплаты дохода, если такой доход был выплачен в иностранной валюте.\\par "+
                "В случае если курс рубля установлен ЦБ РФ для 100, 1000 или 10000 единиц иностранной валюты, "+
                "то по строке 120 отражается курс рубля в пересчете на единицу иностранной валюты, округленный до восьми знаков после запятой.",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 3213,
                RowCount = 1,
                Visible = true,
                Width = 1500.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_Rate,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithQuatroFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "130",
                CaptionBand = "Сумма дохода (в рублях)",
                FieldName = "Col31",
                IsUnbound = true,
                NumberColumns = 31,
                ColumnCode = 3231,
                RowCount = 1,
                Visible = true,
                Width = 1700.ConvertTwipsToPixels(),                
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_Summa_Rub,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                    ,BColor = B2Color.Calculated
                }

            });


            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "140",
                CaptionBand = "Сумма налога (в рублях)",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCode = 3216,
                RowCount = 1,
                Visible = true,
                Width = 1700.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_Nalog_Rub,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                    ,BColor = B2Color.Calculated
                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "150",
                CaptionBand = "Код фактического права на доход",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 3217,
                RowCount = 1,
                Visible = true,
                Width = 1200.ConvertTwipsToPixels(),
                DictKey = "dict_kfpd",
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_RealityCode,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "160",
                CaptionBand = "Основание применения пониженной ставки налога или освобождения от исчисления и удержания налога",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                MaxMemoLength =500,
                ColumnCode = 3218,
                RowCount = 1,
                Visible = true,
                Width = 2700.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_Ben_Code,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "170",
                CaptionBand = "Наименование организации, выпустившей ценную бумагу, цифровой финансовый актив",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                MaxMemoLength = 500,
                ColumnCode = 3219,
                RowCount = 1,
                Visible = true,
                Width = 2700.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_StockName,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });



            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
                CaptionBand = "ИНН организации",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 3220,
                RowCount = 1,
                Visible = true,
                Width = 1700.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_StockINN,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });


            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "190",
                CaptionBand = "Регистрационный номер ценной бумаги/ номер решения о выпуске цифрового финансового актива",
                FieldName = "Col32",
                IsUnbound = true,
                NumberColumns = 32,
                ColumnCode = 3232,
                RowCount = 1,
                Visible = true,
                Width = 1900.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.IncomeTaxIncomePayment_Form_201_201_201_101_StockNumber,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            // The column captioned * is not a numbered form line. Its band text lists the values 1
            // to 4, and it is stored as a String with the Calculated background. It is the first
            // of seven columns bound to BDFieldDict.K, so these columns are told apart by
            // FieldName and ColumnCode rather than by their field dictionary entry.
            dataGrid4.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "*",
                CaptionBand = "*флаг для Р.1 (стр.110 по сроку уплаты): 1-1-й срок, 2-2-й срок, 3-3-й срок, 4-неизвестно",
                
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 3222,
                RowCount = 1,
                Visible = true,
                Width = 1200.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.K,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                ,BColor = B2Color.Calculated
                }
                

            });

            // Col23 through Col28 are six columns built the same way. Their Visible comes from
            // B2LocalContext.IsVisibleAll instead of true, so whether they are shown depends on
            // that shared value when the model is built. They keep the 3200 + n ColumnCode rule
            // (23 → 3223).
            dataGrid4.BandColumns.Add(new B2BigGridBandColumn //невидимая
            {
                Caption = "020002200021",
                CaptionBand = "Невидимая колонка",
                FieldName = "Col23",
                IsUnbound = true,
                NumberColumns = 23,
                ColumnCode = 3223,
                RowCount = 1,
                Visible = B2LocalContext.IsVisibleAll,
                Width = 2700.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.K,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });


            // Same pattern as Col23, for Col24 with ColumnCode 3224. Only the caption, field name
            // and numbers change; the type, width, alignment and visibility rule are the same.
            dataGrid4.BandColumns.Add(new B2BigGridBandColumn  //невидимая
            {
                Caption = "020002200022",
                CaptionBand = "Невидимая колонка",
                FieldName = "Col24",
                IsUnbound = true,
                NumberColumns = 24,
                ColumnCode = 3224,
                RowCount = 1,
                Visible = B2LocalContext.IsVisibleAll,
                Width = 2700.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.K,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            // Col25 with ColumnCode 3225 follows the Col23 pattern, bound to BDFieldDict.K and
            // shown only as IsVisibleAll allows.
            dataGrid4.BandColumns.Add(new B2BigGridBandColumn //невидимая
            {
                Caption = "020002200023",
                CaptionBand = "Невидимая колонка",
                FieldName = "Col25",
                IsUnbound = true,
                NumberColumns = 25,
                ColumnCode = 3225,
                RowCount = 1,
                Visible = B2LocalContext.IsVisibleAll,
                Width = 2700.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.K,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            // Col26 with ColumnCode 3226 follows the Col23 pattern. Its caption is one of the six
            // distinct twelve-character strings used for this group.
            dataGrid4.BandColumns.Add(new B2BigGridBandColumn //невидимая
            {
                Caption = "020002200024",
                CaptionBand = "Невидимая колонка",
                FieldName = "Col26",
                IsUnbound = true,
                NumberColumns = 26,
                ColumnCode = 3226,
                RowCount = 1,
                Visible = B2LocalContext.IsVisibleAll,
                Width = 2700.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.K,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            // Col27 with ColumnCode 3227 follows the Col23 pattern. Adding or removing one of
            // these columns means keeping its FieldName, NumberColumns and ColumnCode in step.
            dataGrid4.BandColumns.Add(new B2BigGridBandColumn //невидимая
            {
                Caption = "020002200025",
                CaptionBand = "Невидимая колонка",
                FieldName = "Col27",
                IsUnbound = true,
                NumberColumns = 27,
                ColumnCode = 3227,
                RowCount = 1,
                Visible = B2LocalContext.IsVisibleAll,
                Width = 2700.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.K,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            // Col28 with ColumnCode 3228 is the last of the six columns whose visibility depends
            // on IsVisibleAll, and the last column added to this grid.
            dataGrid4.BandColumns.Add(new B2BigGridBandColumn //невидимая
            {
                Caption = "020002200026",
                CaptionBand = "Невидимая колонка",
                FieldName = "Col28",
                IsUnbound = true,
                NumberColumns = 28,
                ColumnCode = 3228,
                RowCount = 1,
                Visible = B2LocalContext.IsVisibleAll,
                Width = 2700.ConvertTwipsToPixels(),
                FieldDictName = BDFieldDict.K,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left
                    ,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }

            });

            // The model returned is the one CreateAllModel built, now holding the grid with its
            // hidden RowNum column and all the band columns added above, in that order.
            return modelAll;
        }
    }
}
