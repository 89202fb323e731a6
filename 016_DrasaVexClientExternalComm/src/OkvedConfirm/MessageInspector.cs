/*
 * Rewrites outgoing WCF client messages for an OKVED confirmation service and decrypts the
 * replies. BeforeSendRequest matches two request actions and passes the request data to SoapHelper
 * along with the service certificate from the AddressBook store and the own certificate from the
 * My store. It then rebuilds the message under a new action. AfterReceiveReply decrypts every
 * non-fault reply with the own certificate. The four properties are read on each call, so set them
 * before any request goes out.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;

namespace DrasaVex.Client.ExternalComm.OkvedConfirm
{
    public class MessageInspector : IClientMessageInspector
    {
        public string MyCertSerial { get; set; }
        public string FssCertSerial { get; set; }

        public XmlDocument MainFileContent { get; set; }

        public string FssRegNum { get; set; }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            // Faults pass through unchanged and are not decrypted.
            if (reply.IsFault)
                return;

            var ssh = new SoapHelper();

            // The whole reply envelope is decrypted as text and parsed into a new message of the
            // same version, which replaces the reply.
            var xml = ssh.Decrypt(reply.ToString(), GetCertificateBySerial(MyCertSerial, StoreName.My));

            reply = CreateMessageFromString(xml, reply.Version);
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // Keeps the original message so its headers and properties can be copied onto the
            // replacement.
            var tmpRequest = request;

            if (request.Headers.Action == "http://gtw.ws.fss.ru/openservice/okvedconfirmgtw/OkvedConfirmOpenService/okvedConfirmRequest")
            {

                var ssh = new SoapHelper();

                // For this action the original body is not read; the request is built from
                // MainFileContent.
                var content = ssh.GetConfirmOkvedRequest(FssRegNum, MainFileContent,
                    GetCertificateBySerial(FssCertSerial, StoreName.AddressBook),
                    GetCertificateBySerial(MyCertSerial, StoreName.My));

                request = CreateMessageFromString(content.OuterXml, request.Version);
                request.Headers.CopyHeadersFrom(tmpRequest);
                // Action is set after CopyHeadersFrom, which would otherwise leave the old action
                // in place.
                request.Headers.Action = "http://gtw.ws.fss.ru/openservice/okvedconfirm/confirmOkved";
                request.Properties.CopyProperties(tmpRequest.Properties);
            }
            else if (request.Headers.Action == "http://gtw.ws.fss.ru/openservice/okvedconfirmgtw/OkvedConfirmOpenService/getResultByIdRequest")
            {
                var doc = new XmlDocument();

                // Writes the full outgoing message into an XmlDocument so SoapHelper can read the
                // request.
                var stream = new MemoryStream();
                var xw = XmlWriter.Create(stream);
                request.WriteMessage(xw);
                xw.Flush();
                // Rewinds the stream so Load reads from the start, not from the end.
                stream.Position = 0;
                doc.Load(stream);

                var ssh = new SoapHelper();

                var content = ssh.GetResultByIdRequest(FssRegNum, doc,
                    GetCertificateBySerial(FssCertSerial, StoreName.AddressBook),
                    GetCertificateBySerial(MyCertSerial, StoreName.My));

                request = CreateMessageFromString(content.OuterXml, request.Version);
                request.Headers.CopyHeadersFrom(tmpRequest);
                request.Headers.Action = "http://gtw.ws.fss.ru/openservice/okvedconfirm/getResultById";
                request.Properties.CopyProperties(tmpRequest.Properties);
            }

            return request;
        }

        private static Message CreateMessageFromString(string xml, MessageVersion ver)
        {
            // Int32.MaxValue is the maximum header size, so headers of any size are accepted.
            return Message.CreateMessage(XmlReaderFromString(xml), Int32.MaxValue, ver);
        }

        static XmlReader XmlReaderFromString(string xml)
        {
            var s = new XmlReaderSettings
            {
                ConformanceLevel = ConformanceLevel.Fragment,
                IgnoreWhitespace = true,
                IgnoreComments = true
            };

            var r = XmlReader.Create(new StringReader(xml), s);
            r.Read(); // let the reader fetch the first node

            return r;
        }

        public X509Certificate2 GetCertificateBySerial(string serial, StoreName storeName)
        {
            // Returns null when no certificate matches. Passing false to Find lets expired or
            // untrusted certificates match too.
            X509Certificate2 cert = null;
            var store = new X509Store(storeName);
            store.Open(OpenFlags.ReadOnly);

            var coll = store.Certificates.Find(X509FindType.FindBySerialNumber, ClearHexString(serial), false);

            if (coll.Count > 0)
            {
                cert = coll[0];
            }

            store.Close();
            return cert;
        }


        static string ClearHexString(string sslCertificateSerialNumber)
        {
            // Drops every non-hex character and uppercases the rest, so "01 a2:ff" becomes
            // "01A2FF".
            var re = new Regex("[^a-fA-F0-9]");
            return re.Replace(sslCertificateSerialNumber, string.Empty).ToUpper();
        }
    }
}
