/*
 * Writes the INN element with three required attributes: issuing country fixed to RU, identifier
 * type fixed to TIN, and the number read from Data.RepFI_INN.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    // 00X_INN
    public class INN : NoXMLStringer716
    {
        private xmlString _issuedby;
        public xmlString issuedBy { get { return xmlString.strProp(ref _issuedby, "RU"); } }

        private xmlString _intype;
        public xmlString INType { get { return xmlString.strProp(ref _intype, "TIN"); } }

        private xmlString _inn;
        public xmlString propINN { get { return xmlString.strProp(ref _inn, Data.RepFI_INN); } }

        /// <summary>
        /// All three attributes are passed with true and written in the order issuedBy, INType,
        /// INN.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("issuedBy", issuedBy, true);
            AddAttrib("INType", INType, true);
            AddAttrib("INN", propINN, true);
        }
    }
}
