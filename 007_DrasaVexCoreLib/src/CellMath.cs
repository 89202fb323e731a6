/*
 * Arithmetic on nullable numbers where a null operand means "absent" rather than "unknown", so a
 * result is null only when both operands are null. Add and Sub return new values, while IncreaseBy
 * and DecreaseBy update a ref variable in place. The decimal forms can also round with Math.Round
 * when given a decimal count other than the cNoRound sentinel.
 */
using System;
namespace DrasaVex.CoreLib
{
    public static class CellMath
    {
        /// <summary>
        /// Sentinel that means "do not round". Any other count goes to Math.Round, which accepts
        /// only 0 to 28 decimals for decimal.
        /// </summary>
        private const int cNoRound = -1000;
        /// <summary>
        /// Example: Add(1.25m, 1.0m, 1) gives Math.Round(2.25m, 1) = 2.2, because Math.Round
        /// without a mode rounds midpoints to even. When one operand is null, the other is returned
        /// and rounded the same way.
        /// </summary>
        public static decimal? Add(decimal? aValue1, decimal? aValue2, int aRoundDecimals = cNoRound)
        {
            if (aRoundDecimals == cNoRound)
            {
                if (aValue1.HasValue && aValue2.HasValue) return aValue1.Value + aValue2.Value;
                if (aValue1.HasValue) return aValue1.Value;
                if (aValue2.HasValue) return aValue2.Value;
            }
            else
            {
                if (aValue1.HasValue && aValue2.HasValue) return Math.Round(aValue1.Value + aValue2.Value, aRoundDecimals);
                if (aValue1.HasValue) return Math.Round(aValue1.Value, aRoundDecimals);
                if (aValue2.HasValue) return Math.Round(aValue2.Value, aRoundDecimals);
            }
            return null;
        }
        /// <summary>
        /// The integer forms never round, and overflow of the sum follows the build's checked or
        /// unchecked setting.
        /// </summary>
        public static int? Add(int? aValue1, int? aValue2)
        {
            if (aValue1.HasValue && aValue2.HasValue) return aValue1.Value + aValue2.Value;
            if (aValue1.HasValue) return aValue1.Value;
            if (aValue2.HasValue) return aValue2.Value;
            return null;
        }
        public static long? Add(long? aValue1, long? aValue2)
        {
            if (aValue1.HasValue && aValue2.HasValue) return aValue1.Value + aValue2.Value;
            if (aValue1.HasValue) return aValue1.Value;
            if (aValue2.HasValue) return aValue2.Value;
            return null;
        }

        /// <summary>
        /// A lone second operand comes back negated, as if the missing first were zero: Sub(null,
        /// 5) gives -5, while Sub(5, null) gives 5.
        /// </summary>
        public static decimal? Sub(decimal? aValue1, decimal? aValue2, int aRoundDecimals = cNoRound)
        {
            if (aRoundDecimals == cNoRound)
            {
                if (aValue1.HasValue && aValue2.HasValue) return aValue1.Value - aValue2.Value;
                if (aValue1.HasValue) return aValue1.Value;
                if (aValue2.HasValue) return -aValue2.Value;
            }
            else
            {
                if (aValue1.HasValue && aValue2.HasValue) return Math.Round(aValue1.Value - aValue2.Value, aRoundDecimals);
                if (aValue1.HasValue) return Math.Round(aValue1.Value, aRoundDecimals);
                if (aValue2.HasValue) return Math.Round(-aValue2.Value, aRoundDecimals);
            }
            return null;
        }
        public static int? Sub(int? aValue1, int? aValue2)
        {
            if (aValue1.HasValue && aValue2.HasValue) return aValue1.Value - aValue2.Value;
            if (aValue1.HasValue) return aValue1.Value;
            if (aValue2.HasValue) return -aValue2.Value;
            return null;
        }
        public static long? Sub(long? aValue1, long? aValue2)
        {
            if (aValue1.HasValue && aValue2.HasValue) return aValue1.Value - aValue2.Value;
            if (aValue1.HasValue) return aValue1.Value;
            if (aValue2.HasValue) return -aValue2.Value;
            return null;
        }

