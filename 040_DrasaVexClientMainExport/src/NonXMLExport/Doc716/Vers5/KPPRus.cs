/*
 * Declares a text-only element type for the KPPRus value.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class KPPRus : TextOnlyStringer
    {
    }
}
