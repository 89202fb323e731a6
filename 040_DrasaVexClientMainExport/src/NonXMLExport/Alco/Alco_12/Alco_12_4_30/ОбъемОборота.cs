/*
 * Writes one turnover-volume element for a single record oo, with organization data taken from
 * Data. The attributes come from fillAttribs, and Print emits the opening tag, the address lines,
 * the turnover lines when НаличиеОборота holds, and the closing tag. The name, КПП and address
 * getters are split on oo.этоОбособка, choosing between values on the record and values on Data.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30
{
  public class ОбъемОборота : NoXMLStringerAlco30
  {
    private АдрОрг _адрОрг;

    /// <summary>
    /// For a record with этоОбособка set, the address is rebuilt from oo.АдрОрг on every read and
    /// overwrites the cache; otherwise factory builds it once from Data and reuses it.
    /// </summary>
    private АдрОрг АдрОрг {
	  get {
		if (oo.этоОбособка) {
		  _адрОрг = DrasaVex.Client.Main.Export.NonXMLExport.Alco.АдрОрг.byPostalAddress(oo.АдрОрг);
		  return _адрОрг;
		}
		return factory(ref _адрОрг, Data);
	  }
	}

	/// <summary>
	/// СВЕД_ОБ_ОБОРОТ
	/// </summary>
	private Оборот оборот;
	/// <summary>
	/// СВЕД_ОБ_ОБОРОТ
	/// </summary>
	public Оборот Оборот { get { return оборот; } }

	private ExportDataAlco.strОбъемОборота oo;

    public string НаимЮЛ { get { return ecranedString(strSelector(oo.этоОбособка, oo.Наим, Data.НаимОрг)); } }
    public string КППЮЛ { get { return strSelector(oo.этоОбособка, oo.КППЮЛ, Data.КПП); } }
    public bool НаличиеОборота { get { return ExportDataAlco.НаличиеОборота(oo); } }

    protected override void fillAttribs()
    {
      AddAttrib(  "НаимЮЛ", НаимЮЛ, true);
      AddAttrib("КППЮЛ", КППЮЛ, true);
      // bool.ToString gives True or False, which is lowered to true or false.
      AddAttrib("НаличиеОборота", НаличиеОборота.ToString().ToLower(), true);
    }

    public override IEnumerable<string> Print(LineCounter lc)
    {
      yield return tagOpen(lc);
	  foreach(string item in АдрОрг.Print(lc)) yield return item;
	  if (НаличиеОборота) {
		// Each entry of oo.lstОборот becomes its own Оборот element, in list order.
		foreach (var rec in oo.lstОборот) {
		  foreach (string item in new Оборот(rec).Print(lc)) yield return item;
		}
	  }
      yield return tagClose;
    }

	/// <summary>
	/// initThis receives Data before oo is stored, and the getters above read both.
	/// </summary>
	public ОбъемОборота(ExportDataAlco Data, ExportDataAlco.strОбъемОборота oo) {
	  initThis(Data);
	  this.oo = oo;
	}

  }
}
