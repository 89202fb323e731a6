using System;
using System.Diagnostics.CodeAnalysis;

namespace DrasaVex.Client.UserInterface
{
  /// <summary>
  /// Интерфейс блока ProgressBlock
  /// </summary>
  public interface IProgressBlock : IDisposable
  {
    /// <summary>
    /// Задает внешний вид в зависимости от того, что нам требуется
    /// </summary>
    /// <param name="aIsProgressBar">true - показывать прогрессБар</param>
    /// <param name="aCaptionRowsCount">количество строк выше прогрессБар</param>
    /// <param name="aSubCaptionRowsCount">количество строк ниже прогрессБар</param>
    void SetAppearance(bool aIsProgressBar, int aCaptionRowsCount = 1, int aSubCaptionRowsCount = 1);

    /// <summary>
    /// Полоска состояния видна?
    /// </summary>
    bool IsProgressBarVisible { get; set; }
    /// <summary>
    /// Строки выше полоски состояния
    /// </summary>
    string Caption { get; set; }
    /// <summary>
    /// Строки ниже полоски состояния
    /// </summary>
    string SubCaption { get; set; }
    /// <summary>
    /// Текущее значение полоски состояния
    /// </summary>
    double Position { get; set; }
    /// <summary>
    /// Кнопка "Прервать" видна?
    /// </summary>
    bool StopVisible { get; }
    /// <summary>
    /// Кнопка "прервать" активная в данный момент?
    /// </summary>
    bool StopEnabled { get; set; }
    /// <summary>
    /// Нажата кнопка "прервать"?
    /// </summary>
    bool IsStopPressed(bool aDoEvents = true);
    /// <summary>
    /// Выполняет действие в подграничном блоке
    /// </summary>
    /// <param name="aSubAction">Действие</param>
    /// <param name="aInitialCaption">Начальное описание</param>
    void ExecuteSubAction(Action<IProgressBlock> aSubAction, string aInitialCaption);
    /// <summary>
    /// Выполняет действие в подграничном блоке
    /// </summary>
    /// <param name="aSubAction">Действие</param>
    /// <param name="aRangeStart">Начальная отметка шкалы в %</param>
    /// <param name="aRangeEnd">Финальная отметка шкалы в %</param>
    /// <param name="aCaptionProjectionType">От какого описания до какового, в каком определяем порцентаж шкалы</param>
    void ExecuteProjected(Action<IProgressBlock> aSubAction, double aRangeStart, double aRangeEnd, ProjectedCaption aCaptionProjectionType = ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption);
    /// <summary>
    /// Выполняет Invoke в главном потоке
    /// </summary>
    /// <param name="aAction">Выполняемое действие</param>
    void InvokeInMainThread(Action aAction);
    /// <summary>
    /// true - означает, что прогрессБар невидимый.
    /// </summary>
    bool IsStub { get; }
  }

  /// <summary>
  /// Picks which texts the projected sub-action's progress is carried into: none, each to its own,
  /// caption into subcaption, or both into subcaption.
  /// </summary>
  public enum ProjectedCaption
  {
    IgnoreCaption_IgnoreSubCaption,
    CaptionToCaption_SubCaptionToSubCaption,
    CaptionToSubCaption_IgnoreSubCaption,
    CaptionPlusSubCaptionToSubCaption,
  }
}
