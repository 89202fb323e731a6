/*
 * Connects a single-subdocument view-model control to its UI control and exposes six Prism
 * DelegateCommands. They cover adding an existing or new person, cloning, finding, viewing and
 * deleting, and each forwards to the matching Execute_ method on the UI control. When the owning
 * part's page is activated, the binding marks itself active and registers these commands with the
 * same-named commands on the report's DocumentForm. It also becomes the main form's active PFR
 * binding. Deactivation unregisters the commands and clears that reference. Each command can run
 * only while fIsActivated is true and the UI control's own CanExecute_ check passes. The UI
 * control's CanExecuteChanged event makes all six commands raise CanExecuteChanged again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Prism.Commands;

using DrasaVex.Client.Main.ViewModel.Pfr;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.Pfr;
using DrasaVex.Client.Main.Controller.StandardReport;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public class B2PfrSingleSubdocBinding : IB2Binding, IDisposable, IB2PfrBinding
    {
        private ISingleSubdocControl fUiControl;
        private B2PfrSingleSubdoc fB2Control;
        private B2ReportPfrPartBinding fPartBinding;
        private readonly B2ReportBinding fReportBinding;
        private ReportParams fRp;
        /// <summary>
        /// Every CanExecute method below requires this flag, so all six commands report that they
        /// cannot run until the page is activated and again after it is deactivated.
        /// </summary>
        private bool fIsActivated;
        /// <summary>
        /// Each command field is filled on the first get of its property and reused afterwards, so
        /// registering and unregistering always pass the same instance.
        /// </summary>
        private DelegateCommand fAddExistingPfrPersonCommand;
        private DelegateCommand fAddNewPfrPersonCommand;
        private DelegateCommand fClonePfrPersonCommand;
        private DelegateCommand fFindPfrPersonCommand;
        private DelegateCommand fViewPfrPersonCommand;
        private DelegateCommand fDeletePfrPersonCommand;

        public object UiControl
        {
            get
            {
                return fUiControl;
            }
        }

        public ViewModel.Interfaces.IB2Control B2Control
        {
            get
            {
                return fB2Control;
            }
        }

        public ISingleSubdocControl SingleSubdocControl
        {
            get
            {
                return fUiControl;
            }
        }

        public String Id
        {
            get;
            set;
        }

        public String ReportId
        {
            get;
            set;
        }

        public String ReportPartId
        {
            get;
            set;
        }

        public String UiControlType
        {
            get;
            set;
        }

        public ViewModel.Enums.ControlTypeEnum B2ControlType
        {
            get;
            set;
        }

        public String PartName
        {
            get;
            set;
        }

        public String PartHint
        {
            get;
            set;
        }

        public B2PfrSingleSubdocBinding(B2PfrSingleSubdoc aB2Control, ISingleSubdocControl aSingleSubdocControl, String aReportId, String aReportPartId, B2ReportPfrPartBinding aPartBinding)
        {
            ReportId = aReportId;
            ReportPartId = aReportPartId;
            fB2Control = aB2Control;
            fUiControl = aSingleSubdocControl;
            fPartBinding = aPartBinding;
            fReportBinding = B2BindingContainer.Instance.GetReportBinding(ReportId) as B2ReportBinding;
            // Needs a ListReport entry whose ReportPar.ReportId matches aReportId, or reading
            // ReportPar on the null result throws. The later register and unregister calls use
            // fReportBinding.DocumentForm, so the report binding must be a B2ReportBinding here.
            fRp = StandardReport.B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == ReportId).ReportPar;
        }

        public DelegateCommand AddExistingPfrPersonCommand
        {
            get
            {
                // The ?? builds the command, with its execute and can-execute methods, only when
                // the field is still null.
                return fAddExistingPfrPersonCommand ?? (fAddExistingPfrPersonCommand = new DelegateCommand(OnAddExistingPfrPerson, CanAddExistingPfrPerson));
            }
        }

        protected Boolean CanAddExistingPfrPerson()
        {
            // Uses the same CanExecute_AddPfrPerson check as CanAddNewPfrPerson, so both add
            // commands are enabled together. For example, with the page active and that check
            // true, both return true; with the page inactive, both return false whatever the
            // control says.
            return fIsActivated && fUiControl != null && fUiControl.CanExecute_AddPfrPerson();
        }

        protected void OnAddExistingPfrPerson()
        {
            // With no UI control the command does nothing instead of throwing.
            if (fUiControl != null)
                fUiControl.Execute_AddExistingPerson();
        }

        public DelegateCommand AddNewPfrPersonCommand
        {
            get
            {
                return fAddNewPfrPersonCommand ?? (fAddNewPfrPersonCommand = new DelegateCommand(OnAddNewPfrPerson, CanAddNewPfrPerson));
            }
        }

        protected Boolean CanAddNewPfrPerson()
        {
            return fIsActivated && fUiControl != null && fUiControl.CanExecute_AddPfrPerson();
        }

        protected void OnAddNewPfrPerson()
        {
            if (fUiControl != null)
                fUiControl.Execute_AddNewPerson();
        }

        public DelegateCommand ClonePfrPersonCommand
        {
            get
            {
                return fClonePfrPersonCommand ?? (fClonePfrPersonCommand = new DelegateCommand(OnClonePfrPerson, CanClonePfrPerson));
            }
        }

        protected Boolean CanClonePfrPerson()
        {
            return fIsActivated && fUiControl != null && fUiControl.CanExecute_ClonePfrPerson();
        }

        protected void OnClonePfrPerson()
        {
            if (fUiControl != null)
                fUiControl.Execute_ClonePerson();
        }

        public DelegateCommand FindPfrPersonCommand
        {
            get
            {
                return fFindPfrPersonCommand ?? (fFindPfrPersonCommand = new DelegateCommand(OnFindPfrPerson, CanFindPfrPerson));
            }
        }

        protected Boolean CanFindPfrPerson()
        {
            return fIsActivated && fUiControl != null && fUiControl.CanExecute_FindPfrPerson();
        }

        protected void OnFindPfrPerson()
        {
            if (fUiControl != null)
                fUiControl.Execute_FindPerson();
        }

        public DelegateCommand ViewPfrPersonCommand
        {
            get
            {
                return fViewPfrPersonCommand ?? (fViewPfrPersonCommand = new DelegateCommand(OnViewPfrPerson, CanViewPfrPerson));
            }
        }

        protected Boolean CanViewPfrPerson()
        {
            return fIsActivated && fUiControl != null && fUiControl.CanExecute_ViewPfrPerson();
        }

        protected void OnViewPfrPerson()
        {
            if (fUiControl != null)
                fUiControl.Execute_ViewPerson();
        }

        public DelegateCommand DeletePfrPersonCommand
        {
            get
            {
                return fDeletePfrPersonCommand ?? (fDeletePfrPersonCommand = new DelegateCommand(OnDeletePfrPerson, CanDeletePfrPerson));
            }
        }

        protected Boolean CanDeletePfrPerson()
        {
            // Short-circuit order matters: the UI control is only asked once the binding is active
            // and the control is non-null.
            return fIsActivated && fUiControl != null && fUiControl.CanExecute_DeletePfrPerson();
        }

        protected void OnDeletePfrPerson()
        {
            if (fUiControl != null)
                fUiControl.Execute_DeletePerson();
        }

        public void SubscribeToEvents()
        {
            fPartBinding.PageActivated += OnPageActivated;
            fPartBinding.PageDeactivated += OnPageDeactivated;
            // The third handler lets state changes inside the UI control refresh all six commands;
            // fUiControl must already be non-null when this runs.
            fUiControl.CanExecuteChanged += OnCanExecuteChanged;
        }

        public void UnsubscribeFromEvents()
        {
            fPartBinding.PageActivated -= OnPageActivated;
            fPartBinding.PageDeactivated -= OnPageDeactivated;
            fUiControl.CanExecuteChanged -= OnCanExecuteChanged;
        }

        private void OnPageDeactivated(Object sender, EventArgs e)
        {
            DeactivateDocument();
        }

        private void DeactivateDocument()
        {
            if (fIsActivated)
            {
                // Commands leave the document form first, then the UI control is told and the flag
                // cleared; from then on every CanExecute returns false.
                DetachFromCommands();
                fUiControl.OnDeactivated();
                fIsActivated = false;
                IMainMenuForm mainForm = Application.OpenForms["MainForm"] as IMainMenuForm;
                // Reached only when the flag was set, so an extra deactivation event cannot clear
                // the reference a second time.
                mainForm.ActivePfrBinding = null;
            }
        }

        private void OnPageActivated(Object sender, EventArgs e)
        {
            ActivateDocument();
        }

        private void ActivateDocument()
        {
            if (!fIsActivated)
            {
                // Set before AttachToCommands so its closing RaiseAllCanExecuteChanged evaluates
                // the CanExecute methods as active.
                fIsActivated = true;
                fUiControl.OnActivated();
                AttachToCommands();
                IMainMenuForm mainForm = Application.OpenForms["MainForm"] as IMainMenuForm;
                // Lets the main form reach this binding, and so its commands, while the page is
                // shown.
                mainForm.ActivePfrBinding = this;
            }
        }

        private void OnCanExecuteChanged(Object sender, EventArgs e)
        {
            RaiseAllCanExecuteChanged();
        }

        private void RaiseAllCanExecuteChanged()
        {
            // Each call makes the command re-query its CanExecute method; reading the properties
            // also creates any command not yet built.
            AddExistingPfrPersonCommand.RaiseCanExecuteChanged();
            AddNewPfrPersonCommand.RaiseCanExecuteChanged();
            ClonePfrPersonCommand.RaiseCanExecuteChanged();
            FindPfrPersonCommand.RaiseCanExecuteChanged();
            ViewPfrPersonCommand.RaiseCanExecuteChanged();
            DeletePfrPersonCommand.RaiseCanExecuteChanged();
        }

        private void DetachFromCommands()
        {
            // These are the same instances that AttachToCommands registers, because each property
            // returns its cached command.
            fReportBinding.DocumentForm.AddExistingPfrPersonCommand.UnregisterCommand(AddExistingPfrPersonCommand);
            fReportBinding.DocumentForm.AddNewPfrPersonCommand.UnregisterCommand(AddNewPfrPersonCommand);
            fReportBinding.DocumentForm.ClonePfrPersonCommand.UnregisterCommand(ClonePfrPersonCommand);
            fReportBinding.DocumentForm.FindPfrPersonCommand.UnregisterCommand(FindPfrPersonCommand);
            fReportBinding.DocumentForm.ViewPfrPersonCommand.UnregisterCommand(ViewPfrPersonCommand);
            fReportBinding.DocumentForm.DeletePfrPersonCommand.UnregisterCommand(DeletePfrPersonCommand);
        }

        private void AttachToCommands()
        {
            // Removing first keeps each command registered at most once, even though both page
            // activation and RegisterCommands reach this method.
            DetachFromCommands();

            fReportBinding.DocumentForm.AddExistingPfrPersonCommand.RegisterCommand(AddExistingPfrPersonCommand);
            fReportBinding.DocumentForm.AddNewPfrPersonCommand.RegisterCommand(AddNewPfrPersonCommand);
            fReportBinding.DocumentForm.ClonePfrPersonCommand.RegisterCommand(ClonePfrPersonCommand);
            fReportBinding.DocumentForm.FindPfrPersonCommand.RegisterCommand(FindPfrPersonCommand);
            fReportBinding.DocumentForm.ViewPfrPersonCommand.RegisterCommand(ViewPfrPersonCommand);
            fReportBinding.DocumentForm.DeletePfrPersonCommand.RegisterCommand(DeletePfrPersonCommand);

            // Raised after registration so the document form's commands reflect the current state,
            // which is false for all six unless fIsActivated is set.
            RaiseAllCanExecuteChanged();
        }

        public void Dispose()
        {
            // Removes the two part handlers and the UI control handler; command registration is
            // left as it is.
            UnsubscribeFromEvents();
        }

        public void RegisterCommands()
        {
            // Attaches the commands without setting fIsActivated, so they stay registered but
            // disabled until the page is activated.
            AttachToCommands();
        }
    }
}
