/*
 * Edits one income record: its code, sum, month and list of deductions. Execute builds the form,
 * and IntExecute fills the lookups from the dictionaries, copies Record into the editors and shows
 * the form modally. Only after validation passes on OK are the code, sum and month written back
 * into the same Record object. The deductions grid is bound straight to Record.Deducts, so adding
 * or deleting rows changes that list at once. Choosing an income code also prunes that list at
 * once, before OK or Cancel. A lock counter holds back RefreshControls while several editors are
 * being set in a row.
 */
using System;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    /// <summary>
    /// Форма редактирования данных о доходах физ. лица.
    /// </summary>
    public partial class EditIncomeForm : DevExpress.XtraEditors.XtraForm
    {
        #region Константы

        /// <summary>
        /// Section name passed to SettingsStorage.DialogSettings by StorePersistent and
        /// RestorePersistent.
        /// </summary>
        private const String cFormName = "NdflEditIncomeForm"; // Наименование формы для INI-параметров.

        #endregion
        #region Поля

        /// <summary>
        /// Nesting depth of LockRefresh calls; RefreshControls touches controls only while this is
        /// zero.
        /// </summary>
        private int fRefreshLocksCount; // Счетчик блокировки обновления элементов управления.

        private EditIncomeParams Record; // Управляемая запись.

        /// <summary>
        /// Changed only through EnableDeducts; it stays false until an income code with a non-empty
        /// deduction dictionary is chosen.
        /// </summary>
        private bool fDeductsEnabled; // Задействован список вычетов.
        /// <summary>
        /// Null when no income code is chosen or when the dictionary for the chosen code has no
        /// items.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<DrasaVex.Client.Main.Pfr.Dicts.NdflDicts.MDeductsDictItem> fDeductsDict; // Справочник вычетов.

        private int fOldMonth;
        private int fOldIncomeID;

        #endregion
        #region "Динамические" интерфейсные методы

        /// <summary>
        /// Редактировать сведения о доходе физ. лица.
        /// <param name="aRecord">Данные для инициализации.</param>
        /// <returns>false, если нажата кнопка "Отменить", иначе - true.</returns>
        /// </summary>
        internal static bool Execute(EditIncomeParams aRecord)
        {
            // The using block disposes the form once the dialog has returned and the result has
            // been read.
            using (EditIncomeForm aForm = new EditIncomeForm())
            {
                return aForm.IntExecute(aRecord);
            }
        }

        /// <summary>
        /// Редактировать сведения о доходе физ. лица.
        /// <param name="aRecord">Данные для инициализации.</param>
        /// <returns>false, если нажата кнопка "Отменить", иначе - true.</returns>
        /// </summary>
        private bool IntExecute(EditIncomeParams aRecord)
        {
            // Record has to be set before DistributeValues, because setting the income code fires
            // RefreshDeductsDict, which reads Record.Date and Record.Deducts.
            Record = aRecord;
            fOldMonth = aRecord.Month;
            fOldIncomeID = aRecord.IncomeID;

            // Lookups get their data sources first, so the IDs assigned by DistributeValues
            // resolve to display text.
            PopulateLookups(aRecord);
            DistributeValues();
            RefreshControls();

            // OK comes only from theOK_Click after ValidateForm passes; the Cancel button and
            // Escape return Cancel, and Record's code, sum and month stay unchanged.
            DialogResult aDialogResult = ShowDialog();

            if (aDialogResult == DialogResult.OK)
            {
                AssembleValues();
                return true;
            }

            return false;
        }

        #endregion
        #region Конструктор, заполнение lookup-ов

        private EditIncomeForm()
        {
            // Raising the counter keeps RefreshControls from touching controls while they are
            // still being created.
            fRefreshLocksCount++; // Временно блокируем обновления.
            InitializeComponent();
            fRefreshLocksCount--;
        }

        /// <summary>
        /// Инициализировать lookup-ы
        /// </summary>
        /// <param name="aRecord">Данные формы.</param>
        private void PopulateLookups(EditIncomeParams aRecord)
        {
            LockRefresh();

            // With Rate 13 the label ends in "ставка 13%"; the status part comes from NdflUtils.
            theStatusInfo.Text = String.Format("Статус: {0}, ставка {1}%", DrasaVex.Client.Main.Pfr.Utils.NdflUtils.GetResidentStatusAbbreviatedName(aRecord.Residentship), aRecord.Rate);

            // Настроим кодах доходов.
            theIncomeCode.Properties.DataSource = NdflDicts.GetIncomesDict(aRecord.Residentship, aRecord.Rate, aRecord.Date, true);
            theIncomeCode.Properties.ValueMember = "ID";
            theIncomeCode.Properties.DisplayMember = "Code";

            // Настроим коды вычетов.
            theDeductsLookup.DataSource = typeof(DrasaVex.Client.Main.Pfr.Dicts.NdflDicts.MDeductsDictItem); // Используем только структуру без значений.
            // The deduction lookup starts out with only the item type as its source, so the column
            // shape is known and there are no rows; RefreshDeductsDict swaps in real items.
            theDeductsLookup.ValueMember = "ID";
            theDeductsLookup.DisplayMember = "Code";

            // Установим список вычетов.
            theDeductsList.DataSource = aRecord.Deducts;

            // Заполняем доступные месяца.
            theMonth.Properties.DataSource = NdflDicts.GetMonthsList();
            theMonth.Properties.ValueMember = "ID";
            theMonth.Properties.DisplayMember = "Name";

            UnlockRefresh();
        }

        #endregion
        #region Сохранение/Восстановление формы

        private void StorePersistent()
        {
            using (DrasaVex.CoreLib.SettingsStorage.DialogSettings(cFormName))
            {
            }
        }

        private void RestorePersistent()
        {
            LockRefresh();

            using (DrasaVex.CoreLib.SettingsStorage.DialogSettings(cFormName))
            {
            }

            UnlockRefresh();
        }

        #endregion
        #region Обработка значений

        /// <summary>
        /// Разбросать данные по контролам.
        /// </summary>
        private void DistributeValues()
        {
            LockRefresh();

            // Setting the income code fires EditValueChanged, so RefreshDeductsDict runs here
            // inside the lock; with IncomeID 0 it clears Record.Deducts and disables the deduction
            // controls.
            theMonth.EditValue = Record.Month;
            theIncomeCode.EditValue = Record.IncomeID;
            theIncomeSum.EditValue = Record.IncomeSum;
            theDeductsList.DataSource = Record.Deducts;

            UnlockRefresh();
        }

        /// <summary>
        /// Собрать данные из контролов.
        /// </summary>
        private void AssembleValues() 
        {
            // Zero is passed as the value for an empty editor, the same value ValidateForm
            // rejects.
            Record.Month = theMonth.EditValue_Int32(0);
            Record.IncomeID = GetIncomeID();
            Record.IncomeSum = theIncomeSum.EditValue_Decimal(0);
        }

        #endregion
        #region Визуализация

        private void RefreshControls()
        {
            // While locked, the pending enable state is applied later by the UnlockRefresh that
            // brings the count back to zero.
            if (!IsRefreshLocked())
            {
                theDeductsList.Enabled = fDeductsEnabled;
                theAddDeduct.Enabled = fDeductsEnabled;
                theDeleteDeduct.Enabled = fDeductsEnabled;
            }
        }

        /// <summary>
        /// Блокировать обновления.
        /// </summary>
        private void LockRefresh()
        {
            fRefreshLocksCount++;
        }

        /// <summary>
        /// Снять блокировку обновлений.
        /// </summary>
        private void UnlockRefresh()
        {
            // Calls must pair with LockRefresh; one extra unlock leaves the count below zero, and
            // RefreshControls would then run on every later call.
            fRefreshLocksCount--;
            if (fRefreshLocksCount == 0)
            {
                RefreshControls();
            }
        }

        /// <summary>
        /// Узнать, заблокировано ли обновление контролов.
        /// </summary>
        /// <returns>true - заблокировано.</returns>
        private bool IsRefreshLocked()
        {
            return fRefreshLocksCount > 0;
        }

        #endregion
        #region Трансляция действий пользователя

        private void theOK_Click(object sender, EventArgs e)
        {
            // Validation reads the editors; the values are written to Record only once it passes.
            if (ValidateForm())
            {
                // Validation reads the editors and the bound deduction list; Record is written
                // only once all checks pass, otherwise the form stays open.
                AssembleValues(); // Собираем значения.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Checks stop at the first failure and show one message. Deductions are checked on
        /// Record.Deducts, since the grid edits that list. Only an exact zero sum is rejected.
        /// </summary>
        private bool ValidateForm()
        {
            // Проверяем код дохода.
            if(theIncomeCode.EditValue_Int32(0) == 0) 
            {
                OiDialogs.ErrorMsgBox("Необходимо указать код дохода.", this.Text);
                return false;
            }

            // Проверяем сумму дохода.
            if(theIncomeSum.EditValue_Decimal(0) == 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать сумму дохода.", this.Text);
                return false;
            }

            // Проверяем вычеты.
            foreach(EditIncomeParams.TDeduct aDeduct in Record.Deducts)
            {
                // Проверяем код.
                if (aDeduct.ID == 0)
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать код вычета во всех записях о вычетах.", this.Text);
                    return false;
                }

                // Проверяем сумму вычета.
                if (aDeduct.Sum == 0)
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать сумму вычета во всех записях о вычетах.", this.Text);
                    return false;
                }
            }

            // Проверяем указание месяца, в котором необходимо произвести правки.
            if (theMonth.EditValue_Int32(0) == 0) 
            {
                OiDialogs.ErrorMsgBox("Не указан месяц, в котором необходимо изменить сведения о доходе.", this.Text);
                return false;
            }

            return true;
        }

        private void theAddDeduct_Click(object sender, EventArgs e)
        {
            // A new row is added and the code column, the first visible one, is focused. Its
            // lookup popup then opens, so a code is picked right away.
            theDeductsView.AddNewRow();
            theDeductsView.FocusedColumn = theDeductsView.VisibleColumns[0];
            theDeductsView.ShowEditor();
            DevExpress.XtraEditors.GridLookUpEdit aEdit = theDeductsView.ActiveEditor as DevExpress.XtraEditors.GridLookUpEdit;
            aEdit.ShowPopup();
        }

        private void theDeleteDeduct_Click(object sender, EventArgs e)
        {
            // Because the grid is bound to Record.Deducts, the selected items are removed from
            // that list.
            theDeductsView.DeleteSelectedRows();
        }

        private void theIncomeCode_EditValueChanged(object sender, EventArgs e)
        {
            // Each change of income code reloads the allowed deductions and may remove existing
            // ones from Record.Deducts.
            RefreshDeductsDict();
        }

        private void EnableDeducts(bool aEnabled)
        {
            // Controls are refreshed only when the state actually changes.
            if (fDeductsEnabled != aEnabled)
            {
                fDeductsEnabled = aEnabled;
                this.RefreshControls();
            }
        }

        private int GetIncomeID()
        {
            return this.theIncomeCode.EditValue_Int32(0);
        }

        private void RefreshDeductsDict()
        {
            int aIncomeID = GetIncomeID();

            fDeductsDict = null;
            
            if(aIncomeID != 0)
            {
                fDeductsDict = NdflDicts.GetMonthDeductsDict(aIncomeID, Record.Date, true);

                // An empty dictionary is handled like no dictionary, so the deduction controls are
                // disabled and the list is cleared.
                if(fDeductsDict.Count == 0)
                    fDeductsDict = null;
            }

            // Updates are batched so the grid redraws once; EndUpdate sits in finally, so the grid
            // is not left frozen if a dictionary call throws.
            theDeductsList.BeginUpdate();
            try
            {

                if (fDeductsDict != null)
                {
                    this.theDeductsLookup.DataSource = fDeductsDict;
                    EnableDeducts(true);

                    // Удалим все вычеты, не участвующие в справочнике.
                    for (int i = Record.Deducts.Count - 1; i >= 0; i--)
                    {
                        // The loop runs backwards so RemoveAt does not shift rows not yet checked:
                        // with three items and index 1 disallowed, it keeps 2, removes 1, then
                        // checks 0.
                        if(!NdflDicts.IsMonthDeductAllowed(aIncomeID, Record.Deducts[i].ID, Record.Date, true))
                            Record.Deducts.RemoveAt(i);
                    }

                }
                else
                {
                    this.theDeductsLookup.DataSource = typeof(DrasaVex.Client.Main.Pfr.Dicts.NdflDicts.MDeductsDictItem); // Используем только структуру без значений.
                    EnableDeducts(false);

                    // With no code or no allowed deductions, every deduction in Record is dropped.
                    Record.Deducts.Clear();
                }
            }
            finally
            {
                theDeductsList.EndUpdate();
            }
        }

        #endregion
    }
}
