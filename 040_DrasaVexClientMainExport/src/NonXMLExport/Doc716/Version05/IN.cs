namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    // 00X_IN
    public class IN : OrganisationIN_Type
    {
    }
}
