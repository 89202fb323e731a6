/*
 * Base for monetary amounts whose currency code attribute is supplied by the subclass through
 * setCurrCode.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    public abstract class MonAmnt_Type : TextOnlyStringerIndexed
    {
        xmlString _currcode;
        protected abstract xmlString setCurrCode();
        public xmlString currCode
        {
            get
            {
                // Caches the subclass result on first read. A null result is not cached, so
                // setCurrCode is called again on the next read.
                if (_currcode == null)
                {
                    _currcode = setCurrCode();
                }
                return _currcode;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("currCode", currCode, true);
        }
    }


}
