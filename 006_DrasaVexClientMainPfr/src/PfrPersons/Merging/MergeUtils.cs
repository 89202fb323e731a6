/*
 * Builds comparison keys for person records from SNILS, INN, passport, and name plus birth date,
 * removing differences in dashes, spaces and letter case so that equal keys can be matched. The
 * key builders chain string helpers over the record's fields, and the FIO-based keys reuse one
 * core FIO builder. The Has* checks report whether a record's fields are filled or valid enough to
 * be worth keying, with the SNILS and INN checks delegating to B2Validators. GetMultiplicy tells
 * whether a set of strings holds no, one or several distinct non-blank values.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Merging
{
	internal static class MergeUtils
	{
		/// <summary>
		/// Dashes and spaces are deleted so that "123-456-789 01" and "12345678901" yield the same
		/// key.
		/// </summary>
		private static char[] c_SnilsDeleteChars = new char[] {'-', ' '};

		internal static string SnilsKey(string aValue)
		{
			return aValue.Denull().DeleteChars(c_SnilsDeleteChars).XTrim();
		}

		internal static string InnKey(string aValue)
		{
			return aValue.Denull().XTrim();
		}

        internal const int cPassportDigitsThreshold = 5;

        /// <summary>
        /// Counts non-space characters across series and number together, so dashes also count. For
        /// example, series "45 06" gives 4 and number "1" gives 1, and the total of 5 meets the
        /// threshold. Unless aIgnorePaspType is set, a missing certificate type fails at once.
        /// </summary>
        internal static bool HasEnoughPassport(PfrPersonDictItem aPerson, bool aIgnorePaspType)
        {
            int lN = 0;

            if (!aIgnorePaspType && aPerson.PaspCertType.IsNullOrEmpty())
            {
                return false;
            }

            if (aPerson.PaspSeries.NotNullOrEmpty())
            {
                foreach (char lC in aPerson.PaspSeries)
                {
                    if (lC != ' ')
                    {
                        lN++;
                    }
                }
            }

            if (aPerson.PaspNumber.NotNullOrEmpty())
            {
                foreach (char lC in aPerson.PaspNumber)
                {
                    if (lC != ' ')
                    {
                        lN++;
                    }
                }
            }

            if (lN >= cPassportDigitsThreshold)
            {
                return true;
            }

            return false;
        }

        private static readonly char[] cPassportNumDeleteChars = new char[] { ' ', '-' };

		internal static string PassportKey(PfrPersonDictItem aPerson, bool aIgnorePaspType)
		{
			return PassportKey(aPerson.PaspSeries, aPerson.PaspNumber, aPerson.PaspCertType, aIgnorePaspType);
		}

		/// <summary>
		/// Unlike the other overloads, only dashes are deleted here and no certificate type is
		/// appended.
		/// </summary>
		internal static string PassportKey(string aSerNum)
		{
			return aSerNum.Denull().DeleteChar('-').ToUpper().XTrim();
		}

		/// <summary>
		/// Series and number are each stripped of spaces and dashes and then joined by one space,
		/// so "45 06" with "123-456" gives "4506 123456". Unless the type is ignored, "|" and the
		/// type are appended, so the same numbers on different document types give different keys.
		/// </summary>
		internal static string PassportKey(string aSeries, string aNumber, int? aPaspCertType, bool aIgnorePaspType)
		{
            if (aIgnorePaspType)
            {
			    return (aSeries.DeleteChars(cPassportNumDeleteChars).XTrim().Denull() + " " + aNumber.DeleteChars(cPassportNumDeleteChars).XTrim().Denull()).XTrim().ToUpper();
            }

            return (aSeries.DeleteChars(cPassportNumDeleteChars).XTrim().Denull() + " " + aNumber.DeleteChars(cPassportNumDeleteChars).XTrim().Denull()).XTrim().ToUpper() +
                "|" + aPaspCertType.Denull().StableToString();
		}

        internal static bool HasEnoughFio(PfrPersonDictItem aPerson)
        {
            // The patronymic is not required; only the surname (at least 2 characters) and the
            // first name (at least 3) are checked.
            if (aPerson.Surname.XLength() >= 2 && aPerson.Name.XLength() >= 3)
            {
                return true;
            }

            return false;
        }

		/// <summary>
		/// The "|" separators keep field boundaries, so moving letters between fields changes the
		/// key. Uppercasing uses the Russian culture. Non-strict mode folds Ё into Е, so "Алёна"
		/// and "Алена" match.
		/// </summary>
		internal static string FioKey(string aSurname, string aName, string aPatronymic, bool aStrict)
		{
			string lKey = aSurname.Denull().XTrim() + "|" + aName.Denull().XTrim() + "|" + aPatronymic.Denull().XTrim();
			lKey = lKey.ToUpper(Stable.RussianLangCulture);

            if (!aStrict)
            {
                lKey = lKey.Replace('Ё', 'Е');
            }

            return lKey;
		}

		internal static string FioKey(PfrPersonDictItem aPerson, bool aStrict)
		{
			return FioKey(aPerson.Surname, aPerson.Name, aPerson.Patronymic, aStrict);
		}

		internal static string FioAndBirthDateKey(PfrPersonDictItem aPerson, bool aStrict)
		{
			string lKey = FioKey(aPerson.Surname, aPerson.Name, aPerson.Patronymic, aStrict);
			if (aPerson.BirthDate.NotNullOrEmpty())
			{
				lKey = lKey + "|" + aPerson.BirthDate.StableToString();
			}
			else
			{
				// A missing birth date still appends "|", so every key has the same number of
				// separators.
				lKey = lKey + "|";
			}

			return lKey;
		}

		/// <summary>
		/// Blank items are skipped, and the first non-blank value is kept for comparison with
		/// ordinal, case-sensitive string inequality. For ["A", "", "A", "B"], the result becomes
		/// One at "A" and Multi at "B", then the loop stops. An empty or all-blank input stays
		/// None.
		/// </summary>
		internal static EnMultiFlag GetMultiplicy(IEnumerable<string> aList)
		{
			EnMultiFlag lResult = EnMultiFlag.None;
			string lCheckedValue = null;
			foreach (string lS in aList)
			{
				string lValue = lS.XTrim();
				if (lValue.IsNullOrEmpty())
				{
					continue;
				}

				if (lCheckedValue.IsNullOrEmpty())
				{
					lCheckedValue = lValue;
					lResult = EnMultiFlag.One;
				}
				else if (lCheckedValue != lValue)
				{
					lResult = EnMultiFlag.Multi;
					break;
				}
			}

			return lResult;
		}

		internal static bool HasGoodSnils(PfrPersonDictItem aItem)
		{
			return HasGoodSnils(aItem.Snils);
		}

		internal static bool HasGoodSnils(string aValue)
		{
			if (aValue.IsNullOrWhiteSpace())
			{
				return false;
			}

			if (!B2Validators.ValidateSnils(aValue, false, true, true))
			{
				return false;
			}

			return true;
		}
        
        internal static bool HasVeryGoodSnils(string aValue)
        {
            if (aValue.IsNullOrWhiteSpace())
            {
                return false;
            }

            if (!B2Validators.ValidateSnils(aValue, false, true, true))
            {
                return false;
            }

            return true;
        }

		internal static bool HasGoodInn(PfrPersonDictItem aItem)
		{
			return HasGoodInn(aItem.Inn);
		}

		internal static bool HasGoodInn(string aValue)
		{
			if (aValue.IsNullOrWhiteSpace())
			{
				return false;
			}

			if (!B2Validators.ValidateInn(aValue, B2Validators.InnType.PrivatePerson, false, true, true))
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// This differs from HasGoodInn only in passing false for the last two validator flags.
        /// </summary>
        internal static bool HasVeryGoodInn(string aValue)
        {
            if (aValue.IsNullOrWhiteSpace())
            {
                return false;
            }

            if (!B2Validators.ValidateInn(aValue, B2Validators.InnType.PrivatePerson, false, false, false))
            {
                return false;
            }

            return true;
        }
    }
}
