/*
 * Picks an X.509 certificate from a current-user Windows store and reports its display text and
 * serial number through out parameters. It can open a selection dialog from a container-resolved
 * UI service, look a certificate up by serial, or do both. In that last case the serial lookup
 * replaces the dialog result. Any exception is swallowed, leaving both outputs empty.
 */
namespace DrasaVex.Client.ExternalComm.Helpers
{
    using System.Security.Cryptography.X509Certificates;

    using CommonServiceLocator;
    using global::Unity;

    using DrasaVex.Core;
    using DrasaVex.Client.Desktop.Module.Interface;
    using DrasaVex.Client.Main.Module.Interface;

    /// <summary>
    /// Хэлпер для работы с сертификатами.
    /// </summary>
    public class B2NCertificateHelper
    {
        /// <summary>
        /// Выбрать сертификат.
        /// </summary>
        /// <param name="certDescription">Описание сертификата.</param>
        /// <param name="certSerial">Серийный номер сертификата.</param>
        /// <param name="my">При выборе, если открывать сертификаты пользователя.</param>
        /// <param name="choose">Флаг выбора конкретного сертификата.</param>
        /// <param name="serial">Серийный номер сертификата.</param>
        public static void GetCertificate(out string certDescription, out string certSerial, bool my, bool choose = false, string serial = "")
        {
            certDescription = string.Empty;
            certSerial = string.Empty;
            try
            {
                // X509Store(StoreName) opens the current user's store: my = true selects the
                // personal store, false the AddressBook store.
                var ws = new X509Store(my ? StoreName.My : StoreName.AddressBook);
                ws.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection wsel = null;
                if (choose)
                {
                    IUnityContainer container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                    var x509Certx = container.Resolve<IX509Cert2UI>();
                    wsel = x509Certx.SelectFromCollection(ws.Certificates, "Выберите сертификат", string.Empty,
                                                          X509SelectionFlag.SingleSelection, null);
                }

                if (!string.IsNullOrWhiteSpace(serial))
                {
                    // validOnly is false, so expired or untrusted certificates are still found by
                    // serial.
                    wsel = ws.Certificates.Find(X509FindType.FindBySerialNumber, serial, false);
                }

                if (wsel != null && wsel.Count > 0)
                {
                    // The description is the subject's simple name, " до ", then the expiry date
                    // and time in the current culture's short-date and long-time formats.
                    certDescription = wsel[0].GetNameInfo(X509NameType.SimpleName, false) + " до " + wsel[0].NotAfter.ToShortDateString() + " "
                                      + wsel[0].NotAfter.ToLongTimeString();
                    certSerial = wsel[0].GetSerialNumberString();
                    ws.Close();
                }
            }
            catch
            {
                // ignored
            }
        }
    }
}
