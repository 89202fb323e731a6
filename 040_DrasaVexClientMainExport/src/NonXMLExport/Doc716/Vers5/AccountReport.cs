/*
 * Gives the account report element its own class, with no members added.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class AccountReport : CorrectableAccountReport_Type { }
}
