/*
 * Null-object progress block used where no real block is available. Every setter is discarded,
 * getters return false, null or 0, and stop is never reported as pressed. Sub-actions and
 * projected actions still run, each with a fresh stub carrying the same parent, so nested code
 * only ever sees stubs. The optional parent serves only to marshal InvokeInMainThread, and
 * disposal does nothing.
 */
using System;

namespace DrasaVex.Client.UserInterface.ProgressInternal
{
  /// <summary>Класс для представления объекта, управляющего блоком прогресса (потомка формы прогресса).
  /// Используется для обозначения блока, если он не был доступен.</summary>
  public class StubProgressBlock : IProgressBlock
  {
    #region Fields

    /// <summary>
    /// May be null when the parameterless constructor is used. It is handed unchanged to every stub
    /// created from this one.
    /// </summary>
    private IProgressBlock fParent;

    #endregion Fields

    #region Constructor

    public StubProgressBlock()
    {
    }

    bool IProgressBlock.IsStub { get { return true; } }

    public StubProgressBlock(IProgressBlock aParent)
    {
      fParent = aParent;
    }

    #endregion Constructor

    #region IDisposable implementation

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool aDisposing)
    {
      // Nothing
    }

    #endregion IDisposable implementation

    #region Implementation of IProgressBlock

    /// <summary>
    /// The new stub takes fParent rather than this stub, so nested stubs do not build a chain and
    /// all marshal through the same parent.
    /// </summary>
    private IProgressBlock AllocateSubBlock()
    {
      return new StubProgressBlock(fParent);
    }

    /// <summary>
    /// The action still runs, with a disposable stub, so callers need no separate path for the stub
    /// case.
    /// </summary>
    void IProgressBlock.ExecuteSubAction(Action<IProgressBlock> aProgressAction, string aInitialCaption)
    {
      using (IProgressBlock next = AllocateSubBlock())
      {
        aProgressAction(next);
      }
    }

    void IProgressBlock.SetAppearance(bool aIsProgressBar, int aCaptionRowsCount, int aSubCaptionRowsCount)
    {
      // Nothing;
    }

    bool IProgressBlock.IsProgressBarVisible { get { return false; } set { } }
    string IProgressBlock.Caption { get { return null; } set { } }
    string IProgressBlock.SubCaption { get { return null; } set { } }

    double IProgressBlock.Position { get { return 0; } set { } }

    bool IProgressBlock.StopVisible { get { return false; } }
    bool IProgressBlock.StopEnabled { get { return false; } set { } }
    bool IProgressBlock.IsStopPressed(bool aDoEvents)
    {
      return false;
    }

    void IProgressBlock.ExecuteProjected(Action<IProgressBlock> aSubAction, double aRangeStart, double aRangeEnd, ProjectedCaption aCaptionProjectionType)
    {
      // Поскольку наш корневой прогресс-бар заменен заглушкой, любой под-блок прогресс-бара также будет заглушкой, поэтому нет смысла запускать прогресс-бар в большем диапазоне.
      using (StubProgressBlock next = new StubProgressBlock(fParent))
      {
        aSubAction(next);
      }
    }

    /// <summary>
    /// With a parent, marshalling is the parent's job. Without one, the action runs on the calling
    /// thread.
    /// </summary>
    void IProgressBlock.InvokeInMainThread(Action aAction)
    {
      if (fParent != null)
      {
        fParent.InvokeInMainThread(aAction);
      }
      else
      {
        aAction();
      }
    }

    #endregion Implementation of IProgressBlock
  }
}
