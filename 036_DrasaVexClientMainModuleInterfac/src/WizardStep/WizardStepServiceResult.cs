/*
 * Reports which button closed a wizard step, together with its B2WizardStep model.
 */
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Module.Interface.WizardStep
{
	public class WizardStepServiceResult
	{
		public WizardStepClickedButton ClickedButton { get; set; }
		public B2WizardStep Model { get; set; }
	}
}
