/*
 * Manages the list of year deductions: adding, editing and deleting entries through
 * EditYDeductForm, keeping the buttons' enabled state in step with the selection, and refreshing
 * the four category totals after each change. The dialog receives the whole list, the edited item
 * (null when adding), the resident status, the current rate and the report start date. Changes
 * reach the record only when the dialog reports success.
 */
using System;
using DevExpress.XtraGrid.Views.Base;
using DrasaVex.Client.UserInterface.Dx;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	internal partial class SheetBox
	{
		private void theYDeductsListView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			RefreshYDeductButtons();
		}


		private void RefreshYDeductButtons()
		{
			YDeductRec curYDeduct = theYDeductsListView.GetSelectedRowObject() as YDeductRec;
			theAddYDeduct.Enabled = !IsReadOnly;
			theDeleteYDeduct.Enabled = !IsReadOnly && (curYDeduct != null);
			theEditYDeduct.Enabled = !IsReadOnly && (curYDeduct != null);
		}


		private void theAddYDeduct_Click(object sender, EventArgs e)
		{
			if (IsReadOnly || (Record == null))
			{
				return;
			}

			EditYDeductForm.Record Rec = new EditYDeductForm.Record
			{
				AllItems = Record.YDeducts,
				ThisItem = null,
				Residentship = ResidentStatus,
				Rate = Record.Rate,
				Date = RootRecord.ReportBegDate,
			};
			
			if (!EditYDeductForm.ExecuteAddNew(Rec))
			{
				return;
			}

			// The new entry holds only the deduction ID and sum chosen in the dialog.
			Record.YDeducts.Add(new YDeductRec { DeductID =  Rec.DeductID, Sum = Rec.Sum });

			RefreshYDeductSums();
		}


		private void theEditYDeduct_Click(object sender, EventArgs e)
		{
			EditSelectedYDeduct();
		}


		private void theYDeductsListView_RowClick(object sender, RowClickEventArgs e)
		{
			// A double click acts like the Edit button.
			if (e.Clicks > 1)
			{
				EditSelectedYDeduct();
			}
		}


		private void EditSelectedYDeduct()
		{
			if (IsReadOnly || Record == null)
			{
				return;
			}

			YDeductRec curYDeduct = theYDeductsListView.GetSelectedRowObject() as YDeductRec;
			if (curYDeduct == null)
			{
				return;
			}

			var Rec = new EditYDeductForm.Record { AllItems = Record.YDeducts, ThisItem = curYDeduct, Residentship = ResidentStatus, Rate = Record.Rate, Date = RootRecord.ReportBegDate, DeductID = curYDeduct.DeductID, Sum = curYDeduct.Sum };
			if (!EditYDeductForm.ExecuteEdit(Rec))
			{
				return;
			}

			curYDeduct.DeductID = Rec.DeductID;
			curYDeduct.Sum = Rec.Sum;

			RefreshYDeductSums();
		}
		
		
		private void theDeleteYDeduct_Click(object sender, EventArgs e)
		{
			if (IsReadOnly || (Record == null))
			{
				return;
			}

			YDeductRec curYDeduct = theYDeductsListView.GetSelectedRowObject() as YDeductRec;
			if (curYDeduct == null)
			{
				return;
			}
			
			// The prompt names the deduction by its code and formatted sum so the user can confirm
			// the right row.
			if (!OiDialogs.YesNoMsgBox("Удалить вычет " + NdflDicts.DeductIDToCode(curYDeduct.DeductID) + " на " + curYDeduct.Sum.FineMoneyString() + " руб.?", "Удаление вычета"))
			{
				return;
			}

			Record.YDeducts.RemoveByReference(curYDeduct);

			RefreshYDeductSums();
		}


		/// <summary>
		/// Forces the four read-only category totals to re-read their bound record properties, so
		/// they show the new sums after a deduction is added, changed or removed.
		/// </summary>
		private void RefreshYDeductSums()
		{
			theTotalYStandardSum.BindingsReadValue();
			theTotalYSocialSum.BindingsReadValue();
			theTotalYPropertySum.BindingsReadValue();
			theTotalYInvestSum.BindingsReadValue();
		}
	}
}
