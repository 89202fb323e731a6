/*
 * Provides three-way comparison helpers for sort comparers. Each returns a negative value, zero or
 * a positive value, and most take an aReverse flag that flips the sign so a descending order needs
 * no separate code. The Compare overloads produce the result for the first key pair. The
 * ThenCompare overloads are int extension methods that take that result as aPrevCompare and
 * compare their own pair only when it is zero, so calls can be chained key by key in priority
 * order. CompareChain does the same for results that are already computed, picking the first
 * non-zero one from left to right. Nothing is kept between calls.
 */
using System;

namespace DrasaVex.CoreLib
{
    /// <summary>
    /// Утилиты для сравнения, предназначенные для сортировки объектов
    /// </summary>
    public static class SortUtils
    {
		/// <summary>
		/// Places null against other values: without aReverse, a null x against a non-null y gives
		/// -1 and two nulls give 0; with aReverse a null x against a non-null y gives 1, so nulls
		/// end up last.
		/// </summary>
		public static int CompareForNull(object x, object y, bool aReverse = false)
		{
			// The default branch treats null as the smallest value; reaching the code after this
			// block means aReverse is set.
			if (!aReverse)
			{
				// Null объекты считаются самыми мелкими
				// Т.е. Null < NonNull
				if (x == null)
				{
					if (y != null) return -1;
					else return 0;
				}
				else return 1;
			}

			// При обратном порядке Null объекты считаются самыми крупными
			// Т.е. Null > NonNull
			if (x == null)
			{
				if (y != null) return 1;
				else return 0;
			}
			else return -1;
		} // CompareForNull

