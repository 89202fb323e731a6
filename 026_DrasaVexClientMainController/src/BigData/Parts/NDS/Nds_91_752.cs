using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Holds only a static factory and keeps no state, so each call builds a new, independent part.
    /// </summary>
    public class Nds_91_752
    {
        /// <summary>
        /// partCode, partName, partHint and rp are only passed on to AllModel.CreateAllModel and
        /// are not read again here. The caller gets the whole part, unlike Nds_91_d116.CreateModel,
        /// which hands back only its grid.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // The notice says the section is filled in only in a corrected declaration and is not
            // exported for a primary one, in line with the approved format. Environment.NewLine
            // splits it into two lines on the current platform. It is built fresh on each call and
            // handed to CreateAllModel as its fifth argument.
            string fillInUpdatedDeclaration =
                   "Данный раздел предназначен для заполнения только в уточненной декларации." + Environment.NewLine +
                   "Выгрузка раздела для первичной декларации не производится в соответствии с утвержденным ФНС форматом.";
            // This overload takes the notice text. Nds_91_d116 uses the four-argument form without
            // it.
            B2ReportBigPart model = AllModel.CreateAllModel(partCode, partName, partHint, rp, fillInUpdatedDeclaration);

                  var table = model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid) as B2BigGrid;
                  

            // 080
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_80,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 090
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 9100,
                SubColumnCode = new List<int>{9101},
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = "VidOper",
                DialogKey = "VidOper",
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_90,
                IsMutliSelectDict = true,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 100
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_100,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 110
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_110,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // 115
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_115,

                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 116
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "116",
                CaptionBand = "Код вида товаров",
                FieldName = "Col25",
                IsUnbound = true,
                NumberColumns = 25,
                ColumnCodeCount = 9134,
                SubColumnCode = new List<int> {9135},
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "116",
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_116,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 120
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_120,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 130
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_130,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // 140
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_140,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 150
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_150,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // 160
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_160,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 170
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_170,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // 180
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_180,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 190
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_190,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 190
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_191,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 200, 210
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_200,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 220
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_220,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 230
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_230,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 240
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_240,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 250
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "250",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 20%",
                FieldName = "Col26",
                IsUnbound = true,
                NumberColumns = 26,
                ColumnCode = 9136,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_250,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 255
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "255",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 18%",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 9124,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_255,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 260
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "260",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 10%",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 9125,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_260,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 270
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "270",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 0%",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 9126,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_270,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 280
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_280,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 285
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_285,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 290
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_290,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // 300
            table.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Fld9template52_Ctrl_300,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // The part goes back with its grid holding 27 band columns, all unbound and visible.
            // Five of them (090, 115, 116, 180, 200/210) carry ColumnCodeCount with SubColumnCode
            // instead of ColumnCode, plus a DialogKey. Three of those (090, 180, 200/210) are
            // read-only in the cell, and only 090 has a DictKey with multi-select. Date columns
            // use a DateTime editor, amount columns are Decimal with a String editor, and RowCount
            // is 5 for 080, 3 for 250, 255 and 270, and 1 elsewhere.
            return model;
        }
    }
}
