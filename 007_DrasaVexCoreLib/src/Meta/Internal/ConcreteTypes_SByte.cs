/*
 * Supplies static comparison and null or empty tests for sbyte and sbyte?, with zero as the empty
 * value. The plain overloads wrap the operators, and Compare reduces an ordering to -1, 0 or 1.
 * The nullable overloads follow three null policies: the unsuffixed ones make ordering tests false
 * when either side is null, _Denulled treats null as 0, and _LeastNull ranks null below every
 * value. Because sbyte is signed, the last two policies disagree whenever a negative value meets a
 * null.
 */
using System;

namespace DrasaVex.CoreLib.Meta.Internal
{
	public static class ConcreteTypes_SByte
    {
		/// <summary>
		/// The methods in this class compare against the literal 0 rather than this field, so
		/// changing it would not change their results.
		/// </summary>
		public static readonly sbyte EmptyValue = 0;
		public static readonly sbyte? EmptyValue_Nullable = 0;


		#region Comparison

        public static bool Less(sbyte aValue1, sbyte aValue2)
		{
		    return aValue1 < aValue2;
		}
        
        public static bool Great(sbyte aValue1, sbyte aValue2)
        {
            return aValue1 > aValue2;
        }

		public static bool LessEqual(sbyte aValue1, sbyte aValue2)
		{
			return aValue1 <= aValue2;
		}
        
        public static bool GreatEqual(sbyte aValue1, sbyte aValue2)
        {
            return aValue1 >= aValue2;
        }
        
		public static bool Equal(sbyte aValue1, sbyte aValue2)
		{
			return aValue1 == aValue2;
		}
        
        public static bool NonEqual(sbyte aValue1, sbyte aValue2)
        {
            return aValue1 != aValue2;
        }

		public static int Compare(sbyte aValue1, sbyte aValue2)
		{
			// Compare(-128, 127) gives -1; only the sign of the difference is reported, never its
			// size.
			if (aValue1 < aValue2) { return -1; }
			else if (aValue1 > aValue2) { return 1; }
			else { return 0; }
		}

		#endregion
		#region Comparison - Nullable

		/// <summary>
		/// Null is read as 0 for the test and the null checks then force false, so Less(null, 5) is
		/// false although 0 &lt; 5.
		/// </summary>
		public static bool Less(sbyte? aValue1, sbyte? aValue2)
		{
                return (aValue1 ?? 0) < (aValue2 ?? 0)
                    && aValue1 != null 
                    && aValue2 != null;
		}
        
        public static bool Great(sbyte? aValue1, sbyte? aValue2)
        {
			return (aValue1 ?? 0) > (aValue2 ?? 0) 
                && aValue1 != null 
                && aValue2 != null;
        }

		public static bool LessEqual(sbyte? aValue1, sbyte? aValue2)
		{
            return (aValue1 ?? 0) <= (aValue2 ?? 0) 
                && aValue1 != null 
                && aValue2 != null;
		}
        
        public static bool GreatEqual(sbyte? aValue1, sbyte? aValue2)
        {
            return (aValue1 ?? 0) >= (aValue2 ?? 0) 
                && aValue1 != null 
                && aValue2 != null;
        }
        
        /// <summary>
        /// A null equals only another null: Equal(null, null) is true through the lifted ==, and
        /// Equal(null, 0) is false.
        /// </summary>
        public static bool Equal(sbyte? aValue1, sbyte? aValue2)
		{
            return (aValue1 ?? 0) == (aValue2 ?? 0) 
                && aValue1 == aValue2;
		}

        public static bool NonEqual(sbyte? aValue1, sbyte? aValue2)
        {
            return (aValue1 ?? 0) != (aValue2 ?? 0)
                || aValue1 != aValue2;
        }

		/// <summary>
		/// Null is read as 0, so a negative value sorts below a null here: Less_Denulled(-3, null)
		/// is true.
		/// </summary>
		public static bool Less_Denulled(sbyte? aValue1, sbyte? aValue2)
		{
		    return (aValue1 ?? 0) < (aValue2 ?? 0);
        }
        
        public static bool Great_Denulled(sbyte? aValue1, sbyte? aValue2)
        {
			return (aValue1 ?? 0) > (aValue2 ?? 0);
        }

		public static bool LessEqual_Denulled(sbyte? aValue1, sbyte? aValue2)
		{
            return (aValue1 ?? 0) <= (aValue2 ?? 0);
		}
        
