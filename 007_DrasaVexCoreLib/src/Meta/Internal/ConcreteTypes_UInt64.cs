/*
 * Supplies static comparison and null or empty tests for ulong and ulong?, with zero as the empty
 * value. The plain overloads wrap the operators, and Compare reduces an ordering to -1, 0 or 1.
 * The nullable overloads follow three null policies: the unsuffixed ones fail any ordering test
 * with a null, _Denulled substitutes 0, and _LeastNull ranks null below every value. All the
 * arithmetic stays in ulong, so values above long.MaxValue order correctly.
 */
using System;

namespace DrasaVex.CoreLib.Meta.Internal
{
	public static class ConcreteTypes_UInt64
	{
		
		/// <summary>
		/// The methods in this class compare against the literal 0 rather than this field, so
		/// changing it would not change their results.
		/// </summary>
		public static readonly ulong EmptyValue = 0;
		public static readonly ulong? EmptyValue_Nullable = 0;


		#region Comparison

		public static bool Less(ulong aValue1, ulong aValue2)
		{
		    return aValue1 < aValue2;
		}
        
        public static bool Great(ulong aValue1, ulong aValue2)
        {
            return aValue1 > aValue2;
        }

		public static bool LessEqual(ulong aValue1, ulong aValue2)
		{
			return aValue1 <= aValue2;
		}
        
        public static bool GreatEqual(ulong aValue1, ulong aValue2)
        {
            return aValue1 >= aValue2;
        }
        
		public static bool Equal(ulong aValue1, ulong aValue2)
		{
			return aValue1 == aValue2;
		}

        public static bool NonEqual(ulong aValue1, ulong aValue2)
        {
            return aValue1 != aValue2;
        }

		/// <summary>
		/// Compare(ulong.MaxValue, 0) is 1; the result comes from comparisons, not from a
		/// subtraction that could wrap around.
		/// </summary>
		public static int Compare(ulong aValue1, ulong aValue2)
		{
			if (aValue1 < aValue2) { return -1; }
			else if (aValue1 > aValue2) { return 1; }
			else { return 0; }
		}

		#endregion
		#region Comparison - Nullable

		/// <summary>
		/// The null checks run after the comparison and force false, so Less(null, 1) is false
		/// although 0 &lt; 1.
		/// </summary>
		public static bool Less(ulong? aValue1, ulong? aValue2)
		{
                return (aValue1 ?? 0) < (aValue2 ?? 0)
                    && aValue1 != null 
                    && aValue2 != null;
		}
        
        public static bool Great(ulong? aValue1, ulong? aValue2)
        {
			return (aValue1 ?? 0) > (aValue2 ?? 0) 
                && aValue1 != null 
                && aValue2 != null;
        }

		public static bool LessEqual(ulong? aValue1, ulong? aValue2)
		{
            return (aValue1 ?? 0) <= (aValue2 ?? 0) 
                && aValue1 != null 
                && aValue2 != null;
		}
        
        public static bool GreatEqual(ulong? aValue1, ulong? aValue2)
        {
            return (aValue1 ?? 0) >= (aValue2 ?? 0) 
                && aValue1 != null 
                && aValue2 != null;
        }
        
        /// <summary>
        /// Nulls are equal only to each other: Equal(null, null) is true, and Equal(null, 0) is
        /// false because the lifted == fails.
        /// </summary>
        public static bool Equal(ulong? aValue1, ulong? aValue2)
		{
            return (aValue1 ?? 0) == (aValue2 ?? 0) 
                && aValue1 == aValue2;
		}

        public static bool NonEqual(ulong? aValue1, ulong? aValue2)
        {
            return (aValue1 ?? 0) != (aValue2 ?? 0)
                || aValue1 != aValue2;
        }

		/// <summary>
		/// With null read as 0, Less_Denulled(null, 0) is false and Less_Denulled(null, 1) is true.
		/// </summary>
		public static bool Less_Denulled(ulong? aValue1, ulong? aValue2)
		{
		    return (aValue1 ?? 0) < (aValue2 ?? 0);
        }
        
        public static bool Great_Denulled(ulong? aValue1, ulong? aValue2)
        {
			return (aValue1 ?? 0) > (aValue2 ?? 0);
        }

		public static bool LessEqual_Denulled(ulong? aValue1, ulong? aValue2)
		{
            return (aValue1 ?? 0) <= (aValue2 ?? 0);
		}
        
        public static bool GreatEqual_Denulled(ulong? aValue1, ulong? aValue2)
        {
            return (aValue1 ?? 0) >= (aValue2 ?? 0);
        }
        
