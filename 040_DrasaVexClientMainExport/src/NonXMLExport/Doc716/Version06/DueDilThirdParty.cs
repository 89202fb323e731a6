/*
 * Text-only flag element; AccountHolder_Type adds third-party info rows only when its text is "1".
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06 {
	public class DueDilThirdParty : TextOnlyStringer
	{
	}
}