        /// <summary>
        /// This is an extension on a ref variable, so x.IncreaseBy(y) changes x itself. A null x
        /// takes y's value. A null y leaves x untouched when not rounding, but the rounding branch
        /// still rounds x.
        /// </summary>
        public static void IncreaseBy(this ref decimal? aValue1, decimal? aValue2, int aRoundDecimals = cNoRound)
        {
            if (aRoundDecimals == cNoRound)
            {
                if (aValue1.HasValue && aValue2.HasValue)
                {
                    aValue1 = aValue1.Value + aValue2.Value;
                    return;
                }
                if (aValue2.HasValue)
                {
                    aValue1 = aValue2.Value;
                    return;
                }
            }
            else
            {
                if (aValue1.HasValue && aValue2.HasValue)
                {
                    aValue1 = Math.Round(aValue1.Value + aValue2.Value, aRoundDecimals);
                    return;
                }
                if (aValue1.HasValue)
                {
                    aValue1 = Math.Round(aValue1.Value, aRoundDecimals);
                    return;
                }
                if (aValue2.HasValue)
                {
                    aValue1 = Math.Round(aValue2.Value, aRoundDecimals);
                    return;
                }
            }
        }
        /// <summary>
        /// The addend cannot be null here, so x always ends up holding a value: x + y, or just y
        /// when x was null, rounded when asked.
        /// </summary>
        public static void IncreaseBy(this ref decimal? aValue1, decimal aValue2, int aRoundDecimals = cNoRound)
        {
            if (aRoundDecimals == cNoRound)
            {
                if (aValue1.HasValue) { aValue1 = aValue1.Value + aValue2; return; }
                aValue1 = aValue2;
                return;
            }
            if (aValue1.HasValue) { aValue1 = Math.Round(aValue1.Value + aValue2, aRoundDecimals); return; }
            aValue1 = Math.Round(aValue2, aRoundDecimals);
        }
        /// <summary>
        /// When y is null, x is left exactly as it was, whether null or not.
        /// </summary>
        public static void IncreaseBy(this ref int? aValue1, int? aValue2)
        {
            if (aValue1.HasValue && aValue2.HasValue) { aValue1 = aValue1.Value + aValue2.Value; return; }
            if (aValue2.HasValue) { aValue1 = aValue2.Value; return; }
        }
        public static void IncreaseBy(this ref int? aValue1, int aValue2)
        {
            if (aValue1.HasValue)
            {
                aValue1 = aValue1.Value + aValue2;
                return;
            }
            aValue1 = aValue2;
            return;
        }
        /// <summary>
        /// This is not an extension, so it is called as CellMath.DecreaseBy(ref x, y). A null x
        /// with a non-null y becomes -y. As in IncreaseBy, a null y only rounds x, and only when a
        /// rounding count is given.
        /// </summary>
        public static void DecreaseBy(ref decimal? aValue1, decimal? aValue2, int aRoundDecimals = cNoRound)
        {
            if (aRoundDecimals == cNoRound)
            {
                if (aValue1.HasValue && aValue2.HasValue) { aValue1 = aValue1.Value - aValue2.Value; return; }
                if (aValue2.HasValue) { aValue1 = -aValue2.Value; return; }
            }
            else
            {
                if (aValue1.HasValue && aValue2.HasValue) { aValue1 = Math.Round(aValue1.Value - aValue2.Value, aRoundDecimals); return; }
                if (aValue1.HasValue) { aValue1 = Math.Round(aValue1.Value, aRoundDecimals); return; }
                if (aValue2.HasValue) { aValue1 = Math.Round(-aValue2.Value, aRoundDecimals); }
            }
        }

        /// <summary>
        /// Lets a caller pass a rounding count straight through: cNoRound returns the value
        /// unchanged, and null stays null.
        /// </summary>
        public static decimal? Round(decimal? aValue, int aRoundDecimals)
        {
            if (aRoundDecimals == cNoRound)
                return aValue;
            if (aValue.HasValue)
                return Math.Round(aValue.Value, aRoundDecimals);
            return null;
        }
    }
}
