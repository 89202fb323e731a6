/*
 * Gives this form's element writers their export data as ExportData668, or null when the data is
 * of another type.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Stringer668
{
	public class NoXMLStringer668 : NoXMLStringer
	{
		protected internal ExportData668 Data { get { return _exportData as ExportData668; } }
	}
}
