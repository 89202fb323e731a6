/*
 * Monetary amount element for one payment, formatted with the "0.00" pattern. setPayment must be
 * called before initThis and setCurrCode, because both read the stored payment.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class PaymentAmnt : MonAmnt_Type
	{
		ExportData716.strPayment P;

		public void setPayment(ExportData716.strPayment p)
		{
			P = p;
		}

		protected override void initThis(Client.Main.Export.NonXMLExport.ExportData exportData)
		{
			base.initThis(exportData);
			text = new xmlDecimal(P.amt, P.amt, "0.00").ToString();
		}

		protected override xmlString setCurrCode()
		{
			return xmlString.newString(P.currCode);
		}
	}
}
