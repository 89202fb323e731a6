/*
 * Builds the model for one report part that shows a grid of ledger entries. It takes a base model
 * from AllModel.CreateAllModel, finds that model's big-data grid control, adds one band column per
 * ledger column and returns the same model. Each column is fully described by its own object
 * initialiser, and columns are added in caption order from 005 to 221-224. No column depends on
 * another, and the part parameters only pass through to CreateAllModel. Every column links a
 * caption and header text to a FieldName "ColN", a NumberColumns value, numeric codes and a
 * BDFieldDict entry, together with a cell type, alignment and editor.
 */
using System.Linq;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.Controller.StandardReport;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{

    /// <summary>
    /// Таблица 2 из раздела II Журнала учета полученных и выставленных , первая часть
    /// </summary>
    public class Nds_9_752_2p
    {
        #region таблица 2 из раздела II - первая часть
        /// <summary>
        /// таблица 2 из раздела II - первая часть
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, DrasaVex.Client.Main.Controller.StandardReport.ReportParams rp)
        {
            #region создание модели
            // The four parameters are passed on unchanged, and CreateModel does not read them
            // itself. Any difference between parts therefore comes from CreateAllModel, while the
            // set of columns added below is the same on every call.
            var model = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            // The grid is found by its ControlTypeEnum.BigDataGrid tag and cast directly. If no
            // control has that type, FirstOrDefault returns null and the first BandColumns.Add
            // below throws NullReferenceException. If the first matching control is not a
            // B2BigGrid, the cast throws InvalidCastException. The model from CreateAllModel must
            // therefore contain such a grid, and only the first match receives columns.
            B2BigGrid newBigGrid = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            #region таблица
            #region Графа 005
            // Column 005. In every column here, FieldName "ColN" and NumberColumns carry the same
            // N (here Col1 and 1), but N does not follow the order in which columns are added. For
            // example, 036 uses 25, 170 uses 26, 200 uses 27 and 221-224 uses 28. Keep name and
            // number paired when adding a column. 005 also differs from the other text columns:
            // its width is 100 instead of 200, it is centred rather than left-aligned, and its
            // RowCount is 5 where most columns use 1.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_005,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 010
            // Column 010 is the first composite column. Instead of ColumnCode it sets
            // ColumnCodeCount 9000 and SubColumnCode {9001}. In every composite column in this
            // method, the sub codes are the integers that directly follow the count code. This is
            // the only column with DictKey and IsMutliSelectDict, its DictKey and DialogKey share
            // the value "VidOper", and its cell is read-only.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "010",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 9000,
                SubColumnCode = new System.Collections.Generic.List<int>() { 9001 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = "VidOper",
                DialogKey = "VidOper",
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_010,
                IsMutliSelectDict = true,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 020
            // Column 020 has the plain single-code shape: one ColumnCode (9002) and an editable,
            // left-aligned String cell with a Memo editor. Columns 040, 060, 080, both 110 columns
            // and 140 repeat this shape, changing only captions, names and codes.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_020,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 030
            // The seller's invoice date. The cell is typed as Date and uses a date editor, and the
            // value is right-aligned, unlike the other date columns, which are centred.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_030,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            #endregion
            #region Графа 036
            // Column 036 is added between 030 and 040, yet it uses Col25/25 and codes 9034/9035,
            // values that come after those of column 220. Unlike the other composite columns it is
            // editable (IsReadOnly false) and uses a String editor. Its DialogKey "036" equals its
            // caption.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "036",
                CaptionBand = "Код вида товаров",
                FieldName = "Col25",
                IsUnbound = true,
                NumberColumns = 25,
                ColumnCodeCount = 9034,
                SubColumnCode = new System.Collections.Generic.List<int>() { 9035 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "036",
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_036,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            #endregion
            #region Графа 040
            // Column 040 begins the run 040 to 090. Across this run, ColumnCode rises by one per
            // column from 9004 to 9009 and N rises from 6 to 11, alternating a String number
            // column with a Date column.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_040,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 050
            // Column 050 is a date column: a Date cell with a DateTime editor, centred in the same
            // way as 070 and 090, and paired with the number in 040.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_050,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            #endregion
            #region Графа 060
            // Column 060 has code 9006 and Col8 and holds the number whose date follows in 070.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_060,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 070
            // Column 070 is the date column paired with 060, with code 9007 and Col9.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_070,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            #endregion
            #region Графа 080
            // Column 080 has code 9008 and Col10 and holds the number whose date follows in 090.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_080,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 090
            // Column 090 closes the 9004 to 9009 run, with Col11 and N 11, so that the next
            // column, 100, continues at Col12.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_090,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            #endregion
            #region Графа 100
            // Column 100 is composite with two sub codes, 9016 and 9017, following count code
            // 9015. It is read-only, and its DialogKey "100" equals its caption.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "Покупатель",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCodeCount = 9015,
                SubColumnCode = new System.Collections.Generic.List<int>() { 9016, 9017 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "100",
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_100,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            #endregion
            #region Графа 110
            // Two columns share Caption "110": this one (header naming the INN, Col13, code 9018)
            // and the next one (header naming the KPP, Col14, code 9019). The caption alone
            // therefore does not identify a column in this grid. FieldName, NumberColumns,
            // ColumnCode and FieldDictName all differ between the two.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_110_goz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 110
            // The second column captioned "110" uses FieldDictName NDS_002_9_5_02_1_110_kpp, while
            // the first uses NDS_002_9_5_02_1_110_goz. Otherwise it is an editable, left-aligned
            // String cell with a Memo editor.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_110_kpp,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 120, 130
            // One grid column covers two captioned columns, 120 and 130. Its sub codes 9011 and
            // 9012 follow count code 9010, one for each caption number. Its DialogKey "120130" is
            // the caption with the comma and space removed, and the cell is read-only.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120, 130",
                CaptionBand = "Документ, подтверждающий оплату налога",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCodeCount = 9010,
                SubColumnCode = new System.Collections.Generic.List<int>() { 9011, 9012 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "120130",
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_120_goz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            #endregion
            #region Графа 140
            // Column 140 has code 9021 and Col16. It is a plain editable, left-aligned String
            // column with a Memo editor and is the last text column before the amount columns.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_140,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 150
            // Every column from 150 through 220 is an editable Decimal cell, centred, with a Memo
            // editor. Columns 150 and 160 differ only in their header (invoice currency here,
            // roubles and kopecks in 160), their FieldName and their codes, 9022 and 9023.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "150",
                CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному " +
                    "счету-фактуре (включая налог), в валюте счета-фактуры",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 9022,
                RowCount = 1,
                Visible = true,
                Width = 200,

                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_150_goz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 160
            // Column 160 is the rouble counterpart of 150, with code 9023, Col18 and FieldDictName
            // NDS_002_9_5_02_1_160_goz.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "160",
                CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному " +
                    "счету-фактуре (включая налог), в рублях и копейках",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 9023,
                RowCount = 1,
                Visible = true,
                Width = 200,

                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_160_goz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 170
            // The cost columns by rate are added in the order 170 (20%), 175 (18%), 180 (10%) and
            // 190 (0%). Their N values are 26, 19, 20 and 21, and their codes are 9036, 9024, 9025
            // and 9026, so 170 uses the later values. 170, 175 and 190 set RowCount 3, while 180
            // sets 1.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "170",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по " +
                    "корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 20%",
                FieldName = "Col26",
                IsUnbound = true,
                NumberColumns = 26,
                ColumnCode = 9036,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_170,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 175
            // Column 175, for the 18% rate, has Col19/19 and code 9024, and like 170 it sets
            // RowCount 3.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "175",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному " +
                    "счету-фактуре (без налога), в рублях и копейках, по ставке 18%",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 9024,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_175,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 180
            // Column 180, for the 10% rate, has Col20/20 and code 9025. It sets RowCount 1, unlike
            // the 3 used by its neighbours 175 and 190.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по " +
                    "корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 10%",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 9025,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_180,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 190
            // Column 190, for the 0% rate, has Col21/21 and code 9026 and sets RowCount 3. It is
            // the last cost-by-rate column.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "190",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по " +
                    "корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 0%",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 9026,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_190,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 200
            // The tax columns 200 (20%), 205 (18%) and 210 (10%) follow the same pattern as the
            // cost columns. 200 takes Col27/27 and code 9037, while 205 and 210 use 22/9028 and
            // 23/9029. No tax-amount column for the 0% rate is added among these columns.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "200",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы наолога по корректировочному " +
                    "счету-фактуре в рублях и копейках, по ставке 20%",
                FieldName = "Col27",
                IsUnbound = true,
                NumberColumns = 27,
                ColumnCode = 9037,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_200_20,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 205
            // Column 205 has tax at 18%, Col22/22 and code 9028. Its FieldDictName ends in
            // _205_18, while the 20% column's ends in _200_20.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "205",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному " +
                    "счету-фактуре в рублях и копейках, по ставке 18%",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 9028,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_205_18,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 210
            // Column 210 has tax at 10%, Col23/23 and code 9029, and its FieldDictName has no rate
            // suffix.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "210",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному " +
                    "счету-фактуре в рублях и копейках, по ставке 10%",
                FieldName = "Col23",
                IsUnbound = true,
                NumberColumns = 23,
                ColumnCode = 9029,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_210,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 220
            // Column 220 has code 9027, which is lower than the 9028 of 205 even though 220 is
            // added later. ColumnCode, like N, is not ordered by position, so inserting a column
            // needs fresh values rather than shifting existing ones.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "220",
                CaptionBand = "Стоимость продаж, освобождаемых от налога, по счету-фактуре, разница стоимости " +
                    "по корректировочному счету-фактуре в рублях и копейках",
                FieldName = "Col24",
                IsUnbound = true,
                NumberColumns = 24,
                ColumnCode = 9027,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_220_goz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Memo
                }
            });
            #endregion
            #region Графа 221-224
            // The final column is composite with four sub codes, 9041 to 9044, following count
            // code 9040, one for each of the caption numbers 221 to 224. It is read-only, has
            // DialogKey "Trace" and uses Col28/28, the highest N in this method.
            newBigGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "221-224",
                CaptionBand = "Информация по прослеживаемости товаров",
                FieldName = "Col28",
                IsUnbound = true,
                NumberColumns = 28,
                ColumnCodeCount = 9040,
                SubColumnCode = new System.Collections.Generic.List<int>() { 9041, 9042, 9043, 9044 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "Trace",
                FieldDictName = BDFieldDict.NDS_002_9_5_02_1_221_224,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            #endregion
            #endregion
            // The columns were added to the grid object taken from model.Controls, so the model
            // returned here carries them. Nothing else in the model is changed after
            // CreateAllModel.
            return model;
            #endregion
        }
        #endregion
    }
}
