/*
 * Modal dialog that edits one year deduction, made up of a code picked from a lookup for the
 * record's date and a sum. Both values are bound straight onto the caller's Record. A static entry
 * point builds the form, loads the lookup, binds the record and shows the dialog. Choosing a code
 * refreshes a read-only description, and Save checks the bound values before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021 {
    internal partial class EditYDeductForm : DevExpress.XtraEditors.XtraForm {
        private const string cFormName = "EditYDeductForm";
        private readonly SuspendableAction fRefreshing;
        private Record fRecord;
        private bool fIsAddNew;

        /// <summary>
        /// Returns true only when the dialog closed with OK, and the caller reads the edits from
        /// the same Record; the form is disposed either way.
        /// </summary>
        public static bool ExecuteAddNew(Record aRecord) {
            using(var aForm = new EditYDeductForm()) {
                return aForm.IntExecute(aRecord, true);
            }
        }

        public static bool ExecuteEdit(Record aRecord) {
            using(var aForm = new EditYDeductForm()) {
                return aForm.IntExecute(aRecord, false);
            }
        }

        /// <summary>
        /// The lookup gets its data source before the record is bound, so the bound DeductID can
        /// resolve to a row. fRecord is set before the refresh because IntRefreshControls reads its
        /// Date.
        /// </summary>
        private bool IntExecute(Record aRecord, bool aIsAddNew) {
            PopulateControls(aRecord.Date);
            fIsAddNew = aIsAddNew;
            fRecord = aRecord;
            theRecordBS.DataSource = aRecord;
            RefreshControls();
            if(ShowDialog() == DialogResult.OK) {
                AssembleValues();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The refresh action is created before InitializeComponent and held suspended while it
        /// runs, since the designer code wires the code lookup's EditValueChanged to
        /// RefreshControls.
        /// </summary>
        private EditYDeductForm() {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        private void PopulateControls(DateTime aDate) {
            theDeductCode.Properties.DataSource = NdflDicts.GetYearDeductsDict(aDate, true);
            theDeductCode.Properties.ValueMember = "ID";
            theDeductCode.Properties.DisplayMember = "Code";
        }

        private void AssembleValues() {
        }

        private void RefreshControls() {
            fRefreshing.DoAction();
        }

        /// <summary>
        /// Reads the lookup's current value, with 0 when it is empty; no record, code 0 or a code
        /// not found for the record's date all leave the memo blank.
        /// </summary>
        private void IntRefreshControls() {
            string aDescription = null;
            if(fRecord != null) {
                var aDeductID = DxTextEditUtils.EditValue_Int32(theDeductCode, 0);
                if(aDeductID != 0) {
                    var aDeduct = NdflDicts.GetYearDeduct(aDeductID, fRecord.Date, true);
                    if(aDeduct != null) aDescription = aDeduct.ExplainedFullName;
                }
            }
            theDescription.Text = aDescription;
        }

        private void theOK_Click(object sender, EventArgs e) {
            if(ValidateForm()) {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Stops at the first failure: code 0, then a sum of exactly 0, then a duplicate code.
        /// </summary>
        private bool ValidateForm() {
            if(fRecord.DeductID == 0) {
                OiDialogs.ErrorMsgBox("Необходимо указать код вычета.", Text);
                return false;
            }
            if(fRecord.Sum == 0m) {
                OiDialogs.ErrorMsgBox("Необходимо указать сумму вычета.", Text);
                return false;
            }
            // ReferenceEquals skips the entry being edited, so resaving its own code passes; with
            // codes 5 and 7 in the list, choosing 7 for the entry holding 5 fails.
            foreach(YDeductRec aItem in fRecord.AllItems) {
                if(aItem.DeductID == fRecord.DeductID && !ReferenceEquals(fRecord.ThisItem, aItem)) {
                    OiDialogs.ErrorMsgBox("Вычет с таким кодом уже присутствует в списке вычетов.", Text);
                    return false;
                }
            }
            return true;
        }

        private void theDeductCode_EditValueChanged(object sender, EventArgs e) {
            RefreshControls();
        }

        internal class Record {
            public DateTime Date;
            public decimal Rate;
            public PfrResidentStatus Residentship;
            public int DeductID { get; set; }
            public decimal Sum { get; set; }
            public IList<YDeductRec> AllItems { get; set; }
            public YDeductRec ThisItem { get; set; }
        }
    }
}
