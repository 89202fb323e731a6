/*
 * Binds one CSLA business record to a user control through two BindingSources, one holding the
 * record and one holding the control itself, and repeats each step through registered child boxes.
 * A derived control calls RegisterBindSources and RegisterChildBox while it is constructed. OnLoad
 * then prepares the controls, binds any record already set and, if requested, subscribes to the
 * record's PropertyChanged. Assigning Record after load unbinds the old record with its edits
 * cancelled and binds the new one. FinishBinding ends the session by detaching, unbinding with
 * commit or cancel, and unpreparing; binding runs parent before children, unbinding children
 * before parent.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Diagnostics;
using Csla;
using System.Windows.Forms;
using System.Collections.Generic;


namespace DrasaVex.Client.Main.Pfr.RBox
{
  [System.ComponentModel.ToolboxItem(false)]
  public class CslaRecordBoxBase<TRecord> : XtraUserControl, ICslaRecordBoxBase
    where TRecord : BusinessBase<TRecord>
  {
    protected void RegisterBindSources(BindingSource aControlBS, BindingSource aRecordBS)
    {
      fControlBS = aControlBS;
      fRecordBS = aRecordBS;

      if ( fControlBS != null )
      {
        fControlBS.DataSource = this;
      }
      // The record is normally still null at construction, so this only applies if Record was
      // assigned first; otherwise BindRecord in OnLoad sets the source.
      if ( fRecordBS != null && fRecord != null )
      {
        fRecordBS.DataSource = fRecord;
      }
    }

    protected void RegisterChildBox(ICslaRecordBoxBase aChild, bool aBindIsReadOnlyToParent)
    {
      if ( fChildBoxes == null )
      {
        fChildBoxes = new List<ChildInfo>();
      }
      fChildBoxes.Add(new ChildInfo() { Box = aChild, BindIsReadOnlyToParent = aBindIsReadOnlyToParent });
    }

    protected override void OnLoad(EventArgs e)
    {
      PrepareControls();
      if ( fRecord != null )
      {
        BindRecord(false);
      }
      if ( fNeedPropertyChangedEvent )
      {
        // Detaching first leaves exactly one handler when the Record setter already attached one
        // before load.
        DetachFromRecordEvents();
        AttachToRecordEvents();
      }
      fIsLoaded = true;
      base.OnLoad(e);
    }

    private void PrepareControls()
    {
      if ( !IsDesignMode() )
      {
        PrepareSelfControls();
        if ( fChildBoxes != null )
        {
          foreach ( ChildInfo lChildInfo in fChildBoxes )
          {
            lChildInfo.Box.PrepareControls();
          }
        }
      }
    }

    void ICslaRecordBoxBase.PrepareControls()
    {
      PrepareControls();
    }

    private void UnprepareControls()
    {
      if ( !IsDesignMode() )
      {
        if ( fChildBoxes != null )
        {
          foreach ( ChildInfo lChildInfo in fChildBoxes )
          {
            lChildInfo.Box.UnprepareControls();
          }
        }
        UnprepareSelfControls();
      }
    }

    void ICslaRecordBoxBase.UnprepareControls()
    {
      UnprepareControls();
    }

    protected bool IsDesignMode()
    {
      try
      {
        // True only when the host process is named devenv; any failure reading the process name
        // counts as runtime.
        return
          System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv";
      }
      catch
      {
        return false;
      }
    }

    protected virtual void PrepareSelfControls()
    {
    }

    protected virtual void UnprepareSelfControls()
    {
    }

    private void BindRecord(bool aIsRebinding)
    {
      if ( fRecordBS != null )
      {
        if ( fRecord == null )
        {
          // With no record the source gets the type, so bindings still resolve TRecord's
          // properties but have no item to show.
          fRecordBS.DataSource = typeof(TRecord);
        }
        else
        {
          fRecordBS.DataSource = fRecord;
        }
        if ( aIsRebinding )
        {
          // Only a record replacing an earlier one forces the editors to re-read their values.
          fRecordBS.ResetBindings(false);
        }
        fRecordBS.RaiseListChangedEvents = true;
      }

      if ( fChildBoxes != null )
      {
        foreach ( ChildInfo lChildInfo in fChildBoxes )
        {
          lChildInfo.Box.BindRecord(aIsRebinding);
        }
      }
    }

    void ICslaRecordBoxBase.BindRecord(bool aIsRebinding)
    {
      BindRecord(aIsRebinding);
    }

    private void UnbindRecord(bool aApplyChanges)
    {
      if ( fChildBoxes != null )
      {
        foreach ( ChildInfo lChildInfo in fChildBoxes )
        {
          lChildInfo.Box.UnbindRecord(aApplyChanges);
        }
      }

      if ( fRecordBS != null )
      {
        // Events are off while the record is dropped, so the detach raises no ListChanged
        // notification; they are restored for the next bind.
        fRecordBS.RaiseListChangedEvents = false;
        fRecordBS.DataSource = typeof(TRecord);
        fRecordBS.RaiseListChangedEvents = true;
      }
      {
        if ( fRecord != null )
        {
          IEditableObject lObject = fRecord as IEditableObject;
          if ( lObject != null )
          {
            // True commits the record's pending edits with EndEdit; false rolls them back with
            // CancelEdit.
            if ( aApplyChanges )
            {
              lObject.EndEdit();
            }
            else
            {
              lObject.CancelEdit();
            }
          }
        }
      }
    }

    void ICslaRecordBoxBase.UnbindRecord(bool aApplyChanges)
    {
      UnbindRecord(aApplyChanges);
    }

    /// <summary>
    /// Events are detached before unbinding, so OnRecordPropertyChanged is not called for changes
    /// made by EndEdit or CancelEdit; controls are unprepared last, children before parent.
    /// </summary>
    public void FinishBinding(bool aApplyChanges)
    {
      if ( fNeedPropertyChangedEvent )
      {
        DetachFromRecordEvents();
      }
      UnbindRecord(aApplyChanges);
      UnprepareControls();
    }

    public bool IsReadOnly
    {
      get { return fIsReadOnly; }
      set
      {
        // The binding refresh only runs when the value changes after load, but children flagged
        // BindIsReadOnlyToParent are set on every assignment.
        bool lIsChanged = fIsReadOnly != value;
        fIsReadOnly = value;
        NotReadOnly = !value;
        if ( lIsChanged && fIsLoaded )
        {
          if ( fControlBS != null )
          {
            // Re-reads this control's properties, so editors whose ReadOnly is bound to IsReadOnly
            // pick up the new value.
            fControlBS.ResetBindings(false); 
          }
        }
        if ( fChildBoxes != null )
        {
          foreach ( ChildInfo lChildInfo in fChildBoxes )
          {
            if ( lChildInfo.BindIsReadOnlyToParent )
            {
              lChildInfo.Box.IsReadOnly = value;
            }
          }
        }
      }
    }

    public bool NotReadOnly { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TRecord Record
    {
      get { return fRecord; }
      set
      {
        // True whenever a previous record existed, even if the same object is assigned again. In
        // that case the old record's pending edits are cancelled, and the new bind resets the
        // editors.
        bool lIsChangedNotNull = fRecord != null;
        if ( fNeedPropertyChangedEvent )
        {
          DetachFromRecordEvents();
        }

        if ( fIsLoaded )
        {
          if ( lIsChangedNotNull )
          {
            UnbindRecord(false);
          }
        }

        fRecord = value;
        OnRecordChanged(fRecord);

        if ( fIsLoaded )
        {
          BindRecord(lIsChangedNotNull);
        }

        if ( fNeedPropertyChangedEvent )
        {
          AttachToRecordEvents();
        }
      }
    }

    // Record Changed :

    protected virtual void OnRecordChanged(TRecord aValue)
    {
    }

    // Record Property :

    void OnRecordPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
    {
      if ( fNeedPropertyChangedEvent ) OnRecordPropertyChanged(e);
    }

    protected virtual void OnRecordPropertyChanged(PropertyChangedEventArgs e)
    {
    }

    void AttachToRecordEvents()
    {
      if ( fRecord != null )
      {
        fRecord.PropertyChanged +=
          new PropertyChangedEventHandler(OnRecordPropertyChangedHandler);
      }
    }

    void DetachFromRecordEvents()
    {
      if ( fRecord != null )
      {
        fRecord.PropertyChanged -=
          new PropertyChangedEventHandler(OnRecordPropertyChangedHandler);
      }
    }

    protected bool NeedPropertyChangedEvent
    {
      get { return fNeedPropertyChangedEvent; }
      set
      {
        if ( fNeedPropertyChangedEvent != value )
        {
          if ( value )
          {
            // The subscription is made before the flag is set; the handler ignores events until
            // the flag becomes true.
            AttachToRecordEvents();
          }
          else
          {
            DetachFromRecordEvents();
          }
          fNeedPropertyChangedEvent = value;
        }
      }
    }

    // Data :

    bool fIsLoaded = false;
    bool fIsReadOnly = false;

    BindingSource fControlBS;
    BindingSource fRecordBS;

    List<ChildInfo> fChildBoxes;

    bool fNeedPropertyChangedEvent = false;

    private class ChildInfo
    {
      public ICslaRecordBoxBase Box;
      /// <summary>
      /// RegisterChildBox always sets this from its argument.
      /// </summary>
      public bool BindIsReadOnlyToParent = true;
    }

    TRecord fRecord = null;
  }
}
