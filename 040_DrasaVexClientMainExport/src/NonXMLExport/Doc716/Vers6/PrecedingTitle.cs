using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:PrecedingTitle>

public class PrecedingTitle : TextOnlyStringer  //OECD-01-01.xsd   {OECD 308}
{
}
}
