/*
 * Writes the document element: the opening tag, then the organization block, then one
 * turnover-volume block per record in Data.ОбъемОборота, then the closing tag. The organization
 * block is created once and cached through factory.
 */
using System.Collections.Generic;
using System.Linq;


namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30
{
  public class Документ : NoXMLStringerAlco30
  {
    private ОбъемОборота объемОборота;

    public ОбъемОборота ОбъемОборота { get { return null; } }

	private Организация организация;
	public Организация Организация { get { return factory(ref организация, Data); } }

	public override IEnumerable<string> Print(LineCounter lc)
	{
	  yield return tagOpen(lc);
	  foreach (string item in Организация.Print(lc)) yield return item;
	  
	  if (Data.ОбъемОборота != null && Data.ОбъемОборота.Any()) {
		foreach (var oo in Data.ОбъемОборота)
		{
		  foreach (string item in new ОбъемОборота(Data,oo).Print(lc)) yield return item;
		}
	  } else {
		// With a null or empty list, one block built from a default record is still written, so
		// the element always holds at least one volume block.
		foreach (string item in new ОбъемОборота(Data, default(ExportDataAlco.strОбъемОборота)).Print(lc)) yield return item;
	  }

	  yield return tagClose;
	}
  }
}
