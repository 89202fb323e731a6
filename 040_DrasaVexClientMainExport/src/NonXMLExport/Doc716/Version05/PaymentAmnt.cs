/*
 * Writes a payment amount. setPayment stores the payment struct, initThis formats its amount with
 * the 0.00 pattern as the element text, and setCurrCode returns its currency code.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    // 00X_PaymentAmnt
    public class PaymentAmnt : MonAmnt_Type
    {
        private ExportData716.strPayment P;

        /// <summary>
        /// Must be called before initThis and setCurrCode, because both read P.
        /// </summary>
        public void setPayment(ExportData716.strPayment p) { P = p; }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            text = new xmlDecimal(P.amt, "0.00", "0.00").ToString();
        }

        protected override xmlString setCurrCode()
        {
            return xmlString.newString(P.currCode);
        }
    }
}
