/*
 * Runs a callback now or defers it: Suspend and Unsuspend nest through a counter, DoAction runs
 * the action at once when the count is zero or below and otherwise marks it pending, and the
 * Unsuspend that brings the count back to zero runs a pending action once. ForcedDoAction ignores
 * suspension.
 */
using System;

namespace DrasaVex.CoreLib
{
  public struct SuspendableAction
  {
    private int fSuspendCount;
    private bool fIsPendingAction;
    private Action fAction;
    
    public SuspendableAction(Action aAction)
    {
      fSuspendCount = 0;
      fIsPendingAction = false;
      fAction = aAction;
    }

    public void Suspend()
    {
      fSuspendCount++;
    }
    
    public void Unsuspend()
    {
      fSuspendCount--; 
      
      // Several DoAction calls made while suspended collapse into this single run.
      if((fSuspendCount == 0) && fIsPendingAction)
      {
        fIsPendingAction = false;
        if(fAction != null)
          fAction();
      }
    }
    
    public bool IsSuspended()
    {
      return fSuspendCount > 0;
    }
    
    public void DoAction()
    {
      if(fSuspendCount <= 0)
      {
        fIsPendingAction = false;
        if(fAction != null)
          fAction();
      }
      else
      {
        fIsPendingAction = true;
      }
    }
    
    public void ForcedDoAction()
    {
      fIsPendingAction = false;
      if(fAction != null)
        fAction();
    }
    
    public void SetAction(Action aNewAction)
    {
      fAction = aNewAction;
    }
  }
}