        public static bool Equal_Denulled(ulong? aValue1, ulong? aValue2)
		{
            return (aValue1 ?? 0) == (aValue2 ?? 0);
		}

        public static bool NonEqual_Denulled(ulong? aValue1, ulong? aValue2)
        {
            return (aValue1 ?? 0) != (aValue2 ?? 0);
        }

		/// <summary>
		/// Compare_Denulled(null, 0) is 0, because both sides become zero before the tests.
		/// </summary>
		public static int Compare_Denulled(ulong? aValue1, ulong? aValue2)
		{
            var value1 = aValue1 ?? 0;
            var value2 = aValue2 ?? 0;

            if (value1 < value2) { return -1; }
			else if (value1 > value2) { return 1; }
			else { return 0; }
		}

        /// <summary>
        /// A null aValue1 is below any present value, so Less_LeastNull(null, 0) is true; a null
        /// aValue2 makes the result false.
        /// </summary>
        public static bool Less_LeastNull(ulong? aValue1, ulong? aValue2)
		{
                return aValue2 != null
                    && (aValue1 == null
                        || (aValue1 ?? 0) < (aValue2 ?? 0));
		}
        
        public static bool Great_LeastNull(ulong? aValue1, ulong? aValue2)
        {
			return aValue1 != null
                    && (aValue2 == null
                        || (aValue1 ?? 0) > (aValue2 ?? 0));
        }

		/// <summary>
		/// A null aValue1 returns true immediately, even against another null.
		/// </summary>
		public static bool LessEqual_LeastNull(ulong? aValue1, ulong? aValue2)
		{
            return aValue1 == null
                    || (aValue2 != null
                        && (aValue1 ?? 0) <= (aValue2 ?? 0));
		}
        
        /// <summary>
        /// A null aValue2 returns true immediately, so GreatEqual_LeastNull(null, null) is true.
        /// </summary>
        public static bool GreatEqual_LeastNull(ulong? aValue1, ulong? aValue2)
        {
            return aValue2 == null
                    || (aValue1 != null
                        && (aValue1 ?? 0) >= (aValue2 ?? 0));
        }

        public static bool Equal_LeastNull(ulong? aValue1, ulong? aValue2)
		{
            return (aValue1 ?? 0) == (aValue2 ?? 0)
                    && aValue1 == aValue2;
		}

        public static bool NonEqual_LeastNull(ulong? aValue1, ulong? aValue2)
        {
            return (aValue1 ?? 0) != (aValue2 ?? 0)
                || aValue1 != aValue2;
        }

		public static int Compare_LeastNull(ulong? aValue1, ulong? aValue2)
		{
            var value1 = aValue1 ?? 0;
            var value2 = aValue2 ?? 0;

			// The zero tests hold whenever the matching argument is null, so a value against null
			// always returns 1 and null against a value always returns -1; Compare_LeastNull(null,
			// 0) is therefore -1.
			if(aValue1 == null && aValue2 == null) { return 0; }
			else if(aValue1 != null && aValue2 == null && value2 == 0) { return 1; }
			else if(aValue1 == null && value1 == 0 && aValue2 != null) { return -1; }
            else if (value1 < value2) { return -1; }
			else if (value1 > value2) { return 1; }
			else { return 0; }
		}

		#endregion

		#region Nulls and Empty Handling

        /// <summary>
        /// With no null to detect, this is the same test as IsEmpty.
        /// </summary>
        public static bool IsNullOrEmpty(ulong aValue1)
        {
            return aValue1 == 0;
        }

		public static bool IsNull(ulong aValue1)
		{
			return false;
		}

		public static bool IsEmpty(ulong aValue1)
		{
			return (aValue1 == 0);
		}

		public static ulong Denull(ulong aValue1)
		{
			return aValue1;
		}

        public static bool IsNullOrEmpty_Nullable(ulong? aValue1)
        {
            return (aValue1 ?? 0) == 0;
        }

        public static bool IsNull_Nullable(ulong? aValue1)
        {
            return aValue1 == null;
        }

		/// <summary>
		/// This is false for null: only a present 0 counts as empty.
		/// </summary>
		public static bool IsEmpty_Nullable(ulong? aValue1)
		{
			return aValue1 != null && aValue1 == 0;
		}

		/// <summary>
		/// The result is never null, since null is replaced by 0.
		/// </summary>
		public static ulong? Denull_Nullable(ulong? aValue1)
		{
			return aValue1 ?? 0;
		}

		#endregion
	}
}
