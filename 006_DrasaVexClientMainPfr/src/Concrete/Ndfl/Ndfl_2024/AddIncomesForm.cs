/*
 * Runs a modal dialog that collects an income code, an income sum, a list of deductions and a set
 * of months into an AddIncomesParams record. The record's residency status, rate and date decide
 * which income codes are offered. The chosen income code then decides which deduction codes are
 * offered and which listed deductions are kept. The deduction grid is bound directly to the
 * record's Deducts list, so grid edits change that list in place. The month choice, income code
 * and deduction codes are saved in dialog settings between runs. A counter suppresses control
 * refreshes while values are loaded in bulk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Meta;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024 {
	/// <summary>
	///     Диалог добавления данных о доходах.
	/// </summary>
	internal partial class AddIncomesForm : XtraForm {
		private const string cFormName = "AddIncomesForm";

		/// <summary>
		/// Nesting counter: RefreshControls does nothing while it is above zero, so each
		/// LockRefresh must be paired with an UnlockRefresh.
		/// </summary>
		private int fRefreshLocksCount;
		/// <summary>
		/// The caller's parameter object: read for status, rate and date, and written with the
		/// results on OK.
		/// </summary>
		private AddIncomesParams Record;
		/// <summary>
		/// Whether the deduction grid and its add and delete buttons are enabled; changed only
		/// through EnableDeducts and applied by RefreshControls.
		/// </summary>
		private bool fDeductsEnabled;
		/// <summary>
		/// Deduction codes allowed for the current income code, or null when no income code is
		/// chosen or its dictionary is empty.
		/// </summary>
		private IReadOnlyList<NdflDicts.MDeductsDictItem> fDeductsDict = null;

		/// <summary>
		///     Запустить диалог на выполнение.
		/// </summary>
		public static bool Execute(AddIncomesParams aParams) {
			using (AddIncomesForm lForm = new AddIncomesForm()) {
				return lForm.IntExecute(aParams);
			}
		}

		/// <summary>
		/// Order matters: the lookups and grid binding must exist before RestorePersistent sets the
		/// income code and rebuilds the deducts. The final RefreshControls applies the enable
		/// states skipped while refresh was locked. Settings are saved only on OK, but
		/// Record.Deducts may already have been changed by the restore and by grid edits.
		/// </summary>
		private bool IntExecute(AddIncomesParams aParams) {
			Record = aParams;

			PopulateLookups(aParams);
			RestorePersistent();
			RefreshControls();

			DialogResult lResult = ShowDialog();
			if (lResult == DialogResult.OK) {
				AssembleValues(aParams);
				StorePersistent();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Maps month number 1..12 to its box in the multi-month set; any other number throws.
		/// </summary>
		private CheckEdit theManys(int i) {
			switch (i) {
				case 1:
					return (theMany1);
				case 2:
					return (theMany2);
				case 3:
					return (theMany3);
				case 4:
					return (theMany4);
				case 5:
					return (theMany5);
				case 6:
					return (theMany6);
				case 7:
					return (theMany7);
				case 8:
					return (theMany8);
				case 9:
					return (theMany9);
				case 10:
					return (theMany10);
				case 11:
					return (theMany11);
				case 12:
					return (theMany12);
				default:
					throw new IndexOutOfRangeException();
			}
		}

		/// <summary>
		/// Same mapping for the single-month set, whose boxes share RadioGroupIndex 2 so at most
		/// one is checked.
		/// </summary>
		private CheckEdit theOnes(int i) {
			switch (i) {
				case 1:
					return (theOne1);
				case 2:
					return (theOne2);
				case 3:
					return (theOne3);
				case 4:
					return (theOne4);
				case 5:
					return (theOne5);
				case 6:
					return (theOne6);
				case 7:
					return (theOne7);
				case 8:
					return (theOne8);
				case 9:
					return (theOne9);
				case 10:
					return (theOne10);
				case 11:
					return (theOne11);
				case 12:
					return (theOne12);
				default:
					throw new IndexOutOfRangeException();
			}
		}

		/// <summary>
		/// The lock around InitializeComponent stops CheckedChanged handlers, raised while designer
		/// properties are set, from running RefreshControls on a half-built form.
		/// </summary>
		private AddIncomesForm() {
			fRefreshLocksCount++;
			InitializeComponent();
			fRefreshLocksCount--;
		}

		/// <summary>
		/// The range mode and the twelve month boxes use fixed keys shared by every status and
		/// rate; income and deduction IDs use keys prefixed by GetContextKey.
		/// </summary>
		private void StorePersistent() {
			using (SettingsStorage lSettings = SettingsStorage.DialogSettings(cFormName)) {
				lSettings.SetValue("MonthRangeType", (int) MonthRangeType);
				for (int i = 1; i <= 12; i++) {
					lSettings.SetValue("IsMonth" + i, theManys(i).Checked);
				}

				lSettings.SetValue(GetContextKey() + "_IncomeID", theIncomeCode.EditValue_Int32(0));

				// Only deduction codes are stored, not sums; IDs [5, 12] become "5;12".
				List<string> lDeductIDs = Record.Deducts.Select(x => x.ID.StableToString()).ToList();
				lSettings.SetValue(GetContextKey() + "_DeductIDs", string.Join(";", lDeductIDs));
			}
		}

		private void RestorePersistent() {
			LockRefresh();
			using (SettingsStorage lSettings = SettingsStorage.DialogSettings(cFormName)) {
				// The stored integer is cast back to the enum; with nothing stored the dialog
				// opens in single-month mode. The setter's RefreshControls call is a no-op under
				// the lock.
				MonthRangeType = (EnMonthRangeType) lSettings.GetInt("MonthRangeType", (int) EnMonthRangeType.One);
				for (int i = 1; i <= 12; i++) {
					theManys(i).Checked = lSettings.GetBool("IsMonth" + i, false);
				}

				int lIncomeID = lSettings.GetInt(GetContextKey() + "_IncomeID", 0);
				if (lIncomeID != 0) {
					// Setting EditValue raises EditValueChanged, which runs RefreshDeductsDict
					// against Record.Deducts. The deducts restored just below are filtered by
					// the call after them.
					theIncomeCode.EditValue = lIncomeID;
				}

				string[] lDeductIDs = lSettings.GetString(GetContextKey() + "_DeductIDs", "").Split(';');
				// Entries that do not parse to a non-zero number are dropped, so "5;12" gives [5,
				// 12].
				List<int> lIDs = lDeductIDs.Select(x => x.StableToInt(0)).Where(x => x != 0).ToList();
				
				// Restored rows carry only an ID; their sums are not restored.
				Record.Deducts.Clear();
				foreach (var lID in lIDs) {
					Record.Deducts.Add(new AddIncomesParams.TDeduct {ID = lID});
				}
			}
			// Filters the restored IDs against the deductions allowed for the restored income
			// code, or clears them all when none are allowed.
			RefreshDeductsDict();
			UnlockRefresh();
		}

		/// <summary>
		/// Per-status-and-rate key prefix: status value 1 and rate text "13.5" give "S1R13_5".
		/// </summary>
		private string GetContextKey() {
			return "S" + ((int) Record.Residentship).StableToString() + "R" + Record.Rate.StableToString().Replace('.', '_');
		}

		private void PopulateLookups(AddIncomesParams aRecord) {
			LockRefresh();
			theStatusInfo.Text = "Статус: " + NdflUtils.GetResidentStatusAbbreviatedName(aRecord.Residentship) + ", ставка " + aRecord.Rate
				+ "%";

			// Список доходов
			theIncomeCode.Properties.DataSource = NdflDicts.GetIncomesDict(aRecord.Residentship, aRecord.Rate, aRecord.Date, true);
			// The ID is stored as the edit value and Code is displayed; GetIncomeID and
			// EditValue_Int32 read the ID back.
			theIncomeCode.Properties.ValueMember = "ID";
			theIncomeCode.Properties.DisplayMember = "Code";

			// Словарь вычетов привязывать не будем, он будет заполнен после выбора одного из видов дохода
			theDeductsLookup.DataSource = typeof (NdflDicts.MDeductsDictItem);
			theDeductsLookup.ValueMember = "ID";
			theDeductsLookup.DisplayMember = "Code";

			// Набор вычетов привязываем к списку вычетов
			theDeductsList.DataSource = aRecord.Deducts;

			UnlockRefresh();
		}

		/// <summary>
		/// Deducts need no copying because the grid edits Record.Deducts directly. Months is
		/// rebuilt: single mode adds the checked month if there is one, year mode adds 1 through
		/// 12, many mode adds each checked month in order, and no mode leaves it empty.
		/// </summary>
		private void AssembleValues(AddIncomesParams aRecord) {
			if (aRecord == null) {
				return;
			}

			aRecord.IncomeID = theIncomeCode.EditValue_Int32(0);
			aRecord.IncomeSum = theIncomeSum.EditValue_Decimal(0);

			aRecord.Months.Clear();
			switch (MonthRangeType) {
				case EnMonthRangeType.One: {
					if (OneMonth != 0) {
						aRecord.Months.Add(OneMonth);
					}
					break;
				}
				case EnMonthRangeType.Year: {
					for (int i = 1; i <= 12; i++) {
						aRecord.Months.Add(i);
					}
					break;
				}
				case EnMonthRangeType.Many: {
					for (int i = 1; i <= 12; i++) {
						if (theManys(i).Checked) {
							aRecord.Months.Add(i);
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Sets enable states from fDeductsEnabled and the checked range mode. Boxes of an inactive
		/// mode keep their checks but are greyed out.
		/// </summary>
		private void RefreshControls() {
			if (IsRefreshLocked()) {
				return;
			}

			theDeductsList.Enabled = fDeductsEnabled;
			theAddDeduct.Enabled = fDeductsEnabled;
			theDeleteDeduct.Enabled = fDeductsEnabled;

			for (int i = 1; i <= 12; i++) {
				theOnes(i).Enabled = theOneMonth.Checked;
				theManys(i).Enabled = theManyMonths.Checked;
			}
			theSelectAll.Enabled = theManyMonths.Checked;
			theClearSelection.Enabled = theManyMonths.Checked;
		}

		private void LockRefresh() {
			fRefreshLocksCount++;
		}

		private void UnlockRefresh() {
			fRefreshLocksCount--;
		}

		private bool IsRefreshLocked() {
			return fRefreshLocksCount > 0;
		}

		#region Обработчики событий

		/// <summary>
		/// theOK has no DialogResult of its own, so the dialog closes only when validation passes.
		/// As AcceptButton, pressing Enter comes through here too.
		/// </summary>
		private void theOK_Click(object sender, EventArgs e) {
			if (!ValidateForm()) {
				return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Stops at the first failure with one message. It checks the income code, then the income
		/// sum, then each deduction's code and sum, then the months for the chosen mode. Year mode
		/// needs no month check.
		/// </summary>
		private bool ValidateForm() {
			int lIncomeID = theIncomeCode.EditValue_Int32(0);
			if (lIncomeID == 0) {
				OiDialogs.ErrorMsgBox("Необходимо указать код дохода.", Text);
				return false;
			}
			decimal lIncomeSum = theIncomeSum.EditValue_Decimal(0);
			if (lIncomeSum == 0) {
				OiDialogs.ErrorMsgBox("Необходимо указать сумму дохода.", Text);
				return false;
			}

			foreach (var lDeduct in Record.Deducts) {
				if (lDeduct.ID == 0) {
					OiDialogs.ErrorMsgBox("Необходимо указать код вычета во всех добавляемых записях о вычетах.", Text);
					return false;
				}
				if (lDeduct.Sum == 0) {
					OiDialogs.ErrorMsgBox("Необходимо указать сумму вычета во всех добавляемых записях о вычетах.", Text);
					return false;
				}
			}

			switch (MonthRangeType) {
				case EnMonthRangeType.One: {
					if (OneMonth == 0) {
						OiDialogs.ErrorMsgBox("Не указан месяц, в который необходимо добавить сведения о доходе.", Text);
						return false;
					}
					break;
				}
				case EnMonthRangeType.Many: {
					// Должен быть отмечен хотя бы один месяц
					bool lOk = false;
					for (int i = 1; i <= 12; i++) {
						if (theManys(i).Checked) {
							lOk = true;
							break;
						}
					}
					if (!lOk) {
						OiDialogs.ErrorMsgBox("Не указано ни одного месяца, куда необходимо добавить сведения о доходе.", Text);
						return false;
					}
					break;
				}
			}
			return true;
		}

		/// <summary>
		/// Adds an empty row, focuses its first visible column (the deduction code lookup), and
		/// opens its editor and popup so a code can be picked at once.
		/// </summary>
		private void theAddDeduct_Click(object sender, EventArgs e) {
			theDeductsView.AddNewRow();
			theDeductsView.FocusedColumn = theDeductsView.VisibleColumns[0];
			theDeductsView.ShowEditor();

			GridLookUpEdit lEdit = theDeductsView.ActiveEditor as GridLookUpEdit;
			lEdit.ShowPopup();
		}

		private void theDeleteDeduct_Click(object sender, EventArgs e) {
			theDeductsView.DeleteSelectedRows();
		} 

		private void theIncomeCode_EditValueChanged(object sender, EventArgs e) {
			RefreshDeductsDict();
		}

		/// <summary>
		/// Returns early when the value is unchanged, so RefreshControls runs only on a real
		/// switch.
		/// </summary>
		private void EnableDeducts(bool aEnabled) {
			if (fDeductsEnabled == aEnabled) {
				return;
			}
			fDeductsEnabled = aEnabled;
			RefreshControls();
		}

		/// <summary>
		/// An empty edit value counts as no income code, returned as 0.
		/// </summary>
		private int GetIncomeID() {
			if (theIncomeCode.IsEmptyEditValue()) {
				return 0;
			}
			return CastTo<int>.From(theIncomeCode.EditValue);
		}

		private void RefreshDeductsDict() {
			// Получаем выбранный код дохода
			int lIncomeID = GetIncomeID();

			// Получаем словарь вычетов, соотв. выбранному коду дохода
			fDeductsDict = null;
			// An empty dictionary is treated like no income code, which disables the deductions.
			if (lIncomeID != 0) {
				fDeductsDict = NdflDicts.GetMonthDeductsDict(lIncomeID, Record.Date, true);
				if (fDeductsDict.Count == 0) {
					fDeductsDict = null;
				}
			}

			// BeginUpdate batches the list changes into one grid update; EndUpdate in finally runs
			// even if a dictionary call throws.
			theDeductsList.BeginUpdate();
			try {
				if (fDeductsDict != null) {
					theDeductsLookup.DataSource = fDeductsDict;
					EnableDeducts(true);
					// Walks backwards so RemoveAt does not shift rows not yet checked. For IDs [3,
					// 7, 9] with 7 not allowed, index 2 keeps 9, index 1 removes 7 and index 0
					// keeps 3, leaving [3, 9].
					for (int i = Record.Deducts.Count - 1; i >= 0; i--) {
						if (!NdflDicts.IsMonthDeductAllowed(lIncomeID, Record.Deducts[i].ID, Record.Date, true)) {
							Record.Deducts.RemoveAt(i);
						}
					}
				} else {
					theDeductsLookup.DataSource = typeof (NdflDicts.MDeductsDictItem);
					EnableDeducts(false);

					Record.Deducts.Clear();
				}
			} finally {
				theDeductsList.EndUpdate();
			}
		}

		private enum EnMonthRangeType {
			None,
			One,
			Year,
			Many,
		}

		/// <summary>
		/// The three mode boxes share RadioGroupIndex 1. The getter tests them in the order One,
		/// Year, Many and yields None when none is checked.
		/// </summary>
		private EnMonthRangeType MonthRangeType {
			get {
				if (theOneMonth.Checked) {
					return EnMonthRangeType.One;
				}
				if (theAllYear.Checked) {
					return EnMonthRangeType.Year;
				}
				if (theManyMonths.Checked) {
					return EnMonthRangeType.Many;
				}
				return EnMonthRangeType.None;
			}
			set {
				// Skipping an unchanged value avoids raising CheckedChanged and refreshing again.
				if (value == MonthRangeType) {
					return;
				}
				theOneMonth.Checked = (value == EnMonthRangeType.One);
				theAllYear.Checked = (value == EnMonthRangeType.Year);
				theManyMonths.Checked = (value == EnMonthRangeType.Many);
				RefreshControls();
			}
		}

		/// <summary>
		/// The getter returns the first checked month 1..12, or 0 when none is checked. The setter
		/// checks only the matching box, so 0 clears them all.
		/// </summary>
		private int OneMonth {
			get {
				for (int i = 1; i <= 12; i++) {
					if (theOnes(i).Checked) {
						return i;
					}
				}
				return 0;
			}
			set {
				for (int i = 1; i <= 12; i++) {
					theOnes(i).Checked = (value == i);
				}
			}
		}

		/// <summary>
		/// Switching modes raises CheckedChanged on both the box being unchecked and the box being
		/// checked. Acting only on the checked one refreshes once per switch.
		/// </summary>
		private void theOneMonth_CheckedChanged(object sender, EventArgs e) {
			if (theOneMonth.Checked) {
				RefreshControls();
			}
		}

		private void theAllYear_CheckedChanged(object sender, EventArgs e) {
			if (theAllYear.Checked) {
				RefreshControls();
			}
		}

		private void theManyMonths_CheckedChanged(object sender, EventArgs e) {
			if (theManyMonths.Checked) {
				RefreshControls();
			}
		}

		#endregion

		/// <summary>
		/// Affects only the multi-month boxes, which are enabled only in many-months mode.
		/// </summary>
		private void theSelectAll_Click(object sender, EventArgs e) {
			for (int i = 1; i <= 12; i++) {
				theManys(i).Checked = true;
			}
		}

		private void theClearSelection_Click(object sender, EventArgs e) {
			for (int i = 1; i <= 12; i++) {
				theManys(i).Checked = false;
			}
		}

		/// <summary>
		/// Empties the record's deduction list, which is the grid's data source.
		/// </summary>
		private void theClearDeducts_Click(object sender, EventArgs e) {
			Record.Deducts.Clear();
		}
	}
}
