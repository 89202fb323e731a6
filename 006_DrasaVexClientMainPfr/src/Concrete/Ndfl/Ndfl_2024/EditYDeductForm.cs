/*
 * Modal dialog for adding or editing one yearly deduction entry. A caller fills a Record and calls
 * ExecuteAddNew or ExecuteEdit; IntExecute loads the lookup for the record's date, binds the
 * record and shows the form. Edits flow into the Record through the binding source, and OK
 * validates code, sum and uniqueness against AllItems before closing. The description box is
 * rebuilt whenever the chosen code changes. The static entry points return true only when the
 * dialog ends with OK.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Common;
using DrasaVex.Domain.Enums;
using DevExpress.XtraEditors.ViewInfo;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024 {
	internal partial class EditYDeductForm : XtraForm {
		/// <summary>
		/// Only DeductID and Sum are bound to editors; Date picks the dictionary and description
		/// lookup, while AllItems and ThisItem feed the duplicate check.
		/// </summary>
		internal class Record {
			public DateTime Date;
			public decimal Rate;
			public PfrResidentStatus Residentship;
			public int DeductID { get; set; }
			public decimal Sum { get; set; }
			public System.Collections.Generic.IList<YDeductRec> AllItems { get; set; }
			public YDeductRec ThisItem { get; set; }
		}

		public static bool ExecuteAddNew(Record aRecord) {
			using (EditYDeductForm i_Form = new EditYDeductForm()) {
				return i_Form.IntExecute(aRecord, true);
			}
		}

		public static bool ExecuteEdit(Record aRecord) {
			using (EditYDeductForm i_Form = new EditYDeductForm()) {
				return i_Form.IntExecute(aRecord, false);
			}
		}

		/// <summary>
		/// The lookup's data source is set before the record is bound, so the bound DeductID has
		/// rows to match; fRecord is assigned before RefreshControls because IntRefreshControls
		/// shows no description while it is null.
		/// </summary>
		bool IntExecute(Record aRecord, bool aIsAddNew) {
			PopulateControls(aRecord.Date);
			fIsAddNew = aIsAddNew;
			fRecord = aRecord;
			theRecordBS.DataSource = aRecord;
			RefreshControls();
			DialogResult i_DlgRes = ShowDialog();
			if (i_DlgRes == DialogResult.OK) {
				AssembleValues();
				return true;
			}
			return false;
		}

		private const string cFormName = "EditYDeductForm";
		readonly SuspendableAction fRefreshing;
		Record fRecord;
		bool fIsAddNew;

		/// <summary>
		/// InitializeComponent runs between Suspend and Unsuspend of the refresh action.
		/// </summary>
		EditYDeductForm() {
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();
			InitializeComponent();
			fRefreshing.Unsuspend();
		}

		void PopulateControls(DateTime aDate) {
			theDeductCode.Properties.DataSource = NdflDicts.GetYearDeductsDict(aDate, true);
			theDeductCode.Properties.ValueMember = "ID";
			theDeductCode.Properties.DisplayMember = "Code";
		}

		void AssembleValues() {
		}

		void RefreshControls() {
			fRefreshing.DoAction();
		}

		void IntRefreshControls() {
			string i_Desc = null;
			if (fRecord != null) {

				// A fallback of 0 stands for no chosen code, which leaves the description empty.
				int i_Deduct_ID = theDeductCode.EditValue_Int32(0);
				if (i_Deduct_ID != 0) {						
					// If the dictionary has no entry for this code and date, the description is
					// cleared.
					NdflDicts.YDeductsDictItem i_DItem = NdflDicts.GetYearDeduct(i_Deduct_ID, fRecord.Date, true);
					if (i_DItem != null)
						i_Desc = i_DItem.ExplainedFullName;
				}
			}
			theDescription.Text = i_Desc;
		}


		void theOK_Click(object sender, EventArgs e) {
			if (ValidateForm()) {
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// Checks run in order and stop at the first failure with an error box titled with the form
		/// caption; for example DeductID 0 reports the missing code and the sum is never checked.
		/// </summary>
		bool ValidateForm() {
			if (fRecord.DeductID == 0) {
				OiDialogs.ErrorMsgBox("Необходимо указать код вычета.", Text);
				return false;
			}
			if (fRecord.Sum == 0) {
				OiDialogs.ErrorMsgBox("Необходимо указать сумму вычета.", Text);
				return false;
			}
			// AllItems must not be null. A duplicate is reported whether or not ThisItem is set;
			// with ThisItem null, every matching code counts as a duplicate. The entry being edited is skipped
			// by reference, so keeping its own code passes.
			foreach (YDeductRec i_Rec in fRecord.AllItems) {
				if (i_Rec.DeductID == fRecord.DeductID && !Object.ReferenceEquals(fRecord.ThisItem, i_Rec)) {
					OiDialogs.ErrorMsgBox("Вычет с таким кодом уже присутствует в списке вычетов.", Text);
					return false;
				}
			}
			return true;
		}

		private void theDeductCode_EditValueChanged(object sender, EventArgs e) {
			RefreshControls();
		}




}
}
