/*
 * Supplies static comparison and null or empty tests for ushort and ushort?, with zero as the
 * empty value. The plain overloads wrap the operators, and Compare maps an ordering to -1, 0 or 1.
 * The nullable overloads follow three null policies: the unsuffixed ones fail any ordering test
 * involving null, _Denulled treats null as 0, and _LeastNull ranks null below every value. Because
 * zero is already the smallest ushort, _Denulled and _LeastNull disagree only when the other
 * operand is 0 or both are null.
 */
using System;

namespace DrasaVex.CoreLib.Meta.Internal
{
	public static class ConcreteTypes_UInt16
    {
        /// <summary>
        /// The methods in this class use the literal 0 rather than this field, so changing it would
        /// not change their results.
        /// </summary>
        public static readonly ushort EmptyValue = 0;
		public static readonly ushort? EmptyValue_Nullable = 0;


		#region Comparison

        public static bool Less(ushort aValue1, ushort aValue2)
		{
		    return aValue1 < aValue2;
		}
        
        public static bool Great(ushort aValue1, ushort aValue2)
        {
            return aValue1 > aValue2;
        }

		public static bool LessEqual(ushort aValue1, ushort aValue2)
		{
			return aValue1 <= aValue2;
		}
        
        public static bool GreatEqual(ushort aValue1, ushort aValue2)
        {
            return aValue1 >= aValue2;
        }
        
		public static bool Equal(ushort aValue1, ushort aValue2)
		{
			return aValue1 == aValue2;
		}
        
        public static bool NonEqual(ushort aValue1, ushort aValue2)
        {
            return aValue1 != aValue2;
        }

		public static int Compare(ushort aValue1, ushort aValue2)
		{
			if (aValue1 < aValue2) { return -1; }
			else if (aValue1 > aValue2) { return 1; }
			else { return 0; }
		}

		#endregion
		#region Comparison - Nullable

		/// <summary>
		/// Less(null, 1) is false although 0 &lt; 1, because the null checks after the comparison
		/// force false whenever either side is null.
		/// </summary>
		public static bool Less(ushort? aValue1, ushort? aValue2)
		{
                return (aValue1 ?? 0) < (aValue2 ?? 0)
                    && aValue1 != null 
                    && aValue2 != null;
		}
        
        public static bool Great(ushort? aValue1, ushort? aValue2)
        {
			return (aValue1 ?? 0) > (aValue2 ?? 0) 
                && aValue1 != null 
                && aValue2 != null;
        }

		public static bool LessEqual(ushort? aValue1, ushort? aValue2)
		{
            return (aValue1 ?? 0) <= (aValue2 ?? 0) 
                && aValue1 != null 
                && aValue2 != null;
		}
        
        public static bool GreatEqual(ushort? aValue1, ushort? aValue2)
        {
            return (aValue1 ?? 0) >= (aValue2 ?? 0) 
                && aValue1 != null 
                && aValue2 != null;
        }
        
        /// <summary>
        /// A null equals only another null, so Equal(null, 0) is false and Equal(null, null) is
        /// true.
        /// </summary>
        public static bool Equal(ushort? aValue1, ushort? aValue2)
		{
            return (aValue1 ?? 0) == (aValue2 ?? 0) 
                && aValue1 == aValue2;
		}

        /// <summary>
        /// This is the negation of Equal, so NonEqual(null, 0) is true.
        /// </summary>
        public static bool NonEqual(ushort? aValue1, ushort? aValue2)
        {
            return (aValue1 ?? 0) != (aValue2 ?? 0)
                || aValue1 != aValue2;
        }

		/// <summary>
		/// Since 0 is the lowest ushort, a null here sorts at or below every value and ties with 0:
		/// Equal_Denulled(null, 0) is true.
		/// </summary>
		public static bool Less_Denulled(ushort? aValue1, ushort? aValue2)
		{
		    return (aValue1 ?? 0) < (aValue2 ?? 0);
        }
        
        public static bool Great_Denulled(ushort? aValue1, ushort? aValue2)
        {
			return (aValue1 ?? 0) > (aValue2 ?? 0);
        }

		public static bool LessEqual_Denulled(ushort? aValue1, ushort? aValue2)
		{
            return (aValue1 ?? 0) <= (aValue2 ?? 0);
		}
        
        public static bool GreatEqual_Denulled(ushort? aValue1, ushort? aValue2)
        {
            return (aValue1 ?? 0) >= (aValue2 ?? 0);
        }
        
