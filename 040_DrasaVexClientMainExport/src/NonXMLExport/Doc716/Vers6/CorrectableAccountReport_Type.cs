/*
 * Groups the parts of one account report: the document spec, account number, holder and balance,
 * plus sequences of controlling persons and payments. It has no stringer base and no initThis, so
 * it only exposes these children through read-only properties.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6  //only in 6-th version
{
//B2N:CorrectableAccountReport
//<B2N:DocSpec> & B2N:AccountNumber> &  <B2N:AccountHolder> &  <B2N:ControllingPerson> &  <B2N:AccountBalance> &
//  {<B2N:Payment> [0..n]}


public class CorrectableAccountReport_Type
{
	private DocSpec _docspec;
	public DocSpec DocSpec
	{
			get
			{
				return _docspec;
			}
	}

	private AccountNumber _accountnumber;
	public AccountNumber AccountNumber
	{
			get
			{
				return _accountnumber;
			}
	}

	private AccountHolder _accountholder;
	public AccountHolder AccountHolder
	{
			get
			{
				return _accountholder;
			}
	}

	/// <summary>
	/// This is a sequence, so a report may list any number of controlling persons, including none.
	/// </summary>
	private System.Collections.Generic.IEnumerable<ControllingPerson> _controllingperson;
	public System.Collections.Generic.IEnumerable<ControllingPerson> ControllingPerson
 {
			get
			{
				return _controllingperson;
			}
 }

	private AccountBalance _accountbalance;
	public AccountBalance AccountBalance
	{
			get
			{
				return _accountbalance;
			}
	}

	private System.Collections.Generic.IEnumerable<Payment> _payment;
	public System.Collections.Generic.IEnumerable<Payment> Payment
 {
			get
			{
				return _payment;
			}
 }
}
}
