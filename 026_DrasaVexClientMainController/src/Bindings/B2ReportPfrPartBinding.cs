/*
 * Binds one tabbed DevExpress document to a report part control and turns that document's
 * activation changes in its TabbedView into PageActivated and PageDeactivated events. The
 * constructor looks up the owning report binding by the control's ReportId. SubscribeToEvents
 * should run once the document has a manager, because the view is reached through it. When a part
 * with child controls activates, it becomes the main form's active report part binding, and
 * deactivation clears that slot. UnsubscribeFromEvents or Dispose detaches the handlers from the
 * view that was cached at subscription.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Pfr;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public class B2ReportPfrPartBinding : IB2Binding, IB2ReportPartBinding
    {
        /// <summary>
        /// The tab document whose activation events are matched by reference against each event's
        /// Document.
        /// </summary>
        readonly BaseDocument fUiControl;
        readonly B2ReportPfrPart fB2Control;
        private TabbedView fEventSource;
        /// <summary>
        /// Stays null when the container's result is not a B2ReportBinding, and DocumentForm then
        /// returns null as well.
        /// </summary>
        B2ReportBinding fReportBinding;
        /// <summary>
        /// Tracks whether this binding has handled an activation, so a deactivation is acted on
        /// only once after it.
        /// </summary>
        private bool fIsActivated;
                
        public B2ReportPfrPartBinding(B2ReportPfrPart aB2Control, BaseDocument aLayoutGroup)
        {
            fB2Control = aB2Control;
            fUiControl = aLayoutGroup;

            // The lookup uses the control's ReportId, not the settable ReportId property of this
            // binding.
            IB2Binding fb = B2BindingContainer.Instance.GetReportBinding(fB2Control.ReportId);
            fReportBinding = fb as B2ReportBinding;
            
        }
        public object UiControl { get { return fUiControl; } }
        /// <summary>
        /// Throws InvalidCastException if the document is not a tabbed Document; a document with no
        /// parent counts as floating.
        /// </summary>
        public bool IsFloat { get { return ((DevExpress.XtraBars.Docking2010.Views.Tabbed.Document)fUiControl).Parent == null; } }
        public IB2Control B2Control { get { return fB2Control; } }
        public string Id { get; set; }
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
        public string UiControlType { get; set; }
        public string Code { get; set; }
        public ControlTypeEnum B2ControlType { get; set; }
        public IFormDocument2 DocEditor { get; set; }

        /// <summary>
        /// Resolved through the manager on every read, so it returns null before the document is
        /// docked into a manager or when the view is not a TabbedView.
        /// </summary>
        TabbedView TabView
        {
            get
            {
                if (fUiControl != null && fUiControl.Manager != null)
                    return fUiControl.Manager.View as TabbedView;
                else
                    return null;
            }
        }
        public event EventHandler<EventArgs> PageActivated;

        public event EventHandler<EventArgs> PageDeactivated;

        void RegisterCommands()
        {
        }

        void UnregisterCommands()
        {
        }

        public void SubscribeToEvents()
        {
            TabbedView eventSource = TabView;
            // The view is cached so that unsubscribing detaches from the same view even if the
            // manager's view changes later.
            fEventSource = eventSource;
            if (eventSource != null)
            {
                eventSource.DocumentActivated += OnDocumentActivated;
                eventSource.DocumentDeactivated += OnDocumentDeactivated;
                eventSource.GotFocus += OnGotFocus;
                eventSource.LostFocus += OnLostFocus;
            }
        }
       
        void OnLostFocus(object sender, EventArgs eventArgs)
        {
        }

        void OnGotFocus(object sender, EventArgs eventArgs)
        {
        }

        void OnDocumentDeactivated(object sender, DocumentEventArgs e)
        {
            // The view raises this for every document it holds, so only this binding's document is
            // handled.
            if (e.Document == fUiControl)
                DeactivateDocument(e);

        }

        //Деактивиция формы
        private void DeactivateDocument(EventArgs e)
        {
            // Skips the event and the clearing of the main form's binding when this document was
            // never activated through this binding.
            if (!fIsActivated) return;

            OnPageDeactivated(e);

            // Only parts with child controls take over the main form's active binding, so parts
            // without children leave it untouched.
            if (fB2Control.Controls.Any())
            {
                // The main form is found by the name "MainForm"; if it is absent or does not
                // implement IMainMenuForm, this step is skipped.
                IMainMenuForm form = Application.OpenForms["MainForm"] as IMainMenuForm;
                if (form != null)
                    form.ActiveReportPartBinding = null;
            }

            UnregisterCommands();

            fIsActivated = false;
        }

        //Активация формы
        void OnDocumentActivated(object sender, DocumentEventArgs e)
        {
            if (e.Document == fUiControl)
                ActivateDocument(e);
        }

        //Активация формы
        private void ActivateDocument(EventArgs e)
        {
            RegisterCommands();

            // The flag is set before the event is raised, so a later deactivation will be
            // processed.
            fIsActivated = true;

            if (fB2Control.Controls.Any())
            {
                IMainMenuForm form = Application.OpenForms["MainForm"] as IMainMenuForm;
                if (form != null)
                    form.ActiveReportPartBinding = this;
            }

            OnPageActivated(e);
        }

        protected virtual void OnPageActivated(EventArgs e)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list.
            var handler = PageActivated;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnPageDeactivated(EventArgs e)
        {
            var handler = PageDeactivated;
            if (handler != null)
                handler(this, e);
        }


        public void Dispose()
        {
            UnsubscribeFromEvents();
            UnregisterCommands();
        }

        public void UnsubscribeFromEvents()
        {
            // A cached view is always detached, and a different current view is detached as well;
            // with no cached view, nothing is detached.
            if (fEventSource != null)
            {
                IntUnsubscribeFromEvents(fEventSource);
            }

            TabbedView tabView = TabView;
            if (tabView != null && fEventSource != null && !ReferenceEquals(tabView, fEventSource))
            {
                IntUnsubscribeFromEvents(tabView);
            }
            // Cleared so a repeated call does not detach from a stale view.
            fEventSource = null;
            
        }
        
        void IntUnsubscribeFromEvents(TabbedView aEventSource)
        {
            aEventSource.GotFocus -= OnGotFocus;
            aEventSource.LostFocus -= OnLostFocus;

            aEventSource.DocumentActivated -= OnDocumentActivated;
            aEventSource.DocumentDeactivated -= OnDocumentDeactivated;
        }

        public void ClearControl(System.Collections.Generic.List<IB2Control> list)
        {
        }

        public void RefreshReportPart() 
        {
        }

        /// <summary>
        /// The explicit interface member forwards to the private RegisterCommands.
        /// </summary>
        void IB2ReportPartBinding.RegisterCommands()
        {
            RegisterCommands();
        }

        public void Normalized()
        {
        }

        public void RaiseCanExecuteCommands()
        {
        }

        public XtraForm DocumentForm 
        {
            get
            {
                if (fReportBinding != null)
                    return fReportBinding.DocumentForm;
                else
                    return null;
            }
        }

         public B2ReportBinding ReportBinding
        {
            get
            {
                return fReportBinding;
            }
        }
    }
}
