/*
 * Holds the display and editing settings of one grid cell or column: its value type, colours,
 * alignment, masks, font styles and limits. New instances start with fixed defaults, and Clone
 * copies one settings object so it can be changed without touching the source.
 */
using System;
using System.Drawing;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.ViewModel.AllProperties
{
  [Serializable]
  public class B2Properties
  {
    public CellTypeEnum Type { get; set; }

    public string TypeFormula { get; set; }

    public string IsEnabledFormula { get; set; }

    public Color FColor { get; set; }

    private string _formatMask;

    public string RegExMask { get; set; }

    public CellEditorTypeEnum EditorTypeEnum { get; set; }

    public CellAlignmentEnum Alignment { get; set; }

    public string ImageResourceName { get; set; }

    public int Space { get; set; }

    public string TemplateValue { get; set; }

    public string ColKey { get; set; }

    public string FormatMask
    {
      get { return _formatMask; }
      set { _formatMask = value; }
    }

    public int MaxLength { get; set; }

    public bool IsX { get; set; }

    public FontStyle[] FontStyle { get; set; }

    public string Hint { get; set; }

    public string RecalculateCell { get; set; }

    public bool TriadOff { get; set; }

    public bool PatternSelect { get; set; }

    /// <summary>
    /// The defaults are no special editor, String type, black text, left alignment, regular font
    /// and a 1000-character limit. Every other member keeps its type default, such as null strings,
    /// zero Space and false flags.
    /// </summary>
    public B2Properties()
    {
      EditorTypeEnum = CellEditorTypeEnum.None;
      Type = CellTypeEnum.String;
      FColor = Color.Black;
      Alignment = CellAlignmentEnum.Left;
      TemplateValue = null;
      FontStyle = new[] {System.Drawing.FontStyle.Regular};
      MaxLength = 1000;
    }

    /// <summary>
    /// MemberwiseClone is a shallow copy, so the clone shares the FontStyle array with its source.
    /// Changing one element of that array changes both objects; assigning a new array to one of
    /// them does not.
    /// </summary>
    public B2Properties Clone()
    {
      return (B2Properties)MemberwiseClone();
    }
  }
}
