/*
 * Text element whose tag is renamed to "NameRus" instead of the class name.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class NameRus_OrganisationParty_Type : TextOnlyStringer
	{
		protected override string TagName
		{
			get
			{
				return "NameRus";
			}
		}
	}
}
