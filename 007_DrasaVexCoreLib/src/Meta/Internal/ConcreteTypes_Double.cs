/*
 * Supplies static comparison and null or empty tests for double and double?, with 0.0 (EmptyValue)
 * as the empty value. The plain overloads apply the operators directly, and Compare turns them
 * into -1, 0 or 1. The nullable overloads follow three null policies. The unsuffixed ones make
 * every ordering test false when either side is null. The _Denulled ones replace null with
 * EmptyValue before comparing, and the _LeastNull ones rank null below every value. The only
 * shared state is the readonly EmptyValue, so calls need no particular order.
 */
using System;

namespace DrasaVex.CoreLib.Meta.Internal
{
	public static class ConcreteTypes_Double
	{
		/// <summary>
		/// Null is replaced with this value in the nullable comparisons and in Denull_Nullable, and
		/// the empty tests compare against it; because -0.0 == 0.0, negative zero also counts as
		/// empty.
		/// </summary>
		public static readonly double EmptyValue = 0.0;
        public static readonly double? EmptyValue_Nullable = 0.0;


		#region Comparison

		public static bool Less(double aValue1, double aValue2)
		{
		    return aValue1 < aValue2;
		}
        
        public static bool Great(double aValue1, double aValue2)
        {
            return aValue1 > aValue2;
        }

		public static bool LessEqual(double aValue1, double aValue2)
		{
			return aValue1 <= aValue2;
		}
        
        public static bool GreatEqual(double aValue1, double aValue2)
        {
            return aValue1 >= aValue2;
        }
        
		public static bool Equal(double aValue1, double aValue2)
		{
			return aValue1 == aValue2;
		}
        
        public static bool NonEqual(double aValue1, double aValue2)
        {
            return aValue1 != aValue2;
        }

		/// <summary>
		/// The result comes from two ordered tests, so a NaN on either side fails both and yields
		/// 0, the same as two equal values.
		/// </summary>
		public static int Compare(double aValue1, double aValue2)
		{
			if (aValue1 < aValue2) { return -1; }
			else if (aValue1 > aValue2) { return 1; }
			else { return 0; }
		}

		#endregion
		#region Comparison - Nullable

		/// <summary>
		/// The test runs on zero-substituted values and the null checks then force false, so
		/// Less(null, 5.0) is false even though 0 &lt; 5; Great, LessEqual and GreatEqual below
		/// follow the same pattern.
		/// </summary>
		public static bool Less(double? aValue1, double? aValue2)
		{
                return (aValue1 ?? EmptyValue) < (aValue2 ?? EmptyValue)
                    && aValue1 != null 
                    && aValue2 != null;
		}
        
        public static bool Great(double? aValue1, double? aValue2)
        {
			return (aValue1 ?? EmptyValue) > (aValue2 ?? EmptyValue)
                && aValue1 != null 
                && aValue2 != null;
        }

		public static bool LessEqual(double? aValue1, double? aValue2)
		{
            return (aValue1 ?? EmptyValue) <= (aValue2 ?? EmptyValue)
                && aValue1 != null 
                && aValue2 != null;
		}
        
        public static bool GreatEqual(double? aValue1, double? aValue2)
        {
            return (aValue1 ?? EmptyValue) >= (aValue2 ?? EmptyValue)
                && aValue1 != null 
                && aValue2 != null;
        }
        
        /// <summary>
        /// Two nulls are equal through the lifted == on double?, but null never equals a value:
        /// Equal(null, 0.0) passes the first clause and fails the second.
        /// </summary>
        public static bool Equal(double? aValue1, double? aValue2)
		{
            return (aValue1 ?? EmptyValue) == (aValue2 ?? EmptyValue)
                && aValue1 == aValue2;
		}

        /// <summary>
        /// This is the exact negation of Equal, so NonEqual(null, 0.0) is true and NonEqual(null,
        /// null) is false.
        /// </summary>
        public static bool NonEqual(double? aValue1, double? aValue2)
        {
            return (aValue1 ?? EmptyValue) != (aValue2 ?? EmptyValue)
                || aValue1 != aValue2;
        }

		/// <summary>
		/// Null counts as 0.0 here, so Less_Denulled(null, 2.5) is true, Less_Denulled(null, -1.0)
		/// is false and Equal_Denulled(null, 0.0) is true.
		/// </summary>
		public static bool Less_Denulled(double? aValue1, double? aValue2)
		{
		    return (aValue1 ?? EmptyValue) < (aValue2 ?? EmptyValue);
        }
        
        public static bool Great_Denulled(double? aValue1, double? aValue2)
        {
			return (aValue1 ?? EmptyValue) > (aValue2 ?? EmptyValue);
        }

		public static bool LessEqual_Denulled(double? aValue1, double? aValue2)
		{
            return (aValue1 ?? EmptyValue) <= (aValue2 ?? EmptyValue);
		}
        
