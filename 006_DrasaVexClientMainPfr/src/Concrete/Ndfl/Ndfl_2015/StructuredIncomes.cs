/*
 * Holds a year of income records split into twelve months, each income carrying its own
 * deductions, and provides the edits a form needs over that tree: load from and save to a flat
 * IncomesList, add, edit, remove, merge, sort and filter by allowed codes. StructuredIncomes owns
 * the twelve TMonth objects. Each TMonth owns a list of TIncome and each TIncome a list of
 * TDeduct, and every child keeps a reference to its parent so a record can reach its month and
 * root. Changes are reported through the OnChanged event, batched by a BeginUpdate/EndUpdate
 * counter so nested edits raise it once, when the outermost EndUpdate runs. Add and edit
 * operations that meet an existing record with the same code ask the user how to resolve it before
 * changing anything.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using DrasaVex.CoreLib;
    using DrasaVex.CoreLib.Crypto;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Client.UserInterface;
    using DrasaVex.Client.Main.Pfr.Dicts;
    using DrasaVex.Client.Main.Common.CommonDialogs;
    /// <summary>
    /// Параметры для редактирования конкретной записи
    /// </summary>
    internal class StructuredIncomes : IFieldsHasheable
    {
        #region Public Events

        /// <summary>
        /// Вызывается когда уведомляемый объект изменен
        /// </summary>
        public event EventHandler OnChanged;

        #endregion Public Events

        #region Public Fields

        /// <summary>
        /// Члены класса
        /// </summary>
        public readonly TMonth[] Months = new TMonth[12];

        #endregion Public Fields

        #region Constructors

        /// <summary>
        /// Fills all twelve slots so Months is never sparse. Slot index 0 becomes month 1, so month
        /// number N always lives at Months[N - 1], which every other method relies on.
        /// </summary>
        public StructuredIncomes()
        {
            for (int iMonth = 0; iMonth < Months.Length; iMonth++)
                Months[iMonth] = new TMonth(this, iMonth + 1);
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Orders incomes by code in each month and deductions by code in each income. The update
        /// bracket turns the Changed call into one deferred notification, or folds it into an outer
        /// batch if one is open.
        /// </summary>
        public void Sort()
        {
            BeginUpdate();

            foreach (TMonth month in Months)
                month.Sort();

            Changed();

            EndUpdate();
        }

        /// <summary>
        /// Empties every month but keeps the twelve TMonth objects, so month numbers and
        /// back-references stay valid. Deduction lists go away with their incomes.
        /// </summary>
        public void Clear()
        {
            BeginUpdate();

            foreach (TMonth month in Months)
                month.Incomes.Clear();

            Changed();

            EndUpdate();
        }

        /// <summary>
        /// Yields incomes lazily in month order, then in list order within each month;
        /// SaveToIncomesList uses the same order for its indexes. Adding or removing incomes while
        /// this sequence is being enumerated makes the underlying List throw.
        /// </summary>
        public IEnumerable<TIncome> AllIncomes()
        {
            foreach (TMonth m in Months)
                foreach (TIncome i in m.Incomes)
                    yield return i;
        }

        /// <summary>
        /// Counts records across the twelve months; SaveToIncomesList uses it to size the
        /// destination before filling it.
        /// </summary>
        public int AllIncomesCount()
        {
            int count = 0;
            for (int iMonth = 0; iMonth < 12; iMonth++)
                count += Months[iMonth].Incomes.Count;

            return count;
        }

        /// <summary>
        /// Stops at the first month that has a record, so an empty tree costs twelve checks.
        /// </summary>
        public bool HasAnyIncome()
        {
            for (int iMonth = 0; iMonth < 12; iMonth++)
                if (Months[iMonth].Incomes.Any())
                    return true;

            return false;
        }

        /// <summary>
        /// aMonth is 1-based, and a value outside 1..12 throws IndexOutOfRangeException from the
        /// array. The new record has code and sum at their defaults, and no OnChanged is raised
        /// here.
        /// </summary>
        public TIncome AddIncome(int aMonth)
        {
            TIncome rIncome = new TIncome(Months[aMonth - 1]);
            Months[aMonth - 1].Incomes.Add(rIncome);
            return rIncome;
        }

        /// <summary>
        /// Rebuilds the tree from the flat list, and the outer BeginUpdate makes Clear's
        /// notification pending. The counter goes to 1, Clear lifts it to 2, its Changed only sets
        /// the pending flag, and its EndUpdate drops it to 1. The final EndUpdate reaches 0 and
        /// raises OnChanged once.
        /// </summary>
        public void LoadFromIncomesList(IncomesList aSrc)
        {
            BeginUpdate();

            Clear();
            TIncome temp;

            foreach (IncomeRec rec in aSrc)
            {
                // Records whose month is outside 1..12 are dropped rather than indexing past the
                // array.
                if (rec.Month < 1 || rec.Month > 12)
                {
                    continue;
                }

                // Month, code and sum come from the record; its deductions are copied after the
                // income has been added to its month.
                temp = new TIncome(Months[rec.Month - 1])
                {
                    ID = rec.IncomeID,
                    Sum = rec.Sum
                };

                Months[rec.Month - 1].Incomes.Add(temp);
                foreach (var drec in rec.Deducts)
                {
                    temp.Deducts.Add(new TDeduct(temp)
                    {
                        ID = drec.DeductID, 
                        Sum = drec.Sum,
                    });
                }
            }
    
            EndUpdate();
        }

        /// <summary>
        /// Writes the tree back as a flat list. The destination is resized first, then slot k
        /// receives the k-th income in AllIncomes order, with its month number taken from the
        /// parent TMonth. Each record's deduction list is resized and filled the same way. Example:
        /// January with two incomes and March with one gives three records with months 1, 1, 3.
        /// </summary>
        public void SaveToIncomesList(IncomesList aDest)
        {
            aDest.SetCount(AllIncomesCount());

            // Starts at -1 because it is incremented before use, giving index 0 for the first
            // income.
            int iInc = -1;
            foreach (TIncome TI in AllIncomes())
            {
                iInc++;
                IncomeRec IR = aDest[iInc];
                IR.Month = TI.Parent.MonthNum;
                IR.IncomeID = TI.ID;
                IR.Sum = TI.Sum;

                IR.Deducts.SetCount(TI.Deducts.Count);
                int iDeduct = -1;
                foreach (var TD in TI.Deducts)
                {
                    iDeduct++;
                    MDeductRec MDR = IR.Deducts[iDeduct];
                    MDR.DeductID = TD.ID;
                    MDR.Sum = TD.Sum;
                }
            }
        }

        #endregion Public Methods

        #region Private Fields

        /// <summary>
        /// Nesting depth of open BeginUpdate calls; OnChanged is raised immediately only when it is
        /// zero.
        /// </summary>
        private int fUpdateLockCount;
        /// <summary>
        /// Set when Changed is called inside a batch, so the closing EndUpdate knows a notification
        /// is owed.
        /// </summary>
        private bool fPendingChangedNotificationNeed;

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Начать изменять объект(ы)
        /// </summary>
        public void BeginUpdate()
        {
            // Each call must be balanced by one EndUpdate. Several callers pair the two in
            // try/finally so the counter returns to its level when an exception escapes.
            fUpdateLockCount++;
        }

        /// <summary>
        /// Закончить изменять объект(ы)
        /// </summary>
        public void EndUpdate()
        {
            // Only the call that brings the counter back to zero can raise the event, and only if
            // some Changed happened inside the batch. The flag is reset before raising, so a
            // handler that starts its own edits begins with a clean state.
            fUpdateLockCount--;
            if (fUpdateLockCount == 0 && fPendingChangedNotificationNeed)
            {
                fPendingChangedNotificationNeed = false;
                RaiseOnChanged();
            }
        }
        /// <summary>
        /// Marks the tree as changed. Outside a batch it raises OnChanged at once; inside one it
        /// defers to the closing EndUpdate, so several edits yield a single event.
        /// </summary>
        public void Changed()
        {
            if (fUpdateLockCount > 0)
            {
                fPendingChangedNotificationNeed = true;
                return;
            }
            RaiseOnChanged();
        }

        private void RaiseOnChanged()
        {
            // The event field is read once into a local so the null check and the call use the
            // same delegate.
            var del = OnChanged;
            if (del != null)
                del(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sum of every income amount over all months, computed on each read; deductions are not
        /// subtracted. Example: January 100 and 50.5 plus February 20 gives 170.5.
        /// </summary>
        public decimal TotalIncomesSum
        {
            get
            {
                decimal rSum = 0;
                foreach (TMonth month in Months)
                {
                    rSum += month.Incomes.Sum(x => x.Sum);
                }

                return rSum;
            }
        }

        /// <summary>
        /// Sum of every deduction amount over all incomes and months, computed on each read; an
        /// empty tree gives 0.
        /// </summary>
        public decimal TotalDeductsSum
        {
            get
            {
                decimal rSum = 0;
                foreach (TMonth month in Months)
                {
                    foreach (TIncome income in month.Incomes)
                    {
                        rSum += income.Deducts.Sum(x => x.Sum);
                    }
                }

                return rSum;
            }
        }

        /// <summary>
        /// Removes one income by reference, not by code, so another record with the same code
        /// stays. When the income has a parent, only that month is searched, and the method returns
        /// there whether or not the income was found. The scan over all months runs only for a
        /// parentless income. OnChanged is raised, or deferred, only when something was removed.
        /// </summary>
        public void RemoveIncome(TIncome aIncome)
        {
            if (aIncome.Parent != null)
            {
                TMonth month = aIncome.Parent;
                for (int i = 0; i < month.Incomes.Count; i++)
                {
                    if (object.ReferenceEquals(aIncome, month.Incomes[i]))
                    {
                        month.Incomes.RemoveAt(i);
                        Changed();
                        return;
                    }
                }

                return;
            }

            foreach (TMonth monthItr in Months)
                for (int iIter = 0; iIter < monthItr.Incomes.Count; iIter++)
                {
                    if (object.ReferenceEquals(aIncome, monthItr.Incomes[iIter]))
                    {
                        monthItr.Incomes.RemoveAt(iIter);
                        Changed();
                        return;
                    }
                }

        }

        /// <summary>
        /// Batches the removals so any number of them produces at most one OnChanged; the finally
        /// block keeps the counter balanced if a removal throws.
        /// </summary>
        public void RemoveIncomes(IEnumerable<TIncome> aIncomes)
        {
            BeginUpdate();
            try
            {
                foreach (TIncome income in aIncomes)
                {
                    RemoveIncome(income);
                }
            }
            finally
            {
                EndUpdate();
            }
        }


        /// <summary>
        /// Same search as RemoveIncome one level down, matching by reference. It looks in the
        /// parent income's list when there is one, otherwise in every income of every month.
        /// </summary>
        public void RemoveDeduct(TDeduct aDeduct)
        {
            if (aDeduct.Parent != null)
            {
                TIncome inc = aDeduct.Parent;
                for (int i = 0; i < inc.Deducts.Count; i++)
                {
                    if (object.ReferenceEquals(aDeduct, inc.Deducts[i]))
                    {
                        inc.Deducts.RemoveAt(i);
                        Changed();
                        return;
                    }
                }

                return;
            }

            foreach (TMonth m in Months)
            {
                foreach (TIncome inc in m.Incomes)
                {
                    for (int i = 0; i < inc.Deducts.Count; i++)
                    {
                        if (object.ReferenceEquals(aDeduct, inc.Deducts[i]))
                        {
                            inc.Deducts.RemoveAt(i);
                            Changed();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Batch counterpart of RemoveDeduct, raising at most one notification.
        /// </summary>
        public void RemoveDeducts(IEnumerable<TDeduct> aDeducts)
        {
            BeginUpdate();
            try
            {
                foreach (TDeduct deduct in aDeducts)
                {
                    RemoveDeduct(deduct);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Adds the same income code and sum, with the same deduction list, to each month listed in
        /// aParams. Collisions are found first. If any month already has that income code, the
        /// ambiguity dialog fills AmbigIncome and AmbigDeduct, and the method returns false without
        /// changes when the dialog or either chosen action cancels. Months without the code simply
        /// get a new income with all the deductions. Returns true once the edits are applied,
        /// sorted and announced.
        /// </summary>
        public bool PerformAddIncomes(AddIncomesParams aParams)
        {
            bool hasincolis;
            bool hasdedcolis;
            // The deduction flag is only ever set together with the income flag, which is why the
            // dialog is guarded by the income flag alone.
            AddIncomes_HasCollisions(aParams, out hasincolis, out hasdedcolis);

            if (hasincolis)
            {
                if (!AddIncomesAmbiguityForm.Execute(aParams, hasincolis, hasdedcolis))
                    return false;

                if (aParams.AmbigIncome == EnAddIncomeAbigutyActionForIncome.Cancel)
                    return false;

                // The deduction choice is checked only when some deduction code also collided.
                if (hasdedcolis)
                    if (aParams.AmbigDeduct == EnAddIncomeAbigutyActionForDeduct.Cancel)
                        return false;
            }


            BeginUpdate();
            try
            {
                TIncome curinc;
                TMonth curmonth;

                foreach (int iMonth in aParams.Months)
                {
                    // aParams.Months holds 1-based month numbers.
                    curmonth = Months[iMonth - 1];

                    // Finds the first income with that code; when duplicates already exist, only
                    // the first one is updated.
                    curinc = curmonth.FindIncome(aParams.IncomeID);
                    if (curinc == null)
                    {
                        curinc = new TIncome(curmonth)
                        {
                            ID = aParams.IncomeID,
                            Sum = aParams.IncomeSum,
                        };

                        curmonth.Incomes.Add(curinc);
                        foreach (var ded in aParams.Deducts)
                        {
                            curinc.Deducts.Add(new TDeduct(curinc)
                            {
                                ID = ded.ID,
                                Sum = ded.Sum,
                            });
                        }

                        // A fresh income needs no conflict handling, so the rest of the loop body
                        // is skipped.
                        continue;
                    }

                    TDeduct curded;

                    // Resolves the income collision for this month. Example: an existing sum of
                    // 1000 with IncomeSum 250 gives 250 with ReplaceSum, 1250 with AddSum, and a
                    // second record of 250 with ForceAppend.
                    switch (aParams.AmbigIncome)
                    {
                        case EnAddIncomeAbigutyActionForIncome.ForceAppend: //Добавить несмотря на опасения (действие накладывается и на вычеты, если вычет 1 месяца)
                            // The appended record starts with no deductions, so the deduction
                            // logic below adds every requested deduction to it.
                            curinc = new TIncome(curmonth)
                            {
                                ID = aParams.IncomeID,
                                Sum = aParams.IncomeSum,
                            };
                            curmonth.Incomes.Add(curinc);
                            break;

                        case EnAddIncomeAbigutyActionForIncome.ReplaceSum: //Сумму дохода заменить на указанную
                            curinc.Sum = aParams.IncomeSum;
                            break;

                        case EnAddIncomeAbigutyActionForIncome.AddSum: //Добавить сумму к имеющейся
                            curinc.Sum += aParams.IncomeSum;
                            break;

                        // Leaves this month's income and its deductions untouched.
                        case EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList:
                            continue;
                    }

                    // Replacing the list discards all current deductions of the chosen income,
                    // whatever their codes.
                    if (aParams.AmbigDeduct == EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList)
                    {
                        curinc.Deducts.Clear();
                        foreach (var ded in aParams.Deducts)
                        {
                            curinc.Deducts.Add(new TDeduct(curinc)
                            {
                                ID = ded.ID,
                                Sum = ded.Sum,
                            });
                        }

                        continue;
                    }

                    // With DontChangeDeductsList, a month whose income already has any one of the
                    // requested deduction codes is skipped entirely, so its missing codes are not
                    // added either.
                    if (hasdedcolis) //вычеты для указанного дохода нам НЕ ВАЖНЫ - для нас важны любые вычеты с указанным кодом
                    {
                        if (aParams.AmbigDeduct == EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList)
                            if (aParams.Deducts.Any(ded => curinc.FindDeduct(ded.ID) != null))
                                continue;
                    }

                    foreach (var ded in aParams.Deducts)
                    {
                        // A missing deduction code is always added, and an existing one is handled
                        // by the chosen action. Example: existing 300 and requested 200 give 300
                        // with DontChangeSum, 200 with ReplaceSum, 500 with AddSum, and a second
                        // record of 200 with ForceAppend.
                        curded = curinc.FindDeduct(ded.ID);
                        if (curded == null)
                        {
                            curinc.Deducts.Add(new TDeduct(curinc) {ID = ded.ID, Sum = ded.Sum}); 
                            continue;
                        }
                        
                        switch (aParams.AmbigDeduct)
                        {
                            case EnAddIncomeAbigutyActionForDeduct.DontChangeSum:
                                continue;
                            
                            case EnAddIncomeAbigutyActionForDeduct.ForceAppend:
                                curinc.Deducts.Add(new TDeduct(curinc) {ID = ded.ID, Sum = ded.Sum});
                                continue;

                            case EnAddIncomeAbigutyActionForDeduct.ReplaceSum:
                                curded.Sum = ded.Sum;
                                continue;

                            case EnAddIncomeAbigutyActionForDeduct.AddSum:
                                curded.Sum += ded.Sum;
                                continue;    
                        }
                    } 
                }
                
                // Sorting puts new records in code order; the Changed notification is deferred
                // until the finally block closes the batch.
                Sort();
                Changed();
            }
            finally
            {
                EndUpdate();
            }

            return true;
        }

        /// <summary>
        /// Applies an edit made in a form to aIncome. If month and code are unchanged, its sum and
        /// deductions are overwritten in place. Otherwise aIncome is taken out of its month, and
        /// the data goes either into an existing income with the target code in the target month,
        /// which loses its old deductions, or into a new record there, depending on the user's
        /// answer. Returns false when the user cancels, before anything is changed.
        /// </summary>
        internal bool PerformEditIncome(EditIncomeParams aParams, TIncome aIncome)
        {
            TIncome replace = null;

            BeginUpdate();
            try
            {
                // Same month and same code need no collision check, because the record being
                // edited is the one that would match.
                if (aParams.Month == aIncome.Parent.MonthNum && aParams.IncomeID == aIncome.ID)
                {
                    aIncome.ID = aParams.IncomeID;
                    aIncome.Sum = aParams.IncomeSum;
                    aIncome.Deducts.Clear();
                    foreach (EditIncomeParams.TDeduct deduct in aParams.Deducts)
                        aIncome.Deducts.Add(new TDeduct(aIncome)
                        {
                            ID = deduct.ID,
                            Sum = deduct.Sum
                        });
                }
                else
                {
                    // Moving to another month or code: look for a record that already has the
                    // target code in the target month.
                    replace = Months[aParams.Month - 1].FindIncome(aParams.IncomeID);
                    if (replace != null)
                    {
                        // When the dictionary allows duplicate codes for this residency and rate,
                        // the user may keep both records; otherwise the only choices are replace
                        // or cancel.
                        bool IsAmbiguityAllowed = NdflDicts.IsIncomingCollisionsAllowed(aParams.Residentship, aParams.Rate);
                        if (IsAmbiguityAllowed)
                        {
                            int choice = MultiChoiceDialog.Execute(
                                new MultiChoiceDialog.Options
                                {
                                    FormCaption = "Изменение сведений о доходе",
                                    Title = "В указанном месяце уже имеется доход с указанным кодом.",
                                    PersistentName = "NdflEditIncomeAmbiguityForm",
                                    Items = new List<MultiChoiceDialog.ChoiceItem>
                                    {
                                        new MultiChoiceDialog.ChoiceItem
                                            {Title = "Заменить имеющуюся информацию о доходе и вычетах новой", Value = 1},
                                        new MultiChoiceDialog.ChoiceItem
                                            {Title = "Добавить еще одну запись, несмотря на совпадение", Value = 2},
                                        new MultiChoiceDialog.ChoiceItem { Title = "Отменить редактирование", Value = 0 },
                                    },
                                    CancelValue = 0,
                                    SelectedValue = 1,
                                });

                            // Value 1 (replace) needs no case: replace keeps the found record,
                            // which is overwritten below.
                            switch (choice)
                            {
                                case 0: //Отменить редактирование
                                    return false;

                                case 2: //Добавить еще одну запись, несмотря на совпадение
                                    // Clearing the reference makes the code below create a new
                                    // record beside the existing one.
                                    replace = null;
                                    break;
                            }
                        }
                        else
                        {
                            if (!OiDialogs.YesNoMsgBox("В указанном месяце уже имеется доход с указанным кодом. Заменять имеющуюся информацию о доходе и вычетах указанной?", "Изменение сведений о доходе", MessageBoxDefaultButton.Button1))
                                return false;
                        }
                    }

                    // Removed through the month directly, which raises no event; the single
                    // Changed below covers the whole edit.
                    aIncome.Parent.RemoveIncome(aIncome);
                    if (replace != null)
                    {
                        // The found record keeps its identity and its place in the list; only
                        // code, sum and deductions change.
                        replace.ID = aParams.IncomeID;
                        replace.Sum = aParams.IncomeSum;
                        replace.Deducts.Clear();
                    }
                    else
                    {
                        // No match, or the user chose to add: a new record is appended to the
                        // target month.
                        replace = new TIncome(Months[aParams.Month-1])
                        {
                            ID = aParams.IncomeID,
                            Sum = aParams.IncomeSum
                        };
                        Months[aParams.Month - 1].Incomes.Add(replace);
                    }
                    foreach (EditIncomeParams.TDeduct deduct in aParams.Deducts)
                        replace.Deducts.Add(new TDeduct(replace)
                        {
                            ID = deduct.ID,
                            Sum = deduct.Sum
                        });
                }

                Sort();
                Changed();
            }
            finally
            {
                EndUpdate();
            }

            return true;
        }

        /// <summary>
        /// Appends one deduction to aIncome without looking for an existing one with the same code,
        /// then re-sorts the whole tree. Always returns true.
        /// </summary>
        internal bool PerformAddDeduct(TIncome aIncome, int aDeductID, decimal aDeductSum)
        {
            BeginUpdate();

            aIncome.Deducts.Add(new TDeduct(aIncome)
            {
                ID = aDeductID,
                Sum = aDeductSum
            });

            Sort();
            Changed();

            EndUpdate();

            return true;
        }

        /// <summary>
        /// Scans the target months for the income code and, where it is found, for any of the
        /// requested deduction codes. Returns as soon as a deduction collision is seen, since both
        /// flags are then true. An income collision alone keeps the scan going in case a later
        /// month has a deduction collision.
        /// </summary>
        private void AddIncomes_HasCollisions(AddIncomesParams aParams, out bool rHasIncomeCollision, out bool rHasDeductCollision)
        {
            rHasIncomeCollision = false;
            rHasDeductCollision = false;

            TIncome curinc;
            TDeduct curded;
            foreach (int iMonth in aParams.Months)
            {
                curinc = Months[iMonth - 1].FindIncome(aParams.IncomeID);
                if (curinc != null)
                {
                    rHasIncomeCollision = true;
                    foreach (AddIncomesParams.TDeduct ded in aParams.Deducts)
                    {
                        curded = curinc.FindDeduct(ded.ID);
                        if (curded != null)
                        {
                            rHasDeductCollision = true;
                            return;
                        }
                    }
                }
            }
        } 

        /// <summary>
        /// Reports whether any income code, or any deduction code paired with its income code, is
        /// rejected by the dictionaries for the given residency, rate and date. Stops at the first
        /// rejected item.
        /// </summary>
        public bool HasDisallowedItems(PfrResidentStatus aResidentship, decimal aRate, DateTime? aDate)
        {
            foreach (TMonth month in Months)
            {

                foreach (TIncome income in month.Incomes)
                {
                    if (!NdflDicts.IsIncomeAllowed(income.ID, aResidentship, aRate, aDate, true))
                        return true;
                    foreach (TDeduct deduct in income.Deducts)
                    {
                        if (!NdflDicts.IsMonthDeductAllowed(income.ID, deduct.ID, aDate, true))
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Removes what HasDisallowedItems would report, and returns whether anything was removed.
        /// </summary>
        public bool RemoveDisallowedItems(PfrResidentStatus aResidentship, decimal aRate, DateTime? aDate)
        {
            // Items are collected first and removed afterwards, because removing from a List while
            // enumerating it throws.
            var list_incomes = new List<TIncome>();
            var list_deducts = new List<TDeduct>();

            foreach (TMonth month in Months)
            {

                foreach (TIncome income in month.Incomes)
                {
                    if (!NdflDicts.IsIncomeAllowed(income.ID, aResidentship, aRate, aDate, true))
                    {
                        list_incomes.Add(income);
                        // A rejected income goes with all its deductions, so they are not checked
                        // separately.
                        continue;
                    }

                    foreach (TDeduct deduct in income.Deducts)
                    {
                        if (!NdflDicts.IsMonthDeductAllowed(income.ID, deduct.ID, aDate, true))
                            list_deducts.Add(deduct);
                    }
                }
            }

            if (list_incomes.Count > 0 || list_deducts.Count > 0)
            {
                BeginUpdate();

                // Removal goes through the parents' own RemoveDeduct and RemoveIncome, which raise
                // nothing; the one Changed below reports the whole cleanup.
                foreach (TDeduct deduct in list_deducts)
                    deduct.RemoveFromParent();

                foreach (TIncome income in list_incomes)
                    income.RemoveFromParent();

                Changed();

                EndUpdate();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Merges aSrc into this tree month by month, pairing months by index so January merges
        /// into January. Both objects are held in a batch so each raises at most one OnChanged,
        /// after the merge. The source is reported as changed too, because MergeFromMonth takes its
        /// incomes away.
        /// </summary>
        public void MergeFrom(StructuredIncomes aSrc, MergeIncomesParams aOptions)
        {
            BeginUpdate();
            aSrc.BeginUpdate();

            int cMonths = Months.Length;
            for (int iMonth = 0; iMonth < cMonths; iMonth++)
                Months[iMonth].MergeFromMonth(aSrc.Months[iMonth], aOptions);

            Changed();
            aSrc.Changed();

            EndUpdate();
            aSrc.EndUpdate();
        }

        #endregion Public Methods

        /// <summary>
        /// Feeds the twelve months in order, January first, so the hash depends on month order as
        /// well as content.
        /// </summary>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            for (int iMonth = 0; iMonth < 12; iMonth++)
                aHasher.Add((IFieldsHasheable)Months[iMonth]);
        }

        #region Internal Classes

        /// <summary>
        /// A single deduction: a code and an amount, plus a back-reference to its income.
        /// </summary>
        internal class TDeduct : IFieldsHasheable
        {
            public int ID;
            public decimal Sum;

            private TIncome fParent;
            public TIncome Parent { get { return fParent; } }

            /// <summary>
            /// Climbs from deduction to income to month to reach the tree; throws
            /// NullReferenceException if any link is null.
            /// </summary>
            public StructuredIncomes Root { get { return fParent.Parent.Parent; } }

            public TDeduct(TIncome aParent)
            {
                fParent = aParent;
            }

            /// <summary>
            /// Copies code and sum from another deduction but attaches the copy to aParent, so the
            /// copy is separate from the source.
            /// </summary>
            public TDeduct(TIncome aParent,TDeduct aSrcDeduct)
            {
                fParent = aParent;
                ID = aSrcDeduct.ID;
                Sum = aSrcDeduct.Sum;

            }

            /// <summary>
            /// Detaches from the income's list only and raises no OnChanged; callers that need the
            /// event call Changed themselves.
            /// </summary>
            public void RemoveFromParent()
            {
                fParent.RemoveDeduct(this);
            }

            /// <summary>
            /// Changes only the back-reference. Moving the object between lists is the caller's
            /// job, as MoveDeductFromAnotherParent does it.
            /// </summary>
            internal void SetParent(TIncome aNewParent)
            {
                fParent = aNewParent;
            }

            /// <summary>
            /// Hash input is the code, then the sum; the parent is not included.
            /// </summary>
            void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
            {
                aHasher.Add(ID);
                aHasher.Add(Sum);
            }
        }

        /// <summary>
        /// An income record: a code, an amount, its deduction list and the month that holds it.
        /// </summary>
        internal class TIncome : IFieldsHasheable
        {
            public int ID;
            public decimal Sum;
            public readonly List<TDeduct> Deducts = new List<TDeduct>();

            private TMonth fParent;
            public TMonth Parent { get { return fParent;} }
            public StructuredIncomes Root { get { return Parent.Parent; } }
            
            public TIncome(TMonth aParent)
            {
                fParent = aParent;
            }

            internal void SetParent(TMonth aNewParent)
            {
                fParent = aNewParent;
            }

            /// <summary>
            /// Orders deductions by code; List.Sort is not stable, so records with equal codes may
            /// swap places.
            /// </summary>
            public void Sort()
            {
                Deducts.Sort((x, y) => SortUtils.Compare(x.ID, y.ID, false));
            }
            
            public bool HasDeduct(int aDeductID)
            {
                return Deducts.Any(x => x.ID == aDeductID);
            }

            /// <summary>
            /// Returns the first deduction with the code, or null.
            /// </summary>
            public TDeduct FindDeduct(int aDeductID)
            {
                return Deducts.FirstOrDefault(x => x.ID == aDeductID);
            }

            /// <summary>
            /// Appends an empty deduction owned by this income. This overload and the two below
            /// raise no OnChanged.
            /// </summary>
            public TDeduct AddDeduct()
            {
                var result = new TDeduct(this);
                Deducts.Add(result);
                return result;
            }

            public TDeduct AddDeduct(int aDeductID, decimal aSum)
            {
                TDeduct result = new TDeduct(this) {ID = aDeductID, Sum = aSum};
                Deducts.Add(result);
                return result;
            }

            public TDeduct AddDeduct(TDeduct aSrcDeduct)
            {
                var result = new TDeduct(this, aSrcDeduct);
                Deducts.Add(result);
                return result;
            }

            public void RemoveFromParent()
            {
                fParent.RemoveIncome(this);
            }

            /// <summary>
            /// Removes by reference, first match only; a deduction that is not in the list is
            /// ignored.
            /// </summary>
            public void RemoveDeduct(TDeduct aDeduct)
            {
                for (int i = 0; i < Deducts.Count; i++)
                    if (object.ReferenceEquals(aDeduct, Deducts[i]))
                    {
                        Deducts.RemoveAt(i);
                        return;
                    }
            }

            /// <summary>
            /// Detaches the deduction from its current income, if any, then reparents it and
            /// appends it here. The same object moves; nothing is copied.
            /// </summary>
            public void MoveDeductFromAnotherParent(TDeduct aDeduct)
            {
                if (aDeduct.Parent != null)
                    aDeduct.Parent.RemoveDeduct(aDeduct);

                aDeduct.SetParent(this);
                Deducts.Add(aDeduct);
            }

            /// <summary>
            /// Folds aSrc into this income and adds the two sums. With MergeMDeducts, each source
            /// deduction adds its sum to the first deduction with the same code, or is added when
            /// the code is missing; without it, all source deductions are appended as copies.
            /// Example: 100 + 40 gives 140, and deductions A 10 and A 5 merge to A 15 or stay as
            /// two A records.
            /// </summary>
            public void MergeFromIncome(TIncome aSrc, MergeIncomesParams aOptions, bool aRemoveSource)
            {
                Sum += aSrc.Sum;
                if (aSrc.Deducts.Count > 0)
                {
                    if (aOptions.MergeMDeducts)
                    {
                        TDeduct curded;
                        foreach (TDeduct ded in aSrc.Deducts)
                        {
                            curded = FindDeduct(ded.ID);
                            if (curded != null)
                            {
                                curded.Sum = curded.Sum + ded.Sum;
                                continue;
                            }

                            AddDeduct(ded.ID, ded.Sum);
                        }
                    } 
                    else 
                        foreach (TDeduct ded in aSrc.Deducts)
                            AddDeduct(ded.ID, ded.Sum);
                }

                // When requested, aSrc is also detached from its own month after its data has been
                // copied.
                if (aRemoveSource)
                    aSrc.RemoveFromParent();
            }

            /// <summary>
            /// Builds a copy with copied deductions and aNewParent as its month. The copy is not
            /// added to that month's list, so the caller must add it.
            /// </summary>
            public TIncome Duplicate(TMonth aNewParent)
            {
                var inc = new TIncome(aNewParent) {ID = ID, Sum = Sum};
                foreach (TDeduct ded in Deducts)
                {
                    inc.AddDeduct(ded);
                }

                return inc;
            }

            /// <summary>
            /// Hash input is the code, the sum, then the deduction list.
            /// </summary>
            void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
            {
                aHasher.Add(ID);
                aHasher.Add(Sum);
                aHasher.Add<TDeduct>(Deducts);
            }
        }

        /// <summary>
        /// One month: its 1-based number, the owning tree and the incomes recorded for it.
        /// </summary>
        internal class TMonth : IFieldsHasheable
        {
            public readonly int MonthNum;
            public readonly StructuredIncomes Parent;
            public StructuredIncomes Root { get { return Parent; } }

            public readonly List<TIncome> Incomes = new List<TIncome>();

            public TMonth(StructuredIncomes aParent, int aMonthNum)
            {
                Parent = aParent;
                MonthNum = aMonthNum;
            }

            /// <summary>
            /// Sorts incomes by code, then the deductions inside each income.
            /// </summary>
            public void Sort()
            {
                Incomes.Sort((x, y) => SortUtils.Compare(x.ID, y.ID, false));
                foreach (TIncome income in Incomes)
                    income.Sort();
            }

            public bool HasIncome(int aIncomeID)
            {
                return Incomes.Any(x => x.ID == aIncomeID);
            }

            public TIncome FindIncome(int aIncomeID)
            {
                return Incomes.FirstOrDefault(x => x.ID == aIncomeID);
            }

            /// <summary>
            /// Removes by reference without notifying the tree; callers that need an event call
            /// Changed themselves.
            /// </summary>
            public void RemoveIncome(TIncome aIncome)
            {
                for (int i = 0; i < Incomes.Count; i++)
                {
                    if (object.ReferenceEquals(aIncome, Incomes[i]))
                    {
                        Incomes.RemoveAt(i);
                        return;
                    }
                }
            }

            private void RemoveIncomeAt(int aIndex)
            {
                Incomes.RemoveAt(aIndex);
            }

            public void ClearIncomes()
            {
                Incomes.Clear();
            }

            /// <summary>
            /// aIndex is the position of aIncome in its current month's list; when given, the
            /// income is removed by position instead of by search. The object itself is reparented
            /// and appended, not copied.
            /// </summary>
            private void MoveIncomeFromAnotherParent(TIncome aIncome, int aIndex = -1)
            {
                if (aIncome.Parent != null)
                {
                    if (aIndex >= 0)
                        aIncome.Parent.RemoveIncomeAt(aIndex);
                    else
                        aIncome.RemoveFromParent();
                }

                aIncome.SetParent(this);
                Incomes.Add(aIncome);
            }

            /// <summary>
            /// Takes every income of aSrcMonth. With MergeIncomes, an income whose code already
            /// exists here is folded into the first such record; otherwise it is reparented and
            /// appended to this month. removeSrcIncome is false here, so incomes are not removed
            /// from the source one by one. Instead the source list is cleared once at the end,
            /// which also drops the records already merged.
            /// </summary>
            public void MergeFromMonth(TMonth aSrcMonth, MergeIncomesParams aOptions)
            {
                TIncome curinc = null;
                TIncome item;
                bool removeSrcIncome = false;
                for (int iIncome = 0; iIncome < aSrcMonth.Incomes.Count; iIncome++)
                {
                    item = aSrcMonth.Incomes[iIncome];
                    curinc = null;
                    if (aOptions.MergeIncomes)
                        curinc = FindIncome(item.ID);
                    if (curinc != null)
                        curinc.MergeFromIncome(item, aOptions, removeSrcIncome);
                    else if (removeSrcIncome)
                    {
                        MoveIncomeFromAnotherParent(item, iIncome);
                        // Removal shifts the next source income into this index, so the index
                        // steps back to read it.
                        iIncome--;
                    }
                    else
                    {
                        // The same object now belongs to this month; it stays in the source list
                        // until the ClearIncomes below.
                        item.SetParent(this);
                        Incomes.Add(item);
                    }
                }

                if (!removeSrcIncome)
                    aSrcMonth.ClearIncomes();
            }

            public bool dRemoveSrcIncome { get; set; }


            /// <summary>
            /// Hash input is the month number, then its incomes.
            /// </summary>
            void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
            {
                aHasher.Add(MonthNum);
                aHasher.Add<TIncome>(Incomes);
            }
        }

        #endregion Internal Classes
    }
}
