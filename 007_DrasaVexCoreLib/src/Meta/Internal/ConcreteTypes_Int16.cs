/*
 * Supplies short-specific comparison and emptiness helpers. Nullable inputs can be compared under
 * three rules: the lifted operators, a Denulled rule that reads null as 0, or a LeastNull rule
 * that ranks null below every value. Every member is static and holds no changing state, so no
 * call order matters. The Compare variants return only -1, 0 or 1.
 */
namespace DrasaVex.CoreLib.Meta.Internal {
    public static class ConcreteTypes_Int16 {

        /// <summary>
        /// Empty means zero. The nullable copy holds 0, not null, so it passes IsEmpty_Nullable and
        /// fails IsNull_Nullable.
        /// </summary>
        public static readonly short		EmptyValue		= 0;
        public static readonly short?	EmptyValue_Nullable	= 0;

        public static bool Less ( short aValue1, short aValue2 ) { return aValue1 < aValue2; }
        public static bool Great ( short aValue1, short aValue2 ) { return aValue1 > aValue2; }
        public static bool LessEqual ( short aValue1, short aValue2 ) { return aValue1 <= aValue2; }
        public static bool GreatEqual ( short aValue1, short aValue2 ) { return aValue1 >= aValue2; }
        public static bool Equal ( short aValue1, short aValue2 ) { return aValue1 == aValue2; }
        public static bool NonEqual ( short aValue1, short aValue2 ) { return aValue1 != aValue2; }

        /// <summary>
        /// Gets its sign from two comparisons: Compare(-4, 2) returns -1 and Compare(7, 7) returns
        /// 0.
        /// </summary>
        public static int Compare ( short aValue1, short aValue2 ) {
            if ( aValue1 < aValue2 )
                return -1;
            if ( aValue1 > aValue2 )
                return 1;
            return 0;
        }

        /// <summary>
        /// These are lifted operators, so any ordering with a null side is false. Both Less(null,
        /// 3) and Great(null, -3) return false.
        /// </summary>
        public static bool Less ( short? aValue1, short? aValue2 ) { return aValue1 < aValue2; }
        public static bool Great ( short? aValue1, short? aValue2 ) { return aValue1 > aValue2; }
        public static bool LessEqual ( short? aValue1, short? aValue2 ) { return aValue1 <= aValue2; }
        public static bool GreatEqual ( short? aValue1, short? aValue2 ) { return aValue1 >= aValue2; }
        /// <summary>
        /// Equality is the exception: Equal(null, null) is true, while NonEqual(null, 0) is also
        /// true.
        /// </summary>
        public static bool Equal ( short? aValue1, short? aValue2 ) { return aValue1 == aValue2; }
        public static bool NonEqual ( short? aValue1, short? aValue2 ) { return aValue1 != aValue2; }

        /// <summary>
        /// Each null is read as 0, so a null falls between negatives and positives.
        /// Less_Denulled(null, 5) is true but Less_Denulled(null, -3) is false.
        /// </summary>
        public static bool Less_Denulled ( short? aValue1, short? aValue2 ) { return aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault(); }
        public static bool Great_Denulled ( short? aValue1, short? aValue2 ) { return aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault(); }
        public static bool LessEqual_Denulled ( short? aValue1, short? aValue2 ) { return aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault(); }
        public static bool GreatEqual_Denulled ( short? aValue1, short? aValue2 ) { return aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault(); }
        public static bool Equal_Denulled ( short? aValue1, short? aValue2 ) { return aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault(); }
        public static bool NonEqual_Denulled ( short? aValue1, short? aValue2 ) { return aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault(); }

        /// <summary>
        /// Gives the same -1/0/1 result as Compare after mapping nulls to 0. Compare_Denulled(-2,
        /// null) returns -1.
        /// </summary>
        public static int Compare_Denulled ( short? aValue1, short? aValue2 ) {
            short valueD1	= aValue1.GetValueOrDefault();
            short valueD2	= aValue2.GetValueOrDefault();
            if ( valueD1 < valueD2 )
                return -1;
            if ( valueD1 > valueD2 )
                return 1;
            return 0;
        }

        /// <summary>
        /// Null ranks below every short, including short.MinValue. Less_LeastNull(null, -3) is
        /// true, unlike the Denulled result. Two nulls tie, so Less_LeastNull(null, null) is false.
        /// </summary>
        public static bool Less_LeastNull ( short? aValue1, short? aValue2 ) { return aValue2 != null  &&  ( aValue1 == null || aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault() ); }
        public static bool Great_LeastNull ( short? aValue1, short? aValue2 ) { return aValue1 != null  &&  ( aValue2 == null || aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault() ); }
        public static bool LessEqual_LeastNull ( short? aValue1, short? aValue2 ) { return aValue1 == null  ||  ( aValue2 != null && aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault() ); }
        public static bool GreatEqual_LeastNull ( short? aValue1, short? aValue2 ) { return aValue2 == null  ||  ( aValue1 != null && aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault() ); }
        /// <summary>
        /// Two nulls are equal, but a null never equals a value, not even 0.
        /// </summary>
        public static bool Equal_LeastNull ( short? aValue1, short? aValue2 ) { return aValue1 != null ?  aValue2 != null && aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault()  :  aValue2 == null; }
        public static bool NonEqual_LeastNull ( short? aValue1, short? aValue2 ) { return aValue1 != null ?  aValue2 == null  ||  aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault()  :  aValue2 != null; }

        /// <summary>
        /// Gives a total order with null lowest, so a sort with it puts nulls ahead of all
        /// negatives.
        /// </summary>
        public static int Compare_LeastNull ( short? aValue1, short? aValue2 ) {
            if ( aValue1 != null ) {
                if ( aValue2 != null ) {
                    short valueD1	= aValue1.GetValueOrDefault();
                    short valueD2	= aValue2.GetValueOrDefault();
                    if ( valueD1 < valueD2 )
                        return -1;
                    if ( valueD1 > valueD2 )
                        return 1;
                    return 0;
                }
                // Only aValue1 has a value, so it outranks the null aValue2.
                return 1;
            }
            // aValue1 is null at this point: a present aValue2 is greater, and two nulls tie.
            if ( aValue2 != null )
                return -1;
            return 0;
        }







        /// <summary>
        /// A plain short cannot be null, so IsNull is constantly false and IsNullOrEmpty matches
        /// IsEmpty. Denull returns its input unchanged.
        /// </summary>
        public static bool IsNullOrEmpty ( short aValue1 ) { return aValue1 == 0; }
        public static bool IsNull ( short aValue1 ) { return false; }
        public static bool IsEmpty ( short aValue1 ) { return aValue1 == 0; }
        public static short Denull ( short aValue1 ) { return aValue1; }

        /// <summary>
        /// Returns true for null and for 0. IsEmpty_Nullable below returns true only for a present
        /// 0.
        /// </summary>
        public static bool IsNullOrEmpty_Nullable ( short? aValue1 ) { return aValue1.GetValueOrDefault() == 0; }
        public static bool IsNull_Nullable ( short? aValue1 ) { return aValue1 == null; }
        public static bool IsEmpty_Nullable ( short? aValue1 ) { return aValue1 != null  &&  aValue1.GetValueOrDefault() == 0; }
        /// <summary>
        /// The result is never null, because a null input becomes 0.
        /// </summary>
        public static short? Denull_Nullable ( short? aValue1 ) { return aValue1.GetValueOrDefault(); }



    }
}
