/*
 * Triggers a tax recalculation when the structured incomes or year deductions change, and keeps
 * the two toggle buttons showing their pressed image while checked.
 */
using System;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	internal partial class SheetBox
	{
		private void OnStructuredIncomesChanged(object sender, EventArgs e)
		{
			RecalcTaxes();
		}


		private void OnYDeductsChanged(object sender, EventArgs e)
		{
			RecalcTaxes();
		}


		private void theTakenTaxSameAsCalc_CheckedChanged(object sender, EventArgs e)
		{
			RefreshCheckButtonsImages();
		}


		private void theTransferredSameAsTaken_CheckedChanged(object sender, EventArgs e)
		{
			RefreshCheckButtonsImages();
		}


		/// <summary>
		/// Also run at the end of RefreshControls, so the images are set even when no
		/// CheckedChanged event has fired.
		/// </summary>
		private void RefreshCheckButtonsImages()
		{
			if (theTakenTaxSameAsCalc.Checked)
			{
				theTakenTaxSameAsCalc.Image = theTakenTaxSameAsCalc.AppearancePressed.Image;
			}
			else
			{
				theTakenTaxSameAsCalc.Image = theTakenTaxSameAsCalc.Appearance.Image;
			}
			
			if (theTransferredSameAsTaken.Checked)
			{
				theTransferredSameAsTaken.Image = theTransferredSameAsTaken.AppearancePressed.Image;
			}
			else
			{
				theTransferredSameAsTaken.Image = theTransferredSameAsTaken.Appearance.Image;
			}
		}
	}
}
