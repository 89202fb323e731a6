using System;
using System.Linq.Expressions;

namespace DrasaVex.CoreLib.Meta {
  /// <summary>
  /// Генератор лямбда-выражения () => (TNullable)null для последующей
  /// компиляции в делегат и использования для корректной инициализации
  /// полей статических классов.
  /// </summary>
  public static class NullableNull<TNullable> {
    /// <summary>
    /// Генератор выражения NULL для TNullable.
    /// </summary>
    /// <returns>Скомпилированный делегат, возвращающий null.</returns>
    private static Func<TNullable> CreateNull() {
      // Builds a constant null of TNullable and compiles it; Expression.Constant throws at type
      // initialization if TNullable cannot hold null, such as a plain value type, so only
      // reference or Nullable types work here.
      return Expression.Lambda<Func<TNullable>>(
        Expression.Constant(null, typeof(TNullable))
        ).Compile();
    }

    #region Значения

    ///<summary>
    /// Значение null типа TNullable.
    ///</summary>
    ///<example>
    ///     <![CDATA[
    /// public static class GlobalConstants { 
    ///   public static readonly Nullable<int> A = NullableNull<int?>.Value; 
    /// } 
    /// ]]>
    ///</example>
    public static readonly TNullable Value = CreateNull()();

    #endregion Значения
  }
}
