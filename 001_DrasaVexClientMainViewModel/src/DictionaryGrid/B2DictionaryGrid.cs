/*
 * Describes a dictionary-lookup grid control in the IB2Control tree. It holds string-keyed rows,
 * bands and columns, search text, the cell it fills, and the expressions and attribute names used
 * for lookups. Its Type is fixed to DictionaryGrid when it is constructed.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.ViewModel.DictionaryGrid
{
  [Serializable]
  public class B2DictionaryGrid : IB2Control
  {
    public string Id { get; set; }

    public bool IsVisible { get; set; }

    public bool IsDeleted { get; set; }

    public bool IsNew { get; set; }

    public string Caption { get; set; }

    public List<IB2Control> Controls { get; set; }

    public int Height { get; set; }

    public int Width { get; set; }

    public bool IsReadOnly { get; set; }

    public bool IsCalculate { get; set; }

    /// <summary>
    /// The setter is private, so only the constructor assigns this, and it sets DictionaryGrid.
    /// </summary>
    public ControlTypeEnum Type { get; private set; }

    public string Tooltip { get; set; }

    public string ReportId { get; set; }

    public string ReportPartId { get; set; }

    public IB2Control Parent { get; set; }

    /// <summary>
    /// DataSource, Bands and Columns are never created in this class and stay null until they are
    /// assigned.
    /// </summary>
    public Dictionary<string, B2DictionaryRow> DataSource { get; set; }

    public List<B2DictionaryGridBand> Bands { get; set; }

    public List<B2DictionaryGridColumn> Columns { get; set; }

    public bool ShowBands { get; set; }

    public string SearchText { get; set; }

    public bool IsInputNewValue { get; set; }

    public string Cell { get; set; }

    public int?[] OrderNums { get; set; }

    public string Express { get; set; }

    public string ExpressPreview { get; set; }

    public string AttrCode { get; set; }

    public string AttrName { get; set; }

    public string KeyRef { get; set; }

    public bool IsDbRef { get; set; }

    public bool NoCodeEmpty { get; set; }

    /// <summary>
    /// Словарный фильтр
    /// </summary>
    public string DictFilter { get; set; }

    public B2DictionaryGrid()
    {
      Type = ControlTypeEnum.DictionaryGrid;
    }
  }

}
