/*
 * Creates a report part's grid model. AllModel builds a block from the part code, name, hint and
 * report parameters, and the first big-data grid control in it is taken. Its cell id and caption
 * are set from the arguments, and one column is appended before the grid is returned.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
  using System;
  using System.Linq;
  using DrasaVex.Client.Main.Controller.StandardReport;
  using DrasaVex.Client.Main.ViewModel.BigData;
  using DrasaVex.Client.Main.ViewModel.Interfaces;
  using DrasaVex.Client.Main.ViewModel.Enums;
  using DrasaVex.Client.Main.ViewModel.AllProperties;

  /// <summary>
  /// Nds_9_d36
  /// </summary>
  public class Nds_9_d36
  {
    /// <summary>
    /// CreateModel
    /// </summary>
    /// <param name="partCode">partCode</param>
    /// <param name="partName">partName</param>
    /// <param name="partHint">partHint</param>
    /// <param name="rp">rp</param>
    /// <param name="cellId">cellId</param>
    /// <returns>DrasaVex.Client.Main.ViewModel.BigData.B2BigGrid</returns>
    public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId)
    {
      var block = AllModel.CreateAllModel(partCode, partName, partHint, rp);
      // Relies on the block containing a grid-type control that casts to B2BigGrid, since
      // FirstOrDefault gives null when there is none.
      var gr = (B2BigGrid)block.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

      gr.CellId = cellId;
      gr.Caption = partName;

      // The column binds to "Col1" with caption "036" and its dictionary field, and stays editable
      // through a left-aligned string editor 200 wide.
      gr.BandColumns.Add(
          new B2BigGridBandColumn
          {
            Caption = "036",
            CaptionBand = "Код вида товаров",
            FieldName = "Col1",
            IsUnbound = false,
            NumberColumns = 1,
            RowCount = 3,
            Visible = true,
            Width = 200,
            FieldDictName = ViewModel.Enums.BDFieldDict.Cod_vida_tovara_Cifra_Glubina_2,
            Properties = new B2BigColProperties()
            {
              Type = CellTypeEnum.String,
              IsReadOnly = false,
              Alignment = CellAlignmentEnum.Left,
              EditorTypeEnum = CellEditorTypeEnum.String
            }
          }
          );

      return gr;
    }
  }
}
