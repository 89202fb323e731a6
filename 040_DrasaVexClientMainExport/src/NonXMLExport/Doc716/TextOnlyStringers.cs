/*
 * Two plain text elements named after their classes, with no extra behaviour.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class ConfirmCountryCode : TextOnlyStringer
	{
	}

	public class ReasonCodeEnt : TextOnlyStringer
	{

	}
}
