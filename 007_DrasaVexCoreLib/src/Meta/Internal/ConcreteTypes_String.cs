/*
 * Supplies comparison and emptiness tests for string using string.CompareOrdinal, so characters
 * are compared by UTF-16 code unit with no culture or case folding. There is no separate nullable
 * family because string is a reference type. Each public comparison delegates to one of three
 * private helpers, and the plain and LeastNull helpers make the same call, leaving null below
 * every string and two nulls equal. The Denulled family reads null as the empty string, and the
 * test group tells null apart from empty.
 */
using System;

namespace DrasaVex.CoreLib.Meta.Internal
{
    public static class ConcreteTypes_String
    {
        /// <summary>
        /// This is the value IsEmpty checks for and the value Denull returns in place of null.
        /// </summary>
        public static readonly string EmptyValue = string.Empty;

        #region CompareGroup - not nullable
        public static bool Less(string aValue1, string aValue2)
        {
            return CompareStr(aValue1, aValue2) < 0;
        }

        public static bool Great(string aValue1, string aValue2)
        {
            return CompareStr(aValue1, aValue2) > 0;
        }

        public static bool LessEqual(string aValue1, string aValue2)
        {
            return CompareStr(aValue1, aValue2) <= 0;
        }

        public static bool GreatEqual(string aValue1, string aValue2)
        {
            return CompareStr(aValue1, aValue2) >= 0;
        }

        public static bool Equal(string aValue1, string aValue2)
        {
            return CompareStr(aValue1, aValue2) == 0;
        }

        public static bool NonEqual(string aValue1, string aValue2)
        {
            return CompareStr(aValue1, aValue2) != 0;
        }

        /// <summary>
        /// Returns CompareOrdinal's result unchanged, which may be any int, so callers should use
        /// only its sign. For example, Compare("B", "a") is negative because 'B' (66) is below 'a'
        /// (97).
        /// </summary>
        public static Int32 Compare(string aValue1, string aValue2)
        {
            return CompareStr(aValue1, aValue2);
        }
        #endregion

        #region CompareGroup - Denulled
        /// <summary>
        /// Null is replaced by "" first, so Equal_Denulled(null, "") is true and
        /// Less_Denulled(null, "a") is true.
        /// </summary>
        public static bool Less_Denulled(string aValue1, string aValue2)
        {
            return CompareStr_Denulled(aValue1, aValue2) < 0; 
        }

        public static bool Great_Denulled(string aValue1, string aValue2)
        {
            return CompareStr_Denulled(aValue1, aValue2) > 0; 
        }

        public static bool LessEqual_Denulled(string aValue1, string aValue2)
        {
            return CompareStr_Denulled(aValue1, aValue2) <= 0;
        }

        public static bool GreatEqual_Denulled(string aValue1, string aValue2)
        {
            return CompareStr_Denulled(aValue1, aValue2) >= 0;
        }

        public static bool Equal_Denulled(string aValue1, string aValue2)
        {
            return CompareStr_Denulled(aValue1, aValue2) == 0;
        }

        public static bool NonEqual_Denulled(string aValue1, string aValue2)
        {
            return CompareStr_Denulled(aValue1, aValue2) != 0;
        }

        public static Int32 Compare_Denulled(string aValue1, string aValue2)
        {
            return CompareStr_Denulled(aValue1, aValue2);
        }
        #endregion

        #region CompareGroup - LeastNull
        /// <summary>
        /// CompareOrdinal ranks null below every non-null string, so Less_LeastNull(null, "") is
        /// true and Equal_LeastNull(null, null) is true.
        /// </summary>
        public static bool Less_LeastNull(string aValue1, string aValue2)
        {
            return CompareStr_LeastNull(aValue1, aValue2) < 0;
        }

        public static bool Great_LeastNull(string aValue1, string aValue2)
        {
            return CompareStr_LeastNull(aValue1, aValue2) > 0;
        }

        public static bool LessEqual_LeastNull(string aValue1, string aValue2)
        {
            return CompareStr_LeastNull(aValue1, aValue2) <= 0;
        }

        public static bool GreatEqual_LeastNull(string aValue1, string aValue2)
        {
            return CompareStr_LeastNull(aValue1, aValue2) >= 0;
        }

        public static bool Equal_LeastNull(string aValue1, string aValue2)
        {
            return CompareStr_LeastNull(aValue1, aValue2) == 0;
        }

        public static bool NonEqual_LeastNull(string aValue1, string aValue2)
        {
            return CompareStr_LeastNull(aValue1, aValue2) != 0;
        }

        public static Int32 Compare_LeastNull(string aValue1, string aValue2)
        {
            return CompareStr_LeastNull(aValue1, aValue2);
        }
        #endregion

        #region TestGroup - not nullable
        /// <summary>
        /// True only for null and ""; a string of spaces is not treated as empty.
        /// </summary>
        public static bool IsNullOrEmpty(string aValue1)
        {
            return aValue1 == null || aValue1 == string.Empty;
        }

        public static bool IsNull(string aValue1)
        {
            return aValue1 == null;
        }

        /// <summary>
        /// Null gives false here, so IsNull and IsEmpty never both hold.
        /// </summary>
        public static bool IsEmpty(string aValue1)
        {
            return aValue1 != null && aValue1 == string.Empty;
        }

        /// <summary>
        /// Returns the same instance when it is non-null.
        /// </summary>
        public static string Denull(string aValue1)
        {
            return (aValue1 == null) ? string.Empty : aValue1;
        }
        #endregion

        private static Int32 CompareStr(string aValue1, string aValue2)
        {
            return string.CompareOrdinal(aValue1, aValue2);
        }

        private static Int32 CompareStr_Denulled(string aValue1, string aValue2)
        {
            // Each null is swapped for string.Empty before the call, which is how the Denulled
            // family treats null and "" as equal.
            return string.CompareOrdinal(aValue1 ?? string.Empty, aValue2 ?? string.Empty);
        }

        private static Int32 CompareStr_LeastNull(string aValue1, string aValue2)
        {
            // This makes the same call as CompareStr, so the plain and LeastNull families give
            // identical results for every input.
            return string.CompareOrdinal(aValue1, aValue2);
        }
    }
}
