/*
 * Loads a PfrPersonEdit record in the background and debounces rapid requests. Each new request
 * overwrites fWaitingID, and only one loop runs, while State is Loading. The loop fetches only if
 * no newer id arrives during Delay, and keeps a result only if none arrives during the fetch.
 * StateChanged fires when loading starts and ends, and RecordLoaded follows the final StateChanged
 * after a successful load.
 */
using System;
using System.Threading.Tasks;

using DrasaVex.CoreLib;
using DrasaVex.Domain.PfrPerson.Edit;

namespace DrasaVex.Client.Main.Pfr.Utils
{
  internal class PfrPersonAsyncLoader
  {
    public AsyncLoaderState State
    {
      get { return fState; }
    }

    public Guid ID
    {
      get { return fID; }
    }

    public PfrPersonEdit Record
    {
      get { return fRecord; }
    }

    public event EventHandler RecordLoaded;
    public event EventHandler StateChanged;

    public int Delay { get; set; }

    private Guid fWaitingID = Guid.Empty;
    private bool fCancelled;
    private AsyncLoaderState fState;
    private Guid fID = Guid.Empty;
    private PfrPersonEdit fRecord;

    public PfrPersonAsyncLoader()
    {
      this.Delay = 200;
    }

    public void RequestLoad(Guid aID)
    {
      this.fWaitingID = aID;
      // An empty ID acts as a cancel. A non-empty one clears any earlier cancel.
      this.fCancelled = Stuff.IsEmpty(aID);

      if (this.fState != AsyncLoaderState.Loading)
        this.StartLoading();
      else 
        this.OnStateChanged();
    }

    public void CancelRequest()
    {
      fWaitingID = Guid.Empty;
      fCancelled = true;

      if (this.fState != AsyncLoaderState.Loading)
        this.StartLoading();
      else 
        this.OnStateChanged();
    }

    /// <summary>
    /// If nothing is waiting, this clears the current record, raises StateChanged and stops.
    /// </summary>
    private async void StartLoading()
    {
      Guid lWaitID;
      PfrPersonEdit lRecord = null;
      bool lSuceed = false;

      this.fID = Guid.Empty;
      this.fRecord = null;

      if (Stuff.IsEmpty(this.fWaitingID))
      {
        this.OnStateChanged();
        return;
      }

      this.fState = AsyncLoaderState.Loading;
      
      try
      {
        this.OnStateChanged();

        do
        {
          lWaitID = this.fWaitingID;
          this.fWaitingID = Guid.Empty;

          // Example: ids A then B requested within 200 ms. A is taken, B arrives during the wait,
          // A's fetch is skipped, and the next pass loads B.
          await Task.Delay(this.Delay);

          if (Stuff.IsEmpty(this.fWaitingID) && !this.fCancelled)
          {
            lRecord = await PfrPersonEdit.GetRecordAsync(lWaitID);

            if (Stuff.IsEmpty(this.fWaitingID) && !this.fCancelled)
            {
              this.fRecord = lRecord;
              this.fID = lWaitID;
              this.fState = AsyncLoaderState.Loaded;
              lSuceed = true;
            }
          }
        } while (!Stuff.IsEmpty(this.fWaitingID));
      }
      finally
      {
        // Reached on cancellation, on a superseded request or on an exception, and leaves State as
        // Empty.
        if (!lSuceed)
          this.fState = AsyncLoaderState.Empty;
      }

      this.OnStateChanged();

      if (this.fState == AsyncLoaderState.Loaded)
        this.OnRecordLoaded();
    }

    private void OnRecordLoaded()
    {
      if (this.RecordLoaded != null)
        this.RecordLoaded(this, EventArgs.Empty);
    }

    private void OnStateChanged()
    {
      if (this.StateChanged != null)
        this.StateChanged(this, EventArgs.Empty);
    }
  }
}
