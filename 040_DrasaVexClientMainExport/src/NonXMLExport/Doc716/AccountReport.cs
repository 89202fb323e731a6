/*
 * An account report element whose structure comes from the correctable account report base type.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class AccountReport : CorrectableAccountReport_Type
	{
	}
}
