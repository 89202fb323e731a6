namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    // 00X_Type
    public class Type : TextOnlyStringer {  }
}
