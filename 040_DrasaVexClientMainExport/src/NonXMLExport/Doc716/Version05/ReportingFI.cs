namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    // 00X_ReportingFI
    public class ReportingFI : CorrectableOrganisationParty_Type { }
}
