/*
 * Builds the grid part model for one big-data report section. It takes the shared base model from
 * AllModel.CreateAllModel and appends 32 band columns to the first big-data grid in that model.
 * Each column links a caption code and a Russian description to an unbound field name, numeric
 * column codes, a dictionary field and cell editing properties. Control runs once from top to
 * bottom: base model, grid lookup, a fixed sequence of Add calls, then the same model is returned.
 * The class has no fields, so calls share no state here.
 */
using Csla;
using DevExpress.Data;
using Unity;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Export.Excel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System;
using System.Resources;
using System.IO.Compression;
using System.Windows.Forms;
using DrasaVex.Client.Exchange.Excel;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Holds only the static factory below and declares no fields, so separate calls to CreateModel
    /// share nothing inside this class.
    /// </summary>
    public class Nds_9_1084
    {
        /// <summary>
        /// partCode, partName, partHint and rp are passed unchanged to AllModel.CreateAllModel and
        /// are used nowhere else. The column setup below is therefore identical for any arguments,
        /// and only the base model's own content can vary with them.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // The base model supplies the controls, including the grid found next. This method
            // removes nothing from the base model; it only adds columns to that grid.
            B2ReportBigPart model = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            // The grid is taken as the first control of type B2BigGrid and cast with no check, so if
            // the base model has no grid, the first Add below throws a NullReferenceException; if
            // it has several, only the first receives these columns.
            B2BigGrid grid = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // Caption 005 is the record sequence number. Every column in this file follows one
            // convention: FieldName is "Col" plus the NumberColumns value (Col1 with 1 here), so
            // changing one without the other breaks that match. This is the only column with Width
            // 100 and RowCount 5; all others use width 200.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.CursNalog,
                Properties = new B2BigColProperties(){
                    Type = CellTypeEnum.Decimal, 
                    IsReadOnly = false, 
                    Alignment = CellAlignmentEnum.Center, 
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 010 is the operation kind code. Instead of a single ColumnCode it sets
            // ColumnCodeCount with a SubColumnCode list, which is the shape of the composite
            // columns in this file (9000 with sub code 9001 here). It is the only column with a
            // DictKey, with DictKey and DialogKey both "VidOper" and multi-select on, while the
            // cell is marked read-only.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.FormatNal,
                IsMutliSelectDict = true,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 020 is the seller invoice number, bound by the single code 9002. Its type is
            // Decimal while its editor is String. The number and identifier columns below repeat
            // this Decimal-plus-String pairing, so check both properties together when changing
            // either.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.CursDNalog,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 030 is the seller invoice date. The Date type with the DateTime editor is
            // the combination used by all four date columns (030, 050, 070, 090). Right alignment
            // is set only here; the other date columns are centred.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.OsnNalog,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            // Caption 036 is the goods kind code. It is fifth in the list although its field is
            // Col25, because columns are added in caption order and not by NumberColumns. It is a
            // composite: code 9034, sub code 9035, dialog key "036", with a Memo editor. Unlike
            // the other dialog-driven composites, it is not read-only.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                FieldName = "Col25",
                Visible = true,
                Caption = "036",
                IsUnbound = true,
                NumberColumns = 25,
                ColumnCodeCount = 9034,
                SubColumnCode = new List<int>() { 9035 },
                RowCount = 1,
                Width = 200,
                CaptionBand = "Код вида товаров",
                DialogKey = "036",
                FieldDictName = BDFieldDict.SchFakt,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });

            // Caption 040 is the seller invoice correction number, with single code 9004. From
            // here through caption 090 the columns alternate number and date for correction,
            // adjustment invoice and adjustment correction, with codes rising one by one from 9004
            // to 9009.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Itogall,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 050 is the correction date, with code 9005, one above the number column
            // before it, which keeps the number/date pairing in code order.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.KppMarket,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            // Caption 060 is the adjustment invoice number, with code 9006. Like the other number
            // columns it is Decimal with a String editor.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.SchFact,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 070 is the adjustment invoice date, with code 9007, and is a centred date
            // column.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.KodReg,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            // Caption 080 is the correction number of the adjustment invoice, with code 9008.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.KurrNalog,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 090 is the correction date of the adjustment invoice. Its code 9009 closes
            // the 9004 to 9009 run.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.KorSumP,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            // Caption 100 is the buyer, a composite with code 9015 and two sub codes, 9016 and
            // 9017. It is opened through dialog key "100" and shown read-only in a Memo editor.
            // The later composites 120/130, 135/137 and 221-224 share this pattern.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "100",
                CaptionBand = "Покупатель",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCodeCount = 9015,
                SubColumnCode = new List<int>() { 9016, 9017 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "100",
                FieldDictName = BDFieldDict.SumAkcIt,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });

            // Caption 110 is the intermediary INN (commission agent, agent, forwarder, developer),
            // with single code 9018.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.Vozvrat,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // This column shares caption "110" with the column above and holds the intermediary
            // KPP. Captions are therefore not unique across columns; the two columns differ by
            // FieldName Col14 and code 9019.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.NTD,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Captions 120 and 130 are combined in one column for the tax payment document. It is
            // a composite with code 9010, sub codes 9011 and 9012, and dialog key "120130", which
            // is the caption digits joined without the comma.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "120, 130",
                CaptionBand = "Документ, подтверждающий оплату налога",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCodeCount = 9010,
                SubColumnCode = new List<int>() { 9011, 9012 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "120130",
                FieldDictName = BDFieldDict.NomPor,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });

            // Captions 135 and 137 hold the seller invoice issued earlier on receipt of full or
            // partial payment. It is a composite with code 9051, sub codes 9052 and 9053, and
            // dialog key "dSFPrevDoc". Its field Col33 has the highest NumberColumns in the file,
            // yet it sits sixteenth in the list.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                FieldName = "Col33",
                Visible = true,
                Caption = "135, 137",
                IsUnbound = true,
                NumberColumns = 33,
                ColumnCodeCount = 9051,
                SubColumnCode = new List<int>() { 9052, 9053 },
                RowCount = 1,
                Width = 200,
                CaptionBand = "Сведения о счете-фактуре продавца, ранее выставленном при получении оплаты (частичной оплаты)",
                DialogKey = "dSFPrevDoc",
                FieldDictName = BDFieldDict.MachineNalog,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });

            // Caption 140 is the currency code by OKV, with single code 9021, stored as Decimal
            // with a String editor like the identifier columns.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.FormNalog,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 150 is the sales value in the invoice currency including tax, or the value
            // difference for an adjustment invoice. From here through caption 220 every amount
            // column uses MoneyWithFraction with a String editor and centred alignment.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.kolPorTov,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 160 is the same value as caption 150, but in rubles and kopecks. Its code
            // 9023 directly follows 9022 above.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.ViewPor,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 170 is the taxable sales value without tax at 22%, with field Col26 and code
            // 9049. RowCount is 3 here, as it also is for captions 175 and 190, while the other
            // amount columns use 1.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "170",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 22%",
                FieldName = "Col26",
                IsUnbound = true,
                NumberColumns = 26,
                ColumnCode = 9049,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.StavNalog,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 175 is the taxable value at 20% or 18%, with field Col19 and code 9050. The
            // base-value columns are added in falling rate order: 22%, 20/18%, 10%, 7%, 5% and 0%.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "175",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 20% или 18%",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 9050,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SchFactNal,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 180 is the taxable value at 10%, with field Col20 and code 9025.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.SchFactNalSep,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 181 is the taxable value at 7%, with field Col29 and code 9045. Fields Col29
            // to Col32 carry codes 9045 to 9048 and are split between this base pair (181, 182)
            // and the matching tax pair (211, 212).
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "181",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 7%",
                FieldName = "Col29",
                IsUnbound = true,
                NumberColumns = 29,
                ColumnCode = 9045,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SchFactSuma,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 182 is the taxable value at 5%, with field Col30 and code 9046.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "182",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 5%",
                FieldName = "Col30",
                IsUnbound = true,
                NumberColumns = 30,
                ColumnCode = 9046,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SchFactSumaFiz,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 190 is the value at 0%. The tax columns that follow stop at 5%, so this rate
            // has a base column but no tax amount column.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.SchFactNalCeny,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 200 is the tax amount at 22%, with field Col27 and code 9054. It is the tax
            // counterpart of caption 170 (Col26), so the two differ by one in NumberColumns.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "200",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 22%",
                FieldName = "Col27",
                IsUnbound = true,
                NumberColumns = 27,
                ColumnCode = 9054,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SchFactNalDoln,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 205 is the tax at 20% or 18%, with field Col22 and code 9055, and is the
            // counterpart of caption 175.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "205",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 20% или 18%",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 9055,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumNalp18,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 210 is the tax at 10%, with field Col23 and code 9029, and is the
            // counterpart of caption 180.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.SumNalp10,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 211 is the tax at 7%, with field Col31 and code 9047, and is the counterpart
            // of caption 181.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "211",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 7%",
                FieldName = "Col31",
                IsUnbound = true,
                NumberColumns = 31,
                ColumnCode = 9047,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumNalp7,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 212 is the tax at 5%, with field Col32 and code 9048. It is the last tax
            // column and the counterpart of caption 182.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "212",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 5%",
                FieldName = "Col32",
                IsUnbound = true,
                NumberColumns = 32,
                ColumnCode = 9048,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumNalp5,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Caption 220 is the value of tax-exempt sales, or the adjustment difference, in
            // rubles and kopecks. Its code is 9027, and it is the last MoneyWithFraction column.
            grid.BandColumns.Add(new B2BigGridBandColumn()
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
                FieldDictName = BDFieldDict.SchFactNalLgot,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Captions 221 to 224 hold goods traceability information. This is the widest
            // composite, with code 9040, four sub codes from 9041 to 9044, and dialog key "Trace".
            // It is read-only with a Memo editor, like the other dialog-driven composites.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                FieldName = "Col28",
                Visible = true,
                Caption = "221-224",
                IsUnbound = true,
                NumberColumns = 28,
                ColumnCodeCount = 9040,
                SubColumnCode = new List<int>() { 9041, 9042, 9043, 9044 },
                RowCount = 1,
                Width = 200,
                CaptionBand = "Информация по прослеживаемости товаров",
                DialogKey = "Trace",
                FieldDictName = BDFieldDict.ProshumSvedPT,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });

            // Returns the base model itself. Nothing is stored back into the model after the Add
            // calls, so the added columns reach the caller only through the grid object found in
            // model.Controls.
            return model;
        }
    }
}
