/*
 * Declares a text-only element type that adds no members to TextOnlyStringer.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;


namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class CtrlgPersonType : TextOnlyStringer
	{
	}
}
