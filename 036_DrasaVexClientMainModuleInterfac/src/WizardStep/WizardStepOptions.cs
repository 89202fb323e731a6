/*
 * Configures one wizard step dialog: its caption, note text, B2WizardStep model and visible
 * buttons.
 */
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Module.Interface.WizardStep
{
	public class WizardStepOptions
	{
		public string DialogCaption { get; set; }
		public string DialogNote { get; set; }
		public B2WizardStep Model { get; set; }
		public WizardStepButtonsVisible ButtonsVisible { get; set; }
	}
}
