/*
 * Reversibly scrambles byte arrays in place with a running 16-bit key, and loads XML documents
 * stored either plain (.xml) or scrambled (.b2s). Both directions share the start key and the
 * update rule, and both feed the scrambled byte into the key, so DecryptBytes undoes EncryptBytes
 * byte for byte. LoadB2S prefers the .xml file over the .b2s one.
 */
using System.IO;
using System.Xml.Linq;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Common
{
	public static class B2SEncoder
	{
		public static void EncryptBytes(byte[] aData)
		{
			uint xCurrKey = 55665u;

			if (aData == null)
				return;
			for (int i = 0; i < aData.Length; i++)
			{
				// XOR with the key's high byte; the first byte uses 217 (55665 >> 8).
				aData[i] ^= (byte)((xCurrKey >> 8) & 0xFF);
				// The key is updated from the scrambled byte just written, and masked to 16 bits
				// so the shift above always yields one byte.
				xCurrKey = unchecked (((uint)(aData[i] + xCurrKey) * 52845u + 22719u) & 0xFFFF);
			}
		}

		public static void DecryptBytes(byte[] aData)
		{
			uint xCurrKey = 55665u;
			byte xPrevByte = 0;

			if (aData == null)
				return;
			for (int i = 0; i < aData.Length; i++)
			{
				// The scrambled byte is saved before the XOR, because the key update must use the
				// same byte EncryptBytes fed in.
				xPrevByte = aData[i];
				aData[i] ^= (byte)((xCurrKey >> 8) & 0xFF);
				xCurrKey = unchecked (((uint)(xPrevByte + xCurrKey) * 52845u + 22719u) & 0xFFFF);
			}
		}

		public static void DecryptFileToFile(string aSrcFileName, string aDestFileName)
		{
			byte[] xData = File.ReadAllBytes(aSrcFileName);
			DecryptBytes(xData);
			File.WriteAllBytes(aDestFileName, xData);
		}

		public static void EncryptFileToFile(string aSrcFileName, string aDestFileName)
		{
			byte[] xData = File.ReadAllBytes(aSrcFileName);
			EncryptBytes(xData);
			File.WriteAllBytes(aDestFileName, xData);
		}

		public static XDocument DecryptAndLoadXml(string aFileName)
		{
			byte[] xData = File.ReadAllBytes(aFileName);
			DecryptBytes(xData);
			using (MemoryStream xS = new MemoryStream(xData))
				return XDocument.Load(xS);
		}

		public static XDocument LoadB2S(string aFolder, string aFileNameWithoutExt)
		{
			string xFileName;
			xFileName = Path.Combine(aFolder, aFileNameWithoutExt + ".xml");
			if (File.Exists(xFileName))
				return XDocument.Load(xFileName);
			xFileName = Path.Combine(aFolder, aFileNameWithoutExt + ".b2s");
			if (File.Exists(xFileName))
				return DecryptAndLoadXml(xFileName);
			// When neither file exists, the exception reports the .b2s path.
			throw new FileNotFoundException("Файл не найден.", xFileName);
		}

		public static bool IsB2SExists(string aFolder, string aFileNameWithoutExt)
		{
			string xFileName;
			xFileName = Path.Combine(aFolder, aFileNameWithoutExt + ".xml");
			if (File.Exists(xFileName))
				return true;
			xFileName = Path.Combine(aFolder, aFileNameWithoutExt + ".b2s");
			if (File.Exists(xFileName))
				return true;
			return false;
		}
	}
}