        public static bool Equal_Denulled(ushort? aValue1, ushort? aValue2)
		{
            return (aValue1 ?? 0) == (aValue2 ?? 0);
		}

        public static bool NonEqual_Denulled(ushort? aValue1, ushort? aValue2)
        {
            return (aValue1 ?? 0) != (aValue2 ?? 0);
        }

		/// <summary>
		/// Compare_Denulled(null, 0) is 0 and Compare_Denulled(null, 3) is -1, because null is
		/// compared as zero.
		/// </summary>
		public static int Compare_Denulled(ushort? aValue1, ushort? aValue2)
		{
            var value1 = aValue1 ?? 0;
            var value2 = aValue2 ?? 0;

            if (value1 < value2) { return -1; }
			else if (value1 > value2) { return 1; }
			else { return 0; }
		}

        /// <summary>
        /// Less_LeastNull(null, 0) is true, where Less_Denulled(null, 0) is false; this is the main
        /// difference between the two policies for unsigned types.
        /// </summary>
        public static bool Less_LeastNull(ushort? aValue1, ushort? aValue2)
		{
                return aValue2 != null
                    && (aValue1 == null
                        || (aValue1 ?? 0) < (aValue2 ?? 0));
		}
        
        public static bool Great_LeastNull(ushort? aValue1, ushort? aValue2)
        {
			return aValue1 != null
                    && (aValue2 == null
                        || (aValue1 ?? 0) > (aValue2 ?? 0));
        }

		/// <summary>
		/// Two nulls return true through the first clause; a null aValue2 with a value in aValue1
		/// returns false.
		/// </summary>
		public static bool LessEqual_LeastNull(ushort? aValue1, ushort? aValue2)
		{
            return aValue1 == null
                    || (aValue2 != null
                        && (aValue1 ?? 0) <= (aValue2 ?? 0));
		}
        
        public static bool GreatEqual_LeastNull(ushort? aValue1, ushort? aValue2)
        {
            return aValue2 == null
                    || (aValue1 != null
                        && (aValue1 ?? 0) >= (aValue2 ?? 0));
        }

        /// <summary>
        /// This follows the same rule as Equal: a null matches only another null.
        /// </summary>
        public static bool Equal_LeastNull(ushort? aValue1, ushort? aValue2)
		{
            return (aValue1 ?? 0) == (aValue2 ?? 0)
                    && aValue1 == aValue2;
		}

        public static bool NonEqual_LeastNull(ushort? aValue1, ushort? aValue2)
        {
            return (aValue1 ?? 0) != (aValue2 ?? 0)
                || aValue1 != aValue2;
        }

		public static int Compare_LeastNull(ushort? aValue1, ushort? aValue2)
		{
            var value1 = aValue1 ?? 0;
            var value2 = aValue2 ?? 0;

			// The zero checks hold whenever the matching argument is null, so
			// Compare_LeastNull(null, 0) returns -1 where Compare_Denulled gives 0. For two
			// non-null values this gives the same result as Compare.
			if(aValue1 == null && aValue2 == null) { return 0; }
			else if(aValue1 != null && aValue2 == null && value2 == 0) { return 1; }
			else if(aValue1 == null && value1 == 0 && aValue2 != null) { return -1; }
            else if (value1 < value2) { return -1; }
			else if (value1 > value2) { return 1; }
			else { return 0; }
		}

		#endregion

		#region Nulls and Empty Handling

        public static bool IsNullOrEmpty(ushort aValue1)
        {
            return aValue1 == 0;
        }

		/// <summary>
		/// A ushort can never be null, so this is always false.
		/// </summary>
		public static bool IsNull(ushort aValue1)
		{
			return false;
		}

		public static bool IsEmpty(ushort aValue1)
		{
			return (aValue1 == 0);
		}

		public static ushort Denull(ushort aValue1)
		{
			return aValue1;
		}

        /// <summary>
        /// This is true for null and for 0, whereas IsEmpty_Nullable is true only for a present 0.
        /// </summary>
        public static bool IsNullOrEmpty_Nullable(ushort? aValue1)
        {
            return (aValue1 ?? 0) == 0;
        }

        public static bool IsNull_Nullable(ushort? aValue1)
        {
            return aValue1 == null;
        }

		public static bool IsEmpty_Nullable(ushort? aValue1)
		{
			return aValue1 != null && aValue1 == 0;
		}

		/// <summary>
		/// A null argument comes back as 0, so the result is never null.
		/// </summary>
		public static ushort? Denull_Nullable(ushort? aValue1)
		{
			return aValue1 ?? 0;
		}

		#endregion
	}
}
