namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    // 00X_AccountReport
    public class AccountReport : CorrectableAccountReport_Type { }
}
