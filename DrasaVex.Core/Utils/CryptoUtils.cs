/*
 * Scrambles a password reversibly. The UTF-8 bytes are XORed with the repeating Mask, the array is
 * reversed, and the result is Base64-encoded. UnshufflePassword runs the same steps in the
 * opposite order.
 */
using System;
using System.Text;

namespace DrasaVex.Core.Utils
{
    /// <summary>Keeps a stored password from being read at a glance (settings table, report stream); not encryption.</summary>
    public class CryptoUtils
    {
        private static readonly byte[] Mask = Encoding.ASCII.GetBytes("B2N-shuffle");

        public string ShufflePassword(string password)
        {
            // Null and empty values pass through unchanged in both directions.
            if (string.IsNullOrEmpty(password)) return password;
            return Convert.ToBase64String(Reverse(Xor(Encoding.UTF8.GetBytes(password))));
        }

        public string UnshufflePassword(string shuffled)
        {
            if (string.IsNullOrEmpty(shuffled)) return shuffled;
            // The bytes are reversed before the XOR, so each byte is back at index i and meets the
            // same mask byte it was XORed with. Input that is not valid Base64 throws
            // FormatException.
            return Encoding.UTF8.GetString(Xor(Reverse(Convert.FromBase64String(shuffled))));
        }

        private static byte[] Xor(byte[] b)
        {
            // The XOR changes the array in place and returns the same array.
            for (int i = 0; i < b.Length; i++) b[i] ^= Mask[i % Mask.Length];
            return b;
        }

        private static byte[] Reverse(byte[] b)
        {
            Array.Reverse(b);
            return b;
        }
    }
}
