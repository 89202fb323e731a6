/*
 * Builds the column layout of one report section for missing seller invoices received on
 * purchases. CreateModel first decides on a header text from the correction number and passes it
 * with the section code, name and hint to AllModel.CreateAllModel. It then finds the model's
 * big-data grid and appends twenty band columns. Some columns store one value under a ColumnCode.
 * Others are read-only cells filled through a dialog and keyed by a ColumnCodeCount with a list of
 * sub codes. The grid is changed in place, so the model returned already holds all the columns.
 */
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Сведения о недостающих счетах-фактурах продавцов, полученных при приобретении товаров (работ, услуг), имущественных прав (в том числе оказании услуг комиссионером (агентом))
    /// </summary>
    public class Nds_81_1084
    {
        /// <summary>
        /// Static and stateless here. rp is read for CorrectionNumber and is also handed on whole
        /// to CreateAllModel.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, StandardReport.ReportParams rp)
        {
            // Stays empty unless the check below sets it, so only a primary declaration gets a
            // notice.
            string innHeader = "";
            // A CorrectionNumber of 0 marks the primary declaration. For that case the header
            // explains that this section is filled only in a corrected declaration and is not
            // exported for the primary one under the tax service format. Any non-zero number
            // leaves the header empty.
            if (rp.CorrectionNumber == 0)
            {
                innHeader = "Данный раздел предназначен для заполнения только в уточненной декларации." + Environment.NewLine + "Выгрузка раздела для первичной декларации не производится в соответствии с утвержденным ФНС форматом.";
            }

            // Unlike the plain overload, this call takes the header text as a fifth argument.
            var model = AllModel.CreateAllModel(partCode, partName, partHint, rp, innHeader);

            // Takes the first BigDataGrid control and casts it. All the Add calls below depend on
            // CreateAllModel having created such a control.
            B2BigGrid gridMain = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // Record number column. Its code 8124 lies outside the ascending 8100 sequence of the
            // columns after it. It is narrower at 100 and set to RowCount 5. It is typed String
            // but aligned right.
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "008", CaptionBand = "Порядковый номер записи", FieldName = "Col1", IsUnbound = true, NumberColumns = 1, ColumnCode = 8124, RowCount = 5, Visible = true, Width = 100, FieldDictName = BDFieldDict.RowNum, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Compound column: ColumnCodeCount 8100 with sub code 8101. The cell is read-only, and
            // operation codes are chosen in the VidOper dialog with multi-select. This is the only
            // column here that also sets DictKey.
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "010", CaptionBand = "Код вида операции", FieldName = "Col2", IsUnbound = true, NumberColumns = 2, ColumnCodeCount = 8100, SubColumnCode = new List<int> { 8101 }, RowCount = 1, Visible = true, Width = 200, DictKey = "VidOper", DialogKey = "VidOper", FieldDictName = BDFieldDict.DictVidOper, IsMutliSelectDict = true, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "020", CaptionBand = "Номер счета-фактуры продавца", FieldName = "Col3", IsUnbound = true, NumberColumns = 3, ColumnCode = 8102, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.InvoiceNumber, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "030", CaptionBand = "Дата счета-фактуры продавца", FieldName = "Col4", IsUnbound = true, NumberColumns = 4, ColumnCode = 8103, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.InvoiceDate, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "040", CaptionBand = "Номер исправления счета-фактуры продавца", FieldName = "Col5", IsUnbound = true, NumberColumns = 5, ColumnCode = 8104, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.InvoiceNoCorrectionNumber, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "050", CaptionBand = "Дата исправления счета-фактуры продавца", FieldName = "Col6", IsUnbound = true, NumberColumns = 6, ColumnCode = 8105, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.InvoiceNoCorrectionDate, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "060", CaptionBand = "Номер корректировочного счета-фактуры продавца", FieldName = "Col7", IsUnbound = true, NumberColumns = 7, ColumnCode = 8106, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.InvoiceNumberCorrection, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "070", CaptionBand = "Дата корректировочного счета-фактуры продавца", FieldName = "Col8", IsUnbound = true, NumberColumns = 8, ColumnCode = 8107, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.InvoiceNumberCorrectionDate, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "080", CaptionBand = "Номер исправления корректировочного счета-фактуры продавца", FieldName = "Col9", IsUnbound = true, NumberColumns = 9, ColumnCode = 8108, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.InvoiceNumberNoCorrectionNumber, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "090", CaptionBand = "Дата исправления корректировочного счета-фактуры продавца", FieldName = "Col10", IsUnbound = true, NumberColumns = 10, ColumnCode = 8109, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.InvoiceNumberNoCorrectionDate, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            // The caption names two form lines and the column carries two sub codes, 8111 and
            // 8112, under count code 8110. Values are entered through the 100110 dialog rather
            // than typed in the cell.
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "100, 110", CaptionBand = "Документ, подтверждающий оплату налога", FieldName = "Col11", IsUnbound = true, NumberColumns = 11, ColumnCodeCount = 8110, SubColumnCode = new List<int> { 8111, 8112 }, RowCount = 1, Visible = true, Width = 200, DialogKey = "100110", FieldDictName = BDFieldDict.DocumentPayment, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Field Col21 is added between Col11 and Col12, so its place in BandColumns follows
            // this Add order and not its number. Its count code 8132 and sub codes 8133 and 8134
            // are edited in the dSFPrevDoc dialog.
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "115, 117", CaptionBand = "Сведения о счете-фактуре при отгрузке в счет ранее полученной оплаты (частичной оплаты)", FieldName = "Col21", IsUnbound = true, NumberColumns = 21, ColumnCodeCount = 8132, SubColumnCode = new List<int> { 8133, 8134 }, RowCount = 1, Visible = true, Width = 200, DialogKey = "dSFPrevDoc", FieldDictName = BDFieldDict.DictSFPrevDoc, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Although it holds an acceptance date, the cell is a read-only String filled by the
            // 120 dialog, with one sub code, 8114. RowCount is 3.
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "120", CaptionBand = "Дата принятия на учет товаров (работ, услуг), имущественных прав", FieldName = "Col12", IsUnbound = true, NumberColumns = 12, ColumnCodeCount = 8113, SubColumnCode = new List<int> { 8114 }, RowCount = 3, Visible = true, Width = 200, DialogKey = "120", FieldDictName = BDFieldDict.DocumentAccountingDictDate, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // The seller is kept as count code 8115 with sub codes 8116 and 8117 and is edited
            // only through the 130 dialog.
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "130", CaptionBand = "Продавец", FieldName = "Col13", IsUnbound = true, NumberColumns = 13, ColumnCodeCount = 8115, SubColumnCode = new List<int> { 8116, 8117 }, RowCount = 1, Visible = true, Width = 200, DialogKey = "130", FieldDictName = BDFieldDict.Seller, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Intermediary INN and KPP are separate editable columns, Col14 and Col15, that share
            // the caption 140.
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "140", CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)", FieldName = "Col14", IsUnbound = true, NumberColumns = 14, ColumnCode = 8118, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.InvoiceCommissionerINN, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "140", CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)", FieldName = "Col15", IsUnbound = true, NumberColumns = 15, ColumnCode = 8119, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.InvoiceCommissionerKPP, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "160", CaptionBand = "Код валюты по ОКВ", FieldName = "Col17", IsUnbound = true, NumberColumns = 17, ColumnCode = 8121, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.CurrencyCode, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Amount columns Col18 and Col19 use Double cells aligned right. Col18 is in invoice
            // currency and pairs with the currency code column just above.
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "170", CaptionBand = "Стоимость покупок по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры", FieldName = "Col18", IsUnbound = true, NumberColumns = 18, ColumnCode = 8122, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.AmountWithCurrency, Properties = new B2BigColProperties { Type = CellTypeEnum.Double, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "180", CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре, принимаемая к вычету в рублях и копейках", FieldName = "Col19", IsUnbound = true, NumberColumns = 19, ColumnCode = 8123, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.AmountNDSForDeduction, Properties = new B2BigColProperties { Type = CellTypeEnum.Double, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Caption 200-230 spans four form lines, and the column carries four sub codes, 8128
            // to 8131, under count code 8127. All are edited in the Trace dialog.
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "200-230", CaptionBand = "Информация по прослеживаемости товаров", FieldName = "Col20", IsUnbound = true, NumberColumns = 20, ColumnCodeCount = 8127, SubColumnCode = new List<int> { 8128, 8129, 8130, 8131 }, RowCount = 1, Visible = true, Width = 200, DialogKey = "Trace", FieldDictName = BDFieldDict.DictTrace, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });

            // Returns the model from CreateAllModel, with the header chosen above and the twenty
            // added columns in its grid.
            return model;
        }
    }
}
