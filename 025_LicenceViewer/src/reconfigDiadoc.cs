/*
 * Keeps ReconfigXML behaviour unchanged; engine uses it for LicB2DConnector_21_ licence files.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace LicenceViewer
{
    public class reconfigDiadoc : ReconfigXML
    {

        public reconfigDiadoc(string xmlSRC) : base(xmlSRC) {}

    }
}
