using System.Collections.Generic;
using System.ComponentModel;

using DevExpress.Utils;

using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    internal partial class NdflIncomesControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// One grid row. A row carries the month, the income and possibly one deduction it belongs
        /// to. The root flags decide which cells show text, so that a month or an income spread
        /// over several rows is labelled only on its first row.
        /// </summary>
        internal class TRow
        {
            public int Index;
            public StructuredIncomes.TMonth Month;
            public StructuredIncomes.TIncome Income;
            public StructuredIncomes.TDeduct Deduct;
            public bool IsMonthRoot;
            public bool IsIncomeRoot;

            // может пригодится
            public string PersistentID
            {
                get
                {
                    // Builds a key from the IDs present, for example income 5 with deduction 7
                    // gives "_5_7", income 5 alone gives "_5", and deduction 7 alone gives "__7".
                    if ((Income != null) && (Deduct != null)) return "_" + Income.ID.ToString() + "_" + Deduct.ID.ToString();
                    if (Income != null) return "_" + Income.ID.ToString();
                    if (Deduct != null) return "__" + Deduct.ID.ToString();
                    return "__";
                }
            }

            #region Месяц
            public string MonthName
            {
                get
                {
                    // Shown only on the first row of a month; the following rows of the same month
                    // leave the cell blank.
                    if ((Income != null) && IsMonthRoot)
                        return MonthNumToMonthName(Month.MonthNum);
                    else
                        return "";
                }
            }
            #endregion

            #region Доход
            public string IncomeCode
            {
                get
                {
                    // Filled only on the income's first row; rows that carry its second or later
                    // deductions show an empty code.
                    if ((Income != null) && IsIncomeRoot)
                        return NdflDicts.IncomeIDToCode(Income.ID);
                    else
                        return "";
                }
            }
            public decimal? IncomeSum
            {
                get
                {
                    // Null rather than zero on continuation rows, so the numeric column shows an
                    // empty cell instead of 0.00.
                    if ((Income != null) && IsIncomeRoot)
                        return Income.Sum;
                    else
                        return null;
                }
            }
            #endregion

            #region Вычет
            public string DeductCode
            {
                get
                {
                    // Every row that has a deduction shows it, because each deduction gets a row
                    // of its own.
                    if (Deduct != null)
                        return NdflDicts.DeductIDToCode(Deduct.ID);
                    else
                        return "";
                }
            }
            public decimal? DeductSum
            {
                get
                {
                    if (Deduct != null)
                        return Deduct.Sum;
                    else
                        return null;
                }
            }
            #endregion

            #region Служебное
            /// <summary>
            /// Maps 1..12 to the table below by index aNum - 1, so 3 gives "03 - Мар". Any other
            /// value, including 0, gives an empty string.
            /// </summary>
            public static string MonthNumToMonthName(int aNum)
            {
                if ((aNum >= 1) && (aNum <= 12))
                    return cMonthNames[aNum - 1];
                else
                    return "";
            }

            private static readonly string[] cMonthNames = new string[] { "01 - Янв", "02 - Фев", "03 - Мар", "04 - Апр", "05 - Май", "06 - Июн", "07 - Июл", "08 - Авг", "09 - Сен", "10 - Окт", "11 - Ноя", "12 - Дек" };
            #endregion
        }

        public NdflIncomesControl()
        {
            InitializeComponent();

            // fRows is created by its field initializer before this body runs, so the grid is
            // bound to the same list that RebuildList later fills in place.
            theList.DataSource = fRows;
            RefreshControl();
        }

        private SheetRec fSheetRecord;
        public SheetRec SheetRecord
        {
            get
            {
                return fSheetRecord;
            }
            set
            {
                // отлет
                if (fIncomes != null)
                {
                    // Detaches from the previous collection first, so its later changes no longer
                    // rebuild this grid.
                    fIncomes.OnChanged -= fIncomesList_OnChanged;
                }

                // перестановка состояния
                fSheetRecord = value;

                if (fSheetRecord != null)
                {
                    // The root record supplies the resident status and report start date that the
                    // add and edit dialogs need.
                    fRootRecord = fSheetRecord.GetRootRec();
                    fIncomes = fSheetRecord.StructuredIncomes;
                }
                else
                {
                    fRootRecord = null;
                    fIncomes = null;
                }

                // припадка
                if (fIncomes != null)
                {
                    fIncomes.OnChanged += fIncomesList_OnChanged;
                }
                // Rebuilding before the refresh makes the button states reflect the rows of the
                // new sheet. With a null sheet the list is cleared.
                RebuildList();
                RefreshControl();
            }
        }
        private RootRec fRootRecord;

        private bool fIsReadOnly;
        public bool IsReadOnly
        {
            get
            {
                return fIsReadOnly;
            }
            set
            {
                // Refreshes only on an actual change; repeating the same value does nothing.
                if (fIsReadOnly != value)
                {
                    fIsReadOnly = value;
                    RefreshControl();
                }
            }
        }
        private readonly BindingList<TRow> fRows = new BindingList<TRow>();
        private StructuredIncomes fIncomes;

        /// <summary>
        /// Flattens the months into rows. A month's row also holds its first income, and an
        /// income's row also holds its first deduction. For example, a month with incomes A
        /// (deductions d1, d2) and B (no deductions) gives three rows: [month, A, d1], [A, d2] and
        /// [B]. Months without incomes produce no rows. Existing TRow objects are reused and only
        /// the surplus at the end is removed.
        /// </summary>
        private void RebuildList()
        {
            // Suspends grid repainting while the list changes. EndUpdate runs in finally, so an
            // exception cannot leave the grid locked.
            theList.BeginUpdate();
            try
            {
                if (fIncomes != null)
                {
                    // заполнение
                    int i = -1;
                    foreach (StructuredIncomes.TMonth month in fIncomes.Months)
                    {
                        if (month.Incomes.Count > 0)
                        {
                            i++;
                            NeedsRowNum(i);

                            fRows[i].Index = i;
                            fRows[i].Month = month;
                            fRows[i].IsMonthRoot = true;
                            // These values are provisional: because the month has at least one
                            // income, the first pass of the loop below puts that income on this
                            // same row.
                            fRows[i].Income = null;
                            fRows[i].IsIncomeRoot = false;
                            fRows[i].Deduct = null;

                            // доходы за месяц
                            bool firstmonthrow = true;
                            foreach (StructuredIncomes.TIncome income in month.Incomes)
                            {
                                if (!firstmonthrow)
                                {
                                    i++;
                                    NeedsRowNum(i);

                                    fRows[i].Index = i;
                                    fRows[i].Month = month;
                                    // Income rows after the first one in a month are not month
                                    // roots, so their month cell stays blank.
                                    fRows[i].IsMonthRoot = false;
                                }
                                else
                                    firstmonthrow = false;
                                fRows[i].Income = income;
                                fRows[i].IsIncomeRoot = true;
                                // Cleared here because a reused row may still hold a deduction
                                // from the previous build; the deduction loop sets it again if
                                // there is one.
                                fRows[i].Deduct = null;

                                // вычеты для дохода
                                bool firstincomerow = true;
                                foreach (StructuredIncomes.TDeduct deduct in income.Deducts)
                                {
                                    if (!firstincomerow)
                                    {
                                        i++;
                                        NeedsRowNum(i);

                                        fRows[i].Index = i;
                                        fRows[i].Month = month;
                                        fRows[i].Income = income;
                                        fRows[i].IsMonthRoot = false;
                                        fRows[i].IsIncomeRoot = false;
                                    }
                                    else
                                        firstincomerow = false;
                                    fRows[i].Deduct = deduct;
                                }
                            }
                        }
                    }

                    // подрезка
                    while (fRows.Count > i + 1)
                    {
                        fRows.RemoveAt(fRows.Count - 1);
                    }

                }
                else
                {
                    // совсем опустело
                    fRows.Clear();
                }
            }
            finally
            {
                theList.EndUpdate();
            }
            // The selection may now point at different data, so the button states are recomputed.
            RefreshControl();
        }

        /// <summary>
        /// Grows the list with empty rows until index dRowNum exists. Rows that already exist are
        /// left as they are for the caller to overwrite.
        /// </summary>
        private void NeedsRowNum(int dRowNum)
        {
            while (dRowNum >= fRows.Count)
            {
                fRows.Add(new TRow());
            }
        }

        /// <summary>
        /// Forwards to the sheet record's CommitCaches. It does nothing while no sheet is assigned.
        /// </summary>
        public void CommitEditing()
        {
            if (fSheetRecord != null)
                fSheetRecord.CommitCaches();
        }

        private void RefreshControl()
        {
            // Add-deduction and edit act on a single row, so they need exactly one selected row
            // with an income. The two delete buttons accept any multi-selection that contains at
            // least one income or deduction.
            bool hasgridselect = DxGridUtils.IsOneRowSelected(theListView);

            TRow r = DxGridUtils.GetSelectedRowObject(theListView) as TRow;

            bool isrowselected = IsAnyIncomeSelected();

            bool isdeductselected = IsAnyDeductSelected();

            // Adding an income depends only on the read-only flag, not on the selection.
            theAddIncome.Enabled = !fIsReadOnly;
            theAddDeduct.Enabled = !fIsReadOnly && hasgridselect && (r != null) && (r.Income != null);
            theEditIncome.Enabled = !fIsReadOnly && hasgridselect && (r != null) && (r.Income != null);
            theDeleteIncome.Enabled = !fIsReadOnly && isrowselected;
            theDeleteDeduct.Enabled = !fIsReadOnly && isdeductselected;
        }

        private void theAddIncome_Click(object sender, System.EventArgs e)
        {
            if (fIsReadOnly) return;
            if (SheetRecord == null) return;

            // The dialog needs a resident status, so the action stops with a message until one is
            // set on the general-information page.
            if (!fRootRecord.ResidentStatus.HasValue)
            {
                OiDialogs.ErrorMsgBox("Укажите статус застрахованного лица (на странице \"Общие сведения\").");
                return;
            }

            AddIncomesParams p = new AddIncomesParams
            {
                Residentship = fRootRecord.ResidentStatus.Denull(),
                Date = fRootRecord.ReportBegDate,
                Rate = fSheetRecord.Rate
            };
            if (!AddIncomesForm.Execute(p))
            {
                return;
            }

            // The grid is not changed here; it is rebuilt by fIncomesList_OnChanged when the
            // collection reports the change.
            fIncomes.PerformAddIncomes(p);
        }

        private void theListView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Only double (or more) clicks start editing; a single click just changes the
            // selection.
            if (e.Clicks > 1)
            {
                EditSelectedIncome();
            }
        }

        private void theEditIncome_Click(object sender, System.EventArgs e)
        {
            EditSelectedIncome();
        }

        /// <summary>
        /// Shared by the edit button and row double-click, so it repeats the read-only and sheet
        /// checks that the button state alone would give.
        /// </summary>
        private void EditSelectedIncome()
        {
            if (fSheetRecord == null) return;
            if (fIsReadOnly) return;

            TRow r = DxGridUtils.GetSelectedRowObject(theListView) as TRow;
            if (r == null) return;

            // Rows built by RebuildList always carry an income, so r.Income is set for any row
            // taken from this grid.
            EditIncomeParams p = new EditIncomeParams
            {
                AllIncomes = fIncomes,
                Residentship = fRootRecord.ResidentStatus.Denull(),
                Date = fRootRecord.ReportBegDate,
                Rate = fSheetRecord.Rate,
                Month = r.Month.MonthNum,
                IncomeID = r.Income.ID,
                IncomeSum = r.Income.Sum
            };
            // The deductions are copied into new parameter objects, so the dialog works on copies
            // and the collection changes only through PerformEditIncome after confirmation.
            foreach (StructuredIncomes.TDeduct deduct in r.Income.Deducts)
            {
                p.Deducts.Add(new EditIncomeParams.TDeduct
                {
                    ID = deduct.ID,
                    Sum = deduct.Sum,
                });
            }
            // A cancelled dialog leaves the collection untouched.
            if (!EditIncomeForm.Execute(p))
            {
                return;
            }

            // The original income object is passed along so the collection can locate and update
            // that entry.
            fIncomes.PerformEditIncome(p, r.Income);
        }

        private void theAddDeduct_Click(object sender, System.EventArgs e)
        {
            if (fSheetRecord == null) return;
            if (fIsReadOnly) return;

            TRow r = DxGridUtils.GetSelectedRowObject(theListView) as TRow;

            if (r == null) return;

            AddDeductParams p = new AddDeductParams
            {
                Residentship = fRootRecord.ResidentStatus.Denull(),
                Date = fRootRecord.ReportBegDate,
                Rate = fSheetRecord.Rate,
                Income = r.Income
            };
            if (!AddDeductForm.Execute(p))
            {
                return;
            }

            // The new deduction goes to the selected row's income, even when the row displays
            // another deduction of that income.
            fIncomes.PerformAddDeduct(r.Income, p.DeductID, p.DeductSum);
        }

        private void theDeleteIncome_Click(object sender, System.EventArgs e)
        {
            if (fSheetRecord == null) return;
            if (fIsReadOnly) return;

            // Selecting several rows of one income yields that income only once (see
            // GetSelectedIncomes).
            List<StructuredIncomes.TIncome> incomes = GetSelectedIncomes();
            if (incomes.Count == 0)
                return;

            // A single removal asks with the code and the sum. Several removals ask with a count,
            // using the Russian singular and plural forms supplied to ToStringWithUnit.
            if (incomes.Count == 1)
            {
                StructuredIncomes.TIncome income = incomes[0];
                if (!OiDialogs.YesNoMsgBox("Удалить запись о доходе " + NdflDicts.IncomeIDToCode(income.ID) + " (" + income.Sum.FineMoneyString(-1000) + " руб.)?"))
                    return;

                fIncomes.RemoveIncome(income);
            }
            else
            {
                if (!OiDialogs.YesNoMsgBox("Удалить " + incomes.Count.ToStringWithUnit("запись", "записи", "записей") + " о доходах?"))
                    return;

                fIncomes.RemoveIncomes(incomes);
            }
        }

        private void theDeleteDeduct_Click(object sender, System.EventArgs e)
        {
            if (fSheetRecord == null) return;
            if (fIsReadOnly) return;

            // Each deduction occupies exactly one row, so this list needs no de-duplication.
            List<StructuredIncomes.TDeduct> deducts = GetSelectedDeducts();
            if (deducts.Count == 0)
                return;

            if (deducts.Count == 1)
            {
                StructuredIncomes.TDeduct deduct = deducts[0];
                if (!OiDialogs.YesNoMsgBox("Удалить запись о вычете " + NdflDicts.DeductIDToCode(deduct.ID) + " (" + deduct.Sum.FineMoneyString(-1000) + " руб.)?"))
                    return;

                fIncomes.RemoveDeduct(deduct);
            }
            else
            {
                if (!OiDialogs.YesNoMsgBox("Удалить " + deducts.Count.ToStringWithUnit("запись", "записи", "записей") + " о вычетах?"))
                    return;

                fIncomes.RemoveDeducts(deducts);
            }
        }

        private void theListView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            RefreshControl();
        }

        private void theListView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            RefreshControl();
        }

        /// <summary>
        /// Any change in the income collection rebuilds the whole list, and RebuildList then
        /// refreshes the buttons.
        /// </summary>
        private void fIncomesList_OnChanged(object sender, System.EventArgs e)
        {
            RebuildList();
        }

        /// <summary>
        /// Counts selected rows that carry a deduction; this equals the length of the list returned
        /// by GetSelectedDeducts.
        /// </summary>
        private int GetSelectedDeductsCount()
        {
            int[] rowindexes = theListView.GetSelectedRows();

            int r = 0;
            foreach (int rowindex in rowindexes)
            {
                // Negative row handles do not refer to data rows and are skipped.
                if (rowindex < 0) continue;

                TRow row = theListView.GetRow(rowindex) as TRow;
                if (row == null) continue;

                if (row.Deduct != null) r++;
            }
            return r;
        }

        /// <summary>
        /// Stops at the first selected row with a deduction instead of building the full list.
        /// </summary>
        private bool IsAnyDeductSelected()
        {
            int[] rowindexes = theListView.GetSelectedRows();

            foreach (int rowindex in rowindexes)
            {
                if (rowindex < 0) continue;

                TRow row = theListView.GetRow(rowindex) as TRow;
                if (row == null) continue;

                if (row.Deduct != null) return true;
            }
            return false;
        }

        private List<StructuredIncomes.TDeduct> GetSelectedDeducts()
        {
            int[] rowindexes = theListView.GetSelectedRows();

            List<StructuredIncomes.TDeduct> r = new List<StructuredIncomes.TDeduct>();
            foreach (int rowindex in rowindexes)
            {
                if (rowindex < 0) continue;

                TRow row = theListView.GetRow(rowindex) as TRow;
                if (row == null) continue;

                if (row.Deduct != null)
                    r.Add(row.Deduct);
            }
            return r;
        }

        /// <summary>
        /// Counts distinct incomes among the selected rows, using the same month-and-ID key as
        /// GetSelectedIncomes.
        /// </summary>
        private int GetSelectedIncomesCount()
        {
            int[] rowindexes = theListView.GetSelectedRows();

            int r = 0;
            HashSet<string> done = new HashSet<string>();

            foreach (int rowindex in rowindexes)
            {
                if (rowindex < 0) continue;

                TRow row = theListView.GetRow(rowindex) as TRow;
                if (row == null) continue;

                if (row.Income != null)
                {
                    // An income spans one row per deduction, so the key collapses those rows. For
                    // example, selecting all three rows of an income with three deductions counts
                    // 1.
                    string ident = row.Month.MonthNum.ToString() + "_" + row.Income.ID.ToString();
                    if (done.Add(ident))
                        r++;
                }
            }
            return r;
        }

        /// <summary>
        /// Since every row built by RebuildList carries an income, this is true as soon as any data
        /// row is selected.
        /// </summary>
        private bool IsAnyIncomeSelected()
        {
            int[] rowindexes = theListView.GetSelectedRows();

            foreach (int rowindex in rowindexes)
            {
                if (rowindex < 0) continue;

                TRow row = theListView.GetRow(rowindex) as TRow;
                if (row == null) continue;

                if (row.Income != null) return true;
            }
            return false;
        }

        private List<StructuredIncomes.TIncome> GetSelectedIncomes()
        {
            int[] rowindexes = theListView.GetSelectedRows();

            List<StructuredIncomes.TIncome> r = new List<StructuredIncomes.TIncome>();
            // Incomes are matched by month number and income ID, not by reference, so two selected
            // incomes with the same ID in the same month count as one. The list keeps the order in
            // which the rows are selected.
            HashSet<string> done = new HashSet<string>();
            foreach (int rowindex in rowindexes)
            {
                if (rowindex < 0) continue;

                TRow row = theListView.GetRow(rowindex) as TRow;
                if (row == null) continue;

                if (row.Income != null)
                {
                    string ident = row.Month.MonthNum.ToString() + "_" + row.Income.ID.ToString();
                    if (done.Add(ident))
                        r.Add(row.Income);
                }
            }
            return r;
        }
    }
}
