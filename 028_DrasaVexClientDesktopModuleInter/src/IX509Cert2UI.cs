/*
 * Contract for letting the user pick certificates from a collection under a given title, message
 * and X509SelectionFlag, with an optional serial.
 */
using System.Security.Cryptography.X509Certificates;

namespace DrasaVex.Client.Desktop.Module.Interface
{
    public interface IX509Cert2UI
    {
        X509Certificate2Collection SelectFromCollection(X509Certificate2Collection certificates, string title, string message, X509SelectionFlag selectionFlag, string serial = null);
    }
}
