/*
 * Base for user-control editors that show one record through a BindingSource and a tree of child
 * boxes. Setting Record before the control loads only stores it. OnLoad prepares controls once,
 * binds the record and subscribes to its PropertyChanged. After load, each Record assignment
 * unbinds the old record, notifies OnRecordChanged, rebinds and resubscribes. FinishBinding undoes
 * the session by unsubscribing, unbinding with commit or cancel, and unpreparing. Prepare, bind,
 * unbind and commit calls recurse through fChildBoxes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
    internal class BindableRecordBox<TRecord> : BindableRecordBoxBase, IBindableRecordBox, IBindableRecordBoxBase
        where TRecord : class, INotifyPropertyChanged
    {
        private TRecord fRecord = null;
        private BindingSource fRecordBS;
        private bool fNeedPropertyChangedEvent;
        /// <summary>
        /// Guards PrepareSelfControls so it runs at most once per instance.
        /// </summary>
        private bool fIsPreparedSelfControls;

        #region Constuct

        public BindableRecordBox()
        {
        }

        /// <summary>
        /// Must be called from the derived constructor. If a record was already assigned, the
        /// record source is pointed at it immediately.
        /// </summary>
        protected void RegisterBindSources(BindingSource aControlBS, BindingSource aRecordBS)
        {
            IntRegisterControlBS(aControlBS);
            this.fRecordBS = aRecordBS;

            if (this.fRecordBS != null && this.fRecord != null)
            {
                this.fRecordBS.DataSource = this.fRecord;
            }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            PrepareControls();

            if (this.fRecord != null)
            {
                BindRecord(false);
            }

            if (this.fNeedPropertyChangedEvent)
            {
                // Detaching first avoids a double subscription, since the NeedPropertyChangedEvent
                // setter or the Record setter may already have attached. Removing a handler that
                // isn't attached is harmless.
                DetachFromRecordEvents();
                AttachToRecordEvents();
            }

            // From here on, Record assignments bind and unbind immediately instead of waiting for
            // OnLoad.
            fIsLoaded = true;

            base.OnLoad(e);
        }

        private void PrepareControls()
        {
            if (!IsDesignMode())
            {
                if (!fIsPreparedSelfControls)
                {
                    PrepareSelfControls();
                    fIsPreparedSelfControls = true;
                }

                // Children are prepared on every call, even after this box's own preparation has
                // already run.
                if (fChildBoxes != null)
                {
                    foreach (var child in fChildBoxes)
                    {
                        child.Box.PrepareControls();
                    }
                }
            }
        }

        void IBindableRecordBox.PrepareControls()
        {
            PrepareControls();
        }

        private void UnprepareControls()
        {
            if (!IsDesignMode())
            {
                if (fChildBoxes != null)
                {
                    foreach (var child in fChildBoxes)
                    {
                        child.Box.UnprepareControls();
                    }
                }

                // Children are unprepared before the parent, the reverse of the order used when
                // preparing.
                UnprepareSelfControls();
            }
        }

        void IBindableRecordBox.UnprepareControls()
        {
            UnprepareControls();
        }

        protected bool IsDesignMode()
        {
            try
            {
                // Treats running inside the Visual Studio process as design time. Any failure
                // reading the process name counts as runtime.
                return Process.GetCurrentProcess().ProcessName == "devenv";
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
            // Self - controls
            if (this.fRecordBS != null)
            {
                if (this.fRecord == null)
                {
                    // With no record, the source is bound to the type itself, so bound controls
                    // keep their schema but show no values.
                    this.fRecordBS.DataSource = typeof(TRecord);
                }
                else
                {
                    this.fRecordBS.DataSource = this.fRecord;
                }

                if (aIsRebinding)
                {
                    // Only a rebind needs an explicit value refresh; ResetBindings(false) tells
                    // controls the values changed but the schema did not.
                    this.fRecordBS.ResetBindings(false);
                }

                // Restores list-change notifications, which UnbindRecord switches off while it
                // swaps the data source.
                this.fRecordBS.RaiseListChangedEvents = true;


            }

            // Children
            if (this.fChildBoxes != null)
            {
                foreach (var child in this.fChildBoxes)
                {
                    child.Box.BindRecord(aIsRebinding);
                }
            }
        }

        void IBindableRecordBox.BindRecord(bool aIsRebinding)
        {
            BindRecord(aIsRebinding);
        }

        protected void UnbindRecord(bool aApplyChanges)
        {
            // Children
            if (this.fChildBoxes != null)
            {
                foreach (var child in this.fChildBoxes)
                {
                    child.Box.UnbindRecord(aApplyChanges);
                }
            }


            // Self
            if (this.fRecordBS != null)
            {
                // Notifications are suppressed while the source is switched to the empty type so
                // controls are not refreshed mid-swap.
                this.fRecordBS.RaiseListChangedEvents = false;
                this.fRecordBS.DataSource = typeof(TRecord);
                this.fRecordBS.RaiseListChangedEvents = true;
            }

            if (this.fRecord != null)
            {
                // Only records implementing IEditableObject get their pending edits committed or
                // rolled back; others keep whatever the bindings wrote.
                IEditableObject editObj = this.fRecord as IEditableObject;
                if (editObj != null)
                {
                    if (aApplyChanges)
                    {
                        editObj.EndEdit();
                    }
                    else
                    {
                        editObj.CancelEdit();
                    }
                }
            }
        }

        void IBindableRecordBox.UnbindRecord(bool aApplyChanges)
        {
            UnbindRecord(aApplyChanges);
        }

        /// <summary>
        /// Ends an editing session. Pass true to commit edits through IEditableObject.EndEdit, or
        /// false to discard them with CancelEdit.
        /// </summary>
        public void FinishBinding(bool aApplyChanges)
        {
            if (fNeedPropertyChangedEvent)
            {
                DetachFromRecordEvents();
            }

            UnbindRecord(aApplyChanges);
            UnprepareControls();
        }

        public virtual void CommitEditing()
        {
            // This base does no committing of its own; it only forwards to children, and only
            // while a record is assigned.
            if (this.fRecord != null && this.fChildBoxes != null)
            {
                foreach (var child in this.fChildBoxes)
                {
                    child.Box.CommitEditing();
                }
            }
        }

        void IBindableRecordBox.CommitEditing()
        {
            this.CommitEditing();
        }

        #region: Record

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TRecord Record
        {
            get { return fRecord; }
            set
            {
                // Captured before the assignment; it decides both whether the old record is
                // unbound and whether the new bind is a rebind.
                var oldValue_Assigned = this.fRecord != null;

                // detach if assigned
                if (fNeedPropertyChangedEvent)
                {
                    DetachFromRecordEvents();
                }
                if (fIsLoaded)
                {
                    if (oldValue_Assigned)
                    {
                        // Pending edits on the outgoing record are cancelled, not committed.
                        UnbindRecord(false);
                    }
                }

                // assign
                fRecord = value;
                // Runs before the new record is bound, so overrides see Record updated while the
                // controls still show the previous binding state.
                OnRecordChanged(fRecord);

                if (fIsLoaded)
                {
                    // rebind
                    BindRecord(oldValue_Assigned);
                }

                // attach if assigned
                if (fNeedPropertyChangedEvent)
                {
                    AttachToRecordEvents();
                }
            }
        }

        protected virtual void OnRecordChanged(TRecord aValue)
        {
        }

        #endregion: Record

        #region : => Record.RPropertyChanged

        private void OnRecordPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Re-checks the flag, so notifications stop reaching subclasses as soon as forwarding
            // is turned off.
            if (fNeedPropertyChangedEvent)
            {
                OnRecordPropertyChanged(e);
            }
        }

        protected virtual void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
        }

        private void AttachToRecordEvents()
        {
            if (this.fRecord != null)
            {
                this.fRecord.PropertyChanged += new PropertyChangedEventHandler(OnRecordPropertyChangedHandler);
            }
        }

        private void DetachFromRecordEvents()
        {
            if (this.fRecord != null)
            {
                this.fRecord.PropertyChanged -= new PropertyChangedEventHandler(OnRecordPropertyChangedHandler);
            }
        }

        #endregion : => Record.RPropertyChanged

        protected bool NeedPropertyChangedEvent
        {
            get { return fNeedPropertyChangedEvent; }
            set
            {
                // Attaches or detaches only on a real change. The new value is stored after
                // attaching, so an assignment made with no record attaches nothing until a record
                // arrives.
                if (fNeedPropertyChangedEvent != value)
                {
                    if (value)
                    {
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
    }
}
