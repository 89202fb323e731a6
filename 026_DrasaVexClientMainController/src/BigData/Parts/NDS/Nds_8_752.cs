/*
 * Builds the model for one section of a large-data report: a base part from
 * AllModel.CreateAllModel, whose data grid is then given nineteen band columns. It first finds the
 * grid control among the part's controls, then appends the columns in a fixed order, Col1 through
 * Col19, each with a caption code ("005" to "180") and a Russian band title. Most columns map to
 * one ColumnCode and are editable. Five columns (Col2, Col11, Col12, Col13, Col16) instead set
 * ColumnCodeCount plus a SubColumnCode list, are read-only, and are filled through a DialogKey.
 */
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Holds no state, only the static factory below, so each call builds a fresh, independent
    /// part.
    /// </summary>
    public class Nds_8_752
    {
        /// <summary>
        /// Returns the part produced by AllModel.CreateAllModel from the same four arguments, with
        /// its big-data grid filled in. Columns are added one after another, so their order in
        /// BandColumns follows the order of the Add calls. In each entry FieldName ColN and
        /// NumberColumns N move together: Col7 has NumberColumns 7, Col19 has 19. Several patterns
        /// repeat. Date columns (Col4, Col6, Col8, Col10) use CellTypeEnum.Date with a DateTime
        /// editor and right alignment. Money columns (Col18, Col19) use MoneyWithFraction,
        /// centered. Col14 and Col15 share the caption "140" but keep separate codes, 8018 and
        /// 8019.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            //Head Part
            B2ReportBigPart part = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            // Takes the first control whose Type is BigDataGrid. If no control matches,
            // FirstOrDefault returns null and the first BandColumns.Add below throws
            // NullReferenceException. If the matching control is not a B2BigGrid, the cast throws
            // InvalidCastException. Every column that follows is added to this one grid, and any
            // further grid controls are left as they are.
            var grid = (B2BigGrid)part.Controls.FirstOrDefault((c) => c.Type == ControlTypeEnum.BigDataGrid);

            //number
            grid.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "005",
                    CaptionBand = "Порядковый номер записи",
                    FieldName = "Col1",
                    IsUnbound = true,
                    NumberColumns = 1,
                    ColumnCode = 8024,
                    RowCount = 5,
                    Visible = true,
                    Width = 100,
                    FieldDictName = BDFieldDict.None,
                    Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Center,
                            EditorTypeEnum = CellEditorTypeEnum.String,
                        },
                });

            //Vid operac
            grid.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "010",
                    CaptionBand = "Код вида операции",
                    FieldName = "Col2",
                    IsUnbound = true,
                    NumberColumns = 2,
                    ColumnCodeCount = 8000,
                    SubColumnCode = new System.Collections.Generic.List<int> { 8001 },
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    DictKey = "VidOper",
                    DialogKey = "VidOper",
                    FieldDictName = BDFieldDict.rowVidOperCode,
                    IsMutliSelectDict = true,
                    Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = true,
                            Alignment = CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.String,
                        },
                });

            //number facture
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "020",
                   CaptionBand = "Номер счета-фактуры продавца",
                   FieldName = "Col3",
                   IsUnbound = true,
                   NumberColumns = 3,
                   ColumnCode = 8002,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.facturenomer,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.String,
                        },
               });

            //Date facture
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "030",
                   CaptionBand = "Дата счета-фактуры продавца",
                   FieldName = "Col4",
                   IsUnbound = true,
                   NumberColumns = 4,
                   ColumnCode = 8003,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.factureDate,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.Date,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Right,
                            EditorTypeEnum = CellEditorTypeEnum.DateTime,
                        },
               });

            //number ispravlen facture
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "040",
                   CaptionBand = "Номер исправления счета-фактуры продавца",
                   FieldName = "Col5",
                   IsUnbound = true,
                   NumberColumns = 5,
                   ColumnCode = 8004,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.ispravlfacturenomer,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.String,
                        },
               });

            //date ispravl facture
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "050",
                   CaptionBand = "Дата исправления счета-фактуры продавца",
                   FieldName = "Col6",
                   IsUnbound = true,
                   NumberColumns = 6,
                   ColumnCode = 8005,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.ispravlfactureDate,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.Date,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Right,
                            EditorTypeEnum = CellEditorTypeEnum.DateTime,
                        },
               });

            //Number correct 
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "060",
                   CaptionBand = "Номер корректировочного счета-фактуры продавца",
                   FieldName = "Col7",
                   IsUnbound = true,
                   NumberColumns = 7,
                   ColumnCode = 8006,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.korrfacturenomer,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.String,
                        },
               });

            //Date correct
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "070",
                   CaptionBand = "Дата корректировочного счета-фактуры продавца",
                   FieldName = "Col8",
                   IsUnbound = true,
                   NumberColumns = 8,
                   ColumnCode = 8007,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.korrfactureDate,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.Date,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Right,
                            EditorTypeEnum = CellEditorTypeEnum.DateTime,
                        },
               });

            //Number corrected correct
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "080",
                   CaptionBand = "Номер исправления корректировочного счета-фактуры продавца",
                   FieldName = "Col9",
                   IsUnbound = true,
                   NumberColumns = 9,
                   ColumnCode = 8008,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.ispravlkorrfacturenomer,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.String,
                        },
               });

            //Dtae corrected correct
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "090",
                   CaptionBand = "Дата исправления корректировочного счета-фактуры продавца",
                   FieldName = "Col10",
                   IsUnbound = true,
                   NumberColumns = 10,
                   ColumnCode = 8009,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.ispravlkorrfactureDate,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.Date,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Right,
                            EditorTypeEnum = CellEditorTypeEnum.DateTime,
                        },
               });

            //Document podtvesghdaushi uplatu
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "100, 110",
                   CaptionBand = "Документ, подтверждающий оплату налога",
                   FieldName = "Col11",
                   IsUnbound = true,
                   NumberColumns = 11,
                   ColumnCodeCount = 8010,
                   SubColumnCode = new System.Collections.Generic.List<int> { 8011, 8012 },
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   DialogKey = "100110",
                   FieldDictName = BDFieldDict.NAL_D_UPL,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = true,
                            Alignment = CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.Memo,
                        },
               });

            //Date postanovki na uchet
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "120",
                   CaptionBand = "Дата принятия на учет товаров (работ, услуг), имущественных прав",
                   FieldName = "Col12",
                   IsUnbound = true,
                   NumberColumns = 12,
                   ColumnCodeCount = 8013,
                   SubColumnCode = new System.Collections.Generic.List<int> { 8014 },
                   RowCount = 3,
                   Visible = true,
                   Width = 200,
                   DialogKey = "120",
                   FieldDictName = BDFieldDict.NAL_D_PRINYATIA_NA_UCHET,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = true,
                            Alignment = CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.Memo,
                        },
               });

            //prodavec
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "130",
                   CaptionBand = "Продавец",
                   FieldName = "Col13",
                   IsUnbound = true,
                   NumberColumns = 13,
                   ColumnCodeCount = 8015,
                   SubColumnCode = new System.Collections.Generic.List<int> { 8016, 8017 },
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   DialogKey = "130",
                   FieldDictName = BDFieldDict.NAL_D_PROD_LIST,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = true,
                            Alignment = CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.Memo,
                        },
               });

            //Inn agenta
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "140",
                   CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)",
                   FieldName = "Col14",
                   IsUnbound = true,
                   NumberColumns = 14,
                   ColumnCode = 8018,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.INN_AGENT,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.String,
                        },
               });

            //KPP agenta
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "140",
                   CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)",
                   FieldName = "Col15",
                   IsUnbound = true,
                   NumberColumns = 15,
                   ColumnCode = 8019,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.KPP_AGENT,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.String,
                        },
               });

            //nomer tamojenii declar
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "150",
                   CaptionBand = "Регистрационный номер таможенной декларации",
                   FieldName = "Col16",
                   IsUnbound = true,
                   NumberColumns = 16,
                   ColumnCodeCount = 8025,
                   SubColumnCode = new System.Collections.Generic.List<int> { 8026},
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   DialogKey = "150",
                   FieldDictName = BDFieldDict.NAL_D_NOM_GTD,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = true,
                            Alignment = CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.Memo,
                        },
               });

            //code oky valut
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "160",
                   CaptionBand = "Код валюты по ОКВ",
                   FieldName = "Col17",
                   IsUnbound = true,
                   NumberColumns = 17,
                   ColumnCode = 8021,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.OKV_NAME,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.String,
                        },
               });

            //Cost (plus or minus nds)- rub
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "170",
                   CaptionBand = "Стоимость покупок по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
                   FieldName = "Col18",
                   IsUnbound = true,
                   NumberColumns = 18,
                   ColumnCode = 8022,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.WITH_NDS,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.MoneyWithFraction,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Center,
                            EditorTypeEnum = CellEditorTypeEnum.String,
                        },
               });

            //summ nds - rub
            grid.BandColumns.Add(
               new B2BigGridBandColumn
               {
                   Caption = "180",
                   CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре, принимаемая к вычету в рублях и копейках",
                   FieldName = "Col19",
                   IsUnbound = true,
                   NumberColumns = 19,
                   ColumnCode = 8023,
                   RowCount = 1,
                   Visible = true,
                   Width = 200,
                   FieldDictName = BDFieldDict.NDS,
                   Properties =
                        new B2BigColProperties
                        {
                            Type = CellTypeEnum.MoneyWithFraction,
                            IsReadOnly = false,
                            Alignment = CellAlignmentEnum.Center,
                            EditorTypeEnum = CellEditorTypeEnum.String,
                        },
               });

            // The nineteen columns were added through the grid taken from part.Controls, so the
            // same part object returned here carries them. The caller gets no separate grid
            // reference. Single-code columns point to one code: Col1 uses 8024, Col3 to Col10 use
            // 8002 to 8009, and Col17 to Col19 use 8021 to 8023. Grouped columns pair a
            // ColumnCodeCount with sub-codes instead, for example Col11 with 8010 and {8011,
            // 8012}, and Col16 with 8025 and {8026}. Col2 is the only grouped column that also
            // sets DictKey and IsMutliSelectDict, and it keeps a plain String editor rather than
            // Memo.
            return part;
        }
    }
}
