/*
 * Gives callers a static entry point to the wait form. Show and Hide each build a WaitStateKeeper,
 * start it at once and return it. Disposing the returned keeper pops it off IntWaitFormManager,
 * which undoes that request. The remaining members read or set shared state in IntWaitFormManager.
 */
using System.Windows.Forms;
using DrasaVex.Client.UserInterface.WaitFormInternal;

namespace DrasaVex.Client.UserInterface
{
  public static class WaitFormManager
  {
    public static IWaitStateKeeper Show(string aCaption, string aSubCaption = null, EnWait aFlags = 0)
    {
      var _vlIsCancelVisible = false;
      // ShowCancelBtn is checked first, so a flags value of 12 (both ShowCancelBtn and
      // HideCancelBtn) shows the button. If neither flag is set, the button keeps its current
      // visibility.
      if ((aFlags & EnWait.ShowCancelBtn) != 0)
        _vlIsCancelVisible = true;
      else if ((aFlags & EnWait.HideCancelBtn) != 0)
        _vlIsCancelVisible = false;
      else
        _vlIsCancelVisible = IntWaitFormManager.CancelVisible; // остается, как прежде

      var _vlUsesImageFadeIn = true;
      // Fade-in is on unless DontUseFadeIn is set without UseFadeIn.
      if ((aFlags & EnWait.UseFadeIn) != 0)
        _vlUsesImageFadeIn = true;
      else if ((aFlags & EnWait.DontUseFadeIn) != 0)
        _vlUsesImageFadeIn = false;
      else
        _vlUsesImageFadeIn = true; // как прежде

      var _vlResult = new WaitStateKeeper(EnWaitType.Show, _vlUsesImageFadeIn, false, aCaption, aSubCaption, _vlIsCancelVisible);
      _vlResult.Start();
      return _vlResult;
    }

    public static IWaitStateKeeper Hide()
    {
      // The keeper has no captions and keeps the current cancel visibility. Its Hide type makes
      // NeedsFormVisible return false.
      var _vlResult = new WaitStateKeeper(EnWaitType.Hide, false, false, null, null, IntWaitFormManager.CancelVisible);
      _vlResult.Start();
      return _vlResult;
    }

    /// <summary>
    /// Возвращает значение, показывающее, была ли нажата кнопка "Отмена"
    /// </summary>
    public static bool IsCancelPressed
    {
      get
      {
        return IntWaitFormManager.IntIsCancelPressed;
      }
    }

    public static bool CancelVisible
    {
      get
      {
        return IntWaitFormManager.CancelVisible;
      }
    }

    /// <summary>
    /// Выводит наверх окно waitForm, если оно открыто
    /// </summary>
    public static void BringToTop()
    {
      IntWaitFormManager.BringToTop();
    }

    /// <summary>
    /// Устанавливает состояния кнопки "Отмена"
    /// </summary>
    public static void SetIsCancelPressed(bool aValue)
    {
      IntWaitFormManager.SetIsCancelPressed(aValue);
    }
  }
}
