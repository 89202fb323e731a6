/*
 * Organisation element that reuses OrganisationParty_Type unchanged and adds no members.
 */
#region


#endregion

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    public class Organisation : OrganisationParty_Type
    {}
}
