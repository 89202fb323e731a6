/*
 * Account number element whose text is the number itself. Its nine attributes describe the
 * account: a type, five boolean flags, an opening date, a class and a contract type. fillAttribs
 * passes each one to AddAttrib with the generic type of its field: xmlString, xmlBoolean or
 * xmlDate.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6  //only in 6-th version
{
//<B2N:AcctNumber AcctNumberType="OECD305_Type" UndocumentedAccount="OECDBoolean_Type" ClosedAccount="OECDBoolean_Type" ClosedAccountEnforced="OECDBoolean_Type" DormantAccount="OECDBoolean_Type" JointAccount="OECDBoolean_Type" DateOpen="stf:Date_Type" AcctNumberClass="AtAcctNumberClass_Type" AcctContractType="OECD751_Type">
public class FIAccountNumber_Type: TextOnlyStringer
{
	private xmlString _acctnumbertype;
	public xmlString AcctNumberType { get { return _acctnumbertype; } }

	private xmlBoolean _undocumentedaccount;
	public xmlBoolean UndocumentedAccount { get { return _undocumentedaccount; } }

	private xmlBoolean _closedaccount;
	public xmlBoolean ClosedAccount { get { return _closedaccount; } }

	private xmlBoolean _closedaccountenforced;
	public xmlBoolean ClosedAccountEnforced { get { return _closedaccountenforced; } }

	private xmlBoolean _dormantaccount;
	public xmlBoolean DormantAccount { get { return _dormantaccount; } }

	private xmlBoolean _jointaccount;
	public xmlBoolean JointAccount { get { return _jointaccount; } }

	private xmlDate _dateopen;
	public xmlDate DateOpen { get { return _dateopen; } }

	private xmlString _acctnumberclass;
	public xmlString AcctNumberClass { get { return _acctnumberclass; } }

	private xmlString _acctcontracttype;
	public xmlString AcctContractType { get { return _acctcontracttype; } }

	/// <summary>
	/// Only DateOpen and AcctNumberClass are passed with flag true; the other seven go with false.
	/// The calls follow the attribute order in the element description above the class.
	/// </summary>
	protected override void fillAttribs()
	{
		AddAttrib<xmlString>("AcctNumberType", AcctNumberType, false);
		AddAttrib<xmlBoolean>("UndocumentedAccount", UndocumentedAccount, false);
		AddAttrib<xmlBoolean>("ClosedAccount", ClosedAccount, false);
		AddAttrib<xmlBoolean>("ClosedAccountEnforced", ClosedAccountEnforced, false);
		AddAttrib<xmlBoolean>("DormantAccount", DormantAccount, false);
		AddAttrib<xmlBoolean>("JointAccount", JointAccount, false);
		AddAttrib<xmlDate>("DateOpen", DateOpen, true);
		AddAttrib<xmlString>("AcctNumberClass", AcctNumberClass, true);
		AddAttrib<xmlString>("AcctContractType", AcctContractType, false);

	}
}
}
