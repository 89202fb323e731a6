/*
 * Writes the organization details element: name, phone and email as attributes, then a nested
 * address element, then one line built from ИНН and КПП through YL_FL_Item. The address object is
 * created once via factory and cached in _адрОрг. Subclasses reuse the protected getters and can
 * rename the attributes by overriding fillAttribs.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco
{
  public class Реквизиты : alcoNoXMLStringer
  {
	private АдрОрг _адрОрг;
	private string _ИНН { get { return Data.ИНН; } }
    private string _КПП { get { return Data.КПП; } }
    private string Item { get { return YL_FL_Item(_ИНН, _КПП, "ИННЮЛ", "КППЮЛ", "ИННФЛ"); } }
    private АдрОрг АдрОрг { get { return factory(ref _адрОрг, Data); } }

    /// <summary>
    /// Only the name is escaped; phone and email go out exactly as they are stored in Data.
    /// </summary>
    protected string Наим { get { return ecranedString(Data.НаимОрг); } }
    protected string ТелОрг { get { return Data.Тлф; } }
    protected string EmailОтпр { get { return Data.Email; } }

    protected override void fillAttribs()
    {
      AddAttrib("Наим", Наим, true);
      AddAttrib("ТелОрг", ТелОрг, true);
      AddAttrib("EmailОтпр", EmailОтпр, true);
    }
    public override IEnumerable<string> Print(LineCounter lc)
    {
      yield return tagOpen(lc);
      foreach (string item in АдрОрг.Print(lc)) yield return item;
      // Exactly one line is yielded here, without the empty-line filtering that ТипАдрес applies
      // to its parts.
      yield return Item;
      yield return tagClose;
    }
  }
}
