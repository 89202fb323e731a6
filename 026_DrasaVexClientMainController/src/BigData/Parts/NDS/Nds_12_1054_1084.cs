/*
 * Builds the column layout of one report section. CreateModel asks AllModel.CreateAllModel for a
 * base model from the section code, name, hint and report parameters, finds its big-data grid and
 * appends nine band columns for invoice records. It then returns that same model. The grid is
 * changed in place through the model's Controls list, so the columns are already part of the
 * returned object without any further step. Each column ties a form line caption to a field name,
 * a numeric column code, a field dictionary entry and cell display and editing properties.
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
    /// Сведения о счетах-фактурах, выставленных при реализации товаров (работ, услуг), имущественных прав (в том числе предоставлении услуг комиссионером (агентом))
    /// </summary>
    public class Nds_12_1054_1084
    {
        /// <summary>
        /// Static and holds no state of its own. rp is only handed on to CreateAllModel and is not
        /// read here.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, StandardReport.ReportParams rp)
        {
            var model = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            // Takes the first control of type BigDataGrid and casts it to B2BigGrid. Every Add
            // below relies on CreateAllModel having put such a control into the model.
            B2BigGrid gridMain = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // This column is added first although its field is Col9. FieldName always matches
            // NumberColumns, while the order of the Add calls sets the position in BandColumns.
            // Instead of one ColumnCode it has ColumnCodeCount 1208 plus sub code 1209. The cell
            // is read-only, so operation type codes are chosen in the VidOper dialog, which allows
            // more than one selection.
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "010", CaptionBand = "Код вида операции", FieldName = "Col9", IsUnbound = true, NumberColumns = 9, ColumnCodeCount = 1208, SubColumnCode = new List<int> { 1209 }, RowCount = 1, Visible = true, Width = 200, DictKey = "VidOper", DialogKey = "VidOper", IsMutliSelectDict = true, FieldDictName = BDFieldDict.DictVidOper, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = true, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "020", CaptionBand = "Номер счета-фактуры", FieldName = "Col1", IsUnbound = true, NumberColumns = 1, ColumnCode = 1200, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.InvoiceNumber, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "030", CaptionBand = "Дата счета-фактуры", FieldName = "Col2", IsUnbound = true, NumberColumns = 2, ColumnCode = 1201, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.InvoiceDate, Properties = new B2BigColProperties { Type = CellTypeEnum.Date, IsReadOnly = false, Alignment = CellAlignmentEnum.Center, EditorTypeEnum = CellEditorTypeEnum.DateTime } });
            // Buyer INN and KPP are two separate columns, Col3 and Col4, that share the caption
            // 040 of one form line.
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "040", CaptionBand = "ИНН покупателя", FieldName = "Col3", IsUnbound = true, NumberColumns = 3, ColumnCode = 1202, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.ClientINN, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "040", CaptionBand = "КПП покупателя", FieldName = "Col4", IsUnbound = true, NumberColumns = 4, ColumnCode = 1203, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.ClientKPP, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "050", CaptionBand = "Код валюты по ОКВ", FieldName = "Col5", IsUnbound = true, NumberColumns = 5, ColumnCode = 1204, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.CurrencyCode, Properties = new B2BigColProperties { Type = CellTypeEnum.String, IsReadOnly = false, Alignment = CellAlignmentEnum.Left, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            // The money columns Col6 to Col8 use Double cells aligned right. Only Col6 sets
            // RowCount to 4; every other column here uses 1.
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "060", CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав без налога, всего", FieldName = "Col6", IsUnbound = true, NumberColumns = 6, ColumnCode = 1205, RowCount = 4, Visible = true, Width = 200, FieldDictName = BDFieldDict.AmountWithoutNDS, Properties = new B2BigColProperties { Type = CellTypeEnum.Double, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "070", CaptionBand = "Сумма налога, предъявляемая покупателю", FieldName = "Col7", IsUnbound = true, NumberColumns = 7, ColumnCode = 1206, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.AmountNDS, Properties = new B2BigColProperties { Type = CellTypeEnum.Double, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.Dialog } });
            gridMain.BandColumns.Add(new B2BigGridBandColumn { Caption = "080", CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав с налогом, всего", FieldName = "Col8", IsUnbound = true, NumberColumns = 8, ColumnCode = 1207, RowCount = 1, Visible = true, Width = 200, FieldDictName = BDFieldDict.AmountWithNDS, Properties = new B2BigColProperties { Type = CellTypeEnum.Double, IsReadOnly = false, Alignment = CellAlignmentEnum.Right, EditorTypeEnum = CellEditorTypeEnum.Dialog } });

            // Returns the object from CreateAllModel, now holding the nine added columns in its
            // grid.
            return model;
        }
    }
}
