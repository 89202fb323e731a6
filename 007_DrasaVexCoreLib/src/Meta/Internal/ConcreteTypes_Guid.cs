/*
 * Supplies comparison and emptiness tests for Guid and Nullable<Guid>, taking ordering from
 * Guid.CompareTo and equality from the Guid operators, with Guid.Empty as the empty value. The
 * same four families appear: plain; nullable, where ordering against null is false; Denulled,
 * where null reads as Guid.Empty; and LeastNull, where null ranks below every Guid, Guid.Empty
 * included. The nullable methods read Value only after HasValue shows it is present.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.CoreLib.Meta.Internal
{
    public static class ConcreteTypes_Guid
    {
        public static readonly Guid EmptyValue = Guid.Empty;
        public static readonly Nullable<Guid> EmptyValue_Nullable = new Nullable<Guid>(Guid.Empty);

        #region CompareGroup - not nullable
        public static bool Less(Guid aValue1, Guid aValue2)
        {
            return aValue1.CompareTo(aValue2) < 0;
        }

        public static bool Great(Guid aValue1, Guid aValue2)
        {
            return aValue1.CompareTo(aValue2) > 0;
        }

        public static bool LessEqual(Guid aValue1, Guid aValue2)
        {
            return aValue1.CompareTo(aValue2) <= 0;
        }

        public static bool GreatEqual(Guid aValue1, Guid aValue2)
        {
            return aValue1.CompareTo(aValue2) >= 0;
        }

        public static bool Equal(Guid aValue1, Guid aValue2)
        {
            return aValue1 == aValue2;
        }

        public static bool NonEqual(Guid aValue1, Guid aValue2)
        {
            return aValue1 != aValue2;
        }

        /// <summary>
        /// Passes CompareTo's result through unchanged, so callers should test only its sign.
        /// </summary>
        public static Int32 Compare(Guid aValue1, Guid aValue2)
        {
            return aValue1.CompareTo(aValue2);
        }
        #endregion

        #region CompareGroup - nullable
        /// <summary>
        /// Any null operand makes the result false. Both HasValue checks come first, so Value is
        /// read only when both sides are present.
        /// </summary>
        public static bool Less(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            if (aValue1.HasValue && aValue2.HasValue)
                return aValue1.Value.CompareTo(aValue2.Value) < 0;
            else
                return false;
        }

        public static bool Great(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            if (aValue1.HasValue && aValue2.HasValue)
                return aValue1.Value.CompareTo(aValue2.Value) > 0;
            else
                return false;
        }

        public static bool LessEqual(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            if (aValue1.HasValue && aValue2.HasValue)
                return aValue1.Value.CompareTo(aValue2.Value) <= 0;
            else
                return false;
        }

        public static bool GreatEqual(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            if (aValue1.HasValue && aValue2.HasValue)
                return aValue1.Value.CompareTo(aValue2.Value) >= 0;
            else
                return false;
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal. The second operand is reached only when
        /// HasValue matches, so Value is read only when both sides hold a value.
        /// </summary>
        public static bool Equal(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            return (aValue1.HasValue == aValue2.HasValue) && (!aValue1.HasValue || (aValue1.Value == aValue2.Value));
        }

        /// <summary>
        /// This is the exact negation of Equal. Value is compared only when both sides have the
        /// same HasValue and the left side is present.
        /// </summary>
        public static bool NonEqual(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            return (aValue1.HasValue != aValue2.HasValue) || (aValue1.HasValue && (aValue1.Value != aValue2.Value));
        }
        #endregion

        #region CompareGroup - Denulled
        /// <summary>
        /// Null is read as Guid.Empty, so Less_Denulled(null, x) behaves like Less(Guid.Empty, x)
        /// and Equal_Denulled(null, Guid.Empty) is true.
        /// </summary>
        public static bool Less_Denulled(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            return aValue1.GetValueOrDefault().CompareTo(aValue2.GetValueOrDefault()) < 0; 
        }

        public static bool Great_Denulled(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            return aValue1.GetValueOrDefault().CompareTo(aValue2.GetValueOrDefault()) > 0;
        }

        public static bool LessEqual_Denulled(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            return aValue1.GetValueOrDefault().CompareTo(aValue2.GetValueOrDefault()) <= 0;
        }

        public static bool GreatEqual_Denulled(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            return aValue1.GetValueOrDefault().CompareTo(aValue2.GetValueOrDefault()) >= 0;
        }

        public static bool Equal_Denulled(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            return aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault();
        }

        public static bool NonEqual_Denulled(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            return aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault();
        }

        public static Int32 Compare_Denulled(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            return aValue1.GetValueOrDefault().CompareTo(aValue2.GetValueOrDefault());
        }
        #endregion

        #region CompareGroup - LeastNull
        /// <summary>
        /// The right-hand null is checked first, so (x, null) is always false. After that, a null
        /// left side is true, for example (null, Guid.Empty).
        /// </summary>
        public static bool Less_LeastNull(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            if (!aValue2.HasValue)
                return false;
            if (!aValue1.HasValue)
                return true;
            return aValue1.GetValueOrDefault().CompareTo(aValue2.GetValueOrDefault()) < 0;
        }

        public static bool Great_LeastNull(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            if (!(aValue1.HasValue))
                return false;
            if (!aValue2.HasValue)
                return true;
            return aValue1.GetValueOrDefault().CompareTo(aValue2.GetValueOrDefault()) > 0;
        }

        /// <summary>
        /// A null left side is true even against null. After that, a null right side is false.
        /// </summary>
        public static bool LessEqual_LeastNull(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            if (!(aValue1.HasValue))
                return true;
            if (!aValue2.HasValue)
                return false;
            return aValue1.GetValueOrDefault().CompareTo(aValue2.GetValueOrDefault()) <= 0;
        }

        /// <summary>
        /// This mirrors LessEqual_LeastNull. A null right side is true even against null, and after
        /// that a null left side is false.
        /// </summary>
        public static bool GreatEqual_LeastNull(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            if (!(aValue2.HasValue))
                return true;
            if (!aValue1.HasValue)
                return false;
            return aValue1.GetValueOrDefault().CompareTo(aValue2.GetValueOrDefault()) >= 0;
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal. Values are compared only when both are
        /// present.
        /// </summary>
        public static bool Equal_LeastNull(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            return aValue1.HasValue ? (aValue2.HasValue && aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault()) : !aValue2.HasValue;
        }

        public static bool NonEqual_LeastNull(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            return aValue1.HasValue ? (!aValue2.HasValue || (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault())) : aValue2.HasValue;
        }

        /// <summary>
        /// Nulls are decided first, giving 0, -1 or 1. Otherwise CompareTo's result is returned,
        /// and only its sign should be relied on.
        /// </summary>
        public static Int32 Compare_LeastNull(Nullable<Guid> aValue1, Nullable<Guid> aValue2)
        {
            if (!aValue1.HasValue)
                return (!aValue2.HasValue) ? 0 : -1;
            if (!aValue2.HasValue)
                return 1;
            return aValue1.GetValueOrDefault().CompareTo(aValue2.GetValueOrDefault());
        }
        #endregion

        #region TestGroup - not nullable
        /// <summary>
        /// Guid.Empty is the only empty value. IsNull is always false for a non-nullable Guid, and
        /// Denull returns its input.
        /// </summary>
        public static bool IsNullOrEmpty(Guid aValue1)
        {
            return aValue1 == Guid.Empty;
        }

        public static bool IsNull(Guid aValue1)
        {
            return false;
        }

        public static bool IsEmpty(Guid aValue1)
        {
            return aValue1 == Guid.Empty;
        }

        public static Guid Denull(Guid aValue1)
        {
            return aValue1;
        }
        #endregion 

        #region TestGroup - nullable
        /// <summary>
        /// True for null and for a held Guid.Empty.
        /// </summary>
        public static bool IsNullOrEmpty_Nullable(Nullable<Guid> aValue1)
        {
            return (aValue1.HasValue ? aValue1.GetValueOrDefault() : Guid.Empty) == Guid.Empty;
        }

        public static bool IsNull_Nullable(Nullable<Guid> aValue1)
        {
            return !(aValue1.HasValue);
        }

        /// <summary>
        /// Null is excluded by the leading HasValue test, so only a held Guid.Empty gives true.
        /// </summary>
        public static bool IsEmpty_Nullable(Nullable<Guid> aValue1)
        {
            return aValue1.HasValue && ((aValue1.HasValue ? aValue1.GetValueOrDefault() : Guid.Empty) == Guid.Empty);
        }

        /// <summary>
        /// Always returns a Guid? that has a value; null becomes new Guid(), which equals
        /// Guid.Empty.
        /// </summary>
        public static Nullable<Guid> Denull_Nullable(Nullable<Guid> aValue1)
        {
            return new Nullable<Guid>(aValue1.HasValue ? aValue1.GetValueOrDefault() : new Guid());
        }
        #endregion
    }
}
