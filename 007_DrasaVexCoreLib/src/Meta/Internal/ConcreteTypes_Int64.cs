/*
 * Supplies long-specific comparison and emptiness helpers, with three rule sets for nullable
 * inputs. The lifted operators make orderings false on null, the Denulled rule reads null as 0,
 * and the LeastNull rule ranks null below every value. Every member is static and holds no
 * changing state, so any call order works. The Compare variants return only -1, 0 or 1.
 */
namespace DrasaVex.CoreLib.Meta.Internal {
    public static class ConcreteTypes_Int64 {

        /// <summary>
        /// Empty means zero. The nullable copy is 0 rather than null, so IsEmpty_Nullable accepts
        /// it and IsNull_Nullable does not.
        /// </summary>
        public static readonly long		EmptyValue		= 0;
        public static readonly long?	EmptyValue_Nullable	= 0;

        public static bool Less ( long aValue1, long aValue2 ) { return aValue1 < aValue2; }
        public static bool Great ( long aValue1, long aValue2 ) { return aValue1 > aValue2; }
        public static bool LessEqual ( long aValue1, long aValue2 ) { return aValue1 <= aValue2; }
        public static bool GreatEqual ( long aValue1, long aValue2 ) { return aValue1 >= aValue2; }
        public static bool Equal ( long aValue1, long aValue2 ) { return aValue1 == aValue2; }
        public static bool NonEqual ( long aValue1, long aValue2 ) { return aValue1 != aValue2; }

        /// <summary>
        /// Uses comparisons instead of subtraction, because a difference such as long.MinValue
        /// minus 1 would overflow. Compare(long.MinValue, 1) returns -1.
        /// </summary>
        public static int Compare ( long aValue1, long aValue2 ) {
            if ( aValue1 < aValue2 )
                return -1;
            if ( aValue1 > aValue2 )
                return 1;
            return 0;
        }

        /// <summary>
        /// These are lifted operators, so an ordering with a null side is false. LessEqual(null,
        /// null) returns false.
        /// </summary>
        public static bool Less ( long? aValue1, long? aValue2 ) { return aValue1 < aValue2; }
        public static bool Great ( long? aValue1, long? aValue2 ) { return aValue1 > aValue2; }
        public static bool LessEqual ( long? aValue1, long? aValue2 ) { return aValue1 <= aValue2; }
        public static bool GreatEqual ( long? aValue1, long? aValue2 ) { return aValue1 >= aValue2; }
        /// <summary>
        /// For equality, Equal(null, null) is true and Equal(null, 0) is false.
        /// </summary>
        public static bool Equal ( long? aValue1, long? aValue2 ) { return aValue1 == aValue2; }
        public static bool NonEqual ( long? aValue1, long? aValue2 ) { return aValue1 != aValue2; }

        /// <summary>
        /// Each null is read as 0, so Equal_Denulled(null, 0) is true and Great_Denulled(null, -9)
        /// is true.
        /// </summary>
        public static bool Less_Denulled ( long? aValue1, long? aValue2 ) { return aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault(); }
        public static bool Great_Denulled ( long? aValue1, long? aValue2 ) { return aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault(); }
        public static bool LessEqual_Denulled ( long? aValue1, long? aValue2 ) { return aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault(); }
        public static bool GreatEqual_Denulled ( long? aValue1, long? aValue2 ) { return aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault(); }
        public static bool Equal_Denulled ( long? aValue1, long? aValue2 ) { return aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault(); }
        public static bool NonEqual_Denulled ( long? aValue1, long? aValue2 ) { return aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault(); }

        /// <summary>
        /// Maps each null to 0, then returns a sign by comparison. Compare_Denulled(null, 10)
        /// returns -1.
        /// </summary>
        public static int Compare_Denulled ( long? aValue1, long? aValue2 ) {
            long valueD1	= aValue1.GetValueOrDefault();
            long valueD2	= aValue2.GetValueOrDefault();
            if ( valueD1 < valueD2 )
                return -1;
            if ( valueD1 > valueD2 )
                return 1;
            return 0;
        }

        /// <summary>
        /// Null ranks below every long, including long.MinValue, and two nulls tie.
        /// Less_LeastNull(null, long.MinValue) is true and Great_LeastNull(null, null) is false.
        /// </summary>
        public static bool Less_LeastNull ( long? aValue1, long? aValue2 ) { return aValue2 != null  &&  ( aValue1 == null || aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault() ); }
        public static bool Great_LeastNull ( long? aValue1, long? aValue2 ) { return aValue1 != null  &&  ( aValue2 == null || aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault() ); }
        public static bool LessEqual_LeastNull ( long? aValue1, long? aValue2 ) { return aValue1 == null  ||  ( aValue2 != null && aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault() ); }
        public static bool GreatEqual_LeastNull ( long? aValue1, long? aValue2 ) { return aValue2 == null  ||  ( aValue1 != null && aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault() ); }
        /// <summary>
        /// Two nulls are equal; a null and any value are not.
        /// </summary>
        public static bool Equal_LeastNull ( long? aValue1, long? aValue2 ) { return aValue1 != null ?  aValue2 != null && aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault()  :  aValue2 == null; }
        public static bool NonEqual_LeastNull ( long? aValue1, long? aValue2 ) { return aValue1 != null ?  aValue2 == null  ||  aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault()  :  aValue2 != null; }

        /// <summary>
        /// Gives a total order with null lowest, so a sort with it puts nulls first.
        /// </summary>
        public static int Compare_LeastNull ( long? aValue1, long? aValue2 ) {
            if ( aValue1 != null ) {
                if ( aValue2 != null ) {
                    long valueD1	= aValue1.GetValueOrDefault();
                    long valueD2	= aValue2.GetValueOrDefault();
                    if ( valueD1 < valueD2 )
                        return -1;
                    if ( valueD1 > valueD2 )
                        return 1;
                    return 0;
                }
                // Only aValue1 has a value here, so it ranks above the null aValue2.
                return 1;
            }
            // aValue1 is null at this point: a present aValue2 is greater, and two nulls tie.
            if ( aValue2 != null )
                return -1;
            return 0;
        }







        /// <summary>
        /// A plain long cannot be null, so IsNull is always false and IsNullOrEmpty equals IsEmpty.
        /// Denull returns the value unchanged.
        /// </summary>
        public static bool IsNullOrEmpty ( long aValue1 ) { return aValue1 == 0; }
        public static bool IsNull ( long aValue1 ) { return false; }
        public static bool IsEmpty ( long aValue1 ) { return aValue1 == 0; }
        public static long Denull ( long aValue1 ) { return aValue1; }

        /// <summary>
        /// Returns true for null and for 0. IsEmpty_Nullable below is true only for a present 0,
        /// not for null.
        /// </summary>
        public static bool IsNullOrEmpty_Nullable ( long? aValue1 ) { return aValue1.GetValueOrDefault() == 0; }
        public static bool IsNull_Nullable ( long? aValue1 ) { return aValue1 == null; }
        public static bool IsEmpty_Nullable ( long? aValue1 ) { return aValue1 != null  &&  aValue1.GetValueOrDefault() == 0; }
        /// <summary>
        /// The result is never null, because a null input becomes 0.
        /// </summary>
        public static long? Denull_Nullable ( long? aValue1 ) { return aValue1.GetValueOrDefault(); }



    }
}
