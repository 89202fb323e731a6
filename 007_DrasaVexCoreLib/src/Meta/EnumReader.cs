/*
 * Maps integers, or strings holding integers, to members of enum T and rejects values the enum
 * does not define. The static constructor reads T's values once into a sorted int array. Each
 * lookup binary-searches that array and casts only on a hit, otherwise returning the caller's
 * default or null. For a T that is not an enum the array stays null, so every lookup misses.
 */
using System;
namespace DrasaVex.CoreLib.Meta
{
    public class EnumReader<T> where T : struct
    {
        static readonly Type fTypeInfo;
        static readonly int[] fIntValues;
        static EnumReader()
        {
            fTypeInfo = typeof(T);
            if (fTypeInfo.IsEnum)
                fIntValues = BuildIntValues();
        }
        public static T IntToEnum(int aValue, T aDefault)
        {
            // Example: for an enum with values 0, 1 and 5, IntToEnum(5, d) returns member 5, while
            // IntToEnum(2, d) returns d.
            if (fIntValues != null)
            {
                var pos = Array.BinarySearch(fIntValues, aValue);
                if (pos >= 0)
                    return NumericCastTo<T>.From(aValue);
            }
            return aDefault;
        }
        public static T StrToEnum(string aValue, T aDefault)
        {
            if (Stuff.IsNullOrEmpty(aValue))
                return aDefault;
            if (!Stable.TryStrToInt(aValue, out int val))
                return aDefault;
            return IntToEnum(val, aDefault);
        }
        public static T? IntToNuEnum(int aValue)
        {
            if (fIntValues != null)
            {
                var pos = Array.BinarySearch(fIntValues, aValue);
                if (pos >= 0)
                    return NumericCastTo<T>.From(aValue);
            }
            return null;
        }
        public static T? IntToNuEnum(int? aValue)
        {
            if (!aValue.HasValue)
                return null;
            return IntToNuEnum(aValue.Value);
        }
        public static T? StrToNuEnum(string aValue)
        {
            if (Stuff.IsNullOrEmpty(aValue))
                return null;
            if (!Stable.TryStrToInt(aValue, out int val))
                return null;
            return IntToNuEnum(val);
        }
        /// <summary>
        /// Sorting is what makes the binary search valid. Duplicate values from aliased members do
        /// no harm to it.
        /// </summary>
        private static int[] BuildIntValues()
        {
            var fullArr = Enum.GetValues(fTypeInfo);
            if (fullArr == null) return null;
            var result = new int[fullArr.Length];
            for (var i = 0; i < fullArr.Length; i++)
                result[i] = (int)fullArr.GetValue(i);
            Array.Sort(result);
            return result;
        }
    }
}
