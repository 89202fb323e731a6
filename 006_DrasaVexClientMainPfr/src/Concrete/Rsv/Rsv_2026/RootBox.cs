/*
 * A DevExpress user control that edits one RootRec. It has a person tab and a fees tab, and the
 * fees tab holds two lists of rate records: main rates (MainRec) and additional rates (AddRec).
 * For each list, a grid shows the rate codes and a child box (theMainBox or theAddBox) edits the
 * record selected in the grid. Changing the focused grid row goes through
 * On*RatesSelectionChanged, which sets the child box's Record and fCurr*Rec, redraws the rate
 * label and then calls RefreshControls. Codes are added or changed through RateSelectForm, and the
 * AutoCalc flag is passed down to both child boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026 {
	internal partial class RootBox : RootBox_Base {
		/// <summary>
		/// Set once by the constructor; PrepareSelfControls uses it to show the options frame in
		/// place of the person frame.
		/// </summary>
		protected bool fIsOptions;
		/// <summary>
		/// The MainRec shown in theMainBox, or null when the grid does not have exactly one row
		/// selected; in that case RefreshControls hides theMainBox and disables the grid.
		/// </summary>
		protected MainRec fCurrMainRec;
		protected AddRec fCurrAddRec;

		public RootBox() : this(false) {
		}

		public RootBox(bool aIsOptions) {
			fIsOptions = aIsOptions;
			// InitializeComponent must run first, because it creates the binding sources and child
			// boxes that the following calls register.
			InitializeComponent();
			CorrectDataBindingMode();
			RegisterBindSources(theControlBS, theRecordBS);
			RegisterChildBox(theMainBox, true);
			RegisterChildBox(theAddBox, true);
			NeedPropertyChangedEvent = true;
		}

		protected override void PrepareSelfControls() {
			// The designer places the options frame to the right of the person frame (628, 3), so
			// it is moved to the origin to take the person frame's place.
			theOptionsFrame.Location = new Point(0, 0);
			thePersonFrame.Visible = !fIsOptions;
			theOptionsFrame.Visible = fIsOptions;
			PopulateCitizenship();
			PopulatePassportType();
			RefreshControls();
		}

		/// <summary>
		/// With no record, the grids are bound to the row type instead of a list, so they stay
		/// empty. The selection handlers run after the data sources are set, so the child boxes and
		/// fCurr* follow the new lists' rows; the base handler runs last.
		/// </summary>
		protected override void OnRecordChanged(RootRec aValue) {
			if (aValue != null) {
				theMainBox.AutoCalc = aValue.AutoCalc;
				theAddBox.AutoCalc = aValue.AutoCalc;
				theMainRecs.DataSource = aValue.MainRecs;
				theAddRecs.DataSource = aValue.AddRecs;
			} else {
				theMainRecs.DataSource = typeof(MainRec);
				theAddRecs.DataSource = typeof(AddRec);
			}
			OnMainRatesSelectionChanged();
			OnAddRatesSelectionChanged();
			RefreshControls();
			base.OnRecordChanged(aValue);
		}

		protected override void OnIsReadOnlyChanged() {
			// The "press Add" hint is appended only while the control is editable.
			theEmptyMainListInfo.Text = "Сведения о выплатах по основным тарифам отсутствуют." + (!IsReadOnly ? "\nНажмите \"Добавить\", чтобы ввести эти сведения." : "");
			theEmptyAddListInfo.Text = "Сведения о выплатах по дополнительным тарифам отсутствуют." + (!IsReadOnly ? "\nНажмите \"Добавить\", чтобы ввести эти сведения." : "");
			base.OnIsReadOnlyChanged();
		}

		private void PopulateCitizenship() {
			theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
			theCitizenship.Properties.ValueMember = "Id";
			theCitizenship.Properties.DisplayMember = "ShortName";
		}

		private void PopulatePassportType() {
			theCertificateType.Properties.DataSource = PassportTypesDict.GetAllPassportTypes();
			theCertificateType.Properties.ValueMember = "Id";
			theCertificateType.Properties.DisplayMember = "Name";
		}

		protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e) {
			// Only an AutoCalc change needs extra handling here; every change is still passed to
			// the base handler.
			if (e.PropertyName == RootRec.PAutoCalc.Name) {
				OnAutoCalcChanged();
			}
			base.OnRecordPropertyChanged(e);
		}

		private void RefreshControls() {
			// Without a record, controls keep their current state.
			if (Record == null)
				return;

			theCancellingFrame.Visible = IsCorrection();

			if (IsCancelling()) {
				// A cancelling record has no fee data, so if the fees tab is showing, the view
				// switches to the common tab before that tab is disabled. theTab is redrawn only
				// when the enabled state actually changes.
				if (theTab.SelectedPage != null && theTab.SelectedPage.Equals(theTabFees)) {
					theTab.SelectedPage = theTabCommon;
				}
				if (theTabFees.Enabled) {
					theTabFees.Enabled = false;
					theTab.Refresh();
				}
			} else if (!theTabFees.Enabled) {
				theTabFees.Enabled = true;
				theTab.Refresh();
			}

			theAddMain.Enabled = !IsReadOnly;
			theDeleteMain.Enabled = !IsReadOnly && Record.MainRecs.Count > 0;
			theMainRecs.Enabled = fCurrMainRec != null;
			theMainBox.Visible = fCurrMainRec != null;
			theAllMainFrame.Visible = Record.MainRecs.Count > 0;
			theEmptyMainListInfo.Visible = Record.MainRecs.Count == 0;

			theAddAdd.Enabled = !IsReadOnly;
			theDeleteAdd.Enabled = !IsReadOnly && Record.AddRecs.Count > 0;
			theAddRecs.Enabled = fCurrAddRec != null;
			theAddBox.Visible = fCurrAddRec != null;
			theAllAddFrame.Visible = Record.AddRecs.Count > 0;
			theEmptyAddListInfo.Visible = Record.AddRecs.Count == 0;
		}

		private void OnMainRatesSelectionChanged() {
			// When the selection is not a single row, the child box keeps its old Record but is
			// hidden by RefreshControls, because fCurrMainRec becomes null.
			if (DxGridUtils.IsOneRowSelected(theMainRecsView)) {
				MainRec rec = DxGridUtils.GetSelectedRowObject(theMainRecsView) as MainRec;
				theMainBox.Record = rec;
				fCurrMainRec = rec;
			} else {
				fCurrMainRec = null;
			}
			RefreshMainRateInfo();
			RefreshControls();
		}

		private void OnAddRatesSelectionChanged() {
			if (DxGridUtils.IsOneRowSelected(theAddRecsView)) {
				AddRec rec = DxGridUtils.GetSelectedRowObject(theAddRecsView) as AddRec;
				theAddBox.Record = rec;
				fCurrAddRec = rec;
			} else {
				fCurrAddRec = null;
			}
			RefreshAddRateInfo();
			RefreshControls();
		}

		private void theMainRecsView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
			OnMainRatesSelectionChanged();
		}

		private void theAddRecsView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
			OnAddRatesSelectionChanged();
		}

		private void theAddMain_Click(object sender, EventArgs e) {
			if (IsReadOnly)
				return;
			if (Record == null)
				return;

			// Codes already in the list are passed so the picker can leave them out; a null or
			// empty result means nothing was chosen, and the list is left unchanged.
			List<string> usedCodes = Record.MainRecs.Select(x => x.Code).ToList();
			string code = RateSelectForm.Execute(RateSelectForm.EnDict.Main, Record.ReportBegDate, null, usedCodes);
			if (Stuff.IsNullOrEmpty(code))
				return;

			MainRec rec = new MainRec();
			rec.Code = code;
			Record.MainRecs.Add(rec);
			// The new record is appended, so its data source index is Count - 1; for example, with
			// two existing records the new one is selected at index 2.
			DxGridUtils.SetSelectedRowDataSourceIndex(theMainRecsView, Record.MainRecs.Count - 1);
		}

		private void theAddAdd_Click(object sender, EventArgs e) {
			if (IsReadOnly)
				return;
			if (Record == null)
				return;

			List<string> usedCodes = Record.AddRecs.Select(x => x.Code).ToList();
			string code = RateSelectForm.Execute(RateSelectForm.EnDict.Add, Record.ReportBegDate, null, usedCodes);
			if (Stuff.IsNullOrEmpty(code))
				return;

			AddRec rec = new AddRec();
			rec.Code = code;
			Record.AddRecs.Add(rec);
			DxGridUtils.SetSelectedRowDataSourceIndex(theAddRecsView, Record.AddRecs.Count - 1);
		}

		private void theDeleteMain_Click(object sender, EventArgs e) {
			if (IsReadOnly)
				return;
			if (Record == null)
				return;

			int index = DxGridUtils.GetSelectedRowDataSourceIndex(theMainRecsView);
			// A negative index means no row is selected.
			if (index < 0)
				return;
			if (!OiDialogs.YesNoMsgBox("Удалить сведения о выплатах по тарифу \"" + Record.MainRecs[index].Code + "\"?", "Удаление тарифа", MessageBoxDefaultButton.Button1))
				return;

			Record.MainRecs.RemoveAt(index);
			// The selection is read again after removal, so fCurrMainRec and theMainBox never keep
			// the removed record.
			OnMainRatesSelectionChanged();
		}

		private void theDeleteAdd_Click(object sender, EventArgs e) {
			if (IsReadOnly)
				return;
			if (Record == null)
				return;

			int index = DxGridUtils.GetSelectedRowDataSourceIndex(theAddRecsView);
			if (index < 0)
				return;
			if (!OiDialogs.YesNoMsgBox("Удалить сведения о выплатах по дополнительному тарифу \"" + Record.AddRecs[index].Code + "\"?", "Удаление дополнительного тарифа", MessageBoxDefaultButton.Button1))
				return;

			Record.AddRecs.RemoveAt(index);
			OnAddRatesSelectionChanged();
		}

		private void theMainRecsView_RowClick(object sender, RowClickEventArgs e) {
			// A double-click on a row changes that row's rate code.
			if (e.Clicks > 1) {
				EditCurrentMainTariffCode();
			}
		}

		private void theAddRecsView_RowClick(object sender, RowClickEventArgs e) {
			if (e.Clicks > 1) {
				EditCurrentAddTariffCode();
			}
		}

		private void EditCurrentMainTariffCode() {
			if (IsReadOnly)
				return;
			if (Record == null)
				return;

			MainRec rec = (MainRec)DxGridUtils.GetSelectedRowObject(theMainRecsView);
			if (rec == null)
				return;

			List<string> usedCodes = Record.MainRecs.Select(x => x.Code).ToList();
			// The record's own code is removed from the excluded list so it can be chosen again,
			// and it is passed as the preselected value. List.Remove drops only the first match.
			usedCodes.Remove(rec.Code);
			string code = RateSelectForm.Execute(RateSelectForm.EnDict.Main, Record.ReportBegDate, rec.Code, usedCodes);
			if (Stuff.IsNullOrEmpty(code))
				return;

			rec.Code = code;
			// A new code can mean a new rate, so the tax is recalculated for the report year, but
			// only when AutoCalc is on.
			if (Record.AutoCalc) {
				rec.RecalcTax(Record.ReportBegDate.Year);
			}
			OnMainRatesSelectionChanged();
		}

		private void EditCurrentAddTariffCode() {
			if (IsReadOnly)
				return;
			if (Record == null)
				return;

			AddRec rec = (AddRec)DxGridUtils.GetSelectedRowObject(theAddRecsView);
			if (rec == null)
				return;

			List<string> usedCodes = Record.AddRecs.Select(x => x.Code).ToList();
			usedCodes.Remove(rec.Code);
			string code = RateSelectForm.Execute(RateSelectForm.EnDict.Add, Record.ReportBegDate, rec.Code, usedCodes);
			if (Stuff.IsNullOrEmpty(code))
				return;

			rec.Code = code;
			if (Record.AutoCalc) {
				rec.RecalcTax(Record.ReportBegDate.Year);
			}
			OnAddRatesSelectionChanged();
		}

		/// <summary>
		/// The label is built from the tariff for the report year. For example, LowRate 0.22 and
		/// OverRate 0.1 give "22 %, 10 %". A FinalOpsRate of 0.5 adds a first line "50 % тарифа". A
		/// FinalOpsRate of 0 or 1 adds nothing. If both rates are zero or no tariff is found, the
		/// label text is null.
		/// </summary>
		private void RefreshMainRateInfo() {
			if (Record != null && fCurrMainRec != null) {
				theMainRateName.Text = fCurrMainRec.Code;
				string rateText = null;
				PfrRatesDicts.MainTariffInfo tariff = PfrRatesDicts.GetMainTariff(fCurrMainRec.Code, Record.ReportBegDate.Year);
				if (tariff != null && (tariff.LowRate != 0m || tariff.OverRate != 0m)) {
					string rates = Stable.ToStringWithoutTrailingZeroes(100m * tariff.LowRate) + " %, " + Stable.ToStringWithoutTrailingZeroes(100m * tariff.OverRate) + " %";
					if (tariff.FinalOpsRate != 0m && tariff.FinalOpsRate != 1m)
						rateText = Stable.ToStringWithoutTrailingZeroes(100m * tariff.FinalOpsRate) + " % тарифа\n" + rates;
					else
						rateText = rates;
				}
				theMainRateValue.Text = rateText;
				return;
			}
			theMainRateName.Text = null;
			theMainRateValue.Text = null;
		}

		/// <summary>
		/// Rate 0.06 gives "6 %". A zero rate or an unknown tariff leaves the label text null.
		/// </summary>
		private void RefreshAddRateInfo() {
			if (Record != null && fCurrAddRec != null) {
				theAddRateName.Text = fCurrAddRec.Code;
				string rateText = null;
				PfrRatesDicts.AddTariffInfo tariff = PfrRatesDicts.GetAddTariff(fCurrAddRec.Code, Record.ReportBegDate.Year);
				if (tariff != null && tariff.Rate != 0m) {
					rateText = Stable.ToStringWithoutTrailingZeroes(100m * tariff.Rate) + " %";
				}
				theAddRateValue.Text = rateText;
				return;
			}
			theAddRateName.Text = null;
			theAddRateValue.Text = null;
		}

		private void OnAutoCalcChanged() {
			if (Record == null)
				return;

			// Both child boxes take the flag so they match the record.
			theMainBox.AutoCalc = Record.AutoCalc;
			theAddBox.AutoCalc = Record.AutoCalc;
			// Taxes are recalculated only when the control is editable and AutoCalc has just been
			// turned on; turning it off leaves the current amounts as they are.
			if (!IsReadOnly && Record.AutoCalc) {
				Record.RecalcTaxes();
			}
		}

		private bool IsCorrection() {
			return Record != null && Record.Doc != null && Record.Doc.IsCorrection();
		}

		private bool IsCancelling() {
			// Cancelling counts only on a correction document, so the IsCancelling flag has no
			// effect on an original document.
			return Record != null && Record.Doc != null && Record.Doc.IsCorrection() && Record.IsCancelling;
		}

		private void theCopyToDict_Click(object sender, EventArgs e) {
			if (Record == null)
				return;
			// Options records and records with an empty PfrPersonID are not copied.
			if (Record.IsOptions)
				return;
			if (Stuff.IsEmpty(Record.PfrPersonID))
				return;

			PersonToDictCopier copier = new PersonToDictCopier();
			// If PreparePerson returns false, the copy stops before any field is set.
			if (!copier.PreparePerson(Record))
				return;

			copier.DoFio(Record.Surname, Record.Name, Record.Patronymic);
			copier.DoInn(Record.Inn);
			copier.DoSnils(Record.Snils);
			copier.DoBirthDate(Record.BirthDate);
			// Gender is cast to a nullable BioGender, the enum used by the gender radio items.
			copier.DoGender((BioGender?)Record.Gender);
			copier.DoCitizenshipID(Record.CitizenshipID);
			copier.DoPassport(Record.CertType, Record.SeriesNumber);
			// Every field is staged first; AskAndSave runs last.
			copier.AskAndSave();
		}

		private void theIsCancelling_CheckedChanged(object sender, EventArgs e) {
			// Turning cancelling on or off switches the fees tab off or back on.
			RefreshControls();
		}
	}
}
