/*
 * Converts a value of type TFrom to TTo. The nested Cache<TFrom> builds and compiles a Convert
 * expression once per type pair in its static initializer, and From or UncheckedFrom then call the
 * cached delegate. The checked form throws OverflowException when a number does not fit TTo, while
 * the unchecked one truncates or wraps like an unchecked C# cast, for example 300 to byte gives
 * 44.
 */
using System;
namespace DrasaVex.CoreLib.Meta
{
    public static class CastTo<TTo>
    {
        static class Cache<TFrom>
        {
            static Func<TFrom, TTo> CreateCaster(bool aCheckOverflow)
            {
                var param = System.Linq.Expressions.Expression.Parameter(typeof(TFrom));
                var convert = aCheckOverflow
                    ? System.Linq.Expressions.Expression.ConvertChecked(param, typeof(TTo))
                    : System.Linq.Expressions.Expression.Convert(param, typeof(TTo));
                return System.Linq.Expressions.Expression.Lambda<Func<TFrom, TTo>>(convert, param).Compile();
            }

            public static readonly Func<TFrom, TTo> Caster = CreateCaster(aCheckOverflow: true);
            public static readonly Func<TFrom, TTo> UncheckedCaster = CreateCaster(aCheckOverflow: false);
        }

        public static TTo From<TFrom>(TFrom aValue)
        {
            return Cache<TFrom>.Caster(aValue);
        }

        public static TTo UncheckedFrom<TFrom>(TFrom aValue)
        {
            return Cache<TFrom>.UncheckedCaster(aValue);
        }
    }
}
