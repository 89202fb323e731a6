// Stand-in for GostCryptography: it needs a GOST crypto provider (CryptoPro CSP), which is not on this machine,
// so the entry points report that it is not available.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using GostCryptography.Base;

namespace GostCryptography.Base
{
    public enum ProviderType { CryptoPro }

    public abstract class GostAsymmetricAlgorithm : AsymmetricAlgorithm
    {
        public abstract ProviderType ProviderType { get; }
        public abstract GostHashAlgorithm CreateHashAlgorithm();
    }

    public abstract class GostHashAlgorithm : HashAlgorithm
    {
        public abstract string AlgorithmName { get; }
    }

    public static class CertificateExtensions
    {
        /// <summary>
        /// Every GOST entry point in this stub throws this NotSupportedException, whereas the real
        /// GostCryptography library carries out the key, cipher or XML signature operation through
        /// the installed GOST provider.
        /// </summary>
        internal static Exception NotAvailable()
        {
            return new NotSupportedException("The GOST cryptography provider is not available.");
        }

        public static AsymmetricAlgorithm GetPublicKeyAlgorithm(this X509Certificate2 certificate) { throw NotAvailable(); }

        public static AsymmetricAlgorithm GetPrivateKeyAlgorithm(this X509Certificate2 certificate) { throw NotAvailable(); }
    }
}

namespace GostCryptography.Gost_28147_89
{
    public class Gost_28147_89_SymmetricAlgorithm : SymmetricAlgorithm
    {
        public Gost_28147_89_SymmetricAlgorithm(ProviderType providerType) { throw CertificateExtensions.NotAvailable(); }

        public string AlgorithmName { get { throw CertificateExtensions.NotAvailable(); } }
        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV) { throw CertificateExtensions.NotAvailable(); }
        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV) { throw CertificateExtensions.NotAvailable(); }
        public override void GenerateIV() { throw CertificateExtensions.NotAvailable(); }
        public override void GenerateKey() { throw CertificateExtensions.NotAvailable(); }
    }
}

namespace GostCryptography.Xml
{
    public class GostSignedXml : SignedXml
    {
        public GostSignedXml(XmlDocument document) : base(document) { }

        public Func<XmlDocument, string, XmlElement> GetIdElementHandler { get; set; }

        public void SetSigningCertificate(X509Certificate2 certificate) { throw CertificateExtensions.NotAvailable(); }

        public new void ComputeSignature() { throw CertificateExtensions.NotAvailable(); }
    }

    public class GostEncryptedXml : EncryptedXml
    {
        public GostEncryptedXml() { }
        public GostEncryptedXml(XmlDocument document) : base(document) { }

        public static byte[] EncryptKey(SymmetricAlgorithm sessionKey, GostAsymmetricAlgorithm publicKey) { throw CertificateExtensions.NotAvailable(); }

        public static SymmetricAlgorithm DecryptKey(byte[] encryptedKey, GostAsymmetricAlgorithm privateKey) { throw CertificateExtensions.NotAvailable(); }
    }
}
