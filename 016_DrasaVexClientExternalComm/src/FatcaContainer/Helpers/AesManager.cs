using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace DrasaVex.Client.ExternalComm.FatcaContainer.Helpers
{
    /// <summary>
    /// The AES-256 payload encryption of the IRS data exchange: the payload under a random key
    /// (CBC with an IV, or ECB), the key (with the IV in CBC) under a certificate's RSA key.
    /// </summary>
    public static class AesManager
    {
        public const int KeySize = 256;

        /// <summary>Random bytes; an ECB "IV" is all zeros, as that mode uses none.</summary>
        public static byte[] GenerateRandomKey(int size, bool isEcb)
        {
            var key = new byte[size];
            if (!isEcb)
                using (var rng = RandomNumberGenerator.Create())
                    rng.GetBytes(key);
            return key;
        }

        private static Aes Create(byte[] key, byte[] iv, bool isEcb)
        {
            var aes = Aes.Create();
            aes.KeySize = KeySize;
            aes.Mode = isEcb ? CipherMode.ECB : CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = key;
            aes.IV = iv;
            return aes;
        }

        public static void EncryptFile(string inputPath, string outputPath, byte[] key, byte[] iv, bool isEcb)
        {
            using (var aes = Create(key, iv, isEcb))
                Transform(inputPath, outputPath, aes.CreateEncryptor());
        }

        public static void DecryptFile(string inputPath, string outputPath, byte[] key, byte[] iv, bool isEcb)
        {
            using (var aes = Create(key, iv, isEcb))
                Transform(inputPath, outputPath, aes.CreateDecryptor());
        }

        private static void Transform(string inputPath, string outputPath, ICryptoTransform transform)
        {
            using (transform)
            using (var input = File.OpenRead(inputPath))
            using (var output = File.Create(outputPath))
            using (var crypto = new CryptoStream(output, transform, CryptoStreamMode.Write))
                input.CopyTo(crypto);
        }

        /// <summary>Writes the key, followed by the IV in CBC mode, encrypted with the certificate's public key.</summary>
        public static void EncryptAesKey(byte[] key, byte[] iv, X509Certificate2 cert, string outputPath, bool isEcb)
        {
            var data = isEcb ? key : key.Concat(iv).ToArray();
            using (var rsa = cert.GetRSAPublicKey())
                File.WriteAllBytes(outputPath, rsa.Encrypt(data, RSAEncryptionPadding.Pkcs1));
        }

        public static byte[] DecryptAesKey(byte[] encrypted, X509Certificate2 cert)
        {
            using (var rsa = cert.GetRSAPrivateKey())
                return rsa.Decrypt(encrypted, RSAEncryptionPadding.Pkcs1);
        }
    }
}
