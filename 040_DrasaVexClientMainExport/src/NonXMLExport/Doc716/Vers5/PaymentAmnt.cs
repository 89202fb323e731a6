/*
 * Text element for a payment amount with its currency code as an attribute.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class PaymentAmnt : TextOnlyStringer
    {
        xmlString _currcode;
        public xmlString currCode { get { return _currcode; } }

        /// <summary>
        /// currCode is the only attribute and is registered with true.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("currCode", currCode, true);
        }
    }
}
