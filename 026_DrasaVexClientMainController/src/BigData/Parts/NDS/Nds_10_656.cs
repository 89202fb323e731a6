/*
 * Builds the layout of one report part whose data grid has thirteen columns with Russian captions,
 * such as record number, operation type, invoice number and date, and seller. A base part model
 * comes from AllModel.CreateAllModel. Its big-data grid control is located, and the thirteen band
 * columns are appended to it in a fixed order before the model is returned. Nothing is kept
 * between calls, so each call produces a new model with its own column objects. Across the grid,
 * column order, the FieldName suffix and NumberColumns agree (Col1 is column 1, Col13 is column
 * 13), and the numeric codes cover 1000 through 1024 with each value used once.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    using DrasaVex.Client.Main.Controller.StandardReport;
    using DrasaVex.Client.Main.ViewModel;
    using DrasaVex.Client.Main.ViewModel.AllProperties;
    using DrasaVex.Client.Main.ViewModel.BigData;
    using DrasaVex.Client.Main.ViewModel.Enums;
    using DrasaVex.Client.Main.ViewModel.Interfaces;
    using System.Collections.Generic;
    using System.Linq;

    public class Nds_10_656
  {
    /// <summary>
    /// The part's code, name and hint and the report parameters go straight to CreateAllModel, with
    /// its six remaining arguments passed as null. The method does no validation and adds no
    /// controls of its own; it only adds columns to the grid that the base model already holds.
    /// </summary>
    public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
    {
      B2ReportBigPart model = AllModel.CreateAllModel(partCode, partName, partHint, rp, null, null, null, null, null, null);
      // The base model must already hold a control whose Type is BigDataGrid, and that control
      // must be a B2BigGrid. Only the first match receives the columns. If there is no match,
      // FirstOrDefault returns null and the first Add below throws a NullReferenceException.
      B2BigGrid controlByType = (B2BigGrid)model.Controls.FirstOrDefault<IB2Control>(c => c.Type == ControlTypeEnum.BigDataGrid);
      // Record sequence number, with code 0x400 (1024). It is the only column in this grid with
      // RowCount 4. Its code comes right after the seller block's sub-codes 1013–1023, which keeps
      // the grid's codes contiguous from 1000 to 1024.
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "005", 
        CaptionBand = "Порядковый номер записи", 
        FieldName = "Col1", 
        IsUnbound = true, 
        NumberColumns = 1, 
        ColumnCode = 0x400, 
        RowCount = 4, 
        Visible = true, 
        Width = 100, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col001, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // Operation type. Instead of a single ColumnCode it uses ColumnCodeCount 0x3e8 (1000) plus
      // one sub-code 0x3e9 (1001). It is read-only for direct editing, and it carries "VidOper" as
      // both its dictionary and dialog key, with multi-select turned on.
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "020", 
        CaptionBand = "Код вида операции", 
        FieldName = "Col2", 
        IsUnbound = true, 
        NumberColumns = 2, 
        ColumnCodeCount = 0x3e8, 
        SubColumnCode = new List<int>() { 0x3e9 }, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        DictKey = "VidOper", 
        DialogKey = "VidOper", 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col002, 
        IsMutliSelectDict = true, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String, 
          IsReadOnly = true, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // From here through Col12, each plain column takes the next single code in turn, from 0x3ea
      // (1002) to 0x3f3 (1011), after the two codes used by Col2.
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "030", 
        CaptionBand = "Номер счета-фактуры", 
        FieldName = "Col3", 
        IsUnbound = true, 
        NumberColumns = 3, 
        ColumnCode = 0x3ea, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col003, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // Date columns (this one and Col6, Col8 and Col10) pair CellTypeEnum.Date with the DateTime
      // editor. The text columns use String for both the type and the editor.
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "040", 
        CaptionBand = "Дата счета-фактуры", 
        FieldName = "Col4", 
        IsUnbound = true, 
        NumberColumns = 4, 
        ColumnCode = 0x3eb, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col004, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.Date, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.DateTime
        }
      });
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "050", 
        CaptionBand = "Номер исправления счета-фактуры", 
        FieldName = "Col5", 
        IsUnbound = true, 
        NumberColumns = 5, 
        ColumnCode = 0x3ec, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col005, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "060", 
        CaptionBand = "Дата исправления счета-фактуры", 
        FieldName = "Col6", 
        IsUnbound = true, 
        NumberColumns = 6, 
        ColumnCode = 0x3ed, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col006, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.Date, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.DateTime
        }
      });
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "070", 
        CaptionBand = "Номер корректировочного счета-фактуры", 
        FieldName = "Col7", 
        IsUnbound = true, 
        NumberColumns = 7, 
        ColumnCode = 0x3ee, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col007, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "080", 
        CaptionBand = "Дата корректировочного счета-фактуры", 
        FieldName = "Col8", 
        IsUnbound = true, 
        NumberColumns = 8, 
        ColumnCode = 0x3ef, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col008, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.Date, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.DateTime
        }
      });
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "090", 
        CaptionBand = "Номер исправления корректировочного счета-фактуры", 
        FieldName = "Col9", 
        IsUnbound = true, 
        NumberColumns = 9, 
        ColumnCode = 0x3f0, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col009, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "100", 
        CaptionBand = "Дата исправления корректировочного счета-фактуры", 
        FieldName = "Col10", 
        IsUnbound = true, 
        NumberColumns = 10, 
        ColumnCode = 0x3f1, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col010, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.Date, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.DateTime
        }
      });
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "110", 
        CaptionBand = "ИНН покупателя", 
        FieldName = "Col11", 
        IsUnbound = true, 
        NumberColumns = 11, 
        ColumnCode = 0x3f2, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col011, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // This buyer KPP column shares caption "110" with the buyer INN column before it, so the
      // caption alone does not identify a column. FieldName, ColumnCode and FieldDictName do.
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "110", 
        CaptionBand = "КПП покупателя", 
        FieldName = "Col12", 
        IsUnbound = true, 
        NumberColumns = 12, 
        ColumnCode = 0x3f3, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col012, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // Seller block for captions 120 to 210. It uses ColumnCodeCount 0x3f4 (1012) plus eleven
      // sub-codes, 0x3f5 to 0x3ff (1013 to 1023). Like Col2 it is read-only, but its editor is
      // Dialog, with DialogKey "120210" and no DictKey.
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "120-210", 
        CaptionBand = "Продавец", 
        FieldName = "Col13", 
        IsUnbound = true, 
        NumberColumns = 13, 
        ColumnCodeCount = 0x3f4, 
        SubColumnCode = new List<int>() { 0x3f5, 0x3f6, 0x3f7, 0x3f8, 0x3f9, 0x3fa, 0x3fb, 0x3fc, 0x3fd, 0x3fe, 0x3ff }, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        DialogKey = "120210", 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_10_656_Col013, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String, 
          IsReadOnly = true, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.Dialog
        }
      });
      // Returns the same instance that CreateAllModel produced, now with the thirteen added
      // columns in its grid.
      return model;
    }
  }
}
