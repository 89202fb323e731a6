/*
 * Connects a volume UI control to the document form's person commands and to the global find
 * command, but only while the report page that hosts it is active. The constructor stores the
 * control and the part binding, and looks up the report binding and the report parameters by
 * ReportId. SubscribeToEvents then listens for page activation and deactivation from the part
 * binding and for the control's CanExecuteChanged. On activation the commands are registered into
 * the composites and the main form is pointed at this binding; deactivation undoes both. Each
 * command asks the control whether it can run and then forwards the call to the matching Execute_
 * method.
 */
using System;
using System.Linq;
using Prism.Commands;
using DrasaVex.Client.Main.Module.Interface;
using CompositeCommands = DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.Module.Interface.Pfr;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Pfr;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    /// <summary>
    /// Each of the seven delegate commands can only execute when fIsActivated is true and
    /// fUiControl is non-null; the control then has the final say.
    /// </summary>
    public class B2PfrVolumeBinding : IB2Binding, IDisposable, IB2PfrBinding
    {
        #region Private fields

        /// <summary>
        /// The same instance is exposed through both UiControl and PfrVolumeControl, and every
        /// command forwards to it.
        /// </summary>
        private IPfrVolumeControl fUiControl;
        private B2PfrVolume fB2Control;
        /// <summary>
        /// Raises the PageActivated and PageDeactivated events that drive ActivateDocument and
        /// DeactivateDocument.
        /// </summary>
        private B2ReportPfrPartBinding fPartBinding;
        /// <summary>
        /// Gives access to DocumentForm, whose composite commands receive this binding's commands
        /// in AttachToCommands and lose them in DetachFromCommands.
        /// </summary>
        private readonly B2ReportBinding fReportBinding;
        /// <summary>
        /// Report parameters of the first standard report in ListReport whose ReportPar.ReportId
        /// equals this binding's ReportId.
        /// </summary>
        private StandardReport.ReportParams fRp;

        /// <summary>
        /// Set only by ActivateDocument and cleared only by DeactivateDocument; it keeps both
        /// methods from running twice and gates every can-execute check.
        /// </summary>
        private bool fIsActivated;

        #endregion

        #region Constructors

        public B2PfrVolumeBinding(B2PfrVolume aB2Control, IPfrVolumeControl aPfrVolumeControl, string aReportId, string aReportPartId, B2ReportPfrPartBinding aPartBinding)
        {
            ReportId = aReportId;
            ReportPartId = aReportPartId;
            
            fB2Control = aB2Control;
            fUiControl = aPfrVolumeControl;
            fPartBinding = aPartBinding;

            // The container lookup is keyed by ReportId, so ReportId is assigned above before this
            // line runs.
            fReportBinding = B2BindingContainer.Instance.GetReportBinding(ReportId) as B2ReportBinding;

            fRp = StandardReport.B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == ReportId).ReportPar;

        }

        #endregion

        #region IB2Binding

        public object UiControl { get { return fUiControl; } }
        public ViewModel.Interfaces.IB2Control B2Control { get { return fB2Control; } }

        #endregion // IB2Binding

        #region IB2PfrBinding

        public IPfrVolumeControl PfrVolumeControl { get { return fUiControl; } }

        #region IB2DocumentBinding specific members

        public string Id { get; set; }
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
        public string UiControlType { get; set; }
        public ControlTypeEnum B2ControlType { get; set; }
        public string PartName { get; set; }
        public string PartHint { get; set; }

        #endregion



        #region AddExistingPfrPersonCommand

        private DelegateCommand fAddExistingPfrPersonCommand;
        /// <summary>
        /// The command is created once and then cached, so the instance registered into a composite
        /// is the same one later passed to UnregisterCommand.
        /// </summary>
        public DelegateCommand AddExistingPfrPersonCommand
        {
            get
            {
                if (fAddExistingPfrPersonCommand == null)
                {
                    fAddExistingPfrPersonCommand = new DelegateCommand(OnAddExistingPfrPerson, CanAddExistingPfrPerson);
                }

                return fAddExistingPfrPersonCommand;
            }
        }

        /// <summary>
        /// Uses the same CanExecute_AddPfrPerson check as CanAddNewPfrPerson, so both add commands
        /// are enabled and disabled together.
        /// </summary>
        protected bool CanAddExistingPfrPerson()
        {
            return this.fIsActivated 
                && fUiControl != null
                && fUiControl.CanExecute_AddPfrPerson();
        }

        /// <summary>
        /// Re-checks fUiControl because Execute may be invoked directly without a prior CanExecute.
        /// </summary>
        protected void OnAddExistingPfrPerson()
        {
            if (fUiControl != null)
            {
                fUiControl.Execute_AddExistingPerson();
            }
        }

        #endregion // AddExistingPfrPersonCommand



        #region AddNewPfrPersonCommand

        private DelegateCommand fAddNewPfrPersonCommand;
        public DelegateCommand AddNewPfrPersonCommand
        {
            get
            {
                if (fAddNewPfrPersonCommand == null)
                {
                    fAddNewPfrPersonCommand = new DelegateCommand(OnAddNewPfrPerson, CanAddNewPfrPerson);
                }

                return fAddNewPfrPersonCommand;
            }
        }

        protected bool CanAddNewPfrPerson()
        {
            return this.fIsActivated 
                && fUiControl != null
                && fUiControl.CanExecute_AddPfrPerson();
        }

        protected void OnAddNewPfrPerson()
        {
            if (fUiControl != null)
            {
                fUiControl.Execute_AddNewPerson();
            }
        }

        #endregion // AddNewPfrPersonCommand



        #region ClonePfrPersonCommand

        private DelegateCommand fClonePfrPersonCommand;
        public DelegateCommand ClonePfrPersonCommand
        {
            get
            {
                if (fClonePfrPersonCommand == null)
                {
                    fClonePfrPersonCommand = new DelegateCommand(OnClonePfrPerson, CanClonePfrPerson);
                }

                return fClonePfrPersonCommand;
            }
        }

        protected bool CanClonePfrPerson()
        {
            return this.fIsActivated 
                && fUiControl != null
                && fUiControl.CanExecute_ClonePfrPerson();
        }

        protected void OnClonePfrPerson()
        {
            if (fUiControl != null)
            {
                fUiControl.Execute_ClonePerson();
            }
        }

        #endregion // ClonePfrPersonCommand



        #region FindPfrPersonCommand

        private DelegateCommand fFindPfrPersonCommand;
        public DelegateCommand FindPfrPersonCommand
        {
            get
            {
                if (fFindPfrPersonCommand == null)
                {
                    fFindPfrPersonCommand = new DelegateCommand(OnFindPfrPerson, CanFindPfrPerson);
                }

                return fFindPfrPersonCommand;
            }
        }

        protected bool CanFindPfrPerson()
        {
            return this.fIsActivated 
                && fUiControl != null
                && fUiControl.CanExecute_FindPfrPerson();
        }

        protected void OnFindPfrPerson()
        {
            if (fUiControl != null)
            {
                fUiControl.Execute_FindPerson();
            }
        }

        #endregion // FindPfrPersonCommand

        #region FindCommand

        private DelegateCommand<FindSettings> fFindCommand;
        public DelegateCommand<FindSettings> FindCommand
        {
            get
            {
                if (fFindCommand == null)
                {
                    fFindCommand = new DelegateCommand<FindSettings>(OnFind, CanFind);
                }

                return fFindCommand;
            }
        }

        /// <summary>
        /// The settings argument is not consulted; the check is the same one used by
        /// CanFindPfrPerson.
        /// </summary>
        protected bool CanFind(FindSettings aSettings)
        {
            return this.fIsActivated 
                && fUiControl != null
                && fUiControl.CanExecute_FindPfrPerson();
        }

        /// <summary>
        /// Runs the same Execute_FindPerson as OnFindPfrPerson, whatever aSettings holds.
        /// </summary>
        protected void OnFind(FindSettings aSettings)
        {
            if (fUiControl != null)
            {
                fUiControl.Execute_FindPerson();
            }
        }

        #endregion // FindCommand



        #region ViewPfrPersonCommand

        private DelegateCommand fViewPfrPersonCommand;
        public DelegateCommand ViewPfrPersonCommand
        {
            get
            {
                if (fViewPfrPersonCommand == null)
                {
                    fViewPfrPersonCommand = new DelegateCommand(OnViewPfrPerson, CanViewPfrPerson);
                }

                return fViewPfrPersonCommand;
            }
        }

        protected bool CanViewPfrPerson()
        {
            return this.fIsActivated 
                && fUiControl != null
                && fUiControl.CanExecute_ViewPfrPerson();
        }

        protected void OnViewPfrPerson()
        {
            if (fUiControl != null)
            {
                fUiControl.Execute_ViewPerson();
            }
        }

        #endregion // ViewPfrPersonCommand



        #region DeletePfrPersonCommand

        private DelegateCommand fDeletePfrPersonCommand;
        public DelegateCommand DeletePfrPersonCommand
        {
            get
            {
                if (fDeletePfrPersonCommand == null)
                {
                    fDeletePfrPersonCommand = new DelegateCommand(OnDeletePfrPerson, CanDeletePfrPerson);
                }

                return fDeletePfrPersonCommand;
            }
        }

        protected bool CanDeletePfrPerson()
        {
            return this.fIsActivated 
                && fUiControl != null
                && fUiControl.CanExecute_DeletePfrPerson();
        }

        protected void OnDeletePfrPerson()
        {
            if (fUiControl != null)
            {
                fUiControl.Execute_DeletePerson();
            }
        }

        #endregion // DeletePfrPersonCommand

        #endregion // IB2PfrBinding

        #region Event Handlers

        /// <summary>
        /// Nothing in the constructor subscribes, so the binding never activates until this is
        /// called; UnsubscribeFromEvents must detach the same handlers.
        /// </summary>
        public void SubscribeToEvents()
        {
            fPartBinding.PageActivated += this.OnPageActivated;
            fPartBinding.PageDeactivated += this.OnPageDeactivated;

            fUiControl.CanExecuteChanged += this.OnCanExecuteChanged;
        }

        public void UnsubscribeFromEvents()
        {
            fPartBinding.PageActivated -= this.OnPageActivated;
            fPartBinding.PageDeactivated -= this.OnPageDeactivated;

            fUiControl.CanExecuteChanged -= this.OnCanExecuteChanged;
        }

        private void OnPageDeactivated(object sender, EventArgs e)
        {
            DeactivateDocument();
        }

        /// <summary>
        /// Detaches the commands before the control is told and the flag is cleared; the main
        /// form's ActivePfrBinding is then reset to null.
        /// </summary>
        private void DeactivateDocument()
        {
            if (fIsActivated)
            {
                this.DetachFromCommands();
                this.fUiControl.OnDeactivated();
                this.fIsActivated = false;

                // The main form is found by the name "MainForm" among the open WinForms forms and
                // cast to IMainMenuForm.
                IMainMenuForm lForm = System.Windows.Forms.Application.OpenForms["MainForm"] as IMainMenuForm;

                lForm.ActivePfrBinding = null;
            }
        }

        private void OnPageActivated(object sender, EventArgs e)
        {
            ActivateDocument();
        }

        /// <summary>
        /// The flag is set before AttachToCommands so the RaiseAllCanExecuteChanged at its end
        /// re-evaluates with fIsActivated true. For example, if the control allows delete,
        /// DeletePfrPersonCommand reports true right away instead of keeping a stale false.
        /// </summary>
        private void ActivateDocument()
        {
            if (!fIsActivated)
            {
                this.fIsActivated = true;
                this.fUiControl.OnActivated();
                AttachToCommands();

                IMainMenuForm lForm = System.Windows.Forms.Application.OpenForms["MainForm"] as IMainMenuForm;

                // Marks this binding as the one the main menu works with; DeactivateDocument
                // clears it again.
                lForm.ActivePfrBinding = this;

            }
        }

        /// <summary>
        /// Any change in the control's own availability is passed on to all seven commands, so each
        /// composite re-queries its members.
        /// </summary>
        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            RaiseAllCanExecuteChanged();
        }

        /// <summary>
        /// Reading the command properties here creates any command that has not been built yet, so
        /// this never meets a null field.
        /// </summary>
        private void RaiseAllCanExecuteChanged()
        {
            AddExistingPfrPersonCommand.RaiseCanExecuteChanged();
            AddNewPfrPersonCommand.RaiseCanExecuteChanged();
            ClonePfrPersonCommand.RaiseCanExecuteChanged();
            FindPfrPersonCommand.RaiseCanExecuteChanged();
            ViewPfrPersonCommand.RaiseCanExecuteChanged();
            DeletePfrPersonCommand.RaiseCanExecuteChanged();
            FindCommand.RaiseCanExecuteChanged();
        }

        #endregion // Event Handlers

        #region Command Infrastructure

        /// <summary>
        /// Removes each command from the composite it was registered in; FindCommand goes to the
        /// global DocumentCommands composite and not to the document form.
        /// </summary>
        private void DetachFromCommands()
        {
            fReportBinding.DocumentForm.AddExistingPfrPersonCommand.UnregisterCommand(this.AddExistingPfrPersonCommand);
            fReportBinding.DocumentForm.AddNewPfrPersonCommand.UnregisterCommand(this.AddNewPfrPersonCommand);
            fReportBinding.DocumentForm.ClonePfrPersonCommand.UnregisterCommand(this.ClonePfrPersonCommand);
            fReportBinding.DocumentForm.FindPfrPersonCommand.UnregisterCommand(this.FindPfrPersonCommand);
            fReportBinding.DocumentForm.ViewPfrPersonCommand.UnregisterCommand(this.ViewPfrPersonCommand);
            fReportBinding.DocumentForm.DeletePfrPersonCommand.UnregisterCommand(this.DeletePfrPersonCommand);

            CompositeCommands.DocumentCommands.FindCommand.UnregisterCommand(this.FindCommand);
        }
        private void AttachToCommands()
        {
            // Starts from a detached state, so calling this again while already attached does not
            // register the same commands a second time.
            DetachFromCommands();

            fReportBinding.DocumentForm.AddExistingPfrPersonCommand.RegisterCommand(this.AddExistingPfrPersonCommand);
            fReportBinding.DocumentForm.AddNewPfrPersonCommand.RegisterCommand(this.AddNewPfrPersonCommand);
            fReportBinding.DocumentForm.ClonePfrPersonCommand.RegisterCommand(this.ClonePfrPersonCommand);
            fReportBinding.DocumentForm.FindPfrPersonCommand.RegisterCommand(this.FindPfrPersonCommand);
            fReportBinding.DocumentForm.ViewPfrPersonCommand.RegisterCommand(this.ViewPfrPersonCommand);
            fReportBinding.DocumentForm.DeletePfrPersonCommand.RegisterCommand(this.DeletePfrPersonCommand);

            CompositeCommands.DocumentCommands.FindCommand.RegisterCommand(this.FindCommand);

            // Composites cache nothing from before registration, so raising here makes the UI
            // re-check whether each newly attached command can execute.
            RaiseAllCanExecuteChanged();
        }


        #endregion //Command Infrastructure

        /// <summary>
        /// Dispose removes the event subscriptions, deactivates the page if it is active and takes
        /// any commands still registered out of the composites.
        /// </summary>
        public void Dispose()
        {
            // Unsubscribing first stops page events from reactivating the binding while it is
            // being torn down.
            UnsubscribeFromEvents();
            DeactivateDocument();
            // Commands attached through RegisterCommands while fIsActivated was false are not
            // removed by DeactivateDocument, because it only acts when the flag is true; this call
            // removes them.
            DetachFromCommands();
        }
        
        /// <summary>
        /// Registers the commands without setting fIsActivated or touching the main form, so until
        /// the page activates every command reports it cannot execute.
        /// </summary>
        public void RegisterCommands()
        {
            AttachToCommands();
        }




    }
}
