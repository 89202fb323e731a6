/*
 * Adds the row index that subclasses pass to Data lookups.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06 {
	public class NoXMLStringer716Indexed : NoXMLStringer716
	{
		public int index { get; set; }
	}
}