		/// <summary>
		/// This is the only numeric overload declared as an extension, so a chain can start as
		/// a.Compare(b) on an int and go on with ThenCompare. Testing with &lt; and &gt; instead of
		/// subtracting keeps the result at -1, 0 or 1 and avoids overflow: int.MinValue - 1 would
		/// wrap to int.MaxValue and give the wrong sign.
		/// </summary>
		public static int Compare(this int x, int y, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            // Reversed order swaps the signs: x = 3, y = 5 returns 1 here instead of -1, so larger
            // values sort first.
            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

		/// <summary>
		/// For unsigned values a subtraction could not give a sign at all, since 0u - 1u wraps to
		/// uint.MaxValue; the operators give the right order.
		/// </summary>
		public static int Compare(uint x, uint y, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

		/// <summary>
		/// The long range is wider than int, so a difference of two longs could not be returned as
		/// an int even without overflow; the three-way test avoids that.
		/// </summary>
		public static int Compare(long x, long y, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

		/// <summary>
		/// Same pattern for ulong; 0 is the smallest value and ulong.MaxValue the largest.
		/// </summary>
		public static int Compare(ulong x, ulong y, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

		/// <summary>
		/// The operands are promoted to int for &lt; and &gt;, so the order is exact over the whole
		/// short range.
		/// </summary>
		public static int Compare(short x, short y, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

		public static int Compare(ushort x, ushort y, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

		/// <summary>
		/// Follows signed values in the range -128 to 127, so -1 sorts before 1.
		/// </summary>
		public static int Compare(sbyte x, sbyte y, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

		public static int Compare(byte x, byte y, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

		/// <summary>
		/// Uses the double operators, so -0.0 and 0.0 compare equal and return 0.
		/// </summary>
		public static int Compare(double x, double y, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

		public static int Compare(float x, float y, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

		/// <summary>
		/// Decimal compares by value, so 1.0m and 1.00m give 0 even though their scales differ.
		/// </summary>
		public static int Compare(Decimal x, Decimal y, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

		/// <summary>
		/// Delegates to DateTime.Compare, which compares the Ticks values and does not look at
		/// Kind; negating its -1/0/1 result reverses the order.
		/// </summary>
		public static int Compare(DateTime x, DateTime y, bool aReverse = false)
        {
            if (!aReverse) return DateTime.Compare(x, y);
            return -DateTime.Compare(x, y);
        }

		/// <summary>
		/// Two values compare by DateTime.Compare, two nulls give 0, and a single null goes first
		/// unless aNullIsMostBiggest puts it last. Both flags are optional, so one bool passed by
		/// position sets aNullIsMostBiggest, not aReverse. Example with defaults: x = null and y
		/// set skips the x branch and returns -1 from the y.HasValue branch.
		/// </summary>
		public static int Compare(DateTime? x, DateTime? y,
			bool aNullIsMostBiggest = false, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (x.HasValue && y.HasValue)
                {
                    return DateTime.Compare(x.Value, y.Value);
                }
                else 
                    if (x.HasValue)
                    {
                        if (!aNullIsMostBiggest) return 1;
                        return -1;
                    }
                    // Reached only when x is null, because every case with x set has already
                    // returned; if y is null too, control falls through to the final return 0.
                    if (y.HasValue)
                    {
                        if (!aNullIsMostBiggest) return -1;
                        return 1;
                    }
            }
            else
            {
                // aReverse flips every outcome, including where nulls go: with aNullIsMostBiggest
                // false and aReverse true, a null sorts after all dates.
                if (x.HasValue && y.HasValue)
                {
                    return -DateTime.Compare(x.Value, y.Value);
                }
                else
                    if (x.HasValue)
                    {
                        if (!aNullIsMostBiggest) return -1;
                        return 1;
                    }
                    if (y.HasValue)
                    {
                        if (!aNullIsMostBiggest) return 1;
                        return -1;
                    }
            }

            // Both values are null, in either order mode.
            return 0;
        }

		/// <summary>
		/// false sorts before true; with aReverse, true comes first.
		/// </summary>
		public static int Compare(bool x, bool y, bool aReverse = false)
        {
            if (!aReverse)
            {
                if (!x && y) return -1;
                if (x && !y) return 1;
                return 0;
            }

            if (!x && y) return 1;
            if (x && !y) return -1;
            return 0;
        }

        /// <summary>
        /// Extension on String using String.Compare(x, y), which is case-sensitive under the
        /// current culture and treats null as less than any string, so null arguments are accepted.
        /// The magnitude of the result is not limited to 1, and negation keeps it.
        /// </summary>
        public static int Compare(this String x, String y,
			bool aReverse = false)
        {
            if (!aReverse) return String.Compare(x, y);
            return -String.Compare(x, y);
        }

        /// <summary>
        /// The true argument selects case-insensitive comparison under the current culture, so
        /// "abc" and "ABC" give 0.
        /// </summary>
        public static int CompareIgnoreCase(this String x, String y,
			bool aReverse = false)
        {
            if (!aReverse) return String.Compare(x, y, true);
            return -String.Compare(x, y, true);
        }

        /// <summary>
        /// Not an extension method; the StringComparison value chooses current, invariant or
        /// ordinal rules and whether case counts.
        /// </summary>
        public static int Compare(String x, String y,
            StringComparison aComparisonType, bool aReverse = false)
        {
            if (!aReverse) return String.Compare(x, y, aComparisonType);
            return -String.Compare(x, y, aComparisonType);
        }

        /// <summary>
        /// Case-insensitive comparison under the given culture instead of the current one.
        /// </summary>
        public static int CompareIgnoreCase(this String x, String y,
            System.Globalization.CultureInfo aCulture,
			bool aReverse = false)
        {
            if (!aReverse) return String.Compare(x, y, true, aCulture);
            return -String.Compare(x, y, true, aCulture);
        }

        /// <summary>
        /// aOptions is passed straight to String.Compare, so flags such as IgnoreCase or
        /// IgnoreNonSpace combine with the given culture.
        /// </summary>
        public static int Compare(String x, String y,
            System.Globalization.CultureInfo aCulture,
            System.Globalization.CompareOptions aOptions,
			bool aReverse = false)
        {
            if (!aReverse) return String.Compare(x, y, aCulture, aOptions);
            return -String.Compare(x, y, aCulture, aOptions);
        }

        /// <summary>
        /// Compares UTF-16 code units numerically without culture rules; the result can be any
        /// negative or positive value rather than only -1 or 1.
        /// </summary>
        public static int CompareOrdinal(String x, String y,
			bool aReverse = false)
        {
            if (!aReverse) return String.CompareOrdinal(x, y);
            return -String.CompareOrdinal(x, y);
        }

        /// <summary>
        /// Chaining step: a non-zero aPrevCompare means an earlier key already decided the order,
        /// and it is returned unchanged, so this pair only breaks ties. Example:
        /// a.Age.Compare(b.Age).ThenCompare(a.Id, b.Id) with ages 30 and 30 gives 0, and then ids 7
        /// and 4 give 1. The caller still evaluates x and y before the call, even when the earlier
        /// result is kept.
        /// </summary>
        public static int ThenCompare(this int aPrevCompare, int x, 
			int y, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

        public static int ThenCompare(this int aPrevCompare, uint x, 
			uint y, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

        /// <summary>
        /// aReverse applies only to this key; an earlier result passes through with its own sign,
        /// so one chain can mix ascending and descending keys.
        /// </summary>
        public static int ThenCompare(this int aPrevCompare, long x, long y,
			bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

        public static int ThenCompare(this int aPrevCompare, ulong x, ulong y,
			bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

        public static int ThenCompare(this int aPrevCompare, short x, 
			short y, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

        public static int ThenCompare(this int aPrevCompare, 
			ushort x, ushort y, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

        public static int ThenCompare(this int aPrevCompare, 
			sbyte x, sbyte y, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

        public static int ThenCompare(this int aPrevCompare, byte x, 
			byte y, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

        /// <summary>
        /// As in the double Compare overload, -0.0 and 0.0 tie here, and the decision passes to the
        /// next link of the chain.
        /// </summary>
        public static int ThenCompare(this int aPrevCompare, 
			double x, double y, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

        public static int ThenCompare(this int aPrevCompare, 
			float x, float y, bool aReverse = false)
        {
            // Float keys follow the same rules as the double overload above.
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

        public static int ThenCompare(this int aPrevCompare, 
			Decimal x, Decimal y, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (x < y) return -1;
                if (x > y) return 1;
                return 0;
            }

            if (x < y) return 1;
            if (x > y) return -1;
            return 0;
        }

        /// <summary>
        /// When the earlier keys tie, false sorts before true unless aReverse is set.
        /// </summary>
        public static int ThenCompare(this int aPrevCompare, 
			bool x, bool y, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (!x && y) return -1;
                if (x && !y) return 1;
                return 0;
            }

            if (!x && y) return 1;
            if (x && !y) return -1;
            return 0;
        }

        public static int ThenCompare(this int aPrevCompare, 
			DateTime x, DateTime y, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse) return DateTime.Compare(x, y);
            return -DateTime.Compare(x, y);
        }

        /// <summary>
        /// Applies the nullable-date rules of the Compare overload only when aPrevCompare is 0; one
        /// extra bool given by position again sets aNullIsMostBiggest.
        /// </summary>
        public static int ThenCompare(this int aPrevCompare, 
			DateTime? x, DateTime? y,
            bool aNullIsMostBiggest = false, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse)
            {
                if (x.HasValue && y.HasValue)
                {
                    return DateTime.Compare(x.Value, y.Value);
                }
                else
                    if (x.HasValue)
                    {
                        if (!aNullIsMostBiggest) return 1;
                        return -1;
                    }
                    // Reached only with x null; when y is null as well, the final return 0 passes
                    // the tie on to the next link.
                    if (y.HasValue)
                    {
                        if (!aNullIsMostBiggest) return -1;
                        return 1;
                    }
            }
            else
            {
                if (x.HasValue && y.HasValue)
                {
                    return -DateTime.Compare(x.Value, y.Value);
                }
                else
                    if (x.HasValue)
                    {
                        if (!aNullIsMostBiggest) return -1;
                        return 1;
                    }
                    if (y.HasValue)
                    {
                        if (!aNullIsMostBiggest) return 1;
                        return -1;
                    }
            }

            return 0;
        }

        /// <summary>
        /// String tie-breaker, case-sensitive under the current culture, with null sorting before
        /// any string.
        /// </summary>
        public static int ThenCompare(this int aPrevCompare, 
			String x, String y, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse) return String.Compare(x, y);
            return -String.Compare(x, y);
        }

        public static int ThenCompareIgnoreCase(this int aPrevCompare, 
			String x, String y, bool aReverse = false)
        {
            // The earlier result wins; otherwise the strings are compared case-insensitively under
            // the current culture.
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse) return String.Compare(x, y, true);
            return -String.Compare(x, y, true);
        }

        public static int ThenCompare(this int aPrevCompare, 
			String x, String y, StringComparison aComparisonType, 
			bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse) return String.Compare(x, y, aComparisonType);
            return -String.Compare(x, y, aComparisonType);
        }

        public static int ThenCompareIgnoreCase(this int aPrevCompare, 
			String x, String y,
            System.Globalization.CultureInfo aCulture, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse) return String.Compare(x, y, true, aCulture);
            return -String.Compare(x, y, true, aCulture);
        }

        public static int ThenCompare(this int aPrevCompare, 
			String x, String y,
            System.Globalization.CultureInfo aCulture,
            System.Globalization.CompareOptions aOptions,
			bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse) return String.Compare(x, y, aCulture, aOptions);
            return -String.Compare(x, y, aCulture, aOptions);
        }

		/// <summary>
		/// Ordinal tie-breaker. It does not depend on culture, so the order stays the same on every
		/// machine.
		/// </summary>
		public static int ThenCompareOrdinal(this int aPrevCompare, 
			String x, String y, bool aReverse = false)
        {
            if (aPrevCompare != 0) return aPrevCompare;

            if (!aReverse) return String.CompareOrdinal(x, y);
            return -String.CompareOrdinal(x, y);
        }

		/// <summary>
		/// Сравнить результат, полученный из предыдущего сравнения (через переменную
		/// aPrevCompare), с результатом aNextCompare, полученным из текущего сравнения.
		/// </summary>
		/// <returns> 
		/// Вернуть результат aPrevCompare, если он не равен 0, или
		/// результат aNextCompare в противном случае.
		/// </returns>
		public static int ThenComparator(this int aPrevCompare, int aNextCompare)
        {
            // Если предыдущее сравнение не дало равенства, верни его результат
            if (aPrevCompare != 0) return aPrevCompare;

            // Предыдущее сравнение дало равенство. Верни результат текущего сравнения.
            return aNextCompare;
        }

		/// <summary>
		/// Returns the first non-zero result from left to right, so a1 has the highest priority.
		/// Unlike ThenCompare calls, all the comparisons are computed before the call, including
		/// those that cannot change the answer. Example: CompareChain(0, -1, 1) returns -1.
		/// </summary>
		public static int CompareChain(int a1, int a2)
		{	// Два параметра
			if (a1 != 0) return a1;
			return a2;
		}
		public static int CompareChain(int a1, int a2, int a3)
		{	// Три параметра
			if (a1 != 0) return a1;
			if (a2 != 0) return a2;
			return a3;
		}
		public static int CompareChain(int a1, int a2, int a3, int a4)
		{	// Четыре параметра
			if (a1 != 0) return a1;
			if (a2 != 0) return a2;
			if (a3 != 0) return a3;
			return a4;
		}
		/// <summary>
		/// Each overload takes one more parameter, and there is no params form, so more than eight
		/// keys need nesting, for example a CompareChain result passed as an argument to another.
		/// </summary>
		public static int CompareChain(int a1, int a2, int a3, int a4, int a5)
		{	// Пять параметров
			if (a1 != 0) return a1;
			if (a2 != 0) return a2;
			if (a3 != 0) return a3;
			if (a4 != 0) return a4;
			return a5;
		}
		public static int CompareChain(int a1, int a2, int a3, int a4, int a5, int a6)
		{	// Шесть параметров
			if (a1 != 0) return a1;
			if (a2 != 0) return a2;
			if (a3 != 0) return a3;
			if (a4 != 0) return a4;
			if (a5 != 0) return a5;
			return a6;
		}
		public static int CompareChain(int a1, int a2, int a3, int a4, int a5, int a6, int a7)
		{	// Семь параметров
			if (a1 != 0) return a1;
			if (a2 != 0) return a2;
			if (a3 != 0) return a3;
			if (a4 != 0) return a4;
			if (a5 != 0) return a5;
			if (a6 != 0) return a6;
			return a7;
		}
		public static int CompareChain(int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8)
		{	// Восемь параметров
			if (a1 != 0) return a1;
			if (a2 != 0) return a2;
			if (a3 != 0) return a3;
			if (a4 != 0) return a4;
			if (a5 != 0) return a5;
			if (a6 != 0) return a6;
			if (a7 != 0) return a7;
			// All the earlier results were 0, so the last key decides; 0 here means the two
			// objects tie on every key.
			return a8;
		}
	} // SortUtils
} // namespace DrasaVex.CoreLib
