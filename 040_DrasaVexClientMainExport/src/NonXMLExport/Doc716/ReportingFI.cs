/*
 * Reporting institution party, which carries the DocSpec from its correctable base.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class ReportingFI : CorrectableOrganisationParty_Type
	{
	}
}
