/*
 * Signs, encrypts and decrypts SOAP messages with GOST algorithms through GostCryptography, and
 * leaves service-specific URIs and templates to derived classes. The caller first calls Sign on a
 * filled request template. Sign computes a signature over the element named by GetDataReferenceUri
 * and copies its parts into the template's WS-Security header. The caller then calls Encrypt,
 * which encrypts the whole envelope with a fresh GOST 28147-89 session key wrapped for the
 * recipient and copies the results into GetEncryptedRequestTemplate. Decrypt reverses this for
 * replies using the caller's private key.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using GostCryptography.Base;
using GostCryptography.Gost_28147_89;
using GostCryptography.Xml;

namespace DrasaVex.Client.ExternalComm
{
    public abstract class FssSoapHelperBase
    {
        /// <summary>
        /// Namespace URIs used to locate elements and attributes in the templates and messages.
        /// </summary>
        public class XmlNs
        {
            public const string Soapenv = @"http://schemas.xmlsoap.org/soap/envelope/";
            public const string Wsse = @"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
            public const string Ds = @"http://www.w3.org/2000/09/xmldsig#";
            public const string Xsd = @"http://www.w3.org/2001/XMLSchema";
            public const string Xsi = @"http://www.w3.org/2001/XMLSchema-instance";
            public const string Wsu = @"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

            public const string Eln = @"http://ru/ibs/fss/ln/ws/FileOperationsLn.wsdl";
            public const string Xenc = @"http://www.w3.org/2001/04/xmlenc#";
            public const string Sch = @"http://gost34.ibs.ru/WrapperService/Schema";
            public const string Oc = @"http://ws.fss.ru/services/okvedconfirm";
        }
        /// <summary>
        /// The key transport algorithm URI of the 2001 variant.
        /// </summary>
        private const string XmlEncGostKeyTransportUrl = @"urn:ietf:params:xml:ns:cpxmlsec:algorithms:transport-gost2001";

        #region Abstract Methods

        /// <summary>
        /// Format string with one placeholder for the registration number; Sign uses the result as
        /// the URI of the SecurityTokenReference.
        /// </summary>
        public abstract string SignKeyReferenceUriTemplate { get; }
        /// <summary>
        /// Value written both to the Security element's actor attribute and to the
        /// BinarySecurityToken wsu:Id.
        /// </summary>
        protected abstract string GetSecurityActor(string fssRegNumber);
        /// <summary>
        /// Reference URI of the signed element, including its leading #.
        /// </summary>
        protected abstract string GetDataReferenceUri(string fssRegNumber);
        /// <summary>
        /// Outer envelope that Encrypt fills with the certificate and both cipher values.
        /// </summary>
        protected abstract XmlDocument GetEncryptedRequestTemplate();

        #endregion

        #region Sign & Encrypt

        /// <summary>
        /// Id resolver for signature references: it finds the first element whose wsu:Id attribute
        /// equals the value, since the default lookup only checks unqualified Id attributes.
        /// Returns null when nothing matches.
        /// </summary>
        private static XmlElement GetSmevIdElement(XmlDocument document, string idValue)
        {
            var manager = new XmlNamespaceManager(document.NameTable);
            manager.AddNamespace("wsu", XmlNs.Wsu);

            return document.SelectSingleNode("//*[@wsu:Id='" + idValue + "']", manager) as XmlElement;
        }

        private static string GetSignatureMethod(X509Certificate2 certificate)
        {
            // The cast requires a GOST key, and any other key type throws InvalidCastException.
            // The URI follows the certificate, so 2001 and 2012 certificates each get their own
            // signature algorithm.
            using (GostAsymmetricAlgorithm key = (GostAsymmetricAlgorithm)certificate.GetPublicKeyAlgorithm())
                return key.SignatureAlgorithm;
        }

        private static string GetDigestMethod(X509Certificate2 certificate)
        {
            // Takes the digest name from the hash the key itself creates, keeping the digest and
            // signature algorithms in the same GOST family; both objects are disposed after the
            // name is read.
            using (GostAsymmetricAlgorithm key = (GostAsymmetricAlgorithm)certificate.GetPublicKeyAlgorithm())
            using (GostHashAlgorithm hash = key.CreateHashAlgorithm())
                return hash.AlgorithmName;
        }

        /// <summary>
        /// Reads an embedded resource from this assembly. The name must be the full manifest name,
        /// namespace prefix included; null is returned when no such resource exists.
        /// </summary>
        protected static XmlDocument LoadTemplateFromResource(string resourceName)
        {
            Assembly asm = Assembly.GetAssembly(typeof(FssSoapHelperBase));
            using (Stream stream = asm.GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    using (var reader = new StreamReader(stream))
                    {
                        var doc = new XmlDocument();
                        doc.LoadXml(reader.ReadToEnd());
                        return doc;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The document must contain wsse:Security with a soapenv:actor attribute, a
        /// wsse:BinarySecurityToken with a wsu:Id attribute, and ds:Signature, ds:SignatureValue
        /// and ds:KeyInfo placeholders; the first of each is filled.
        /// </summary>
        protected virtual void Sign(XmlDocument smevRequest, X509Certificate2 certificate, string fssRegNumber)
        {
            // Добавляем в заказ требуемые атрибуты
            GostSignedXml signedXml = new GostSignedXml(smevRequest) { GetIdElementHandler = GetSmevIdElement };

            // Устанавливаем подписывающий сертификат
            signedXml.SetSigningCertificate(certificate);

            // Добавляем ключ.
            KeyInfo keyInfo = new KeyInfo();

            // The key reference points to the BinarySecurityToken by its wsu:Id: the URI is the
            // actor URI with # in front, and further down the token's Id is set to the same actor
            // URI without the #.
            XmlElement reference = smevRequest.CreateElement("wsse", "Reference", XmlNs.Wsse);
            reference.SetAttribute("URI", string.Format(SignKeyReferenceUriTemplate, fssRegNumber));
            reference.SetAttribute("ValueType", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3");

            XmlElement str = smevRequest.CreateElement("wsse", "SecurityTokenReference", XmlNs.Wsse);
            str.AppendChild(reference);

            keyInfo.AddClause(new KeyInfoNode(str));
            signedXml.KeyInfo = keyInfo;

            // Добавляем ссылку
            Reference r = new Reference();

            // Ссылка на блок хэширования
            r.Uri = GetDataReferenceUri(fssRegNumber);

            // Задаем алгоритм хэширования.
            r.DigestMethod = GetDigestMethod(certificate);

            // Добавляем в ссылку режим трансформации.
            var c14NT = new XmlDsigExcC14NTransform();
            // Exclusive canonicalization is used for both the reference and SignedInfo, so
            // ancestor namespace declarations the signed element doesn't use stay out of the
            // digest.
            r.AddTransform(c14NT);

            // Добавляем ссылку в заказ
            signedXml.AddReference(r);

            // Новый атрибут канонизации
            signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;

            // Задаем подходящий для сертификата режим подписи
            signedXml.SignedInfo.SignatureMethod = GetSignatureMethod(certificate);

            // Вычисляем подпись
            signedXml.ComputeSignature();
            // The computed Signature element is not inserted as a whole; only its SignedInfo,
            // SignatureValue and SecurityTokenReference are copied into the template's existing
            // placeholders below.
            XmlElement signature = signedXml.GetXml();

            // Header edits made after ComputeSignature leave the signature valid, because it
            // covers only the referenced element.
            var attributes = smevRequest.GetElementsByTagName("Security", XmlNs.Wsse)[0].Attributes;
            if (attributes != null)
            {
                // Looked up by qualified name, so the template must use the soapenv prefix for
                // this attribute.
                attributes["soapenv:actor"].Value = GetSecurityActor(fssRegNumber);
            }

            // Обработка элемента BinarySecurityToken
            attributes = smevRequest.GetElementsByTagName("BinarySecurityToken", XmlNs.Wsse)[0].Attributes;
            if (attributes != null)
            {
                attributes["Id", XmlNs.Wsu].Value = GetSecurityActor(fssRegNumber);
            }
            // Вставляем сертификат в XML
            smevRequest.GetElementsByTagName("BinarySecurityToken", XmlNs.Wsse)[0].InnerText = Convert.ToBase64String(certificate.RawData);

            // Вставляем узел подписи в XML
            smevRequest.GetElementsByTagName("Signature", XmlNs.Ds)[0].PrependChild(smevRequest.ImportNode(signature.GetElementsByTagName("SignedInfo")[0], true));
            // Copies the Base64 signature value text; SignedInfo has just been placed first inside
            // ds:Signature.
            smevRequest.GetElementsByTagName("SignatureValue", XmlNs.Ds)[0].InnerText = signature.GetElementsByTagName("SignatureValue")[0].InnerText;
            // Imports a deep copy of the SecurityTokenReference and puts it first inside the
            // template's ds:KeyInfo.
            smevRequest.GetElementsByTagName("KeyInfo", XmlNs.Ds)[0].PrependChild(smevRequest.ImportNode(signature.GetElementsByTagName("SecurityTokenReference", XmlNs.Wsse)[0], true));

            // Запись информации с подписью в изображение подписанного документа
            SetSignedXml(smevRequest);
        }

        /// <summary>
        /// Hook called with the signed document at the end of Sign; it does nothing here.
        /// </summary>
        protected virtual void SetSignedXml(XmlDocument xmlDoc)
        {
        }

        /// <summary>
        /// Works on a copy, so the signed request passed in stays unencrypted. The template must
        /// contain a ds:X509Certificate element and two xenc:CipherValue elements.
        /// </summary>
        protected virtual XmlDocument Encrypt(XmlDocument request, X509Certificate2 encryptCert, X509Certificate2 myCert)
        {
            var encryptedDocument = new XmlDocument();
            encryptedDocument.LoadXml(request.OuterXml);

            XmlDocument encTemplate = GetEncryptedRequestTemplate();

            var encryptionElement = encryptedDocument.GetElementsByTagName("Envelope", XmlNs.Soapenv)[0] as XmlElement;

            var encryptedData = new EncryptedData { Type = EncryptedXml.XmlEncElementUrl, KeyInfo = new KeyInfo() };
            var publicKey = (GostAsymmetricAlgorithm)encryptCert.GetPublicKeyAlgorithm();

            // A fresh GOST 28147-89 session key of the recipient key's provider type; it is
            // disposed when the block ends, after its ciphertext and wrapped form have been taken.
            using (var symmetricAlgorithm = new Gost_28147_89_SymmetricAlgorithm(publicKey.ProviderType))
            {
                encryptedData.EncryptionMethod = new EncryptionMethod(symmetricAlgorithm.AlgorithmName);

                var gostEncryptedXml = new GostEncryptedXml();
                if (encryptionElement != null)
                {
                    // Passing false encrypts the whole Envelope element, not only its content.
                    var encryptedElement = gostEncryptedXml
                        .EncryptData(encryptionElement, symmetricAlgorithm, false);

                    // Wraps the session key with the recipient's public key, so only the holder of
                    // the matching private key can recover it.
                    var encryptedSymmetricKey = GostEncryptedXml
                        .EncryptKey(symmetricAlgorithm, publicKey);

                    // When the public key reports no key exchange algorithm, the 2001 transport
                    // URI is used instead.
                    var encryptedKey = new EncryptedKey
                    {
                        CipherData = new CipherData(encryptedSymmetricKey),
                        EncryptionMethod = new EncryptionMethod(publicKey.KeyExchangeAlgorithm ?? XmlEncGostKeyTransportUrl)
                    };
                    // Attaches the sender's certificate to the EncryptedKey; its Base64 content is
                    // what ends up in the template's X509Certificate element.
                    encryptedKey.KeyInfo.AddClause(
                        new KeyInfoX509Data(myCert));

                    encryptedData.KeyInfo.AddClause(
                        new KeyInfoEncryptedKey(encryptedKey));

                    encryptedData.CipherData.CipherValue = encryptedElement;
                }
            }

            // Replaces the Envelope in the copy with the EncryptedData element, so the copy now
            // holds only encryption output.
            GostEncryptedXml.ReplaceElement(encryptionElement, encryptedData, false);

            var x509Certificate = encryptedDocument.GetElementsByTagName("X509Certificate", XmlNs.Ds)[0].InnerText;
            encTemplate.GetElementsByTagName("X509Certificate", XmlNs.Ds)[0].InnerText = x509Certificate;
            // In EncryptedData, KeyInfo comes before CipherData. In document order, CipherValue 0
            // therefore belongs to the EncryptedKey and holds the wrapped session key, and
            // CipherValue 1 holds the encrypted envelope. The template's two CipherValue elements
            // must follow the same order.
            var cipherValue = encryptedDocument.GetElementsByTagName("CipherValue", XmlNs.Xenc)[0].InnerText;
            encTemplate.GetElementsByTagName("CipherValue", XmlNs.Xenc)[0].InnerText = cipherValue;
            cipherValue = encryptedDocument.GetElementsByTagName("CipherValue", XmlNs.Xenc)[1].InnerText;
            encTemplate.GetElementsByTagName("CipherValue", XmlNs.Xenc)[1].InnerText = cipherValue;

            return encTemplate;
        }

        /// <summary>
        /// Returns the decrypted inner envelope as a string, or the input re-serialized when it
        /// holds no EncryptedData; it throws when any EncryptedData has no usable key.
        /// </summary>
        public string Decrypt(string document, X509Certificate2 myCert)
        {
            // Whitespace is preserved so the decrypted content isn't reformatted; a null resolver
            // keeps the parser from fetching external resources.
            var xmlDoc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            xmlDoc.LoadXml(document);

            var manager = new XmlNamespaceManager(xmlDoc.NameTable);
            manager.AddNamespace("xenc", XmlNs.Xenc);
            var nodes = xmlDoc.SelectNodes("//xenc:EncryptedData", manager);

            // SelectNodes returns an empty list rather than null, so an empty list is treated as
            // a reply with no encrypted data.
            if (nodes == null || nodes.Count == 0)
            {
                return xmlDoc.OuterXml;
            }

            // A single GostEncryptedXml bound to the document decrypts and replaces each
            // EncryptedData in turn.
            GostEncryptedXml gostEncryptedXml = new GostEncryptedXml(xmlDoc);
            foreach (XmlNode node in nodes)
            {
                var encryptedDataElement = node as XmlElement;
                if (encryptedDataElement == null) continue;

                var encryptedData = new EncryptedData();
                encryptedData.LoadXml(encryptedDataElement);

                // Поиск ключа для расшифрования.
                SymmetricAlgorithm decryptionKey = GetDecryptionKey(encryptedData, myCert);
                if (decryptionKey == null)
                {
                    throw new Exception("Ключ для расшифрования сообщения не найден.");
                }
                // Расшифрование подписаного XML-документа.
                var decryptedData = gostEncryptedXml.DecryptData(encryptedData, decryptionKey);

                // Puts the decrypted XML in place of the EncryptedData element within the same
                // document.
                gostEncryptedXml.ReplaceData(encryptedDataElement, decryptedData);
            }

            // Index 0 is the outer envelope and index 1 is the first Envelope nested inside it in
            // document order, so the decrypted content must itself contain an Envelope.
            var result = xmlDoc.GetElementsByTagName("Envelope", XmlNs.Soapenv)[1].OuterXml;
            // The hook sees the whole decrypted document, outer envelope included, after the
            // result string has been taken.
            SetDecryptedXml(xmlDoc);

            return result;
        }

        protected virtual void SetDecryptedXml(XmlDocument xmlDoc)
        {
        }

        /// <summary>
        /// Walks KeyInfo for EncryptedKey clauses. At the first one whose own KeyInfo carries
        /// X509Data, it unwraps the session key with myCert's private key. The X509Data content is
        /// not compared with myCert; its presence alone selects the clause. Returns null when no
        /// clause qualifies.
        /// </summary>
        private static SymmetricAlgorithm GetDecryptionKey(EncryptedData encryptedData, X509Certificate2 myCert)
        {
            foreach (KeyInfoClause keyInfoClause in encryptedData.KeyInfo)
            {
                var encryptedKey = keyInfoClause as KeyInfoEncryptedKey;
                if (encryptedKey == null) continue;

                // Извлекаем ключ, зашифрованный с помощью ключа обмена.
                EncryptedKey ek = encryptedKey.EncryptedKey;
                if (ek == null) continue;

                KeyInfo keyInfo = ek.KeyInfo;
                var keyEnumerator = keyInfo.GetEnumerator();
                while (keyEnumerator.MoveNext())
                {
                    var key = keyEnumerator.Current as KeyInfoX509Data;
                    if (key == null) continue;

                    // A certificate without a GOST private key yields null here, and the search
                    // moves on to the next clause.
                    var keyExchangeKey = myCert.GetPrivateKeyAlgorithm() as GostAsymmetricAlgorithm;
                    if (keyExchangeKey != null)
                    {
                        // Зашифрованный симметричный ключ.
                        return GostEncryptedXml
                            .DecryptKey(ek.CipherData.CipherValue, keyExchangeKey);
                    }
                }
            }

            return null;
        }

        #endregion
    }
}
