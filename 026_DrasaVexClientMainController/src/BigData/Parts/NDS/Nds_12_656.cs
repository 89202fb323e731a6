/*
 * Builds another report part in the same way: the base model comes from AllModel.CreateAllModel,
 * its first BigDataGrid control is cast to B2BigGrid, and eight columns are appended in a fixed
 * order before the model is returned. The columns hold invoice number and date, buyer INN and KPP,
 * a currency code and three money amounts. Column codes run from 0x4b0 to 0x4b7 (1200 to 1207),
 * one per column in the same order as NumberColumns 1 to 8. No column here uses sub-codes,
 * dictionaries or dialogs.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    using DrasaVex.Client.Main.Controller.StandardReport;
    using DrasaVex.Client.Main.ViewModel;
    using DrasaVex.Client.Main.ViewModel.AllProperties;
    using DrasaVex.Client.Main.ViewModel.BigData;
    using DrasaVex.Client.Main.ViewModel.Enums;
    using DrasaVex.Client.Main.ViewModel.Interfaces;
    using System.Linq;

    public class Nds_12_656
  {
    /// <summary>
    /// The parameters go unchanged to CreateAllModel, with the same six null arguments that
    /// Nds_10_656 passes. The grid control found in that model must exist and be a B2BigGrid, or
    /// the first Add throws a NullReferenceException.
    /// </summary>
    public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
    {
      B2ReportBigPart model = AllModel.CreateAllModel(partCode, partName, partHint, rp, null, null, null, null, null, null);
      B2BigGrid controlByType = (B2BigGrid)model.Controls.FirstOrDefault<IB2Control>(c => c.Type == ControlTypeEnum.BigDataGrid);
      // Invoice number and date (this column and the next) reuse the FieldDictName entries
      // Nds_10_656_Col003 and Nds_10_656_Col004 from the other part, while the remaining columns
      // use Nds_12_656 entries. Their captions and codes still differ between the two parts: here
      // the number is "020" with code 1200, against "030" with code 1002 in Nds_10_656.
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "020", 
        CaptionBand = "Номер счета-фактуры", 
        FieldName = "Col1", 
        IsUnbound = true, 
        NumberColumns = 1, 
        ColumnCode = 0x4b0, 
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
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "030", 
        CaptionBand = "Дата счета-фактуры", 
        FieldName = "Col2", 
        IsUnbound = true, 
        NumberColumns = 2, 
        ColumnCode = 0x4b1, 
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
      // Buyer INN and the following KPP column share caption "040". They are told apart by
      // FieldName, by ColumnCode (1202 and 1203) and by FieldDictName (Nds_12_656_Col053 and
      // Col054).
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "040", 
        CaptionBand = "ИНН покупателя", 
        FieldName = "Col3", 
        IsUnbound = true, 
        NumberColumns = 3, 
        ColumnCode = 0x4b2, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_12_656_Col053, 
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
        Caption = "040", 
        CaptionBand = "КПП покупателя", 
        FieldName = "Col4", 
        IsUnbound = true, 
        NumberColumns = 4, 
        ColumnCode = 0x4b3, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_12_656_Col054, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // The currency column maps to Nds_12_656_Col013, outside the Col053–Col057 run used by the
      // other Nds_12_656 columns.
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "050", 
        CaptionBand = "Код валюты по ОКВ", 
        FieldName = "Col5", 
        IsUnbound = true, 
        NumberColumns = 5, 
        ColumnCode = 0x4b4, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_12_656_Col013, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.String, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // The three money columns (this one and the next two) store MoneyWithFraction but are edited
      // with the String editor. This one alone has RowCount 4; the other two have RowCount 1.
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "060", 
        CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав без налога, всего", 
        FieldName = "Col6", 
        IsUnbound = true, 
        NumberColumns = 6, 
        ColumnCode = 0x4b5, 
        RowCount = 4, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_12_656_Col055, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.MoneyWithFraction, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "070", 
        CaptionBand = "Сумма налога, предъявляемая покупателю", 
        FieldName = "Col7", 
        IsUnbound = true, 
        NumberColumns = 7, 
        ColumnCode = 0x4b6, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_12_656_Col056, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.MoneyWithFraction, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      controlByType.BandColumns.Add(new B2BigGridBandColumn() 
      {
        Caption = "080", 
        CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав с налогом, всего", 
        FieldName = "Col8", 
        IsUnbound = true, 
        NumberColumns = 8, 
        ColumnCode = 0x4b7, 
        RowCount = 1, 
        Visible = true, 
        Width = 200, 
        FieldDictName = DrasaVex.Client.Main.ViewModel.Enums.BDFieldDict.Nds_12_656_Col057, 
        Properties = new B2BigColProperties()
        {
          Type = CellTypeEnum.MoneyWithFraction, 
          IsReadOnly = false, 
          Alignment = CellAlignmentEnum.Left, 
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      // The returned model is the one from CreateAllModel, with eight columns added to its grid.
      return model;
    }
  }
}
