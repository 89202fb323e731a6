/*
 * Comparison and emptiness helpers for int and int?, with three families for nullable inputs. The
 * plain operators follow C#'s lifted rules, the _Denulled forms treat null as 0, and the
 * _LeastNull forms order null below every value and make it equal only to null. Zero counts as the
 * empty value, which both EmptyValue fields hold.
 */
namespace DrasaVex.CoreLib.Meta.Internal
{
	public static class ConcreteTypes_Int32
	{
		/// <summary>
		/// Even the nullable empty value is 0, not null.
		/// </summary>
		public static readonly int? EmptyValue_Nullable = 0;
		public static readonly int EmptyValue = 0;
		public static bool Less(int aValue1, int aValue2) { return aValue1 < aValue2; }
		public static bool Great(int aValue1, int aValue2) { return aValue1 > aValue2; }
		public static bool LessEqual(int aValue1, int aValue2) { return aValue1 <= aValue2; }
		public static bool GreatEqual(int aValue1, int aValue2) { return aValue1 >= aValue2; }
		public static bool Equal(int aValue1, int aValue2) { return aValue1 == aValue2; }
		public static bool NonEqual(int aValue1, int aValue2) { return aValue1 != aValue2; }
		public static int Compare(int aValue1, int aValue2)
		{
			if (aValue1 < aValue2) return -1;
			if (aValue1 > aValue2) return 1;
			return 0;
		}
		/// <summary>
		/// These are lifted operators, so any ordering comparison with a null operand is false.
		/// Less(null, 1) and GreatEqual(null, null) are both false, while Equal(null, null) is
		/// true.
		/// </summary>
		public static bool Less(int? aValue1, int? aValue2) { return aValue1 < aValue2; }
		public static bool Great(int? aValue1, int? aValue2) { return aValue1 > aValue2; }
		public static bool LessEqual(int? aValue1, int? aValue2) { return aValue1 <= aValue2; }
		public static bool GreatEqual(int? aValue1, int? aValue2) { return aValue1 >= aValue2; }
		public static bool Equal(int? aValue1, int? aValue2) { return aValue1 == aValue2; }
		public static bool NonEqual(int? aValue1, int? aValue2) { return aValue1 != aValue2; }
		/// <summary>
		/// Null becomes 0 before comparing, so Equal_Denulled(null, 0) is true and
		/// Less_Denulled(null, -1) is false.
		/// </summary>
		public static bool Less_Denulled(int? aValue1, int? aValue2) { return (aValue1.HasValue ? aValue1.Value : 0) < (aValue2.HasValue ? aValue2.Value : 0); }
		public static bool Great_Denulled(int? aValue1, int? aValue2) { return (aValue1.HasValue ? aValue1.Value : 0) > (aValue2.HasValue ? aValue2.Value : 0); }
		public static bool LessEqual_Denulled(int? aValue1, int? aValue2) { return (aValue1.HasValue ? aValue1.Value : 0) <= (aValue2.HasValue ? aValue2.Value : 0); }
		public static bool GreatEqual_Denulled(int? aValue1, int? aValue2) { return (aValue1.HasValue ? aValue1.Value : 0) >= (aValue2.HasValue ? aValue2.Value : 0); }
		public static bool Equal_Denulled(int? aValue1, int? aValue2) { return (aValue1.HasValue ? aValue1.Value : 0) == (aValue2.HasValue ? aValue2.Value : 0); }
		public static bool NonEqual_Denulled(int? aValue1, int? aValue2) { return (aValue1.HasValue ? aValue1.Value : 0) != (aValue2.HasValue ? aValue2.Value : 0); }
		public static int Compare_Denulled(int? aValue1, int? aValue2)
		{
			var value1 = aValue1.HasValue ? aValue1.Value : 0;
			var value2 = aValue2.HasValue ? aValue2.Value : 0;
			if (value1 < value2) return -1;
			if (value1 > value2) return 1;
			return 0;
		}
		/// <summary>
		/// Null sorts below every value: Less_LeastNull(null, -5) is true, Less_LeastNull(-5, null)
		/// is false, and two nulls are not less than each other.
		/// </summary>
		public static bool Less_LeastNull(int? aValue1, int? aValue2)
		{
			return aValue2.HasValue && (!aValue1.HasValue || (aValue1.HasValue && aValue2.HasValue && aValue1.Value < aValue2.Value));
		}
		public static bool Great_LeastNull(int? aValue1, int? aValue2)
		{
			return aValue1.HasValue && (!aValue2.HasValue || (aValue1.HasValue && aValue2.HasValue && aValue1.Value > aValue2.Value));
		}
		public static bool LessEqual_LeastNull(int? aValue1, int? aValue2)
		{
			// Two nulls count as equal here, so both LessEqual and GreatEqual hold for (null,
			// null), while LessEqual(5, null) is false.
			return !aValue1.HasValue || (aValue2.HasValue && (aValue1.Value <= aValue2.Value));
		}
		public static bool GreatEqual_LeastNull(int? aValue1, int? aValue2)
		{
			return !aValue2.HasValue || (aValue1.HasValue && aValue1.Value >= aValue2.Value);
		}
		public static bool Equal_LeastNull(int? aValue1, int? aValue2)
		{
			if (!aValue1.HasValue)
				return !aValue2.HasValue;
			return aValue2.HasValue && aValue1.Value == aValue2.Value;
		}
		public static bool NonEqual_LeastNull(int? aValue1, int? aValue2)
		{
			if (!aValue1.HasValue)
				return aValue2.HasValue;
			return !aValue2.HasValue || aValue1.Value != aValue2.Value;
		}
		/// <summary>
		/// Returns -1, 0 or 1, consistent with the _LeastNull predicates. The final else is reached
		/// only when aValue1 is null and aValue2 is not.
		/// </summary>
		public static int Compare_LeastNull(int? aValue1, int? aValue2)
		{
			if (!aValue1.HasValue && !aValue2.HasValue)
				return 0;
			if (aValue1.HasValue && !aValue2.HasValue)
				return 1;
			if (aValue1.HasValue && aValue2.HasValue)
			{
				if (aValue1.Value < aValue2.Value)
					return -1;
				return (aValue1.Value > aValue2.Value) ? 1 : 0;
			}
			else
				return -1;
		}
		/// <summary>
		/// A plain int can never be null, so IsNull is always false and IsNullOrEmpty matches
		/// IsEmpty.
		/// </summary>
		public static bool IsNullOrEmpty(int aValue1) { return aValue1 == 0; }
		public static bool IsNull(int aValue1) { return false; }
		public static bool IsEmpty(int aValue1) { return aValue1 == 0; }
		public static int Denull(int aValue1) { return aValue1; }
		/// <summary>
		/// In the nullable forms, null counts as empty for IsNullOrEmpty_Nullable but not for
		/// IsEmpty_Nullable, which needs an actual 0. Denull_Nullable turns null into 0.
		/// </summary>
		public static bool IsNullOrEmpty_Nullable(int? aValue1) { return (aValue1.HasValue ? aValue1.Value : 0) == 0; }
		public static bool IsNull_Nullable(int? aValue1) { return !aValue1.HasValue; }
		public static bool IsEmpty_Nullable(int? aValue1) { return aValue1.HasValue && (aValue1.HasValue ? aValue1.Value : 0) == 0; }
		public static int? Denull_Nullable(int? aValue1) { return aValue1.HasValue ? aValue1.Value : 0; }
	}
}
