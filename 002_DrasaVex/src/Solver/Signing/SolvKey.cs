/*
 * Models public verification keys and picks one to check signed data with. CreatePublicKey turns a
 * filter kind and a list into a concrete main-type list, where null means every type. KeysStorage
 * holds the keys by number and sets each key's class as it is added. FindAppropriateKey then
 * selects one by term, main type and preferred class. VerifySignature checks an RSA SHA-256
 * signature over given bytes, and SolvHasher builds bytes from named fields written as UTF-8
 * lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Solver.Signing
{
	/// <summary>A licence-signing key: number, validity window (year/month), the main types it serves and its RSA public part.</summary>
	public class SolvKey
	{
		public int Num { get; private set; }
		public SolvKeyClass KeyClass { get; internal set; }
		public int StartYear { get; private set; }
		public int StartMonth { get; private set; }
		public int EndYear { get; private set; }
		public int EndMonth { get; private set; }
		public SolvMTFilter MTFilterType { get; private set; }
		/// <summary>The main types the key serves; null = all.</summary>
		public List<SolvMainType> MainTypes { get; private set; }
		public SolvCAlg CypherAlg { get; private set; }
		public SolvHAlg HashAlg { get; private set; }
		private byte[] fModulus;

		public static SolvKey CreatePublicKey(int aNum, int aStartYear, int aStartMonth, int aEndYear, int aEndMonth, SolvMTFilter aMTFilterType,
			IEnumerable<SolvMainType> aMainTypes, SolvCAlg aCypherAlg, SolvHAlg aHashAlg, byte[] aContent)
		{
			List<SolvMainType> types = null;
			// A filter kind other than OnlyThese or AllExceptThese leaves types null, so Serves
			// accepts every main type. OnlyThese with a null list gives an empty list, so the key
			// serves none.
			if (aMTFilterType == SolvMTFilter.OnlyThese)
				types = (aMainTypes ?? new SolvMainType[0]).ToList();
			else if (aMTFilterType == SolvMTFilter.AllExceptThese)
			{
				var except = new HashSet<SolvMainType>(aMainTypes ?? new SolvMainType[0]);
				// The complement of the given list over all enum values; Distinct drops repeats
				// where enum members share a value. With values A, B, C and the list {B}, types
				// becomes [A, C].
				types = Enum.GetValues(typeof(SolvMainType)).Cast<SolvMainType>().Where(t => !except.Contains(t)).Distinct().ToList();
			}
			return new SolvKey
			{
				Num = aNum, StartYear = aStartYear, StartMonth = aStartMonth, EndYear = aEndYear, EndMonth = aEndMonth,
				MTFilterType = aMTFilterType, MainTypes = types, CypherAlg = aCypherAlg, HashAlg = aHashAlg, fModulus = aContent
			};
		}

		public bool Covers(int aYear, int aMonth)
		{
			// Year and month become one month count so that terms compare across years: 2023/12
			// gives 24288 and 2024/1 gives 24289. Both ends are inclusive, and a month of 13
			// counts the same as month 1 of the next year.
			int term = aYear * 12 + aMonth;
			return term >= StartYear * 12 + StartMonth && term <= EndYear * 12 + EndMonth;
		}

		public bool Serves(SolvMainType aMainType) => MainTypes == null || MainTypes.Contains(aMainType);

		/// <summary>Only the public part is held, so nothing can be signed: null.</summary>
		public byte[] SignData(byte[] aData) => null;

		public bool VerifySignature(byte[] aData, byte[] aSignature)
		{
			// Only RSA with SHA-256 is checked; any other algorithm pair, a key without a modulus,
			// or null input gives false rather than an exception.
			if (CypherAlg != SolvCAlg.Rsa || HashAlg != SolvHAlg.Sha256 || fModulus == null || aData == null || aSignature == null)
				return false;
			try
			{
				using (var rsa = new RSACryptoServiceProvider())
				{
					// RSAParameters takes big-endian bytes, so {1, 0, 1} is the exponent 65537 and
					// fModulus alone defines the key.
					rsa.ImportParameters(new RSAParameters { Modulus = fModulus, Exponent = new byte[] { 1, 0, 1 } });
					return rsa.VerifyData(aData, CryptoConfig.MapNameToOID("SHA256"), aSignature);
				}
			}
			catch (CryptographicException)
			{
				return false;
			}
		}
	}

	/// <summary>The public keys by number and class.</summary>
	public class KeysStorage
	{
		private readonly Dictionary<int, SolvKey> fByNum = new Dictionary<int, SolvKey>();

		public bool AddPublicKey(SolvKey aKey, SolvKeyClass aClass, out string rError)
		{
			rError = null;
			if (aKey == null) { rError = "Ключ не задан."; return false; }
			// A duplicate number is refused and the key already stored stays; the refused key's
			// class is left unset.
			if (fByNum.ContainsKey(aKey.Num)) { rError = "Ключ с номером " + aKey.Num + " уже есть."; return false; }
			aKey.KeyClass = aClass;
			fByNum.Add(aKey.Num, aKey);
			return true;
		}

		public SolvKey GetKeyByNum(int aNum)
		{
			SolvKey key;
			return fByNum.TryGetValue(aNum, out key) ? key : null;
		}

		/// <summary>A key of the preferred class that covers the term and serves the main type, else one of another class.</summary>
		public SolvKey FindAppropriateKey(SolvKeyClass aPreferredClass, SolvMainType aMainType, int aYear, int aMonth)
		{
			var fit = fByNum.Values.Where(k => k.Covers(aYear, aMonth) && k.Serves(aMainType)).ToList();
			// Example: keys 1 (class A) and 2 (class B) both fit and B is preferred, so key 2 is
			// returned. If only key 1 fits, it is returned despite its class, and no fit gives
			// null. Among several fitting keys of one class, the dictionary's enumeration order
			// decides.
			return fit.FirstOrDefault(k => k.KeyClass == aPreferredClass) ?? fit.FirstOrDefault();
		}
	}

	/// <summary>Collects the fields a licence writes for signing, as the bytes the key hashes.</summary>
	public class SolvHasher : ISolvSerializer, IDisposable
	{
		private readonly MemoryStream fStream = new MemoryStream();

		private void Write(string aName, string aValue)
		{
			// Each field becomes one line name=value; a null value is written as empty, so null
			// and "" give the same bytes.
			var bytes = Encoding.UTF8.GetBytes(aName + "=" + (aValue ?? "") + "\n");
			fStream.Write(bytes, 0, bytes.Length);
		}

		public void WriteString(string aName, string aValue) => Write(aName, aValue);
		public void WriteInt(string aName, int aValue) => Write(aName, aValue.ToString());
		/// <summary>
		/// The text inf replaces int.MaxValue, so that value and the string "inf" written by
		/// WriteString give identical bytes.
		/// </summary>
		public void WriteIntOrInf(string aName, int aValue) => Write(aName, aValue == int.MaxValue ? "inf" : aValue.ToString());
		public void RawWrite(string aText) { var bytes = Encoding.UTF8.GetBytes(aText); fStream.Write(bytes, 0, bytes.Length); }
		public byte[] GetBytes() => fStream.ToArray();
		public void Dispose() => fStream.Dispose();
	}
}
