/*
 * Builds the grid layout for one report part by starting from the generic model that
 * AllModel.CreateAllModel makes from the part code, name, hint and report parameters. It then
 * takes the first BigDataGrid control of that model and adds 23 unbound band columns to it, one
 * after another. Each column pairs a report caption and band header with a ColN field name whose
 * number equals its NumberColumns, a numeric code or code set, a field-dictionary entry, and cell
 * properties for type, editability, alignment and editor. The grid is changed in place inside the
 * model, and the same model is returned. The band headers describe invoice records: invoice,
 * correction and correcting-invoice numbers and dates, seller and sub-agent identifiers, deal and
 * currency codes, amounts and tax differences, and traceability data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Holds only a static factory with no fields, so nothing is shared between calls and each
    /// CreateModel call builds and returns its own model.
    /// </summary>
    public class Nds_11_752_2p_1054
    {
        /// <summary>
        /// The four arguments go unchanged to AllModel.CreateAllModel. This method adds only the
        /// column definitions on top of the model that call returns.
        /// </summary>
        public static ViewModel.BigData.B2ReportBigPart CreateModel(string partCode, string partName, string partHint, StandardReport.ReportParams rp)
        {
            // The part model comes back with its controls already created. Only the grid among
            // them is touched below; any other controls stay as CreateAllModel built them.
            var p = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            // Precondition: the model must contain a control whose Type is BigDataGrid and which
            // is a B2BigGrid. If none exists, FirstOrDefault yields null and the first
            // BandColumns.Add throws NullReferenceException. A BigDataGrid control of another
            // class makes this cast throw InvalidCastException. If there are several such
            // controls, only the first is filled.
            var grid = (ViewModel.BigData.B2BigGrid)p.Controls.FirstOrDefault(c => c.Type == ViewModel.Enums.ControlTypeEnum.BigDataGrid);

            // Col1 is the only column with RowCount 4 and Width 100; all the others use 1 and 200.
            // Its ColumnCode 1124 lies outside the run 1102–1121 that Col3 to Col22 use, so that
            // run cannot be used to derive this code. The cell holds a string but is right-aligned
            // like the money columns.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "005", CaptionBand = "Порядковый номер записи", FieldName = "Col1", IsUnbound = true, NumberColumns = 1, ColumnCode = 1124, RowCount = 4, Visible = true, Width = 100,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df43,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Right,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col2 is one of only two read-only columns, so values come only through the "VidOper"
            // dialog and dictionary. IsMutliSelectDict allows several codes in one cell. Like
            // Col23, it is keyed by ColumnCodeCount 1100 plus a SubColumnCode list (1101) instead
            // of a single ColumnCode.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "020", CaptionBand = "Код вида операции", FieldName = "Col2", IsUnbound = true, NumberColumns = 2, ColumnCodeCount = 1100, SubColumnCode = new List<int>() { 1101 }, RowCount = 1, Visible = true, Width = 200,
                DictKey = "VidOper", DialogKey = "VidOper", IsMutliSelectDict = true,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df44,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Left,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // From Col3 through Col22 each ColumnCode equals 1099 plus NumberColumns: Col3 gives
            // 1102, Col11 gives 1110, Col22 gives 1121. A column inserted in this run means
            // renumbering the NumberColumns, the ColN names and the codes together.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "030", CaptionBand = "Номер счета-фактуры", FieldName = "Col3", IsUnbound = true, NumberColumns = 3, ColumnCode = 1102, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df48,

                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Left,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Date columns (Col4, Col6, Col8, Col10) share one setup: the Date cell type, the
            // DateTime editor and centered alignment. Text and number columns use the String
            // editor instead.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "040", CaptionBand = "Дата счета-фактуры", FieldName = "Col4", IsUnbound = true, NumberColumns = 4, ColumnCode = 1103, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df49,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Center,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.DateTime,
                }
            });

            // Col5 holds the correction number as an editable left-aligned string. It is paired
            // with the date column that follows, as Col3 is with Col4.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "050", CaptionBand = "Номер исправления счета-фактуры", FieldName = "Col5", IsUnbound = true, NumberColumns = 5, ColumnCode = 1104, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df50,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Left,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col6 is the date half of the Col5 pair. It keeps the same Date and DateTime settings
            // as Col4, so every date field in the grid edits the same way.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "060", CaptionBand = "Дата исправления счета-фактуры", FieldName = "Col6", IsUnbound = true, NumberColumns = 6, ColumnCode = 1105, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df51,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Center,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.DateTime,
                }
            });

            // Col7 starts the second group of number and date pairs, the one for correcting
            // invoices. It is set up exactly like Col3 apart from its field name, codes and
            // dictionary entry.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "070", CaptionBand = "Номер корректировочного счета-фактуры", FieldName = "Col7", IsUnbound = true, NumberColumns = 7, ColumnCode = 1106, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df52,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Left,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col8 is the date half of the Col7 pair, with ColumnCode 1107, which fits the 1099 +
            // 8 rule.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "080", CaptionBand = "Дата корректировочного счета-фактуры", FieldName = "Col8", IsUnbound = true, NumberColumns = 8, ColumnCode = 1107, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df53,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Center,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.DateTime,
                }
            });

            // Col9 holds the number of a correction to a correcting invoice. It is an editable
            // string, like the other number columns.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "090", CaptionBand = "Номер исправления корректировочного счета-фактуры", FieldName = "Col9", IsUnbound = true, NumberColumns = 9, ColumnCode = 1108, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df54,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Left,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col10 closes the four number and date pairs that run from Col3 to Col10. Its code
            // 1109 keeps the sequence unbroken before the party-identifier columns.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "100", CaptionBand = "Дата исправления корректировочного счета-фактуры", FieldName = "Col10", IsUnbound = true, NumberColumns = 10, ColumnCode = 1109, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df55,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Center,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.DateTime,
                }
            });

            // Col11 and Col12 share the caption "110", so two grid columns sit under one report
            // line. Captions are not unique here; FieldName, NumberColumns and ColumnCode tell the
            // two apart.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "110", CaptionBand = "ИНН продавца", FieldName = "Col11", IsUnbound = true, NumberColumns = 11, ColumnCode = 1110, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df91,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Left,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col12 is the second column under caption "110". It keeps its own dictionary entry
            // Df92 and code 1111, so the two identifiers are stored and looked up separately.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "110", CaptionBand = "КПП продавца", FieldName = "Col12", IsUnbound = true, NumberColumns = 12, ColumnCode = 1111, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df92,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Left,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col13 and Col14 repeat the Col11 and Col12 pattern for the sub-commission agent,
            // sharing caption "120" with separate codes 1112 and 1113.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "120", CaptionBand = "ИНН субкомиссионера (субагента)", FieldName = "Col13", IsUnbound = true, NumberColumns = 13, ColumnCode = 1112, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df64,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Left,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col14 is the second identifier under caption "120". Its field settings are identical
            // to Col13's, so only the codes and the dictionary entry differ.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "120", CaptionBand = "КПП субкомиссионера (субагента)", FieldName = "Col14", IsUnbound = true, NumberColumns = 14, ColumnCode = 1113, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df65,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Left,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col15 holds a deal-type code but has no DictKey or DialogKey, unlike Col2. It is
            // typed in as a plain editable string with no lookup.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "130", CaptionBand = "Код вида сделки", FieldName = "Col15", IsUnbound = true, NumberColumns = 15, ColumnCode = 1114, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df93,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Left,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col16, the currency code, is also a free editable string with no dictionary lookup
            // attached here. Only its FieldDictName, Df69, ties it to a field entry.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "140", CaptionBand = "Код валюты по ОКВ", FieldName = "Col16", IsUnbound = true, NumberColumns = 16, ColumnCode = 1115, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df69,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Left,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col17 through Col22 are the amount columns. Each uses the MoneyWithFraction cell
            // type with right alignment, but it is still edited through the String editor and not
            // a numeric one.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "150", CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав по счету-фактуре, всего", FieldName = "Col17", IsUnbound = true, NumberColumns = 17, ColumnCode = 1116, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df94,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Right,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col18 holds the tax part of the Col17 total. It has the same money settings and is a
            // separate editable cell that nothing here links to Col17.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "160", CaptionBand = "В том числе сумма налога по счету-фактуре", FieldName = "Col18", IsUnbound = true, NumberColumns = 18, ColumnCode = 1117, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df95,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Right,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col19 and Col20 are a decrease and increase pair for the cost difference on a
            // correcting invoice. Each direction has its own column and code (1118 and 1119), so
            // neither one holds a signed value for both directions.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "170", CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, уменьшение", FieldName = "Col19", IsUnbound = true, NumberColumns = 19, ColumnCode = 1118, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df96,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Right,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col20 is the increase half of the Col19 pair, with caption "180" and ColumnCode
            // 1119.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "180", CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, увеличение", FieldName = "Col20", IsUnbound = true, NumberColumns = 20, ColumnCode = 1119, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df97,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Right,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col21 and Col22 repeat the decrease and increase split for the tax difference alone,
            // with codes 1120 and 1121.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "190", CaptionBand = "Разница налога по корректировочному счету-фактуре, уменьшение", FieldName = "Col21", IsUnbound = true, NumberColumns = 21, ColumnCode = 1120, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df98,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Right,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // Col22 is the last single-code column and ends the 1099 + NumberColumns run at 1121.
            // The column after it goes back to the ColumnCodeCount and sub-code form.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "200", CaptionBand = "Разница налога по корректировочному счету-фактуре, увеличение", FieldName = "Col22", IsUnbound = true, NumberColumns = 22, ColumnCode = 1121, RowCount = 1, Visible = true, Width = 200,
                FieldDictName = ViewModel.Enums.BDFieldDict.Df99,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Right,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.String,
                }
            });

            // This column keeps its value in a separate list of sub-fields rather than in one
            // cell: ColumnCodeCount 1126 is paired with the four sub-codes 1127, 1128, 1129 and
            // 1130, in that order, and the cell is read-only with a LookUpEdit editor, so data
            // comes only through the "Trace" dialog. Caption "210-240" covers four report lines,
            // one per sub-code, so adding or removing a sub-code must keep that range and count in
            // step.
            grid.BandColumns.Add(new ViewModel.BigData.B2BigGridBandColumn()
            {
                Caption = "210-240", CaptionBand = "Информация по прослеживаемости товаров", FieldName = "Col23", IsUnbound = true, NumberColumns = 23, ColumnCodeCount = 1126, SubColumnCode = new List<int>() { 1127, 1128, 1129, 1130 }, RowCount = 1, Visible = true, Width = 200,
                DialogKey = "Trace",
                FieldDictName = ViewModel.Enums.BDFieldDict.Df110,
                Properties = new ViewModel.AllProperties.B2BigColProperties()
                {
                    Type = ViewModel.Enums.CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = ViewModel.Enums.CellAlignmentEnum.Left,
                    EditorTypeEnum = ViewModel.Enums.CellEditorTypeEnum.Dialog,
                }
            });

            // The returned object is the one CreateAllModel made, now holding the added columns
            // next to any band columns it already had; nothing is cleared before the Add calls.
            return p;
        }
    }
}
