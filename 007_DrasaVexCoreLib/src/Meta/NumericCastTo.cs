using System;
using System.Linq.Expressions;

namespace DrasaVex.CoreLib.Meta {
  /// <summary>
  /// Class NumericCastTo.
  /// </summary>
  /// <typeparam name="TTo">The type of to.</typeparam>
  public static class NumericCastTo<TTo> {
    /// <summary>
    /// Tos the with cast.
    /// </summary>
    /// <typeparam name="TFrom">The type of the from.</typeparam>
    /// <param name="aValue">A value.</param>
    /// <returns>TTo.</returns>
    public static TTo From<TFrom>(TFrom aValue)
      where TFrom : struct {
        // Checked conversion: an out-of-range value throws OverflowException, for example 300 to
        // byte.
        return Cache<TFrom>.Caster(aValue);
    }      
    /// <summary>
    /// Tos the with unchecked cast.
    /// </summary>
    /// <typeparam name="TFrom">The type of the from.</typeparam>
    /// <param name="aValue">A value.</param>
    /// <returns>TTo.</returns>
    public static TTo UncheckedFrom<TFrom>(TFrom aValue)
      where TFrom : struct {
        // Unchecked conversion keeps the low bits instead of throwing, for example 300 to byte
        // gives 44.
        return Cache<TFrom>.UncheckedCaster(aValue);
    }
    /// <summary>
    /// Tos the with cast.
    /// </summary>
    /// <typeparam name="TFrom">The type of the from.</typeparam>
    /// <param name="aValue">A value.</param>
    /// <returns>TTo.</returns>
    public static TTo From<TFrom>(Nullable<TFrom> aValue) 
      where TFrom : struct {
        // A Nullable without a value maps to default(TTo) rather than throwing, so null int?
        // becomes 0 for numeric TTo.
        if (aValue.HasValue)
          return Cache<TFrom>.Caster(aValue.Value);
        else 
          return default(TTo);
    }      
    /// <summary>
    /// Tos the with unchecked cast.
    /// </summary>
    /// <typeparam name="TFrom">The type of the from.</typeparam>
    /// <param name="aValue">A value.</param>
    /// <returns>TTo.</returns>
    public static TTo UncheckedFrom<TFrom>(Nullable<TFrom> aValue)
      where TFrom : struct {
        if (aValue.HasValue)
          return Cache<TFrom>.UncheckedCaster(aValue.Value);
        else
          return default(TTo);
    }
    /// <summary>
    /// Tos the of any unchecked.
    /// </summary>
    /// <typeparam name="TFrom">The type of the from.</typeparam>
    /// <param name="aValue">A value.</param>
    /// <returns>TTo.</returns>
    public static TTo FromAnyValued<TFrom>(TFrom aValue)
    {
      // No struct constraint, so TFrom may be a reference type; a null reference passed here goes
      // straight into the compiled converter.
      return Cache<TFrom>.Caster(aValue);
    }

    /// <summary>
    /// Преобразование значения любого типа <c>TFrom</c> с проверкой на <c>null</c>.
    /// В случае <c>null</c> для <c>aValue</c> возвращается значение по умолчанию
    /// <c>default(TTo)</c>.
    /// </summary>
    /// <typeparam name="TFrom"></typeparam>
    /// <param name="aValue"></param>
    /// <returns></returns>
    public static TTo FromAnyNullable<TFrom>(TFrom aValue) {
      // For a value-type TFrom this comparison is always true, so only references and empty
      // Nullables take the default branch.
      if (aValue != null)  
        return Cache<TFrom>.Caster(aValue);
      return default(TTo);
    }


    /// <summary>
    /// Lowerer of type cast functions.
    /// </summary>
    /// <typeparam name="TFrom">Source type.</typeparam>
    private static class Cache<TFrom> {
      /// <summary>
      /// Generates a new instance of <see cref="Func{TFrom,TTo}"/>.
      /// </summary>
      /// <param name="aCheckOverflow">if set to <c>true</c> [a check overflow].</param>
      /// <returns>Func{TFrom,TTo}.</returns>
      private static Func<TFrom, TTo> CreateCaster(bool aCheckOverflow) {
        // Each TFrom/TTo pair builds and compiles its two converters once, when the nested class
        // is first used, and reuses them afterwards.
        ParameterExpression param = Expression.Parameter(typeof(TFrom));
        // Expression.Convert and ConvertChecked throw InvalidOperationException when no conversion
        // exists between the types, so an unsupported pair fails on first use, during type
        // initialization of the cache.
        UnaryExpression cast = aCheckOverflow
          ? Expression.ConvertChecked(param, typeof(TTo))
          : Expression.Convert(param, typeof(TTo));

        LambdaExpression lambda = Expression.Lambda
                                  <Func<TFrom, TTo>>(cast, param);

        return (Func<TFrom, TTo>)lambda.Compile();
      }


      /// <summary>
      /// Checked type cast function.
      /// </summary>
      public static readonly Func<TFrom, TTo> Caster = CreateCaster(true);

      /// <summary>
      /// Unchecked type cast function.
      /// </summary>
      public static readonly Func<TFrom, TTo> UncheckedCaster =
        CreateCaster(false);
    }
  }
}
