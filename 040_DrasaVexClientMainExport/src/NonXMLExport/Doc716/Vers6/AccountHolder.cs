namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
// <B2N:AccountHolder> & <B2N:Organisation> | <B2N:Individual> & <B2N:DueDilThirdParty> & <B2N:DueDilThirdPartyInfo>
public class AccountHolder: AccountHolder_Type
{
}
}
