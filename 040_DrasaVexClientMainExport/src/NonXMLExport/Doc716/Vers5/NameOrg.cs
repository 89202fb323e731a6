/*
 * Gives the NameOrg element its own class, inheriting all attributes from NameOrgType.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class NameOrg : NameOrgType
    {
    }
}
