/*
 * Builds the definition of one big-data report part: a grid of 23 band columns for invoice
 * records, captioned with form line codes 080 through 300. CreateModel first gets a base model
 * from AllModel.CreateAllModel. It passes the caller's code, name, hint and report parameters,
 * plus a fixed notice about when the section is filled. It then finds the grid control in that
 * model and appends the column definitions one after another. Each column pairs a field name ColN
 * with a position N, a column code (or a parent code with sub-codes), a dictionary field name and
 * cell properties for type, editability and editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.Controller.StandardReport;
using AllProperties = DrasaVex.Client.Main.ViewModel.AllProperties;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Static-only holder for the factory method; it declares no fields, so nothing carries over
    /// between calls.
    /// </summary>
    public class Nds_91_562
    {
        /// <summary>
        /// The four parameters go unchanged to CreateAllModel, and the method reads none of them
        /// itself. The result is that base model after the 23 columns have been added to its grid.
        /// Nothing here clears BandColumns before adding, so any columns the grid already holds are
        /// kept. Throughout the file, FieldName is always "Col" followed by the NumberColumns value
        /// (Col1/1 through Col23/23); inserting or removing a column means keeping that pairing and
        /// renumbering the columns after it.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // The notice says the section is meant to be filled only in a corrected declaration,
            // and that it is not exported for a primary declaration, in line with the format
            // approved by the FNS. The two sentences are joined with Environment.NewLine, so the
            // break follows the platform, for example "\r\n" on Windows.
            var hint = @"Данный раздел предназначен для заполнения только в уточненной декларации." + Environment.NewLine
            + @"Выгрузка раздела для первичной декларации не производится в соответствии с утвержденным ФНС форматом.";
            // The fixed notice goes in as an extra last argument beside the caller's partHint, so
            // both texts reach the model builder and neither replaces the other.
            var model = AllModel.CreateAllModel(partCode, partName, partHint, rp, hint);
            // CreateAllModel must return a model holding a control of type B2BigGrid that is a
            // B2BigGrid. If there is none, grid is null and the first Add throws
            // NullReferenceException. If the control is another type, the cast throws
            // InvalidCastException.
            B2BigGrid grid = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.F080,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "090",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 9100,
                SubColumnCode = new List<int>() { 9101 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = "VidOper",
                DialogKey = "VidOper",
                FieldDictName = BDFieldDict.F090,
                IsMutliSelectDict = true,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.F100,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.F110,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "120",
                CaptionBand = "Номер исправления счета-фактуры продавца",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 9104,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F120,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "130",
                CaptionBand = "Дата исправления счета-фактуры продавца",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 9105,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F130,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "140",
                CaptionBand = "Номер корректировочного счета-фактуры продавца",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 9106,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F140,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "150",
                CaptionBand = "Дата корректировочного счета-фактуры продавца",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 9107,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F150,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "160",
                CaptionBand = "Номер исправления корректировочного счета-фактуры продавца",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 9108,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F160,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "170",
                CaptionBand = "Дата исправления корректировочного счета-фактуры продавца",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 9109,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F170,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "180",
                CaptionBand = "Покупатель",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCodeCount = 9015,
                SubColumnCode = new List<int>() { 9016, 9017 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "180",
                FieldDictName = BDFieldDict.F180,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "190",
                CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCode = 9118,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F190,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col13 also has the caption "190" and holds the intermediary's KPP. It differs from
            // Col12 only by FieldName Col13, code 9119 and FieldDictName F190KPP. For that reason
            // the caption text cannot serve as a unique key for a column.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "190",
                CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 9119,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F190KPP,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Col14 covers two form lines, 200 and 210, in one grid column: the document
            // confirming tax payment. It has parent code 9110 with sub-codes 9111 and 9112. It is
            // read-only with the Dialog editor, and its DialogKey "200210" joins both line
            // numbers. Only F200 is given as its dictionary name.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "200, 210",
                CaptionBand = "Документ, подтверждающий оплату налога",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCodeCount = 9110,
                SubColumnCode = new List<int>() { 9111, 9112 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "200210",
                FieldDictName = BDFieldDict.F200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "220",
                CaptionBand = "Код валюты по ОКВ",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCode = 9121,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F220,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "230",
                CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCode = 9122,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F230,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "240",
                CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в рублях и копейках",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 9123,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F240,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "250",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 18%",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 9124,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F250,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "260",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 10%",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 9125,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F260,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "270",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 0%",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 9126,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F270,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "280",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 18%",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 9128,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F280,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "290",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 10%",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 9129,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F290,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "300",
                CaptionBand = "Стоимость продаж, освобождаемых от налога, по счету-фактуре, разница стоимости по корректировочному счету-фактуре в рублях и копейках",
                FieldName = "Col23",
                IsUnbound = true,
                NumberColumns = 23,
                ColumnCode = 9127,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.F300,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // The returned model is the same object CreateAllModel produced. The columns added
            // through grid are reached by looking up the BigDataGrid entry in its Controls.
            return model;
        }
    }
}
