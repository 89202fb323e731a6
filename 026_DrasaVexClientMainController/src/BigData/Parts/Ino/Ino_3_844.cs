/*
 * Builds the grid model for section 3.2 of a report part, which holds income details and the tax
 * calculation. AllModel.CreateAllModel first builds a base model from the caller's part code,
 * name, hint and report parameters. The method then takes the model's big data grid and hides its
 * row-number column if there is one. It appends 21 visible band columns, Col1 to Col21, followed
 * by 7 columns, Col22 to Col28, whose visibility comes from a local setting. The method is static
 * and keeps no state between calls, so each call returns a newly built model.
 */
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Utils;
using DrasaVex.Core;
using System;
using System.Drawing;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.Ino
{
    /// <summary>
    /// Holds only the static factory CreateModel. It has no fields, so nothing is shared between
    /// the models it produces.
    /// </summary>
    public class Ino_3_844
    {
        /// <summary>
        /// Создать модель для отчета Ино_3_844. Сведения о доходах и расчет суммы налога.
        /// </summary>
        /// <returns>B2ReportBigPart</returns>
        public static B2ReportBigPart CreateModel(string partCode,
                                                  string partName,
                                                  string partHint,
                                                  ReportParams rp)
        {
            // The section title is used only as the section-name argument to CreateAllModel below.
            // Changing this text changes the heading of the built model and nothing else in this
            // method.
            string RazdelName = "3.2. Сведения о доходах и расчет суммы налога.";

            // partCode, partName, partHint and rp pass through unchanged. The colour is given as a
            // Win32 colour value, which ColorTranslator.FromWin32 turns into a
            // System.Drawing.Color. Everything after this call expects the returned model to hold
            // a control of type BigDataGrid that can be cast to B2BigGrid. main is used directly,
            // so a model without such a grid fails at the first use of main.
            var model = AllModel.CreateAllModel(partCode,
                                                partName,
                                                partHint,
                                                rp,
                                                RazdelName,
                                                System.Drawing.ColorTranslator.FromWin32(13420746),
                                                ViewModel.Enums.CellAlignmentEnum.Left);
            //Для буфера обмена -  выравнивания по левому краю
            var main = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            // The grid indexer looks up a column by field name. Its result is null-checked, so a
            // base grid without a RowNum column is accepted and simply skipped.
            var bgbc = main["RowNum"];
            // Only the Visible flag changes, and the RowNum column stays in main's column set.
            if (bgbc != null)
                bgbc.Visible = false;
            // Columns are appended after whatever the base grid already holds, in the order they
            // are added here. Each visible column keeps four values in step: FieldName ColN,
            // NumberColumns N, ColumnCode 3000+N, and a BDFieldDict member named after that code.
            // For example, Col8 has NumberColumns 8, ColumnCode 3008 and
            // BDFieldDict.ColumnValue3008. Caption holds the form's line code. This column takes
            // its values from the dict_liz dictionary and, with Col2, is one of only two columns
            // with RowCount 3.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "001",
                CaptionBand = "Уникальный номер",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 3001,
                RowCount = 3,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(2000),
                DictKey= "dict_liz",
                FieldDictName= BDFieldDict.ColumnValue3001,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Declared as MoneyWithFraction but edited with the plain string editor, and it has no
            // dictionary key. RowCount is 3 here as in Col1. From Col3 onward every column uses
            // RowCount 1.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "010",
                CaptionBand = "Порядковый номер доходa",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCode = 3002,
                RowCount = 3,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1300),
                FieldDictName = BDFieldDict.ColumnValue3002,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // The income code comes from the dict_kvdox dictionary. At 950 twips, this is one of
            // the narrower visible columns.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "020",
                CaptionBand = "Код дохода",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 3003,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(950),
                DictKey= "dict_kvdox",
                FieldDictName= BDFieldDict.ColumnValue3003,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // The income symbol comes from the dict_NVD dictionary. At 2200 twips, this is the
            // widest of the five dictionary-backed columns.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030",
                CaptionBand = "Символ дохода",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 3004,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(2200),
                DictKey= "dict_NVD",
                FieldDictName= BDFieldDict.ColumnValue3004,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // First of the money amounts. Col10, Col11 and Col16 use the same MoneyWithFraction
            // type, centre alignment and string editor.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "040",
                CaptionBand = "Сумма дохода до удержания налога",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 3005,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1700),
                FieldDictName = BDFieldDict.ColumnValue3005,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // The payment currency code comes from the currency_dig dictionary. At 900 twips, it
            // is the narrowest dictionary-backed column.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "050",
                CaptionBand = "Код валюты выплаты дохода",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 3006,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(900),
                DictKey= "currency_dig",
                FieldDictName= BDFieldDict.ColumnValue3006,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // First date column. Col9, Col12 and Col15 share the same combination: Date type,
            // right alignment, Masked editor and 1500 twips width.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "060",
                CaptionBand = "Дата выплаты дохода",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 3007,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName= BDFieldDict.ColumnValue3007,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.Masked
                }
            });
            // The tax rate in percent uses the money type with fractions. At 800 twips, it is the
            // narrowest of all the columns added here.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "070",
                CaptionBand = "Ставка налога, в %",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 3008,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(800),
                FieldDictName= BDFieldDict.ColumnValue3008,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // The date when the agent calculated or withheld the tax. It has the same date setup
            // as Col7.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "080",
                CaptionBand = "Дата исчисления (удержания) налога налоговым агентом",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 3009,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.ColumnValue3009,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.Masked
                }
            });
            // The tax withheld at the source between the two legs of a REPO deal. This is an
            // ordinary editable money column with no calculated marker.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = "Сумма налога, удержанная у источника выплаты дохода между датами исполнения первой и второй частей РЕПО",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 3010,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1800),
                FieldDictName= BDFieldDict.ColumnValue3010,//3010
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // BColor is set to B2Color.Calculated, which marks the cell as computed. IsReadOnly is
            // still false, so these properties do not stop the user from editing the cell. Col16
            // is the only other column with this marker.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "Сумма налога",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCode = 3011,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1700),
                FieldDictName= BDFieldDict.ColumnValue3011,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    BColor = B2Color.Calculated

                }
            });
            // The deadline for paying the tax into the budget, with the same date setup as Col7.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                CaptionBand = "Срок уплаты налога в бюджет",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCode = 3012,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName= BDFieldDict.ColumnValue3012,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.Masked
                }
            });
            // The official rouble exchange rate uses the Double type instead of MoneyWithFraction.
            // Col14, the next column, does the same.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                CaptionBand = "Официальный курс рубля на дату перечисления налога в бюджет",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 3013,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName= BDFieldDict.ColumnValue3013,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // The caption steps from 120 to 121 and then to 130, so captions do not always rise by
            // ten. NumberColumns and ColumnCode still rise by exactly one per column.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "121",
                CaptionBand = "Количество единиц валюты за 1 руб.",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCode = 3014,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1200),
                FieldDictName= BDFieldDict.ColumnValue3014,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // The date of transfer to the budget, the last of the four date columns.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "130",
                CaptionBand = "Дата перечисления в бюджет",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCode = 3015,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName= BDFieldDict.ColumnValue3015,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.Masked
                }
            });
            // The tax amount in roubles. It carries the same Calculated background as Col11 and is
            // also still editable.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "140",
                CaptionBand = "Сумма налога в рублях",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCode = 3016,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1700),
                FieldDictName= BDFieldDict.ColumnValue3016,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    BColor = B2Color.Calculated

                }
            });
            // The code of the beneficial right to income comes from the dict_kfpd dictionary. This
            // is the last of the five columns with a DictKey: Col1, Col3, Col4, Col6 and Col17.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "150",
                CaptionBand = "Код фактического права на доход",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 3017,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1200),
                DictKey= "dict_kfpd",
                FieldDictName= BDFieldDict.ColumnValue3017,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // The four text columns from here to Col21 are left-aligned, unlike the centred
            // columns before them. This one and Col19 are the widest visible columns at 2700
            // twips.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "160",
                CaptionBand = "Основание применения пониженной ставки налога или освобождения от исчисления и удержания налога",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 3018,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(2700),
                FieldDictName= BDFieldDict.ColumnValue3018,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // The name of the Russian issuer of the securities, a free-text column with no
            // dictionary.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "170",
                CaptionBand = "Наименование российской организации - эмитента эмиссионных ценных бумаг",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 3019,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(2700),
                FieldDictName= BDFieldDict.ColumnValue3019,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // The issuer's INN is held as a String cell with the string editor, not as a numeric
            // type.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
                CaptionBand = "ИНН российской организации - эмитента эмиссионных ценных бумаг",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 3020,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1700),
                FieldDictName= BDFieldDict.ColumnValue3020,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // The issuer's KPP is the last visible column. Its ColumnCode is 3021, so the codes of
            // the hidden columns below continue from 3022.
            main.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "190",
                CaptionBand = "КПП российской организации - эмитента эмиссионных ценных бумаг",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 3021,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1200),
                FieldDictName = BDFieldDict.ColumnValue3021,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String

                }
            });
            #region Добавляем невидимые строки по 3022 в выгрузку

                        // Whether this column shows is read from B2LocalContext.IsVisibleAll when
                        // this line runs. A later change of that setting does not affect a model
                        // that is already built. FieldDictName is 0 instead of a BDFieldDict
                        // member. The 12-character caption differs between the seven hidden
                        // columns only in its last two digits.
                        main.BandColumns.Add(new B2BigGridBandColumn
                        {
                            Caption = "020002200020",
                            CaptionBand = "Невидимая колонка",
                            FieldName = "Col22",
                            IsUnbound = true,
                            NumberColumns = 22,
                            ColumnCode = 3022,
                            RowCount = 1,
                            Visible = B2LocalContext.IsVisibleAll,//Видимость всех колонок настройка
                            Width = VideoConvert.ConvertTwipsToPixels(2700),
                            FieldDictName = 0,
                            Properties = new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment = CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.String,
                            }
                        });
                        // Same setup as Col22. NumberColumns, ColumnCode and the caption's last
                        // two digits each go up by one.
                        main.BandColumns.Add(new B2BigGridBandColumn
                        {
                            Caption = "020002200021",
                            CaptionBand = "Невидимая колонка",
                            FieldName = "Col23",
                            IsUnbound = true,
                            NumberColumns = 23,
                            ColumnCode = 3023,
                            RowCount = 1,
                            Visible = B2LocalContext.IsVisibleAll,//Видимость всех колонок настройка
                            Width = VideoConvert.ConvertTwipsToPixels(2700),
                            FieldDictName = 0,
                            Properties = new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment = CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.String,
                            }
                        });
                        // Third hidden column, Col24 with code 3024. The caption ends in 22.
                        main.BandColumns.Add(new B2BigGridBandColumn
                        {
                            Caption = "020002200022",
                            CaptionBand = "Невидимая колонка",
                            FieldName = "Col24",
                            IsUnbound = true,
                            NumberColumns = 24,
                            ColumnCode = 3024,
                            RowCount = 1,
                            Visible = B2LocalContext.IsVisibleAll,//Видимость всех колонок настройка
                            Width = VideoConvert.ConvertTwipsToPixels(2700),
                            FieldDictName = 0,
                            Properties = new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment = CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.String,
                            }
                        });
                        // Fourth hidden column, Col25 with code 3025. It has the same width, type
                        // and alignment as the other hidden columns.
                        main.BandColumns.Add(new B2BigGridBandColumn
                        {
                            Caption = "020002200023",
                            CaptionBand = "Невидимая колонка",
                            FieldName = "Col25",
                            IsUnbound = true,
                            NumberColumns = 25,
                            ColumnCode = 3025,
                            RowCount = 1,
                            Visible = B2LocalContext.IsVisibleAll,//Видимость всех колонок настройка
                            Width = VideoConvert.ConvertTwipsToPixels(2700),
                            FieldDictName = 0,
                            Properties = new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment = CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.String,
                            }
                        });
                        // Fifth hidden column, Col26 with code 3026. Its visibility also follows
                        // IsVisibleAll.
                        main.BandColumns.Add(new B2BigGridBandColumn
                        {
                            Caption = "020002200024",
                            CaptionBand = "Невидимая колонка",
                            FieldName = "Col26",
                            IsUnbound = true,
                            NumberColumns = 26,
                            ColumnCode = 3026,
                            RowCount = 1,
                            Visible = B2LocalContext.IsVisibleAll,//Видимость всех колонок настройка
                            Width = VideoConvert.ConvertTwipsToPixels(2700),
                            FieldDictName = 0,
                            Properties = new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment = CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.String,
                            }
                        });
                        // Sixth hidden column, Col27 with code 3027. FieldDictName is 0, as in all
                        // the hidden columns.
                        main.BandColumns.Add(new B2BigGridBandColumn
                        {
                            Caption = "020002200025",
                            CaptionBand = "Невидимая колонка",
                            FieldName = "Col27",
                            IsUnbound = true,
                            NumberColumns = 27,
                            ColumnCode = 3027,
                            RowCount = 1,
                            Visible = B2LocalContext.IsVisibleAll,//Видимость всех колонок настройка
                            Width = VideoConvert.ConvertTwipsToPixels(2700),
                            FieldDictName = 0,
                            Properties = new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment = CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.String,
                            }
                        });
                        // The last column added is Col28 with code 3028. Its caption ends in 26,
                        // bringing the total to 28 appended columns.
                        main.BandColumns.Add(new B2BigGridBandColumn
                        {
                            Caption = "020002200026",
                            CaptionBand = "Невидимая колонка",
                            FieldName = "Col28",
                            IsUnbound = true,
                            NumberColumns = 28,
                            ColumnCode = 3028,
                            RowCount = 1,
                            Visible = B2LocalContext.IsVisibleAll,//Видимость всех колонок настройка
                            Width = VideoConvert.ConvertTwipsToPixels(2700),
                            FieldDictName = 0,
                            Properties = new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment = CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.String,
                            }
                        });
            #endregion

            // The new columns and the hidden RowNum were applied to the grid taken from
            // model.Controls. The model is returned together with that grid, and no other value is
            // returned.
            return model;
        }
    }
}
