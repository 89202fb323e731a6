/*
 * Signs an XML report with XML-DSig using RSA-SHA256 and a certificate's private key, and returns
 * the serialized result. The bytes are parsed, a reference is built for one of two layouts, the
 * signature is computed, and the output document is then assembled. In the enveloped layout the
 * signature goes inside the report; in the enveloping layout the report is wrapped inside the
 * signature.
 */
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace DrasaVex.Client.ExternalComm.FatcaContainer.Helpers
{
    public enum XmlSignatureType
    {
        /// <summary>The document sits inside the signature, in an Object with Id "FATCA".</summary>
        Enveloping,
        /// <summary>The signature is appended inside the document's root.</summary>
        Enveloped,
    }

    /// <summary>XML-DSig of the report with RSA-SHA256 and a certificate's private key.</summary>
    public static class XmlManager
    {
        public static byte[] Sign(XmlSignatureType type, byte[] xml, X509Certificate2 cert, bool addKeyInfo)
        {
            // Registers the signature description under its URI, so SignedXml can resolve the
            // SignatureMethod set below.
            CryptoConfig.AddAlgorithm(typeof(RSAPKCS1SHA256SignatureDescription), RSAPKCS1SHA256SignatureDescription.SignatureMethod);
            // Whitespace is kept so the saved text matches what was digested.
            var doc = new XmlDocument { PreserveWhitespace = true };
            using (var stream = new MemoryStream(xml))
                doc.Load(stream);
            // Only the enveloped layout binds the document, so the empty reference resolves to the
            // whole document.
            var signed = type == XmlSignatureType.Enveloped ? new SignedXml(doc) : new SignedXml();
            // The certificate must carry an RSA private key.
            signed.SigningKey = cert.GetRSAPrivateKey();
            signed.SignedInfo.SignatureMethod = RSAPKCS1SHA256SignatureDescription.SignatureMethod;
            Reference reference;
            if (type == XmlSignatureType.Enveloped)
            {
                reference = new Reference("");
                // Drops the Signature element from the digest, since it is added to the same
                // document afterwards.
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            }
            else
            {
                // Places the report's root element in an Object with Id FATCA, which the #FATCA
                // reference then digests.
                signed.AddObject(new DataObject { Id = "FATCA", Data = doc.SelectNodes("/*") });
                reference = new Reference("#FATCA");
            }
            reference.AddTransform(new XmlDsigC14NTransform());
            reference.DigestMethod = RSAPKCS1SHA256SignatureDescription.ReferenceDigestMethod;
            signed.AddReference(reference);
            if (addKeyInfo)
            {
                signed.KeyInfo = new KeyInfo();
                // Embeds the certificate, so a verifier can find the public key without looking it
                // up elsewhere.
                signed.KeyInfo.AddClause(new KeyInfoX509Data(cert));
            }
            signed.ComputeSignature();
            XmlDocument result;
            if (type == XmlSignatureType.Enveloped)
            {
                doc.DocumentElement.AppendChild(doc.ImportNode(signed.GetXml(), true));
                result = doc;
            }
            else
            {
                // The enveloping output is a new document whose root is the Signature, preceded by
                // a UTF-8 declaration.
                result = new XmlDocument { PreserveWhitespace = true };
                result.AppendChild(result.CreateXmlDeclaration("1.0", "UTF-8", null));
                result.AppendChild(result.ImportNode(signed.GetXml(), true));
            }
            using (var output = new MemoryStream())
            {
                result.Save(output);
                return output.ToArray();
            }
        }
    }
}
