/*
 * Gives the IN element its own class, inheriting all attribute handling from OrganisationIN_Type.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class IN : OrganisationIN_Type
    {

    }
}
