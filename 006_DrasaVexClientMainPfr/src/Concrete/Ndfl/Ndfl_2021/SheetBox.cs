/*
 * Edits one tax sheet record. It binds the record to the designer controls and follows changes on
 * the record, its incomes and deductions, and its root record, reacting by recalculating taxes and
 * refreshing which controls are read-only or visible. Subscriptions move whenever the record is
 * replaced. A flag stops tax recalculation from re-entering itself through the property changes it
 * raises.
 */
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	internal partial class SheetBox: SheetBox_Base
	{
		private bool fRecalcTaxesInProgress;

		// запись, к событиям доходов и вычетов которой мы подцеплены
		private SheetRec fSubscribedRecord;


		public SheetBox()
		{
			InitializeComponent();

			RegisterBindSources(theControlBS, theRecordBS);
			NeedPropertyChangedEvent = true;
		}


		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(aDisposing);
		}


		protected override void PrepareSelfControls()
		{
			RefreshControls();
		}


		protected override void OnRecordChanged(SheetRec aValue)
		{
			// Handlers are detached from the previous root and sheet first. RootRecord still holds
			// the old root at this point, and leaving the handlers attached would let a replaced
			// record keep triggering recalculation in this box.
			if (RootRecord != null)
			{
				RootRecord.PropertyChanged -= OnRootPropertyChanged;
			}			

			if (fSubscribedRecord != null)
			{
				fSubscribedRecord.StructuredIncomes.OnChanged -= OnStructuredIncomesChanged;
				fSubscribedRecord.YDeducts.OnOiListChanged -= OnYDeductsChanged;
			}

			if (aValue != null)
			{
				if (!IsReadOnly)
				{
					// Auto-calculated values are refreshed only when editing is allowed, so a
					// read-only record is left unchanged.
					aValue.RecalcAutoCalc();
				}

				RootRecord = aValue.GetRootRec();
				theIncomes.SheetRecord = aValue;
				theYDeductsList.DataSource = aValue.YDeducts;
				theNotifsList.DataSource = aValue.Notifs;
			}
			else
			{
				RootRecord = null;
				theIncomes.SheetRecord = null;
				// With no record, the grids are bound to the item types so their columns still
				// resolve.
				theYDeductsList.DataSource = typeof(YDeductRec);
				theNotifsList.DataSource = typeof(NotifRec);
			}

			if (RootRecord != null)
			{
				RootRecord.PropertyChanged += OnRootPropertyChanged;
			}           

			fSubscribedRecord = aValue;
			if (fSubscribedRecord != null)
			{
				fSubscribedRecord.StructuredIncomes.OnChanged += OnStructuredIncomesChanged;
				fSubscribedRecord.YDeducts.OnOiListChanged += OnYDeductsChanged;
			}

			// Rates depend on RootRecord, so they are loaded only after it is set above.
			RefreshRates();
			RefreshControls();

			base.OnRecordChanged(aValue);
		}


		protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == SheetRec.PRate.Name)
			{
				RecalcTaxes();
				RefreshControls();
			}

			// Record.RecalcTaxes writes these same properties, so while it runs the flag skips
			// them to avoid recursive recalculation. Rate changes are handled above regardless of
			// the flag.
			if (!fRecalcTaxesInProgress)
			{
				if (e.PropertyName == SheetRec.PAutoCalcTax.Name
					|| e.PropertyName == SheetRec.PTaxingIncome.Name
					|| e.PropertyName == SheetRec.PCalculTax.Name
					|| e.PropertyName == SheetRec.PAdvancePayment.Name
					|| e.PropertyName == SheetRec.PTakenTaxSameAsCalc.Name
					|| e.PropertyName == SheetRec.PTakenTax.Name
					|| e.PropertyName == SheetRec.PTransferredSameAsTaken.Name
					|| e.PropertyName == SheetRec.PTransferredTax.Name)
				{
					RecalcTaxes();
					RefreshControls();
				}
			}

			base.OnRecordPropertyChanged(e);
		}


		private void OnRootPropertyChanged(object aSender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == RootRec.PResidentStatus.Name)
			{
				RefreshRates();
				RecalcTaxes();
				RefreshControls();
			}
		}


		private void RefreshControls()
		{
			if (Record == null)
			{
				return;
			}

			bool notTakenTaxReadOnly = false;

			var residentStatus = ResidentStatus;
			var residentStatusName = NdflUtils.GetResidentStatusAbbreviatedName(residentStatus);
			theResidentInfo.Text = residentStatusName.NotNullOrEmpty() ? ("Статус: " + residentStatusName) : "";
			// The deductions panel is hidden when the rate allows no year deductions, which leaves
			// the explanatory label beneath it visible.
			theYDeductsFrame.Visible = NdflDicts.IsAnyYearDeductAllowed(Record.Rate);
			RefreshYDeductButtons();
			RefreshYDeductSums();
			RefreshNotifButtons();
			theRate.ReadOnly = IsReadOnly;
			theIncomes.IsReadOnly = IsReadOnly;
			theAutoCalcTax.ReadOnly = IsReadOnly;
			// With AutoCalcTax on, the tax base, computed tax, overwithheld tax and non-withheld
			// tax fields are filled by the record and cannot be typed into.
			theTaxingIncome.ReadOnly = IsReadOnly || Record.AutoCalcTax;
			theCalculTax.ReadOnly = IsReadOnly || Record.AutoCalcTax;
			theAdvancePayment.ReadOnly = IsReadOnly;
			// Advance payments are shown only for the Patent resident status.
			theAdvancePayment.Visible = residentStatus == PfrResidentStatus.Patent;
			theAdvancePaymentLabel.Visible = residentStatus == PfrResidentStatus.Patent;
			theTakenTax.ReadOnly = IsReadOnly || Record.TakenTaxSameAsCalc || notTakenTaxReadOnly;
			theTransferredTax.ReadOnly = IsReadOnly || Record.TransferredSameAsTaken || notTakenTaxReadOnly;
			theTransferredSameAsTaken.Enabled = !IsReadOnly;
			theOvertakenTax.ReadOnly = IsReadOnly || Record.AutoCalcTax || notTakenTaxReadOnly;
			theTakenTaxSameAsCalc.Enabled = !IsReadOnly;
			theNonTakenIncome.ReadOnly = IsReadOnly || notTakenTaxReadOnly;
			theNonTakenTax.ReadOnly = IsReadOnly || Record.AutoCalcTax || notTakenTaxReadOnly;

			RefreshCheckButtonsImages();
		}


		private void RecalcTaxes()
		{
			if (IsReadOnly || (Record == null))
			{
				return;
			}

			// The flag is reset in finally so that an exception cannot leave later property
			// changes permanently ignored.
			fRecalcTaxesInProgress = true;
			try
			{
				Record.RecalcTaxes();
				RefreshControls();
			}
			finally
			{
				fRecalcTaxesInProgress = false;
			}
		}


		public override void CommitEditing()
		{
			// The incomes control commits its pending edits before the base commit.
			theIncomes.CommitEditing();
			base.CommitEditing();
		}
	}
}
