/*
 * Keeps the rate selector in step with the resident status and report year. It also guards rate
 * changes that would leave incomes or deductions the new rate does not allow.
 */
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Dicts;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	internal partial class SheetBox
	{
		private void RefreshRates()
		{
			if (RootRecord == null)
			{
				return;
			}
			
			var rates = NdflDicts.GetRatesByResidentStatus(RootRecord.ResidentStatus.Denull(PfrResidentStatus.None), GetActualYear());
			theRate.Rates = rates;
		}


		private void theRate_OnValueChanging(object sender, ChangingEventArgs e)
		{
			if (IsReadOnly || Record == null || RootRecord == null)
			{
				return;
			}

			var newValue = ((decimal?)e.NewValue).Denull();
			// If such items exist, the user either cancels the change, which keeps the old rate,
			// or agrees, and the items are removed before the new rate is stored.
			if (Record.HasDisallowedItems(ResidentStatus, newValue, RootRecord.ReportBegDate))
			{
				if (!OiDialogs.YesNoMsgBox("В сведениях по старой ставке имеются доходы или вычеты, не предусмотренные новой ставкой. Если продолжить изменение ставки, эти записи будут удалены.\n\nИзменить ставку, удаляя непредусмотренные ею доходы и вычеты?", "Изменение ставки"))
				{
					e.Cancel = true;
					return;
				}

				Record.RemoveDisallowedItems(ResidentStatus, newValue, RootRecord.ReportBegDate);
			}
		}
	}
}
