namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	/// <summary>
	/// Text-only element with no members of its own.
	/// </summary>
	public class ResCountryCode : TextOnlyStringer
	{
	}
}
