/*
 * Builds signed and encrypted SOAP messages for the FSS confirmation service. Each public builder
 * loads the same resource template and copies one request element from the supplied document into
 * the SOAP Body. It then calls the base class Sign and Encrypt in that order, logging and
 * rethrowing a failure of either step. The overrides give the base class the actor URI, key
 * reference template, body reference and encrypted template, and keep the XML after signing and
 * after decrypting in static properties.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace DrasaVex.Client.ExternalComm.OkvedConfirm
{
    public class SoapHelper : FssSoapHelperBase
    {
        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static, so shared by every instance; both builders reset it and XmlAfterSign to null
        /// first, and the overrides below fill them as the base class reports each stage.
        /// </summary>
        public static XmlDocument XmlAfterDecrypt { get; set; }

        public static XmlDocument XmlAfterSign { get; set; }

        /// <summary>
        /// The same actor URI that GetSecurityActor returns, with a leading # and {0} in place of
        /// the registration number.
        /// </summary>
        public override string SignKeyReferenceUriTemplate => "#http://okved.fss.ru/actor/insurer/{0}";

        protected override string GetSecurityActor(string fssRegNumber)
        {
            // Направление отправки
            return $"http://okved.fss.ru/actor/insurer/{fssRegNumber}";
        }

        /// <summary>
        /// The data reference is "#body" whatever the registration number is.
        /// </summary>
        protected override string GetDataReferenceUri(string fssRegNumber)
        {
            return "#body";
        }

        protected override XmlDocument GetEncryptedRequestTemplate()
        {
            return LoadTemplateFromResource("DrasaVex.Client.ExternalComm.OkvedConfirm.Templates.EncryptedSoapTemplate.xml");
        }

        public XmlDocument GetConfirmOkvedRequest(string fssRegNum, XmlDocument mainFileContent, X509Certificate2 fssCert, X509Certificate2 myCert)
        {
            XmlAfterDecrypt = null;
            XmlAfterSign = null;

            var soapRequestMessage = LoadTemplateFromResource("DrasaVex.Client.ExternalComm.OkvedConfirm.Templates.ConfirmOkvedTemplate.xml");

            var bodyNodes = soapRequestMessage.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/");
            // The element is inserted only when the template has exactly one SOAP Body and the
            // document exactly one OKVEDConfirmationRequest in the service namespace; otherwise
            // the template is signed and encrypted without it.
            if (bodyNodes.Count == 1)
            {
                var rootNodes = mainFileContent.GetElementsByTagName("OKVEDConfirmationRequest", "http://ws.fss.ru/services/okvedconfirm");
                if (rootNodes.Count == 1)
                {
                    var doc = bodyNodes[0].OwnerDocument;
                    if (doc != null)
                    {
                        // ImportNode makes a deep copy owned by the template, since a node from
                        // another XmlDocument cannot be inserted directly; prepending puts it
                        // before any existing Body children.
                        var node = doc.ImportNode(rootNodes[0], true);
                        bodyNodes[0].PrependChild(node);
                    }
                }
            }

            try
            {
                this.Sign(soapRequestMessage, myCert, fssRegNum);
            }
            catch (Exception ex)
            {
                this._logger.Error(ex, "Ошибка при подписании подтверждения страхователем основного вида экономической деятельности.");
                throw;
            }

            try
            {
                return this.Encrypt(soapRequestMessage, fssCert, myCert);
            }
            catch (Exception ex)
            {
                this._logger.Error(ex, "Ошибка при шифровании подтверждения страхователем основного вида экономической деятельности.");
                throw;
            }
        }

        /// <summary>
        /// Same steps and template as GetConfirmOkvedRequest, but copies a getResultByIdRequest
        /// element and logs its own messages.
        /// </summary>
        public XmlDocument GetResultByIdRequest(string fssRegNum, XmlDocument mainFileContent, X509Certificate2 fssCert, X509Certificate2 myCert)
        {
            XmlAfterDecrypt = null;
            XmlAfterSign = null;

            var soapRequestMessage = LoadTemplateFromResource("DrasaVex.Client.ExternalComm.OkvedConfirm.Templates.ConfirmOkvedTemplate.xml");

            var bodyNodes = soapRequestMessage.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/");

            if (bodyNodes.Count == 1)
            {
                var rootNodes = mainFileContent.GetElementsByTagName("getResultByIdRequest", "http://ws.fss.ru/services/okvedconfirm");
                if (rootNodes.Count == 1)
                {
                    var doc = bodyNodes[0].OwnerDocument;
                    if (doc != null)
                    {
                        var node = doc.ImportNode(rootNodes[0], true);
                        bodyNodes[0].PrependChild(node);
                    }
                }
            }

            try
            {
                this.Sign(soapRequestMessage, myCert, fssRegNum);
            }
            catch (Exception ex)
            {
                this._logger.Error(ex, "Ошибка при подписании запроса на получение данных по идентификатору.");
                throw;
            }

            try
            {
                return this.Encrypt(soapRequestMessage, fssCert, myCert);
            }
            catch (Exception ex)
            {
                this._logger.Error(ex, "Ошибка при шифровании запроса на получение данных по идентификатору.");
                throw;
            }
        }

        protected override void SetDecryptedXml(XmlDocument xmlDoc)
        {
            // The base implementation runs first, then the document is kept for later reading
            // through XmlAfterDecrypt.
            base.SetDecryptedXml(xmlDoc);
            XmlAfterDecrypt = xmlDoc;
        }

        protected override void SetSignedXml(XmlDocument xmlDoc)
        {
            // The base implementation runs first, then the signed document is kept in
            // XmlAfterSign.
            base.SetSignedXml(xmlDoc);
            XmlAfterSign = xmlDoc;
        }
    }
}
