/*
 * Builds the grid model for one report part by taking the base model from AllModel.CreateAllModel
 * and appending fourteen band columns to its first BigDataGrid control. Each column's
 * NumberColumns matches the number in its FieldName, so Col1 through Col14 sit at positions 1 to
 * 14 in the order they are added. Simple columns carry one ColumnCode, while the two composite
 * columns carry a ColumnCodeCount plus a SubColumnCode list, the properties
 * ModelSelectorSpacer.GetPart reads to build its code maps. Across all columns the codes 1000 to
 * 1025 are each used exactly once.
 */
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    public class Nds_10_562
    {
        /// <summary>
        /// Each call builds a fresh model; the code, name, hint and report parameters are only
        /// passed on to AllModel.CreateAllModel.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // The grid is looked up in the base model's controls rather than created here, so the
            // base model must already include a BigDataGrid control.
            var b2repBig = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            // If several grids exist, the first one gets all the columns below, appended after any
            // it already holds.
            var md = (B2BigGrid)b2repBig.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
			// Column 1 alone is four rows tall and 100 wide, and its code 1024 comes after the
			// block 1000 to 1023 used by later columns, so code order does not follow column
			// order.
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "005", CaptionBand = "Порядковый номер записи", FieldName = "Col1", IsUnbound = true, NumberColumns = 1, ColumnCode = 1024, RowCount = 4, Visible = true, Width = 100, FieldDictName = BDFieldDict.DOCORDER, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.MASKEDIT }});
			// Date columns, here and at positions 5, 7, 9 and 11, pair the Date cell type with the
			// DateTime editor, while string columns use MASKEDIT.
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "010", CaptionBand = "Дата выставления", FieldName = "Col2", IsUnbound = true, NumberColumns = 2, ColumnCode = 1025, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.INVOICEDATE, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime }});
			// Composite column: ColumnCodeCount 1000 with one sub-code, so
			// ModelSelectorSpacer.GetPart yields a shell entry with Key 1000, Value 3 and
			// SubColumnPair 1001 to 1. The cell is read-only and filled through the VidOper
			// dictionary and dialog, with multi-select enabled.
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "020", CaptionBand = "Код вида операции", FieldName = "Col3", IsUnbound = true, NumberColumns = 3, ColumnCodeCount = 1000, SubColumnCode = new System.Collections.Generic.List<int> { 1001 }, RowCount = 1, Visible = true, Width = 200, DictKey = "VidOper", DialogKey = "VidOper", FieldDictName = BDFieldDict.VIDOPER, IsMutliSelectDict = true, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.MASKEDIT }});
			// Columns 4 to 13 take consecutive codes 1002 to 1011, one per column, continuing
			// right after sub-code 1001 of column 3.
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "030", CaptionBand = "Номер счета-фактуры", FieldName = "Col4", IsUnbound = true, NumberColumns = 4, ColumnCode = 1002, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.INVOICENUM, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.MASKEDIT }});
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "040", CaptionBand = "Дата счета-фактуры", FieldName = "Col5", IsUnbound = true, NumberColumns = 5, ColumnCode = 1003, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.INVOICEDATEF, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime }});
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "050", CaptionBand = "Номер исправления счета-фактуры", FieldName = "Col6", IsUnbound = true, NumberColumns = 6, ColumnCode = 1004, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.CORRECTIONNUM, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.MASKEDIT }});
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "060", CaptionBand = "Дата исправления счета-фактуры", FieldName = "Col7", IsUnbound = true, NumberColumns = 7, ColumnCode = 1005, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.CORRECTIONDATE, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime }});
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "070", CaptionBand = "Номер корректировочного счета-фактуры", FieldName = "Col8", IsUnbound = true, NumberColumns = 8, ColumnCode = 1006, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.INVOICEADJUSTMENTNUM, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.MASKEDIT }});
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "080", CaptionBand = "Дата корректировочного счета-фактуры", FieldName = "Col9", IsUnbound = true, NumberColumns = 9, ColumnCode = 1007, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.INVOICEADJUSTMENTDATE, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime }});
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "090", CaptionBand = "Номер исправления корректировочного счета-фактуры", FieldName = "Col10", IsUnbound = true, NumberColumns = 10, ColumnCode = 1008, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.INVOICEADJUSTMENTCORRNUM, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.MASKEDIT }});
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "100", CaptionBand = "Дата исправления корректировочного счета-фактуры", FieldName = "Col11", IsUnbound = true, NumberColumns = 11, ColumnCode = 1009, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.INVOICEADJUSTMENTCORRDATE, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime }});
			// Columns 12 and 13 share caption 110 but stay distinct through their field names,
			// positions and codes 1010 and 1011.
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "110", CaptionBand = "ИНН покупателя", FieldName = "Col12", IsUnbound = true, NumberColumns = 12, ColumnCode = 1010, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.BUYERINN, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.MASKEDIT }});
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "110", CaptionBand = "КПП покупателя", FieldName = "Col13", IsUnbound = true, NumberColumns = 13, ColumnCode = 1011, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.BUYERKPPNDS, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.MASKEDIT }});
			// Second composite column: header code 1012 with eleven sub-codes 1013 to 1023, which
			// ModelSelectorSpacer.GetPart numbers 1 to 11 in list order, so inserting a code
			// mid-list shifts every later position. The cell is read-only with a Memo editor and
			// is edited through the 120210_562 dialog.
			md.BandColumns.Add(new B2BigGridBandColumn { Caption = "120-210", CaptionBand = "Продавец", FieldName = "Col14", IsUnbound = true, NumberColumns = 14, ColumnCodeCount = 1012, SubColumnCode = new System.Collections.Generic.List<int> { 1013, 1014, 1015, 1016, 1017, 1018, 1019, 1020, 1021, 1022, 1023 }, RowCount = 1, Visible = true, Width = 200, DialogKey = "120210_562", FieldDictName = BDFieldDict.SELLER, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.Memo }});

            // The returned part is the object the base model produced, now holding the added
            // columns.
            return b2repBig;
        }
    }
}
