/*
 * Builds the report-part model for this tax-return section by asking AllModel.CreateAllModel for a
 * base part, then filling its big-data grid with a fixed set of band columns. Each column pairs a
 * form line caption such as "010" with a FieldName "ColN", a matching NumberColumns value N, a
 * numeric column code or code group, and a BDFieldDict entry. Plain columns carry one ColumnCode
 * and an editable masked or date editor. Composite columns carry ColumnCodeCount plus
 * SubColumnCode values and are read-only, with a dictionary or dialog key. The only shared state
 * is the grid taken from the base part, and the whole part, not just the grid, is returned.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    using System;
    using System.Linq;

    using DrasaVex.Client.Main.Controller.StandardReport;
    using DrasaVex.Client.Main.ViewModel.AllProperties;
    using DrasaVex.Client.Main.ViewModel.BigData;
    using DrasaVex.Client.Main.ViewModel.Enums;

    /// <summary>
    /// Реализация считывания "Nds_8_752_2p_1054" классом Nds_8_752_2p_1054
    /// </summary>
    public class Nds_8_752_2p_1054
    {
        /// <summary>
        /// Создание модели НДС-2
        /// </summary>
        /// <param name="partCode">Код части</param>
        /// <param name="partName">Имя части</param>
        /// <param name="partHint">Подсказка части</param>
        /// <param name="rp">ReportParams</param>
        /// <returns>Модель НДС-2</returns>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // The base part is created first because every column below is appended to the grid
            // control that CreateAllModel places in allModel.Controls, so nothing here works
            // without that call.
            B2ReportBigPart allModel = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            // FirstOrDefault returns the first control whose Type is BigDataGrid, or null when
            // there is none; in that case tbl1 is null and the first BandColumns.Add throws
            // NullReferenceException, while a matching control that is not a B2BigGrid makes the
            // explicit cast throw InvalidCastException.
            var tbl1 = (B2BigGrid)allModel.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            #region Создание столбцов таблицы

            tbl1.BandColumns.Add(
                new B2BigGridBandColumn()
                {
                    Caption = "005",
                    CaptionBand =
                        "Порядковый номер записи",
                    FieldName = "Col1",
                    IsUnbound = true,
                    NumberColumns = 1,
                    ColumnCode = 8024,
                    RowCount = 5,
                    Visible = true,
                    Width = 100,
                    FieldDictName = BDFieldDict.Nds_8_752_2p_1054_1,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment = CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.MaskedEdit
                            }
                });
            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "010",
                    CaptionBand =
                        "Код вида операции",
                    FieldName = "Col2",
                    IsUnbound = true,
                    NumberColumns = 2,
                    ColumnCodeCount = 8000,
                    SubColumnCode = { 8001 },
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    DictKey = "VidOper",
                    DialogKey = "VidOper",
                    FieldDictName = BDFieldDict.Nds_8_752_2p_1054_1_010,
                    IsMutliSelectDict = true,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = true,
                                Alignment =
                                    CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.MaskedEdit
                            }
                });
            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "020",
                    CaptionBand =
                        "Номер счета-фактуры продавца",
                    FieldName = "Col3",
                    IsUnbound = true,
                    NumberColumns = 3,
                    ColumnCode = 8002,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.Nds_8_752_2p_1054_1_020,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.MaskedEdit
                            }
                });
            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "030",
                    CaptionBand =
                        "Дата счета-фактуры продавца",
                    FieldName = "Col4",
                    IsUnbound = true,
                    NumberColumns = 4,
                    ColumnCode = 8003,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.Nds_8_752_2p_1054_1_030,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.Date,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Center,
                                EditorTypeEnum =
                                    CellEditorTypeEnum
                                    .DateTime
                            }
                });
            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "040",
                    CaptionBand =
                        "Номер исправления счета-фактуры продавца",
                    FieldName = "Col5",
                    IsUnbound = true,
                    NumberColumns = 5,
                    ColumnCode = 8004,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.Nds_8_752_2p_1054_1_040,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.MaskedEdit
                            }
                });
            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "050",
                    CaptionBand =
                        "Дата исправления счета-фактуры продавца",
                    FieldName = "Col6",
                    IsUnbound = true,
                    NumberColumns = 6,
                    ColumnCode = 8005,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.Nds_8_752_2p_1054_1_050,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.Date,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Center,
                                EditorTypeEnum =
                                    CellEditorTypeEnum
                                    .DateTime
                            }
                });
            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "060",
                    CaptionBand =
                        "Номер корректировочного "
                        + "счета-фактуры продавца",
                    FieldName = "Col7",
                    IsUnbound = true,
                    NumberColumns = 7,
                    ColumnCode = 8006,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.Nds_8_752_2p_1054_1_060,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.MaskedEdit
                            }
                });
            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "070",
                    CaptionBand =
                        "Дата корректировочного "
                        + "счета-фактуры продавца",
                    FieldName = "Col8",
                    IsUnbound = true,
                    NumberColumns = 8,
                    ColumnCode = 8007,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.Nds_8_752_2p_1054_1_070,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.Date,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Center,
                                EditorTypeEnum =
                                    CellEditorTypeEnum
                                    .DateTime
                            }
                });
            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "080",
                    CaptionBand =
                        "Номер исправления "
                        + "корректировочного счета-фактуры продавца",
                    FieldName = "Col9",
                    IsUnbound = true,
                    NumberColumns = 9,
                    ColumnCode = 8008,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.Nds_8_752_2p_1054_1_080,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.MaskedEdit
                            }
                });
            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "090",
                    CaptionBand =
                        "Дата исправления корректировочного "
                        + "счета-фактуры продавца",
                    FieldName = "Col10",
                    IsUnbound = true,
                    NumberColumns = 10,
                    ColumnCode = 8009,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.Nds_8_752_2p_1054_1_090,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.Date,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Center,
                                EditorTypeEnum =
                                    CellEditorTypeEnum
                                    .DateTime
                            }
                });

            var bGC = new B2BigGridBandColumn
            {
                Caption = "100, 110",
                CaptionBand =
                    "Документ, подтверждающий оплату налога",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCodeCount = 8010,
                SubColumnCode = { 8011, 8012 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "100110",
                FieldDictName = BDFieldDict.Nds_8_752_2p_1054_1_100110,
                Properties =
                    new B2BigColProperties()
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = true,
                            Alignment =
                                CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.Dialog
                        }
            };

            // The column is built in a variable and appended here, so it takes its place in
            // BandColumns after Col10 and before Col12.
            tbl1.BandColumns.Add(bGC);

            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "120",
                    CaptionBand =
                        "Дата принятия на учет товаров (работ,"
                        + " услуг), имущественных прав",
                    FieldName = "Col12",
                    IsUnbound = true,
                    NumberColumns = 12,
                    ColumnCodeCount = 8013,
                    SubColumnCode = { 8014 },
                    RowCount = 3,
                    Visible = true,
                    Width = 200,
                    DialogKey = "120",
                    FieldDictName =
                        BDFieldDict.Nds_8_752_2p_1054_1_120,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = true,
                                Alignment =
                                    CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.Dialog
                            }
                });

            var colC130 = new B2BigGridBandColumn
            {
                Caption = "130",
                CaptionBand = "Продавец",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCodeCount = 8015,
                SubColumnCode = { 8016, 8017 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "130",
                FieldDictName =
                    BDFieldDict.Nds_8_752_2p_1054_1_130,
                Properties =
                    new B2BigColProperties()
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = true,
                            Alignment =
                                CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.Dialog
                        }
            };

            // Appending colC130 here keeps the column order in BandColumns in step with
            // NumberColumns 13.
            tbl1.BandColumns.Add(colC130);

            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "140",
                    CaptionBand =
                        "ИНН посредника (комиссионера, "
                        + "агента, экспедитора, застройщика)",
                    FieldName = "Col14",
                    IsUnbound = true,
                    NumberColumns = 14,
                    ColumnCode = 8018,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName =
                        BDFieldDict.Nds_8_752_2p_1054_1_140INN,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.MaskedEdit
                            }
                });
            // The second "140" column differs from Col14 only in its band caption, FieldName
            // Col15, code 8019 and its BDFieldDict entry, so the two captions alone do not tell
            // the columns apart.
            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "140",
                    CaptionBand =
                        "КПП посредника (комиссионера, "
                        + "агента, экспедитора, застройщика)",
                    FieldName = "Col15",
                    IsUnbound = true,
                    NumberColumns = 15,
                    ColumnCode = 8019,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName =
                        BDFieldDict.Nds_8_752_2p_1054_1_140KPP,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.MaskedEdit
                            }
                });
            // Numbering goes from Col15 straight to Col17 and from code 8019 to 8021. No Col16 or
            // code 8020 column is created here, and FieldName and NumberColumns stay matched at
            // 17.
            tbl1.BandColumns.Add(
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
                    FieldDictName =
                        BDFieldDict.Nds_8_752_2p_1054_1_160,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.MaskedEdit
                            }
                });
            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "170",
                    CaptionBand =
                        "Стоимость покупок по счету-фактуре,"
                        + " разница стоимости по корректировочному "
                        + "счету-фактуре (включая налог), в валюте счета-фактуры",
                    FieldName = "Col18",
                    IsUnbound = true,
                    NumberColumns = 18,
                    ColumnCode = 8022,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName =
                        BDFieldDict.Nds_8_752_2p_1054_1_170,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.Decimal,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.MaskedEdit
                            }
                });
            tbl1.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = "180",
                    CaptionBand =
                        "Сумма налога по "
                        + "счету-фактуре, разница суммы налога по "
                        + "корректировочному счету-фактуре, принимаемая к вычету в рублях и копейках",
                    FieldName = "Col19",
                    IsUnbound = true,
                    NumberColumns = 19,
                    ColumnCode = 8023,
                    RowCount = 1,
                    Visible = true,
                    Width = 200,
                    FieldDictName =
                        BDFieldDict.Nds_8_752_2p_1054_1_180,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.Decimal,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.MaskedEdit
                            }
                });

            var bGC20 = new B2BigGridBandColumn
            {
                Caption = "200-230",
                CaptionBand =
                    "Информация по прослеживаемости товаров",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCodeCount = 8027,
                SubColumnCode = { 8028, 8029, 8030, 8031 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "Trace",
                FieldDictName =
                    BDFieldDict
                    .Nds_8_752_2p_1054_20212223242526270_200230,
                Properties =
                    new B2BigColProperties()
                        {
                            Type = CellTypeEnum.String,
                            IsReadOnly = true,
                            Alignment =
                                CellAlignmentEnum.Left,
                            EditorTypeEnum = CellEditorTypeEnum.Dialog
                        }
            };
            // Col20 is the last column added, so BandColumns ends with the traceability group.
            tbl1.BandColumns.Add(bGC20);

            #endregion
            
            // The whole part is returned, with tbl1 still inside allModel.Controls, so the caller
            // receives the grid together with the other controls from CreateAllModel.
            return allModel;
        }
    }
}
