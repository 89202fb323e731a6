using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport
{
  /// <summary>
  /// Класс, самый простой формата для формирования выгрузки - формирующий только тег с текстом.
  /// Используется в случаях, когда выигрузка тега не зависит ни от каких других печатаемых значений из шаблона xml - файла.
  /// </summary>
  public class TextOnlyStringer : NoXMLStringer
  {
    protected internal static T factory<T>(ref T property, string text)
      where T : TextOnlyStringer, new()
    {
      if (property == null)
      {
        property = new T();
        // Text is set only on creation and only when non-empty; a later call with different text
        // returns the cached instance unchanged.
        if (!string.IsNullOrEmpty(text)) { property.text = text; }
      }

      return property;
    }

    protected internal static T thenFactory<T>(ref T property, string text)
      where T : TextOnlyStringer, new()
    {
      // With empty text no instance is created, so the returned reference may still be null.
      if (!string.IsNullOrEmpty(text)) { factory(ref property, text); }

      return property;
    }

    protected internal static T factory<T>(ref T property, ExportData exportData)
      where T : TextOnlyStringer, new()
    {
      // Unlike the text overload, this one initialises the element from the export data.
      if (property == null)
      { property = new T(); property.initThis(exportData); }

      return property;
    }
    private xmlString _txt;

    public string text
    {
      get { return _txt != null ? _txt.ToString() : string.Empty; }
      set { _txt = new xmlString(value); }
    }

    public override IEnumerable<string> Print(LineCounter lc)
    {
      // Prints the element as a single line with its text between opening and closing tags.
      yield return tagOpen(lc) + text + tagClose;
    }

    public override bool hasValue
    {
      // Requires both an assigned text and a non-empty string form of the element.
      get { return _txt != null && !string.IsNullOrEmpty(ToString()); }
    }
  }
}
