/*
 * Signs licences and checks their signatures with keys from KeysProvider.Storage. Licence fields
 * are hashed through SolvHasher, so signing and checking feed the same bytes to the key. Sign
 * writes the key class, key number and Base64 signature back onto the licence. VerifySignature
 * reads them back, checks the signature, then confirms that the licence term and main type fall
 * within what the key covers.
 */
using System;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Solver.LicsCommon;

namespace DrasaVex.Solver.Signing
{
	internal static class SolvSigner
	{
		/// <summary>
		/// Returns false with a message when no key fits the preferred class, type and term, or
		/// when signing yields null. The licence is changed only on success.
		/// </summary>
		public static bool Sign(License aLic, SolvKeyClass aPreferredClass, out string rErrorMessage)
		{
			rErrorMessage = null;

			SolvKey key = KeysProvider.Storage.FindAppropriateKey(aPreferredClass, aLic.MainType, aLic.TermYear, aLic.TermMonth);
			if (key == null)
			{
				rErrorMessage = "Не удалось найти ключ, подходящий для подписывания лицензии.";
				return false;
			}

			byte[] licData = SerializeLicForSigning(aLic);
			byte[] signature = key.SignData(licData);
			if (signature == null)
			{
				rErrorMessage = "Ошибка создания ЭЦП лицензии.";
				return false;
			}

			aLic.KeyClass = key.KeyClass;
			aLic.KeyNum = key.Num;
			aLic.Signature = Convert.ToBase64String(signature);
			return true;
		}

		public static bool VerifySignature(License aLic, out string rErrorMessage)
		{
			rErrorMessage = null;

			// The cheapest checks run first: a KeyNum of 0 or an empty signature fails before any
			// key lookup or decoding.
			if (aLic.KeyNum == 0)
			{
				rErrorMessage = "Не указан ключ, использованный для подписывания лицензии.";
				return false;
			}

			if (Stuff.IsNullOrEmpty(aLic.Signature))
			{
				rErrorMessage = "Отсутствует подпись лицензии.";
				return false;
			}

			SolvKey key = KeysProvider.Storage.GetKeyByNum(aLic.KeyNum);
			if (key == null)
			{
				rErrorMessage = "Не найден ключ, использованный для подписывания лицензии (" + aLic.KeyNum.ToString() + ").";
				return false;
			}

			byte[] signature = null;
			// A malformed Base64 string is reported as a format error instead of being thrown.
			try
			{
				signature = Convert.FromBase64String(aLic.Signature);
			}
			catch (FormatException)
			{
				rErrorMessage = "Неверный формат подписи лицензии.";
				return false;
			}

			byte[] licData = SerializeLicForSigning(aLic);
			if (!key.VerifySignature(licData, signature))
			{
				rErrorMessage = "Параметры лицензии не соответствуют подписи.";
				return false;
			}

			// Runs only after the signature itself has verified, so its message reports a
			// key-to-licence mismatch rather than a bad signature.
			if (!IsKeyMatchesForLicense(aLic, key, out rErrorMessage))
				return false;

			return true;
		}

		private static bool IsKeyMatchesForLicense(License aLic, SolvKey aKey, out string rErrorMessage)
		{
			rErrorMessage = null;

			// Terms are compared as year*12+month, and both bounds are inclusive. Year 10 month 5
			// gives 125, which lies inside a key running from 10/1 (121) to 10/12 (132). A null
			// MainTypes list accepts any type.
			int licTerm = aLic.TermYear * 12 + aLic.TermMonth;
			int keyStart = aKey.StartYear * 12 + aKey.StartMonth;
			int keyEnd = aKey.EndYear * 12 + aKey.EndMonth;
			if (licTerm < keyStart || licTerm > keyEnd)
			{
				rErrorMessage = "Срок действия лицензии не соответствует подписи.";
				return false;
			}

			if (aKey.MainTypes != null && !aKey.MainTypes.Contains(aLic.MainType))
			{
				rErrorMessage = "Тип лицензии не соответствует подписи.";
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sign and VerifySignature both hash through this method, so any change to what
		/// WriteToSerializer emits breaks verification of existing signatures.
		/// </summary>
		private static byte[] SerializeLicForSigning(License aLic)
		{
			using (var hasher = new SolvHasher())
			{
				aLic.WriteToSerializer(hasher);
				return hasher.GetBytes();
			}
		}
	}
}
