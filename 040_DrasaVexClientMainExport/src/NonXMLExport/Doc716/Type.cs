/*
 * Plain text element named after its class, with no extra behaviour.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class Type : TextOnlyStringer
	{
	}
}
