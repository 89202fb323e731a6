/*
 * Text element that carries two attributes, issuedBy and INType. fillAttribs writes both with
 * true, in that order, from private fields.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    public class OrganRUIN_Type : TextOnlyStringer
    {
        private xmlString _issuedby;
        public xmlString issuedBy { get { return _issuedby; } }

        private xmlString _intype;
        public xmlString INType { get { return _intype; } }

        protected override void fillAttribs()
        {
            AddAttrib("issuedBy", issuedBy, true);
            AddAttrib("INType", INType, true);
        }
    }
}
