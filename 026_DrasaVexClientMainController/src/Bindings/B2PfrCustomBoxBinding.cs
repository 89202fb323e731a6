/*
 * Links a custom PFR box view-model control to its UI control and follows the activation state of
 * its owning report page part. The constructor keeps both controls and the part binding. It also
 * finds the report binding and the report parameters that match ReportId. Once SubscribeToEvents
 * is called, page activation and deactivation flip fIsActivated and call OnActivated or
 * OnDeactivated on the UI control. The main form's ActivePfrBinding then points at this binding
 * while active and is set to null afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using DrasaVex.Client.Main.ViewModel.Pfr;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.Pfr;
using DrasaVex.Client.Main.Controller.StandardReport;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public class B2PfrCustomBoxBinding : IB2Binding, IDisposable, IB2PfrBinding
    {
        private IPfrCustomBoxControl fUiControl;
        private B2PfrCustomBox fB2Control;
        private B2ReportPfrPartBinding fPartBinding;
        private readonly B2ReportBinding fReportBinding;
        private ReportParams fRp;
        /// <summary>
        /// Guard flag for the two document methods, so that each runs its body only when the state
        /// actually changes.
        /// </summary>
        private bool fIsActivated;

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

        public IPfrCustomBoxControl CustomBoxControl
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

        /// <summary>
        /// Requires a ListReport entry whose ReportPar.ReportId matches aReportId; otherwise
        /// FirstOrDefault returns null and the ReportPar access throws. A report binding that is
        /// not a B2ReportBinding leaves fReportBinding null after the as cast.
        /// </summary>
        public B2PfrCustomBoxBinding(B2PfrCustomBox aB2Control, IPfrCustomBoxControl aCustomBoxControl, String aReportId, String aReportPartId, B2ReportPfrPartBinding aPartBinding)
        {
            ReportId = aReportId;
            ReportPartId = aReportPartId;
            fB2Control = aB2Control;
            fUiControl = aCustomBoxControl;
            fPartBinding = aPartBinding;
            fReportBinding = B2BindingContainer.Instance.GetReportBinding(ReportId) as B2ReportBinding;
            fRp = StandardReport.B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == ReportId).ReportPar;
        }

        /// <summary>
        /// Not guarded against repeats: calling it twice adds the handlers twice.
        /// </summary>
        public void SubscribeToEvents()
        {
            fPartBinding.PageActivated += OnPageActivated;
            fPartBinding.PageDeactivated += OnPageDeactivated;
        }

        public void UnsubscribeFromEvents()
        {
            fPartBinding.PageActivated -= OnPageActivated;
            fPartBinding.PageDeactivated -= OnPageDeactivated;
        }

        private void OnPageDeactivated(Object sender, EventArgs e)
        {
            DeactivateDocument();
        }

        private void DeactivateDocument()
        {
            if (fIsActivated)
            {
                DetachFromCommands();
                fUiControl.OnDeactivated();
                fIsActivated = false;
                // Looks up the open form by the Name MainForm; a missing form, or one not
                // implementing IMainMenuForm, makes mainForm null and the following assignment
                // throws.
                IMainMenuForm mainForm = Application.OpenForms["MainForm"] as IMainMenuForm;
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
                // Marking active first means the UI control and the command step both run with the
                // flag already true.
                fIsActivated = true;
                fUiControl.OnActivated();
                AttachToCommands();
                IMainMenuForm mainForm = Application.OpenForms["MainForm"] as IMainMenuForm;
                mainForm.ActivePfrBinding = this;
            }
        }

        private void OnCanExecuteChanged(Object sender, EventArgs e)
        {
            RaiseAllCanExecuteChanged();
        }

        private void RaiseAllCanExecuteChanged()
        {
        }

        private void DetachFromCommands()
        {
        }

        private void AttachToCommands()
        {
            DetachFromCommands();

            RaiseAllCanExecuteChanged();
        }

        /// <summary>
        /// Removes the part event handlers only; the activation flag and main form reference stay
        /// as they were.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeFromEvents();
        }

        /// <summary>
        /// Performs the activation-time command step without setting fIsActivated or changing the
        /// main form's active binding.
        /// </summary>
        public void RegisterCommands()
        {
            AttachToCommands();
        }
    }
}
