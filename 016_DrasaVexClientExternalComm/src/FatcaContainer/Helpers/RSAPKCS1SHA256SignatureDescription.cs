/*
 * Supplies the algorithm names and signer objects for RSA PKCS#1 v1.5 signatures over SHA-256, the
 * combination named by the XML Signature rsa-sha256 identifier held in SignatureMethod.
 */
using System;
using System.Security.Cryptography;

namespace DrasaVex.Client.ExternalComm.FatcaContainer.Helpers
{
    public sealed class RSAPKCS1SHA256SignatureDescription : SignatureDescription
    {
        /// <summary>
        /// These are the standard XML Signature and XML Encryption URIs for RSA-SHA256 signing and
        /// for SHA-256 reference digests.
        /// </summary>
        public const string SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
        public const string ReferenceDigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";

        public RSAPKCS1SHA256SignatureDescription()
        {
            // The base class creates its digest from DigestAlgorithm, so data is hashed with
            // SHA-256 to match the hash set on the formatter and deformatter below.
            base.KeyAlgorithm = typeof(RSACryptoServiceProvider).FullName;
            base.DigestAlgorithm = typeof(SHA256Managed).FullName;
            base.FormatterAlgorithm = typeof(RSAPKCS1SignatureFormatter).FullName;
            base.DeformatterAlgorithm = typeof(RSAPKCS1SignatureDeformatter).FullName;
        }

        // Verifying the signature.
        public override AsymmetricSignatureDeformatter CreateDeformatter(AsymmetricAlgorithm key)
        {
            // A null key is rejected with a plain Exception carrying a Russian message before any
            // deformatter is built.
            if (key == null)
                throw new Exception("Указан неправильный ключ для RSAPKCS1SHA256SignatureDescription!");

            var item = new RSAPKCS1SignatureDeformatter(key);
            // Setting SHA-256 here makes the PKCS#1 encoding carry the SHA-256 digest identifier
            // that matches the hash produced by DigestAlgorithm.
            item.SetHashAlgorithm("SHA256");
            return item;
        }

        // Creating the signature.
        public override AsymmetricSignatureFormatter CreateFormatter(AsymmetricAlgorithm key)
        {
            if (key == null)
                throw new Exception("Указан неправильный ключ для RSAPKCS1SHA256SignatureDescription!");

            var item = new RSAPKCS1SignatureFormatter(key);
            item.SetHashAlgorithm("SHA256");
            return item;
        }
    }
}
