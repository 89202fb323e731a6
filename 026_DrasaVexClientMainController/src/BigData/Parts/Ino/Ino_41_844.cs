/*
 * Builds the screen model for one report part: a grid of thirty editable columns grouped under a
 * multi-level header. CreateModel first gets a base model from AllModel.CreateAllModel. That model
 * carries the caller's part code, name, hint and report parameters, plus a fixed section title,
 * colour and left alignment. The method then finds the big-data grid inside the model and adds
 * four top-level band groups to it. It hides the RowNum column if one exists and appends the
 * columns, tying most of them to a leaf band through BandName. The class keeps no state, so each
 * call builds a new model and calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Enums;

using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.AllProperties;

using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.Utils;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.Ino {
    /// <summary>
    /// Ino_41_844 
    /// </summary>
    public class Ino_41_844 {
        #region Create Part

        /// <summary>
        /// partCode, partName, partHint and rp go straight to CreateAllModel and are not read
        /// anywhere else in this method, so any checks on them happen there. The model returned at
        /// the end is the one CreateAllModel produced, with its grid filled in place.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp) {
            // ColorTranslator.FromWin32 turns a Win32 COLORREF integer into a Color by reading its
            // low three bytes as red, green and blue. The title text, colour and left alignment
            // are the same on every call; only the first four arguments vary.
            B2ReportBigPart model = AllModel.CreateAllModel(partCode, partName, partHint, rp, "3.3. Сведения о лице, имеющем фактическое право на доход", ColorTranslator.FromWin32(13420746), CellAlignmentEnum.Left);
            // This line requires the base model to hold a control whose Type is BigDataGrid and
            // which is a B2BigGrid. If there is none, FirstOrDefault yields null and the first
            // grid.Bands.Add throws NullReferenceException. If the first matching control is some
            // other class, the cast throws InvalidCastException. Only that first matching control
            // is filled.
            B2BigGrid grid = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            #region Bands
            // One variable is reused for each top-level group. Every assignment creates a new
            // B2GridBand, so a group already added to grid.Bands is not changed when the variable
            // is reassigned.
            B2GridBand band;

            #region Bands_1
            // Top-level groups use RowCount 3 and their children RowCount 2. Child BandName values
            // such as "b1.1" are the keys that columns set in their BandName property. Renaming a
            // band here means renaming it in the matching column too. For example, Col4 points to
            // "b1.1" and Col5 to "b1.2".
            band = new B2GridBand() { BandName = "b1", Caption = "Сообщение о налогообложении доходов (их части), направленное налоговым агентом в налоговый орган", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 3, Childs = new List<B2GridBand>() {
            new B2GridBand() { BandName = "b1.1", Caption = "Дата сообщения", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b1.2", Caption = "Номер сообщения", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2}}
            };
            // Only the top-level group is added to grid.Bands; its children are reached through
            // Childs and are not added to grid.Bands on their own.
            grid.Bands.Add(band);
            #endregion
            #region Bands_2
            // The three leaves b2.1 to b2.3 receive Col6 to Col8 in order. The country-code leaf
            // b2.3 is the one whose column carries the "d04" dictionary key.
            band = new B2GridBand() { BandName = "b2", Caption = "Документ, подтверждающий постоянное местонахождение (резидентство) в иностранном государстве", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 3, Childs = new List<B2GridBand>() {
            new B2GridBand() { BandName = "b2.1", Caption = "Дата документа", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b2.2", Caption = "Номер документа", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b2.3", Caption = "Код страны", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2}}
            };
            // The second group sits after b1 in grid.Bands because the four groups are added in
            // order b1, b2, b3, b4.
            grid.Bands.Add(band);
            #endregion
            #region Bands_3
            // The seven leaves b3.1 to b3.7 map one to one onto Col9 to Col15, so this group spans
            // seven columns.
            band = new B2GridBand() { BandName = "b3", Caption = "Сведения о юридическом лице или иностранной структуре без образования юридического лица", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 3, Childs = new List<B2GridBand>() {
            new B2GridBand() { BandName = "b3.1", Caption = "Наименование", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b3.2", Caption = "Код страны регистрации (инкорпорации)", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b3.3", Caption = "ИНН организации в Российской Федерации", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b3.4", Caption = "КПП организации в Российской Федерации", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b3.5", Caption = "Код налогоплательщика в стране регистрации (инкорпорации) / СВИФТ код", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b3.6", Caption = "Адрес за пределами Российской Федерации", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b3.7", Caption = "Номер контактного телефона", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2}}
            };
            // Leaf b3.7 has the same caption as b4.12, and b2.3 has the same caption as b4.11.2.
            // Captions therefore cannot tell bands apart; only BandName can.
            grid.Bands.Add(band);
            #endregion
            #region Bands_4
            // This caption names the group of personal details held by its children
            // (surname, name, birth data, identity document). Columns bind to the
            // group by BandName and not by caption.
            band = new B2GridBand() { BandName = "b4", Caption = "Сведения о физическом лице", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 3, Childs = new List<B2GridBand>() {
            new B2GridBand() { BandName = "b4.1", Caption = "Фамилия", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b4.2", Caption = "Имя", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b4.3", Caption = "Отчество", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b4.4", Caption = "Пол", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b4.5", Caption = "Дата рождения", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b4.6", Caption = "Гражданство (код страны)", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b4.7", Caption = "Место рождения", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b4.8", Caption = "Код налогоплательщика в иностранном государстве", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b4.9", Caption = "ИНН", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b4.10", Caption = "Сведения о документе, удостоверяющем личность", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2, Childs = new List<B2GridBand>() {
            new B2GridBand() { BandName = "b4.10.1", Caption = "Код вида документа", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b4.10.2", Caption = "Серия и номер документа", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b4.10.3", Caption = "Дата выдачи документа", Visible = true, Align = CellAlignmentEnum.Center}}
            },
            new B2GridBand() { BandName = "b4.11", Caption = "Адрес места жительства (места пребывания) за пределами Российской Федерации", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2, Childs = new List<B2GridBand>() {
            new B2GridBand() { BandName = "b4.11.1", Caption = "Адрес", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b4.11.2", Caption = "Код страны", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2}}
            },
            new B2GridBand() { BandName = "b4.12", Caption = "Номер контактного телефона", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
            new B2GridBand() { BandName = "b0", Visible = false}}
            };
            // This group nests three levels deep. b4.10 and b4.11 are groups with children of
            // their own and get no column themselves. Their leaves, b4.10.1 to b4.10.3 and b4.11.1
            // to b4.11.2, receive Col25 to Col29. Across all four groups, twenty-seven leaves take
            // Col4 to Col30, one column each.
            grid.Bands.Add(band);
            #endregion
            #endregion

            #region RowNum
            // col is used only for the RowNum lookup; the data columns are built inline inside
            // each BandColumns.Add call.
            B2BigGridBandColumn col;
            // The grid's string indexer finds the column by name. The null test on the next line
            // means a grid without a RowNum column is left unchanged instead of throwing.
            col = grid["RowNum"];
            // Hiding the column instead of removing it keeps it in the grid, so a later
            // grid["RowNum"] lookup still finds it.
            if (col != null) col.Visible = false;
            #endregion

            #region Columns
            #region Column_1
            // Every column follows one numbering scheme: FieldName "ColN", NumberColumns N and
            // ColumnCode 4100 + N. Caption is "001" for Col1, and for later columns it is (N − 1)
            // × 10 written with three digits. For example, Col16 gets NumberColumns 16, ColumnCode
            // 4116 and Caption "150". Col1 to Col3 set no BandName, so they stand outside the band
            // tree and take their header text from CaptionBand.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "001", CaptionBand = "Уникальный номер", FieldName = "Col1", IsUnbound = true, NumberColumns = 1, 
            ColumnCode = 4101, RowCount = 3, Visible = true,
            Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
            DictKey = "dict_liz", FieldDictName = BDFieldDict.DictLiz, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_2
            // Col2 is the only column with Type Double, yet it uses the String editor. It has no
            // DictKey and maps to the shared BDFieldDict.NumeratorIn entry.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "010", CaptionBand = "Порядковый номер доходa", FieldName = "Col2", IsUnbound = true, NumberColumns = 2, 
            ColumnCode = 4102, RowCount = 3, Visible = true,
            Width = VideoConvert.ConvertTwipsToPixels(1300, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.NumeratorIn, Properties = new B2BigColProperties() { Type = CellTypeEnum.Double, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.String }});
            #endregion
            #region Column_3
            // Like Col1, this column pairs a DictKey with a shared BDFieldDict entry rather than a
            // per-column Ino_41_844 entry. Col3 has RowCount 1, while Col1 and Col2 have RowCount
            // 3, the same as the top-level bands.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "020", CaptionBand = "Код признака лица", FieldName = "Col3", IsUnbound = true, NumberColumns = 3, 
            ColumnCode = 4103, RowCount = 1, Visible = true,
            Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal),
            DictKey = "dict_kpliz", FieldDictName = BDFieldDict.DictKpLiz, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_4
            // From this column on, each column sets BandName to exactly one leaf band and uses its
            // own BDFieldDict.Ino_41_844_ColN entry. The date columns (Col4, Col6, Col20 and
            // Col27) all combine Type Date, the DateTime editor and centre alignment.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "030", FieldName = "Col4", IsUnbound = true, NumberColumns = 4, 
            ColumnCode = 4104, RowCount = 1, Visible = true, BandName = "b1.1",
            Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col4, Properties = new B2BigColProperties() {Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime}});
            #endregion
            #region Column_5
            // Col5 is the only column that sets PatternName, here "form_33"; the method itself
            // never reads it.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "040", FieldName = "Col5", IsUnbound = true, NumberColumns = 5, 
            ColumnCode = 4105, RowCount = 1, Visible = true, BandName = "b1.2",
            PatternName = "form_33",
            Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col5, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_6
            // Widths are given in twips and passed through VideoConvert.ConvertTwipsToPixels
            // horizontally. If the usual 1440 twips per inch applies at 96 DPI, this column's 1500
            // twips come to 100 pixels.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "050", FieldName = "Col6", IsUnbound = true, NumberColumns = 6, 
            ColumnCode = 4106, RowCount = 1, Visible = true, BandName = "b2.1",
            Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col6, Properties = new B2BigColProperties() {Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime}});
            #endregion
            #region Column_7
            // Col7 is a plain left-aligned text column with neither a DictKey nor a PatternName,
            // like most columns from here to Col30.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "060", FieldName = "Col7", IsUnbound = true, NumberColumns = 7, 
            ColumnCode = 4107, RowCount = 1, Visible = true, BandName = "b2.2",
            Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col7, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_8
            // Four columns sit under a country-code band: Col8, Col10, Col21 and Col29. All four
            // share DictKey "d04" and right alignment.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "070", FieldName = "Col8", IsUnbound = true, NumberColumns = 8, 
            ColumnCode = 4108, RowCount = 1, Visible = true, BandName = "b2.3",
            DictKey = "d04",
            Width = VideoConvert.ConvertTwipsToPixels(1000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col8, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_9
            // At 2500 twips, Col9 is the widest column in the grid.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "080", FieldName = "Col9", IsUnbound = true, NumberColumns = 9, 
            ColumnCode = 4109, RowCount = 1, Visible = true, BandName = "b3.1",
            Width = VideoConvert.ConvertTwipsToPixels(2500, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col9, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_10
            // Col10, the second "d04" column, sits under b3.2 in the legal-entity group; the other
            // two share that key under b4.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "090", FieldName = "Col10", IsUnbound = true, NumberColumns = 10, 
            ColumnCode = 4110, RowCount = 1, Visible = true, BandName = "b3.2",
            DictKey = "d04",
            Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col10, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_11
            // Every column sets IsUnbound to true and IsReadOnly to false, so all thirty cells in
            // a row can be edited.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "100", FieldName = "Col11", IsUnbound = true, NumberColumns = 11, 
            ColumnCode = 4111, RowCount = 1, Visible = true, BandName = "b3.3",
            Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col11, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_12
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "110", FieldName = "Col12", IsUnbound = true, NumberColumns = 12, 
            ColumnCode = 4112, RowCount = 1, Visible = true, BandName = "b3.4",
            Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col12, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_13
            // Col13 goes under b3.5, whose caption covers both a foreign taxpayer code and a SWIFT
            // code; the single text column holds either.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "120", FieldName = "Col13", IsUnbound = true, NumberColumns = 13, 
            ColumnCode = 4113, RowCount = 1, Visible = true, BandName = "b3.5",
            Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col13, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_14
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "130", FieldName = "Col14", IsUnbound = true, NumberColumns = 14, 
            ColumnCode = 4114, RowCount = 1, Visible = true, BandName = "b3.6",
            Width = VideoConvert.ConvertTwipsToPixels(2200, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col14, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_15
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "140", FieldName = "Col15", IsUnbound = true, NumberColumns = 15, 
            ColumnCode = 4115, RowCount = 1, Visible = true, BandName = "b3.7",
            Width = VideoConvert.ConvertTwipsToPixels(1800, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col15, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_16
            // Col16 opens the personal-details leaves: Col16 to Col24 map one to one onto b4.1 to
            // b4.9.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "150", FieldName = "Col16", IsUnbound = true, NumberColumns = 16, 
            ColumnCode = 4116, RowCount = 1, Visible = true, BandName = "b4.1",
            Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col16, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_17
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "160", FieldName = "Col17", IsUnbound = true, NumberColumns = 17, 
            ColumnCode = 4117, RowCount = 1, Visible = true, BandName = "b4.2",
            Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col17, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_18
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "170", FieldName = "Col18", IsUnbound = true, NumberColumns = 18, 
            ColumnCode = 4118, RowCount = 1, Visible = true, BandName = "b4.3",
            Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col18, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_19
            // Col19 uses DictKey "dict_pol". At 900 twips it is the narrowest column here.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "180", FieldName = "Col19", IsUnbound = true, NumberColumns = 19, 
            ColumnCode = 4119, RowCount = 1, Visible = true, BandName = "b4.4",
            DictKey = "dict_pol",
            Width = VideoConvert.ConvertTwipsToPixels(900, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col19, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_20
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "190", FieldName = "Col20", IsUnbound = true, NumberColumns = 20, 
            ColumnCode = 4120, RowCount = 1, Visible = true, BandName = "b4.5",
            Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col20, Properties = new B2BigColProperties() {Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime}});
            #endregion
            #region Column_21
            // Col21 goes under b4.6, the citizenship country code, and so takes the same "d04" key
            // as the other country-code columns.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "200", FieldName = "Col21", IsUnbound = true, NumberColumns = 21, 
            ColumnCode = 4121, RowCount = 1, Visible = true, BandName = "b4.6",
            DictKey = "d04",
            Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col21, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_22
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "210", FieldName = "Col22", IsUnbound = true, NumberColumns = 22, 
            ColumnCode = 4122, RowCount = 1, Visible = true, BandName = "b4.7",
            Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col22, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_23
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "220", FieldName = "Col23", IsUnbound = true, NumberColumns = 23, 
            ColumnCode = 4123, RowCount = 1, Visible = true, BandName = "b4.8",
            Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col23, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_24
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "230", FieldName = "Col24", IsUnbound = true, NumberColumns = 24, 
            ColumnCode = 4124, RowCount = 1, Visible = true, BandName = "b4.9",
            Width = VideoConvert.ConvertTwipsToPixels(1400, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col24, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_25
            // Col25 takes DictKey "d_vd". Of the columns with a DictKey, it is the only one that
            // is centred rather than right-aligned.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "240", FieldName = "Col25", IsUnbound = true, NumberColumns = 25, 
            ColumnCode = 4125, RowCount = 1, Visible = true, BandName = "b4.10.1",
            DictKey = "d_vd",
            Width = VideoConvert.ConvertTwipsToPixels(1000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col25, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_26
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "250", FieldName = "Col26", IsUnbound = true, NumberColumns = 26, 
            ColumnCode = 4126, RowCount = 1, Visible = true, BandName = "b4.10.2",
            Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col26, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_27
            // Col27 is the last of the three identity-document columns under b4.10. Its date
            // settings match those of Col4, Col6 and Col20.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "260", FieldName = "Col27", IsUnbound = true, NumberColumns = 27, 
            ColumnCode = 4127, RowCount = 1, Visible = true, BandName = "b4.10.3",
            Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col27, Properties = new B2BigColProperties() {Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime}});
            #endregion
            #region Column_28
            // Col28 and Col29 belong to the foreign-address group b4.11, whose own band gets no
            // column.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "270", FieldName = "Col28", IsUnbound = true, NumberColumns = 28, 
            ColumnCode = 4128, RowCount = 1, Visible = true, BandName = "b4.11.1",
            Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col28, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_29
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "280", FieldName = "Col29", IsUnbound = true, NumberColumns = 29, 
            ColumnCode = 4129, RowCount = 1, Visible = true, BandName = "b4.11.2",
            DictKey = "d04",
            Width = VideoConvert.ConvertTwipsToPixels(1000, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col29, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #region Column_30
            // Col30 goes under b4.12, the last leaf of b4. Col15 has the same band caption, so
            // only the different BandName values place these two columns under b3 and b4
            // respectively.
            grid.BandColumns.Add(new B2BigGridBandColumn() { Caption = "290", FieldName = "Col30", IsUnbound = true, NumberColumns = 30, 
            ColumnCode = 4130, RowCount = 1, Visible = true, BandName = "b4.12",
            Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
            FieldDictName = BDFieldDict.Ino_41_844_Col30, Properties = new B2BigColProperties() {Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String}});
            #endregion
            #endregion Columns

            // The grid was filled through the reference taken from model.Controls, so the model
            // returned here already holds all the bands and columns.
            return model;

        }
        #endregion
    }
}
