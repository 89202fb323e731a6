/*
 * Reads detached CMS signatures through SignedCms. VeriSign, GetCert and GetSignDate each decode
 * the signature bytes through Decode, against the signed content when it is given, and then check
 * the signature, take the signer's certificate or read the signing-time attribute. GetSubject and
 * SplitDn separately pick the common name out of a distinguished-name string.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace DrasaVex.CoreLib.Crypto
{
    /// <summary>Detached CMS signatures (.sig/.p7s) of workflow files: check, signer's certificate, signing time.</summary>
    public static class GostUtils
    {
        private static SignedCms Decode(byte[] signature, byte[] content)
        {
            // Without content, the signature is decoded on its own, which is enough to read its
            // certificates and attributes. With content, the bytes are wrapped as detached
            // content, which checking the signature needs.
            var cms = content == null ? new SignedCms() : new SignedCms(new ContentInfo(content), true);
            cms.Decode(signature);
            return cms;
        }

        /// <summary>True when the signature is valid for the content (false also when the signature's algorithm has no provider here).</summary>
        public static bool VeriSign(byte[] content, byte[] signature)
        {
            if (content == null || signature == null) return false;
            try
            {
                // Passing true verifies the signature value only, without building or validating
                // the signer's certificate chain.
                Decode(signature, content).CheckSignature(true);
                return true;
            }
            catch (Exception)
            {
                // A decode failure and a signature mismatch both end here, so a false result does
                // not tell them apart.
                return false;
            }
        }

        /// <summary>The signer's certificate carried in the signature.</summary>
        public static X509Certificate2 GetCert(byte[] signature, byte[] content)
        {
            var cms = Decode(signature, content);
            // The first signer's own certificate is used if present. Otherwise the first
            // certificate in the bag is used, and that bag can hold any certificate.
            if (cms.SignerInfos.Count > 0 && cms.SignerInfos[0].Certificate != null) return cms.SignerInfos[0].Certificate;
            if (cms.Certificates.Count > 0) return cms.Certificates[0];
            throw new CryptographicException("Подпись не содержит сертификата подписанта.");
        }

        /// <summary>The signing time attribute of the first signer, if any.</summary>
        public static DateTime? GetSignDate(byte[] signature, byte[] content)
        {
            try
            {
                // Every signer and every attribute is scanned, and the first Pkcs9SigningTime
                // found is returned. Any decode error gives null.
                foreach (SignerInfo signer in Decode(signature, content).SignerInfos)
                    foreach (CryptographicAttributeObject attr in signer.SignedAttributes)
                        foreach (AsnEncodedData value in attr.Values)
                            if (value is Pkcs9SigningTime time) return time.SigningTime;
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>The common name (CN) of a distinguished name, else the whole name.</summary>
        public static string GetSubject(string subject)
        {
            if (string.IsNullOrEmpty(subject)) return "";
            foreach (var part in SplitDn(subject))
            {
                var p = part.Trim();
                // Example: for "O=X, CN=\"Org, Ltd\"", SplitDn keeps the quoted comma, and this
                // line returns Org, Ltd without the quotes.
                if (p.StartsWith("CN=", StringComparison.OrdinalIgnoreCase)) return p.Substring(3).Trim().Trim('"').Replace("\"\"", "\"");
            }
            return subject;
        }

        /// <summary>
        /// Splits at ',' and '+' outside double quotes and drops the separator itself. The spaces
        /// around each piece stay for the caller to trim.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<string> SplitDn(string dn)
        {
            int start = 0;
            bool quoted = false;
            for (int i = 0; i < dn.Length; i++)
            {
                if (dn[i] == '"') quoted = !quoted;
                else if ((dn[i] == ',' || dn[i] == '+') && !quoted)
                {
                    yield return dn.Substring(start, i - start);
                    start = i + 1;
                }
            }
            // The remainder after the last separator is always yielded, so a name with no
            // separator comes back whole.
            yield return dn.Substring(start);
        }
    }
}