        public static bool GreatEqual_Denulled(double? aValue1, double? aValue2)
        {
            return (aValue1 ?? EmptyValue) >= (aValue2 ?? EmptyValue);
        }
        
        public static bool Equal_Denulled(double? aValue1, double? aValue2)
		{
            return (aValue1 ?? EmptyValue) == (aValue2 ?? EmptyValue);
		}

        public static bool NonEqual_Denulled(double? aValue1, double? aValue2)
        {
            return (aValue1 ?? EmptyValue) != (aValue2 ?? EmptyValue);
        }

		/// <summary>
		/// Null and 0.0 compare as 0 here, because both are folded to zero before the tests.
		/// </summary>
		public static int Compare_Denulled(double? aValue1, double? aValue2)
		{
            var value1 = aValue1 ?? EmptyValue;
            var value2 = aValue2 ?? EmptyValue;

            if (value1 < value2) { return -1; }
			else if (value1 > value2) { return 1; }
			else { return 0; }
		}

        /// <summary>
        /// Null ranks below any value: (null, -7.0) gives true, while any call with a null aValue2
        /// gives false, including two nulls.
        /// </summary>
        public static bool Less_LeastNull(double? aValue1, double? aValue2)
		{
                return aValue2 != null
                    && (aValue1 == null
                        || (aValue1 ?? EmptyValue) < (aValue2 ?? EmptyValue));
		}
        
        public static bool Great_LeastNull(double? aValue1, double? aValue2)
        {
			return aValue1 != null
                    && (aValue2 == null
                        || (aValue1 ?? EmptyValue) > (aValue2 ?? EmptyValue));
        }

		/// <summary>
		/// A null aValue1 returns true at once, even against another null; a null aValue2 with a
		/// non-null aValue1 returns false.
		/// </summary>
		public static bool LessEqual_LeastNull(double? aValue1, double? aValue2)
		{
            return aValue1 == null
                    || (aValue2 != null
                        && (aValue1 ?? EmptyValue) <= (aValue2 ?? EmptyValue));
		}
        
        public static bool GreatEqual_LeastNull(double? aValue1, double? aValue2)
        {
            return aValue2 == null
                    || (aValue1 != null
                        && (aValue1 ?? EmptyValue) >= (aValue2 ?? EmptyValue));
        }

        /// <summary>
        /// This follows the same rule as the unsuffixed Equal: a null equals only another null.
        /// </summary>
        public static bool Equal_LeastNull(double? aValue1, double? aValue2)
		{
            return (aValue1 ?? EmptyValue) == (aValue2 ?? EmptyValue)
                    && aValue1 == aValue2;
		}

        public static bool NonEqual_LeastNull(double? aValue1, double? aValue2)
        {
            return (aValue1 ?? EmptyValue) != (aValue2 ?? EmptyValue)
                || aValue1 != aValue2;
        }

		public static int Compare_LeastNull(double? aValue1, double? aValue2)
		{
            var value1 = aValue1 ?? EmptyValue;
            var value2 = aValue2 ?? EmptyValue;

			// value2 is zero whenever aValue2 is null, and value1 whenever aValue1 is null, so the
			// next two branches catch every value-against-null pair: Compare_LeastNull(-5.0, null)
			// returns 1 even though -5 < 0. Only two non-null values reach the numeric tests.
			if(aValue1 == null && aValue2 == null) { return 0; }
			else if(aValue1 != null && aValue2 == null && value2 == EmptyValue) { return 1; }
			else if(aValue1 == null && value1 == EmptyValue && aValue2 != null) { return -1; }
            else if (value1 < value2) { return -1; }
			else if (value1 > value2) { return 1; }
			else { return 0; }
		}

		#endregion

		#region Nulls and Empty Handling

        public static bool IsNullOrEmpty(double aValue1)
        {
            return (double)aValue1 == EmptyValue;
        }

		/// <summary>
		/// A double can never be null, so this is always false, and IsNullOrEmpty gives the same
		/// answer as IsEmpty.
		/// </summary>
		public static bool IsNull(double aValue1)
		{
			return false;
		}

		public static bool IsEmpty(double aValue1)
		{
			return ((double)aValue1 == EmptyValue);
		}

		public static double Denull(double aValue1)
		{
			return aValue1;
		}

        public static bool IsNullOrEmpty_Nullable(double? aValue1)
        {
            // This is true for null and for zero, whereas IsEmpty_Nullable is false for null.
            return (aValue1 ?? EmptyValue) == EmptyValue;
        }

        public static bool IsNull_Nullable(double? aValue1)
        {
            return aValue1 == null;
        }

		public static bool IsEmpty_Nullable(double? aValue1)
		{
			return aValue1 != null && aValue1 == EmptyValue;
		}

		/// <summary>
		/// The return type is nullable but the result never is: null comes back as 0.0.
		/// </summary>
		public static double? Denull_Nullable(double? aValue1)
		{
			return aValue1 ?? EmptyValue;
		}

		#endregion
	}
}
