/*
 * Provides character equality comparers for hashed collections: one matches exact code units, and
 * the others match ignoring case under the invariant culture, the current culture or a chosen
 * culture. Each case-insensitive variant lowercases both characters with its culture and hashes
 * the lowercased value, so characters that compare equal also hash equal. The three static
 * comparers are shared instances, while OfCultureIgnoreCase creates a new one on each call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DrasaVex.CoreLib
{
	public static class CharComparer
	{
		public static readonly IEqualityComparer<char> Ordinal = new TOrdinal();
		public static readonly IEqualityComparer<char> InvariantIgnoreCase = new TInvariantIC();
		/// <summary>
		/// CultureInfo.CurrentCulture is read on every call, so hashes stay consistent only while
		/// the current culture does not change.
		/// </summary>
		public static readonly IEqualityComparer<char> CurrentCultureIgnoreCase = new TCurrentIC();

		public static IEqualityComparer<char> OfCultureIgnoreCase(CultureInfo aCulture)
		{
			return new TCultureIC(aCulture);
		}

		private class TOrdinal : IEqualityComparer<char>
		{
			public bool Equals(char x, char y)
			{
				return x == y;
			}

			public int GetHashCode(char obj)
			{
				// The char widens to its code unit value, so 'A' hashes to 65.
				return obj;
			}
		}

		private class TInvariantIC : IEqualityComparer<char>
		{
			public bool Equals(char x, char y)
			{
				return Char.ToLowerInvariant(x) == Char.ToLowerInvariant(y);
			}

			public int GetHashCode(char obj)
			{
				// Hashing the lowercased character puts 'A' and 'a' in the same bucket, since both
				// hash to 97.
				return Char.ToLowerInvariant(obj);
			}
		}

		private class TCurrentIC : IEqualityComparer<char>
		{
			public bool Equals(char x, char y)
			{
				return Char.ToLower(x, System.Globalization.CultureInfo.CurrentCulture) ==
					Char.ToLower(y, System.Globalization.CultureInfo.CurrentCulture);
			}

			public int GetHashCode(char obj)
			{
				return Char.ToLower(obj, System.Globalization.CultureInfo.CurrentCulture);
			}
		}

		private class TCultureIC : IEqualityComparer<char>
		{
			/// <summary>
			/// Unlike TCurrentIC, this culture is fixed when the comparer is constructed.
			/// </summary>
			private CultureInfo fCulture;

			public TCultureIC(CultureInfo aCulture)
			{
				fCulture = aCulture;
			}

			public bool Equals(char x, char y)
			{
				return Char.ToLower(x, fCulture) == Char.ToLower(y, fCulture);
			}

			public int GetHashCode(char obj)
			{
				return Char.ToLower(obj, fCulture);
			}
		}
	}
}
