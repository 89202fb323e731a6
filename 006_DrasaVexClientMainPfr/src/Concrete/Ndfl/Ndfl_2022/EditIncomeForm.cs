/*
 * Edits one income entry in a modal dialog: its income code, sum and month, plus a list of
 * deductions that depend on the chosen income code. Execute creates the form and IntExecute runs
 * the sequence: fill the lookups from NdflDicts, copy the record into the editors, show the
 * dialog, and on OK write the month, income ID and sum back into the same EditIncomeParams object.
 * The deductions grid is bound to Record.Deducts, so its rows change in place even when the dialog
 * is cancelled. Picking a new income code reloads the allowed deductions, drops rows that are no
 * longer allowed, and turns the deduction controls on or off. A nesting lock counter holds back
 * RefreshControls until the outermost unlock.
 */
using System;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.Pfr.Dicts;
using static DrasaVex.Client.Main.Pfr.Dicts.NdflDicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Meta;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
    public partial class EditIncomeForm : XtraForm
    {
        private const string cFormName = "NdflEditIncomeForm";

        /// <summary>
        /// Lock depth. RefreshControls does nothing while it is above zero, and only the unlock
        /// that brings it back to zero triggers a refresh.
        /// </summary>
        private int fRefreshLocksCount = 0;
        private EditIncomeParams Record;
        /// <summary>
        /// Set only through EnableDeducts and read by RefreshControls. It becomes true once a
        /// non-empty deduction dictionary exists for the current income code.
        /// </summary>
        private bool fDeductsEnabled = false;

        /// <summary>
        /// Null when no income code is chosen or when the dictionary for that code is empty, so
        /// callers test for null rather than for Count.
        /// </summary>
        private IReadOnlyList<MDeductsDictItem> fDeductsDict;

        private int fOldMonth;
        private int fOldIncomeID;

        /// <summary>
        /// Returns true only when the user confirmed with a form that passed validation. The form
        /// is disposed whatever the result.
        /// </summary>
        internal static bool Execute(EditIncomeParams aRecord)
        {
            using (var form = new EditIncomeForm())
            {
                return form.IntExecute(aRecord);
            }
        }

        private bool IntExecute(EditIncomeParams aRecord)
        {
            Record = aRecord;
            fOldMonth = aRecord.Month;
            fOldIncomeID = aRecord.IncomeID;
            PopulateLookups(aRecord);
            // While DistributeValues assigns the income code, the EditValueChanged handler calls
            // RefreshDeductsDict. That call sets the deduction lookup and the enabled flag and
            // prunes Record.Deducts before the grid is rebound.
            DistributeValues();
            RefreshControls();
            var dr = ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                AssembleValues();
                return true;
            }
            return false;
        }

        private EditIncomeForm()
        {
            // Keeps RefreshControls idle while the designer code builds the controls. The count
            // goes back to zero without a refresh, and IntExecute performs that refresh later.
            fRefreshLocksCount++;
            InitializeComponent();
            fRefreshLocksCount--;
        }

        private void PopulateLookups(EditIncomeParams aRecord)
        {
            LockRefresh();

            theStatusInfo.Text = "Статус: " + NdflUtils.GetResidentStatusAbbreviatedName(aRecord.Residentship) + 
                ", ставка " + aRecord.Rate.ToString() + "%";

            theIncomeCode.Properties.DataSource = NdflDicts.GetIncomesDict(aRecord.Residentship, aRecord.Rate, aRecord.Date, true);
            theIncomeCode.Properties.ValueMember = "ID";
            theIncomeCode.Properties.DisplayMember = "Code";

            // Assigning the item type gives the lookup its columns with no rows. The real list is
            // supplied later by RefreshDeductsDict once an income code is known.
            theDeductsLookup.DataSource = typeof(MDeductsDictItem);
            theDeductsLookup.ValueMember = "ID";
            theDeductsLookup.DisplayMember = "Code";
            theDeductsList.DataSource = aRecord.Deducts;

            theMonth.Properties.DataSource = NdflDicts.GetMonthsList();
            theMonth.Properties.ValueMember = "ID";
            theMonth.Properties.DisplayMember = "Name";

            UnlockRefresh();
        }

        private void StorePersistent()
        {
            using (var settings = SettingsStorage.DialogSettings(cFormName))
            {
            }
        }

        private void RestorePersistent()
        {
            LockRefresh();
            using (var settings = SettingsStorage.DialogSettings(cFormName))
            {
            }
            UnlockRefresh();
        }

        private void DistributeValues()
        {
            LockRefresh();
            // Everything runs inside the lock, so the EnableDeducts call triggered by the income
            // code change is held back until UnlockRefresh. For example, the count goes 1, stays 1
            // during the handler, then drops to 0 and RefreshControls runs once.
            theMonth.EditValue = Record.Month;
            theIncomeCode.EditValue = Record.IncomeID;
            theIncomeSum.EditValue = Record.IncomeSum;
            theDeductsList.DataSource = Record.Deducts;

            UnlockRefresh();
        }

        private void AssembleValues()
        {
            Record.Month = DxTextEditUtils.EditValue_Int32(theMonth);
            Record.IncomeID = GetIncomeID();
            Record.IncomeSum = DxTextEditUtils.EditValue_Decimal(theIncomeSum);
        }

        private void RefreshControls()
        {
            if (IsRefreshLocked())
                return;

            theDeductsList.Enabled = fDeductsEnabled;
            theAddDeduct.Enabled = fDeductsEnabled;
            theDeleteDeduct.Enabled = fDeductsEnabled;
        }

        private void LockRefresh()
        {
            fRefreshLocksCount++;
        }

        private void UnlockRefresh()
        {
            fRefreshLocksCount--;
            if (fRefreshLocksCount == 0)
                RefreshControls();
        }

        private bool IsRefreshLocked()
        {
            return fRefreshLocksCount > 0;
        }

        private void theOK_Click(object sender, EventArgs e)
        {
            // Values are copied into Record only after validation passes. The deduction rows are
            // checked from Record.Deducts, which the grid edits directly. The other fields are
            // read from the editors.
            if (ValidateForm())
            {
                AssembleValues();
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        private bool ValidateForm()
        {
            // Only zero is rejected, and zero is also what GetIncomeID returns for an empty
            // editor. The checks run in this order: code, sum, each deduction row, month. The
            // first one that fails shows its message and stops.
            if (DxTextEditUtils.EditValue_Int32(theIncomeCode) == 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать код дохода.", Text);
                return false;
            }

            if (DxTextEditUtils.EditValue_Decimal(theIncomeSum) == 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать сумму дохода.", Text);
                return false;
            }

            foreach (var item in Record.Deducts)
            {
                if (item.ID == 0)
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать код вычета во всех записях о вычетах.", Text);
                    return false;
                }
                if (item.Sum == 0)
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать сумму вычета во всех записях о вычетах.", Text);
                    return false;
                }
            }

            if (DxTextEditUtils.EditValue_Int32(theMonth) == 0)
            {
                OiDialogs.ErrorMsgBox("Не указан месяц, в котором необходимо изменить сведения о доходе.", Text);
                return false;
            }

            return true;
        }

        private void theAddDeduct_Click(object sender, EventArgs e)
        {
            theDeductsView.AddNewRow();
            // The first visible column is the deduction code lookup. Opening its editor and popup
            // lets the user pick a code for the new row straight away.
            theDeductsView.FocusedColumn = theDeductsView.VisibleColumns[0];
            theDeductsView.ShowEditor();
            var ed = theDeductsView.ActiveEditor as GridLookUpEdit;
            ed.ShowPopup();
        }

        private void theDeleteDeduct_Click(object sender, EventArgs e)
        {
            theDeductsView.DeleteSelectedRows();
        }

        private void theIncomeCode_EditValueChanged(object sender, EventArgs e)
        {
            RefreshDeductsDict();

        }

        private void EnableDeducts(bool aEnabled)
        {
            // Calls RefreshControls only on a real change, so repeated income code edits with the
            // same outcome cause no extra refresh.
            if (fDeductsEnabled != aEnabled)
            {
                fDeductsEnabled = aEnabled;
                RefreshControls();
            }
        }

        private int GetIncomeID()
        {
            // An empty editor counts as income ID 0, which ValidateForm and RefreshDeductsDict
            // treat as no income chosen.
            if (theIncomeCode.IsEmptyEditValue())
                return 0;

            return CastTo<int>.From<object>(theIncomeCode.EditValue);
        }

        private void RefreshDeductsDict()
        {
            int incomeID = GetIncomeID();
            fDeductsDict = null;
            if (incomeID != 0)
            {
                fDeductsDict = NdflDicts.GetMonthDeductsDict(incomeID, Record.Date, true);
                // An empty dictionary is handled like no dictionary at all: the deduction controls
                // are disabled and every row is cleared.
                if (fDeductsDict.Count == 0)
                    fDeductsDict = null;
            }

            // BeginUpdate and EndUpdate wrap the removals so the grid redraws once, and the
            // finally block ends the update even if a dictionary call throws.
            theDeductsList.BeginUpdate();
            try
            {
                if (fDeductsDict != null)
                {
                    theDeductsLookup.DataSource = fDeductsDict;
                    EnableDeducts(true);
                    // The loop walks backwards so that RemoveAt does not shift rows still to be
                    // checked. With rows A, B, C where only B is disallowed: i=2 keeps C, i=1
                    // removes B, i=0 keeps A.
                    for (int i = Record.Deducts.Count - 1; i >= 0; i--)
                    {
                        if (!NdflDicts.IsMonthDeductAllowed(incomeID, Record.Deducts[i].ID, Record.Date, true))
                            Record.Deducts.RemoveAt(i);
                    }
                }
                else
                {
                    theDeductsLookup.DataSource = typeof(MDeductsDictItem);
                    EnableDeducts(false);
                    // Without a usable dictionary, every existing deduction row is removed from
                    // the shared Record.Deducts list, not just hidden.
                    Record.Deducts.Clear();
                }
            }
            finally
            {
                theDeductsList.EndUpdate();
            }
        }
    }
}
