/*
 * Builds the view model for one report section as an editable big-data grid with 24 columns.
 * CreateModel asks AllModel.CreateAllModel for a base model, passing the section code, name, hint
 * and parameters along with a fixed text label. It then finds the grid control inside that model
 * and appends the columns in display order. Each column ties a caption and band title to a field
 * name, a column code or code group, and a BDFieldDict entry. No state is kept between calls, and
 * the caller gets back the model object that CreateAllModel returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Has no fields or instance members, so all of its work happens inside the static CreateModel.
    /// </summary>
    public class Nds_91_656
    {
        /// <summary>
        /// Returns a model whose grid gains 24 band columns. partCode, partName, partHint and rp
        /// are not read here. They go unchanged to CreateAllModel, so any checks or defaults for
        /// them are whatever that builder applies. Every column and property set is created with
        /// new inside this method, so two calls give two models whose columns share no objects.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // The label says, in Russian, that this section is filled in only in a corrected
            // declaration. It also says the section is not exported for a primary declaration, in
            // line with the format approved by the Federal Tax Service. Environment.NewLine joins
            // the two sentences, so the line break is CRLF on Windows and LF elsewhere. The text
            // is only passed on as a label, and nothing in this method checks which kind of
            // declaration is being built.
            var tooltip = "Данный раздел предназначен для заполнения только в уточненной декларации." + Environment.NewLine +
                          "Выгрузка раздела для первичной декларации не производится в соответствии с утвержденным ФНС форматом.";

            // textLabel is passed by name, so any other optional parameters of CreateAllModel keep
            // their defaults. The model it returns must already hold the grid control that the
            // next statement looks for.
            var allModel = AllModel.CreateAllModel(partCode, partName, partHint, rp, textLabel: tooltip);
            // The builder must put a grid control into Controls. If it does not, FirstOrDefault
            // returns null and the first BandColumns.Add below throws a NullReferenceException.
            // The cast also needs that control to be a B2BigGrid, or an
            // InvalidCastException is thrown here.
            var grid = (B2BigGrid) allModel.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // Column 080 sets the numbering that every later column follows. FieldName "ColN" and
            // NumberColumns N both equal the column's place in the order of Add calls, here 1.
            // Inserting a column in the middle means renumbering both values for all the columns
            // after it to keep that match. This is the only column 100 wide and the only one with
            // RowCount 5. A single ColumnCode, here 9130, marks a plain column, unlike the grouped
            // columns further down.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_91_f56_080,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Column 090 is the first of four grouped columns. These use ColumnCodeCount plus a
            // SubColumnCode list instead of a single ColumnCode, here 9100 with one sub code,
            // 9101. It is the only column with a DictKey and the only one with IsMutliSelectDict
            // set, and its DictKey and DialogKey share the value "VidOper". IsReadOnly is true, so
            // the cell itself cannot be edited, and the dictionary and dialog keys are the only
            // other inputs this column declares.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 9100,
                SubColumnCode = new List<int> {9101},
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = "VidOper",
                DialogKey = "VidOper",
                FieldDictName = BDFieldDict.Nds_91_f56_090,
                IsMutliSelectDict = true,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Column 100 is a plain editable text column with code 9102. The invoice number and
            // date columns from here through 170 use codes 9102 to 9109 in caption order, with
            // only column 115 breaking into that run.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_91_f56_100,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Column 110 pairs CellTypeEnum.Date with the DateTime editor. Columns 130, 150 and
            // 170 use the same pairing, and each of them follows the number column it belongs to.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_91_f56_110,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            // Column 115 is grouped, with ColumnCodeCount 9131 and sub code 9132, and carries
            // DialogKey "115". Unlike the other grouped columns it keeps IsReadOnly false, so its
            // cell can also be typed into directly. Its codes fall outside the 9102 to 9109 run
            // used by its neighbours, so a code cannot be worked out from a column's position.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "115",
                CaptionBand = "Регистрационный номер таможенной декларации",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCodeCount = 9131,
                SubColumnCode = new List<int> {9132},
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "115",
                FieldDictName = BDFieldDict.Nds_91_f56_115,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Columns 120 and 130 hold the correction number and date of the seller's invoice and
            // continue the code run with 9104 and 9105.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_91_f56_120,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Column 130 is the date half of the correction pair and uses the same Date type and
            // DateTime editor as 110.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_91_f56_130,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            // Columns 140 and 150 describe the seller's corrective invoice with codes 9106 and
            // 9107. The text-then-date layout repeats the invoice pair above.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_91_f56_140,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Column 150 is the date of the corrective invoice. Only the caption, field name, code
            // and dictionary entry differ from the other date columns.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_91_f56_150,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            // Columns 160 and 170 hold the correction of the corrective invoice. Their codes, 9108
            // and 9109, end the run that began at 9102.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_91_f56_160,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Column 170 is the last date column. Every column from here on is text or money.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_91_f56_170,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            // Column 180 holds the buyer as a grouped column under count code 9015 with two sub
            // codes, 9016 and 9017, so one displayed cell stands for two underlying codes. It is
            // read-only and has DialogKey "180". Its three codes are the only ones in this section
            // below 9100.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
                CaptionBand = "Покупатель",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCodeCount = 9015,
                SubColumnCode = new List<int> {9016, 9017},
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "180",
                FieldDictName = BDFieldDict.Nds_91_f56_180,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // This column and the next are both captioned "190" and split the intermediary's
            // identifiers into INN (Col13, code 9118) and KPP (Col14, code 9119). Because the
            // captions are the same, only CaptionBand, FieldName, the code and FieldDictName tell
            // the two apart. The KPP column uses the dictionary entry ending in 191.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_91_f56_190,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Code 9119 directly follows the INN column's 9118. Both columns are editable text, so
            // either value is entered straight into the cell.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_91_f56_191,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Column "200, 210" puts two form lines into one cell: count code 9110 with sub codes
            // 9111 and 9112. Its DialogKey "200210" is the caption with the comma and space
            // removed, and its FieldDictName names both lines. It is read-only like 090 and 180.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "200, 210",
                CaptionBand = "Документ, подтверждающий оплату налога",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCodeCount = 9110,
                SubColumnCode = new List<int> {9111, 9112},
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "200210",
                FieldDictName = BDFieldDict.Nds_91_f56_200_210,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Column 220 is editable text with code 9121 and holds the currency code named in its
            // band caption. That is the currency in which column 230 is stated.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_91_f56_220,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // From 230 onward every column is a monetary amount, typed
            // CellTypeEnum.MoneyWithFraction while its editor stays CellEditorTypeEnum.String.
            // Column 230 is stated in the invoice currency, and 240 states the same kind of value
            // in rubles and kopecks.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "230",
                CaptionBand =
                    "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 9122,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_91_f56_230,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Column 240 takes code 9123, right after 230's 9122. Its width, alignment and
            // editability are the same as the other money columns.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "240",
                CaptionBand =
                    "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в рублях и копейках",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 9123,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_91_f56_240,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Columns 250, 260 and 270 hold taxable sales without tax at the 18, 10 and 0 percent
            // rates, with codes 9124, 9125 and 9126. Columns 250 and 270 set RowCount 3, while 260
            // between them sets 1.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "250",
                CaptionBand =
                    "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 18%",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 9124,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_91_f56_250,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Column 260 covers the 10 percent rate with code 9125. Apart from its caption, field,
            // code and RowCount, it is set up like 250.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "260",
                CaptionBand =
                    "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 10%",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 9125,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_91_f56_260,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Column 270 covers the 0 percent rate with code 9126 and has the same RowCount of 3
            // as 250.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "270",
                CaptionBand =
                    "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 0%",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 9126,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_91_f56_270,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Columns 280 and 290 hold the tax amounts at 18 and 10 percent, with codes 9128 and
            // 9129. No column in this section holds a tax amount at the 0 percent rate.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "280",
                CaptionBand =
                    "Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 18%",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 9128,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_91_f56_280,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Column 290 uses code 9129, the highest single ColumnCode in the section apart from
            // 9130 on the first column.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "290",
                CaptionBand =
                    "Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 10%",
                FieldName = "Col23",
                IsUnbound = true,
                NumberColumns = 23,
                ColumnCode = 9129,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_91_f56_290,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Column 300, tax-exempt sales, is added last yet uses code 9127. That value sits
            // between the 0 percent sales code 9126 and the 18 percent tax code 9128, so codes
            // follow their own numbering rather than the order of columns. Col24 and NumberColumns
            // 24 close the run from 1 to 24.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "300",
                CaptionBand =
                    "Стоимость продаж, освобождаемых от налога, по счету-фактуре, разница стоимости по корректировочному счету-фактуре в рублях и копейках",
                FieldName = "Col24",
                IsUnbound = true,
                NumberColumns = 24,
                ColumnCode = 9127,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_91_f56_300,
                Properties = new ViewModel.AllProperties.B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Nothing else in the model is changed here. The grid found above now carries the 24
            // columns, appended after any band columns the builder had already put there.
            return allModel;
        }
    }
}
