/*
 * Builds the grid part for one report section. A generic block is created from the part's code,
 * name, hint and report parameters, and its big-data grid is pulled out. The grid is tagged with
 * the given cell id and part name, then given one editable text column before being returned to
 * the caller.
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
  /// Nds_91_d115
  /// </summary>
  public class Nds_91_d115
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
      // The cast and the assignments below assume the block holds a grid-type control that is a
      // B2BigGrid, because FirstOrDefault yields null when no control matches.
      var gr = (B2BigGrid)block.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

      gr.CellId = cellId;
      gr.Caption = partName;

      // Adds a single bound column that reads field "Col1" and is tied to its field-dictionary
      // entry, and users edit it as a left-aligned string.
      gr.BandColumns.Add(
          new B2BigGridBandColumn
          {
            Caption = "115",
            CaptionBand = "Регистрационный номер таможенной декларации",
            FieldName = "Col1",
            IsUnbound = false,
            NumberColumns = 1,
            RowCount = 3,
            Visible = true,
            Width = 200,
            FieldDictName = BDFieldDict.Registracionnyj_nomer_tamozhennoj_deklaracii_Cifra_Glubina_9,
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
