/*
 * Edits three months of payments, civil-contract payments, bases and taxes for one MainRec, bound
 * through theRecordBS and theControlBS. The constructor registers both binding sources and turns
 * on property-change notifications. Record changes, disabled-month flag changes, AutoCalc toggles
 * and PrepareSelfControls all route through RefreshControls, which sets button enabling, tax
 * read-only state and per-month visibility. The buttons either copy month 1 into months 2 and 3,
 * or hand bulk recalculation to the root record.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026 {
	internal partial class MainBox: MainBox_Base {

		public MainBox() {
			InitializeComponent();
			RegisterBindSources(theControlBS, theRecordBS);
			NeedPropertyChangedEvent = true;
		}

		protected override void Dispose(bool aDisposing) {
			if (aDisposing && components != null) {
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}

		private RootRec RootRecord;
		private bool fAutoCalc = false;

		#region Data Binding

			protected override void PrepareSelfControls() {
				RefreshControls();
			}

		#endregion
		#region Record
		protected override void OnRecordChanged(MainRec aValue) {
			// Detach from the previous root first, so the handler stays attached to only one root
			// record at a time.
			if (RootRecord != null) {
				RootRecord.PropertyChanged -= new PropertyChangedEventHandler(OnRootPropertyChanged);
			}

			if (aValue != null) {
				RootRecord = aValue.GetRootRec();
			} else {
				RootRecord = null;
			}

			if (RootRecord != null) {
				RootRecord.PropertyChanged += new PropertyChangedEventHandler(OnRootPropertyChanged);
			}

			RefreshControls();
			base.OnRecordChanged(aValue);
		}

		/// <summary>
		/// With AutoCalc on and the box editable, an edit to any Base property makes the record
		/// recompute its tax for the year of ReportBegDate. A change to any IsDisabled flag
		/// refreshes the controls, so the month's fields hide or show.
		/// </summary>
		protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e) {
			if (fAutoCalc && !IsReadOnly) {
				if (e.PropertyName == MainRec.PBase1.Name || e.PropertyName == MainRec.PBase2.Name || e.PropertyName == MainRec.PBase3.Name) {
					if (Record != null) {
						Record.RecalcTax(Record.ReportBegDate.Year);
					}
				}
			}

			if (e.PropertyName == MainRec.PIsDisabled1.Name || e.PropertyName == MainRec.PIsDisabled2.Name || e.PropertyName == MainRec.PIsDisabled3.Name){
				if (Record != null) {
					RefreshControls();
				}
			}

			base.OnRecordPropertyChanged(e);
		}

		#endregion

		private void OnRootPropertyChanged(Object aSender, PropertyChangedEventArgs e) {
		}

		public Boolean AutoCalc {
			get { return (fAutoCalc); }
			set {
				// Only a real change refreshes, because AutoCalc decides whether the Tax editors
				// are read-only.
				if (value != fAutoCalc) {
					fAutoCalc = value;
					RefreshControls();
				}
			}
		}

		/// <summary>
		/// Without a record the controls keep their previous state. The Tax editors have no
		/// ReadOnly binding, so this method alone sets it. For example, in an editable box with
		/// AutoCalc on, the buttons are enabled but Tax1 to Tax3 are read-only.
		/// </summary>
		private void RefreshControls() {
			if (Record == null) { return; }
			theFeesCopy.Enabled = !IsReadOnly;
			theFeesScatter.Enabled = !IsReadOnly;
			theCivilFeesCopy.Enabled = !IsReadOnly;
			theCivilFeesScatter.Enabled = !IsReadOnly;
			theTax1.ReadOnly = IsReadOnly || fAutoCalc;
			theTax2.ReadOnly = IsReadOnly || fAutoCalc;
			theTax3.ReadOnly = IsReadOnly || fAutoCalc;

			// Both copy buttons copy from month 1, so they hide together with month 1.
			theFeesCopy.Visible				 = !Record.IsDisabled1;
			theCivilFeesCopy.Visible = !Record.IsDisabled1;

			theMain1.Visible = !Record.IsDisabled1;
			theMain2.Visible = !Record.IsDisabled2;
			theMain3.Visible = !Record.IsDisabled3;

			theCivilMain1.Visible = !Record.IsDisabled1;
			theCivilMain2.Visible = !Record.IsDisabled2;
			theCivilMain3.Visible = !Record.IsDisabled3;

			theBase1.Visible = !Record.IsDisabled1;
			theBase2.Visible = !Record.IsDisabled2;
			theBase3.Visible = !Record.IsDisabled3;

			theCivilBase1.Visible = !Record.IsDisabled1;
			theCivilBase2.Visible = !Record.IsDisabled2;
			theCivilBase3.Visible = !Record.IsDisabled3;

			theTax1.Visible = !Record.IsDisabled1;
			theTax2.Visible = !Record.IsDisabled2;
			theTax3.Visible = !Record.IsDisabled3;
		}


		/// <summary>
		/// Gives up when month 1 is disabled or both target months are disabled. It asks for
		/// confirmation only when month 2 or 3 already has a non-zero effective amount. For
		/// example, with Fees1=1000 and EfFees3=500, a "yes" sets every enabled later month to
		/// 1000.
		/// </summary>
		private void theFeesCopy_Click(object sender, EventArgs e) {
			if (Record == null) { return; }
			if (Record.IsDisabled1) { return; }
			if (Record.IsDisabled2 && Record.IsDisabled3) { return; }
			if (Record.EfFees2 != 0 || Record.EfFees3 != 0) {
				if (!OiDialogs.YesNoMsgBox("Поставить суммы за 2-й и 3-й месяц по первому месяцу?", "Копирование", MessageBoxDefaultButton.Button1)) {
					return;
				}
			}
			if (Record.IsDisabled2 == false) {
				Record.Fees2 = Record.Fees1;
			}
			if (Record.IsDisabled3 == false) {
				Record.Fees3 = Record.Fees1;
			}
		}

		/// <summary>
		/// Applies the same rules as theFeesCopy_Click to the civil-contract amounts.
		/// </summary>
		private void theCivilFeesCopy_Click(object sender, EventArgs e) {
			if (Record == null) { return; }
			if (Record.IsDisabled1) { return; }
			if (Record.IsDisabled2 && Record.IsDisabled3) { return; }
			if (Record.EfCivilFees2 != 0 || Record.EfCivilFees3 != 0) {
				if (!OiDialogs.YesNoMsgBox("Поставить суммы ГПХ за 2-й и 3-й месяц по первому месяцу?", "Копирование", MessageBoxDefaultButton.Button1)) {
					return;
				}
			}
			if (Record.IsDisabled2 == false) {
				Record.CivilFees2 = Record.CivilFees1;
			}
			if (Record.IsDisabled3 == false) {
				Record.CivilFees3 = Record.CivilFees1;
			}
		}

		/// <summary>
		/// Recomputes the bases on the root record rather than on this record alone. Taxes are
		/// recomputed only in AutoCalc mode, so manually entered taxes survive otherwise.
		/// </summary>
		private void theFeesScatter_Click(object sender, EventArgs e) {
			if (Record == null) { return; }
			if (IsReadOnly) { return; }
			Record.GetRootRec().RecalcMainBases();
			if (AutoCalc) {
				Record.GetRootRec().RecalcTaxes();
			}
		}

		/// <summary>
		/// Does the same for the civil-contract bases.
		/// </summary>
		private void theCivilFeesScatter_Click(object sender, EventArgs e) {
			if (Record == null) { return; }
			if (IsReadOnly) { return; }
			Record.GetRootRec().RecalcMainCivilBases();
			if (AutoCalc) {
				Record.GetRootRec().RecalcTaxes();
			}
		}

	}

}
