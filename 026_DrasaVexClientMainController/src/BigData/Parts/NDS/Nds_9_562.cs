/*
 * Builds the model for a section-9 part by creating the standard part model, finding its big-data
 * grid by control type and appending twenty-three unbound band columns, Col1 to Col23, in display
 * order. Twenty of these columns each carry a single ColumnCode and are editable. The other three
 * (Col2, Col11, Col14) instead carry a ColumnCodeCount with a SubColumnCode list, are read-only,
 * and get their values through a dictionary or dialog key. Date columns pair a Date cell with the
 * DateTime editor, and the amount columns Col16 to Col23 use MoneyWithFraction cells.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Holds only the static factory below and has no fields, so separate calls do not depend on
    /// each other through this class.
    /// </summary>
    public class Nds_9_562
    {
        /// <summary>
        /// Takes no cell id: nothing here sets CellId or Caption on the grid, so both keep whatever
        /// CreateAllModel gave them.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // The model has to exist first since the grid is one of its controls; partCode,
            // partName, partHint and rp pass straight through.
            var allPart = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            // Picks the first control whose Type is BigDataGrid and casts it: with no such control
            // grid is null and the first Add throws NullReferenceException, and a matching control
            // of another class makes the cast throw InvalidCastException.
            var grid = (B2BigGrid)allPart.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            // Col1, column 005, is an editable string with ColumnCode 9030 and is the only column
            // 100 wide and with RowCount 5; every column in this grid is IsUnbound, while the
            // buyer grids mark theirs bound.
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
                FieldDictName = BDFieldDict.XM9_STR_NUM,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col2, column 010, is the first grouped column: ColumnCodeCount 9000 with the single
            // sub code 9001 replaces a ColumnCode. It is read-only in the cell and takes its value
            // through the "VidOper" dictionary and dialog keys, with IsMutliSelectDict set to
            // true.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "010",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 9000,
                SubColumnCode = new List<int>() { 9001 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = "VidOper",
                DialogKey = "VidOper",
                FieldDictName = BDFieldDict.XM9_DICT_KOD_VIDOPER,
                IsMutliSelectDict = true,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col3, column 020, opens a run of plain editable columns whose ColumnCode rises by
            // one per column, from 9002 here to 9009 at Col10.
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
                FieldDictName = BDFieldDict.XM9_TXT_NSCHFDOPPRSVYAVIS,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col4, column 030, is the seller invoice date: a Date cell with the DateTime editor,
            // the pairing used by all four date columns (Col4, Col6, Col8 and Col10).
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
                FieldDictName = BDFieldDict.XM9_DAT_DATSCHFDOPPRSOST,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Col5, column 040, holds the correction number of the seller invoice with ColumnCode
            // 9004; its date follows in Col6, and the same number-then-date order repeats for the
            // corrective invoice (Col7, Col8) and its correction (Col9, Col10).
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "040",
                CaptionBand = "Номер исправления счета-фактуры продавца",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 9004,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_TXT_NISPRSCHFDOPPR,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col6, column 050, is the date of that correction, with ColumnCode 9005 and the same
            // setup as Col4.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "050",
                CaptionBand = "Дата исправления счета-фактуры продавца",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 9005,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_DAT_DATISPRSCHFD,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Col7, column 060, is the number of the seller's corrective invoice, an editable
            // string with ColumnCode 9006.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "060",
                CaptionBand = "Номер корректировочного счета-фактуры продавца",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 9006,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_TXT_NKSFDOPPR,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col8, column 070, is that corrective invoice's date, ColumnCode 9007, again a Date
            // cell with the DateTime editor.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "070",
                CaptionBand = "Дата корректировочного счета-фактуры продавца",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 9007,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_DAT_DATKSFDOPPR,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Col9, column 080, is the correction number of the corrective invoice, ColumnCode
            // 9008.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "080",
                CaptionBand = "Номер исправления корректировочного счета-фактуры продавца",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 9008,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_TXT_NISPRKSFDOPPR,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col10, column 090, is the date of that correction, ColumnCode 9009, the last code of
            // the 9002 to 9009 run.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = "Дата исправления корректировочного счета-фактуры продавца",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 9009,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_DAT_DATISPRKSF,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Col11, column 100, is the buyer: a grouped column with ColumnCodeCount 9015 and sub
            // codes 9016 and 9017. It is read-only in the cell and uses the Dialog editor under
            // DialogKey "100", binding to XM9_TXT_NAIMDOLJLIC.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "Покупатель",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCodeCount = 9015,
                SubColumnCode = new List<int>() { 9016, 9017 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "100",
                FieldDictName = BDFieldDict.XM9_TXT_NAIMDOLJLIC,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });
            // Col12, column 110, is the intermediary's INN, an editable string with ColumnCode
            // 9018; Col13 shares the caption "110" for the KPP, so this form line spans two grid
            // columns.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCode = 9018,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_KOD_INNPOSR,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 9019,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_KOD_KPPPOSR,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col14 covers two form lines at once, captioned "120, 130" with DialogKey "120130".
            // Like Col11 it is read-only, uses the Dialog editor and groups codes through
            // ColumnCodeCount 9010 with sub codes 9011 and 9012.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120, 130",
                CaptionBand = "Документ, подтверждающий оплату налога",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCodeCount = 9010,
                SubColumnCode = new List<int>() { 9011, 9012 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "120130",
                FieldDictName = BDFieldDict.XM9_TXT_DOCUP,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });
            // Col15, column 140, holds the currency code under ColumnCode 9021; unlike Col2 it has
            // no DictKey or DialogKey, so it stays an ordinary editable string.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "140",
                CaptionBand = "Код валюты по ОКВ",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCode = 9021,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_DZ_KEY_INF_WA,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col16, column 150, is the first of eight amount columns (Col16 to Col23), each with
            // a MoneyWithFraction cell but the plain String editor, editable and left-aligned;
            // this one holds the value in the invoice currency under ColumnCode 9022.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "150",
                CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCode = 9022,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_TXT_STOIMPROD,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col17, column 160, is the same sales value in roubles and kopecks, ColumnCode 9023.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "160",
                CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в рублях и копейках",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 9023,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_TXT_STOIMPRODRUB,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col18, column 170, holds taxable sales at the 18% rate under ColumnCode 9024; it and
            // Col20 are the only columns with RowCount 3.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "170",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 18%",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 9024,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_TXT_STOIMPRODNDS18,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col19, column 180, holds taxable sales at 10% under ColumnCode 9025, with RowCount
            // back at 1.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 10%",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 9025,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_TXT_STOIMPRODNDS10,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col20, column 190, holds sales at 0% under ColumnCode 9026, with RowCount 3 like
            // Col18.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "190",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 0%",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 9026,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_TXT_STOIMPRODNDS0,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col21, column 200, holds the tax amount at 18% under ColumnCode 9028.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "200",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 18%",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 9028,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_TXT_SUMNDSND18,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col22, column 210, holds the tax amount at 10% under ColumnCode 9029.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "210",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 10%",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 9029,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_TXT_SUMNDSND10,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col23, column 220, holds exempt sales and is the last column. Its ColumnCode 9027
            // falls between the codes of Col20 and Col21, so from Col20 on the codes no longer
            // follow column order, while FieldName and NumberColumns still do.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "220",
                CaptionBand = "Стоимость продаж, освобождаемых от налога, по счету-фактуре, разница стоимости по корректировочному счету-фактуре в рублях и копейках",
                FieldName = "Col23",
                IsUnbound = true,
                NumberColumns = 23,
                ColumnCode = 9027,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_TXT_STOIMPRODOSV,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // The whole model is returned; the grid found above is one of its controls, so the
            // added columns reach the caller through this model.
            return allPart;
        }
    }
}
