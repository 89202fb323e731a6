/*
 * Gives bool and Nullable<bool> a set of static comparison and emptiness tests, with false ordered
 * before true. The comparisons come in four families that differ only in how null is handled:
 * plain bool; nullable, where any ordering against null is false; Denulled, where null is read as
 * false; and LeastNull, where null ranks below both values. The test group treats false as the
 * empty value, and the Denull methods turn a value into one that is never null. Every method is a
 * static function that reads no shared state.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.CoreLib.Meta.Internal
{
    public static class ConcreteTypes_Boolean
    {
        public static readonly bool EmptyValue = false;
        /// <summary>
        /// Holds the value false rather than null, so IsNull_Nullable on it is false while
        /// IsEmpty_Nullable is true.
        /// </summary>
        public static readonly Nullable<bool> EmptyValue_Nullable = new Nullable<bool>(false);

        #region CompareGroup - not nullable
        /// <summary>
        /// Orders false before true; of the four input pairs only (false, true) gives true.
        /// </summary>
        public static bool Less(bool aValue1, bool aValue2)
        {
            if (aValue1 == false)
                return aValue2 == true;
            else
                return false;
        }

        public static bool Great(bool aValue1, bool aValue2)
        {
            if (aValue1 == true)
                return aValue2 == false;
            else
                return false;
        }

        /// <summary>
        /// Fails only for (true, false), the one pair where the left side is greater.
        /// </summary>
        public static bool LessEqual(bool aValue1, bool aValue2)
        {
            if (aValue1 == true)
                return aValue2 == true;
            else
                return true;
        }

        public static bool GreatEqual(bool aValue1, bool aValue2)
        {
            if (aValue1 == false)
                return aValue2 == false;
            else
                return true;
        }

        public static bool Equal(bool aValue1, bool aValue2)
        {
            return aValue1 == aValue2;
        }

        public static bool NonEqual(bool aValue1, bool aValue2)
        {
            return aValue1 != aValue2;
        }

        /// <summary>
        /// Returns exactly -1, 0 or 1; for example Compare(false, true) takes the second branch and
        /// gives -1.
        /// </summary>
        public static Int32 Compare(bool aValue1, bool aValue2)
        {
            if (aValue1 == aValue2)
                return 0;
            if (aValue1 == false)
                return -1;
            return 1;
        }
        #endregion

        #region CompareGroup - nullable
        /// <summary>
        /// GetValueOrDefault reads null as false, so the HasValue checks are what exclude nulls.
        /// For example Less(null, true) passes both value tests, then fails on aValue1.HasValue and
        /// returns false.
        /// </summary>
        public static bool Less(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return (aValue1.GetValueOrDefault() == false) && (aValue2.GetValueOrDefault() == true) &&
                            aValue1.HasValue && aValue2.HasValue;
        }

        public static bool Great(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return (aValue1.GetValueOrDefault() == true) && (aValue2.GetValueOrDefault() == false) &&
                            aValue1.HasValue && aValue2.HasValue;
        }

        public static bool LessEqual(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return ((aValue1.GetValueOrDefault() == false) || (aValue2.GetValueOrDefault() == true)) &&
                            aValue1.HasValue && aValue2.HasValue;
        }

        public static bool GreatEqual(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return ((aValue1.GetValueOrDefault() == true) || (aValue2.GetValueOrDefault() == false)) &&
                            aValue1.HasValue && aValue2.HasValue;
        }

        /// <summary>
        /// Two nulls are equal, since both defaults are false and HasValue matches, but null and
        /// false are not, because HasValue differs. NonEqual is the exact negation.
        /// </summary>
        public static bool Equal(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return (aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault()) &&
                            (aValue1.HasValue == aValue2.HasValue);
        }

        public static bool NonEqual(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault()) ||
                            (aValue1.HasValue != aValue2.HasValue);
        }
        #endregion

        #region CompareGroup - Denulled
        /// <summary>
        /// Null is read as false with no HasValue check, so Equal_Denulled(null, false) is true and
        /// Less_Denulled(null, true) is true.
        /// </summary>
        public static bool Less_Denulled(Nullable<bool> aValue1, Nullable<bool> aValue2)
        { 
            return (aValue1.GetValueOrDefault() == false) && (aValue2.GetValueOrDefault() == true); 
        }

        public static bool Great_Denulled(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return (aValue1.GetValueOrDefault() == true) && (aValue2.GetValueOrDefault() == false); 
        }

        public static bool LessEqual_Denulled(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return (aValue1.GetValueOrDefault() == false) || (aValue2.GetValueOrDefault() == true); 
        }

        public static bool GreatEqual_Denulled(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return (aValue1.GetValueOrDefault() == true) || (aValue2.GetValueOrDefault() == false); 
        }

        public static bool Equal_Denulled(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return (aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault()); 
        }

        public static bool NonEqual_Denulled(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault()); 
        }

        public static Int32 Compare_Denulled(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            bool value1 = aValue1.GetValueOrDefault(), value2 = aValue2.GetValueOrDefault();
            if (value1 == value2)
                return 0;
            if(value1 == false)
                return -1;
            return 1;
        }
        #endregion

        #region CompareGroup - LeastNull
        /// <summary>
        /// Null ranks below both values and two nulls are equal. The right-hand null is tested
        /// first, so Less_LeastNull(null, null) is false, Less_LeastNull(null, false) is true and
        /// Less_LeastNull(false, null) is false.
        /// </summary>
        public static bool Less_LeastNull(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return !aValue2.HasValue ? false : (!aValue1.HasValue ? true : (aValue1.GetValueOrDefault() == false) && (aValue2.GetValueOrDefault() == true)); 
        }

        public static bool Great_LeastNull(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return !aValue1.HasValue ? false : (!aValue2.HasValue ? true : (aValue1.GetValueOrDefault() == true) && (aValue2.GetValueOrDefault() == false)); 
        }

        /// <summary>
        /// A null left side is always true, including (null, null); a value on the left with null
        /// on the right is false.
        /// </summary>
        public static bool LessEqual_LeastNull(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return !aValue1.HasValue ? true : aValue2.HasValue && ((aValue1.GetValueOrDefault() == false) || (aValue2.GetValueOrDefault() == true)); 
        }

        public static bool GreatEqual_LeastNull(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return !aValue2.HasValue ? true : aValue1.HasValue && ((aValue1.GetValueOrDefault() == true) || (aValue2.GetValueOrDefault() == false)); 
        }

        public static bool Equal_LeastNull(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return aValue1.HasValue ? (aValue2.HasValue && (aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault())) : !aValue2.HasValue;
        }

        public static bool NonEqual_LeastNull(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            return aValue1.HasValue ? (!aValue2.HasValue || (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault())) : aValue2.HasValue;
        }

        /// <summary>
        /// Nulls are settled before any value is read: (null, null) gives 0, a null left side gives
        /// -1, and a null right side gives 1.
        /// </summary>
        public static Int32 Compare_LeastNull(Nullable<bool> aValue1, Nullable<bool> aValue2)
        {
            if (!aValue1.HasValue)
                return (!aValue2.HasValue) ? 0 : -1;
            if (!aValue2.HasValue)
                return 1;
            bool value1 = aValue1.GetValueOrDefault(), value2 = aValue2.GetValueOrDefault();
            if (value1 == value2)
                return 0;
            if (value1 == false)
                return -1;
            return 1;
        }
        #endregion

        #region TestGroup - not nullable
        /// <summary>
        /// False counts as empty, so IsNullOrEmpty and IsEmpty agree here. IsNull is always false
        /// because a bool cannot be null, and Denull returns its input.
        /// </summary>
        public static bool IsNullOrEmpty(bool aValue1)
        {
            return aValue1 == false;
        }

        public static bool IsNull(bool aValue1)
        {
            return false;
        }

        public static bool IsEmpty(bool aValue1)
        {
            return aValue1 == false;
        }

        public static bool Denull(bool aValue1)
        {
            return aValue1;
        }
        #endregion

        #region TestGroup - nullable
        /// <summary>
        /// True for both null and false.
        /// </summary>
        public static bool IsNullOrEmpty_Nullable(Nullable<bool> aValue1)
        {
            return (aValue1.HasValue ? aValue1.GetValueOrDefault() : false) == false;
        }

        public static bool IsNull_Nullable(Nullable<bool> aValue1)
        {
            return !(aValue1.HasValue);
        }

        /// <summary>
        /// The leading HasValue test excludes null, so only a held false gives true.
        /// </summary>
        public static bool IsEmpty_Nullable(Nullable<bool> aValue1)
        {
            return aValue1.HasValue && ((aValue1.HasValue ? aValue1.GetValueOrDefault() : false) == false);
        }

        /// <summary>
        /// Always returns a bool? that has a value; null becomes false, the value of new bool().
        /// </summary>
        public static Nullable<bool> Denull_Nullable(Nullable<bool> aValue1)
        {
            return new Nullable<bool>(aValue1.HasValue ? aValue1.GetValueOrDefault() : new bool());
        }
        #endregion
    }
}
