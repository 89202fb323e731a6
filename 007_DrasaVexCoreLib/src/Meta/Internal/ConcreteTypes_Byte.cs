/*
 * Supplies byte-specific comparison and emptiness helpers, with three separate rule sets for
 * nullable inputs. The first set uses the C# lifted operators. The Denulled set reads null as 0,
 * and the LeastNull set ranks null below every value. Every member is static and holds no changing
 * state, so calls can come in any order. The Compare variants return only -1, 0 or 1.
 */
namespace DrasaVex.CoreLib.Meta.Internal {
    public static class ConcreteTypes_Byte {

        /// <summary>
        /// Empty means zero here. The nullable copy holds 0, not null, so it passes
        /// IsEmpty_Nullable but fails IsNull_Nullable.
        /// </summary>
        public static readonly byte		EmptyValue		= 0;
        public static readonly byte?	EmptyValue_Nullable	= 0;

        public static bool Less ( byte aValue1, byte aValue2 ) { return aValue1 < aValue2; }
        public static bool Great ( byte aValue1, byte aValue2 ) { return aValue1 > aValue2; }
        public static bool LessEqual ( byte aValue1, byte aValue2 ) { return aValue1 <= aValue2; }
        public static bool GreatEqual ( byte aValue1, byte aValue2 ) { return aValue1 >= aValue2; }
        public static bool Equal ( byte aValue1, byte aValue2 ) { return aValue1 == aValue2; }
        public static bool NonEqual ( byte aValue1, byte aValue2 ) { return aValue1 != aValue2; }

        /// <summary>
        /// Gets its sign from two comparisons, never from a difference. For example, Compare(3,
        /// 200) checks 3 &lt; 200 and returns -1.
        /// </summary>
        public static int Compare ( byte aValue1, byte aValue2 ) {
            if ( aValue1 < aValue2 )
                return -1;
            if ( aValue1 > aValue2 )
                return 1;
            return 0;
        }

        /// <summary>
        /// These are lifted operators, so an ordering test with a null on either side is false.
        /// Less(null, 5), Great(5, null) and GreatEqual(null, null) all return false.
        /// </summary>
        public static bool Less ( byte? aValue1, byte? aValue2 ) { return aValue1 < aValue2; }
        public static bool Great ( byte? aValue1, byte? aValue2 ) { return aValue1 > aValue2; }
        public static bool LessEqual ( byte? aValue1, byte? aValue2 ) { return aValue1 <= aValue2; }
        public static bool GreatEqual ( byte? aValue1, byte? aValue2 ) { return aValue1 >= aValue2; }
        /// <summary>
        /// Unlike the orderings, equality treats two nulls as equal: Equal(null, null) is true. A
        /// single null differs from any value, so NonEqual(null, 0) is true.
        /// </summary>
        public static bool Equal ( byte? aValue1, byte? aValue2 ) { return aValue1 == aValue2; }
        public static bool NonEqual ( byte? aValue1, byte? aValue2 ) { return aValue1 != aValue2; }

        /// <summary>
        /// Each null is read as 0 before comparing, so null and 0 cannot be told apart.
        /// Less_Denulled(null, 5) is true and Equal_Denulled(null, 0) is true.
        /// </summary>
        public static bool Less_Denulled ( byte? aValue1, byte? aValue2 ) { return aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault(); }
        public static bool Great_Denulled ( byte? aValue1, byte? aValue2 ) { return aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault(); }
        public static bool LessEqual_Denulled ( byte? aValue1, byte? aValue2 ) { return aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault(); }
        public static bool GreatEqual_Denulled ( byte? aValue1, byte? aValue2 ) { return aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault(); }
        public static bool Equal_Denulled ( byte? aValue1, byte? aValue2 ) { return aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault(); }
        public static bool NonEqual_Denulled ( byte? aValue1, byte? aValue2 ) { return aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault(); }

