/*
 * Text element that carries issuedBy and INType as attributes.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class OrganRUIN_Type : TextOnlyStringer
    {
        xmlString _issuedby;
        xmlString _intype;
        public xmlString issuedBy { get { return _issuedby; } }
        public xmlString INType { get { return _intype; } }

        /// <summary>
        /// Both attributes are registered with true, issuedBy first.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("issuedBy", issuedBy, true);
            AddAttrib("INType", INType, true);
        }
    }
}
