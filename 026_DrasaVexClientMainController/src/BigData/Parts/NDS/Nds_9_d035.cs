/*
 * Builds a one-column detail grid of customs declaration numbers for a given cell. It creates the
 * generic part model, takes its big-data grid, and sets the grid's CellId to cellId and its
 * Caption to partName. It then adds one bound text column and returns the grid alone rather than
 * the part model.
 */
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
  /// <summary>
  /// Конструктор правого блока раздела. (Таможенные декларации) 
  /// Раздел 9. (КодСтроки = d035)
  /// </summary>
  public class Nds_9_d035
  {
    public static B2BigGrid CreateModel(string partCode, string partName, string partHint,
      ReportParams rp,
      long? cellId)
    {
      //Общая инициализация модели раздела бигдаты.
      var retVal = AllModel.CreateAllModel(partCode, partName, partHint, rp);

      // If the model has no BigDataGrid control, grid is null and the CellId assignment below
      // throws.
      var grid = (B2BigGrid)retVal.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

      #region Таблица разделов в детализацию (для счета-фактуры/фактуры) Инициализация....

      //Описание столбцов правого блока раздела.
      grid.CellId = cellId;
      grid.Caption = partName;
      // This column is bound (IsUnbound false) and sets no ColumnCode, unlike column 035 in
      // Nds_9_752.
      grid.BandColumns.Add(new B2BigGridBandColumn
      {
        Caption = "035",
        CaptionBand = "Регистрационный номер таможенной декларации",
        FieldName = "Col1",
        IsUnbound = false,
        NumberColumns = 1,
        RowCount = 3,
        Visible = true,
        Width = 200,
        FieldDictName = BDFieldDict.RsvDTDNRow,
        Properties = new ViewModel.AllProperties.B2BigColProperties
        {
          Type = CellTypeEnum.String,
          IsReadOnly = false,
          Alignment = CellAlignmentEnum.Left,
          EditorTypeEnum = CellEditorTypeEnum.String
        }
      });
      #endregion

      return grid;
    }
  }
}
