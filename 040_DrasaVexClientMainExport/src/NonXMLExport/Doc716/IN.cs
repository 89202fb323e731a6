/*
 * Organisation identification element that inherits all its behaviour from OrganisationIN_Type.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class IN : OrganisationIN_Type
	{
	}
}
