/*
 * Supplies uint-specific comparison and emptiness helpers. Nullable inputs get three rule sets:
 * the lifted operators, a Denulled rule that maps null to 0, and a LeastNull rule that puts null
 * below every value. Every member is static and holds no changing state, so calls can be made in
 * any order. The Compare variants return only -1, 0 or 1.
 */
namespace DrasaVex.CoreLib.Meta.Internal {
    public static class ConcreteTypes_UInt32 {

        /// <summary>
        /// Empty means zero. The nullable copy holds 0, not null, so it is empty but not null.
        /// </summary>
        public static readonly uint		EmptyValue		= 0;
        public static readonly uint?	EmptyValue_Nullable	= 0;

        public static bool Less ( uint aValue1, uint aValue2 ) { return aValue1 < aValue2; }
        public static bool Great ( uint aValue1, uint aValue2 ) { return aValue1 > aValue2; }
        public static bool LessEqual ( uint aValue1, uint aValue2 ) { return aValue1 <= aValue2; }
        public static bool GreatEqual ( uint aValue1, uint aValue2 ) { return aValue1 >= aValue2; }
        public static bool Equal ( uint aValue1, uint aValue2 ) { return aValue1 == aValue2; }
        public static bool NonEqual ( uint aValue1, uint aValue2 ) { return aValue1 != aValue2; }

        /// <summary>
        /// Compares rather than subtracts, because uint subtraction wraps: 1 minus 2 gives
        /// uint.MaxValue. Compare(1, 2) returns -1.
        /// </summary>
        public static int Compare ( uint aValue1, uint aValue2 ) {
            if ( aValue1 < aValue2 )
                return -1;
            if ( aValue1 > aValue2 )
                return 1;
            return 0;
        }

        /// <summary>
        /// These are lifted operators, so an ordering with a null side is false. Less(null, 1) and
        /// GreatEqual(null, null) both return false.
        /// </summary>
        public static bool Less ( uint? aValue1, uint? aValue2 ) { return aValue1 < aValue2; }
        public static bool Great ( uint? aValue1, uint? aValue2 ) { return aValue1 > aValue2; }
        public static bool LessEqual ( uint? aValue1, uint? aValue2 ) { return aValue1 <= aValue2; }
        public static bool GreatEqual ( uint? aValue1, uint? aValue2 ) { return aValue1 >= aValue2; }
        /// <summary>
        /// Equality treats two nulls as equal, and a single null differs from any value, so
        /// NonEqual(5, null) is true.
        /// </summary>
        public static bool Equal ( uint? aValue1, uint? aValue2 ) { return aValue1 == aValue2; }
        public static bool NonEqual ( uint? aValue1, uint? aValue2 ) { return aValue1 != aValue2; }

        /// <summary>
        /// Since 0 is the smallest uint, reading null as 0 makes null tie with the minimum.
        /// Less_Denulled(null, 0) is false and Equal_Denulled(null, 0) is true.
        /// </summary>
        public static bool Less_Denulled ( uint? aValue1, uint? aValue2 ) { return aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault(); }
        public static bool Great_Denulled ( uint? aValue1, uint? aValue2 ) { return aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault(); }
        public static bool LessEqual_Denulled ( uint? aValue1, uint? aValue2 ) { return aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault(); }
        public static bool GreatEqual_Denulled ( uint? aValue1, uint? aValue2 ) { return aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault(); }
        public static bool Equal_Denulled ( uint? aValue1, uint? aValue2 ) { return aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault(); }
        public static bool NonEqual_Denulled ( uint? aValue1, uint? aValue2 ) { return aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault(); }

        /// <summary>
        /// Maps each null to 0 and returns a sign by comparison. Compare_Denulled(null, null)
        /// returns 0.
        /// </summary>
        public static int Compare_Denulled ( uint? aValue1, uint? aValue2 ) {
            uint valueD1	= aValue1.GetValueOrDefault();
            uint valueD2	= aValue2.GetValueOrDefault();
            if ( valueD1 < valueD2 )
                return -1;
            if ( valueD1 > valueD2 )
                return 1;
            return 0;
        }

        /// <summary>
        /// Null ranks strictly below 0, so Less_LeastNull(null, 0) is true, unlike Less_Denulled.
        /// Two nulls tie, so GreatEqual_LeastNull(null, null) is true.
        /// </summary>
        public static bool Less_LeastNull ( uint? aValue1, uint? aValue2 ) { return aValue2 != null  &&  ( aValue1 == null || aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault() ); }
        public static bool Great_LeastNull ( uint? aValue1, uint? aValue2 ) { return aValue1 != null  &&  ( aValue2 == null || aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault() ); }
        public static bool LessEqual_LeastNull ( uint? aValue1, uint? aValue2 ) { return aValue1 == null  ||  ( aValue2 != null && aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault() ); }
        public static bool GreatEqual_LeastNull ( uint? aValue1, uint? aValue2 ) { return aValue2 == null  ||  ( aValue1 != null && aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault() ); }
        /// <summary>
        /// Two nulls are equal, but a null and 0 are not.
        /// </summary>
        public static bool Equal_LeastNull ( uint? aValue1, uint? aValue2 ) { return aValue1 != null ?  aValue2 != null && aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault()  :  aValue2 == null; }
        public static bool NonEqual_LeastNull ( uint? aValue1, uint? aValue2 ) { return aValue1 != null ?  aValue2 == null  ||  aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault()  :  aValue2 != null; }

        /// <summary>
        /// Gives a total order with null lowest, so a sort with it puts nulls before zeros.
        /// </summary>
        public static int Compare_LeastNull ( uint? aValue1, uint? aValue2 ) {
            if ( aValue1 != null ) {
                if ( aValue2 != null ) {
                    uint valueD1	= aValue1.GetValueOrDefault();
                    uint valueD2	= aValue2.GetValueOrDefault();
                    if ( valueD1 < valueD2 )
                        return -1;
                    if ( valueD1 > valueD2 )
                        return 1;
                    return 0;
                }
                // Only aValue1 has a value, so it ranks above the null aValue2.
                return 1;
            }
            // aValue1 is null at this point: a present aValue2 is greater, and two nulls tie.
            if ( aValue2 != null )
                return -1;
            return 0;
        }







        /// <summary>
        /// A plain uint cannot be null, so IsNull is constantly false and IsNullOrEmpty equals
        /// IsEmpty. Denull returns its input unchanged.
        /// </summary>
        public static bool IsNullOrEmpty ( uint aValue1 ) { return aValue1 == 0; }
        public static bool IsNull ( uint aValue1 ) { return false; }
        public static bool IsEmpty ( uint aValue1 ) { return aValue1 == 0; }
        public static uint Denull ( uint aValue1 ) { return aValue1; }

        /// <summary>
        /// Returns true for null and for 0. IsEmpty_Nullable below excludes null and is true only
        /// for a present 0.
        /// </summary>
        public static bool IsNullOrEmpty_Nullable ( uint? aValue1 ) { return aValue1.GetValueOrDefault() == 0; }
        public static bool IsNull_Nullable ( uint? aValue1 ) { return aValue1 == null; }
        public static bool IsEmpty_Nullable ( uint? aValue1 ) { return aValue1 != null  &&  aValue1.GetValueOrDefault() == 0; }
        /// <summary>
        /// The result is never null, because a null input becomes 0.
        /// </summary>
        public static uint? Denull_Nullable ( uint? aValue1 ) { return aValue1.GetValueOrDefault(); }



    }
}
