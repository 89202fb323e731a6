/*
 * Adds no members of its own; it is a NameOrgType under its own type name.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    public class NameOrg : NameOrgType
    {
    }
}
