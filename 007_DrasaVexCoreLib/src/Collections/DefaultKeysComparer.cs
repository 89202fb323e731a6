/*
 * Supplies key ordering for sorted collections: a generic comparer built on IComparable, integer
 * comparers that return -1, 0 or 1, and a string comparer that also answers prefix queries. The
 * string comparer runs in one of two modes set by its constructor, a StringComparison mode or a
 * culture plus CompareOptions mode, and fByStringComparison steers both Compare and StartsWith.
 * IncreasePrefix returns the ordinal successor of a prefix, which bounds the range of keys that
 * start with it. It works only in ordinal StringComparison mode and throws in any other mode, so
 * callers check IsIncreasePrefixAvailable first.
 */
using System;
using System.Globalization;
using System.Linq;

namespace DrasaVex.CoreLib.Collections
{
	public class DefaultKeysComparer<TKey> : IKeysComparer<TKey> where TKey : IComparable<TKey>
	{
		public static readonly IKeysComparer<TKey> Default = new DefaultKeysComparer<TKey>();
		int IKeysComparer<TKey>.Compare(TKey aKey1, TKey aKey2)
		{
			return aKey1.CompareTo(aKey2);
		}
	}

	public class KeysComparer_Int32 : IKeysComparer<Int32>
	{
		public static readonly IKeysComparer<Int32> Default = new KeysComparer_Int32();
		int IKeysComparer<Int32>.Compare(Int32 aKey1, Int32 aKey2)
		{
			if (aKey1 < aKey2) return -1;
			if (aKey1 > aKey2) return 1;
			return 0;
		}
	}

	public class KeysComparer_UInt32 : IKeysComparer<UInt32>
	{
		public static readonly IKeysComparer<UInt32> Default = new KeysComparer_UInt32();
		int IKeysComparer<UInt32>.Compare(UInt32 aKey1, UInt32 aKey2)
		{
			// Explicit comparisons are used because unsigned subtraction would wrap; for example,
			// 1 - 2 gives 4294967295, not a negative number.
			if (aKey1 < aKey2)
				return -1;
			if (aKey1 > aKey2)
				return 1;
			return 0;
		}
	}

	public class KeysComparer_Int64 : IKeysComparer<Int64>
	{
		public static readonly IKeysComparer<Int64> Default = new KeysComparer_Int64();
		int IKeysComparer<Int64>.Compare(Int64 aKey1, Int64 aKey2)
		{
			if (aKey1 < aKey2) return -1;
			if (aKey1 > aKey2) return 1;
			return 0;
		}
	}

	public class KeysComparer_UInt64 : IKeysComparer<UInt64>
	{
		public static readonly IKeysComparer<UInt64> Default = new KeysComparer_UInt64();
		int IKeysComparer<UInt64>.Compare(UInt64 aKey1, UInt64 aKey2)
		{
			if (aKey1 < aKey2) return -1;
			if (aKey1 > aKey2) return 1;
			return 0;
		}
	}

	public class KeysComparer_String : IPrefixComparer<string>, IKeysComparer<string>
	{
		/// <summary>
		/// All three instances are built with the CompareOptions constructor, so they run in
		/// culture mode and IsIncreasePrefixAvailable returns false for them.
		/// </summary>
		public static readonly IPrefixComparer<String> Default = (new KeysComparer_String(System.Globalization.CompareOptions.Ordinal));
		public static readonly IPrefixComparer<String> Ordinal = (new KeysComparer_String(System.Globalization.CompareOptions.Ordinal));
		public static readonly IPrefixComparer<String> OrdinalIgnoreCase = (new KeysComparer_String(System.Globalization.CompareOptions.OrdinalIgnoreCase));

		private System.Globalization.CultureInfo fCultureInfo;
		private System.Globalization.CompareOptions fCompareOptions;
		/// <summary>
		/// When true, fStringComparison is used; when false, fCultureInfo and fCompareOptions are
		/// used.
		/// </summary>
		private bool fByStringComparison = true;
		private System.StringComparison fStringComparison = System.StringComparison.Ordinal;