        /// <summary>
        /// Gives the same -1/0/1 result as Compare after mapping each null to 0.
        /// Compare_Denulled(null, 0) returns 0.
        /// </summary>
        public static int Compare_Denulled ( byte? aValue1, byte? aValue2 ) {
            byte valueD1	= aValue1.GetValueOrDefault();
            byte valueD2	= aValue2.GetValueOrDefault();
            if ( valueD1 < valueD2 )
                return -1;
            if ( valueD1 > valueD2 )
                return 1;
            return 0;
        }

        /// <summary>
        /// Null ranks below every byte, even 0. Less_LeastNull(null, 0) is true and
        /// Less_LeastNull(0, null) is false. Two nulls tie, so LessEqual_LeastNull(null, null) is
        /// true.
        /// </summary>
        public static bool Less_LeastNull ( byte? aValue1, byte? aValue2 ) { return aValue2 != null  &&  ( aValue1 == null || aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault() ); }
        public static bool Great_LeastNull ( byte? aValue1, byte? aValue2 ) { return aValue1 != null  &&  ( aValue2 == null || aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault() ); }
        public static bool LessEqual_LeastNull ( byte? aValue1, byte? aValue2 ) { return aValue1 == null  ||  ( aValue2 != null && aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault() ); }
        public static bool GreatEqual_LeastNull ( byte? aValue1, byte? aValue2 ) { return aValue2 == null  ||  ( aValue1 != null && aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault() ); }
        /// <summary>
        /// Two nulls are equal, but a null and any value, including 0, are not.
        /// </summary>
        public static bool Equal_LeastNull ( byte? aValue1, byte? aValue2 ) { return aValue1 != null ?  aValue2 != null && aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault()  :  aValue2 == null; }
        public static bool NonEqual_LeastNull ( byte? aValue1, byte? aValue2 ) { return aValue1 != null ?  aValue2 == null  ||  aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault()  :  aValue2 != null; }

        /// <summary>
        /// Gives a total order with null lowest, so a sort with it puts nulls first.
        /// </summary>
        public static int Compare_LeastNull ( byte? aValue1, byte? aValue2 ) {
            if ( aValue1 != null ) {
                if ( aValue2 != null ) {
                    byte valueD1	= aValue1.GetValueOrDefault();
                    byte valueD2	= aValue2.GetValueOrDefault();
                    if ( valueD1 < valueD2 )
                        return -1;
                    if ( valueD1 > valueD2 )
                        return 1;
                    return 0;
                }
                // Only aValue1 has a value here, so it ranks above the null aValue2.
                return 1;
            }
            // aValue1 is null at this point: a present aValue2 is greater, and two nulls tie at 0.
            if ( aValue2 != null )
                return -1;
            return 0;
        }







        /// <summary>
        /// A plain byte cannot be null, so IsNullOrEmpty and IsEmpty agree and IsNull is constantly
        /// false. Denull returns its input unchanged.
        /// </summary>
        public static bool IsNullOrEmpty ( byte aValue1 ) { return aValue1 == 0; }
        public static bool IsNull ( byte aValue1 ) { return false; }
        public static bool IsEmpty ( byte aValue1 ) { return aValue1 == 0; }
        public static byte Denull ( byte aValue1 ) { return aValue1; }

        /// <summary>
        /// Null and 0 both count as empty here. IsEmpty_Nullable below excludes null: it returns
        /// false for null and true for 0.
        /// </summary>
        public static bool IsNullOrEmpty_Nullable ( byte? aValue1 ) { return aValue1.GetValueOrDefault() == 0; }
        public static bool IsNull_Nullable ( byte? aValue1 ) { return aValue1 == null; }
        public static bool IsEmpty_Nullable ( byte? aValue1 ) { return aValue1 != null  &&  aValue1.GetValueOrDefault() == 0; }
        /// <summary>
        /// The result is never null, because a null input becomes 0.
        /// </summary>
        public static byte? Denull_Nullable ( byte? aValue1 ) { return aValue1.GetValueOrDefault(); }



    }
}
