/*
 * Builds the report-part model for a purchase-details grid that carries an information note about
 * amended declarations. It gets the base model from AllModel.CreateAllModel with that note, finds
 * the big-data grid, and appends nineteen unbound columns Col1..Col19 for form fields 008–180.
 * Most columns take a single ColumnCode. Four columns (010, 100/110, 120, 130) instead take a
 * ColumnCodeCount plus a SubColumnCode list; they are read-only in the cell and name a DialogKey.
 * Across all columns the codes 8100–8124 each appear exactly once, and the model is returned after
 * the grid is filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Holds only a static factory and no instance state, so separate CreateModel calls share
    /// nothing through this class.
    /// </summary>
    public class Nds_81_562
    {
        /// <summary>
        /// Создает модель для грида сведений о покупках, заполняемого только в уточненной декларации.
        /// </summary>
        /// <param name="partCode">Код карточки.</param>
        /// <param name="partName">Имя карточки.</param>
        /// <param name="partHint">Подсказка карточки.</param>
        /// <param name="rp">Параметры стандартного отчета.</param>
        /// <returns>Модель отчета.</returns>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // Two sentences are joined with Environment.NewLine, so the note is a two-line string.
            // It says the section is filled only in an amended declaration and is not exported for
            // a primary one under the FNS-approved format.
            string infoText =
                "Данный раздел предназначен для заполнения только в уточненной декларации." + Environment.NewLine +
                "Выгрузка раздела для первичной декларации не производится в соответствии с утвержденным ФНС форматом.";
            // This uses the five-argument overload of CreateAllModel, which differs from
            // Nds_12_752 by passing infoText to the base model.
            B2ReportBigPart model = AllModel.CreateAllModel(partCode, partName, partHint, rp, infoText);
            // The code needs CreateAllModel to have added a BigDataGrid control that can be cast
            // to B2BigGrid. If it is missing, FirstOrDefault yields null and the Add calls below
            // cannot run.
            B2BigGrid mainGrid = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            #region Колонки

            // This column is listed first but carries ColumnCode 8124, the highest code in the
            // grid, while the other columns use 8100..8123 in list order. It is narrower than the
            // rest (Width 100 versus 200) and has RowCount 5.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "008",
                CaptionBand = "Порядковый номер записи",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 8124,
                RowCount = 5,
                Visible = true,
                Width = 100,
                FieldDictName = BDFieldDict.OrdinanlNumberRecord,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // A composite column: it sets ColumnCodeCount 8100 and SubColumnCode {8101} instead of
            // ColumnCode. The cell is read-only and uses the key "VidOper" for both DictKey and
            // DialogKey. It is the only column here that sets DictKey or IsMutliSelectDict.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "010",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 8100,
                SubColumnCode = new List<int> { 8101 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = "VidOper",
                DialogKey = "VidOper",
                FieldDictName = BDFieldDict.Graph010,
                IsMutliSelectDict = true,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            // Col3..Col10 are plain number/date pairs whose ColumnCode equals 8099 + N. For
            // example, Col3 maps to 8102 and Col10 maps to 8109. Keep this rule when inserting a
            // column in this range.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "020",
                CaptionBand = "Номер счета-фактуры продавца",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 8102,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph020,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            // Date columns here are left-aligned, whereas the date column in Nds_12_752 is
            // centred. They still pair the Date type with the DateTime editor.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030",
                CaptionBand = "Дата счета-фактуры продавца",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 8103,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph030,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                },
            });
            // This column starts the correction pair 040/050, which repeats the number-plus-date
            // layout of 020/030 with codes 8104 and 8105.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "040",
                CaptionBand = "Номер исправления счета-фактуры продавца",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 8104,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph040,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "050",
                CaptionBand = "Дата исправления счета-фактуры продавца",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 8105,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph050,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                },
            });
            // This column starts the corrective-invoice pair 060/070 (codes 8106, 8107), followed
            // by that document's correction pair 080/090 (codes 8108, 8109).
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "060",
                CaptionBand = "Номер корректировочного счета-фактуры продавца",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 8106,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph060,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "070",
                CaptionBand = "Дата корректировочного счета-фактуры продавца",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 8107,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph070,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                },
            });
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "080",
                CaptionBand = "Номер исправления корректировочного счета-фактуры продавца",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 8108,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph080,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = "Дата исправления корректировочного счета-фактуры продавца",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 8109,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph090,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                },
            });
            // One grid column carries two form fields, 100 and 110, so the caption lists both. It
            // uses ColumnCodeCount 8110 with sub codes 8111 and 8112. The cell is read-only, and
            // there is a DialogKey "100110" but no DictKey.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100, 110",
                CaptionBand = "Документ, подтверждающий оплату налога",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCodeCount = 8110,
                SubColumnCode = new List<int> { 8111, 8112 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "100110",
                FieldDictName = BDFieldDict.Graph100110,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // A composite column with ColumnCodeCount 8113 and a single sub code 8114, with
            // RowCount 3. It is typed String with a String editor, unlike the single-date columns
            // above, and is reached through DialogKey "120".
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                CaptionBand = "Дата принятия на учет товаров (работ, услуг), имущественных прав",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCodeCount = 8113,
                SubColumnCode = new List<int> { 8114 },
                RowCount = 3,
                Visible = true,
                Width = 200,
                DialogKey = "120",
                FieldDictName = BDFieldDict.Graph120,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
                        // The seller column is composite, with ColumnCodeCount 8115 and two sub
                        // codes, 8116 and 8117. Its cell is read-only and uses DialogKey "130".
                        mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "130",
                CaptionBand = "Продавец",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCodeCount = 8115,
                SubColumnCode = new List<int> { 8116, 8117 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "130",
                FieldDictName = BDFieldDict.Graph130,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Form field 140 is split into INN (Col14, 8118) and KPP (Col15, 8119). Both columns
            // carry Caption "140" and are told apart by CaptionBand and FieldDictName.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "140",
                CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCode = 8118,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph140Inn,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "140",
                CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCode = 8119,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph140Kpp,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            // The customs declaration number is a plain editable String column with code 8120.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "150",
                CaptionBand = "Номер таможенной декларации",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCode = 8120,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph150,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            // The caption is "160", but the column reuses BDFieldDict.Code050, the same
            // field-dictionary entry as the 050 currency column in Nds_12_752. FieldDictName is
            // therefore chosen independently of the caption.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "160",
                CaptionBand = "Код валюты по ОКВ",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 8121,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Code050,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            // Money columns in this grid are left-aligned, unlike the right-aligned money columns
            // in Nds_12_752. They still use the MoneyWithFraction type with a String editor.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "170",
                CaptionBand = "Стоимость покупок по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 8122,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph170,
                Properties = new B2BigColProperties
                {
                     Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            // This is the last column, with code 8123. With it, the codes 8100–8124 are each
            // assigned exactly once, either as a ColumnCode, a ColumnCodeCount or a SubColumnCode
            // entry.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре, принимаемая к вычету в рублях и копейках",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 8123,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph180,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            #endregion

            // Returns the same instance obtained from CreateAllModel, holding the info text and
            // the nineteen columns in the order they were added.
            return model;
        }
    }
}
