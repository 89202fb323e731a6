/*
 * Supplies the same comparison and emptiness tests for char and Nullable<char>, ordering
 * characters by their numeric UTF-16 code unit, with (char)0 as the empty value. The four
 * comparison families differ only in null handling: plain; nullable, where ordering against null
 * is false; Denulled, where null reads as (char)0; and LeastNull, where null ranks below every
 * character. Each method is a stateless static function built from the built-in char operators and
 * Nullable<char> members.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.CoreLib.Meta.Internal
{
    public static class ConcreteTypes_Char
    {
        /// <summary>
        /// (char)0 is the empty value. The nullable form holds that value, so it is not null.
        /// </summary>
        public static readonly char EmptyValue = (char)0;
        public static readonly Nullable<char> EmptyValue_Nullable = new Nullable<char>((char)0);

        #region CompareGroup - not nullable
        public static bool Less(char aValue1, char aValue2)
        {
            return aValue1 < aValue2;
        }

        public static bool Great(char aValue1, char aValue2)
        {
            return aValue1 > aValue2;
        }

        public static bool LessEqual(char aValue1, char aValue2)
        {
            return aValue1 <= aValue2;
        }

        public static bool GreatEqual(char aValue1, char aValue2)
        {
            return aValue1 >= aValue2;
        }

        public static bool Equal(char aValue1, char aValue2)
        {
            return aValue1 == aValue2;
        }

        public static bool NonEqual(char aValue1, char aValue2)
        {
            return aValue1 != aValue2;
        }

        /// <summary>
        /// Returns exactly -1, 0 or 1. For example, 'A' (65) against 'a' (97) gives -1, so
        /// uppercase ASCII letters sort before lowercase.
        /// </summary>
        public static Int32 Compare(char aValue1, char aValue2)
        {
            if (aValue1 < aValue2)
                return -1;
            if (aValue1 > aValue2)
                return 1;
            return 0;
        }
        #endregion

        #region CompareGroup - nullable
        /// <summary>
        /// GetValueOrDefault gives (char)0 for null, so the value test alone cannot exclude nulls.
        /// Less(null, 'a') computes 0 &lt; 97 as true, then fails on aValue1.HasValue.
        /// </summary>
        public static bool Less(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return (aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault()) && 
                            aValue1.HasValue && 
                            aValue2.HasValue;
        }

        public static bool Great(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return (aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault()) && 
                            aValue1.HasValue && 
                            aValue2.HasValue;
        }

        public static bool LessEqual(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return (aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault()) && 
                            aValue1.HasValue && 
                            aValue2.HasValue;
        }

        public static bool GreatEqual(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return (aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault()) && 
                            aValue1.HasValue && 
                            aValue2.HasValue;
        }

        /// <summary>
        /// Two nulls are equal. Null against (char)0 is unequal because HasValue differs, even
        /// though both defaults are 0.
        /// </summary>
        public static bool Equal(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return (aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault()) && 
                            (aValue1.HasValue == aValue2.HasValue);
        }

        public static bool NonEqual(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault()) || 
                            (aValue1.HasValue != aValue2.HasValue);
        }
        #endregion

        #region CompareGroup - Denulled
        /// <summary>
        /// Null is read as (char)0, so Equal_Denulled(null, (char)0) is true and
        /// Less_Denulled(null, 'a') is true.
        /// </summary>
        public static bool Less_Denulled(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault();
        }

        public static bool Great_Denulled(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault();
        }

        public static bool LessEqual_Denulled(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault();
        }

        public static bool GreatEqual_Denulled(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault();
        }

        public static bool Equal_Denulled(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault();
        }

        public static bool NonEqual_Denulled(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault();
        }

        public static Int32 Compare_Denulled(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            char value1 = aValue1.GetValueOrDefault(), value2 = aValue2.GetValueOrDefault();
            if (value1 < value2)
                return -1;
            if (value1 > value2)
                return 1;
            return 0;
        }
        #endregion

        #region CompareGroup - LeastNull
        /// <summary>
        /// The right-hand null is tested first, so (x, null) is always false. A null left side
        /// against a value is always true, so Less_LeastNull(null, (char)0) is true even though the
        /// Denulled form calls those two equal.
        /// </summary>
        public static bool Less_LeastNull(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return !aValue2.HasValue ? false : (!aValue1.HasValue || (aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault())); 
        }

        public static bool Great_LeastNull(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return !aValue1.HasValue ? false : (!aValue2.HasValue || (aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault())); 
        }

        /// <summary>
        /// A null left side gives true, including (null, null); a value on the left with null on
        /// the right gives false.
        /// </summary>
        public static bool LessEqual_LeastNull(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return !aValue1.HasValue || (aValue2.HasValue && (aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault())); 
        }

        public static bool GreatEqual_LeastNull(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return !aValue2.HasValue || (aValue1.HasValue && (aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault())); 
        }

        /// <summary>
        /// Both null counts as equal and one null counts as unequal. Characters are compared only
        /// when both sides are present.
        /// </summary>
        public static bool Equal_LeastNull(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return aValue1.HasValue ? (aValue2.HasValue && (aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault())) : !aValue2.HasValue;
        }

        public static bool NonEqual_LeastNull(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            return aValue1.HasValue ? (!aValue2.HasValue || (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault())) : aValue2.HasValue;
        }

        /// <summary>
        /// Nulls are decided first, giving 0, -1 or 1, before the characters are compared in the
        /// same way as Compare.
        /// </summary>
        public static Int32 Compare_LeastNull(Nullable<char> aValue1, Nullable<char> aValue2)
        {
            if (!aValue1.HasValue)
                return (!aValue2.HasValue) ? 0 : -1;
            if (!aValue2.HasValue)
                return 1;
            char value1 = aValue1.GetValueOrDefault(), value2 = aValue2.GetValueOrDefault();
            if (value1 < value2)
                return -1;
            if (value1 > value2)
                return 1;
            return 0;
        }
        #endregion

        #region TestGroup - not nullable
        /// <summary>
        /// (char)0 is the only empty value. IsNull is always false because char cannot be null, and
        /// Denull returns its input.
        /// </summary>
        public static bool IsNullOrEmpty(char aValue1)
        {
            return aValue1 == (char)0;
        }

        public static bool IsNull(char aValue1)
        {
            return false;
        }

        public static bool IsEmpty(char aValue1)
        {
            return aValue1 == (char)0;
        }

        public static char Denull(char aValue1)
        {
            return aValue1;
        }
        #endregion

        #region TestGroup - nullable
        /// <summary>
        /// True for null and for a held (char)0.
        /// </summary>
        public static bool IsNullOrEmpty_Nullable(Nullable<char> aValue1)
        {
            return (aValue1.HasValue ? aValue1.GetValueOrDefault() : (char)0) == (char)0;
        }

        public static bool IsNull_Nullable(Nullable<char> aValue1)
        {
            return !(aValue1.HasValue);
        }

        /// <summary>
        /// HasValue is tested first, so null gives false and only a held (char)0 gives true.
        /// </summary>
        public static bool IsEmpty_Nullable(Nullable<char> aValue1)
        {
            return aValue1.HasValue && ((aValue1.HasValue ? aValue1.GetValueOrDefault() : (char)0) == 0);
        }

        /// <summary>
        /// Always returns a char? that has a value; null becomes (char)0, the value of new char().
        /// </summary>
        public static Nullable<char> Denull_Nullable(Nullable<char> aValue1)
        {
            return new Nullable<char>(aValue1.HasValue ? aValue1.GetValueOrDefault() : new char());
        }
        #endregion
    }
}
