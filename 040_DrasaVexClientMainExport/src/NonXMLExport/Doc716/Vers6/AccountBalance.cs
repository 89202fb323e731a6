/*
 * Describes the AccountBalance element as two string attributes, currCode and AccountBalance, and
 * passes both to AddAttrib with flag true.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:AccountBalance currCode="stf:currCode_Type" AccountBalance>
public class AccountBalance: NoXMLStringer716
{

	private xmlString _currcode;
	public xmlString currCode { get { return _currcode; } }

	private xmlString _accountbalance;
	public xmlString fAccountBalance { get { return _accountbalance; } }

  protected override void fillAttribs()
  {
    AddAttrib<xmlString>("currCode", currCode, true);
		// The property is named fAccountBalance, but the attribute name written is AccountBalance.
		AddAttrib<xmlString>("AccountBalance", fAccountBalance, true);
	}
}
}
