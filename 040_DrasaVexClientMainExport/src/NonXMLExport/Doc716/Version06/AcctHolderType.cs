/*
 * Text-only element that adds nothing to TextOnlyStringer.
 */
#region


#endregion

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    public class AcctHolderType : TextOnlyStringer
    {}
}
