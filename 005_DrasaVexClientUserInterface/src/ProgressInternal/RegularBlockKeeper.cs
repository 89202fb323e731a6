/*
 * Adapts one progress block control on a progress form to IProgressBlock. It forwards caption,
 * subcaption, position and bar visibility to the control, and stop-button state to the form.
 * Sub-blocks are requested from the form, or are stubs when no form is attached. Disposal returns
 * the slot identified by Index to the form, once only. Form and Block are assigned from outside.
 * The caption, position and appearance members use Block directly, while the stop members return
 * false once Form is null.
 */
using System;

namespace DrasaVex.Client.UserInterface.ProgressInternal
{
  public class RegularBlockKeeper : IProgressBlock
  {
    public int Index;
    public ProgressForm Form;
    public ProgressBlockControl Block;

    /// <summary>
    /// Set on the first disposing call, so a second Dispose does not call DeallocateBlock again for
    /// the same Index.
    /// </summary>
    private bool fIsDisposed;

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Work happens only on the disposing path. Block is dropped and the form's slot is released
    /// before Form is cleared, so the stop members report false afterwards.
    /// </summary>
    protected virtual void Dispose(bool aDisposing)
    {
      if (aDisposing)
      {
        if (!fIsDisposed)
        {
          fIsDisposed = true;

          Block = null;

          if (Form != null)
          {
            Form.DeallocateBlock(Index);
          }
          Form = null;
        }
      }
    }

    bool IProgressBlock.IsStub { get { return false; } }

    #region Implementation of IProgressBlock

    /// <summary>
    /// The form allocates the sub-block with this block as parent. Without a form, the stub keeps
    /// this block so its InvokeInMainThread still marshals through here.
    /// </summary>
    private IProgressBlock AllocateSubBlock()
    {
      return Form != null ? Form.AllocateBlock(this) : new StubProgressBlock(this);
    }

    /// <summary>
    /// The sub-block lives only while the action runs and is disposed by the using block, even if
    /// the action throws.
    /// </summary>
    void IProgressBlock.ExecuteSubAction(Action<IProgressBlock> aProgressAction, string aInitialCaption)
    {
      using (IProgressBlock next = AllocateSubBlock())
      {
        aProgressAction(next);
      }
    }

    /// <summary>
    /// Projection is done by ProgressManager with this block as the parent, which saves and
    /// restores this block's captions and stop state around the call.
    /// </summary>
    void IProgressBlock.ExecuteProjected(Action<IProgressBlock> aSubAction, double aRangeStart, double aRangeEnd, ProjectedCaption aCaptionProjectionType)
    {
      ProgressManager.ExecuteProjected(aSubAction, this, aRangeStart, aRangeEnd, aCaptionProjectionType);
    }

    /// <summary>
    /// A negative row count keeps the control's current visibility and row count, zero hides that
    /// line, and a positive count shows it with that many rows. For example, (true, -1, 2) leaves
    /// the caption as it is and shows a two-row subcaption.
    /// </summary>
    void IProgressBlock.SetAppearance(bool aIsProgressBar, int aCaptionRowsCount, int aSubCaptionRowsCount)
    {
      bool neededCaptionVisible;
      int neededCaptionRowsCount;
      if (aCaptionRowsCount < 0)
      {
        neededCaptionVisible = Block.XCaptionVisible;
        neededCaptionRowsCount = Block.XCaptionRowsCount;
      }
      else
      {
        neededCaptionVisible = aCaptionRowsCount > 0;
        neededCaptionRowsCount = aCaptionRowsCount;
      }

      bool neededSubCaptionVisible;
      int neededSubCaptionRowsCount;
      if (aSubCaptionRowsCount < 0)
      {
        neededSubCaptionVisible = Block.XSubCaptionVisible;
        neededSubCaptionRowsCount = Block.XSubCaptionRowsCount;
      }
      else
      {
        neededSubCaptionVisible = aSubCaptionRowsCount > 0;
        neededSubCaptionRowsCount = aSubCaptionRowsCount;
      }

      Block.SetAppearance(neededCaptionVisible, neededCaptionRowsCount,
                          neededSubCaptionVisible, neededSubCaptionRowsCount,
                          aIsProgressBar);

      // After the layout change, the form is told to activate this block by its Index.
      Form.ActivateBlock(Index);
    }

    bool IProgressBlock.IsProgressBarVisible
    {
      get { return Block.XProgressBarVisible; }
      set { Block.XProgressBarVisible = value; }
    }
    string IProgressBlock.Caption
    {
      get { return Block.CaptionText; }
      set { Block.CaptionText = value; }
    }
    string IProgressBlock.SubCaption
    {
      get { return Block.SubCaptionText; }
      set { Block.SubCaptionText = value; }
    }

    double IProgressBlock.Position
    {
      get { return Block.ProgressValue; }
      set { Block.ProgressValue = value; }
    }

    bool IProgressBlock.StopVisible { get { return Form != null && Form.IsStopVisible; } }
    bool IProgressBlock.StopEnabled
    {
      get { return Form != null && Form.IsStopEnabled; }
      set { if (Form != null) Form.IsStopEnabled = value; }
    }
    bool IProgressBlock.IsStopPressed(bool aDoEvents)
    {
      return Form != null && Form.IsStopPressed();
    }

    /// <summary>
    /// If called off the form's thread, the action runs there through a synchronous Invoke.
    /// Otherwise, or without a form, it runs inline.
    /// </summary>
    void IProgressBlock.InvokeInMainThread(Action aAction)
    {
      if (Form != null && Form.InvokeRequired)
        Form.Invoke(aAction);
      else
        aAction();
    }

    #endregion Implementation of IProgressBlock
  }
}
