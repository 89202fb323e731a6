/*
 * Shows one wizard step as a modal dialog. B2WizardStepController builds a user control from
 * options.Model, and the form is sized around it and shown. The dialog result is then mapped to
 * Prev, Next or Cancel in a result that also carries the model.
 */
using System;
using System.Windows.Forms;
using DrasaVex.Client.Main.Module.Interface.WizardStep;

namespace DrasaVex.Client.Main.Controller.InteractionServices.WizardStep
{
    public class WizardStepService : IWizardStepService
    {
        public WizardStepServiceResult ShowDialog(WizardStepOptions options)
        {
            WizardStepServiceResult result = null;

            UserInterface.Dialog.WizardStep.WizardStepForm form = new UserInterface.Dialog.WizardStep.WizardStepForm();

            B2WizardStepController contoller = new B2WizardStepController();

            var userControl = contoller.Execute(options.Model);

            // Width is fixed at 800 pixels while height follows the user control, so each step
            // decides how tall the dialog is.
            form.Width = 800;
            form.Height = userControl.Height;

            form.InjectUserControl(userControl);
            form.SetProperties(options);

            // Blocks until the form closes; the form's DialogResult decides which button is
            // reported.
            var formResult = form.ShowDialog();

            result = new WizardStepServiceResult
            {
                Model = options.Model
            };

            // Abort maps to Prev, OK to Next and Cancel to Cancel; any other dialog result throws
            // ArgumentOutOfRangeException, and no result is returned.
            switch (formResult)
            {
                case System.Windows.Forms.DialogResult.Abort:
                    result.ClickedButton = WizardStepClickedButton.Prev;
                    break;

                case System.Windows.Forms.DialogResult.OK:
                    result.ClickedButton = WizardStepClickedButton.Next;
                    break;

                case System.Windows.Forms.DialogResult.Cancel:
                    result.ClickedButton = WizardStepClickedButton.Cancel;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();

            }

            return result;
        }
    }
}
