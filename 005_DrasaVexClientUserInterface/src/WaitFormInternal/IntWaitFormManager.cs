/*
 * Keeps a static stack of wait states and drives a single DevExpress splash wait form from
 * whichever state is on top. Push and Pop call ChangeState, which opens the form when the new top
 * needs it and closes it when not. ChangeState then copies the top's caption, subcaption and
 * cancel visibility into the static fields and, if the form is open, into the form. With an empty
 * stack, a fixed bottom state acts as the top. The first pushed state needing the form and the
 * first cancellable one are tracked, and pushing the latter resets the cancel-pressed flag.
 */
using System.Linq;
using DevExpress.XtraSplashScreen;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;

namespace DrasaVex.Client.UserInterface.WaitFormInternal
{
  internal static class IntWaitFormManager
  {
    #region Fields

    private static readonly XStack<WaitStateKeeper> fStates = new XStack<WaitStateKeeper>();
    /// <summary>
    /// Returned by SafeTop for an empty stack, so popping the last state still hands ChangeState a
    /// target to apply.
    /// </summary>
    private static readonly WaitStateKeeper fBottomState = new WaitStateKeeper(EnWaitType.None, false, false, null, null, false);

    private static string fCaption = null;
    private static string fSubCaption = null;

    private static bool fIsFormOpen = false;
    /// <summary>
    /// Set only while unset, and cleared only when that same object is popped. IsWaitFormActive
    /// reports it, independent of whether the form is currently shown.
    /// </summary>
    private static WaitStateKeeper fFirstActiveItem = null;
    private static WaitStateKeeper fFirstCancellableItem = null;

    private static bool fCancelVisible = false;
    private static bool fIsCancelPressed = false;

    #endregion Fields

    #region Public properties

    public static bool IntIsCancelPressed
    {
      get { return fIsCancelPressed; }
      set { fIsCancelPressed = value; }
    }

    public static bool CancelVisible
    {
      get { return fCancelVisible; }
    }

    #endregion Public properties

    #region Public methods

    /// <summary>
    /// The first-item tracking is updated before ChangeState, so its reference check can match this
    /// state and reset the cancel flag on this push.
    /// </summary>
    public static void Push(WaitStateKeeper aState)
    {
      WaitStateKeeper oldState = SafeTop();
      fStates.Push(aState);
      if (fFirstActiveItem == null && aState.NeedsFormVisible())
        fFirstActiveItem = aState;
      if (fFirstCancellableItem == null && aState.IsCancelVisible)
        fFirstCancellableItem = aState;

      ChangeState(oldState, aState, true);
    }

    /// <summary>
    /// Removes the current top and is a no-op on an empty stack. Tracked references are dropped
    /// after ChangeState, and only when the popped object is the tracked one.
    /// </summary>
    public static void Pop(WaitStateKeeper aState)
    {
      if (fStates.Count() == 0) return;

      WaitStateKeeper oldItem = fStates.Pop();

      WaitStateKeeper newTop = SafeTop();
      ChangeState(oldItem, newTop, false);

      if (fFirstCancellableItem != null && ReferenceEquals(fFirstCancellableItem, oldItem)) fFirstCancellableItem = null;
      if (fFirstActiveItem != null && ReferenceEquals(fFirstActiveItem, oldItem)) fFirstActiveItem = null;
    }

    #endregion Public methods

    #region Private methods

    private static WaitStateKeeper SafeTop()
    {
      return fStates.Count() == 0 ? fBottomState : fStates.Top;
    }

    /// <summary>
    /// The form is shown or closed only when the need changes. For example, pushing A (needs the
    /// form) opens it with A's fade setting. Pushing B (does not) closes it, and popping B reopens
    /// it for A without fading, since fading applies only on push.
    /// </summary>
    private static void ChangeState(WaitStateKeeper aOld, WaitStateKeeper aNew, bool aIsPushing)
    {
      bool wasFormOpen = fIsFormOpen;
      bool needFormOpen = aNew.NeedsFormVisible();

      if (wasFormOpen != needFormOpen)
      {
        if (needFormOpen)
        {
          bool neededFaded = aIsPushing ? aNew.FadeOnStart : false;
          bool neededCanKill = false;
          SplashScreenManager.ShowForm(typeof (OiWaitForm), neededFaded, neededCanKill);
          fIsFormOpen = true;
        }
        else
        {
          SplashScreenManager.CloseForm(false/*aFadeClose*/);
          fIsFormOpen = false;
          fCancelVisible = aNew.IsCancelVisible;
        }
      }

      fCaption = aNew.Caption;
      fSubCaption = aNew.SubCaption;

      if (aIsPushing && aNew.IsCancelVisible && ReferenceEquals(aNew, fFirstCancellableItem))
        fIsCancelPressed = false;

      if (fIsFormOpen)
      {
        fCancelVisible = aNew.IsCancelVisible;
        SplashScreenManager.Default.SendCommand(OiWaitForm.WaitFormCommand.SetCancelButtonProps, new OiWaitForm.CancelButtonProps
        {
          Visible = aNew.IsCancelVisible,
        });
        SplashScreenManager.Default.SetWaitFormCaption(fCaption);
        SplashScreenManager.Default.SetWaitFormDescription(fSubCaption);
      }
    }

    /// <summary>
    /// Writes always update the field but reach the form only while it is open. The next
    /// ChangeState overwrites it with the top state's caption.
    /// </summary>
    public static string Caption
    {
      get { return fCaption; }
      set
      {
        fCaption = value;
        if (fIsFormOpen)
        {
          SplashScreenManager.Default.SetWaitFormCaption(fCaption);
        }
      }
    }

    public static string SubCaption
    {
      get { return fSubCaption; }
      set
      {
        fSubCaption = value;
        if (fIsFormOpen)
        {
          SplashScreenManager.Default.SetWaitFormDescription(fSubCaption);
        }
      }
    }

    public static bool IsWaitFormActive()
    {
      return fFirstActiveItem != null;
    }

    public static bool IsWaitFormVisible()
    {
      return fIsFormOpen;
    }

    public static void BringToTop()
    {
      if (fIsFormOpen)
        SplashScreenManager.Default.SendCommand(OiWaitForm.WaitFormCommand.BringTop, null);
    }

    /// <summary>
    /// The reset command is sent to an open form whatever value is passed.
    /// </summary>
    public static void SetIsCancelPressed(bool aValue)
    {
      fIsCancelPressed = aValue;
      if (fIsFormOpen)
        SplashScreenManager.Default.SendCommand(OiWaitForm.WaitFormCommand.ResetIsCancelButtonPressed, null);
    }

    #endregion Private methods
  }
}
