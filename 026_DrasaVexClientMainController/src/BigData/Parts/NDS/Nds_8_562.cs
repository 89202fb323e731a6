/*
 * Builds the editable grid model for one report part, whose header calls it section 8, page
 * 13>562. CreateModel first gets a base part from AllModel.CreateAllModel. It then takes the first
 * BigDataGrid control in that part and appends nineteen band columns, Col1 through Col19, to it.
 * Each column carries a caption code, a Russian band caption, one or more numeric column codes,
 * cell type and editor settings, and a BDFieldDict key. The method changes no state of its own,
 * and each call returns a fresh part built from its arguments.
 */
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using AllProperties = DrasaVex.Client.Main.ViewModel.AllProperties;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Раздел 8 (страница 13>562)
    /// </summary>
    public class Nds_8_562
    {
        /// <summary>
        /// Returns the part built by AllModel.CreateAllModel after filling its grid, so the caller
        /// gets the base model plus these columns. partCode, partName, partHint and rp are passed
        /// unchanged to CreateAllModel and are not read anywhere else here.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            #region AllModel

            // Everything after this line depends on CreateAllModel putting a control of type
            // BigDataGrid into bigPart.Controls. Columns are added to that control in place, so
            // the returned bigPart already holds them.
            var bigPart = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            // FirstOrDefault returns null when no control has Type BigDataGrid, and the first
            // BandColumns.Add then throws NullReferenceException. If the matching control is not a
            // B2BigGrid, the explicit cast throws InvalidCastException. When several grids exist,
            // only the first one in Controls gets the columns.
            var grid = (B2BigGrid)bigPart.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            #endregion

            #region Grid
            #region Заголовок
            #region double
            // Col1 is the record's serial number (caption 005). It is the only column with Width
            // 100 and RowCount 5; every other column uses Width 200, and only Col12 differs in
            // RowCount (3). Although it sits in a "double" region, it uses a single ColumnCode and
            // leaves SubColumnCode null, like the single-code columns below.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "005",
                CaptionBand = "Порядковый номер записи",
                FieldName = "Col1",
                ColumnCode = 8024,
                SubColumnCode = null,
                IsUnbound = true, NumberColumns = 1, RowCount = 5, Visible = true, Width = 100,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key43_SalerBillPrintNumberM,
            });
            // Col2, the operation type code (caption 010), is a composite column. It sets
            // ColumnCodeCount instead of ColumnCode and lists 8001 in SubColumnCode. It is
            // read-only, yet it sets DictKey and DialogKey to "VidOper" and IsMutliSelectDict to
            // true. Those values are then available to whatever code reads these properties to let
            // a user pick one or more dictionary values.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "010",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                ColumnCodeCount = 8000,
                SubColumnCode = new System.Collections.Generic.List<int>() { 8001 },
                IsUnbound = true,
                NumberColumns = 2,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = true,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    Alignment = CellAlignmentEnum.Left
                },
                DictKey = "VidOper",
                DialogKey = "VidOper",
                FieldDictName = BDFieldDict.Key44_VoCode1m,
                IsMutliSelectDict = true
            });
            #endregion
            #region single
            // From here to Col10, each column has one ColumnCode, a null SubColumnCode and an
            // editable cell. NumberColumns equals the column's position, which is also the number
            // in its FieldName. For example, Col3 is the third Add and has NumberColumns 3.
            // Adding, removing or reordering a column means renumbering NumberColumns and
            // FieldName in every later column to keep that match.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "020",
                CaptionBand = "Номер счета-фактуры продавца",
                FieldName = "Col3",
                ColumnCode = 8002,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 3,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key48_SalerBillNum1m,
            });
            // Date columns, such as this seller invoice date (caption 030), pair CellTypeEnum.Date
            // with CellEditorTypeEnum.DateTime. String columns pair CellTypeEnum.String with
            // CellEditorTypeEnum.String. The same pairing repeats for every number/date pair
            // below.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "030",
                CaptionBand = "Дата счета-фактуры продавца",
                FieldName = "Col4",
                ColumnCode = 8003,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 4,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.Date,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key49_SalerBillDate1m,
            });
            // Number of the correction to the seller's invoice (caption 040). It is an editable
            // string column whose ColumnCode is 8004.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "040",
                CaptionBand = "Номер исправления счета-фактуры продавца",
                FieldName = "Col5",
                ColumnCode = 8004,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 5,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key50_SalerBillUpdNum1m,
            });
            // Date of the correction to the seller's invoice (caption 050), an editable date
            // column. It differs from its neighbours only in its ColumnCode value.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "050",
                CaptionBand = "Дата исправления счета-фактуры продавца",
                FieldName = "Col6",
                ColumnCode = 0,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 6,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.Date,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key51_SalerBillUpdDate1m,
            });
            // Captions 060 through 090 cover the seller's adjustment invoice: its number and date,
            // then the number and date of its correction. Their ColumnCode values run from 8006 to
            // 8009 in step with NumberColumns 7 to 10.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "060",
                CaptionBand = "Номер корректировочного счета-фактуры продавца",
                FieldName = "Col7",
                ColumnCode = 8006,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 7,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key52_AdjSalerBillNum1m,
            });
            // Date of the seller's adjustment invoice (caption 070), edited through the DateTime
            // editor like the other date columns.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "070",
                CaptionBand = "Дата корректировочного счета-фактуры продавца",
                FieldName = "Col8",
                ColumnCode = 8007,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 8,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.Date,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key53_AdjSalerBillDate1m,
            });
            // Number of the correction to the seller's adjustment invoice (caption 080). It binds
            // to its own BDFieldDict key like every other column.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "080",
                CaptionBand = "Номер исправления корректировочного счета-фактуры продавца",
                FieldName = "Col9",
                ColumnCode = 8008,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 9,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key54_AdjSalerBillUpdNum1m,
            });
            // Last column of the single-code region (caption 090). It is followed by another
            // "double" region where several columns switch to composite codes.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "090",
                CaptionBand = "Дата исправления корректировочного счета-фактуры продавца",
                FieldName = "Col10",
                ColumnCode = 8009,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 10,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.Date,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key55_AdjSalerBillUpdDate1m,
            });
            #endregion
            #region double
            // Col11 joins two form fields in one cell, so its Caption lists both "100, 110".
            // ColumnCodeCount is 8010 and SubColumnCode holds two codes, 8011 and 8012. The cell
            // is read-only and uses the Dialog editor, which makes DialogKey "100110" the route
            // for entering a value rather than typing into the cell.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "100, 110",
                CaptionBand = "Документ, подтверждающий оплату налога",
                FieldName = "Col11",
                ColumnCodeCount = 8010,
                SubColumnCode = new System.Collections.Generic.List<int>() { 8011, 8012 },
                IsUnbound = true,
                NumberColumns = 11,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = true,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                    Alignment = CellAlignmentEnum.Left
                },
                DialogKey = "100110",
                FieldDictName = BDFieldDict.Key56_BuyerPaymentDocs1m,
            });
            // Col12, the date goods or rights were taken onto the books (caption 120), is
            // composite. It uses ColumnCodeCount 8013 with one sub-code, 8014, a read-only cell
            // with a Dialog editor under DialogKey "120", and RowCount 3 instead of 1.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "120",
                CaptionBand = "Дата принятия на учет товаров (работ, услуг), имущественных прав",
                FieldName = "Col12",
                ColumnCodeCount = 8013,
                SubColumnCode = new System.Collections.Generic.List<int>() { 8014 },
                IsUnbound = true,
                NumberColumns = 12,
                RowCount = 3,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = true,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                    Alignment = CellAlignmentEnum.Left
                },
                DialogKey = "120",
                FieldDictName = BDFieldDict.Key59_IncomeAccDate1m,
            });
            // Col13, the seller (caption 130), is the last composite column. Its SubColumnCode has
            // two entries, 8016 and 8017. Like Col11 and Col12, it is read-only and uses the
            // Dialog editor, with DialogKey "130".
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "130",
                CaptionBand = "Продавец",
                FieldName = "Col13",
                ColumnCodeCount = 8015,
                SubColumnCode = new System.Collections.Generic.List<int>() { 8016, 8017 },
                IsUnbound = true,
                NumberColumns = 13,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = true,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                    Alignment = CellAlignmentEnum.Left
                },
                DialogKey = "130",
                FieldDictName = BDFieldDict.Key61_Seller1m,
            });
            // From Col14 on, every column is back to a single editable ColumnCode. Col14 holds the
            // intermediary's INN, and the next column holds the KPP under the same caption.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "140",
                CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col14",
                ColumnCode = 8018,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 14,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key64_MedOpINN1m,
            });
            // Col15 shares Caption "140" with Col14. The two columns differ in CaptionBand,
            // FieldName, ColumnCode and FieldDictName, so code that looks up columns by Caption
            // alone cannot tell them apart.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "140",
                CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col15",
                ColumnCode = 8019,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 15,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key65_MedOpKPP1m,
            });
            // Customs declaration number (caption 150). Its ColumnCode is 8026, which does not
            // follow the 8018, 8019 sequence of the two columns before it.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "150",
                CaptionBand = "Номер таможенной декларации",
                FieldName = "Col16",
                ColumnCode = 8026,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 16,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key68_CustomDeclNum1m
            });
            // Currency code by OKV (caption 160). It is entered as a free string; no dictionary or
            // dialog key is set here.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "160",
                CaptionBand = "Код валюты по ОКВ",
                FieldName = "Col17",
                ColumnCode = 8021,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 17,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.String,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key69_OKVCurrencyCode1m,

            });
            // Purchase value in the invoice currency (caption 170). Its Properties use
            // CellTypeEnum.Long with the String editor, so the cell's value type is Long while its
            // editor is the plain string editor.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "170",
                CaptionBand = "Стоимость покупок по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
                FieldName = "Col18",
                ColumnCode = 8022,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 18,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.Long,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key70_BestMeanSumSumNds2gr,
            });
            // Tax amount accepted for deduction (caption 180). It uses the same Long type and
            // String editor pairing as Col18, and it is the last column appended, at NumberColumns
            // 19.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "180",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре, принимаемая к вычету в рублях и копейках",
                FieldName = "Col19",
                ColumnCode = 8023,
                SubColumnCode = null,
                IsUnbound = true,
                NumberColumns = 19,
                RowCount = 1,
                Visible = true,
                Width = 200,
                Properties = new AllProperties.B2BigColProperties()
                {
                    IsReadOnly = false,
                    Type = CellTypeEnum.Long,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    Alignment = CellAlignmentEnum.Left
                },
                FieldDictName = BDFieldDict.Key71_BestMeanSumNDSPrnd6gr,
            });
            #endregion
            #endregion
            #endregion

            // Returns the same bigPart object that CreateAllModel created. Its first BigDataGrid
            // now has these nineteen columns appended after any BandColumns that CreateAllModel
            // had already put there.
            return bigPart;
        }
    }
}
