/*
 * Keeps ReconfigXML behaviour unchanged; engine uses it for LicB2ClientEDO_ licence files.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace LicenceViewer
{
    public class reconfigEDO : ReconfigXML
    {

        public reconfigEDO(string xmlSRC) : base(xmlSRC) { }

    }
}
