/*
 * Shows a modal dialog for choosing one yearly deduction code and its sum, editing a
 * caller-supplied Record in place. ExecuteAddNew and ExecuteEdit each create a form and pass the
 * record to IntExecute. IntExecute loads the code lookup for the record's date, binds the record
 * through theRecordBS and shows the dialog. Changing the code refreshes the read-only description
 * from the dictionary. The OK button closes the dialog only after ValidateForm accepts the record,
 * and the caller gets true only when the dialog ends with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    internal partial class EditYDeductForm : DevExpress.XtraEditors.XtraForm
    {
        private bool fIsAddNew;
        private const string cFormName = "EditYDeductForm";
        private Record fRecord;
        /// <summary>
        /// Wraps IntRefreshControls; every refresh goes through it so refreshing can be held off
        /// while the form is being built.
        /// </summary>
        private readonly SuspendableAction fRefreshing;

        public static bool ExecuteAddNew(Record aRecord)
        {
            using (EditYDeductForm lForm = new EditYDeductForm())
                return lForm.IntExecute(aRecord, true);
        }

        public static bool ExecuteEdit(Record aRecord)
        {
            using (EditYDeductForm lForm = new EditYDeductForm())
                return lForm.IntExecute(aRecord, false);
        }

        /// <summary>
        /// The lookup is filled from aRecord.Date before binding. fRecord is stored before
        /// RefreshControls because IntRefreshControls skips the lookup while fRecord is null.
        /// </summary>
        private bool IntExecute(Record aRecord, bool aIsAddNew)
        {
            PopulateControls(aRecord.Date);
            fIsAddNew = aIsAddNew;
            fRecord = aRecord;
            theRecordBS.DataSource = aRecord;

            RefreshControls();

            DialogResult lResult = ShowDialog();
            if (lResult == DialogResult.OK)
            {
                AssembleValues();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Carries values between the caller and the dialog. Sum and DeductID are bound to the
        /// editors, while AllItems and ThisItem feed the duplicate-code check in ValidateForm.
        /// </summary>
        internal class Record
        {
            public int DeductID { get; set; }
            public decimal Sum { get; set; }

            public IList<YDeductRec> AllItems { get; set; }
            public YDeductRec ThisItem { get; set; }

            /// <summary>
            /// Дата окончания действия ставки (для проверки гарнизонного и экол. вычетов)
            /// </summary>
            public DateTime Date;
            /// <summary>
            /// Ставка (для проверки ст. 286 п.3 1-й абзац в части стандартных вычетов)
            /// </summary>
            public decimal Rate;
            /// <summary>
            /// Налоговый статус
            /// </summary>
            public PfrResidentStatus Residentship;
        }

        private EditYDeductForm()
        {
            // Suspension spans InitializeComponent, during which theDeductCode_EditValueChanged is
            // already wired and may fire before any record is set.
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        private void PopulateControls(DateTime aDate)
        {
            theDeductCode.Properties.DataSource = NdflDicts.GetYearDeductsDict(aDate, true);
            // ID is the stored value and Code is what the editor displays, matching the ID and
            // Code grid columns.
            theDeductCode.Properties.ValueMember = gridColumn7.FieldName;
            theDeductCode.Properties.DisplayMember = gridColumn3.FieldName;
        }

        private void AssembleValues()
        {
        }

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        /// <summary>
        /// Reads the selected code straight from the editor, with 0 when it is empty, and shows the
        /// matching dictionary entry's full explained name. With no record, no code or no entry
        /// found, the description is cleared to null.
        /// </summary>
        private void IntRefreshControls()
        {
            string lHint = null;

            if (fRecord != null)
            {
                int lDeduct = DxTextEditUtils.EditValue_Int32(theDeductCode, 0);
                if (lDeduct != 0)
                {
                    var lItem = NdflDicts.GetYearDeduct(lDeduct, fRecord.Date, true);
                    if (lItem!=null)
                        lHint = lItem.ExplainedFullName;
                }
            }

            theDescription.Text = lHint;
        }

        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, showing an error box titled with the
        /// form caption. It reads fRecord, so it relies on the bindings having pushed the editor
        /// values into the record.
        /// </summary>
        private bool ValidateForm()
        {
            // проверка: код
            if (fRecord.DeductID == 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать код вычета.", Text);
                return false;
            }

            // проверка: сумма
            if (fRecord.Sum == 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать сумму вычета.", Text);
                return false;
            }

            // проверка: уникальность кода в списке существующих вычетов
            foreach (YDeductRec lDeduct in fRecord.AllItems)
            {
                if (lDeduct.DeductID == fRecord.DeductID)
                {
                    if (fRecord.ThisItem == null || !ReferenceEquals(fRecord.ThisItem, lDeduct))
                    {
                        OiDialogs.ErrorMsgBox("Вычет с таким кодом уже присутствует в списке вычетов.", Text);
                        return false;
                    }
                }
            }

            return true;
        }

        private void theDeductCode_EditValueChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }
    }
}
