/*
 * Shows a modal dialog that lists groups of possibly duplicated records, lets the user pick an
 * action and a merge base for each row, and collects three merge flags. Execute builds the form,
 * and IntExecute loads saved flags into the caller's Data, fills the grid and check boxes, shows
 * the dialog, and on OK copies the flags back and saves them. fRefreshing is held suspended while
 * values are loaded, so CheckedChanged events raised during setup do not run IntRefreshControls
 * midway. Grid event handlers let a row's IsMain cell be edited only when CanSetToMain allows it,
 * and they pass the choice of main row to the row's group. Export writes the grid to an xlsx file,
 * then reopens it in Excel to tint columns whose values differ inside a group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;
using System.Runtime.InteropServices;

using Excel = Microsoft.Office.Interop.Excel;
using DrasaVex.Client.Interface;
using System.Reflection;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge {
    using Column = DevExpress.XtraGrid.Columns.GridColumn;

    internal partial class ScanResultForm : Form {
        /// <summary>
        /// Grid data source, filled only by AddGroupToVisualList with each group's sub-docs in
        /// order. Rows of a group stay adjacent, so the GroupNum column, which allows cell merge,
        /// shows one merged cell per group.
        /// </summary>
        public BindingList<MergingSubDoc_Base> Rows = new BindingList<MergingSubDoc_Base>();

        /// <summary>
        /// Key of the settings section that StorePersistent and RestorePersistent share; renaming
        /// it drops the stored flags.
        /// </summary>
        private const string cFormName = "NdflMergeScanResultForm";

        /// <summary>
        /// Wraps IntRefreshControls; it is suspended during the constructor, RestorePersistent and
        /// DistributeValues, and IntExecute calls RefreshControls once after loading so the enabled
        /// state matches the loaded flags.
        /// </summary>
        private readonly SuspendableAction fRefreshing;
        /// <summary>
        /// Assigned only in IntExecute, so every method that reads it must run after that.
        /// </summary>
        private Data fData;

        /// <summary>
        /// Private: instances come only from Execute. The action is suspended before
        /// InitializeComponent, which wires the CheckedChanged handlers, and PopulateLookups runs
        /// before the grid is bound so the Action column already has its lookup source.
        /// </summary>
        private ScanResultForm() {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();

            InitializeComponent();
            theIsMainDisabledEdit2.Enabled = false;
            theIsMainDisabledEdit2.ReadOnly = true;
            theIsMainDisabledEdit2.ExportMode = theIsMainDisabledEdit.ExportMode;

            PopulateLookups() ;
            theList.DataSource = Rows;
            fRefreshing.Unsuspend();
        }

        /// <summary>
        /// Сохранить информацию в постоянной памяти.
        /// </summary>
        private void StorePersistent() {
            // Called only after OK, so cancelling leaves the stored flags unchanged.
            using (SettingsStorage c = SettingsStorage.DialogSettings(cFormName)) {
                c.SetValue("MergeSameRates", fData.MergeSameRates);
                c.SetValue("MergeIncomes", fData.MergeIncomes);
                c.SetValue("MergeMDeducts", fData.MergeMDeducts);
            }
        }

        /// <summary>
        /// Восстановить информацию из постоянной памяти.
        /// </summary>
        private void RestorePersistent() {
            // Overwrites whatever flags the caller put in Data; each flag defaults to true when
            // nothing is stored.
            SuspendableAction c = fRefreshing;
            c.Suspend();
            using (SettingsStorage s = SettingsStorage.DialogSettings(cFormName)) {
                fData.MergeSameRates = s.GetBool("MergeSameRates", true);
                fData.MergeIncomes = s.GetBool("MergeIncomes", true);
                fData.MergeMDeducts = s.GetBool("MergeMDeducts", true);
            }
            fRefreshing.Unsuspend();
        }

        private void PopulateLookups() {
            // Item1 is the EnMergeAction value written to the row's Action field, Item2 is the
            // text shown in the cell, and Item3 is the wider description shown in the popup.
            List<Tuple<EnMergeAction, string, string>> c = new List<Tuple<EnMergeAction, string, string>> {
                Tuple.Create(EnMergeAction.DontMerge, "Нет", "Ничего не делать с этим сведением"),
                Tuple.Create(EnMergeAction.Merge, "Слияние", "Слить в одно сведения, помеченные таким образом"),
                Tuple.Create(EnMergeAction.Delete, "Удалить", "Удалить это сведение из документа"),
            };
            theActionLookupEdit.DataSource = c;
            theActionLookupEdit.ValueMember = "Item1";
            theActionLookupEdit.DisplayMember = "Item2";
        }

        /// <summary>
        /// Appends rows without clearing Rows; this is safe because each Execute uses a new form.
        /// Setting Checked here raises CheckedChanged, which falls on the suspended action.
        /// </summary>
        private void DistributeValues() {
            SuspendableAction c = fRefreshing;
            c.Suspend();
            theList.BeginUpdate();
            foreach (MergingGroup q in fData.Groups) {
                AddGroupToVisualList(q);
            }
            theList.EndUpdate();

            theMergeSameRates.Checked = fData.MergeSameRates;
            theMergeIncomes.Checked = fData.MergeIncomes;
            theMergeMDeducts.Checked = fData.MergeMDeducts;
            // HasKbk only changes the caption, telling the user that KBK codes also count towards
            // a rate being the same.
            if (fData.HasKbk) {
                theMergeSameRates.Text = "Объединять одинаковые ставки + КБК";
            }
            else {
                theMergeSameRates.Text = "Объединять одинаковые ставки";
            }

            fRefreshing.Unsuspend();
        }

        private void AddGroupToVisualList(MergingGroup aGroup) {
            foreach (MergingSubDoc_Base q in aGroup.SubDocs) {
                Rows.Add(q);
            }
        }

        /// <summary>
        /// Reads each box as it stands; IntRefreshControls changes only Enabled, never Checked, so
        /// a disabled box still keeps its checked value.
        /// </summary>
        private void AssembleValues() {
            fData.MergeSameRates = theMergeSameRates.Checked;
            fData.MergeIncomes = theMergeIncomes.Checked;
            fData.MergeMDeducts = theMergeMDeducts.Checked;
        }

        private void RefreshControls() {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls() {
            // Dependency chain: merging incomes is offered only with merging same rates, and
            // merging deductions only when both are checked.
            theMergeIncomes.Enabled = theMergeSameRates.Checked;
            theMergeMDeducts.Enabled = theMergeSameRates.Checked && theMergeIncomes.Checked;
        }

        /// <summary>
        /// Caller fills Groups and HasKbk; the three flags are loaded from settings before the
        /// dialog and read back from the form after OK.
        /// </summary>
        internal class Data {
            public MergingGroupsList Groups;
            public bool MergeSameRates;
            public bool MergeIncomes;
            public bool MergeMDeducts;
            /// <summary>
            /// В найденных вычетах имееются коды КБК, влияющие на то что считается одинаковой ставкой.
            /// </summary>
            public bool HasKbk;
        }

        #region Implementation
        /// <summary>
        /// Отобразить окно слияния сведений.
        /// </summary>
        /// <returns>
        /// true, если окно было закрыто кнопкой выполнения действий; false, если кнопкой "Отмена".
        /// </returns>
        public static Boolean Execute(Data aData) {
            // The form is disposed as soon as the dialog returns, whatever the result.
            using (ScanResultForm q = new ScanResultForm()) {
                return q.IntExecute(aData);
            }
        }

        private Boolean IntExecute(Data aData) {
            fData = aData;

            RestorePersistent();
            DistributeValues();
            RefreshControls();

            // theCancel has DialogResult.Cancel, and theOK sets OK only through theOK_Click, so
            // closing the window any other way returns false and saves nothing.
            DialogResult q1 = ShowDialog();
            if (q1 != DialogResult.OK) {
                return false;
            }
            AssembleValues();

            StorePersistent();

            return true;
        }
        #endregion Implementation

        private void theOK_Click(object sender, EventArgs e) {
            if (ValidateForm()) {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private Boolean ValidateForm() {
            // Always true, so an OK click always closes the dialog.
            return true;
        }

        private void theIsMainCheckEdit_EditValueChanged(object sender, EventArgs e) {
            // Commits the radio value at once, which runs theListView_ValidatingEditor and updates
            // the group's main row without the user leaving the cell.
            theListView.PostEditor();
            theListView.UpdateCurrentRow();
            theListView.CloseEditor();
        }

        /// <summary>
        /// Handles only the IsMain column. Checking a row that can be main hands it to its group's
        /// SetMain; checking one that cannot be main is rejected; unchecking is always rejected, so
        /// the main row changes only by checking another row. A rejection raises
        /// InvalidValueException, handled below.
        /// </summary>
        private void theListView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e) {
            ColumnView q = sender as ColumnView;
            var q1 = e as DevExpress.XtraGrid.Views.Grid.EditFormValidateEditorEventArgs;
            // When the event comes from an edit form, its args carry the column; otherwise the
            // focused column is used.
            Column q2 = q1 != null ? q1.Column : q.FocusedColumn;
            if (q2.FieldName != "IsMain") {
                return;
            }
            MergingSubDoc_Base q3 = q.GetFocusedRow() as MergingSubDoc_Base;
            if (q3 == null) {
                return;
            }
            Boolean q4 = Convert.ToBoolean(e.Value);
            if (q4) {
                if (q3.CanSetToMain()) {
                    // A row with no group is accepted as checked without any group update.
                    if (q3.Group != null) {
                        q3.Group.SetMain(q3);
                        return;
                    }
                }
                else {
                    e.Valid = false;
                    return;
                }
            }
            else {
                e.Valid = false;
            }
        }

        /// <summary>
        /// Это событие требуется в основном для того, чтобы форма не закрывалась,
        /// когда пользователь нажимает Введя ввод в таблице.
        /// </summary>
        private void theListView_InvalidValueException(object sender, InvalidValueExceptionEventArgs e) {
            // Ignore mode suppresses the grid's error handling for values rejected in
            // theListView_ValidatingEditor.
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        private void theActionLookupEdit_EditValueChanged(object sender, EventArgs e) {
            // Commits the new action first, so CanSetToMain below sees it. If the main row can no
            // longer be main, the group chooses a default main; if a non-main row changed, the
            // group makes sure some main is still set.
            theListView.PostEditor();
            theListView.UpdateCurrentRow();
            theListView.CloseEditor();
            MergingSubDoc_Base q = theListView.GetFocusedRow() as MergingSubDoc_Base;
            if (q == null) {
                return;
            }
            if (q.IsMain) {
                if (!q.CanSetToMain() && q.Group != null) {
                    q.Group.SetDefaultMain();
                }
            }
            else {
                if (q.Group != null) {
                    q.Group.EnsureMainIsSet();
                }
            }
        }

        private void theListView_RowStyle(object sender, RowStyleEventArgs e) {
            MergingSubDoc_Base q = theListView.GetRow(e.RowHandle) as MergingSubDoc_Base;
            // Tints every odd-numbered group so neighbouring groups differ: GroupNum 1 and 3 are
            // tinted, 2 is not. A negative odd GroupNum gives -1 here and stays untinted.
            if (q != null && (q.GroupNum % 2) == 1) {
                e.Appearance.BackColor = Color.FromArgb(220, 255, 255);
            }
        }

        private void theListView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e) {
            // Rows that cannot be main get the read-only, disabled radio, so they still show their
            // value but cannot be toggled.
            if (e.Column.FieldName == "IsMain") {
                MergingSubDoc_Base q = theListView.GetRow(e.RowHandle) as MergingSubDoc_Base;
                if (q == null) {
                    return;
                }
                if (q.CanSetToMain()) {
                    e.RepositoryItem = theIsMainCheckEdit;
                }
                else {
                    e.RepositoryItem = theIsMainDisabledEdit2;
                }
            }
        }

        private void theListView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e) {
            Column q = theListView.FocusedColumn;
            if (q == null) {
                return;
            }
            if (q.FieldName == "IsMain") {
                MergingSubDoc_Base q2 = theListView.GetFocusedRow() as MergingSubDoc_Base;
                if (q2 == null) {
                    return;
                }
                // Also stops the editor from opening on such rows, beside the editor swap in
                // theListView_CustomRowCellEdit.
                if (!q2.CanSetToMain()) {
                    e.Cancel = true;
                }
            }
        }

        private void theMergeSameRates_CheckedChanged(object sender, EventArgs e) {
            RefreshControls();
        }

        private void theMergeIncomes_CheckedChanged(object sender, EventArgs e) {
            RefreshControls();
        }

        private void theExportToExcel_Click(object sender, EventArgs e) {
            var q = OiDialogs.AskFileNameForSaving(
                "Укажите папку и имя файла для сохранения в формате XSLX", 
                "Файлы Excel (*.xlsx)|*.xlsx|Все файлы|*",
                "Слияние-НДФЛ.xlsx", 
                "ExcelExport", this);
            // A null or empty name means the user cancelled the save dialog.
            if (q.IsNullOrEmpty()) {
                return;
            }
            Stuff.SafeIO(() => {
                theList.ExportToXlsx(q);
                // Columns 4 to 11 are one-based sheet columns; if the export keeps the visible
                // column order, they run from Surname to Citizenship. View mode 1 saves the file
                // and leaves it open in Excel.
                ColorizeEcxelCells(q, new List<Int32> { 4, 5, 6, 7, 8, 9, 10, 11 }, ColorTranslator.ToOle(Color.FromArgb(255, 221, 221)), 1);
            }, true);
        }

        private void theListView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
            // Shows the main row as "Да" and every other row as blank; theIsMainCheckEdit exports
            // display text, so the file gets the same text.
            if (e.Column.FieldName == "IsMain") {
                Boolean q = Convert.ToBoolean(e.Value);
                if (q) {
                    e.DisplayText = "Да";
                }
                else {
                    e.DisplayText = "";
                }
            }
        }

        /// <summary>
        /// Row 1 holds headers. From row 2, each merged cell in column A marks one group, and
        /// MergeArea.Count gives its height: a group in rows 2 to 4 has Count 3, so q_LastRow is 5,
        /// and rows 3 and 4 are compared with row 2. Any mismatch in a column tints that column in
        /// all three rows. The scan stops at the first row whose column A cell is not merged, which
        /// includes a one-row group.
        /// </summary>
        private void ColorizeEcxelCells(string aFileName, List<int> aColumns, object aColor, Int32 aViewMode = 0) {
            Cursor q_Cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            Excel._Application q_Excel = null;
            Excel._Workbook q_ExcelBook = null;
            Excel._Worksheet q_ExcelSheet = null;
            try {
                q_Excel = ExcelApplicationCreate();

                if (q_Excel != null) {
                    q_ExcelBook = q_Excel.Workbooks.Open(aFileName, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    q_ExcelSheet = (Excel._Worksheet)q_ExcelBook.ActiveSheet;

                    int q_FirstRow = 2, q_LastRow = 0;
                    while (q_ExcelSheet.Cells[q_FirstRow, 1].MergeCells) {
                        q_LastRow = q_FirstRow + q_ExcelSheet.Cells[q_FirstRow, 1].MergeArea.Count;

                        foreach (var q_Column in aColumns) {
                            bool isChanged = false;
                            object v1 = q_ExcelSheet.Cells[q_FirstRow, q_Column].Value;
                            for (int q_PrevRow = q_FirstRow + 1; q_PrevRow < q_LastRow; q_PrevRow++) {
                                object v2 = q_ExcelSheet.Cells[q_PrevRow, q_Column].Value;
                                if (!CompareCellsValues(v2, v1)) {
                                    isChanged = true;
                                    break;
                                }
                            }
                            if (isChanged) {
                                for (int q_Row = q_FirstRow; q_Row < q_LastRow; q_Row++) {
                                    q_ExcelSheet.Cells[q_Row, q_Column].Interior.Color = aColor;
                                }
                            }
                        }
                        q_FirstRow = q_LastRow;
                    }

                    // Mode 0 saves and closes; any other mode saves and keeps the workbook open to
                    // be shown below.
                    if (aViewMode == 0) {
                        q_ExcelBook.Close(true, Type.Missing, Type.Missing);
                    }
                    else
                        q_ExcelBook.Save();
                }
                else {
                    MessageBox.Show("Программа Microsoft Excel не найдена.", "Баланс-2Н", MessageBoxButtons.OK);
                }
            }
            catch {
                // On any failure the workbook is closed without saving, and the error itself is
                // swallowed.
                if (q_ExcelBook != null) {
                    try {
                        q_ExcelBook.Close(false, Type.Missing, Type.Missing);
                    }
                    catch { }
                }
            }

            // Releases the COM objects and quits Excel unless the workbook is to be shown. A null
            // sheet, when Excel was not found or the open failed, always takes this path.
            if (aViewMode == 0 || q_ExcelSheet == null) {
                if (q_ExcelSheet != null) {
                    Marshal.FinalReleaseComObject(q_ExcelSheet);
                    q_ExcelSheet = null;
                }

                if (q_ExcelBook != null) {
                    Marshal.FinalReleaseComObject(q_ExcelBook);
                    q_ExcelBook = null;
                }

                if (q_Excel != null) {
                    q_Excel.Quit();
                    Marshal.FinalReleaseComObject(q_Excel);
                    q_Excel = null;
                }
            }
            else {
                // Brings Excel forward maximized and drops the references without releasing them,
                // so Excel keeps running for the user.
                q_ExcelSheet.Activate();
                Cursor.Current = Cursors.WaitCursor;
                q_Excel.WindowState = Excel.XlWindowState.xlMaximized;
                q_Excel.Visible = true;
                Cursor.Current = Cursors.WaitCursor;
                q_ExcelSheet = null;
                q_ExcelBook = null;
                q_Excel = null;
            }
            // Forces collection of the remaining COM wrappers so that the Excel process can end.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            Cursor.Current = q_Cursor;
        }

        /// <summary>
        /// Two nulls are equal, and a null never equals a value; other values are compared by their
        /// ToString text, so the number 1 and the string "1" count as equal.
        /// </summary>
        private bool CompareCellsValues(dynamic v1, dynamic v2) {
            bool res = false;
            if (v1 == null && v2 == null)
                res = true;
            else if (v1 != null && v2 != null)
                res = v1.ToString() == v2.ToString();

            return res;
        }

        /// <summary>
        /// Создание приложения Excel
        /// </summary>
        private Excel._Application ExcelApplicationCreate() {
            object xlApp = null;
            try
            {
                // Any failure to create the COM object is swallowed and null is returned, which
                // ColorizeEcxelCells reports with a message box.
                xlApp = (Excel.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            }
            catch { }
            return (Excel._Application)xlApp;
        }



    }
}
