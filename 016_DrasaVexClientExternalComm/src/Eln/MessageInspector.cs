/*
 * Rewrites outgoing and incoming WCF messages for the ELN service as a client message inspector.
 * BeforeSendRequest acts only on the getPrivateLNData action. It reads regNum, lnCode and snils
 * from the plain request, has SoapHelper build a signed and encrypted replacement, and carries the
 * original headers and properties over to it. AfterReceiveReply decrypts every non-fault reply
 * with the same local certificate and swaps in the decrypted inner envelope. All certificates are
 * looked up in the current user's stores by serial number, so the signing and encryption
 * certificates must be installed there.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Text.RegularExpressions;
using System.Xml;

namespace DrasaVex.Client.ExternalComm.Eln
{
    public class MessageInspector : IClientMessageInspector
    {
        #region IClientMessageInspector

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            // Fault replies pass through as received, so a fault never reaches SoapHelper.Decrypt.
            if (!reply.IsFault)
            {
                // Расшифрование
                SoapHelper soapHelper = new SoapHelper();
                // Decrypt returns the input unchanged when it holds no EncryptedData, and
                // otherwise returns the decrypted inner envelope; a missing decryption key makes
                // it throw.
                string xml = soapHelper.Decrypt(reply.ToString(), GetMyCertificate2012());

                // Перезаписываем реплай
                reply = CreateMessageFromString(xml, reply.Version);
            }
        }

        /// <summary>
        /// Проверка запросов до отправки
        /// </summary>
        /// <param name="request"></param>
        /// <param name="channel"></param>
        /// <returns></returns>
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // Kept because request is reassigned below, and the original headers and properties
            // are copied from it afterwards.
            Message oldRequest = request;
            // Any other action leaves the request untouched, and it is returned as it came in.
            if (request.Headers.Action == "http://ru/ibs/fss/ln/ws/FileOperationsLn.wsdl/getPrivateLNData")
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(request.ToString());

                // Each field defaults to empty and is taken only when exactly one element of that
                // name exists in the ELN namespace; zero or several matches leave it empty.
                string regNum = string.Empty;
                string lnCode = string.Empty;
                string snils = string.Empty;
                XmlNodeList regNumNode = xmlDoc.GetElementsByTagName("regNum", "http://ru/ibs/fss/ln/ws/FileOperationsLn.wsdl");
                if (regNumNode.Count == 1)
                {
                    regNum = regNumNode[0].InnerText;
                }
                XmlNodeList lnCodeNode = xmlDoc.GetElementsByTagName("lnCode", "http://ru/ibs/fss/ln/ws/FileOperationsLn.wsdl");
                if (lnCodeNode.Count == 1)
                {
                    lnCode = lnCodeNode[0].InnerText;
                }
                XmlNodeList snilsNode = xmlDoc.GetElementsByTagName("snils", "http://ru/ibs/fss/ln/ws/FileOperationsLn.wsdl");
                if (snilsNode.Count == 1)
                {
                    snils = snilsNode[0].InnerText;
                }

                var soapHelper = new SoapHelper();
                // Signed with the local 2012 certificate and encrypted for the other party's 2012
                // certificate; GetPrivateLnDataRequest returns null if either step fails.
                XmlDocument newRequest = soapHelper.GetPrivateLnDataRequest(regNum, lnCode, snils, GetOtherCertificate2012(), GetMyCertificate2012());

                // Перезаписываем реквест
                request = CreateMessageFromString(newRequest.OuterXml, request.Version);
                // Copies the original headers, including the Action tested above, and the message
                // properties onto the rebuilt message.
                request.Headers.CopyHeadersFrom(oldRequest);
                request.Properties.CopyProperties(oldRequest.Properties);
            }

            // WCF passes the returned object to AfterReceiveReply as correlationState, which that
            // method does not use.
            return request;
        }

        private static Message CreateMessageFromString(string xml, MessageVersion ver)
        {
            // int.MaxValue lifts the limit on the size of headers read from the envelope, so a
            // large WS-Security header is accepted.
            return Message.CreateMessage(XmlReaderFromString(xml), int.MaxValue, ver);
        }

        private static XmlReader XmlReaderFromString(string xml)
        {
            var settings = new XmlReaderSettings
            {
                ConformanceLevel = ConformanceLevel.Fragment,
                IgnoreWhitespace = true,
                IgnoreComments = true
            };
            XmlReader reader = XmlReader.Create(new System.IO.StringReader(xml), settings);
            // Read moves the reader from its initial state onto the first node before
            // CreateMessage takes it; Fragment conformance accepts input that isn't checked as a
            // complete document.
            reader.Read();

            return reader;
        }

        #endregion

        #region Сертификаты

        /// <summary>
        /// Подпись запроса для ЕЛН
        /// http://eln.fss.ru/actor/insurer/*регистрационный номер мой*
        /// </summary>
        /// <returns></returns>
        public X509Certificate2 GetMyCertificate2001()
        {
            X509Certificate2 myCert = null;
            X509Store store = new X509Store(StoreName.My);
            store.Open(OpenFlags.ReadOnly);
            // The X509Store(StoreName) constructor opens the current user's Personal store.
            // Because validOnly is false, expired or untrusted certificates also match. The first
            // match is returned, or null when none is found.
            X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindBySerialNumber, ClearHexString("\u200E\u200E\u200E20 f1 75 84 00 03 00 03 5c 60"), false);
            if (certs.Count > 0)
            {
                myCert = certs[0];
            }

            store.Close();
            return myCert;
        }
        /// <summary>
        /// Подпись запроса для ЕЛН
        /// http://eln.fss.ru/actor/insurer/*регистрационный номер мой*
        /// </summary>
        /// <returns></returns>
        public X509Certificate2 GetMyCertificate2012()
        {
            X509Certificate2 myCert = null;
            X509Store store = new X509Store(StoreName.My);
            store.Open(OpenFlags.ReadOnly);
            // Same lookup as the 2001 variant; this certificate both signs outgoing requests and
            // decrypts replies.
            X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindBySerialNumber, ClearHexString("\u200E7c 00 00 24 fa d1 0f 9b 2c 27 11 c1 bc 00 01 00 00 24 fa"), false);
            if (certs.Count > 0)
            {
                myCert = certs[0];
            }

            store.Close();
            return myCert;
        }

        /// <summary>
        /// Шифрование для ЕЛН
        /// </summary>
        /// <returns></returns>
        public X509Certificate2 GetOtherCertificate2001()
        {
            X509Certificate2 fssCert = null;
            // AddressBook is the current user's Other People store, which holds the recipient's
            // certificate used for encryption.
            X509Store store = new X509Store(StoreName.AddressBook);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindBySerialNumber, ClearHexString("\u200E\u200E01 d4 36 18 c7 36 cf 40 00 00 00 61 03 e8 00 02"), false);
            if (certs.Count > 0)
            {
                fssCert = certs[0];
            }

            store.Close();
            return fssCert;
        }
        /// <summary>
        /// Шифрование для ЕЛН
        /// </summary>
        /// <returns></returns>
        public X509Certificate2 GetOtherCertificate2012()
        {
            X509Certificate2 fssCert = null;
            X509Store store = new X509Store(StoreName.AddressBook);
            store.Open(OpenFlags.ReadOnly);
            // The 2012 recipient certificate, which BeforeSendRequest passes to SoapHelper for
            // encrypting the request.
            X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindBySerialNumber, ClearHexString("\u200E\u200E\u200E\u200E01 d5 78 44 c8 42 11 a0 00 00 01 47 03 e8 00 02"), false);
            if (certs.Count > 0)
            {
                fssCert = certs[0];
            }

            store.Close();
            return fssCert;
        }

        /// <summary>
        /// Strips every character that is not a hex digit, such as spaces and invisible formatting
        /// marks, then uppercases the result. For example, "0a b1" becomes "0AB1".
        /// </summary>
        private static string ClearHexString(string sslCertificateSerialNumber)
        {
            var rgx = new Regex(@"[^a-fA-F0-9]");
            return rgx.Replace(sslCertificateSerialNumber, string.Empty).ToUpper();
        }

        #endregion
    }
}
