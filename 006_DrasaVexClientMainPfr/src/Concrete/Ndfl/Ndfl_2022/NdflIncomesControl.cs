/*
 *  Класс NdflIncomesControl
 *  Реализует видовое представление редактора "Доходы и вычеты" для формы 6-НДФЛ (раздел 2) (контрола)
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
    internal class NdflIncomesControl : DevExpress.XtraEditors.XtraUserControl
    {
        //
        // Доходы и вычеты, с которыми работает контрол
        //
        StructuredIncomes fIncomes = null;
        //
        // Запись раздела 2, с данными которой работает контрол
        //
        SheetRec fSheetRecord = null;
        /// <summary>
        /// Taken from fSheetRecord.GetRootRec() whenever SheetRecord is set, and null whenever
        /// fSheetRecord is null. The dialogs read ResidentStatus and ReportBegDate from it.
        /// </summary>
        RootRec fRootRecord = null;
        //
        // true - контрол работает в режиме "только чтение"
        //
        bool fIsReadOnly = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl theList;
        private DevExpress.XtraGrid.Views.Grid.GridView theListView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraEditors.SimpleButton theDeleteDeduct;
        private DevExpress.XtraEditors.SimpleButton theDeleteIncome;
        private DevExpress.XtraEditors.SimpleButton theAddDeduct;
        private DevExpress.XtraEditors.SimpleButton theAddIncome;
        private DevExpress.XtraEditors.SimpleButton theEditIncome;

        //
        // Запись, соответствующая одной строке в таблице
        //
        internal class TRow
        {
            /// <summary>
            /// Position of this row in fRows. RebuildList sets it every time it reuses the row.
            /// </summary>
            public int Index;
            public StructuredIncomes.TMonth Month;
            public StructuredIncomes.TIncome Income;
            public StructuredIncomes.TDeduct Deduct;
            public bool IsMonthRoot;                                                                //требуется ли выводить номер месяца?
            public bool IsIncomeRoot;                                                               //требуется ли выводить код дохода и сумму дохода?

            /// <summary>
            /// Builds the key only from the IDs. Income and deduction give "_" + income ID + "_" +
            /// deduct ID, so income 5 with deduct 12 gives "_5_12". Income alone gives "_5".
            /// Deduction alone gives "__12", and a row with neither gives "__".
            /// </summary>
            public string PersistentID
            {
                get
                {
                    if ((Income != null) && (Deduct != null))
                        return "_" + Income.ID.ToString() + "_" + Deduct.ID.ToString();             //эти строки вводят любые значения, но гарантируют, что будут    
                    else if (Income != null)                                                        // разные значения PersistentID для любых разных строк
                        return "_" + Income.ID.ToString();
                    else if (Deduct != null)
                        return "__" + Deduct.ID.ToString();
                    else
                        return "__";
                }
            }

            /// <summary>
            /// The month is shown only on the first row of a month group. Continuation rows for
            /// further incomes or deductions show an empty string.
            /// </summary>
            public string MonthName
            {
                get
                {
                    if ((Income != null) && IsMonthRoot)
                        return MonthNumToMonthName(Month.MonthNum);
                    else
                        return "";
                }
            }

            /// <summary>
            /// The code is looked up through NdflDicts only on the row that starts an income. Rows
            /// that exist only for its second or later deductions stay blank.
            /// </summary>
            public string IncomeCode
            {
                get
                {
                    if ((Income != null) && IsIncomeRoot)
                        return NdflDicts.IncomeIDToCode(Income.ID);
                    else
                        return "";
                }
            }

            /// <summary>
            /// Returns null rather than 0 on non-root rows, so the "n2" column shows an empty cell
            /// instead of 0.00.
            /// </summary>
            public decimal? IncomeSum
            {
                get
                {
                    if ((Income != null) && IsIncomeRoot)
                        return Income.Sum;
                    else
                        return null;
                }
            }

            /// <summary>
            /// Every row that holds a deduction shows its code, because each deduction gets its own
            /// row.
            /// </summary>
            public string DeductCode
            {
                get
                {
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

            /// <summary>
            /// Maps 1..12 to cMonthNames[aNum - 1], so 3 yields "03 - Мар". Any number outside that
            /// range yields an empty string.
            /// </summary>
            public static string MonthNumToMonthName(int aNum)
            {
                if ((aNum >= 1) && (aNum <= 12))
                    return cMonthNames[aNum - 1];
                else
                    return "";
            }

            /// <summary>
            /// Twelve entries indexed 0..11, in calendar order.
            /// </summary>
            static string[] cMonthNames =
            {
                "01 - Янв", "02 - Фев", "03 - Мар", "04 - Апр", "05 - Май", "06 - Июн",
                "07 - Июл", "08 - Авг", "09 - Сен", "10 - Окт", "11 - Ноя", "12 - Дек"
            };

        };

        //
        // Коллекция записей, соответствующая списку строк в таблице
        //
        readonly BindingList<TRow> fRows = new BindingList<TRow>();

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <remarks>
        /// Помимо инициализации компонентов контрола, выполняет инициализацию данных и доступных действий
        /// </remarks>
        public NdflIncomesControl()
        {
            // Must run first, because theList and theListView are created inside
            // InitializeComponent.
            InitializeComponent();
            // The grid is bound to the BindingList, so Add/RemoveAt on fRows changes the row count
            // it shows. In-place changes to TRow fields are shown through the
            // BeginUpdate/EndUpdate pair in RebuildList.
            theList.DataSource = fRows;
            // No record is set yet, so the grid is empty. Only the add-income button is enabled
            // (unless read-only), and its handler returns while SheetRecord is null.
            RefreshControl();
        }

        /// <summary>
        /// Освободить ресурсы
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> - выполнена явная очистка ресурсов как управляемых, так и неуправляемых;
        /// <c>false</c> - выполнена неявная очистка, то есть очищены только неуправляемые ресурсы;
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Detaches the handler so the incomes object no longer holds this control through its
            // event and cannot trigger RebuildList after disposal.
            if (fIncomes != null)
            {
                fIncomes.OnChanged -= fIncomesList_OnChanged;
                fIncomes = null;
            }

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// true - контрол работает в режиме "только чтение"
        /// </summary>
        public bool IsReadOnly
        {
            get { return fIsReadOnly; }
            set
            {
                // Refreshes only on a real change. RefreshControl disables every button while
                // fIsReadOnly is true.
                if (fIsReadOnly != value)
                {
                    fIsReadOnly = value;
                    RefreshControl();
                }
            }
        }

        /// <summary>
        /// Запись раздела 2, с данными которой работает контрол
        /// </summary>
        public SheetRec SheetRecord
        {
            get { return fSheetRecord; }
            set
            {
                // Detaches from the previous incomes object before switching, so it stops
                // rebuilding this list. Assigning the same record again leaves exactly one
                // handler, because it is removed here and added back below.
                if (fIncomes != null)
                {
                    fIncomes.OnChanged -= fIncomesList_OnChanged;
                }

                fSheetRecord = value;
                
                if (fSheetRecord != null)
                {
                    fRootRecord = fSheetRecord.GetRootRec();
                    fIncomes = fSheetRecord.StructuredIncomes;
                }
                else
                {
                    fRootRecord = null;
                    fIncomes = null;
                }

                if (fIncomes != null)
                {
                    fIncomes.OnChanged += fIncomesList_OnChanged;
                }

                // Any assignment, including null, rebuilds the rows from the new fIncomes. Null
                // clears the grid.
                RebuildList();
                RefreshControl();
            }
        }

        /// <summary>
        /// Построить список записей
        /// </summary>
        /// <remarks>
        /// Этот метод должен вызываться при изменении указателя на запись, с данными которой работает контрол
        /// </remarks>
        void RebuildList()
        {
            // Reuses the existing TRow objects by position instead of recreating them, growing
            // fRows through NeedsRowNum and trimming the surplus at the end. The first income of a
            // month shares the month's row, and the first deduction of an income shares the
            // income's row. Example: a month with income A (deductions d1, d2) and income B (none)
            // gives row 0 = month root, A, d1; row 1 = A, d2, with no roots; row 2 = B as income
            // root with no deduction. BeginUpdate/EndUpdate in try/finally resumes grid painting
            // even if an exception occurs.
            theList.BeginUpdate();
            try
            {
                // -1 means no row has been used yet. The final row count is rowNum + 1.
                int rowNum = -1;
                if (fIncomes != null)
                {
                    foreach (StructuredIncomes.TMonth month in fIncomes.Months)
                    {
                        // Months without incomes produce no rows, so every produced row ends up
                        // with a non-null Income.
                        if (month.Incomes.Count > 0)
                        {
                            ++rowNum;
                            NeedsRowNum(rowNum);
                            fRows[rowNum].Index = rowNum;
                            fRows[rowNum].Month = month;
                            fRows[rowNum].IsMonthRoot = true;
                            // Reused rows may still hold the previous build's data, so every field
                            // is reset here.
                            fRows[rowNum].Income = null;
                            fRows[rowNum].IsIncomeRoot = false;
                            fRows[rowNum].Deduct = null;
                            bool isFirst1 = true;
                            foreach (StructuredIncomes.TIncome income in month.Incomes)
                            {
                                // The first income fills the month's own row. Each further income
                                // starts a new row that does not repeat the month.
                                if (!isFirst1)
                                {
                                    ++rowNum;
                                    NeedsRowNum(rowNum);
                                    fRows[rowNum].Index = rowNum;
                                    fRows[rowNum].Month = month;
                                    fRows[rowNum].IsMonthRoot = false;
                                }
                                else
                                    isFirst1 = false;
                                fRows[rowNum].Income = income;
                                fRows[rowNum].IsIncomeRoot = true;
                                // Cleared because a reused row may carry an old deduction. An
                                // income with no deductions keeps it null and occupies a single
                                // row.
                                fRows[rowNum].Deduct = null;
                                bool isFirst2 = true;
                                foreach (StructuredIncomes.TDeduct deduct in income.Deducts)
                                {
                                    // The first deduction goes onto the income's row. Each further
                                    // deduction gets a row that repeats Month and Income but no
                                    // roots.
                                    if (!isFirst2)
                                    {
                                        ++rowNum;
                                        NeedsRowNum(rowNum);
                                        fRows[rowNum].Index = rowNum;
                                        fRows[rowNum].Month = month;
                                        fRows[rowNum].Income = income;
                                        fRows[rowNum].IsMonthRoot = false;
                                        fRows[rowNum].IsIncomeRoot = false;
                                    }
                                    else
                                        isFirst2 = false;
                                    fRows[rowNum].Deduct = deduct;
                                }
                            }
                        }
                    }
                    // Drops rows left over from a longer previous build. If no month has incomes,
                    // rowNum is still -1 and every row is removed.
                    while (fRows.Count > (rowNum + 1))
                        fRows.RemoveAt(fRows.Count - 1);
                }
                else
                {
                    fRows.Clear();
                }
            }
            finally
            {
                theList.EndUpdate();
            }
            // The rows and selection may have changed, so button availability is recomputed.
            RefreshControl();
        }

        /// <summary>
        /// Appends blank rows until dRowNum is a valid index. RebuildList advances rowNum one step
        /// at a time, so each call there adds at most one row.
        /// </summary>
        void NeedsRowNum(int dRowNum)
        {
            while (dRowNum >= fRows.Count)
                fRows.Add(new TRow());
        }

        /// <summary>
        /// Завершить редактирование
        /// </summary>
        public void CommitEditing()
        {
            // Delegates to the sheet record's CommitCaches. Without a record it does nothing.
            if (fSheetRecord != null)
            {
                fSheetRecord.CommitCaches();
            }
        }

        /// <summary>
        /// Обновить состояние
        /// </summary>
        void RefreshControl()
        {
            // Add-deduction and edit need a single selected row whose object has an Income. The
            // two delete buttons need at least one selected row holding an income or a deduction,
            // so multi-selection works for them. Read-only mode disables all five buttons.
            bool anySelectedRow = theListView.IsOneRowSelected();
            TRow selectedRow = theListView.GetSelectedRowObject() as TRow;
            bool isAnyIncomeSelected = IsAnyIncomeSelected();
            bool isAnyDeductSelected = IsAnyDeductSelected();
            theAddIncome.Enabled = !fIsReadOnly;
            theAddDeduct.Enabled = (!fIsReadOnly) && anySelectedRow && (selectedRow != null) && (selectedRow.Income != null);
            theEditIncome.Enabled = (!fIsReadOnly) && anySelectedRow && (selectedRow != null) && (selectedRow.Income != null);
            theDeleteIncome.Enabled = fIsReadOnly ? false : isAnyIncomeSelected;
            theDeleteDeduct.Enabled = fIsReadOnly ? false : isAnyDeductSelected;
        }

        private void theAddIncome_Click(object sender, EventArgs e)
        {
            if (fIsReadOnly)
                return;
            if (SheetRecord == null)    //на случай, если такие случаи окажутся возможны
                return;
            // Residentship is a required dialog parameter, so adding stops with an error until the
            // status is filled in on the "Общие сведения" page.
            if (fRootRecord.ResidentStatus == null)
            {
                OiDialogs.ErrorMsgBox("Укажите статус застрахованного лица (на странице \"Общие сведения\").");
                return;
            }
            // The dialog receives residentship, the report start date and the sheet's rate. It
            // fills in the rest of parms.
            AddIncomesParams parms = new AddIncomesParams
            {
                Residentship = fRootRecord.ResidentStatus.Denull(),
                Date = fRootRecord.ReportBegDate,
                Rate = fSheetRecord.Rate,
            };
            if (!AddIncomesForm.Execute(parms))
                return;
            // The grid is not rebuilt here. New rows appear when fIncomes raises OnChanged.
            fIncomes.PerformAddIncomes(parms);
        }

        private void theListView_RowClick(object sender, RowClickEventArgs e)
        {
            // Any multi-click on a row opens the same editor as the "Изменить" button.
            if (e.Clicks > 1)
                EditSelectedIncome();
        }

        private void theEditIncome_Click(object sender, EventArgs e)
        {
            EditSelectedIncome();
        }

        /// <summary>
        /// Also reached by double-click, where the button's Enabled state is not consulted, so it
        /// repeats the record, read-only and selection checks itself.
        /// </summary>
        void EditSelectedIncome()
        {
            if (fSheetRecord == null)
                return;
            if (fIsReadOnly)
                return;
            // Any row belonging to an income, including its deduction continuation rows, leads to
            // the same Income, because RebuildList sets Income on every row.
            TRow selectedRow = theListView.GetSelectedRowObject() as TRow;
            if (selectedRow == null)
                return;
            EditIncomeParams parms = new EditIncomeParams
            {
                AllIncomes = fIncomes,
                Residentship = fRootRecord.ResidentStatus.Denull(),
                Date = fRootRecord.ReportBegDate,
                Rate = fSheetRecord.Rate,
                Month = selectedRow.Month.MonthNum,
                IncomeID = selectedRow.Income.ID,
                IncomeSum = selectedRow.Income.Sum,
            };
            // The deductions are passed as new EditIncomeParams.TDeduct entries built from ID and
            // Sum, so the dialog works on its own list.
            foreach (StructuredIncomes.TDeduct deduct in selectedRow.Income.Deducts)
            {
                parms.Deducts.Add(new EditIncomeParams.TDeduct
                {
                    ID = deduct.ID,
                    Sum = deduct.Sum,
                });
            }
            if (!EditIncomeForm.Execute(parms))
                return;
            // The original income object is passed along with the edited parameters so fIncomes
            // can apply the changes to it.
            fIncomes.PerformEditIncome(parms, selectedRow.Income);
        }

        /// <summary>
        /// Adds a deduction to the income of whichever row is selected. A row of that income's
        /// second deduction gives the same income as its first row.
        /// </summary>
        private void theAddDeduct_Click(object sender, EventArgs e)
        {
            if (fSheetRecord == null)
                return;
            if (fIsReadOnly)
                return;
            TRow selectedRow = theListView.GetSelectedRowObject() as TRow;
            if (selectedRow == null)
                return;
            AddDeductParams parms = new AddDeductParams
            {
                Residentship = fRootRecord.ResidentStatus.Denull(),
                Date = fRootRecord.ReportBegDate,
                Rate = fSheetRecord.Rate,
                Income = selectedRow.Income,
            };
            if (!AddDeductForm.Execute(parms))
                return;
            fIncomes.PerformAddDeduct(selectedRow.Income, parms.DeductID, parms.DeductSum);
        }

        private void theDeleteIncome_Click(object sender, EventArgs e)
        {
            if (fSheetRecord == null)
                return;
            if (fIsReadOnly)
                return;
            // GetSelectedIncomes merges rows of the same month and income ID, so selecting an
            // income's two deduction rows yields one income.
            List<StructuredIncomes.TIncome> incomes = GetSelectedIncomes();
            if (incomes.Count == 0)
                return;
            if (incomes.Count == 1)
            {
                StructuredIncomes.TIncome income = incomes[0];
                // A single income is confirmed by its code and formatted sum. Several incomes are
                // confirmed by count, using the three Russian plural forms passed to
                // Lingua.ToStringWithUnit.
                if (!OiDialogs.YesNoMsgBox("Удалить запись о доходе " + NdflDicts.IncomeIDToCode(income.ID) + " (" + income.Sum.FineMoneyString() + " руб.)?", null, MessageBoxDefaultButton.Button1))
                    return;
                fIncomes.RemoveIncome(income);
            }
            else
            {
                if (!OiDialogs.YesNoMsgBox("Удалить " + Lingua.ToStringWithUnit(incomes.Count, "запись", "записи", "записей") + " о доходах?", null, MessageBoxDefaultButton.Button1))
                    return;
                fIncomes.RemoveIncomes(incomes);
            }
        }

        private void theDeleteDeduct_Click(object sender, EventArgs e)
        {
            if (fSheetRecord == null)
                return;
            if (fIsReadOnly)
                return;
            // Deductions need no merging, because each deduction appears on exactly one row.
            List<StructuredIncomes.TDeduct> deducts = GetSelectedDeducts();
            if (deducts.Count == 0)
                return;
            if (deducts.Count == 1)
            {
                StructuredIncomes.TDeduct deduct = deducts[0];
                if (!OiDialogs.YesNoMsgBox("Удалить запись о вычете " + NdflDicts.DeductIDToCode(deduct.ID) + " (" + deduct.Sum.FineMoneyString() + " руб.)?", null, MessageBoxDefaultButton.Button1))
                    return;
                fIncomes.RemoveDeduct(deduct);
            }
            else
            {
                if (!OiDialogs.YesNoMsgBox("Удалить " + Lingua.ToStringWithUnit(deducts.Count, "запись", "записи", "записей") + " о вычетах?", null, MessageBoxDefaultButton.Button1))
                    return;
                fIncomes.RemoveDeducts(deducts);
            }
        }

        /// <summary>
        /// Focus and selection can change separately, so both events re-evaluate the buttons.
        /// </summary>
        private void theListView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            RefreshControl();
        }

        private void theListView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            RefreshControl();
        }

        /// <summary>
        /// Any change reported by the incomes object triggers a full rebuild, which also refreshes
        /// the buttons.
        /// </summary>
        private void fIncomesList_OnChanged(object sender, EventArgs e)
        {
            RebuildList();
        }

        /// <summary>
        /// Counts the selected rows that carry a deduction. Negative handles, which DevExpress uses
        /// for non-data rows such as group rows, are skipped.
        /// </summary>
        int GetSelectedDeductsCount()
        {
            int[] rows = theListView.GetSelectedRows();
            int rslt = 0;
            foreach (int rowHandle in rows)
            {
                if (rowHandle < 0)
                    continue;
                TRow row = theListView.GetRow(rowHandle) as TRow;
                if (row == null)
                    continue;
                if (row.Deduct != null)
                    ++rslt;
            }
            return rslt;
        }

        /// <summary>
        /// Stops at the first selected data row holding a deduction. RefreshControl uses it to
        /// enable the delete-deduction button.
        /// </summary>
        bool IsAnyDeductSelected()
        {
            int[] rows = theListView.GetSelectedRows();
            foreach (int rowHandle in rows)
            {
                if (rowHandle < 0)
                    continue;
                TRow row = theListView.GetRow(rowHandle) as TRow;
                if (row == null)
                    continue;
                if (row.Deduct != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the deductions in the order of GetSelectedRows, one per selected deduction row.
        /// An empty list means nothing to delete.
        /// </summary>
        List<StructuredIncomes.TDeduct> GetSelectedDeducts()
        {
            int[] rows = theListView.GetSelectedRows();
            List<StructuredIncomes.TDeduct> rslt = new List<StructuredIncomes.TDeduct>();
            foreach (int rowHandle in rows)
            {
                if (rowHandle < 0)
                    continue;
                TRow row = theListView.GetRow(rowHandle) as TRow;
                if (row == null)
                    continue;
                if (row.Deduct != null)
                    rslt.Add(row.Deduct);
            }
            return rslt;
        }

        /// <summary>
        /// Counts distinct incomes by the key month number + "_" + income ID. For month 3 and
        /// income ID 7, the key is "3_7", so that income's two selected rows count as 1.
        /// </summary>
        int GetSelectedIncomesCount()
        {
            int[] rows = theListView.GetSelectedRows();
            int rslt = 0;
            HashSet<string> set = new HashSet<string>();
            foreach (int rowHandle in rows)
            {
                if (rowHandle < 0)
                    continue;
                TRow row = theListView.GetRow(rowHandle) as TRow;
                if (row == null)
                    continue;
                if (row.Income == null)
                    continue;
                string s = row.Month.MonthNum.ToString() + "_" + row.Income.ID.ToString();
                if (set.Add(s))
                    ++rslt;
            }
            return rslt;
        }

        /// <summary>
        /// True as soon as any selected data row has an Income. Every row built by RebuildList has
        /// one, so any selected data row qualifies.
        /// </summary>
        bool IsAnyIncomeSelected()
        {
            int[] rows = theListView.GetSelectedRows();
            foreach (int rowHandle in rows)
            {
                if (rowHandle < 0)
                    continue;
                TRow row = theListView.GetRow(rowHandle) as TRow;
                if (row == null)
                    continue;
                if (row.Income != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same month/ID key as GetSelectedIncomesCount. It keeps the first TIncome met
        /// for each key, in GetSelectedRows order.
        /// </summary>
        List<StructuredIncomes.TIncome> GetSelectedIncomes()
        {
            int[] rows = theListView.GetSelectedRows();
            List<StructuredIncomes.TIncome> rslt = new List<StructuredIncomes.TIncome>();
            HashSet<string> set = new HashSet<string>();
            foreach (int rowHandle in rows)
            {
                if (rowHandle < 0)
                    continue;
                TRow row = theListView.GetRow(rowHandle) as TRow;
                if (row == null)
                    continue;
                if (row.Income == null)
                    continue;
                string s = row.Month.MonthNum.ToString() + "_" + row.Income.ID.ToString();
                if (set.Add(s))
                    rslt.Add(row.Income);
            }
            return rslt;
        }

        /// <summary>
        /// Columns bind by FieldName to TRow's properties. The view is read-only, with sorting,
        /// filtering, grouping and column moving turned off, so rows keep RebuildList's order,
        /// which the blank month and income cells depend on. MultiSelect is on so several rows can
        /// be deleted at once.
        /// </summary>
        private void InitializeComponent()
        {
            this.theList = new DevExpress.XtraGrid.GridControl();
            this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theDeleteDeduct = new DevExpress.XtraEditors.SimpleButton();
            this.theDeleteIncome = new DevExpress.XtraEditors.SimpleButton();
            this.theAddDeduct = new DevExpress.XtraEditors.SimpleButton();
            this.theAddIncome = new DevExpress.XtraEditors.SimpleButton();
            this.theEditIncome = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // theList
            // 
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(0, 0);
            this.theList.MainView = this.theListView;
            this.theList.Name = "theList";
            this.theList.Size = new System.Drawing.Size(572, 253);
            this.theList.TabIndex = 0;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
            // 
            // theListView
            // 
            this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn7});
            this.theListView.GridControl = this.theList;
            this.theListView.Name = "theListView";
            this.theListView.OptionsBehavior.Editable = false;
            this.theListView.OptionsCustomization.AllowColumnMoving = false;
            this.theListView.OptionsCustomization.AllowFilter = false;
            this.theListView.OptionsCustomization.AllowGroup = false;
            this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theListView.OptionsCustomization.AllowSort = false;
            this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theListView.OptionsSelection.MultiSelect = true;
            this.theListView.OptionsView.ShowGroupPanel = false;
            this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
            this.theListView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.theListView_SelectionChanged);
            this.theListView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theListView_FocusedRowChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Месяц";
            this.gridColumn1.FieldName = "MonthName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.Caption = "Код дохода";
            this.gridColumn2.FieldName = "IncomeCode";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn3.Caption = "Сумма дохода";
            this.gridColumn3.DisplayFormat.FormatString = "n2";
            this.gridColumn3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn3.FieldName = "IncomeSum";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.Caption = "Код вычета";
            this.gridColumn4.FieldName = "DeductCode";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn7.Caption = "Сумма вычета";
            this.gridColumn7.DisplayFormat.FormatString = "n2";
            this.gridColumn7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.gridColumn7.FieldName = "DeductSum";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 4;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn8,
            this.gridColumn5,
            this.gridColumn6});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "ID";
            this.gridColumn8.FieldName = "ID";
            this.gridColumn8.Name = "gridColumn8";
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Код";
            this.gridColumn5.FieldName = "Code";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.FixedWidth = true;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            this.gridColumn5.Width = 60;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Наименование";
            this.gridColumn6.FieldName = "ShortName";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            this.gridColumn6.Width = 600;
            // 
            // theDeleteDeduct
            // 
            this.theDeleteDeduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.theDeleteDeduct.Location = new System.Drawing.Point(583, 205);
            this.theDeleteDeduct.Name = "theDeleteDeduct";
            this.theDeleteDeduct.Size = new System.Drawing.Size(122, 31);
            this.theDeleteDeduct.TabIndex = 5;
            this.theDeleteDeduct.Text = "Удалить вычет(ы)";
            this.theDeleteDeduct.Click += new System.EventHandler(this.theDeleteDeduct_Click);
            // 
            // theDeleteIncome
            // 
            this.theDeleteIncome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.theDeleteIncome.Location = new System.Drawing.Point(583, 168);
            this.theDeleteIncome.Name = "theDeleteIncome";
            this.theDeleteIncome.Size = new System.Drawing.Size(122, 31);
            this.theDeleteIncome.TabIndex = 4;
            this.theDeleteIncome.Text = "Удалить доход(ы)";
            this.theDeleteIncome.Click += new System.EventHandler(this.theDeleteIncome_Click);
            // 
            // theAddDeduct
            // 
            this.theAddDeduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.theAddDeduct.Location = new System.Drawing.Point(583, 57);
            this.theAddDeduct.Name = "theAddDeduct";
            this.theAddDeduct.Size = new System.Drawing.Size(122, 31);
            this.theAddDeduct.TabIndex = 2;
            this.theAddDeduct.Text = "Добавить вычет";
            this.theAddDeduct.Click += new System.EventHandler(this.theAddDeduct_Click);
            // 
            // theAddIncome
            // 
            this.theAddIncome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.theAddIncome.Location = new System.Drawing.Point(583, 20);
            this.theAddIncome.Name = "theAddIncome";
            this.theAddIncome.Size = new System.Drawing.Size(122, 31);
            this.theAddIncome.TabIndex = 1;
            this.theAddIncome.Text = "Добавить доход";
            this.theAddIncome.Click += new System.EventHandler(this.theAddIncome_Click);
            // 
            // theEditIncome
            // 
            this.theEditIncome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.theEditIncome.Location = new System.Drawing.Point(583, 105);
            this.theEditIncome.Name = "theEditIncome";
            this.theEditIncome.Size = new System.Drawing.Size(122, 31);
            this.theEditIncome.TabIndex = 3;
            this.theEditIncome.Text = "Изменить";
            this.theEditIncome.Click += new System.EventHandler(this.theEditIncome_Click);
            // 
            // NdflIncomesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theEditIncome);
            this.Controls.Add(this.theDeleteDeduct);
            this.Controls.Add(this.theDeleteIncome);
            this.Controls.Add(this.theAddDeduct);
            this.Controls.Add(this.theAddIncome);
            this.Controls.Add(this.theList);
            this.Name = "NdflIncomesControl";
            this.Size = new System.Drawing.Size(708, 256);
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
