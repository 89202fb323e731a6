using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DrasaVex.Client.UserInterface.ProgressInternal;
using static DrasaVex.Client.UserInterface.ProgressInternal.ProgressIterators;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.UserInterface
{
  /// <summary>Класс для запуска операций, сопровождаемых прогресс-баром.
  /// <para>Прогресс-бар состоит из <u>заголовка формы</u>, <u>строки заголовка прогресс-бара</u>, <u>строки подзаголовка прогресс-бара</u> и <u>собственно прогресс-бара</u>. Также форма может быть 
  /// снабжена кнопкой прерывания процесса.</para>
  /// </summary>
  public static class ProgressManager
  {
    /// <summary>
    /// Initial caption used when a caller passes none.
    /// </summary>
    public const string cDefaultInitialCaption = "Подождите ...";

    public static void Execute(Action<IProgressBlock> aProgressAction, string aInitialCaption = cDefaultInitialCaption, Image aImage = null, bool aIsStopVisible = false)
    {
      if (aProgressAction == null)
        return;

      // A setting can turn all progress windows off; the action then still runs, against a stub.
      if (!B2Stuff.IsVvdDisableProgressWindows())
        ProgressForm.StaticExecute(aProgressAction, aInitialCaption, aImage, aIsStopVisible);
      else
        StubExecute(aProgressAction, aInitialCaption, aImage, aIsStopVisible);
    }

    public static void ExecuteForMany(bool aManyCondition, Action<IProgressBlock> aProgressAction, string aInitialCaption = cDefaultInitialCaption, Image aImage = null, bool aIsStopVisible = false)
    {
      if (aProgressAction == null)
        return;

      // Lets callers show a window only for large workloads, for example only when more than one
      // item is processed.
      if (aManyCondition)
        Execute(aProgressAction, aInitialCaption, aImage, aIsStopVisible);
      else
        StubExecute(aProgressAction, aInitialCaption, aImage, aIsStopVisible);
    }

    #region Projected progress

    /// <summary>Запускает вызов своего аргумента внутри интервала прогресс бара, занимая в прогрессе заданный промежуток изменения ползунка.
    /// Если прерывание не было нажато, то ползунок выставляется в конец отведенного участка.</summary>
    /// <param name="aSubAction">Выполняемая операция. Ее аргумент - это блок прогресса.</param>
    /// <param name="aRangeStart">Начальное значение позиции прогресса для <paramref name="aSubAction"/>.</param>
    /// <param name="aRangeEnd">Конечное значение позиции прогресса для <paramref name="aSubAction"/>.</param>
    /// <param name="aParentBlock">Родительский блок прогресса. Если равен null, то запускается внутри обычного прогресс бара.</param>
    /// <param name="aCaptionProjectionType">Способы отображения Caption и SubCaption из дочернего прогресса в родительский.</param>
    public static void ExecuteProjected(Action<IProgressBlock> aSubAction, IProgressBlock aParentBlock, double aRangeStart, double aRangeEnd, ProjectedCaption aCaptionProjectionType)
    {
      // Parent state is saved and restored around the sub-action, so a nested step cannot leave
      // its captions or stop state on the parent.
      if (aParentBlock != null)
      {
        string oldCaption = aParentBlock.Caption;
        string oldSubCaption = aParentBlock.SubCaption;
        bool oldStopEnabled = aParentBlock.StopEnabled;

        // Stop is turned off while the projected part runs and switched back on afterwards.
        aParentBlock.StopEnabled = false;

        aParentBlock.Position = aRangeStart;
        // No try/finally here: if aSubAction throws, the parent keeps the disabled stop and the
        // sub-action's captions.
        using (ProjectedBlockKeeper subBlock = new ProjectedBlockKeeper(aParentBlock, aRangeStart, aRangeEnd, aCaptionProjectionType))
        {
          aSubAction(subBlock);
        }

        // The slider jumps to aRangeEnd unless stop was enabled and pressed, so a stopped run
        // stays where it halted. With range 20..60 and no stop, the parent ends at 60.
        if (!oldStopEnabled || !aParentBlock.IsStopPressed(false))
        {
          aParentBlock.Position = aRangeEnd;
        }

        aParentBlock.StopEnabled = oldStopEnabled;
        aParentBlock.Caption = oldCaption;
        aParentBlock.SubCaption = oldSubCaption;
      }
      else
      {
        // With no parent, runs as a top-level operation with the default caption, and the range is
        // not used.
        Execute(aSubAction);
      }
    }

    /// <summary>Возвращает объект блока прогресса, управляющий одной из областей родительского блока.</summary>
    /// <param name="aParentBlock">Родительский блок.</param>
    /// <param name="aRangeStart">Начальное значение позиции прогресса в родительском блоке.</param>
    /// <param name="aRangeEnd">Конечное значение позиции прогресса в родительском блоке.</param>
    /// <param name="aCaptionProjectionType">Способы отображения Caption и SubCaption из дочернего прогресса в родительский.</param>
    public static IProgressBlock CreateProjected(this IProgressBlock aParentBlock, double aRangeStart, double aRangeEnd, ProjectedCaption aCaptionProjectionType = ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption)
    {
      // Returns a block the caller must dispose, unlike ExecuteProjected, which scopes the block
      // itself.
      return new ProjectedBlockKeeper2(aParentBlock, aRangeStart, aRangeEnd, aCaptionProjectionType);
    }

    #endregion Projected progress

    public static void StubExecute(Action<IProgressBlock> aProgressAction, string aInitialCaption = cDefaultInitialCaption, Image aImage = null, bool aIsStopVisible = false)
    {
      if (aProgressAction == null)
        return;

      // Image, caption and stop flag are accepted only to match Execute; the stub uses none of
      // them.
      using (StubProgressBlock stub = new StubProgressBlock())
      {
        aProgressAction(stub);
      }
    }

    public static IProgressBlock CreateStubProgressBlock(IProgressBlock aParent = null)
    {
      return new StubProgressBlock(aParent);
    }

    public static void EnsureProgressPresent(ref IProgressBlock rProgress)
    {
      // Lets methods take an optional progress argument and then use it without null checks.
      if (rProgress == null)
        rProgress = new StubProgressBlock();
    }

    public static void InvokeInMainThread(Action aAction)
    {
      if (aAction == null)
        return;

      // Uses whichever progress form is current; with none open, the action runs on the calling
      // thread.
      ProgressForm form = ProgressForm.CurrentForm;
      if (form != null)
        form.InvokeInMainThread(aAction);
      else
        aAction();
    }
    /// <summary>Вставляемый в цепь итератор, изменяющий вывод Caption и SubCaption переданного ему аргумента перебора</summary>
    /// <typeparam name="T">Тип параметра.</typeparam>
    /// <param name="aCollection">Перебираемая Коллекция.</param>
    /// <param name="aProgress">Прогресс бар.</param>
    /// <returns>Возвращает итератор, проставляющий в прогрессе перебор аргументов в коллекции.</returns>
    public static IReadOnlyCollection<T> IterateWithProgress<T>(this IReadOnlyCollection<T> aCollection, IProgressBlock aProgress)
    {
      // A null progress returns the collection itself, so adding progress to a loop costs nothing
      // when none is wanted.
      return aProgress == null
        ? aCollection
        : new CollectionIterator<T>(aCollection, aProgress, null);
    }
    /// <summary>Вставляемый в цепь итератор, изменяющий вывод Caption и SubCaption переданного ему аргумента перебора.</summary>
    /// <typeparam name="T">Тип параметра.</typeparam>
    /// <param name="aCollection">Перебираемая коллекция.</param>
    /// <param name="aProgress">Прогресс бар.</param>
    /// <param name="aUserBreakException">Исключение, выбрасываемое при прерывании пользователем.</param>
    /// <returns>Возвращает итератор, проставляющий в прогрессе перебор аргументов в коллекции.</returns>
    public static IReadOnlyCollection<T> IterateWithProgress<T>(this IReadOnlyCollection<T> aCollection, IProgressBlock aProgress, Exception aUserBreakException)
    {
      return aProgress == null
        ? aCollection
        : new CollectionIterator<T>(aCollection, aProgress, aUserBreakException);
    }
    /// <summary>Вставляемый в цепь итератор, проставляющий переданные ему аргументы перебора в своем Caption и SubCaption и отдающий их своему клиенту.</summary>
    /// <typeparam name="T">Тип параметра.</typeparam>
    /// <param name="aCollection">Перебираемая Коллекция.</param>
    /// <param name="aProgress">Прогресс бар.</param>
    /// <param name="aRangeStart">0-я позиция прогресса.</param>
    /// <param name="aRangeEnd">100-я позиция прогресса.</param>
    /// <returns>Коллекция переданных аргументов, перебор которой отображается между заданными 0-й и 100-й позициями прогресса.</returns>
    public static IReadOnlyCollection<T> IterateWithProgressInRange<T>(this IReadOnlyCollection<T> aCollection, IProgressBlock aProgress, double aRangeStart, double aRangeEnd)
    {
      // Progress moves only between aRangeStart and aRangeEnd, leaving the rest of the bar to
      // other steps.
      return aProgress == null
        ? aCollection
        : new CollectionIterator<T>(aCollection, aProgress, null, aRangeStart, aRangeEnd);
    }
    /// <summary>Вставляемый в цепь итератор, проставляющий переданные ему аргументы перебора в своем Caption и SubCaption и отдающий их своему клиенту.</summary>
    /// <typeparam name="T">Тип параметра.</typeparam>
    /// <param name="aCollection">Перебираемая Коллекция.</param>
    /// <param name="aProgress">Прогресс бар.</param>
    /// <param name="aUserBreakException">Исключение, выбрасываемое при прерывании пользователем.</param>
    /// <param name="aRangeStart">0-я позиция прогресса.</param>
    /// <param name="aRangeEnd">100-я позиция прогресса.</param>
    /// <returns>Коллекция переданных аргументов, перебор которой отображается между заданными 0-й и 100-й позициями прогресса.</returns>
    public static IReadOnlyCollection<T> IterateWithProgressInRange<T>(this IReadOnlyCollection<T> aCollection, IProgressBlock aProgress, Exception aUserBreakException, double aRangeStart, double aRangeEnd)
    {
      return aProgress == null
        ? aCollection
        : new CollectionIterator<T>(aCollection, aProgress, aUserBreakException, aRangeStart, aRangeEnd);
    }
    public static IEnumerable<XElement> IterateWithProgress(this IEnumerable<XElement> aXNodes, IProgressBlock aProgress)
    {
      // The sequence is wrapped as a collection, presumably so the iterator can know the count; it
      // may be enumerated before iteration starts.
      return aProgress == null
              ? aXNodes
              : new CollectionIterator<XElement>(new EnumerableToColl<XElement>(aXNodes), aProgress, null);
    }

    #region IterateFilesListWithProgress
    /// <summary>Вставляемый в цепь итератор, обеспечивающий перебор заданных объектов с указанием перебираемого по счету файла.</summary>
    /// <typeparam name="T">Тип перебираемых аргументов.</typeparam>
    /// <param name="aFileItems">Перебираемые аргументы.</param>
    /// <param name="aProgress">Прогресс.</param>
    /// <param name="aGetFileName">Как получить имя файла из аргумента <i>aFileItems</i>.</param>
    /// <returns>Возвращает итератор, проставляющий в прогрессе перебор файлов.</returns>
    public static IEnumerable<TFileProgress<T>> IterateFilesListWithProgress<T>(this IReadOnlyCollection<T> aFileItems, IProgressBlock aProgress, Func<T, string> aGetFileName)
    {
      // Unlike IterateWithProgress, a null progress is rejected here rather than skipped.
      if (aProgress == null)
        throw new ArgumentException("Не указан прогресс-бар для отображения процесса перебора списка файлов.");

      return new FilesListIterator<T>(aProgress, aFileItems, aGetFileName);
    }
    #endregion IterateFilesListWithProgress

    /// <summary>Вставляемый в цепь итератор, изменяющий вывод Caption и SubCaption переданного ему аргумента перебора.</summary>
    /// <typeparam name="T">Тип параметра.</typeparam>
    /// <param name="aFileItems">Перебираемые аргументы.</param>
    /// <param name="aProgress">Прогресс бар.</param>
    /// <param name="aGetItemWeight">Способ получения оценочного объема, занимаемого этим перебором.</param>
    /// <returns>Возвращает итератор, проставляющий в прогрессе длительность обработки аргументов в коллекции.</returns>
    public static IEnumerable<TWeightedProgress<T>> IterateWeightedListWithProgress<T>(this IReadOnlyCollection<T> aFileItems, IProgressBlock aProgress, Func<T, double> aGetItemWeight)
    {
      if (aProgress == null)
        throw new ArgumentException("Не указан прогресс-бар для отображения процесса перебора.");

      // Items advance the bar by their weight share, not by count; weights 1, 3 would move the bar
      // 25% then 75%.
      return new WeightedListIterator<T>(aProgress, aFileItems, aGetItemWeight);
    }
  }

  #region Exceptions

  /// <summary>Класс, используемый для обозначения исключений, перехваченных системой прогресса и сгенерированных в пользовательских процессах прогресса.</summary>
  public class ProgressFormException : Exception
  {
    /// <summary>
    /// Wraps exceptions thrown by user actions inside a progress run, with the original kept as
    /// InnerException.
    /// </summary>
    public ProgressFormException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }

  #endregion Exceptions
}
