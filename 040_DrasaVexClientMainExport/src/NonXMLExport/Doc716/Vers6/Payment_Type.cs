
/*
 * Payment element with three single children, Type, PaymentDate and PaymentAmnt, behind read-only
 * properties. This file has no using System, so Type names this namespace's class.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:Payment> & <B2N:Type> (1) & <B2N:PaymentDate> (1) & <B2N:PaymentAmnt> (1)
public class Payment_Type
{
	private Type _type;
	public Type Type
	{
			get
			{
				return _type;
			}
	}

	private PaymentDate _paymentdate;
	public PaymentDate PaymentDate
	{
			get
			{
				return _paymentdate;
			}
	}

	private PaymentAmnt _paymentamnt;
	public PaymentAmnt PaymentAmnt
	{
			get
			{
				return _paymentamnt;
			}
	}
}
}
