/*
 * Builds the signed and encrypted ELN getPrivateLNData request and supplies the base class with
 * the ELN-specific URIs and template. The actor URI, the token Id and the data reference are all
 * derived from the insurer registration number. A single regNum therefore ties together the Body
 * Id, the signature reference and the security header.
 */
using System.Xml;

namespace DrasaVex.Client.ExternalComm.Eln
{
    public class SoapHelper : FssSoapHelperBase
    {
        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        #region Implementation of FssSoapHelperBase

        /// <summary>
        /// Formatted in Sign with the registration number; the leading # turns the actor URI into a
        /// reference to the BinarySecurityToken, whose wsu:Id is set from GetSecurityActor.
        /// </summary>
        public override string SignKeyReferenceUriTemplate
        {
            get { return @"#http://eln.fss.ru/actor/insurer/{0}"; }
        }
        protected override string GetSecurityActor(string fssRegNumber)
        {
            return string.Format(@"http://eln.fss.ru/actor/insurer/{0}", fssRegNumber);
        }
        protected override string GetDataReferenceUri(string fssRegNumber)
        {
            // Must match the Body wsu:Id set in GetPrivateLnDataRequest: regNum 123 gives
            // #REGNO_123, which resolves to the element with Id REGNO_123.
            return string.Format(@"#REGNO_{0}", fssRegNumber);
        }
        protected override XmlDocument GetEncryptedRequestTemplate()
        {
            return LoadTemplateFromResource("DrasaVex.Client.ExternalComm.Eln.Templates.EncryptedSoapTemplate.xml");
        }
        #endregion

        // Запрос данных ЭЛН по номеру и СНИЛС застрахованного
        public XmlDocument GetPrivateLnDataRequest(string regNum, string lnCode, string snils, System.Security.Cryptography.X509Certificates.X509Certificate2 fssCert, System.Security.Cryptography.X509Certificates.X509Certificate2 myCert)
        {
            // Each field is filled only where exactly one matching element exists; a missing
            // element leaves the template's own text in place.
            var doc = LoadTemplateFromResource(@"DrasaVex.Client.ExternalComm.Eln.Templates.GetPrivateLNDataTemplate.xml");

            // Заполняем регистрационный номер блока.
            var regNumNode = doc.GetElementsByTagName("regNum", XmlNs.Eln);
            if (regNumNode.Count == 1)
            {
                regNumNode[0].InnerText = regNum;
            }

            // Заполняем запрашиваемый тип ЛН
            var lnCodeNode = doc.GetElementsByTagName("lnCode", XmlNs.Eln);
            if (lnCodeNode.Count == 1)
            {
                lnCodeNode[0].InnerText = lnCode;
            }

            // Заполняем СНИЛС
            var snilsNode = doc.GetElementsByTagName("snils", XmlNs.Eln);
            if (snilsNode.Count == 1)
            {
                snilsNode[0].InnerText = snils;
            }

            var bodyNode = doc.GetElementsByTagName("Body", XmlNs.Soapenv);
            if (bodyNode.Count == 1)
            {
                var attributes = bodyNode[0].Attributes;
                if (attributes != null)
                {
                    // The template's Body must already carry a wsu:Id attribute; only its value is
                    // replaced, so the signature reference can find the Body.
                    attributes["Id", XmlNs.Wsu].Value = "REGNO_" + regNum;
                }
            }

            // Подписываем сообщение
            try
            {
                // Signing runs first, on the plain document, because Encrypt afterwards wraps the
                // whole envelope.
                Sign(doc, myCert, regNum);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "Ошибка при подписании сообщения для получения данных ЭЛН по номеру и СНИЛС застрахованного.");
                
                // Failures are logged and reported as null rather than thrown, so callers must
                // check the result.
                return null;
            }

            // Шифруем сообщение
            try
            {
                return Encrypt(doc, fssCert, myCert);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "Ошибка при шифровании сообщения для получения данных ЭЛН по номеру и СНИЛС застрахованного.");
                
                return null;
            }
        }
    }
}
