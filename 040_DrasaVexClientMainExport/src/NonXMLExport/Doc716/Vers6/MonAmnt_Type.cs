using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6  //only in 6-th version
{
//<B2N:PoolBalance currCode="stf:currCode_Type">
//<B2N:PaymentAmnt currCode="stf:currCode_Type">
//<B2N:AccountBalance currCode="stf:currCode_Type">
//<B2N:CapitalRepayment currCode="stf:currCode_Type">

  public class MonAmnt_Type: TextOnlyStringer
  {
    private xmlString _currcode;
  	public xmlString currCode { get { return _currcode; } }

    protected override void fillAttribs()
    {
      // The currency code is a required attribute on every amount element.
      AddAttrib<xmlString>("currCode", currCode, true);
    }
  }
}
