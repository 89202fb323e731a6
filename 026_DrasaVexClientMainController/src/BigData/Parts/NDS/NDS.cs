/*
 * Builds the grid layouts for the VAT declaration tables: one main purchase-entries table and
 * three small detail grids. Each CreateModel asks AllModel.CreateAllModel for a report part, takes
 * its BigDataGrid control and appends band columns to it in display order. The main table's
 * columns are bound to dictionary fields and column codes. Its read-only columns use DialogKey
 * values "100110", "120", "130" and "150", and the same text ends the names of the detail classes
 * below. The main builder returns the whole report part. The detail builders return only the grid,
 * after stamping it with a cell id and a caption.
 */
using DrasaVex.Client.Main.Controller.StandardReport;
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
    /// Таблица 8.1 раздела 8 Налоговой декларации по НДС Пункт 1
    /// </summary>
    public class Nds_81_656
    {
        #region Модель загрузки
        /// <summary>
        /// Применяется для Приложения № 1656 (справочно)
        /// </summary>
        /// <param name="partName">Имя раздела</param>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // The two-sentence notice is joined with Environment.NewLine, so the line break
            // matches the platform it runs on. It is passed as the content argument of the shared
            // builder, which the detail builders below do not pass.
            string content1 = "Данный раздел предназначен для заполнения только в уточненной декларации." + Environment.NewLine + "Выгрузка раздела для первичной декларации не производится в соответствии с утвержденным ФНС форматом.";
            // Every column below is added to a grid taken from this part, so the shared builder
            // must create a control of type BigDataGrid. If it does not, FirstOrDefault returns
            // null and the first BandColumns.Add throws NullReferenceException.
            B2ReportBigPart rep = AllModel.CreateAllModel(partCode, partName, partHint, rp, content1);
            // The cast is explicit, so a control whose Type is BigDataGrid but which is not a
            // B2BigGrid throws InvalidCastException here rather than returning null.
            B2BigGrid bg = (B2BigGrid)rep.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // Column order follows FieldName Col1 to Col19 and NumberColumns 1 to 19. The column
            // codes do not follow that order: this first column carries 8124, while Col3 to Col10
            // run from 8102 to 8109. Change a code only together with whatever reads it, not by
            // its position.
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "008", CaptionBand = "Порядковый номер записи", FieldName = "Col1", IsUnbound = true, NumberColumns = 1, ColumnCode = 8124, RowCount = 5, Visible = true, Width = 100, FieldDictName = BDFieldDict.None, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
            // Compound columns set ColumnCodeCount plus a SubColumnCode list instead of a single
            // ColumnCode. This one is read-only and draws values from the "VidOper" dictionary,
            // with multi-select enabled, so the operation code is picked rather than typed.
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "010", CaptionBand = "Код вида операции", FieldName = "Col2", IsUnbound = true, NumberColumns = 2, ColumnCodeCount = 8100, SubColumnCode = new List<int> { 8101 }, RowCount = 1, Visible = true, Width = 200, DictKey = "VidOper", DialogKey = "VidOper", FieldDictName = BDFieldDict.VidOperCode, IsMutliSelectDict = true, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "020", CaptionBand = "Номер счета-фактуры продавца", FieldName = "Col3", IsUnbound = true, NumberColumns = 3, ColumnCode = 8102, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogInvoiceNumS, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "030", CaptionBand = "Дата счета-фактуры продавца", FieldName = "Col4", IsUnbound = true, NumberColumns = 4, ColumnCode = 8103, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogInvoiceDateS, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "040", CaptionBand = "Номер исправления счета-фактуры продавца", FieldName = "Col5", IsUnbound = true, NumberColumns = 5, ColumnCode = 8104, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogCorrInvNumS, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "050", CaptionBand = "Дата исправления счета-фактуры продавца", FieldName = "Col6", IsUnbound = true, NumberColumns = 6, ColumnCode = 8105, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogCorrInvDateS, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "060", CaptionBand = "Номер корректировочного счета-фактуры продавца", FieldName = "Col7", IsUnbound = true, NumberColumns = 7, ColumnCode = 8106, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogCorrnInvNumS, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "070", CaptionBand = "Дата корректировочного счета-фактуры продавца", FieldName = "Col8", IsUnbound = true, NumberColumns = 8, ColumnCode = 8107, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogCorrnInvDateS, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "080", CaptionBand = "Номер исправления корректировочного счета-фактуры продавца", FieldName = "Col9", IsUnbound = true, NumberColumns = 9, ColumnCode = 8108, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogCorrnCorrInvNumS, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "090", CaptionBand = "Дата исправления корректировочного счета-фактуры продавца", FieldName = "Col10", IsUnbound = true, NumberColumns = 10, ColumnCode = 8109, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogCorrnCorrInvDateS, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "100, 110", CaptionBand = "Документ, подтверждающий оплату налога", FieldName = "Col11", IsUnbound = true, NumberColumns = 11, ColumnCodeCount = 8110, SubColumnCode = new List<int> { 8111, 8112 }, RowCount = 1, Visible = true, Width = 200, DialogKey = "100110", FieldDictName = BDFieldDict.NalogPayDocCode, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // The main grid shows this value as a read-only String, but the matching detail grid
            // Nds_8_d120 stores it as a Date column. RowCount is 3 here, one of only two main
            // columns with a RowCount other than 1.
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "120", CaptionBand = "Дата принятия на учет товаров (работ, услуг), имущественных прав", FieldName = "Col12", IsUnbound = true, NumberColumns = 12, ColumnCodeCount = 8113, SubColumnCode = new List<int> { 8114 }, RowCount = 3, Visible = true, Width = 200, DialogKey = "120", FieldDictName = BDFieldDict.NalogDateAcceptedProdS, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Seller is a read-only dialog column with two sub-codes, 8116 and 8117, which lines
            // up with Nds_8_d130 holding two columns: seller INN and KPP.
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "130", CaptionBand = "Продавец", FieldName = "Col13", IsUnbound = true, NumberColumns = 13, ColumnCodeCount = 8115, SubColumnCode = new List<int> { 8116, 8117 }, RowCount = 1, Visible = true, Width = 200, DialogKey = "130", FieldDictName = BDFieldDict.NalogSellerCode, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // Columns 14 and 15 both carry Caption "140" and differ only in CaptionBand, INN and
            // KPP. Unlike the seller, the intermediary's pair is two plain editable columns with
            // their own ColumnCode, not one dialog column.
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "140", CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)", FieldName = "Col14", IsUnbound = true, NumberColumns = 14, ColumnCode = 8118, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogIntermedINN, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "140", CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)", FieldName = "Col15", IsUnbound = true, NumberColumns = 15, ColumnCode = 8119, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogIntermedKPP, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
            // Customs declaration number uses DialogKey "150" and one sub-code, 8126. No detail
            // grid for it appears beside the other three builders.
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "150", CaptionBand = "Регистрационный номер таможенной декларации", FieldName = "Col16", IsUnbound = true, NumberColumns = 16, ColumnCodeCount = 8125, SubColumnCode = new List<int> { 8126 }, RowCount = 1, Visible = true, Width = 200, DialogKey = "150", FieldDictName = BDFieldDict.NalogCDNoS, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // The currency code is a free-text String cell, with no dictionary key or dialog.
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "160", CaptionBand = "Код валюты по ОКВ", FieldName = "Col17", IsUnbound = true, NumberColumns = 17, ColumnCode = 8121, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogCurrencyCode, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
            // Both amount columns use MoneyWithFraction, so values keep a fractional part, while
            // the editor stays String. They are the only money-typed columns in the table.
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "170", CaptionBand = "Стоимость покупок по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры", FieldName = "Col18", IsUnbound = true, NumberColumns = 18, ColumnCode = 8122, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogCost, Properties = new B2BigColProperties { Type = CellTypeEnum.MoneyWithFraction, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "180", CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре, принимаемая к вычету в рублях и копейках", FieldName = "Col19", IsUnbound = true, NumberColumns = 19, ColumnCode = 8123, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogSumPayment, Properties = new B2BigColProperties { Type = CellTypeEnum.MoneyWithFraction, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });

            // The whole report part is returned, not just the grid, so callers also receive the
            // other controls the shared builder placed in it.
            return rep;
        }
        #endregion

    }

    /// <summary>
    /// Таблица 8.3 Приложения № 8 к разделу 8 Налоговой декларации по НДС
    /// </summary>
    public class Nds_8_d130
    {
        #region Модель загрузки
        /// <summary>
        /// Применяется для Приложения № 8 к разделу 8 Налоговой декларации по НДС
        /// </summary>
        public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId)
        {
            // Same shared builder as the main table but without the content text. The grid is
            // taken from the part and the part itself is then dropped, since only the grid is
            // returned.
            B2ReportBigPart rep = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            // Same null and cast behaviour as the main builder: a missing BigDataGrid control
            // makes the next line throw.
            B2BigGrid bg = (B2BigGrid)rep.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            // cellId is stored as given, null included. It is the only thing that ties this
            // standalone grid to a particular cell, and the main builder never sets it.
            bg.CellId = cellId;
            // The caption is set from partName here, whereas the main builder leaves the grid
            // caption to CreateAllModel.
            bg.Caption = partName;
            // Detail columns set IsUnbound = false and give no ColumnCode, unlike the main table,
            // where every column is unbound and coded. Both columns share Caption "130" and are
            // told apart by CaptionBand.
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "130", CaptionBand = "ИНН продавца", FieldName = "Col1", IsUnbound = false, NumberColumns = 1, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogSellerINN, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "130", CaptionBand = "КПП продавца", FieldName = "Col2", IsUnbound = false, NumberColumns = 2, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogSellerKPP, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
           
            // Returns the grid, so the caller receives a B2BigGrid ready to embed with its CellId
            // and Caption already set.
            return bg;
        }
        #endregion

    }

    /// <summary>
    /// Таблица 8.3 Приложения № 8 к разделу 8 Налоговой декларации по НДС Стр. 120
    /// </summary>
    public class Nds_8_d120
    {
        #region Модель загрузки
        /// <summary>
        /// Применяется для Приложения № 8 к разделу 8 Налоговой декларации по НДС
        /// </summary>
        public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId)
        {
            // Same construction steps as Nds_8_d130: build the part, take its grid, stamp CellId
            // and Caption, then add columns.
            B2ReportBigPart rep = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            B2BigGrid bg = (B2BigGrid)rep.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            bg.CellId = cellId;
            bg.Caption = partName;
            // One editable Date column with a DateTime editor and left alignment, where the main
            // table centres its cells. RowCount is 2 here, against 3 on the main table's column
            // 120.
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "120", CaptionBand = "Дата принятия на учет товаров (работ, услуг), имущественных прав", FieldName = "Col1", IsUnbound = false, NumberColumns = 1, RowCount = 2, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogDateAcceptedProd, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            
            return bg;
        }
        #endregion

    }

    /// <summary>
    /// Таблица 8.3 Приложения № 8 к разделу 8 Налоговой декларации по НДС Стр. 100, 110
    /// </summary>
    public class Nds_8_d100110
    {
        #region Модель загрузки
        /// <summary>
        /// Применяется для Приложения № 8 к разделу 8 Налоговой декларации по НДС
        /// </summary>
        public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId)
        {
            // Same construction steps as the other detail builders. The part returned by
            // CreateAllModel is used only to reach its grid.
            B2ReportBigPart rep = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            B2BigGrid bg = (B2BigGrid)rep.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            bg.CellId = cellId;
            bg.Caption = partName;
            // Document number is a plain editable String, so any text is accepted here.
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "100", CaptionBand = "Номер документа, подтверждающего оплату налога", FieldName = "Col1", IsUnbound = false, NumberColumns = 1, RowCount = 2, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogPayDocNum, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.String } });
            // The date is typed Date with a DateTime editor and left alignment, matching the date
            // column in Nds_8_d120 rather than the centred main table.
            bg.BandColumns.Add(new B2BigGridBandColumn { Caption = "110", CaptionBand = "Дата документа, подтверждающего оплату налога", FieldName = "Col2", IsUnbound = false, NumberColumns = 2, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.NalogPayDocDate, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            
            return bg;
        }
        #endregion

    }

   
}
