using System;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:Payment> & <B2N:Type> (1) & <B2N:PaymentDate> (1) & <B2N:PaymentAmnt> (1)
public class Payment: Payment_Type
{
}
}
