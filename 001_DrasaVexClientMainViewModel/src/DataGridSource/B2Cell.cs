/*
 * Holds one cell of a grid row: its current and previous value, identity keys, state flags and the
 * two settings objects that control how it is shown and looked up. The settings are created on
 * first read. The two clone methods differ only in whether the copy gets its own settings or
 * shares them with the source.
 */
using System;
using System.Drawing;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.ViewModel.DataGridSource
{
  [Serializable]
  public class B2Cell
  {
    private B2Properties _properties;
    private B2DictProperties _dictProperties;
    public bool IsCalculate { get; set; }

    public string Value { get; set; }

    public string OldValue { get; set; }

    public string Name { get; set; }

    public string Key { get; set; }

    public string KeyTemplate { get; set; }

    public string CellType { get; set; }

    public string KeyPattern { get; set; }

    public bool IsValidate { get; set; }

    public bool IsDeleted { get; set; }

    public bool IsReadOnly { get; set; }

    public bool IsReadOnlyParent { get; set; }

    public Color BColor { get; set; }

    public bool IsBind { get; set; }

    public string Parameter { get; set; }

    public string PatternData { get; set; }

    /// <summary>The editor kind the cell opens in the grid; None keeps the grid's own editor.</summary>
    public ControlTypeEnum ControlTypeEnum { get; set; }

    /// <summary>The text of the cell's memo editor, shown by the dialog-backed editors.</summary>
    public MemoText RepositoryItemMemoEdit { get; set; }

    [Serializable]
    public class MemoText { public string Text { get; set; } }

    /// <summary>
    /// Reading this property never returns null, because a missing settings object is created and
    /// stored on the first get. Setting it to null makes the next get create a fresh default
    /// object.
    /// </summary>
    public B2Properties Properties
    {
      get
      {
        return _properties ?? (_properties = new B2Properties());
      }
      set
      {
        _properties = value;
      }
    }
    public B2DictProperties DictProperties
    {
      get
      {
        return _dictProperties ?? (_dictProperties = new B2DictProperties());
      }
      set
      {
        _dictProperties = value;
      }
    }
    
    /// <summary>
    /// The copy gets its own B2Properties and B2DictProperties, so changing them leaves the source
    /// alone. Reading the getters here also creates default settings on the source cell when it had
    /// none. The MemoText reference is not copied, so both cells share it.
    /// </summary>
    public B2Cell Clone()
    {
      var cell = (B2Cell)MemberwiseClone();
      cell.Properties = Properties.Clone();
      cell.DictProperties = DictProperties.Clone();
      return cell;
    }

    /// <summary>
    /// Both cells point at the same settings objects, so a change made through either cell shows in
    /// the other. If the source had none, the getters create them first, and they are then shared.
    /// </summary>
    public B2Cell CloneWithoutProperty()
    {
      var cell = (B2Cell) MemberwiseClone();
      cell.Properties = Properties;
      cell.DictProperties = DictProperties;
      return cell;
    }

    /// <summary>
    /// Only BColor is set, to B2Color.Ordinar. Properties and DictProperties are created later, on
    /// first read.
    /// </summary>
    public B2Cell()
    {
      BColor = B2Color.Ordinar;
    }
  }
}