		public KeysComparer_String()
		{
			fByStringComparison = true;
			fStringComparison = System.StringComparison.Ordinal;
		}

		public KeysComparer_String(System.StringComparison aCompareType)
		{
			fByStringComparison = true;
			fStringComparison = aCompareType;
		}

		public KeysComparer_String(System.Globalization.CultureInfo aCulture, System.Globalization.CompareOptions aOptions)
		{
			fByStringComparison = false;
			fCultureInfo = aCulture;
			fCompareOptions = aOptions;
		}

		public KeysComparer_String(System.Globalization.CultureInfo aCulture, bool aIgnoreCase)
		{
			fByStringComparison = false;
			fCultureInfo = aCulture;
			fCompareOptions = aIgnoreCase ? System.Globalization.CompareOptions.IgnoreCase : System.Globalization.CompareOptions.None;
		}

		public KeysComparer_String(System.Globalization.CompareOptions aOptions)
		{
			fByStringComparison = false;
			fCultureInfo = System.Globalization.CultureInfo.CurrentCulture;
			fCompareOptions = aOptions;
		}

		public KeysComparer_String(bool aIgnoreCase)
		{
			fByStringComparison = true;
			// This constructor stays in StringComparison mode, so the culture is resolved on each
			// call, unlike the constructor that takes a CultureInfo and keeps it fixed.
			fStringComparison = aIgnoreCase ? System.StringComparison.CurrentCultureIgnoreCase : System.StringComparison.CurrentCulture;
		}


		int IKeysComparer<string>.Compare(string aKey1, string aKey2)
		{
			if (fByStringComparison)
				return string.Compare(aKey1, aKey2, fStringComparison);
			return string.Compare(aKey1, aKey2, fCultureInfo, fCompareOptions);
		}

		bool IPrefixComparer<string>.StartsWith(string aValue, string aPrefix)
		{

			if ((aValue == null) || (aPrefix == null))
				return aPrefix == null; /* в этом случае тоже считаем что префикс совпал */

			if (fByStringComparison) return aValue.StartsWith(aPrefix, fStringComparison);

			// The culture overload below can express only ignore-case, so ordinal options are
			// mapped to the matching StringComparison here.
			if (fCompareOptions == CompareOptions.Ordinal || fCompareOptions == CompareOptions.OrdinalIgnoreCase)
				return aValue.StartsWith(aPrefix, fCompareOptions == CompareOptions.Ordinal ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);

			// Only the IgnoreCase bit of fCompareOptions reaches this call.
			return aValue.StartsWith(aPrefix,
									 (fCompareOptions & CompareOptions.IgnoreCase) == CompareOptions.IgnoreCase,
									 fCultureInfo);
		}

		bool IPrefixComparer<string>.IsIncreasePrefixAvailable()
		{
			return (fByStringComparison) && (fStringComparison == StringComparison.Ordinal);
		}

		public bool IncreasePrefix(string aKey, out String rKey)
		{
			if (!fByStringComparison || fStringComparison != StringComparison.Ordinal)
				throw new NotImplementedException();

			// A null or empty key has no successor, so the method gives back "" and false.
			if (string.IsNullOrEmpty(aKey))
			{
				rKey = "";
				return false;
			}

			int Length = aKey.Length;

			// When the last character can be incremented, "abc" becomes "abd".
			if (aKey[Length - 1] < Char.MaxValue)
			{
				rKey = aKey.Substring(0, Length - 1) + ((Char)(aKey[Length - 1] + 1)).ToString();
				return true;
			}
			else
			{
				Char[] Chars = aKey.ToArray();
				for (int i = Length - 1; i >= 0; i--)
				{
					if (Chars[i] < Char.MaxValue)
					{
						Chars[i] = (Char)(Chars[i] + 1);
						rKey = new String(Chars);
						return true;
					}
					else
						Chars[i] = (Char)0;
				}

				// When every character is Char.MaxValue, no successor exists, and the method
				// returns false with the key unchanged.
				rKey = aKey;
				return false;
			}
		}
	}
}
