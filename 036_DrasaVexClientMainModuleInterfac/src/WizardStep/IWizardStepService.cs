
/*
 * Declares a wizard-step dialog service that returns a WizardStepServiceResult, plus enums naming
 * the clicked button and the visible button sets.
 */
namespace DrasaVex.Client.Main.Module.Interface.WizardStep
{
    public interface IWizardStepService
    {
        WizardStepServiceResult ShowDialog(WizardStepOptions options);
    }

    public enum WizardStepClickedButton
    {
        Prev,
        Next,
        Cancel
    }

    public enum WizardStepButtonsVisible
    {
        All,
        NextCancel
    }
}
