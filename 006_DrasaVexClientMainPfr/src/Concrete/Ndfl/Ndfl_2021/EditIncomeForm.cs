/*
 * A modal dialog that edits one income record: its month, income code, sum and the list of
 * deductions attached to it. Execute creates and disposes the form, and IntExecute drives it.
 * IntExecute binds the lookups from the record's residency, rate and date, copies the record into
 * the editors, shows the dialog and, on OK, copies the editors back. Choosing an income code
 * reloads the allowed deductions for that code, enables or disables the deduction controls, and
 * removes deductions the code does not allow from the record. A lock counter batches control
 * refreshes so that RefreshControls runs once after a group of changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
    public partial class EditIncomeForm : XtraForm
    {
        /// <summary>
        /// Key passed to SettingsStorage.DialogSettings for this dialog's stored settings.
        /// </summary>
        private const string cFormName = "NdflEditIncomeForm";

        /// <summary>
        /// Nesting depth of refresh locks; RefreshControls does nothing while it is above 0.
        /// </summary>
        private int fRefreshLocksCount;
        /// <summary>
        /// The caller's parameters: DistributeValues reads them, AssembleValues writes month, code
        /// and sum back, and the grid edits its Deducts list in place.
        /// </summary>
        private EditIncomeParams Record;
        /// <summary>
        /// Whether the deduction grid and its buttons are enabled; changed only through
        /// EnableDeducts and applied by RefreshControls.
        /// </summary>
        private bool fDeductsEnabled;
        /// <summary>
        /// Deductions allowed for the current income code; null when no code is chosen or the code
        /// allows none.
        /// </summary>
        private IReadOnlyList<NdflDicts.MDeductsDictItem> fDeductsDict;
        private int fOldMonth;
        private int fOldIncomeID;

        #region Open
        /// <summary>
        /// Вызов формы
        /// </summary>
        internal static bool Execute(EditIncomeParams aRecord)
        {
            // The using block disposes the form after ShowDialog returns, whatever the result.
            using (EditIncomeForm TheForm = new EditIncomeForm())
                return TheForm.IntExecute(aRecord);
        }/* Execute */

        /// <summary>
        /// Вызов формы (внутр.)
        /// </summary>
        private bool IntExecute(EditIncomeParams aRecord)
        {
            Record = aRecord;

            fOldMonth = aRecord.Month;
            fOldIncomeID = aRecord.IncomeID;

            // Lookups are bound before DistributeValues so that the month and code values set
            // there match rows in their data sources.
            PopulateLookups(aRecord);

            DistributeValues();
            RefreshControls();

            // Only theOK_Click sets OK, and only after ValidateForm passes; Cancel or closing the
            // window leaves the record's month, code and sum unchanged.
            DialogResult lOk = ShowDialog();
            if (lOk == DialogResult.OK)
            {
                AssembleValues();

                return true;
            }
            else
            {
                return false;
            }
            
        }/* IntExecute */
        #endregion

        #region Create / Dispose
        /// <summary>
        /// Конструктор
        /// </summary>
        private EditIncomeForm()
        {
            // Блокировка обновлений т.к. ещё не все компоненты созданы.
            fRefreshLocksCount++;

            // The raised counter stops RefreshControls while the designer code runs; it is lowered
            // directly, not through UnlockRefresh, so no refresh happens here and IntExecute does
            // it after loading values.
            InitializeComponent();

            fRefreshLocksCount--;
        }/* EditIncomeForm */

        #endregion

        #region Context

        /// <summary>
        ///  Заполнение списков
        /// </summary>
        void PopulateLookups(EditIncomeParams aRecord)
        {
            LockRefresh();

            // With a rate of 13 the label reads "Статус: " plus the abbreviation, then ", ставка
            // 13%".
            theStatusInfo.Text = "Статус: " + NdflUtils.GetResidentStatusAbbreviatedName(aRecord.Residentship)
                + ", ставка " + aRecord.Rate.ToString() + "%";

            // Income codes are filtered by residency, rate and date; the editor stores ID and
            // shows Code.
            theIncomeCode.Properties.DataSource = NdflDicts.GetIncomesDict(aRecord.Residentship, aRecord.Rate, aRecord.Date, true);
            theIncomeCode.Properties.ValueMember = "ID";
            theIncomeCode.Properties.DisplayMember = "Code";

            // Bound to the item type rather than a list until RefreshDeductsDict supplies the
            // dictionary for a chosen code; it is reset to the type whenever no deductions apply.
            theDeductsLookup.DataSource = typeof(NdflDicts.MDeductsDictItem);
            theDeductsLookup.ValueMember = "ID";
            theDeductsLookup.DisplayMember = "Code";

            // The grid works on the record's own list, so added, edited and deleted rows change
            // Record.Deducts directly; that is why AssembleValues has no deductions step.
            theDeductsList.DataSource = aRecord.Deducts;

            theMonth.Properties.DataSource = NdflDicts.GetMonthsList();
            theMonth.Properties.ValueMember = "ID";
            theMonth.Properties.DisplayMember = "Name";

            UnlockRefresh();
        }/* PopulateLookups */

        #endregion

        #region Persistent
        /// <summary>
        /// Сохранение постоянных свойств
        /// </summary>
        void StorePersistent()
        {
            // Формат сетки отсюда вытягивать нельзя, т.к. сетка используется в UpdateLockedIncomesForm
            // и при её закрытии параметры перезаписаться, поэтому нужно сохранять с ключами родительской сетки, хм, или вообще не сохранять на это форме

            using (SettingsStorage TheSettings = SettingsStorage.DialogSettings(cFormName))
            {
            }
        }/* StorePersistent */

        /// <summary>
        /// Восстановление постоянных свойств
        /// </summary>
        void RestorePersistent()
        {
            LockRefresh();

            using (SettingsStorage TheSettings = SettingsStorage.DialogSettings(cFormName))
            {
            }

            UnlockRefresh();
        }/* RestorePersistent */
        #endregion

        #region Distribute/Assemble

        /// <summary>
        /// Распределение
        /// </summary>
        void DistributeValues()
        {
            LockRefresh();

            theMonth.EditValue = Record.Month;

            // A changed code raises theIncomeCode_EditValueChanged, and RefreshDeductsDict may
            // then drop deductions the code disallows. Its EnableDeducts refresh is held by the
            // lock and applied by UnlockRefresh below.
            theIncomeCode.EditValue = Record.IncomeID;
            theIncomeSum.EditValue = Record.IncomeSum;

            theDeductsList.DataSource = Record.Deducts;

            UnlockRefresh();
        }/* DistributeValues */

        /// <summary>
        /// Сборка
        /// </summary>
        void AssembleValues()
        {
            // A missing value becomes 0 through the default argument; ValidateForm rejects 0 for
            // month, code and sum before theOK_Click calls this.
            Record.Month = DxTextEditUtils.EditValue_Int32(theMonth, 0);

            Record.IncomeID = GetIncomeID();

            Record.IncomeSum = DxTextEditUtils.EditValue_Decimal(theIncomeSum, 0);
        }/* AssembleValues */

        #endregion

        #region Refresh

        /// <summary>
        /// Обновление дочерних объектов
        /// </summary>
        void RefreshControls()
        {
            // A locked call is skipped; the outermost UnlockRefresh runs it once the count is back
            // to 0.
            if (IsRefreshLocked())
                return;

            theDeductsList.Enabled = fDeductsEnabled;

            theAddDeduct.Enabled = fDeductsEnabled;
            theDeleteDeduct.Enabled = fDeductsEnabled;
        }/* RefreshControls */

        /// <summary>
        /// Блокировка обновления
        /// </summary>
        void LockRefresh()
        {
            fRefreshLocksCount++;
        }/* LockRefresh */

        /// <summary>
        /// Разблокировка обновления
        /// </summary>
        void UnlockRefresh()
        {
            fRefreshLocksCount--;

            // Only the outermost unlock refreshes. After Lock, Lock the count is 2; the first
            // Unlock leaves 1 and does nothing, and the second reaches 0 and refreshes.
            if (fRefreshLocksCount == 0)
                RefreshControls();
        }/* UnlockRefresh */

        /// <summary>
        /// Обновление заблокировано
        /// </summary>
        bool IsRefreshLocked()
        {
            return (fRefreshLocksCount > 0);
        }/* IsRefreshLocked */

        #endregion

        #region IUContext

        /// <summary>
        /// ОК
        /// </summary>
        private void theOK_Click(object sender, EventArgs e)
        {
            // Validation reads the editors, so the edited month, code and sum reach Record only
            // once it passes; a failed OK followed by Cancel leaves Record as it was.
            if (ValidateForm())
            {
                AssembleValues();
                DialogResult = DialogResult.OK;
                Close();
            }
        }/* theOK_Click */

        /// <summary>
        /// Проверка формы
        /// </summary>
        /// <returns>true - ок, false - имеются ошибки</returns>
        private bool ValidateForm()
        {
            // Checks stop at the first failure, so only one message shows: with no code and a zero
            // sum, only the code message appears.
            if (DxTextEditUtils.EditValue_Int32(theIncomeCode, 0) == 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать код дохода.", Text);
                return false;
            }

            if (DxTextEditUtils.EditValue_Decimal(theIncomeSum, 0) == 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать сумму дохода.", Text);
                return false;
            }

            // Deductions are checked in the bound list, not in editors, so a newly added row whose
            // code or sum is still 0 is rejected.
            foreach (var Deduct in Record.Deducts)
            {
                if (Deduct.ID == 0)
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать код вычета во всех записях о вычетах.", Text);
                    return false;
                }
                if (Deduct.Sum == 0)
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать сумму вычета во всех записях о вычетах.", Text);
                    return false;
                }
            }


            if (DxTextEditUtils.EditValue_Int32(theMonth, 0) == 0)
            {
                OiDialogs.ErrorMsgBox("Не указан месяц, в котором необходимо изменить сведения о доходе.", Text);
                return false;
            }

            return true;
        }/* ValidateForm */


        private void theAddDeduct_Click(object sender, EventArgs e)
        {
            theDeductsView.AddNewRow();

            // Откроется выпадающий список - ради него и устанавливается активная колонка.
            theDeductsView.FocusedColumn = theDeductsView.VisibleColumns[0];
            theDeductsView.ShowEditor();

            // The first visible column uses theDeductsLookup, so the active editor is a
            // GridLookUpEdit whose popup lists fDeductsDict. The Add button is enabled only when
            // that dictionary is set.
            GridLookUpEdit LookEdit = theDeductsView.ActiveEditor as GridLookUpEdit;
            LookEdit.ShowPopup();
        }

        private void theDeleteDeduct_Click(object sender, EventArgs e)
        {
            // Removing grid rows removes them from Record.Deducts.
            theDeductsView.DeleteSelectedRows();
        }
        #endregion

        private void theIncomeCode_EditValueChanged(object sender, EventArgs e)
        {
            // Runs for the value set in DistributeValues as well as for the user's choices.
            RefreshDeductsDict();
        }

        void EnableDeducts(bool aEnabled)
        {
            // RefreshControls runs only when the flag actually flips.
            if (fDeductsEnabled != aEnabled)
            {
                fDeductsEnabled = aEnabled;
                RefreshControls();
            }
        }/* EnableDeducts */

        int GetIncomeID()
        {
            return DxTextEditUtils.EditValue_Int32(theIncomeCode, 0);
        }

        void RefreshDeductsDict()
        {
            int lIncomeID = GetIncomeID();

            fDeductsDict = null;
            // Code 0 skips the lookup, and an empty dictionary becomes null, so both cases take
            // the disabling branch below.
            if (lIncomeID != 0)
            {
                fDeductsDict = NdflDicts.GetMonthDeductsDict(lIncomeID, Record.Date, true);
                if (fDeductsDict.Count == 0)
                    fDeductsDict = null;
            }

            // BeginUpdate defers grid redraws while rows change; the finally block makes EndUpdate
            // run even if a dictionary call throws.
            theDeductsList.BeginUpdate();
            try
            {
                if (fDeductsDict != null)
                {
                    theDeductsLookup.DataSource = fDeductsDict;
                    EnableDeducts(true);

                    // Walking backwards keeps indices valid after RemoveAt. With [A, B, C] and
                    // only B disallowed, index 2 keeps C, index 1 removes B and index 0 keeps A.
                    for (int lIdx = Record.Deducts.Count - 1; lIdx >= 0; lIdx--)
                    {
                        if (!NdflDicts.IsMonthDeductAllowed(lIncomeID, Record.Deducts[lIdx].ID, Record.Date, true))
                            Record.Deducts.RemoveAt(lIdx);
                    }
                }
                else
                {
                    // No deductions apply, so the lookup goes back to the bare item type, the
                    // controls are disabled and every deduction is removed from the record.
                    theDeductsLookup.DataSource = typeof(NdflDicts.MDeductsDictItem);

                    EnableDeducts(false);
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
