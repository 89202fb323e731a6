/*
 * Builds the model of one report section shown as a big-data grid. A single static factory gets a
 * base part from AllModel.CreateAllModel and then appends a fixed list of band columns to the grid
 * control inside it. The ReportParams decide one thing only: the notice text handed to the base
 * builder, which is filled in when CorrectionNumber is zero and otherwise left as first assigned.
 * The columns never depend on the inputs. Each column entry binds a caption and band label to a
 * ColN field name, a numeric code or code group, a BDFieldDict entry, and cell type, alignment,
 * editor and read-only settings.
 */
#region NameSpaces

using System;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.Controller.StandardReport;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Holds no fields and only the static CreateModel, so no state is shared between calls and
    /// callers reach it through the class name without creating an instance. The whole layout of
    /// this section lives in that one method, so adding, removing or reordering a column means
    /// editing its entry there and nowhere else in this class.
    /// </summary>
    public class Nds_91_1054
    {
        #region CreateModel
        /// <summary>
        /// Builds and returns the part model in three steps. It chooses the notice text from rp,
        /// passes partCode, partName, partHint, rp and that text to AllModel.CreateAllModel, then
        /// adds 31 band columns to the first BigDataGrid control of the result. The three strings
        /// are not read here and only flow into the base builder. rp is read once here, for its
        /// CorrectionNumber, and is also forwarded. A null rp would fail at that read, before the
        /// base builder is ever called.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode,
            string partName, string partHint, ReportParams rp)
        {
            #region ModelDesc

            // Starts empty and is replaced only in the branch below. Either way, this variable is
            // the value passed as the last argument to CreateAllModel, so the base builder
            // receives the notice only when the condition holds and the initial value in every
            // other case.
            string disableText = "";

            // The test is exact equality with zero. Worked cases: a CorrectionNumber of 0 takes
            // the branch and sets the notice; 1, 2 or any other value, negative ones included,
            // skips it and leaves the text as first assigned. Nothing else in rp affects which
            // text is chosen, and the columns added further down are identical in both cases.
            if (rp.CorrectionNumber == 0)
            {
                // The notice has two parts joined by Environment.NewLine, so its line break
                // follows the running platform's convention, for instance a carriage return plus
                // line feed on Windows. The first part says the section is filled in only for a
                // corrected declaration. The second says the section is not exported for a primary
                // declaration under the format set by the tax authority. The verbatim prefix on
                // the second literal changes nothing here, because that literal holds no
                // backslashes or quotes.
                disableText = "Данный раздел предназначен для заполнения только в уточненной декларации."
                              + Environment.NewLine + @"Выгрузка раздела для первичной декларации не производится в соответствии с утвержденным ФНС форматом.";
            }

            #endregion

            #region AllModel

            // The base builder receives every input plus the chosen notice, and the object it
            // returns is the same b this method returns at the end. Everything below assumes that
            // b.Controls already holds a control whose Type is ControlTypeEnum.BigDataGrid and
            // that this control is a B2BigGrid. The specific section that follows only appends
            // columns to that grid; it does not create the grid or any other control.
            B2ReportBigPart b =
                AllModel.CreateAllModel(partCode, partName, partHint, rp, disableText);

            #endregion

            #region Специфика

            // FirstOrDefault stops at the first control whose Type is BigDataGrid, so if the base
            // model held several, only the first would receive the columns below. If none matches,
            // table is null and the first BandColumns.Add throws; if the match is not a B2BigGrid,
            // the explicit cast throws instead. Both are preconditions on what CreateAllModel
            // produces. In every entry below, FieldName ColN matches NumberColumns N, and
            // IsUnbound and Visible are true. List order differs from N: for example, Col25 is
            // added between Col4 and Col6.
            B2BigGrid table = (B2BigGrid)b.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // 11 Порядковый номер записи
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "080",
                CaptionBand = @"Порядковый номер записи",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 9130,
                RowCount = 5,
                Visible = true,
                Width = 100,
                FieldDictName = BDFieldDict.UvcPokSECHisN,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 12 Код вида операции
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = @"Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 9100,
                SubColumnCode = new List<int>() { 9101 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = @"VidOper",
                DialogKey = @"VidOper",
                FieldDictName = BDFieldDict.UvcPokSECVidOper,
                IsMutliSelectDict = true,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 13Номер счета-фактуры продавца
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = @"Номер счета-фактуры продавца",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 9102,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECNomSFPer,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 14 Дата счета-фактуры продавца
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                CaptionBand = @"Дата счета-фактуры продавца",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 9103,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECDatSFPer,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            // 20 Код вида товаров
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "116",
                CaptionBand = @"Код вида товаров",
                FieldName = "Col25",
                IsUnbound = true,
                NumberColumns = 25,
                ColumnCodeCount = 9134,
                SubColumnCode = new List<int>() { 9135 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "116",
                FieldDictName = BDFieldDict.UvcPokSECVidPost,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Combobox
                }
            });

            // 15 Номер исправления счета-фактуры продавца
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                CaptionBand = @"Номер исправления счета-фактуры продавца",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 9104,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECNomIspSFPer,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 16 Дата исправления счета-фактуры продавца
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "130",
                CaptionBand = @"Дата исправления счета-фактуры продавца",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 9105,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECDatIspSFPer,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            // 17Номер корректировочного счета-фактуры продавца
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "140",
                CaptionBand = @"Номер корректировочного счета-фактуры продавца",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 9106,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECNomKSFPer,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 18 Дата корректировочного счета-фактуры продавца
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "150",
                CaptionBand = @"Дата корректировочного счета-фактуры продавца",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 9107,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECDatKSFPer,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            // 19 Номер исправления корректировочного счета-фактуры продавца
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "160",
                CaptionBand = @"Номер исправления корректировочного счета-фактуры продавца",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 9108,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECNomIspKSFPer,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 20 Дата исправления корректировочного счета-фактуры продавца
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "170",
                CaptionBand = @"Дата исправления корректировочного счета-фактуры продавца",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCode = 9109,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECDatIspKSFPer,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            // 21 Покупатель
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
                CaptionBand = @"Покупатель",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCodeCount = 9115,
                SubColumnCode = new List<int>() { 9116, 9117 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "180",
                FieldDictName = BDFieldDict.UvcPokSECNaimPok,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Combobox
                }
            });

            // 22 ИНН посредника (комиссионера, агента, экспедитора, застройщика)
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "190",
                CaptionBand = @"ИНН посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 9118,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECINNSredn,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 23 КПП посредника (комиссионера, агента, экспедитора,застройщика)
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "190",
                CaptionBand = @"КПП посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCode = 9119,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECKPPSredn,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            
            // 24 Документ, подтверждающий оплату налога
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "200, 210",
                CaptionBand = @"Документ, подтверждающий оплату налога",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCodeCount = 9110,
                SubColumnCode = new List<int>() { 9111, 9112 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "200210",
                FieldDictName = BDFieldDict.UvcPokSECNPodtvOpl,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Combobox
                }
            });
            
            // The currency code column follows the single-code shape used by most entries: one
            // ColumnCode, here 9121, no SubColumnCode list, and an editable plain string editor.
            // The other shape, used by Col2, Col25, Col12, Col15 and Col28, sets ColumnCodeCount
            // plus a SubColumnCode list and a DialogKey. For example, Col12 uses 9115 with 9116
            // and 9117. Of those five, only Col25 is not read-only. This entry is 200 wide with a
            // RowCount of 1, like most others, whereas Col1 is 100 wide with RowCount 5, and
            // Col26, Col19 and Col21 use 3.
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "220",
                CaptionBand = @"Код валюты по ОКВ",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCode = 9121,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECKodValut,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 25 Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "230",
                CaptionBand = @"Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 9122,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECStPrValNB,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 26 Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в рублях и копейках
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "240",
                CaptionBand = @"Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в рублях и копейках",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 9123,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECStPrVal,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 27 Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 20%
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "250",
                CaptionBand = @"Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 20%",
                FieldName = "Col26",
                IsUnbound = true,
                NumberColumns = 26,
                ColumnCode = 9136,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECStPrNal20,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 29 Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 18%
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "255",
                CaptionBand = @"Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 18%",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 9124,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECStPrNal18,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 28 Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 10%
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "260",
                CaptionBand = @"Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 10%",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 9125,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECStPrNal10,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 30 Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 7%
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "261",
                CaptionBand = @"Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 7%",
                FieldName = "Col29",
                IsUnbound = true,
                NumberColumns = 29,
                ColumnCode = 9145,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SECStPrN7,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 30 Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 5%
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "262",
                CaptionBand = @"Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 5%",
                FieldName = "Col30",
                IsUnbound = true,
                NumberColumns = 30,
                ColumnCode = 9146,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SECStPrN5,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 31 Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 0%
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "270",
                CaptionBand = @"Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 0%",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 9126,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECStPrNal0,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 32 Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 20%
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "280",
                CaptionBand = @"Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 20%",
                FieldName = "Col27",
                IsUnbound = true,
                NumberColumns = 27,
                ColumnCode = 9137,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECSumNal20,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 33 Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 18%
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "285",
                CaptionBand = @"Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 18%",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 9128,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECSumNal18,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 34 Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 10%
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "290",
                CaptionBand = @"Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 10%",
                FieldName = "Col23",
                IsUnbound = true,
                NumberColumns = 23,
                ColumnCode = 9129,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECSumNal10,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 35 Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 7%
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "291",
                CaptionBand = @"Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 7%",
                FieldName = "Col31",
                IsUnbound = true,
                NumberColumns = 31,
                ColumnCode = 9147,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SECSumNalN7,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 36 Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 5%
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "292",
                CaptionBand = @"Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 5%",
                FieldName = "Col32",
                IsUnbound = true,
                NumberColumns = 32,
                ColumnCode = 9148,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SECSumNalN5,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 37 Стоимость продаж, освобождаемых от налога, по счету-фактуре, разница стоимости по корректировочному счету-фактуре в рублях и копейках
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "300",
                CaptionBand = @"Стоимость продаж, освобождаемых от налога, по счету-фактуре, разница стоимости по корректировочному счету-фактуре в рублях и копейках",
                FieldName = "Col24",
                IsUnbound = true,
                NumberColumns = 24,
                ColumnCode = 9127,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.UvcPokSECStPrBez,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // 38 Информация по прослеживаемости товаров
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "301-304",
                CaptionBand = @"Информация по прослеживаемости товаров",
                FieldName = "Col28",
                IsUnbound = true,
                NumberColumns = 28,
                ColumnCodeCount = 9140,
                SubColumnCode = new List<int>() { 9141, 9142, 9143, 9144 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "Trace",
                FieldDictName = BDFieldDict.UvcPokSEC_Mark_NM,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Combobox
                }
            });

            #endregion

            // By this point the grid has 31 added entries. No numeric value repeats among their
            // ColumnCode, ColumnCodeCount and SubColumnCode values, which span 9100 to 9148, so a
            // new entry keeps that by taking an unused code. Cell typing falls into groups. The
            // four date entries, Col4, Col7, Col9 and Col11, use centred Date cells with a
            // DateTime editor. The amount entries, Col17 through Col32 except Col25 and Col28, use
            // right-aligned Integer cells with a string editor. Col1 is a right-aligned string.
            return b;
        }

        #endregion
    }
}