        public static bool GreatEqual_Denulled(sbyte? aValue1, sbyte? aValue2)
        {
            return (aValue1 ?? 0) >= (aValue2 ?? 0);
        }
        
        public static bool Equal_Denulled(sbyte? aValue1, sbyte? aValue2)
		{
            return (aValue1 ?? 0) == (aValue2 ?? 0);
		}

        public static bool NonEqual_Denulled(sbyte? aValue1, sbyte? aValue2)
        {
            return (aValue1 ?? 0) != (aValue2 ?? 0);
        }

		/// <summary>
		/// Compare_Denulled(null, 0) is 0 and Compare_Denulled(null, -1) is 1, because null is
		/// compared as zero.
		/// </summary>
		public static int Compare_Denulled(sbyte? aValue1, sbyte? aValue2)
		{
            var value1 = aValue1 ?? 0;
            var value2 = aValue2 ?? 0;

            if (value1 < value2) { return -1; }
			else if (value1 > value2) { return 1; }
			else { return 0; }
		}

        /// <summary>
        /// Null sits below every value, negative ones included: Less_LeastNull(null, -128) is true,
        /// while Less_Denulled(null, -128) is false.
        /// </summary>
        public static bool Less_LeastNull(sbyte? aValue1, sbyte? aValue2)
		{
                return aValue2 != null
                    && (aValue1 == null
                        || (aValue1 ?? 0) < (aValue2 ?? 0));
		}
        
        public static bool Great_LeastNull(sbyte? aValue1, sbyte? aValue2)
        {
			return aValue1 != null
                    && (aValue2 == null
                        || (aValue1 ?? 0) > (aValue2 ?? 0));
        }

		/// <summary>
		/// Two nulls satisfy this, because aValue1 == null short-circuits to true before aValue2 is
		/// examined.
		/// </summary>
		public static bool LessEqual_LeastNull(sbyte? aValue1, sbyte? aValue2)
		{
            return aValue1 == null
                    || (aValue2 != null
                        && (aValue1 ?? 0) <= (aValue2 ?? 0));
		}
        
        /// <summary>
        /// This is true whenever aValue2 is null, including when both are null.
        /// </summary>
        public static bool GreatEqual_LeastNull(sbyte? aValue1, sbyte? aValue2)
        {
            return aValue2 == null
                    || (aValue1 != null
                        && (aValue1 ?? 0) >= (aValue2 ?? 0));
        }

        public static bool Equal_LeastNull(sbyte? aValue1, sbyte? aValue2)
		{
            return (aValue1 ?? 0) == (aValue2 ?? 0)
                    && aValue1 == aValue2;
		}

        public static bool NonEqual_LeastNull(sbyte? aValue1, sbyte? aValue2)
        {
            return (aValue1 ?? 0) != (aValue2 ?? 0)
                || aValue1 != aValue2;
        }

		public static int Compare_LeastNull(sbyte? aValue1, sbyte? aValue2)
		{
            var value1 = aValue1 ?? 0;
            var value2 = aValue2 ?? 0;

			// The zero tests hold whenever the matching argument is null, so the next two branches
			// return 1 or -1 for every value-against-null pair. For example, Compare_LeastNull(-5,
			// null) is 1, and Compare_LeastNull(null, 0) is -1.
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
        public static bool IsNullOrEmpty(sbyte aValue1)
        {
            return aValue1 == 0;
        }

		public static bool IsNull(sbyte aValue1)
		{
			return false;
		}

		public static bool IsEmpty(sbyte aValue1)
		{
			return (aValue1 == 0);
		}

		public static sbyte Denull(sbyte aValue1)
		{
			return aValue1;
		}

        public static bool IsNullOrEmpty_Nullable(sbyte? aValue1)
        {
            return (aValue1 ?? 0) == 0;
        }

        public static bool IsNull_Nullable(sbyte? aValue1)
        {
            return aValue1 == null;
        }

		/// <summary>
		/// This is false for null: only a present zero counts as empty.
		/// </summary>
		public static bool IsEmpty_Nullable(sbyte? aValue1)
		{
			return aValue1 != null && aValue1 == 0;
		}

		/// <summary>
		/// The result is never null, since a null argument comes back as 0.
		/// </summary>
		public static sbyte? Denull_Nullable(sbyte? aValue1)
		{
			return aValue1 ?? 0;
		}

		#endregion
	}
}
