/*
 * Shows a modal dialog that collects one income entry for a personal income tax record: an income
 * code, a sum, optional deductions, and the months it applies to. Execute builds the form, and
 * IntExecute binds the caller's AddIncomesParams, restores saved choices, and after OK writes the
 * results back and saves the choices again. Deduction rows are edited directly in Record.Deducts
 * through grid binding; the other values are copied out only by AssembleValues. A lock counter
 * suppresses RefreshControls while several controls change at once. A final RefreshControls call
 * then applies the end state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021 {
internal partial class AddIncomesForm : XtraForm {

    private const string cFormName = "AddIncomesForm";

    #region Фактура

    private enum EnMonthRangeType {None, One, Year, Many}

    private int fRefreshLocksCount = 0;

    /// <summary>
    /// Returns true only when the user closed the dialog with OK and validation passed. The form is
    /// disposed in both cases.
    /// </summary>
    public static bool Execute(AddIncomesParams aParams) {
        using (var xForm = new AddIncomesForm()) {
            return xForm.IntExecute(aParams);
        }
    }

    private AddIncomesParams Record;

    /// <summary>
    /// The order matters. Record must be set before RestorePersistent, because GetContextKey and
    /// the deduction list read it. RefreshControls runs last because every earlier step held the
    /// refresh lock.
    /// </summary>
    private bool IntExecute(AddIncomesParams aParams) {
        Record = aParams;
        PopulateLookups(aParams);
        RestorePersistent();
        RefreshControls();

        var xDialogResult = ShowDialog();

        if (xDialogResult == DialogResult.OK) {
            AssembleValues(aParams);
            StorePersistent();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Maps a month number from 1 to 12 to its check box for the month-set mode. Any other number
    /// throws.
    /// </summary>
    private CheckEdit theManys(int i) {
        switch (i) {
            case 1: return theMany1;
            case 2: return theMany2;
            case 3: return theMany3;
            case 4: return theMany4;
            case 5: return theMany5;
            case 6: return theMany6;
            case 7: return theMany7;
            case 8: return theMany8;
            case 9: return theMany9;
            case 10: return theMany10;
            case 11: return theMany11;
            case 12: return theMany12;
            default:
                throw new IndexOutOfRangeException();
        }
    }

    /// <summary>
    /// Same mapping for the single-month radio buttons, which share radio group 2.
    /// </summary>
    private CheckEdit theOnes(int i) {
        switch (i) {
            case 1 : return theOne1;
            case 2 : return theOne2;
            case 3 : return theOne3;
            case 4 : return theOne4;
            case 5 : return theOne5;
            case 6 : return theOne6;
            case 7 : return theOne7;
            case 8 : return theOne8;
            case 9 : return theOne9;
            case 10 : return theOne10;
            case 11 : return theOne11;
            case 12 : return theOne12;
            default: throw new IndexOutOfRangeException();
        }
    }

    #endregion

    #region Создатель и деструктор

    /// <summary>
    /// The lock is held during InitializeComponent, so CheckedChanged handlers raised by designer
    /// assignments skip RefreshControls.
    /// </summary>
    private AddIncomesForm() {
        fRefreshLocksCount ++;
        InitializeComponent();
        fRefreshLocksCount --;
    }

    #endregion

    #region Сохранение и загрузка состояния

    /// <summary>
    /// The range type and month-set checks are stored once for the form. The income ID and
    /// deduction IDs are stored per context key, so each residency and rate pair keeps its own
    /// choice. Only deduction IDs are saved, not their sums.
    /// </summary>
    private void StorePersistent() {
        using (var xStore = SettingsStorage.DialogSettings(cFormName)) {
            xStore.SetValue("MonthRangeType", (int) MonthRangeType);
            for (int i = 1; i <= 12; i ++) {
                xStore.SetValue("IsMonth" + i, theManys(i).Checked);
            }

            xStore.SetValue(GetContextKey() + "_IncomeID", theIncomeCode.EditValue_Int32(0));

            var xDeductIDs = Record.Deducts.Select(x => x.ID.StableToString()).ToList();
            xStore.SetValue(GetContextKey() + "_DeductIDs", String.Join(";", xDeductIDs));
        }
    }

    private void RestorePersistent() {
        LockRefresh();
        using (var xStore = SettingsStorage.DialogSettings(cFormName)) {
            // With no saved value, the range type defaults to a single month.
            MonthRangeType = (EnMonthRangeType) xStore.GetInt("MonthRangeType", (int) EnMonthRangeType.One);

            for (int i = 1; i <= 12; i ++) {
                theManys(i).Checked = xStore.GetBool("IsMonth" + i, false);
            }

            {
                var xIncomeID = xStore.GetInt(GetContextKey() + "_IncomeID", 0);
                if (xIncomeID != 0) {
                    // Setting EditValue raises EditValueChanged, which runs RefreshDeductsDict
                    // before the saved deductions are loaded below.
                    theIncomeCode.EditValue = xIncomeID;
                }
            }

            {
                // An empty setting splits into one empty string. That parses to 0 and is filtered
                // out, which leaves an empty deduction list.
                var xDeductIDStrings = xStore.GetString(GetContextKey() + "_DeductIDs", "").Split(';');
                var xDeductIDs = xDeductIDStrings.Select(x => x.StableToInt(0)).Where(x => x != 0).ToList();
                Record.Deducts.Clear();
                foreach (var xDeductID in xDeductIDs) {
                    // Restored rows carry only an ID. Their sums start at the type's default and
                    // must be re-entered.
                    Record.Deducts.Add(new AddIncomesParams.TDeduct { ID = xDeductID });
                }
            }
        }
        // This second call is needed because the deductions were replaced after the income code
        // was set. It removes restored IDs that the current income code does not allow, and clears
        // them all if no income is chosen. Its EnableDeducts call does not refresh here, because
        // the lock is still held.
        RefreshDeductsDict();
        UnlockRefresh();
    }

    private string GetContextKey() {
        // For example, a residency value of 1 and a rate whose text is 13.5 give "S1R13_5". The
        // dot is replaced by an underscore.
        return "S" + ((int) Record.Residentship).StableToString() + "R" + Record.Rate.StableToString().Replace('.', '_');
    }

    #endregion

    #region Заполнение полей параметрами

    private void PopulateLookups(AddIncomesParams aRecord) {
        LockRefresh();

        theStatusInfo.Text = "Статус: " + NdflUtils.GetResidentStatusAbbreviatedName(aRecord.Residentship) +
            ", ставка " + aRecord.Rate + "%";

        theIncomeCode.Properties.DataSource = NdflDicts.GetIncomesDict(aRecord.Residentship, aRecord.Rate, aRecord.Date, aUseCache: true);
        theIncomeCode.Properties.ValueMember = "ID";
        theIncomeCode.Properties.DisplayMember = "Code";

        // Binding to a type gives the lookup its columns without any rows. RefreshDeductsDict
        // later supplies a real list when the income code has deductions.
        theDeductsLookup.DataSource = typeof(NdflDicts.MDeductsDictItem);
        theDeductsLookup.ValueMember = "ID";
        theDeductsLookup.DisplayMember = "Code";

        // The grid edits aRecord.Deducts in place, so added, edited and deleted rows reach the
        // caller without AssembleValues.
        theDeductsList.DataSource = aRecord.Deducts;

        UnlockRefresh();
    }

    private void AssembleValues(AddIncomesParams aRecord) {
        if (aRecord == null) {
            return;
        }

        aRecord.IncomeID = theIncomeCode.EditValue_Int32(0);
        aRecord.IncomeSum = theIncomeSum.EditValue_Decimal(0);

        // Year adds all 12 months. Many adds only the checked months. One adds its month if one is
        // chosen. None leaves the list empty.
        aRecord.Months.Clear();
        switch (MonthRangeType) {

            case EnMonthRangeType.One:
                if (OneMonth != 0) {
                    aRecord.Months.Add(OneMonth);
                }
                break;

            case EnMonthRangeType.Year:
                for (int i = 1; i <= 12; i ++) {
                    aRecord.Months.Add(i);
                }
                break;

            case EnMonthRangeType.Many:
                for (int i = 1; i <= 12; i ++) {
                    if (theManys(i).Checked) {
                        aRecord.Months.Add(i);
                    }
                }
                break;
        }

    }

    #endregion

    #region Обновление состояния

    private void RefreshControls() {
        if (IsRefreshLocked()) { return; }

        // The Clear button is not part of this group and stays enabled.
        theDeductsList.Enabled = fDeductsEnabled;
        theAddDeduct.Enabled = fDeductsEnabled;
        theDeleteDeduct.Enabled = fDeductsEnabled;

        // Each radio and check box is usable only while its mode is selected.
        for (int i = 1; i <= 12; i ++) {
            theOnes(i).Enabled = theOneMonth.Checked;
            theManys(i).Enabled = theManyMonths.Checked;
        }

        theSelectAll.Enabled = theManyMonths.Checked;
        theClearSelection.Enabled = theManyMonths.Checked;
    }

    private void LockRefresh() {
        fRefreshLocksCount ++;
    }

    private void UnlockRefresh() {
        fRefreshLocksCount --;
    }

    private bool IsRefreshLocked() {
        return fRefreshLocksCount > 0;
    }


    #endregion

    #region Обработчики событий

    private void theOK_Click(object sender, EventArgs e) {
        // If any check fails, a message is shown and the dialog stays open.
        if (!ValidateForm()) { return; }
        DialogResult = DialogResult.OK; Close();
    }

    private bool ValidateForm() {
        // The checks run in order and stop at the first failure: income code, income sum, each
        // deduction's code and sum, then the months.
        if (theIncomeCode.EditValue_Int32(0) == 0) {
            OiDialogs.ErrorMsgBox("Необходимо указать код дохода.", Text);
            return false;
        }

        if (theIncomeSum.EditValue_Decimal(0) == 0) {
            OiDialogs.ErrorMsgBox("Необходимо указать сумму дохода.", Text);
            return false;
        }

        foreach (var xDeduct in Record.Deducts) {
            if (xDeduct.ID == 0) {
                OiDialogs.ErrorMsgBox("Необходимо указать код вычета во всех добавляемых записях о вычетах.", Text);
                return false;
            }

            if (xDeduct.Sum == 0) {
                OiDialogs.ErrorMsgBox("Необходимо указать сумму вычета во всех добавляемых записях о вычетах.", Text);
                return false;
            }
        }

        // Year needs no check. None is not handled by this switch and passes.
        switch (MonthRangeType) {
            case EnMonthRangeType.One:
                if (OneMonth == 0) {
                    OiDialogs.ErrorMsgBox("Не указан месяц, в который необходимо добавить сведения о доходе.", Text);
                    return false;
                }
                break;
            case EnMonthRangeType.Many:
                bool xAnyChecked = false;
                for (int i = 1; i <= 12; i ++) {
                    if (theManys(i).Checked) {
                        xAnyChecked = true; break;
                    }
                }
                if (!xAnyChecked) {
                    OiDialogs.ErrorMsgBox("Не указано ни одного месяца, куда необходимо добавить сведения о доходе.", Text);
                    return false;
                }
                break;
        }

        return true;
    }

    private void theAddDeduct_Click(object sender, EventArgs e) {
        // A new row is added, and the editor and popup open on the first visible column, the
        // deduction code, so the user can pick a code at once.
        theDeductsView.AddNewRow();
        theDeductsView.FocusedColumn = theDeductsView.VisibleColumns[0];
        theDeductsView.ShowEditor();
        var xCombo = theDeductsView.ActiveEditor as GridLookUpEdit;
        xCombo.ShowPopup();
    }

    private void theDeleteDeduct_Click(object sender, EventArgs e) {
        theDeductsView.DeleteSelectedRows();
    }

    private void theIncomeCode_EditValueChanged(object sender, EventArgs e) {
        RefreshDeductsDict();
    }

    private bool fDeductsEnabled = false;

    private void EnableDeducts(bool aEnabled) {
        // Returns early when the value has not changed, so repeated calls do not refresh the
        // controls.
        if (fDeductsEnabled == aEnabled) { return; }
        fDeductsEnabled = aEnabled;
        RefreshControls();
    }

    private int GetIncomeID() {
        // An empty editor gives 0, which the other methods treat as "no income chosen".
        if (theIncomeCode.IsEmptyEditValue()) {
            return 0;
        }
        return DrasaVex.CoreLib.Meta.CastTo<int>.From(theIncomeCode.EditValue);
    }

    private IReadOnlyList<NdflDicts.MDeductsDictItem> fDeductsDict;

    private void RefreshDeductsDict() {
        int xIncomeID = GetIncomeID();
        fDeductsDict = null;
        if (xIncomeID != 0) {
            fDeductsDict = NdflDicts.GetMonthDeductsDict(xIncomeID, Record.Date, aUseCache: true);
            // An empty deduction dictionary is treated like no income code. The deduction grid is
            // disabled and cleared.
            if (fDeductsDict.Count == 0) {
                fDeductsDict = null;
            }
        }

        // BeginUpdate and EndUpdate wrap the source swap and the row removals. The finally block
        // ends the update even if a dictionary call throws.
        theDeductsList.BeginUpdate();
        try {
            if (fDeductsDict != null) {
                theDeductsLookup.DataSource = fDeductsDict;
                EnableDeducts(true);

                // The loop walks backward so that RemoveAt does not shift rows that have not been
                // checked yet. For example, with 3 rows, removing index 2 leaves indexes 0 and 1
                // unchanged.
                for (int i = Record.Deducts.Count - 1; i >= 0; i --) {
                    if (!NdflDicts.IsMonthDeductAllowed(xIncomeID, Record.Deducts[i].ID, Record.Date, aUseCache: true)) {
                        Record.Deducts.RemoveAt(i);
                    }
                }
            }
            else {
                theDeductsLookup.DataSource = typeof(NdflDicts.MDeductsDictItem);
                EnableDeducts(false);
                Record.Deducts.Clear();
            }
        }
        finally {
            theDeductsList.EndUpdate();
        }
    }

    private EnMonthRangeType MonthRangeType {
        get {
            // The first checked radio wins. If none is checked, the result is None.
            if (theOneMonth.Checked) { return EnMonthRangeType.One; }
            if (theAllYear.Checked) { return EnMonthRangeType.Year; }
            if (theManyMonths.Checked) { return EnMonthRangeType.Many; }
            return EnMonthRangeType.None;
        }
        set {
            // The setter skips redundant assignments. Otherwise it checks exactly one radio, or
            // none for None.
            if (value == MonthRangeType) {
                return;
            }
            theOneMonth.Checked = value == EnMonthRangeType.One;
            theAllYear.Checked = value == EnMonthRangeType.Year;
            theManyMonths.Checked = value == EnMonthRangeType.Many;
            RefreshControls();
        }
    }

    private int OneMonth {
        get {
            for (int i = 1; i <= 12; i ++) {
                // Returns the first checked month, or 0 if none is checked.
                if (theOnes(i).Checked) { return i; }    
            }
            return 0;
        }
        set {
            for (int i = 1; i <= 12; i ++) {
                // A value of 0, or one outside 1 to 12, unchecks every month.
                theOnes(i).Checked = value == i;
            }
        }
    }

    private void theOneMonth_CheckedChanged(object sender, EventArgs e) {
        // Checking one radio in group 1 also unchecks another and raises its event. Reacting only
        // to the newly checked radio refreshes once per switch.
        if (theOneMonth.Checked) { RefreshControls(); }
    }

    private void theAllYear_CheckedChanged(object sender, EventArgs e) {
        if (theAllYear.Checked) { RefreshControls(); }
    }

    private void theManyMonths_CheckedChanged(object sender, EventArgs e) {
        if (theManyMonths.Checked) { RefreshControls(); }
    }

    private void theSelectAll_Click(object sender, EventArgs e) {
        for (int i = 1; i <= 12; i ++) {
            theManys(i).Checked = true;
        }
    }

    private void theClearSelection_Click(object sender, EventArgs e) {
        for (int i = 1; i <= 12; i ++) {
            theManys(i).Checked = false;
        }
    }

    private void theClearDeducts_Click(object sender, EventArgs e) {
        // Because the grid is bound to Record.Deducts, clearing the list empties the grid's data.
        Record.Deducts.Clear();
    }

    #endregion

}
}
