namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:AccountNumber>
//  <AcctNumberType\>   
//  <UndocumentedAccount\>  
//  <ClosedAccount\>    
//  <ClosedAccountEnforced\>    
//  <DormantAccount\>   
//  <JointAccount\> 
//  <DateOpen\> 
//  <AcctNumberClass\>  
//  <AcctContractType\>
//  "12345678901234567890123456789012"
//</AccountNumber>

public class AccountNumber: FIAccountNumber_Type
{
}
}
