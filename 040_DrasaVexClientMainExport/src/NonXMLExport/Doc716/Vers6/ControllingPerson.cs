namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:ControllingPerson> & <B2N:Individual> & <B2N:CtrlgPersonType>
public class ControllingPerson: ControllingPerson_Type
{
}
}
