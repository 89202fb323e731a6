using DrasaVex.Client.Main.Controller.Calculate.Enums;
using System;

namespace DrasaVex.Client.Main.Controller.Calculate.Context
{
  /// <summary>
  /// Объект контекстной переменной.
  /// </summary>
  public class B2CalculateContext
  {
    /// <summary>
    /// Описание из контекста.
    /// </summary>
    public string Caption;

    /// <summary>
    /// Тип контекстной переменной.
    /// </summary>
    public int ContextType;

    /// <summary>
    /// Имя контекста.
    /// </summary>
    public string Context;

    /// <summary>
    /// Ключ ссылки.
    /// </summary>
    public string Link;

    /// <summary>
    /// Тип функции.
    /// </summary>
    public FunctionTypeEnum ValueType;

    /// <summary>
    /// Значение.
    /// </summary>
    public object Value; // Значение контекста.

    /// <summary>
    /// Статический параметр.
    /// </summary>
    public bool IsStatic;
  }
}
