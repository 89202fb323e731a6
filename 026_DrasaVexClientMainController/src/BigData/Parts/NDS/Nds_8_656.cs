/*
 * Fills one report part with its grid columns. It takes the generic part from
 * AllModel.CreateAllModel, finds that part's big-data grid control and appends nineteen band
 * columns, Col1 through Col19. Each column binds a caption, a field name, numeric column codes, a
 * cell type, an editor and a BDFieldDict member. Nothing is computed from the arguments here:
 * partCode, partName, partHint and rp only pass through to the factory. The whole layout is
 * therefore fixed, and one call returns a ready part with no later setup step.
 */
#region Using Directives

using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Часть декларации
    /// </summary>
    public class Nds_8_656
    {
        #region Static Methods

        /// <summary>
        /// Создание модели
        /// </summary>
        /// <param name="partCode">Код части отчета</param>
        /// <param name="partName">Наименование части отчета</param>
        /// <param name="partHint">Подсказка к части отчета</param>
        /// <param name="rp">Параметры отчета</param>
        /// <returns></returns>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // The factory supplies the part and its Controls, including the grid filled below. All
            // four arguments go to it unchanged, and no other line in this method reads them.
            B2ReportBigPart part = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            // Only the first control whose Type is BigDataGrid is taken, and it is cast to
            // B2BigGrid. The method needs the factory to have created such a control. With none
            // present, FirstOrDefault yields null and the first BandColumns.Add below throws a
            // NullReferenceException. A matching control of another class makes the cast throw
            // instead.
            B2BigGrid grid = (B2BigGrid)part.Controls.FirstOrDefault(c => (c.Type == ControlTypeEnum.BigDataGrid));

            #region Графы

            // Columns are added in call order. In every column, NumberColumns equals the digit in
            // FieldName and in the BDFieldDict member: Col1 has 1 and Col19 has 19. Col1 is the
            // only column with Width 100 instead of 200 and the only one with RowCount 5. Its
            // ColumnCode, 8024, lies outside the run from 8000 to 8019 that Col2 to Col15 use.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col1,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });
            // This column sets ColumnCodeCount with a SubColumnCode list instead of ColumnCode.
            // Col11, Col12, Col13 and Col16 share that shape, and in all five the cell is
            // read-only. Col2 is the only column here with a DictKey and with IsMutliSelectDict
            // set; its DictKey and DialogKey are both "VidOper". It is also the only read-only
            // column that keeps the Spin editor, while the other four use the String editor.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "010",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 8000,
                SubColumnCode = new List<int> { 8001 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = "VidOper",
                DialogKey = "VidOper",
                FieldDictName = BDFieldDict.Nds_8_656Col2,
                IsMutliSelectDict = true,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });
            // Col3 uses the editable shape most columns follow: a single ColumnCode, IsReadOnly
            // false, left alignment and the Spin editor. From here the codes rise by one per
            // column, from 8002 at Col3 to 8009 at Col10.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col3,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });
            // Date cells pair CellTypeEnum.Date with the DateTime editor. Col4, Col6, Col8 and
            // Col10 all follow this, each placed right after the string column whose caption names
            // the matching number.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col4,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime //DateTime
                }
            });
            // Col5 returns to the editable string shape with ColumnCode 8004, one above Col4's
            // 8003.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col5,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });
            // Same date shape as Col4, with ColumnCode 8005 following Col5's 8004.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col6,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime //DateTime
                }
            });
            // Editable string column with ColumnCode 8006, keeping the one-per-column step.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col7,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });
            // Date column with ColumnCode 8007, the third of the four Date and DateTime columns.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col8,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime //DateTime
                }
            });
            // Editable string column with ColumnCode 8008; its date partner comes next.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col9,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });
            // The last of the four date columns, ColumnCode 8009. The run of single codes stops
            // after it, because Col11 switches to the sub-code shape.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col10,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime //DateTime
                }
            });
            // The caption "100, 110" covers two codes, and the column matches it with two
            // SubColumnCode entries, 8011 and 8012, under ColumnCodeCount 8010. The cell is a
            // read-only String with the String editor. It has DialogKey "100110" but no DictKey,
            // so unlike Col2 it has no dictionary binding.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100, 110",
                CaptionBand = "Документ, подтверждающий оплату налога",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCodeCount = 8010,
                SubColumnCode = new List<int> { 8011, 8012 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "100110",
                FieldDictName = BDFieldDict.Nds_8_656Col11,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col12 has a single sub code, 8014 under 8013, and DialogKey "120". Its RowCount is
            // 3, and besides Col1's 5 it is the only value other than 1.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                CaptionBand = "Дата принятия на учет товаров (работ, услуг), имущественных прав",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCodeCount = 8013,
                SubColumnCode = new List<int> { 8014 },
                RowCount = 3,
                Visible = true,
                Width = 200,
                DialogKey = "120",
                FieldDictName = BDFieldDict.Nds_8_656Col12,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col13 uses ColumnCodeCount 8015 with sub codes 8016 and 8017. Counting sub codes,
            // Col11 to Col13 therefore use every code from 8010 to 8017 in a row.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "130",
                CaptionBand = "Продавец",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCodeCount = 8015,
                SubColumnCode = new List<int> { 8016, 8017 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "130",
                FieldDictName = BDFieldDict.Nds_8_656Col13,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col14 and Col15 share the Caption "140", so the caption alone does not tell them
            // apart. FieldName, NumberColumns and ColumnCode (8018 and 8019) do, and code that
            // looks columns up by caption would find two matches.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col14,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });
            // This is the second column captioned "140". Its ColumnCode, 8019, ends the unbroken
            // run that began with 8000 at Col2.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col15,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });
            // Col16 uses ColumnCodeCount 8025 and sub code 8026, the highest codes in this part.
            // It sits between Col15 (8019) and Col17 (8021), so its codes do not follow column
            // order. No column here uses code 8020.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "150",
                CaptionBand = "Регистрационный номер таможенной декларации",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCodeCount = 8025,
                SubColumnCode = new List<int> { 8026 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "150",
                FieldDictName = BDFieldDict.Nds_8_656Col16,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col17 to Col19 return to single editable codes, 8021, 8022 and 8023, in column
            // order.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col17,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });  
            // Col18 and Col19 are the only Decimal columns. They keep the Spin editor and left
            // alignment, the same as the editable string columns.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col18,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });
            // This is the final column, with ColumnCode 8023. Every BDFieldDict member from
            // Nds_8_656Col1 to Nds_8_656Col19 is now bound to exactly one column.
            grid.BandColumns.Add(new B2BigGridBandColumn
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
                FieldDictName = BDFieldDict.Nds_8_656Col19,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Decimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin
                }
            });

            #endregion Графы

            // No step follows the additions. The part from the factory is returned as is, with the
            // grid found in its Controls now holding all nineteen columns.
            return part;
        }

        #endregion Static Methods
    }
}
