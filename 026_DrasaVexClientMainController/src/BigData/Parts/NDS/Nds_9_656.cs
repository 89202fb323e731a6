namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    using DrasaVex.Client.Main.Controller.BigData.Parts;
    using DrasaVex.Client.Main.Controller.StandardReport;
    using DrasaVex.Client.Main.ViewModel.AllProperties;
    using DrasaVex.Client.Main.ViewModel.BigData;
    using DrasaVex.Client.Main.ViewModel.Enums;
    using DrasaVex.Client.Main.ViewModel.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class Nds_9_656
    {
        /// <summary>
        /// Builds the sales-book part by taking the generic model from CreateAllModel and appending
        /// one band column per return line. Columns are added in display order, and each FieldName
        /// "ColN" matches its NumberColumns N.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            B2ReportBigPart b = AllModel.CreateAllModel(partCode, partName, partHint, rp, null, null, null, null, null, null);
            // The cast assumes CreateAllModel always supplies a grid control. If none is found,
            // FirstOrDefault returns null and the first BandColumns.Add below throws
            // NullReferenceException, so this method cannot build a part without a grid.
            B2BigGrid grid = (B2BigGrid) b.Controls.FirstOrDefault<IB2Control>(c => c.Type == ControlTypeEnum.Grid);
            // RowCount differs per column: 5 here, 3 for 170 and 190, and 1 elsewhere. Copying a
            // line as a template for a new column carries its RowCount with it.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "005", CaptionBand = "Порядковый номер записи", FieldName = "Col1", IsUnbound = true, NumberColumns = 1, ColumnCode = 0x2346, RowCount = 5, Visible = true, Width = 100, FieldDictName = BDFieldDict.Nds_656_RecordId_005, Properties = new B2BigColProperties { Type = CellTypeEnum.Int, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            // Composite columns use ColumnCodeCount plus SubColumnCode instead of a single
            // ColumnCode. Here one cell is backed by 0x2328 and 0x2329. The cell is read-only and
            // multi-select, so values arrive only through the "VidOper" dictionary and dialog,
            // never by typing.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "010", CaptionBand = "Код вида операции", FieldName = "Col2", IsUnbound = true, NumberColumns = 2, ColumnCodeCount = 0x2328, SubColumnCode = new List<int> { 0x2329 }, RowCount = 1, Visible = true, Width = 200, DictKey = "VidOper", DialogKey = "VidOper", FieldDictName = BDFieldDict.Nds_656_VidOper_010, IsMutliSelectDict = true, Properties = new B2BigColProperties { Type = CellTypeEnum.Int, IsReadOnly = true, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "020", CaptionBand = "Номер счета-фактуры продавца", FieldName = "Col3", IsUnbound = true, NumberColumns = 3, ColumnCode = 0x232a, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_SfNumber_020, Properties = new B2BigColProperties { Type = CellTypeEnum.Int, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            // Column 030 sets neither ColumnCode nor ColumnCodeCount, unlike every neighbour. Any
            // lookup by code will not find it; it is identified only by FieldName and
            // FieldDictName.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "030", CaptionBand = "Дата счета-фактуры продавца", FieldName = "Col4", IsUnbound = true, NumberColumns = 4, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_SfDate_030, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Date } });
            // Unlike the other composite columns, 035 stays editable as a string while also
            // offering dialog "035". Its field name shows it holds a date and a number together
            // under 0x2347 and 0x2348.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "035", CaptionBand = "Регистрационный номер таможенной декларации", FieldName = "Col5", IsUnbound = true, NumberColumns = 5, ColumnCodeCount = 0x2347, SubColumnCode = new List<int> { 0x2348 }, RowCount = 1, Visible = true, Width = 200, DialogKey = "035", FieldDictName = BDFieldDict.Nds_656_Date035_AndNumber035, Properties = new B2BigColProperties { Type = CellTypeEnum.Int, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "040", CaptionBand = "Номер исправления счета-фактуры продавца", FieldName = "Col6", IsUnbound = true, NumberColumns = 6, ColumnCode = 0x232c, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_SfcNumber_040, Properties = new B2BigColProperties { Type = CellTypeEnum.Int, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "050", CaptionBand = "Дата исправления счета-фактуры продавца", FieldName = "Col7", IsUnbound = true, NumberColumns = 7, ColumnCode = 0x232d, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_SfcDate_050, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Date } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "060", CaptionBand = "Номер корректировочного счета-фактуры продавца", FieldName = "Col8", IsUnbound = true, NumberColumns = 8, ColumnCode = 0x232e, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_CorSfNumber_060, Properties = new B2BigColProperties { Type = CellTypeEnum.Int, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "070", CaptionBand = "Дата корректировочного счета-фактуры продавца", FieldName = "Col9", IsUnbound = true, NumberColumns = 9, ColumnCode = 0x232f, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_CorSfDate_070, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Date } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "080", CaptionBand = "Номер исправления корректировочного счета-фактуры продавца", FieldName = "Col10", IsUnbound = true, NumberColumns = 10, ColumnCode = 0x2330, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_CorSfcNumber_080, Properties = new B2BigColProperties { Type = CellTypeEnum.Int, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "090", CaptionBand = "Дата исправления корректировочного счета-фактуры продавца", FieldName = "Col11", IsUnbound = true, NumberColumns = 11, ColumnCode = 0x2331, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_CorSfcDate_090, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Date } });
            // Buyer is a read-only composite over three codes (0x2337 with 0x2338 and 0x2339). The
            // FieldDictName packs name, INN/status and foreign-name parts into one field, so it is
            // edited only through dialog "100".
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "100", CaptionBand = "Покупатель", FieldName = "Col12", IsUnbound = true, NumberColumns = 12, ColumnCodeCount = 0x2337, SubColumnCode = new List<int> { 0x2338, 0x2339 }, RowCount = 1, Visible = true, Width = 200, DialogKey = "100", FieldDictName = BDFieldDict.Col8_Nds_656_NameRusOrLat_AndInnUl_OrInnFl_And_AndStatus_AndNameRusOrLatIno, Properties = new B2BigColProperties { Type = CellTypeEnum.Int, IsReadOnly = true, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "110", CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)", FieldName = "Col13", IsUnbound = true, NumberColumns = 13, ColumnCode = 0x233a, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.INN_656, Properties = new B2BigColProperties { Type = CellTypeEnum.Int, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            // INN and KPP share the caption "110" but remain two separate columns, with codes
            // 0x233a and 0x233b and their own field names. The caption alone does not identify a
            // column.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "110", CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)", FieldName = "Col14", IsUnbound = true, NumberColumns = 14, ColumnCode = 0x233b, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.KPP_656, Properties = new B2BigColProperties { Type = CellTypeEnum.Int, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            // One cell covers both lines 120 and 130. Its three codes (0x2332, 0x2333, 0x2334)
            // back a payment-document entry, and dialog "120130" is the only way to fill it
            // because the cell is read-only.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "120, 130", CaptionBand = "Документ, подтверждающий оплату налога", FieldName = "Col15", IsUnbound = true, NumberColumns = 15, ColumnCodeCount = 0x2332, SubColumnCode = new List<int> { 0x2333, 0x2334 }, RowCount = 1, Visible = true, Width = 200, DialogKey = "120130", FieldDictName = BDFieldDict.Col8_Nds_656_DocID_DocNumber_DocNumber_DocDate_AndSumNds, Properties = new B2BigColProperties { Type = CellTypeEnum.Int, IsReadOnly = true, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.String } });
            // NumberColumns carries on the running position 1..24 across all columns; the hex
            // literals from here on are just 16, 17, 18 and so on. Inserting a column means
            // renumbering every later entry to keep the sequence unbroken.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "140", CaptionBand = "Код валюты по ОКВ", FieldName = "Col16", IsUnbound = true, NumberColumns = 0x10, ColumnCode = 0x233d, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.OKV_656, Properties = new B2BigColProperties { Type = CellTypeEnum.Int, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "150", CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры", FieldName = "Col17", IsUnbound = true, NumberColumns = 0x11, ColumnCode = 0x233e, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_SumWithNds, Properties = new B2BigColProperties { Type = CellTypeEnum.Money, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "160", CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в рублях и копейках", FieldName = "Col18", IsUnbound = true, NumberColumns = 0x12, ColumnCode = 0x233f, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_KopSumWithNds, Properties = new B2BigColProperties { Type = CellTypeEnum.Money, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "170", CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 18%", FieldName = "Col19", IsUnbound = true, NumberColumns = 0x13, ColumnCode = 0x2340, RowCount = 3, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_SumNds18, Properties = new B2BigColProperties { Type = CellTypeEnum.Money, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "180", CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 10%", FieldName = "Col20", IsUnbound = true, NumberColumns = 20, ColumnCode = 0x2341, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_SumKopNds10, Properties = new B2BigColProperties { Type = CellTypeEnum.Money, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "190", CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 0%", FieldName = "Col21", IsUnbound = true, NumberColumns = 0x15, ColumnCode = 0x2342, RowCount = 3, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_KopSumNds0, Properties = new B2BigColProperties { Type = CellTypeEnum.Money, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "200", CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 18%", FieldName = "Col22", IsUnbound = true, NumberColumns = 0x16, ColumnCode = 0x2344, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_Nds18, Properties = new B2BigColProperties { Type = CellTypeEnum.Money, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "210", CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 10%", FieldName = "Col23", IsUnbound = true, NumberColumns = 0x17, ColumnCode = 0x2345, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_Nds10, Properties = new B2BigColProperties { Type = CellTypeEnum.Money, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            // Codes do not follow caption order. Line 220 takes 0x2343, between 190 (0x2342) and
            // 200 (0x2344). Keep each code paired with its field rather than renumbering by
            // position.
            grid.BandColumns.Add(new B2BigGridBandColumn { Caption = "220", CaptionBand = "Стоимость продаж, освобождаемых от налога, по счету-фактуре, разница стоимости по корректировочному счету-фактуре в рублях и копейках", FieldName = "Col24", IsUnbound = true, NumberColumns = 0x18, ColumnCode = 0x2343, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.Nds_656_NoNdsSum, Properties = new B2BigColProperties { Type = CellTypeEnum.Money, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Int } });
            return b;
        }
    }
}
