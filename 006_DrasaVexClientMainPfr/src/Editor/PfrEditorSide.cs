/*
 * Connects a document editor form to document-type-specific behaviour, which an implementer object
 * chosen by the document's form number supplies. Init loads the document record, its context, the
 * implementer and the host form. The form then drives OnFormOpen, OnFormActivated and
 * OnFormDeactivated, and OnFormClosing, which register, show, hide and remove the menu buttons in
 * the main menu form. Pages and controls registered by the editor are kept in lists so that
 * commit, error and volume-change notifications reach every control. Menu clicks are routed either
 * to the implementer or to the built-in copy-from-other-document command, whose result can ask the
 * host to reload the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraBars;

using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.MainForm;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Implementers;

namespace DrasaVex.Client.Main.Pfr.Editor
{
    /// <summary>
    /// Keeps per-editor state (loaded document, implementer, registered menus, pages, controls and
    /// the last verification errors) for one open document form.
    /// </summary>
    public class PfrEditorSide : Interface.Pfr.IPfrEditorSide
    {
        // --- --- --- General --- --- ---

        internal IFormDocument2 Editor { get; private set; }
        /// <summary>
        /// Taken from the editor; it is null when the form object passed to Init is not an
        /// IFormDocument2, and in that case every menu operation is skipped.
        /// </summary>
        internal IMainMenuForm2 MainForm { get; private set; }
        /// <summary>
        /// Obtained from PfrDocContextProvider for the loaded document; its cache is invalidated on
        /// each load so stale data is not reused.
        /// </summary>
        internal PfrDocContext DocContext { get; private set; }

        internal DocSlot Doc { get; private set; }
        internal IPfrDocImplementer Implementer { get; private set; }
        /// <summary>
        /// Free-form named values for implementers and controls, exposed through the interface as
        /// IPropertyStorage.
        /// </summary>
        internal readonly PfrPropertyStorage CustomData = new PfrPropertyStorage();

        Interface.Pfr.IPropertyStorage Interface.Pfr.IPfrEditorSide.CustomData { get { return this.CustomData; } }

        /// <summary>
        /// These two flags make open, activate, deactivate and close idempotent, so repeated calls
        /// from the form do not register or toggle menus twice.
        /// </summary>
        private bool fIsFormOpen;
        private bool fIsFormActivated;


        /// <summary>
        /// With no editor attached the document is treated as read-only, which blocks
        /// copy-from-other-document.
        /// </summary>
        internal bool ReadOnly
        {
            get
            {
                if (Editor == null) return true;
                return Editor.ReadOnly;
            }
        }
    

        /// <summary>
        /// Must run before OnFormOpen, since menu registration needs Implementer, DocContext and
        /// MainForm; aMemoryReportID is accepted but not stored.
        /// </summary>
        public void Init(Guid aDocID, Guid aMemoryReportID, Object aFormDocument)
        {
            this.Doc = RecordBase<DocSlot, Guid>.LoadRecord(aDocID);
            this.DocContext = PfrDocContextProvider.GetDocContext(this.Doc);
            // The context may come from a provider-level cache, so it is cleared to force fresh
            // data for this editor.
            this.DocContext.InvalidateCache();

            this.Implementer = ImplementersProvider.GetDocImplementer(this.Doc.DocForm.FormNum);

            // A form object of another type leaves Editor and MainForm null rather than throwing.
            this.Editor = aFormDocument as IFormDocument2;
            this.MainForm = (this.Editor != null) ? this.Editor.GetMainMenuForm() : null;
        }


        /// <summary>
        /// Menus are registered before the implementer's OnEditorOpen, so the implementer can look
        /// them up by name through GetMenuByName.
        /// </summary>
        public void OnFormOpen()
        {
            if (this.fIsFormOpen) return;
            this.fIsFormOpen = true;

            this.RegisterMenus();

            if (this.Implementer != null) this.Implementer.OnEditorOpen(this);

            // The built-in copy command exists only when the implementer allows it, so a null
            // lookup simply means no such menu.
            MenuItem item = this.GetMenuByName(cMenuName_CopyFromOtherDoc);
            if (item != null) item.Enabled = !this.ReadOnly;
        }

        /// <summary>
        /// Shows this editor's buttons when its form becomes active; deactivation hides them so
        /// that another editor's buttons do not mix with them.
        /// </summary>
        public void OnFormActivated()
        {
            if (this.fIsFormActivated) return;
            this.fIsFormActivated = true;

            this.ActivateMenus(true);
        }

        public void OnFormDeactivated()
        {
            if (!this.fIsFormActivated) return;
            this.fIsFormActivated = false;

            this.ActivateMenus(false);
        }

        public bool CloseQuery()
        {
            return true;
        }

        /// <summary>
        /// Deactivates first if still active, then notifies the implementer before its menus are
        /// removed from the main form.
        /// </summary>
        public void OnFormClosing()
        {
            if (fIsFormActivated) this.OnFormDeactivated();
            if (!this.fIsFormOpen) return;
            this.fIsFormOpen = false;

            if (this.Implementer != null) this.Implementer.OnEditorClosing(this);

            this.UnregisterMenus();
        }

        /// <summary>
        /// Tears down menus, controls and pages, then reloads the document, its context and the
        /// implementer for the new ID, while Editor and MainForm stay the same; menus are not
        /// registered again here because OnFormClosing cleared fIsFormOpen and the next OnFormOpen
        /// does it.
        /// </summary>
        public void OnRecreateDocument(Guid aDocID, Guid aMemoryReportID)
        {
            this.OnFormDeactivated();
            this.OnFormClosing();

            this.UnregisterMenus();
            this.UnregisterControls();
            this.UnregisterPages();

            if (this.DocContext != null) this.DocContext.InvalidateCache();

            this.Doc = RecordBase<DocSlot, Guid>.LoadRecord(aDocID);
            this.DocContext = PfrDocContextProvider.GetDocContext(this.Doc);
            this.DocContext.InvalidateCache();

            this.Implementer = ImplementersProvider.GetDocImplementer(this.Doc.DocForm.FormNum);
        }

        // --- --- --- --- --- --- ---


        // --- --- --- Menu --- --- ---

        private readonly Dictionary<String, MenuItem> fMenuItemsByName = new Dictionary<String, MenuItem>();
        /// <summary>
        /// Each menu is indexed twice: by its logical name for lookups from code, and by the unique
        /// DevExpress name that click events carry.
        /// </summary>
        private readonly Dictionary<String, MenuItem> fMenuItemsByDxName = new Dictionary<String, MenuItem>();

        /// <summary>
        /// Clearing first keeps a repeated call from adding duplicate buttons; implementer menus
        /// are registered before the built-in ones.
        /// </summary>
        private void RegisterMenus()
        {
            this.UnregisterMenus();

            if (this.Implementer == null) return;
            if (this.MainForm != null)
            {
                List<PfrMenuItem> coll = this.Implementer.GetEditorMenus(this.DocContext);
                this.IntRegisterMenusList(coll, EnMenuHandlerType.DocImplementer);

                coll = this.GetMyEditorMenus();
                this.IntRegisterMenusList(coll, EnMenuHandlerType.EditorSide);
            }
        }

        /// <summary>
        /// Gives each item a unique DevExpress name, registers a button for it in the main form,
        /// places its links and subscribes the shared click handler.
        /// </summary>
        private void IntRegisterMenusList(List<PfrMenuItem> aItems, EnMenuHandlerType aHandlerType)
        {
            foreach (PfrMenuItem item in aItems)
            {
                var menuItem = new MenuItem()
                {
                    Item = item,
                    Name = item.Name,
                    DxName = MenuItem.GetUniqueName(item.Name),
                    HandlerType = aHandlerType,
                };
                // Dictionary.Add throws ArgumentException on a duplicate logical name, so
                // implementer menus and built-in menus must not share a name.
                this.fMenuItemsByName.Add(menuItem.Name, menuItem);
                this.fMenuItemsByDxName.Add(menuItem.DxName, menuItem);

                var dxButton = new BarButtonItem { Name = menuItem.DxName, Caption = menuItem.Item.Caption };
                BarItem dxItem = dxButton;
                // The item returned by the main form is the one kept and wired, because the main
                // form may hand back a different instance from the button passed in.
                dxItem = this.MainForm.RegisterMenuItem(dxItem);
                menuItem.DxItem = dxItem;

                if (item.Links != null)                 
                    foreach (var link in item.Links)
                    {
                        // A non-empty AfterItem puts the link after that item; otherwise it goes
                        // before BeforeItem under the same path.
                        if (link.AfterItem.NotNullOrEmpty())
                            this.MainForm.AddMenuItemLinkAfter(dxItem, link.Path, link.AfterItem, link.BeginGroup);
                        else
                            this.MainForm.AddMenuItemLinkBefore(dxItem, link.Path, link.BeforeItem, link.BeginGroup);
                    }

                dxItem.ItemClick += this.Menu_ItemClick;
            }
        }

        /// <summary>
        /// Detaches the click handler before removing each button, so a removed button cannot call
        /// back into this editor; the dictionaries are cleared even without a main form.
        /// </summary>
        private void UnregisterMenus()
        {
            if (this.MainForm != null)
            {
                foreach (MenuItem item in this.fMenuItemsByName.Values)
                    if (item.DxItem != null)
                    {
                        item.DxItem.ItemClick -= this.Menu_ItemClick;
                        this.MainForm.UnregisterMenuItem(item.DxItem);
                    }
            }

            this.fMenuItemsByName.Clear();
            this.fMenuItemsByDxName.Clear();
        }

        /// <summary>
        /// Items only record the active state when the main form is missing;
        /// MenuItem.RealizeIsActive applies it to the DevExpress item.
        /// </summary>
        private void ActivateMenus(Boolean aActivate)
        {
            if (this.MainForm != null)
            {
                foreach (MenuItem item in this.fMenuItemsByName.Values)
                    if (aActivate) item.Activate();
                    else item.Deactivate();
            }
        }

        /// <summary>
        /// Finds the clicked item by the event item's name, which is the unique DxName set on the
        /// button, and dispatches by handler type; unknown names are ignored.
        /// </summary>
        private void Menu_ItemClick(Object sender, ItemClickEventArgs e)
        {
            MenuItem item = this.fMenuItemsByDxName.GetValueDef(e.Item.Name);
            if (item != null)
            {
                Boolean handled = false;

                var args = new PfrMenuItemClickEventArgs()
                {
                    PfrItem = item.Item,
                    DxEventArgs = e,
                    Editor = this,
                };

                // The implementer gets the logical name, not the unique DevExpress name, so it can
                // compare against the names it supplied.
                switch (item.HandlerType)
                {
                    case EnMenuHandlerType.DocImplementer:
                        this.Implementer.OnMenuItemClick(item.Name, args, ref handled);
                        break;

                    case EnMenuHandlerType.EditorSide:
                        this.HandleMyEditorMenuClick(item, ref handled);
                        break;
                }
            }
        }

        private void HandleMyEditorMenuClick(MenuItem aItem, ref Boolean aHandled)
        {
            switch (aItem.Name)
            {
                case cMenuName_CopyFromOtherDoc:
                    this.DoCfod();
                    break;
            }
        }



        /// <summary>
        /// Built-in menus are offered only when the implementer reports that copying from another
        /// document is possible for this context.
        /// </summary>
        private List<PfrMenuItem> GetMyEditorMenus()
        {
            var res = new List<PfrMenuItem>();

            if (this.Implementer != null && this.Implementer.CanCfod(this.DocContext))
            {
                // The link places the command under the "@doc" menu path, right after the item
                // named biMoveDocumentData.
                var menuItem1 = new PfrMenuItem()
                { 
                    Name = cMenuName_CopyFromOtherDoc,
                    Caption = "Перенести данные из другого документа...",
                    Links = new List<PfrMenuLink>()
                    {
                        new PfrMenuLink() { Path = "@doc", AfterItem = "biMoveDocumentData", BeginGroup = false },
                    },
                };
                res.Add(menuItem1);
            }

            return res;
        }

        internal Boolean HasMenuWithName(String aName)
        {
            return this.fMenuItemsByName.ContainsKey(aName);
        }

        internal MenuItem GetMenuByName(String aName)
        {
            return this.fMenuItemsByName.GetValueDef(aName);
        }

        /// <summary>
        /// Holds the desired Enabled and Visible state separately from the DevExpress item, so the
        /// state survives activation changes and can be set before the item exists.
        /// </summary>
        internal class MenuItem
        {
            public PfrMenuItem Item;
            public String Name;
            public String DxName;
            public EnMenuHandlerType HandlerType;

            private BarItem fDxItem;
            public BarItem DxItem
            {
                get { return this.fDxItem; }
                set 
                { 
                    // Assigning the DevExpress item applies the current active, enabled and
                    // visible state to it at once.
                    this.fDxItem = value;
                    this.RealizeIsActive();
                }
            }

            private Boolean fEnabled = true;
            public Boolean Enabled
            {
                get { return this.fEnabled; }
                set 
                { 
                    this.fEnabled = value;
                    // Changes made while inactive are only stored; they reach the DevExpress item
                    // on the next Activate.
                    if (this.IsActive && (this.DxItem != null)) 
                        this.DxItem.Enabled = value;
                }
            }

            private Boolean fVisible = true;
            public Boolean Visible
            {
                get { return this.fVisible; }
                set 
                { 
                    this.fVisible = value;
                    if (this.IsActive && (this.DxItem != null)) 
                        this.DxItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
            }

            /// <summary>
            /// The counter is static and shared by all editors, so two open editors registering
            /// "pfrCfod" get "pfrCfod_1" and "pfrCfod_2" and do not collide in the main form.
            /// </summary>
            private static Int32 fUniqueCounter = 0;
            public static String GetUniqueName(String aOriginName)
            {
                MenuItem.fUniqueCounter++;
                return aOriginName + "_" + MenuItem.fUniqueCounter;
            }

            private Boolean fIsActive = true;
            public Boolean IsActive { get { return this.fIsActive; } }
            public void Activate()
            {
                if (!this.fIsActive)
                {
                    this.fIsActive = true;
                    this.RealizeIsActive();
                }
            }

            public void Deactivate()
            {
                if (this.fIsActive)
                {
                    this.fIsActive = false;
                    this.RealizeIsActive();
                }
            }

            /// <summary>
            /// An inactive item is always hidden, whatever Visible says, while Enabled is still
            /// applied, so it reappears correctly on activation.
            /// </summary>
            private void RealizeIsActive()
            {
                if (this.DxItem != null)
                {
                    if (this.fIsActive)
                    {
                        this.DxItem.Enabled = this.fEnabled;
                        this.DxItem.Visibility = this.fVisible ? BarItemVisibility.Always : BarItemVisibility.Never;
                    }
                    else
                    {
                        this.DxItem.Enabled = this.fEnabled;
                        this.DxItem.Visibility = BarItemVisibility.Never;
                    }
                }
            }
        }



        /// <summary>
        /// Chooses the click route: implementer handler or this class's own handler; None is not
        /// routed anywhere.
        /// </summary>
        internal enum EnMenuHandlerType
        {
            None = 0,
            DocImplementer = 1,
            EditorSide = 2,
        }

        // --- --- --- --- --- --- ---


        // --- --- --- Pages --- --- ---
        internal class PfrPage
        {
            /// <summary>
            /// Key under which the page is registered; SelectSubDoc passes it to the editor to
            /// switch to this page.
            /// </summary>
            public String Code;
            public DevExpress.XtraBars.Docking2010.Views.BaseDocument DxPage;

            /// <summary>
            /// Controls are kept in registration order, and the first one is treated as the page's
            /// main control.
            /// </summary>
            public void AddControl(String aCode, IPfrControl aControl)
            {
                this.Controls.Add(aControl);
            }
            internal void UnregisterControls()
            {
                this.Controls.Clear();
            }



            /// <summary>
            /// Null for a page without controls, which SelectSubDoc skips.
            /// </summary>
            public IPfrControl Control
            {
                get { return (this.Controls.Count == 0) ? null : this.Controls[0]; }
            }

            public readonly List<IPfrControl> Controls = new List<IPfrControl>();
        }



        /// <summary>
        /// Pages and controls are kept both in order, for iteration, and by code, for lookups; Add
        /// throws on a duplicate code.
        /// </summary>
        private readonly List<PfrPage> fPages = new List<PfrPage>();
        private readonly Dictionary<String, PfrPage> fPagesByCode = new Dictionary<String, PfrPage>();
        private readonly List<IPfrControl> fControls = new List<IPfrControl>();
        private readonly Dictionary<String, IPfrControl> fControlsByCode = new Dictionary<String, IPfrControl>();

        /// <summary>
        /// The interface passes an untyped page, and a cast to BaseDocument throws
        /// InvalidCastException for any other type.
        /// </summary>
        void Interface.Pfr.IPfrEditorSide.RegisterPage(String aCode, Object aDxPage) => RegisterPage(aCode, (DevExpress.XtraBars.Docking2010.Views.BaseDocument)aDxPage);

        public void RegisterPage(String aCode, DevExpress.XtraBars.Docking2010.Views.BaseDocument aDxPage)
        {
            var newPage = new PfrPage() { Code = aCode, DxPage = aDxPage };
            this.fPagesByCode.Add(aCode, newPage);
            this.fPages.Add(newPage);
        }

        private void UnregisterPages()
        {
            this.fPagesByCode.Clear();
            this.fPages.Clear();
        }

        /// <summary>
        /// Calls with an empty code, an empty page code or an object that is not an IPfrControl are
        /// ignored without error.
        /// </summary>
        public void RegisterControl(String aCode, String aPageCode, Object aPfrControl)
        {
            if (aCode.IsNullOrEmpty()) return;
            if (aPageCode.IsNullOrEmpty()) return;

            var control = aPfrControl as IPfrControl;
            if (control == null) return;

            // The control is added to the editor-wide list before the page lookup, so it still
            // receives commit and notification calls when its page code is not registered.
            this.fControlsByCode.Add(aCode, control);
            this.fControls.Add(control);

            PfrPage page = this.fPagesByCode.GetValueDef(aPageCode);
            if (page == null) return;

            page.AddControl(aCode, control);
        }

        /// <summary>
        /// Clears the per-page control lists first, then the editor-wide ones; pages themselves are
        /// removed separately by UnregisterPages.
        /// </summary>
        private void UnregisterControls()
        {
            foreach (PfrPage page in this.fPages)
                page.UnregisterControls();

            this.fControlsByCode.Clear();
            this.fControls.Clear();
        }

        void Interface.Pfr.IPfrEditorSide.CommitEditing() { this.CommitPfrEditing(); }

        /// <summary>
        /// Pushes pending edits from every control into the document; copy-from-other-document
        /// calls it first so that no unsaved input is lost.
        /// </summary>
        public void CommitPfrEditing() 
        {
            foreach (IPfrControl control in this.fControls)
                control.CommitEditing();
        }

        internal void NotifyErrorsChanged()
        {
            foreach (IPfrControl control in this.fControls)
                control.ErrorsChanged();
        }

        internal void NotifyVolumeChanged(String aVolumeCode, Boolean aFullReload)
        {
            foreach (IPfrControl control in this.fControls)
                control.VolumeChanged(aVolumeCode, aFullReload);
        }

        /// <summary>
        /// Uses "*" as the volume code to signal that every volume changed.
        /// </summary>
        internal void NotifyAllVolumesChanged(Boolean aFullReload)
        {
            this.NotifyVolumeChanged("*", aFullReload);
        }

        // --- --- --- --- --- --- ---


        // --- --- --- Check --- --- ---

        public Boolean CanCheck()
        {
            // These capability checks return false when no implementer was found for the
            // document's form number.
            return (this.Implementer != null) && this.Implementer.CanCheck();
        }

        public Boolean CanXsdCheck()
        {
            return (this.Implementer != null) && (this.Implementer.GetXsdCheckMethod() != DrasaVex.Client.Main.Export.ExporterCheckMethod.CannotCheck);
        }

        public Boolean CanRecalc()
        {
            return (this.Implementer != null) && this.Implementer.CanRecalc();
        }

        internal System.Collections.Generic.IReadOnlyList<Pfr.Check.PfrError> GetErrorsForSubDocItem(SubDocExItem aItem)
        {
            return SDErrorStorage.EmptyErrorsList;
        }

        // --- --- --- --- --- --- ---


        // --- --- --- Operators --- --- ---

        public void DoXsdCheck()
        {
        }

        /// <summary>
        /// Convenience overload that drops the error message.
        /// </summary>
        public Boolean DoRecalc()
        {
            String errorMessage;
            return this.DoRecalc(out errorMessage);
        }

        /// <summary>
        /// Returns false with a null message when there is no implementer or no recalcer; otherwise
        /// the result and message come from the recalcer.
        /// </summary>
        public Boolean DoRecalc(out String rErrorMessage)
        {
            Boolean dRes = false;
            rErrorMessage = null;

            if (this.Implementer != null)
            {
                IPfrDocRecalcer recalcer = this.Implementer.GetRecalcer();
                if (recalcer != null) 
                {
                    // The recalculation runs inside the progress manager, and the lambda writes
                    // its result into dRes, which is read after Execute returns.
                    ProgressManager.Execute(x => 
                        dRes = recalcer.RecalcDocumentInEditor(this.Doc, this, x), "Расчет документа", null, true);
                    rErrorMessage = recalcer.ErrorMessage;
                }
            }

            return dRes;
        }

        // --- --- --- --- --- --- ---



        // --- --- --- Copy from other document --- --- ---
        private const String cMenuName_CopyFromOtherDoc = "pfrCfod";

        /// <summary>
        /// Commits current edits, asks the executor for options, runs the copy under a wait form
        /// and then forces a full reload of every volume in all controls; a null executor or
        /// cancelled options stop it before anything changes.
        /// </summary>
        private void DoCfod()
        {
            if (this.ReadOnly) return;

            this.CommitPfrEditing();

            MassEdit.IPfrCfodExecutor exec = this.Implementer.GetCfodExecutor();
            if (exec == null) return;

            MassEdit.ICfodOptions options = exec.AskForOptions(this.DocContext);
            if (options == null) return;

            MassEdit.PfrCfodExecutorResult res = null;
            using (WaitFormManager.Show("Подождите", "Идет перенос сведений ..."))
            {
                res = exec.Execute(this.DocContext, options);
                // Called inside the wait form, so controls refresh before it closes.
                this.NotifyAllVolumesChanged(aFullReload: true);
            }

            // A null result or NeedReloadDoc set to false leaves the refreshed editor as it is;
            // otherwise the host is asked to reload the whole document.
            if (res != null) 
            {
                if (res.NeedReloadDoc)
                {
                    this.RaiseReloadDocumentNeeded();
                }
            }
        }

        /// <summary>
        /// Only hosts that also implement IImportToEditorHost can reload; with any other editor the
        /// request is dropped.
        /// </summary>
        private void RaiseReloadDocumentNeeded()
        {
            if (this.Editor != null) 
            {
                DrasaVex.Client.Main.Export.Interfaces.IImportToEditorHost host = this.Editor as DrasaVex.Client.Main.Export.Interfaces.IImportToEditorHost;
                if (host != null)
                    host.ReloadDocumentNeeded();
            }
        }
        // --- --- --- --- --- --- ---



        // --- --- --- Errors --- --- ---

        private B2PfrErrorsList fErrors;

        /// <summary>
        /// A non-null result must be a B2VerProcessResult, otherwise the cast throws; null clears
        /// the stored errors, and controls are notified in both cases.
        /// </summary>
        public void SetVerifyResult(Interface.Verify.IB2VerifyProcessResult aResult)
        {
            if (aResult != null)
            {
                B2VerProcessResult b2Result = (B2VerProcessResult)aResult;
                this.fErrors = b2Result.PfrErrors;
            }
            else
                this.fErrors = null;

            this.NotifyErrorsChanged();
        }

        /// <summary>
        /// Searches pages in registration order and acts only on the first page whose main control
        /// holds the sub-document: that page is activated before selection, and the loop then
        /// stops.
        /// </summary>
        public void SelectSubDoc(Int64 aSubDocID)
        {
            foreach (PfrPage page in this.fPages)
            {
                IPfrControl ctl = page.Control;
                if (ctl != null && ctl.HasSubDoc(aSubDocID))
                {
                    if (this.Editor != null) 
                        this.Editor.ActivatePart(page.Code);
                    ctl.SelectSubDoc(aSubDocID);
                    break;
                }
            }
        }

        public void SelectPfrError(Int64 aSubDocID)
        {
            if (this.Editor != null)
                this.Editor.SelectPfrErrorWithSubDoc(aSubDocID);
        }

        /// <summary>
        /// Returns ErrorLevel.None until a verification result has been set.
        /// </summary>
        public DrasaVex.Enums.ErrorLevel GetMaxErrorLevelForSubDoc(Int64 aSubDocID)
        {
            if (this.fErrors != null) 
                return this.fErrors.GetMaxErrorLevelForPfrSubDoc(aSubDocID);
            return DrasaVex.Enums.ErrorLevel.None;
        }

        public Boolean HasErrorsForSubDoc(Int64 aSubDocID)
        {
            return (this.fErrors != null) && this.fErrors.HasPfrErrorsForSubDoc(aSubDocID);
        }

        // --- --- --- --- --- --- ---
    }

    /// <summary>
    /// Missing names read through GetValueDef, and writes go through SetValue, so assigning to an
    /// existing name replaces its value.
    /// </summary>
    public class PfrPropertyStorage : Interface.Pfr.IPropertyStorage
    {
        private readonly Dictionary<String, Object> fProps = new Dictionary<String, Object>();

        public Object this[String aName]
        {
            get { return this.fProps.GetValueDef(aName); }
            set { this.fProps.SetValue(aName, value); }
        }

        public void Clear()
        {
            this.fProps.Clear();
        }
    }
}
