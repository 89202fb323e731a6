/*
 * Hosts the editor box for one special subdocument of a volume and saves its edits back into that
 * volume. Loading waits for the first activation: the volume is loaded through the document
 * context taken from DocEditor, the subdocument implementer supplies a box from a cache, and the
 * record is bound to it along with a snapshot of its serialized state. CommitEditing runs on
 * deactivation and before any selection change; it compares the current serialized state with the
 * snapshot and writes to the volume and the document log only when something differs. Reload
 * requests for the same document or volume discard pending edits and rebuild the selection.
 */
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Module.Interface.Pfr;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Events;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.QueryRecords.Pfr;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace DrasaVex.Client.Main.Pfr.Volume {

    //==========================================================================
    // SingleSubdocControl
    //==========================================================================
    public class SingleSubdocControl : XtraUserControl, ISingleSubdocControl, IPfrControl {

        //----------------------------------------------------------------------
        public Guid DocId { get; set; }
        public string VolumeCode { get; set; }
        public PfrSubDocType SubDocType { get; set; }
        public string PartName { get; set; }
        public string PartHint { get; set; }
        public string Code { get; set; }
        public string PageCode { get; set; }
        public PfrControlType ControlType { get { return PfrControlType.SingleSubdoc; } }
        public bool IsDataLoaded { get; private set; }
        
        /// <summary>
        /// Volume data handed to the box in SetRecord; the edited record is read from it and saved
        /// back into it.
        /// </summary>
        internal readonly VolumeContext Volume = new VolumeContext();

        private PfrEditorSide fPfrSide;
        private IFormDocument2 fKprEditor;
        private PfrDocContext fDocContext;

        private bool fReadOnly;

        /// <summary>
        /// Reuses box controls across reloads; the controls it holds are disposed in Dispose.
        /// </summary>
        private readonly SDBoxesCache fBoxesCache = new SDBoxesCache();

        /// <summary>
        /// Current selection. It is a struct, so SaveCurrentRecord updates its snapshot fields in
        /// place through this field.
        /// </summary>
        private SelectionInfo fCurrent;

        private IContainer components = null;

        //----------------------------------------------------------------------
        private struct SelectionInfo {
            public PfrSubDocType SubDocType;
            public ISDRootRecord Record;
            public ISDRootBox Box;
            /// <summary>
            /// Snapshot taken when the record was selected or last saved; null when there is no
            /// record, and a null snapshot makes the next save write.
            /// </summary>
            public PfrSubDocExpressFields OldExFields;
            public MemCellsStorage OldCells;
        }
        //----------------------------------------------------------------------
        public SingleSubdocControl() {
            InitializeComponent();
            
            IsDataLoaded = false;
                        
            // Paired with UnsubscribeFromMe in Dispose, so a disposed control stops receiving
            // reload requests.
            PubSubEventEx<DocumentReloadNeedEvent, DocumentReloadNeedEvent.Args>.SubscribeToMe(this.OnDocumentReloadNeed);
        }
        //----------------------------------------------------------------------
        protected override void Dispose(bool disposing) {
            // Unsubscribes from reload requests and disposes cached box controls, then the
            // designer components.
            if (disposing) {
                PubSubEventEx<DocumentReloadNeedEvent, DocumentReloadNeedEvent.Args>.UnsubscribeFromMe(this.OnDocumentReloadNeed);

                if (fBoxesCache != null) {
                    fBoxesCache.DisposeControls();
                }

                if (components != null) {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        //----------------------------------------------------------------------
        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "SingleSubdocControl";
            this.Size = new Size(773, 567);
            this.ResumeLayout(false);
        }
        
        //----------------------------------------------------------------------
        public bool ReadOnly {
            get { return fReadOnly; }
            set {
                // A change of mode is pushed to the shown box, and command-state listeners are
                // notified.
                if (fReadOnly != value) {
                    fReadOnly = value;
                    if (fCurrent.Box != null) {
                        fCurrent.Box.ReadOnly = fReadOnly;
                    }
                    this.OnCanExecuteChanged();
                }
            }
        }

        //----------------------------------------------------------------------
        public void OnActivated() {
            if (!IsDataLoaded) {
                // The flag is set before loading, so a load that throws is reported once and not
                // retried by later activations; ReloadData checks only this flag and can still
                // run.
                IsDataLoaded = true;
                this.LoadData();
            }

            if (fCurrent.Box != null) {
                fCurrent.Box.Activated();
            }
        }

        //----------------------------------------------------------------------
        public void OnDeactivated() {
            // Pending edits are saved before the box is told it is deactivated.
            CommitEditing();
            if (fCurrent.Box != null) {
                fCurrent.Box.Deactivated();
            }
        }


        //----------------------------------------------------------------------
        #region Data Loading

        //----------------------------------------------------------------------
        private void LoadData() {
            try {
                // Loading errors are shown in a message box instead of reaching the caller.
                IntLoadData();
            }
            catch (Exception E) {
                LoadDataError(E.Message);
            }
        }

        //----------------------------------------------------------------------
        private void IntLoadData() {
            Volume.LoadForSingleSubdocEditor(fDocContext, VolumeCode);

            SelectionChanged();
        }

        //----------------------------------------------------------------------
        private void ReloadData(bool aDiscardEditing) {
            if (!IsDataLoaded) {
                return;
            }

            try {
                // The selection is cleared first, saving or dropping edits per aDiscardEditing, so
                // the old box is detached and the following load adds a box again.
                using (WaitFormManager.Show("Подождите", "Идет обновление сведений ...", EnWait.None)) {
                    ClearSelection(aDiscardEditing);
                    IntLoadData();
                }
            }
            catch (Exception E) {
                LoadDataError(E.Message);
            }
        }

        //----------------------------------------------------------------------
        private void LoadDataError(string aMessage) {
            OiDialogs.ErrorMsgBox("Ошибка загрузки раздела персучета: \r\n" + aMessage, null);
        }

        #endregion

        #region Selection

        //----------------------------------------------------------------------
        public IFormDocument2 DocEditor {
            get {
                return fKprEditor;
            }
            set {
                // The document context comes from the editor's PfrSide; set this before the first
                // activation, because loading passes fDocContext to the volume.
                fKprEditor = value;
                fPfrSide = fKprEditor != null ? fKprEditor.PfrSide as PfrEditorSide : null;
                fDocContext = fPfrSide != null ? fPfrSide.DocContext : null;
            }
        }

        //----------------------------------------------------------------------
        private void SelectionChanged() {
            var lSubDocType = SubDocType;

            IPfrSubDocImplementer lImpl = ImplementersProvider.GetSubDocImplementer(lSubDocType);

            // The record is requested as editable exactly when ReadOnly is off at selection time;
            // the box comes from the cache, and if it is the same instance as the current one
            // SetNewSelection only rebinds it.
            SelectionInfo lSelInfo = new SelectionInfo() {
                SubDocType = lSubDocType,
                Box = lImpl.GetBox(Volume, fBoxesCache),
                Record = Volume.GetSpecialSubdocForEditing(lSubDocType, !this.ReadOnly)
            };

            if (lSelInfo.Record != null) {
                lSelInfo.OldExFields = new PfrSubDocExpressFields();
                lSelInfo.OldCells = new MemCellsStorage();
                // Serializes the record into fresh storages as the baseline SaveCurrentRecord
                // compares against.
                lSelInfo.Record.WriteRootToStorage(lSelInfo.OldCells, lSelInfo.OldExFields);
            }
            else {
                lSelInfo.OldExFields = null;
                lSelInfo.OldCells = null;
            }
            
            SetNewSelection(ref lSelInfo, false);
        }
            
        //----------------------------------------------------------------------
        private void ClearSelection(bool aDiscardEditing) {
            SelectionInfo lSelInfo = new SelectionInfo() {
                SubDocType = 0,
                Box = null,
                Record = null,
                OldExFields = null,
                OldCells = null                
            };

            SetNewSelection(ref lSelInfo, aDiscardEditing);            
        }

        //----------------------------------------------------------------------
        private void SetNewSelection(ref SelectionInfo aNew, bool aDiscardEditing) {

            // Edits of the outgoing record are saved before it is replaced, unless the caller asks
            // to drop them, as reloads do.
            if (!aDiscardEditing) {
                CommitEditing();
            }

            // Controls are swapped only when the box instance changes; the same box stays in place
            // and is rebound below.
            bool lChangeControl = !ReferenceEquals(fCurrent.Box, aNew.Box);
            
            if (lChangeControl) {                
                if (fCurrent.Box != null) {
                    fCurrent.Box.UnsetRecord();
                    // Removes every child control; the box is the only child this code adds.
                    this.Controls.Clear();
                }

                if (aNew.Box != null) {
                    Control lControl = (Control)aNew.Box;
                    this.Controls.Add(lControl);
                    lControl.Location = new Point(0, 0);
                }
            }

            if (aNew.Box != null) {
                aNew.Box.ReadOnly = this.ReadOnly;
                aNew.Box.SetRecord(aNew.Record, Volume);
            }
            
            fCurrent = aNew;

            // Listeners of CanExecuteChanged are notified after every selection change, clearing
            // included.
            this.OnCanExecuteChanged();
        }

        #endregion Selection

        #region Commands

        #region ICommandExecutor

        //----------------------------------------------------------------------
        public event EventHandler CanExecuteChanged;

        //----------------------------------------------------------------------
        protected virtual void OnCanExecuteChanged() {
            if (this.CanExecuteChanged != null) {
                this.CanExecuteChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        //----------------------------------------------------------------------
        public void CommitEditing() {
            if (fCurrent.Record != null) {
                SaveCurrentRecord();
            }
        }

        //----------------------------------------------------------------------
        private void SaveCurrentRecord() {
            // Nothing is saved in read-only mode or without both a box and a record.
            if (!(!this.ReadOnly && fCurrent.Box != null && fCurrent.Record != null)) {
                return;
            }
            
            // Committed before serialization so that the comparison covers the box's latest edits.
            fCurrent.Box.CommitEditing();
            
            bool lNeedUpdate = true;

            PfrSubDocExpressFields lNewExFields = new PfrSubDocExpressFields();
            MemCellsStorage lNewCells = new MemCellsStorage();

            fCurrent.Record.WriteRootToStorage(lNewCells, lNewExFields);

            // The write is skipped only when a baseline exists and both the express fields and the
            // cells equal it; a missing baseline always counts as a change.
            if (
                fCurrent.OldExFields != null && fCurrent.OldCells != null && 
                PfrSubDocExpressFields.AreEqual(lNewExFields, fCurrent.OldExFields) &&
                MemCellsStorage.AreEqual(lNewCells, fCurrent.OldCells)
            ) {
                lNeedUpdate = false;
            }
            
            if (lNeedUpdate) {
                // After the volume is updated and a Change action is logged, the new state becomes
                // the baseline, so a later commit without further edits writes nothing.
                Volume.SetSpecialSubdoc(fCurrent.SubDocType, fCurrent.Record);
                DoLogChangeStarted();
                fCurrent.OldExFields = lNewExFields;
                fCurrent.OldCells = lNewCells;
            }
        }

        #region Dummy Commands
        //----------------------------------------------------------------------
        public bool CanExecute_AddPfrPerson() {
            // Person commands do not apply here: every CanExecute returns false and every Execute
            // does nothing.
            return false;
        }

        //----------------------------------------------------------------------
        public bool CanExecute_ClonePfrPerson() {
            return false;
        }

        //----------------------------------------------------------------------
        public bool CanExecute_FindPfrPerson() {
            return false;
        }

        //----------------------------------------------------------------------
        public bool CanExecute_ViewPfrPerson() {
            return false;
        }

        //----------------------------------------------------------------------
        public bool CanExecute_DeletePfrPerson() {
            return false;
        }

        //----------------------------------------------------------------------
        public void Execute_AddExistingPerson() {
        }

        //----------------------------------------------------------------------
        public void Execute_AddNewPerson() {
        }

        //----------------------------------------------------------------------
        public void Execute_ClonePerson() {
        }

        //----------------------------------------------------------------------
        public void Execute_FindPerson() {
        }

        //----------------------------------------------------------------------
        public void Execute_ViewPerson() {
        }

        //----------------------------------------------------------------------
        public void Execute_DeletePerson() {
        }
        #endregion
        
        #endregion

        #region Events from outside

        //----------------------------------------------------------------------
        private void OnDocumentReloadNeed(DocumentReloadNeedEvent.Args aArg) {
            // Reloads only when both ids are set and equal, dropping unsaved edits.
            if (aArg != null && !Stuff.IsEmpty(aArg.DocId) && !Stuff.IsEmpty(this.DocId)) {
                if (aArg.DocId == this.DocId) {                    
                    ReloadData(true);
                }
            }
        }

        //----------------------------------------------------------------------
        public void ErrorsChanged() {
        }

        //----------------------------------------------------------------------
        public void VolumeChanged(string aVolumeCode, bool aFullReload) {
            // "*" matches every volume; a match reloads and drops unsaved edits.
            if (aVolumeCode == this.VolumeCode || aVolumeCode == "*") {
                ReloadData(true);
            }
        }

        //----------------------------------------------------------------------
        bool IPfrControl.HasSubDoc(long aSubDocID) {
            // Lookup by subdocument ID is not supported here: HasSubDoc returns false and
            // SelectSubDoc does nothing.
            return false;
        }

        //----------------------------------------------------------------------
        void IPfrControl.SelectSubDoc(long aSubDocID) {
        }
        #endregion
    
        //----------------------------------------------------------------------
        private void DoLogChangeStarted() {
            // The Change action is logged through the editor only when one is attached.
            if (fKprEditor != null) {
                fKprEditor.LogDocumentAction(EventType.Change, null);
            }
        }

       
    }
}
