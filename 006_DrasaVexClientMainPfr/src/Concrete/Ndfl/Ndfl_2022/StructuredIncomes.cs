/*
 * Holds a year of structured income data as twelve TMonth slots, each with incomes and their
 * deducts, and converts it to and from an IncomesList. Edits go through PerformAddIncomes,
 * PerformEditIncome and PerformAddDeduct. These may ask the user how to resolve ID collisions
 * before changing anything, then they sort and notify. BeginUpdate, EndUpdate and Changed share a
 * lock counter and a pending flag, so nested changes raise OnChanged once when the outermost
 * EndUpdate runs. NdflDicts checks decide which incomes and deducts are allowed for a residency
 * status, rate and date, and MergeFrom folds another instance's months into this one.
 */
using System.Collections.Generic;
using System.Linq;

using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Common.CommonDialogs;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022 {

    internal partial class StructuredIncomes : DrasaVex.CoreLib.Crypto.IFieldsHasheable {
        /// <summary>
        /// Raised by RaiseOnChanged, either directly from Changed or once from the outermost
        /// EndUpdate.
        /// </summary>
        public event System.EventHandler OnChanged;

        /// <summary>
        /// Index 0 holds month 1, so each aMonth argument below is used as aMonth - 1. Values
        /// outside 1..12 throw IndexOutOfRangeException.
        /// </summary>
        public readonly TMonth[] Months = new TMonth[12];

        public StructuredIncomes() {
            for (int i = 0; i < Months.Length; i++) {
                Months[i] = new TMonth(this, i + 1);
            }
        }

        public void Sort() {
            // Changed is called even if the order stays the same, so each Sort raises or schedules
            // one notification.
            BeginUpdate();
            foreach (var month in Months) {
                month.Sort();
            }
            Changed();
            EndUpdate();
        }

        public void Clear() {
            BeginUpdate();
            foreach (var month in Months) {
                month.Incomes.Clear();
            }
            Changed();
            EndUpdate();
        }

        /// <summary>
        /// Lazy: yields month 1 first and each month in list order. Changing a month's Incomes
        /// during enumeration makes the List enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerable<TIncome> AllIncomes() {
            for (int idxMonth = 0; idxMonth < 12; idxMonth++) {
                foreach (var income in Months[idxMonth].Incomes) {
                    yield return income;
                }
            }
        }

        public int AllIncomesCount() {
            int res = 0;
            for (int idxMonth = 0; idxMonth < 12; idxMonth++) {
                res += Months[idxMonth].Incomes.Count;
            }
            return res;
        }

        public bool HasAnyIncome() {
            for (int idxMonth = 0; idxMonth < 12; idxMonth++) {
                // Stops at the first month that has any income.
                if (Months[idxMonth].Incomes.Any()) {
                    return true;
                }
            }
            return false;
        }

        public TIncome AddIncome(int aMonth) {
            // The new income has ID 0 and Sum 0, and no Changed is raised. FindOrCreateIncome sets
            // the ID afterwards.
            var res = new TIncome(Months[aMonth - 1]);
            Months[aMonth - 1].Incomes.Add(res);
            return res;
        }

        public bool HasIncome(int aMonth, int aIncomeID) {
            return Months[aMonth - 1].HasIncome(aIncomeID);
        }

        public TIncome FindIncome(int aMonth, int aIncomeID) {
            return Months[aMonth - 1].FindIncome(aIncomeID);
        }

        public TIncome FindOrCreateIncome(int aMonth, int aIncomeID) {
            // Returns the first income with this ID in the month. A missing one is appended, so
            // the result is never null.
            TIncome res = Months[aMonth - 1].FindIncome(aIncomeID);
            if (res == null) {
                res = AddIncome(aMonth);
                res.ID = aIncomeID;
            }
            return res;
        }

        public void LoadFromIncomesList(IncomesList aSrc) {
            // Clear runs inside this lock. Its own EndUpdate only drops the count from 2 to 1 and
            // leaves the pending flag set by its Changed, so the EndUpdate below raises that
            // single OnChanged.
            BeginUpdate();
            Clear();
            foreach (var srcIncome in aSrc) {
                // Entries whose month is outside 1..12 are skipped without an error.
                if (srcIncome.Month >= 1 && srcIncome.Month <= 12) {
                    var income = new TIncome(Months[srcIncome.Month - 1]) {
                        ID = srcIncome.IncomeID,
                        Sum = srcIncome.Sum,
                    };
                    Months[srcIncome.Month - 1].Incomes.Add(income);
                    foreach (var srcDeduct in srcIncome.Deducts) {
                        income.Deducts.Add(new TDeduct(income) {
                            ID = srcDeduct.DeductID,
                            Sum = srcDeduct.Sum,
                        });
                    }
                }
            }
            EndUpdate();
        }

        public void SaveToIncomesList(IncomesList aDest) {
            // Entries are written in AllIncomes order. With two incomes in month 1 and one in
            // month 3, the list gets 3 entries: indexes 0 and 1 for month 1 and index 2 for month
            // 3.
            aDest.SetCount(AllIncomesCount());
            int idxIncome = -1;
            foreach (var src in AllIncomes()) {
                idxIncome++;
                var dest = aDest[idxIncome];
                // The month number comes from the owning TMonth.
                dest.Month = src.Parent.MonthNum;
                dest.IncomeID = src.ID;
                dest.Sum = src.Sum;
                // Deduct entries are sized and filled the same way, in list order.
                dest.Deducts.SetCount(src.Deducts.Count);
                int idxDeduct = -1;
                foreach (var srcDeduct in src.Deducts) {
                    idxDeduct++;
                    var destDeduct = dest.Deducts[idxDeduct];
                    destDeduct.DeductID = srcDeduct.ID;
                    destDeduct.Sum = srcDeduct.Sum;
                }
            }
        }

        /// <summary>
        /// Depth of nested BeginUpdate calls. Changed defers the event while it is above zero.
        /// </summary>
        private int fUpdateLockCount;
        /// <summary>
        /// Set by Changed while locked, and consumed by EndUpdate when the count returns to zero.
        /// </summary>
        private bool fPendingChangedNotificationNeed;

        /// <summary>
        /// Each call needs a matching EndUpdate. Otherwise the count stays above zero and OnChanged
        /// is never raised again.
        /// </summary>
        public void BeginUpdate() {
            fUpdateLockCount++;
        }

        public void EndUpdate() {
            // The pending flag is cleared before raising, so a handler that takes and releases
            // the lock itself does not raise the event again.
            fUpdateLockCount--;
            if (fUpdateLockCount == 0) {
                if (fPendingChangedNotificationNeed) {
                    fPendingChangedNotificationNeed = false;
                    RaiseOnChanged();
                }
            }
        }

        public void Changed() {
            // Example: BeginUpdate, Changed, Changed, EndUpdate raises OnChanged once, at
            // EndUpdate.
            if (fUpdateLockCount > 0) {
                fPendingChangedNotificationNeed = true;
            } else {
                RaiseOnChanged();
            }
        }

        private void RaiseOnChanged() {
            if (OnChanged != null) {
                OnChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sum of all income sums over all months, or 0 when there are none.
        /// </summary>
        public decimal TotalIncomesSum {
            get {
                decimal res = 0;
                foreach (var month in Months) {
                    res += month.Incomes.Sum(x => x.Sum);
                }
                return res;
            }
        }

        /// <summary>
        /// Sum of every deduct of every income, computed apart from the income sums.
        /// </summary>
        public decimal TotalDeductsSum {
            get {
                decimal res = 0;
                foreach (var month in Months) {
                    foreach (var income in month.Incomes) {
                        res += income.Deducts.Sum(x => x.Sum);
                    }
                }
                return res;
            }
        }

        public void RemoveIncome(TIncome aIncome) {
            // A set Parent limits the search to that month; otherwise every month is scanned. Only
            // the first matching slot is removed, and Changed runs only when the income is found.
            if (aIncome.Parent != null) {
                var month = aIncome.Parent;
                for (int i = 0; i < month.Incomes.Count; i++) {
                    if (ReferenceEquals(aIncome, month.Incomes[i])) {
                        month.Incomes.RemoveAt(i);
                        Changed();
                        break;
                    }
                }
            } else {
                for (int idxMonth = 0; idxMonth < Months.Length; idxMonth++) {
                    var month = Months[idxMonth];
                    for (int i = 0; i < month.Incomes.Count; i++) {
                        if (ReferenceEquals(aIncome, month.Incomes[i])) {
                            month.Incomes.RemoveAt(i);
                            Changed();
                            return;
                        }
                    }
                }
            }
        }

        public void RemoveIncomes(IEnumerable<TIncome> aIncomes) {
            // Batches the removals so at most one OnChanged is raised, by EndUpdate in finally,
            // even if enumeration throws. aIncomes must not enumerate the month lists being
            // changed, such as AllIncomes().
            BeginUpdate();
            try {
                foreach (var income in aIncomes) {
                    RemoveIncome(income);
                }
            } finally {
                EndUpdate();
            }
        }

        public void RemoveDeduct(TDeduct aDeduct) {
            // Works like RemoveIncome one level deeper: the owning income is searched first,
            // otherwise every income of every month.
            if (aDeduct.Parent != null) {
                var income = aDeduct.Parent;
                for (int i = 0; i < income.Deducts.Count; i++) {
                    if (ReferenceEquals(aDeduct, income.Deducts[i])) {
                        income.Deducts.RemoveAt(i);
                        Changed();
                        break;
                    }
                }
            } else {
                foreach (var month in Months) {
                    foreach (var income in month.Incomes) {
                        for (int i = 0; i < income.Deducts.Count; i++) {
                            if (ReferenceEquals(aDeduct, income.Deducts[i])) {
                                income.Deducts.RemoveAt(i);
                                Changed();
                                return;
                            }
                        }
                    }
                }
            }
        }

        public void RemoveDeducts(IEnumerable<TDeduct> aDeducts) {
            // Raises one notification for the whole batch. aDeducts must not enumerate the Deducts
            // lists being changed.
            BeginUpdate();
            try {
                foreach (var deduct in aDeducts) {
                    RemoveDeduct(deduct);
                }
            } finally {
                EndUpdate();
            }
        }

        public bool PerformAddIncomes(AddIncomesParams aParams) {
            bool hasIncomeCollisions;
            bool hasDeductCollisions;
            // A deduct collision is only recorded inside an income collision. So the dialog
            // appears only when some target month already has this income ID.
            AddIncomes_HasCollisions(aParams, out hasIncomeCollisions, out hasDeductCollisions);
            if (hasIncomeCollisions) {
                // The dialog fills aParams.AmbigIncome and AmbigDeduct. A false result, or a
                // choice left NotSpecified, returns false before anything changes.
                if (!AddIncomesAmbiguityForm.Execute(aParams, hasIncomeCollisions, hasDeductCollisions)) {
                    return false;
                }
                // Если еще не выбран вариант развязки неоднозначностей --- выходим
                if (aParams.AmbigIncome == EnAddIncomeAbigutyActionForIncome.NotSpecified) {
                    return false;
                }
                if (hasDeductCollisions && aParams.AmbigDeduct == EnAddIncomeAbigutyActionForDeduct.NotSpecified) {
                    return false;
                }
            }
            BeginUpdate();
            try {
                TIncome currIncome;
                // aParams.Months holds month numbers 1..12, and each month is handled on its own.
                foreach (var month in aParams.Months) {
                    var currMonth = Months[month - 1];
                    currIncome = currMonth.FindIncome(aParams.IncomeID);
                    // No income with this ID yet, so a new one is added with copies of all given
                    // deducts.
                    if (currIncome == null) {
                        currIncome = new TIncome(currMonth) { ID = aParams.IncomeID, Sum = aParams.IncomeSum };
                        currMonth.Incomes.Add(currIncome);
                        foreach (var srcDeduct in aParams.Deducts) {
                            currIncome.Deducts.Add(new TDeduct(currIncome) {
                                ID = srcDeduct.ID,
                                Sum = srcDeduct.Sum,
                            });
                        }
                    } else {
                        switch (aParams.AmbigIncome) {
                            // currIncome now refers to the new, empty income, so the deduct steps
                            // below add every given deduct to it.
                            case EnAddIncomeAbigutyActionForIncome.ForceAppend:
                                currIncome = new TIncome(currMonth) { ID = aParams.IncomeID, Sum = aParams.IncomeSum };
                                currMonth.Incomes.Add(currIncome);
                                break;
                            case EnAddIncomeAbigutyActionForIncome.ReplaceSum:
                                currIncome.Sum = aParams.IncomeSum;
                                break;
                            case EnAddIncomeAbigutyActionForIncome.AddSum:
                                // Example: an existing 1000 with an added 500 becomes 1500.
                                currIncome.Sum += aParams.IncomeSum;
                                break;
                            case EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList:
                                // continue leaves the switch and goes to the next month, so
                                // neither the sum nor the deducts of this income change.
                                continue;
                        }
                        // Replacing the list finishes this month, and the per-deduct rules below
                        // are skipped.
                        if (aParams.AmbigDeduct == EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList) {
                            currIncome.Deducts.Clear();
                            foreach (var srcDeduct in aParams.Deducts) {
                                currIncome.Deducts.Add(new TDeduct(currIncome) {
                                    ID = srcDeduct.ID,
                                    Sum = srcDeduct.Sum,
                                });
                            }
                            continue;
                        }
                        if (hasDeductCollisions && aParams.AmbigDeduct == EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList) {
                            // Under DontChangeDeductsList, if the income already has any of the
                            // given deduct IDs, its deducts are left as they are, including the
                            // IDs it lacks. Months without such a match still get all deducts
                            // added.
                            if (aParams.Deducts.Any(srcDeduct => currIncome.FindDeduct(srcDeduct.ID) != null)) {
                                continue;
                            }
                        }
                        foreach (var srcDeduct in aParams.Deducts) {
                            // Deduct IDs missing from the income are always appended. Only IDs
                            // that already exist follow AmbigDeduct.
                            var existingDeduct = currIncome.FindDeduct(srcDeduct.ID);
                            if (existingDeduct == null) {
                                currIncome.Deducts.Add(new TDeduct(currIncome) {
                                    ID = srcDeduct.ID,
                                    Sum = srcDeduct.Sum,
                                });
                            } else {
                                switch (aParams.AmbigDeduct) {
                                    case EnAddIncomeAbigutyActionForDeduct.DontChangeSum:
                                        break;
                                    case EnAddIncomeAbigutyActionForDeduct.ForceAppend:
                                        currIncome.Deducts.Add(new TDeduct(currIncome) {
                                            ID = srcDeduct.ID,
                                            Sum = srcDeduct.Sum,
                                        });
                                        break;
                                    case EnAddIncomeAbigutyActionForDeduct.ReplaceSum:
                                        existingDeduct.Sum = srcDeduct.Sum;
                                        break;
                                    case EnAddIncomeAbigutyActionForDeduct.AddSum:
                                        // Example: an existing deduct of 200 plus a new 100
                                        // becomes 300.
                                        existingDeduct.Sum += srcDeduct.Sum;
                                        break;
                                }
                            }
                        }
                    }
                }
                // Sort and Changed run inside the lock, so the whole addition raises one OnChanged
                // at EndUpdate.
                Sort();
                Changed();
            } finally {
                EndUpdate();
            }
            return true;
        }

        internal bool PerformEditIncome(EditIncomeParams aParams, TIncome aIncome) {
            // Holds the income in the target month that will receive the edited values. It stays
            // null when a new entry is to be appended.
            var anotherMergingIncome = default(TIncome);
            var anotherParentMonth = Months[aParams.Month - 1];
            BeginUpdate();
            try {
                // do/while(false) lets break skip the move-or-merge path once an in-place edit is
                // done.
                do {
                    if (aParams.Month == aIncome.Parent.MonthNum) {
                        // Месяц не меняется
                        if (aParams.IncomeID == aIncome.ID) {
                            // Код дохода тоже не меняется.
                            aIncome.ID = aParams.IncomeID;
                            aIncome.Sum = aParams.IncomeSum;
                            aIncome.Deducts.Clear();
                            foreach (var d in aParams.Deducts) {
                                aIncome.Deducts.Add(new TDeduct(aIncome) {
                                    ID = d.ID,
                                    Sum = d.Sum,
                                });
                            }
                            break; // Просто правятся значения имеющегося дохода (причем, все - и код, и сумма)
                        }
                    }
                    // Reached when the month or the ID changes. Since one of them differs, this
                    // lookup in the target month can never return aIncome itself.
                    anotherMergingIncome = anotherParentMonth.FindIncome(aParams.IncomeID);
                    if (anotherMergingIncome != null) {
                        // When the dictionaries allow colliding incomes for this residency and
                        // rate, the user may also keep both entries. Otherwise only replacing or
                        // cancelling is offered.
                        if (NdflDicts.IsIncomingCollisionsAllowed(aParams.Residentship, aParams.Rate)) {
                            var dr = MultiChoiceDialog.Execute(new MultiChoiceDialog.Options {
                                FormCaption = "Изменение сведений о доходе",
                                Title = "В указанном месяце уже имеется доход с указанным кодом.",
                                PersistentName = "NdflEditIncomeAmbiguityForm",
                                Items = new List<MultiChoiceDialog.ChoiceItem> {
                                    new MultiChoiceDialog.ChoiceItem {Title = "Заменить имеющуюся информацию о доходе и вычетах новой", Value = 1},
                                    new MultiChoiceDialog.ChoiceItem {Title = "Добавить еще одну запись, несмотря на совпадение", Value = 2},
                                    new MultiChoiceDialog.ChoiceItem {Title = "Отменить редактирование", Value = 0},
                                },
                                CancelValue = 0,
                                SelectedValue = 1,
                            });
                            // Value 1, or any value other than 0 and 2, keeps
                            // anotherMergingIncome, so its data is replaced.
                            switch (dr) {
                                case 0:
                                    // отменяем редактирование
                                    return false;
                                case 2:
                                    // Добавляем новую
                                    anotherMergingIncome = null;
                                    break;
                            }
                        } else {
                            // Cancelling returns before aIncome is touched. The EndUpdate in
                            // finally then raises nothing, because Changed has not been called.
                            if (!OiDialogs.YesNoMsgBox("В указанном месяце уже имеется доход с указанным кодом. Заменять имеющуюся информацию о доходе и вычетах указанной?", "Изменение сведений о доходе")) {
                                return false;
                            }
                        }
                    }


                    // aIncome leaves its month in every remaining case. Its data lives on in
                    // anotherMergingIncome, either the existing entry or a new one, so a caller's
                    // reference to aIncome no longer points into the table.
                    aIncome.Parent.RemoveIncome(aIncome);
                    if (anotherMergingIncome != null) {
                        anotherMergingIncome.ID = aParams.IncomeID;
                        anotherMergingIncome.Sum = aParams.IncomeSum;
                        // The existing entry's deducts are dropped and replaced by the edited ones
                        // below.
                        anotherMergingIncome.Deducts.Clear();
                    } else {
                        anotherMergingIncome = new TIncome(Months[aParams.Month - 1]) {
                            ID = aParams.IncomeID,
                            Sum = aParams.IncomeSum,
                        };
                        Months[aParams.Month - 1].Incomes.Add(anotherMergingIncome);
                    }
                    foreach (var d in aParams.Deducts) {
                        anotherMergingIncome.Deducts.Add(new TDeduct(anotherMergingIncome) {
                            ID = d.ID,
                            Sum = d.Sum,
                        });
                    }
                } while (false);
                // Sort moves the new or changed entry into its place by ID.
                Sort();
                Changed();
            } finally {
                EndUpdate();
            }
            return true;
        }

        internal bool PerformAddDeduct(TIncome aIncome, int aDeductID, decimal aDeductSum) {
            BeginUpdate();
            // The deduct is appended without checking for an existing ID, then Sort moves it into
            // ID order. Always returns true.
            aIncome.Deducts.Add(new TDeduct(aIncome) {
                ID = aDeductID,
                Sum = aDeductSum,
            });
            Sort();
            Changed();
            EndUpdate();
            return true;
        }

        private void AddIncomes_HasCollisions(AddIncomesParams aParams, out bool rHasIncomeCollision, out bool rHasDeductCollision) {
            rHasIncomeCollision = false;
            rHasDeductCollision = false;
            // Sets the income flag for the first month that has the ID. Returns at the first
            // matching deduct ID, since both flags are then final.
            foreach (var month in aParams.Months) {
                var currIncome = Months[month - 1].FindIncome(aParams.IncomeID);
                if (currIncome != null) {
                    rHasIncomeCollision = true;
                    foreach (var srcDeduct in aParams.Deducts) {
                        var currDeduct = currIncome.FindDeduct(srcDeduct.ID);
                        if (currDeduct != null) {
                            rHasDeductCollision = true;
                            return;
                        }
                    }
                }
            }
        }

        public bool HasDisallowedItems(PfrResidentStatus aResidentship, decimal aRate, System.DateTime? aDate) {
            foreach (var month in Months) {
                foreach (var income in month.Incomes) {
                    // Returns true at the first income not allowed for this residency, rate and
                    // date, or at the first deduct not allowed for its income's ID.
                    if (!NdflDicts.IsIncomeAllowed(income.ID, aResidentship, aRate, aDate, aUseCache: true)) {
                        return true;
                    }
                    foreach (var deduct in income.Deducts) {
                        if (!NdflDicts.IsMonthDeductAllowed(income.ID, deduct.ID, aDate, aUseCache: true)){
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool RemoveDisallowedItems(PfrResidentStatus aResidentship, decimal aRate, System.DateTime? aDate) {
            var tobeRemovedIncomes = new List<TIncome>();
            var tobeRemovedDeducts = new List<TDeduct>();

            foreach (var month in Months) {
                foreach (var income in month.Incomes) {
                    // A disallowed income is queued as a whole, so its deducts are not checked
                    // separately.
                    if (!NdflDicts.IsIncomeAllowed(income.ID, aResidentship, aRate, aDate, aUseCache: true)) {
                        tobeRemovedIncomes.Add(income);
                    } else {
                        foreach (var deduct in income.Deducts) {
                            if (!NdflDicts.IsMonthDeductAllowed(income.ID, deduct.ID, aDate, aUseCache: true)) {
                                tobeRemovedDeducts.Add(deduct);
                            }
                        }
                    }
                }
            }

            // Removal waits until the scan ends, because removing from a list while enumerating it
            // makes the enumerator throw. If nothing qualifies, nothing changes and false is
            // returned.
            if (tobeRemovedIncomes.Count > 0 || tobeRemovedDeducts.Count > 0) {
                BeginUpdate();
                // Deducts are removed through their incomes, then incomes through their months.
                // Neither step raises OnChanged, so the single Changed below covers both.
                foreach (var deduct in tobeRemovedDeducts) {
                    deduct.RemoveFromParent();
                }
                foreach (var income in tobeRemovedIncomes) {
                    income.RemoveFromParent();
                }
                Changed();
                EndUpdate();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Объединяет информацию об имеющихся доходах (вычетах и расходах) с переданным в аргументе набором
        /// информации об этих доходах. Пары доход+месяц, найденные в объединяемом наборе, отсутствующие в
        /// наборе основном, просто добавляются в основной набор. Пары доходов+месяцы, уже имеющиеся в основном
        /// наборе, должны быть объединены со сведениями об этих доходах и вычетах, ранее добавленных в
        /// объединяемый набор.
        /// </summary>
        /// <param name="aSrc">Объединяемый набор информации о доходах.</param>
        /// <param name="aOptions">Опции, управляющие порядком объединения.
        /// </param>
        public void MergeFrom(StructuredIncomes aSrc, MergeIncomesParams aOptions) {
            // Both instances are locked so that each raises at most one OnChanged. This instance's
            // handlers run first and already see aSrc emptied.
            BeginUpdate();
            aSrc.BeginUpdate();
            int cnt = Months.Length;
            for (int i = 0; i < cnt; i++) {
                // Months are paired by index, month 1 with month 1 and so on. Afterwards every
                // source month is empty, and the adopted incomes belong to this instance.
                Months[i].MergeFromMonth(aSrc.Months[i], aOptions);
            }
            Changed();
            aSrc.Changed();
            EndUpdate();
            aSrc.EndUpdate();
        }

        #region IFieldsHasheable implementation for StructuredIncomes

        void DrasaVex.CoreLib.Crypto.IFieldsHasheable.AddToHasher(DrasaVex.CoreLib.Crypto.FieldsHasher aHasher) {
            // Feeds the twelve months in order, each adding its number and its incomes.
            for (int idxMonth = 0; idxMonth < 12; idxMonth++) {
                aHasher.Add(Months[idxMonth]);
            }
        }
        #endregion IFieldsHasheable implementation for StructuredIncomes
    }

}
