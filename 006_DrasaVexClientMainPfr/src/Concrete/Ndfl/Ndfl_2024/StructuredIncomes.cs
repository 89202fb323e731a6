/*
 * Keeps one person's income records for a year as twelve month buckets, each holding incomes that
 * carry their own deduction lists. It loads from and saves to an IncomesList, adds incomes over
 * several months with user-chosen collision handling, edits, removes, merges another instance,
 * filters by NdflDicts rules, sorts and totals. TMonth, TIncome and TDeduct hold back references
 * to their owners, so any item can reach the root through Root. Root-level mutators report through
 * Changed, which raises OnChanged at once or, inside BeginUpdate and EndUpdate, once when the
 * outermost EndUpdate runs. Helpers on the nested classes change lists without notifying, so their
 * callers must call Changed themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using CommonDialogs = DrasaVex.Client.Main.Common.CommonDialogs;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;


using DrasaVex.Domain.Enums;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    // the class is used to store info on monthly incomes and deductions for each person. this class incapsulates the way info is stored.
    // The list of incomes has fixed length of 12. Each element corresponds to one month (starting with Januar). Each list contains list of incomes for this month only
    // Each income contains a list of deductions
    // Methods are available to manipulate this data in a standardized manner.
    // also, there is a method to sort the list of incomes and corresponding deductions by their codes
    // also, this class raises the OnChanged event, also this event can be disabled and postponed. It is useful if there have to be performed a bulk of item additions or changes with
    // eftective updating of UI, in this situation UI update might be stopped and is performed only after all items are added or modified.
    //
    internal class StructuredIncomes : IFieldsHasheable
    {
        #region Events
        /// <summary>
        /// Raised with EventArgs.Empty when a change is reported outside an update block, or once
        /// when the last open block closes with a change pending.
        /// </summary>
        public event EventHandler OnChanged;
        #endregion Events

        #region Properties

        /// <summary>
        /// Index 0 is January and index 11 is December; the month objects are created once in the
        /// constructor and never replaced, so month number n maps to Months[n - 1].
        /// </summary>
        public readonly TMonth[] Months = new TMonth[12];


        #endregion Properties

        #region Constructors
        public StructuredIncomes()
        {
            for (int i = 0; i < this.Months.Length; i++)
            {
                // MonthNum is one-based, so Months[0] gets 1 and Months[11] gets 12.
                this.Months[i] = new TMonth(this, i + 1);
            }
        }

        #endregion Constructors

        /// <summary>
        /// Sorts each month's incomes by ID and each income's deductions by ID inside its own
        /// update block, so only one notification results, or none yet if the caller already holds
        /// a block.
        /// </summary>
        public void Sort()
        {
            BeginUpdate();
            foreach (TMonth m in this.Months) m.Sort();
            Changed();
            EndUpdate();
        }

        /// <summary>
        /// Empties every month's income list but keeps the twelve TMonth objects; the Changed call
        /// is deferred by the surrounding block and fires at EndUpdate.
        /// </summary>
        public void Clear()
        {
            BeginUpdate();
            foreach (TMonth m in this.Months) m.Incomes.Clear();
            Changed();
            EndUpdate();
        }

        /// <summary>
        /// Yields incomes lazily in month order, then in list order within a month; changing a
        /// month's list while the result is being enumerated makes the List enumerator throw.
        /// </summary>
        public IEnumerable<TIncome> AllIncomes()
        {
            foreach (TMonth m in this.Months)
            {
                foreach (TIncome rec in m.Incomes) yield return rec;
            }
        }

        public int AllIncomesCount()
        {
            int result = 0;
            for (int i = 0; i < 12; i++) result += this.Months[i].Incomes.Count;
            return result;
        }

        public bool HasAnyIncome()
        {
            for (int i = 0; i < 12; i++) if (this.Months[i].Incomes.Any()) return true;
            return false;
        }


        /// <summary>
        /// Appends a new income with ID 0 and Sum 0 to month aMonth, which must be 1 to 12, and
        /// returns it without raising OnChanged; any other month number throws
        /// IndexOutOfRangeException.
        /// </summary>
        public TIncome AddIncome(int aMonth)
        {
            var income = new TIncome(Months[aMonth - 1]);
            Months[aMonth - 1].Incomes.Add(income);
            return income;
        }

        public bool HasIncome(int aMonth, int aIncomeID)
        {
            // Delegates to the month; FindIncome below likewise returns the first income with that
            // ID, or null.
            return Months[aMonth - 1].HasIncome(aIncomeID);
        }

        public TIncome FindIncome(int aMonth, int aIncomeID)
        {
            return Months[aMonth - 1].FindIncome(aIncomeID);
        }

        /// <summary>
        /// Returns the first income of the month with that ID, or appends a new one with that ID
        /// and Sum 0; no notification is raised in either case.
        /// </summary>
        public TIncome FindOrCreateIncome(int aMonth, int aIncomeID)
        {
            var month = this.Months[aMonth - 1];
            var income = month.FindIncome(aIncomeID);
            if (income == null)
            {
                income = this.AddIncome(aMonth);
                income.ID = aIncomeID;
            }
            return income;
        }

        /// <summary>
        /// Replaces all contents with the records of aSrc, dropping records whose Month is outside
        /// 1 to 12. Clear runs inside this outer block, so its Changed only sets the pending flag,
        /// and the single OnChanged fires at the final EndUpdate even though this method never
        /// calls Changed itself.
        /// </summary>
        public void LoadFromIncomesList(IncomesList aSrc)
        {
            BeginUpdate();
            Clear();
            foreach (IncomeRec inc in aSrc)
            {
                if (inc.Month < 1 || inc.Month > 12)
                    continue;

                var income = new TIncome(Months[inc.Month - 1])
                {
                    ID = inc.IncomeID,
                    Sum = inc.Sum
                };
                this.Months[inc.Month - 1].Incomes.Add(income);

                foreach (MDeductRec ded in inc.Deducts)
                {
                    // Deductions are appended in source order without checking for repeated IDs.
                    income.Deducts.Add(new TDeduct(income) { ID = ded.DeductID, Sum = ded.Sum });
                }
            }
            EndUpdate();
        }
        
        /// <summary>
        /// Writes incomes in the order AllIncomes yields them: aDest is resized to the total count,
        /// then entry i is filled from the i-th income. Example: January with two incomes and March
        /// with one gives three entries, indexes 0 and 1 with Month 1 and index 2 with Month 3.
        /// </summary>
        public void SaveToIncomesList(IncomesList aDest)
        {
            aDest.SetCount(this.AllIncomesCount());
            // Starts at -1 because it is incremented before each use.
            int i = -1;
            foreach (TIncome inc in this.AllIncomes())
            {
                i++;
                var depIncome = aDest[i];
                depIncome.Month = inc.Parent.MonthNum;
                depIncome.IncomeID = inc.ID;
                depIncome.Sum = inc.Sum;
                // Each destination entry's deduction list is resized to match, then filled by
                // position the same way.
                depIncome.Deducts.SetCount(inc.Deducts.Count);
                int z = -1;
                foreach (TDeduct ded in inc.Deducts)
                {
                    z++;
                    var depDeduct = depIncome.Deducts[z];
                    depDeduct.DeductID = ded.ID;
                    depDeduct.Sum = ded.Sum;
                }
            }
        }

        //
        //
        ////////// Change notifications ////////////////////////////////////////////////////
        //
        //
        #region Updating

        int fUpdateLockCount = 0;

        /// <summary>
        /// Update blocks nest: the counter tracks open blocks, and each BeginUpdate must be matched
        /// by one EndUpdate, which is why several methods below close theirs in a finally block.
        /// </summary>
        public void BeginUpdate()
        {
            fUpdateLockCount++;
        }

        public void EndUpdate()
        {
            fUpdateLockCount--;
            // Only the EndUpdate that brings the count back to zero releases a pending
            // notification.
            if ((fUpdateLockCount == 0) && fPendingChangedNotificationNeed)
            {
                fPendingChangedNotificationNeed = false;
                RaiseOnChanged();
            }
        }

        /// <summary>
        /// Set when Changed is called while a block is open, so any number of changes in one block
        /// produce a single event.
        /// </summary>
        bool fPendingChangedNotificationNeed = false;
        /// <summary>
        /// Reports a change: raised now when no block is open, otherwise deferred to the closing
        /// EndUpdate.
        /// </summary>
        public void Changed()
        {
            if (fUpdateLockCount > 0)
            {
                fPendingChangedNotificationNeed = true;
            }
            else
            {
                RaiseOnChanged();
            }
        }

        private void RaiseOnChanged()
        {
            if (this.OnChanged != null)
                this.OnChanged(this, EventArgs.Empty);
        }

        #endregion Updating

        //
        //
        ////////// SEARCH FOR ALL THE INCOMES, DEDUCTIONS ////////////////////////////////////////////////////
        //
        //
        #region Monthly Income and Deduct Access Methods

        internal class TIncome : IFieldsHasheable
        {
            /// <summary>
            /// Income code, used as the sort key and by the Find and Has methods; several incomes
            /// in one month may share it.
            /// </summary>
            public int ID;
            public decimal Sum;

            /// <summary>
            /// Read by TMonth.RemoveMarkedIncomes, which drops every income with this set.
            /// </summary>
            public bool IsMarked; // служебное свойство: помечено оно или нет

            /// <summary>
            /// IDs may repeat here, since the Add methods and ForceAppend handling do not check for
            /// existing ones.
            /// </summary>
            public readonly List<TDeduct> Deducts = new List<TDeduct>();

            private TMonth fParent;
            public TMonth Parent { get { return this.fParent; } }

            /// <summary>
            /// Walks income to month to root; throws NullReferenceException if the parent month is
            /// null.
            /// </summary>
            public StructuredIncomes Root { get { return this.Parent.Parent; } }

            public TIncome(TMonth aParent)
            {
                this.fParent = aParent;
            }

            /// <summary>
            /// Changes only the back reference; the caller must also move the object between the
            /// months' Incomes lists to keep both sides consistent.
            /// </summary>
            internal void SetParent(TMonth aNewParent)
            {
                this.fParent = aNewParent;
            }

            public void Sort()
            {
                // List.Sort is not stable, so deductions sharing an ID may change their relative
                // order.
                this.Deducts.Sort((x, y) => SortUtils.Compare(x.ID, y.ID, false));
            }

            public bool HasDeduct(int aDeductID)
            {
                return this.Deducts.Any(x => x.ID == aDeductID);
            }

            public TDeduct FindDeduct(int aDeductID)
            {
                return this.Deducts.FirstOrDefault(x => x.ID == aDeductID);
            }

            /// <summary>
            /// A created deduction starts with Sum 0 and is appended; no notification is raised.
            /// </summary>
            public TDeduct FindOrCreateDeduct(int aDeductID)
            {
                var deduct = this.Deducts.FirstOrDefault(x => x.ID == aDeductID);
                if (deduct == null)
                {
                    deduct = this.AddDeduct(aDeductID, 0);
                }
                return deduct;
            }

            public TDeduct AddDeduct()
            {
                var deduct = new TDeduct(this);
                this.Deducts.Add(deduct);
                return deduct;
            }

            public TDeduct AddDeduct(int aDeductID, decimal aSum)
            {
                var deduct = new TDeduct(this) { ID = aDeductID, Sum = aSum };
                this.Deducts.Add(deduct);
                return deduct;
            }

            /// <summary>
            /// Adds a copy holding the source's ID and Sum, leaving the source deduction where it
            /// is.
            /// </summary>
            public TDeduct AddDeduct(TDeduct aSrcDeduct)
            {
                var deduct = new TDeduct(this, aSrcDeduct);
                this.Deducts.Add(deduct);
                return deduct;
            }

            public void RemoveFromParent()
            {
                this.fParent.RemoveIncome(this);
            }

            /// <summary>
            /// Removes only the first entry that is this very object, compared by reference, so
            /// another deduction with equal ID and Sum stays; nothing happens if it is not found.
            /// </summary>
            public void RemoveDeduct(TDeduct aDeduct)
            {
                for (int i = 0; i < this.Deducts.Count; i++)
                {
                    if (ReferenceEquals(aDeduct, this.Deducts[i]))
                    {
                        this.Deducts.RemoveAt(i);
                        break;
                    }
                }
            }

            /// <summary>
            /// Detaches the deduction from its current income, if any, then reparents and appends
            /// it here, so the same object moves rather than being copied.
            /// </summary>
            public void MoveDeductFromAnotherParent(TDeduct aDeduct)
            {
                if (aDeduct.Parent != null)
                {
                    aDeduct.Parent.RemoveDeduct(aDeduct);
                }
                aDeduct.SetParent(this);
                Deducts.Add(aDeduct);
            }

            /// <summary>
            /// Folds aSrc into this income: sums are added, and source deductions are matched by ID
            /// and summed when MergeMDeducts is set, or appended as new entries otherwise. Example:
            /// this Sum 100 with deduction 501 of 10, source Sum 40 with 501 of 5 and 503 of 7,
            /// merged gives Sum 140, 501 of 15 and 503 of 7 added; without MergeMDeducts, 501 of 5
            /// becomes a second entry.
            /// </summary>
            public void MergeFromIncome(TIncome aSrc, MergeIncomesParams aOptions, bool aRemoveSource)
            {
                this.Sum += aSrc.Sum;

                if (aSrc.Deducts.Count > 0)
                {
                    if (aOptions.MergeMDeducts)
                    {
                        foreach (TDeduct dsrc in aSrc.Deducts)
                        {
                            var ddst = this.FindDeduct(dsrc.ID);
                            if (ddst != null)
                            {
                                ddst.Sum = ddst.Sum + dsrc.Sum;
                            }
                            else
                            {
                                this.AddDeduct(dsrc.ID, dsrc.Sum);
                            }
                        }
                    }
                    else
                    {
                        foreach (TDeduct dsrc in aSrc.Deducts)
                        {
                            this.AddDeduct(dsrc.ID, dsrc.Sum);
                        }
                    }
                }
                if (aRemoveSource)
                {
                    // The source leaves its month only when asked; otherwise it stays where it is
                    // with its own deductions, which were copied by value.
                    aSrc.RemoveFromParent();
                }
            }

            /// <summary>
            /// Builds a copy with copied deductions whose Parent is aNewParent, but does not insert
            /// it into that month's Incomes; the caller must add it.
            /// </summary>
            public TIncome Duplicate(TMonth aNewParent)
            {
                var dup = new TIncome(aNewParent) { ID = this.ID, Sum = this.Sum };
                foreach (var deduct in this.Deducts) dup.AddDeduct(deduct);
                return dup;
            }

            /// <summary>
            /// Feeds ID, Sum and the deduction list to the hasher in that order.
            /// </summary>
            void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
            {
                aHasher.Add(this.ID);
                aHasher.Add(this.Sum);
                aHasher.Add(this.Deducts);
            }

            /// <summary>
            /// Returns 0 for an income without deductions.
            /// </summary>
            public decimal DeductsSum()
            {
                decimal result = 0;
                foreach (var x in this.Deducts)
                {
                    result += x.Sum;
                }
                return result;
            }
        }

        internal class TDeduct : IFieldsHasheable
        {
            public int ID;
            public decimal Sum;

            private TIncome fParent;

            public TIncome Parent { get { return this.fParent; } }

            /// <summary>
            /// Walks deduction, income, month, root; throws NullReferenceException if any owner on
            /// the way is null.
            /// </summary>
            public StructuredIncomes Root { get { return this.fParent.Parent.Parent; } }


            public TDeduct(TIncome aParent)
            {
                this.fParent = aParent;
            }

            /// <summary>
            /// Copy constructor: takes ID and Sum from aSrcDeduct but attaches to aParent; it does
            /// not add itself to aParent.Deducts.
            /// </summary>
            public TDeduct(TIncome aParent, TDeduct aSrcDeduct)
            {
                this.fParent = aParent;
                this.ID = aSrcDeduct.ID;
                this.Sum = aSrcDeduct.Sum;
            }

            /// <summary>
            /// Removes by reference from the owning income without notifying; RemoveDisallowedItems
            /// relies on this and reports the change itself.
            /// </summary>
            public void RemoveFromParent()
            {
                this.fParent.RemoveDeduct(this);
            }

            internal void SetParent(TIncome aNewParent)
            {
                this.fParent = aNewParent;
            }

            void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
            {
                aHasher.Add(ID);
                aHasher.Add(Sum);
            }
        }

        internal class TMonth : IFieldsHasheable
        {
            /// <summary>
            /// One-based month number, 1 for January; SaveToIncomesList writes it to each record's
            /// Month.
            /// </summary>
            public readonly int MonthNum;
            public readonly StructuredIncomes Parent;
            public StructuredIncomes Root { get { return this.Parent; } }


            public readonly List<TIncome> Incomes = new List<TIncome>();

            public TMonth(StructuredIncomes aParent, int aMonthNum)
            {
                this.Parent = aParent;
                this.MonthNum = aMonthNum;
            }

            /// <summary>
            /// Orders incomes by ID and then each income's deductions, without notifying;
            /// StructuredIncomes.Sort wraps this in an update block.
            /// </summary>
            public void Sort()
            {
                this.Incomes.Sort((x, y) => SortUtils.Compare(x.ID, y.ID, false));
                foreach (var i in this.Incomes) i.Sort();
            }

            public bool HasIncome(int aIncomeID)
            {
                return this.Incomes.Any(x => x.ID == aIncomeID);
            }

            public TIncome FindIncome(int aIncomeID)
            {
                return this.Incomes.FirstOrDefault(x => x.ID == aIncomeID);
            }

            /// <summary>
            /// Removes the first entry that is this exact object, by reference; an income not in
            /// the list is ignored.
            /// </summary>
            public void RemoveIncome(TIncome aIncome)
            {
                for (int i = 0; i < this.Incomes.Count; i++)
                {
                    if (ReferenceEquals(aIncome, this.Incomes[i]))
                    {
                        this.Incomes.RemoveAt(i);
                        break;
                    }
                }
            }

            private void RemoveIncomeAt(int aIndex)
            {
                this.Incomes.RemoveAt(aIndex);
            }

            /// <summary>
            /// Drops every income with IsMarked set, without notifying.
            /// </summary>
            public void RemoveMarkedIncomes()
            {
                this.Incomes.RemoveAll(x => x.IsMarked);
            }

            public void ClearIncomes()
            {
                this.Incomes.Clear();
            }

            /// <summary>
            /// Moves an existing income into this month. With aIndex zero or above it is removed at
            /// that position from its current month, so the index must point at it there; with the
            /// default -1 it is found by reference. It is then reparented and appended.
            /// </summary>
            private void MoveIncomeFromAnotherParent(TIncome aIncome, int aIndex = -1)
            {
                if (aIncome.Parent != null)
                {
                    if (aIndex >= 0) aIncome.Parent.RemoveIncomeAt(aIndex);
                    else aIncome.RemoveFromParent();
                }
                aIncome.SetParent(this);
                Incomes.Add(aIncome);
            }

            /// <summary>
            /// Brings every income of aSrcMonth into this month. With MergeIncomes set, a source
            /// income whose ID already exists here is folded into the first match through
            /// MergeFromIncome; any other one is reparented and appended as the same object.
            /// Example: here 2000 of 100, source 2000 of 50 and 2010 of 30; with MergeIncomes the
            /// result here is 2000 of 150 and 2010 of 30.
            /// </summary>
            public void MergeFromMonth(TMonth aSrcMonth, MergeIncomesParams aOptions)
            {

                TIncome idst = null;
                TIncome isrc;
                var removeSrcIncome = false;

                for (var i = 0; i < aSrcMonth.Incomes.Count; i++)
                {
                    isrc = aSrcMonth.Incomes[i];
                    idst = null;

                    if (aOptions.MergeIncomes) idst = this.FindIncome(isrc.ID);

                    if (idst != null)
                    {
                        idst.MergeFromIncome(isrc, aOptions, removeSrcIncome);
                    }
                    else
                    {
                        if (removeSrcIncome)
                        {
                            this.MoveIncomeFromAnotherParent(isrc, i);
                            // The move removed index i from the source list, so the next item now
                            // sits at i and the loop revisits that index.
                            i--;
                        }
                        else
                        {
                            isrc.SetParent(this);
                            this.Incomes.Add(isrc);
                        }
                    }
                }

                // Appended incomes are still listed in the source month, so its list is emptied;
                // incomes merged into a match are dropped with it and appended ones remain only
                // here.
                if (!removeSrcIncome) aSrcMonth.ClearIncomes();
            }

            public bool dRemoveSrcIncome {
                get; set;
            }

            /// <summary>
            /// Feeds the month number, then the income list, to the hasher.
            /// </summary>
            void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
            {
                aHasher.Add(this.MonthNum);
                aHasher.Add(this.Incomes);
            }
        }
        #endregion


        //
        //
        ////////// ADD INCOMES ////////////////////////////////////////////////////
        //
        //
        #region Add Incomes

        public bool PerformAddIncomes(AddIncomesParams aParams)
        {
            // Adds one income ID with one sum and deduction list to every month in aParams.Months.
            // Collisions are detected first; if any selected month already holds that ID, the
            // ambiguity form is shown with aParams, and the policies for incomes and deductions
            // are read from aParams afterwards. A false result from the form or a Cancel choice
            // returns false with nothing changed.
            bool hasCollisions, hasMDeductsCollision;
            AddIncomes_HasCollisions(aParams, out hasCollisions, out hasMDeductsCollision);

            if (hasCollisions) // allow user specify what to do with incomes and mdeducts
            {
                if (!AddIncomesAmbiguityForm.Execute(aParams, hasCollisions, hasMDeductsCollision)) return false;
                if (aParams.AmbigIncome == EnAddIncomeAbigutyActionForIncome.Cancel) return false;
                if (hasMDeductsCollision && aParams.AmbigDeduct == EnAddIncomeAbigutyActionForDeduct.Cancel) return false;
            }

            // From here on all edits share one update block; the final Sort and Changed produce a
            // single OnChanged when the finally block closes it.
            BeginUpdate();

            try
            {
                TIncome lIncome;
                TMonth lMonth;
                TDeduct lDeduct;
                foreach (var lMonthNum in aParams.Months)
                {
                    lMonth = this.Months[lMonthNum - 1];
                    // Only the first income with the ID is considered if the month holds several.
                    lIncome = lMonth.FindIncome(aParams.IncomeID);
                    if (lIncome == null)
                    {
                        // No collision in this month: the income is created with all requested
                        // deductions and the ambiguity policies are not consulted.
                        lIncome = new TIncome(lMonth) { ID = aParams.IncomeID, Sum = aParams.IncomeSum };
                        lMonth.Incomes.Add(lIncome);
                        foreach (var x in aParams.Deducts) lIncome.Deducts.Add(new TDeduct(lIncome) { ID = x.ID, Sum = x.Sum });
                    }
                    else
                    {
                        switch (aParams.AmbigIncome)
                        {
                            // ForceAppend leaves the old income untouched and adds a second one
                            // with the same ID; since it has no deductions yet, the loop below
                            // adds every requested deduction to it as new.
                            case EnAddIncomeAbigutyActionForIncome.ForceAppend:
                                lIncome = new TIncome(lMonth) { ID = aParams.IncomeID, Sum = aParams.IncomeSum };
                                lMonth.Incomes.Add(lIncome);
                                break;
                            case EnAddIncomeAbigutyActionForIncome.ReplaceSum:
                                lIncome.Sum = aParams.IncomeSum;
                                break;
                            case EnAddIncomeAbigutyActionForIncome.AddSum:
                                // Example: existing 1000 and requested 500 give 1000 + 500 = 1500.
                                lIncome.Sum = lIncome.Sum + aParams.IncomeSum;
                                break;
                            case EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList:
                                // continue inside the switch moves to the next month, skipping
                                // deduction handling as well.
                                continue;
                        }
                        // Replacing the whole list makes the per-deduction policies irrelevant, so
                        // processing goes straight on to the next month.
                        if (aParams.AmbigDeduct == EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList)
                        {
                            lIncome.Deducts.Clear();
                            foreach (var x in aParams.Deducts) lIncome.Deducts.Add(new TDeduct(lIncome) { ID = x.ID, Sum = x.Sum });
                            continue;
                        }
                        else if (hasMDeductsCollision && aParams.AmbigDeduct == EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList)
                        {
                            // Under DontChangeDeductsList, an income that already has any
                            // requested deduction ID keeps its list untouched; if none match, all
                            // requested deductions are added below as new.
                            bool ddCollision = false;
                            foreach (var x in aParams.Deducts)
                                if (lIncome.FindDeduct(x.ID) != null) { ddCollision = true; break; }


                            if (ddCollision) continue; // list already has this deduct and policy requires to leave right as is.
                        }

                        foreach (var x in aParams.Deducts)
                        {
                            lDeduct = lIncome.FindDeduct(x.ID);
                            if (lDeduct == null)
                            {
                                lIncome.Deducts.Add(new TDeduct(lIncome) { ID = x.ID, Sum = x.Sum });
                            }
                            else
                            {
                                // Policy for a deduction ID the income already has: keep it, add a
                                // second entry, overwrite the sum, or add to it.
                                switch (aParams.AmbigDeduct)
                                {
                                    case EnAddIncomeAbigutyActionForDeduct.DontChangeSum: break;
                                    case EnAddIncomeAbigutyActionForDeduct.ForceAppend:
                                        lIncome.Deducts.Add(new TDeduct(lIncome) { ID = x.ID, Sum = x.Sum });
                                        break;
                                    case EnAddIncomeAbigutyActionForDeduct.ReplaceSum:
                                        lDeduct.Sum = x.Sum;
                                        break;
                                    case EnAddIncomeAbigutyActionForDeduct.AddSum:
                                        lDeduct.Sum = lDeduct.Sum + x.Sum;
                                        break;
                                }
                            }
                        }
                    }
                }

                // Sort opens its own nested block, so it only marks the change as pending; the
                // event comes from the EndUpdate in finally.
                Sort();
                Changed();
            }
            finally
            {
                EndUpdate();
            }

            return true;
        }

        #endregion Add Incomes


        //
        //
        ////////// EDIT INCOMES ////////////////////////////////////////////////////
        //
        //
        #region Add/Edit Incomes

        internal bool PerformEditIncome(EditIncomeParams aParams, TIncome aIncome)
        {
            // Applies edited values to aIncome. If month and ID are unchanged it is rewritten in
            // place; otherwise it leaves its month and its data lands either in an existing income
            // with the target ID in the target month, which is overwritten, or in a new income
            // appended there. Cancelling returns false; finally still closes the block, and since
            // Changed was not called no change is reported.
            TIncome lSrcIncome = null;
            BeginUpdate();
            try
            {
                // Deductions are replaced wholesale rather than merged, so the result is exactly
                // aParams.Deducts.
                if (aParams.Month == aIncome.Parent.MonthNum && aParams.IncomeID == aIncome.ID)
                {
                    aIncome.ID = aParams.IncomeID;
                    aIncome.Sum = aParams.IncomeSum;
                    aIncome.Deducts.Clear();
                    foreach (var x in aParams.Deducts) aIncome.Deducts.Add(new TDeduct(aIncome) { ID = x.ID, Sum = x.Sum });
                }
                else
                {
                    // Looks in the target month for another income already holding the new ID;
                    // aIncome itself cannot match, because its month or its ID differs.
                    lSrcIncome = this.Months[aParams.Month - 1].FindIncome(aParams.IncomeID);

                    if (lSrcIncome != null)
                    {
                      // NdflDicts decides from residentship and rate whether two incomes with the
                      // same code may coexist; only then is a duplicate record offered.
                      bool allowCollisions = NdflDicts.IsIncomingCollisionsAllowed(aParams.Residentship, aParams.Rate);

                      if (allowCollisions)
                      {
                        var lDialogResult = CommonDialogs.MultiChoiceDialog.Execute(new CommonDialogs.MultiChoiceDialog.Options
                        {
                          FormCaption = "Изменение сведений о доходе",
                          Title = "В указанном месяце уже имеется доход с указанным кодом.",
                          PersistentName = "NdflEditIncomeAmbiguityForm",
                          Items = new List<CommonDialogs.MultiChoiceDialog.ChoiceItem>
                            {
                                new CommonDialogs.MultiChoiceDialog.ChoiceItem(){Title = "Заменить имеющуюся информацию о доходе и вычетах новой", Value = 1},
                                new CommonDialogs.MultiChoiceDialog.ChoiceItem(){Title = "Добавить еще одну запись, несмотря на совпадение", Value = 2},
                                new CommonDialogs.MultiChoiceDialog.ChoiceItem(){Title = "Отменить редактирование", Value = 0}
                            },
                          CancelValue = 0,
                          SelectedValue = 1
                        });
                        // 0 cancels; 2 drops the match so a new income is appended below; any
                        // other value, including the preselected 1, keeps the match to be
                        // overwritten.
                        switch (lDialogResult) {
                          case 0: return false;
                          case 2: lSrcIncome = null; break;
                        }
                      }
                      else
                      {
                        // Without the duplicate option the user can only confirm replacement or
                        // cancel.
                        if (!OiDialogs.YesNoMsgBox(
                            "В указанном месяце уже имеется доход с указанным кодом. Заменять имеющуюся информацию о доходе и вычетах указанной?",
                            "Изменение сведений о доходе", MessageBoxDefaultButton.Button1))
                        {
                          return false;
                        }
                      }
                    }

                    aIncome.Parent.RemoveIncome(aIncome); // удаляем старый доход из его parent

                    // Update the Fields of the destination income
                    if (lSrcIncome != null)
                    {
                        lSrcIncome.ID = aParams.IncomeID;
                        lSrcIncome.Sum = aParams.IncomeSum;

                        lSrcIncome.Deducts.Clear(); // remove all old deducts
                    }
                    else
                    {
                        // The new income is linked to the target month both through its Parent and
                        // through the month's list.
                        lSrcIncome = new TIncome(this.Months[aParams.Month - 1]) { ID = aParams.IncomeID, Sum = aParams.IncomeSum };
                        this.Months[aParams.Month - 1].Incomes.Add(lSrcIncome);
                    }

                    // AddDeducts to the destination income
                    foreach (var x in aParams.Deducts)
                        lSrcIncome.Deducts.Add(new TDeduct(lSrcIncome) { ID = x.ID, Sum = x.Sum });
                }

                // Resorting puts the moved or renamed income into ID order within its month.
                Sort();
                Changed();
            }
            finally
            {
                EndUpdate();
            }

            return true;
        }

        #endregion Add Incomes

        /// <summary>
        /// Appends a deduction without checking whether its ID already exists, then sorts and
        /// reports one change; it always returns true.
        /// </summary>
        internal bool PerformAddDeduct(TIncome aIncome, int aDeductID, decimal aDeductSum)
        {
          BeginUpdate();

          aIncome.Deducts.Add(new TDeduct(aIncome) { ID = aDeductID, Sum = aDeductSum }); // add a new deduct

          Sort();
          Changed();
          EndUpdate();

          return true;
        }	

        /// <summary>
        /// Sets rHasIncomeCollision when any selected month already has an income with the
        /// requested ID, and rHasDeductCollision when such an income also has one of the requested
        /// deduction IDs. It returns at the first deduction collision, since both flags are then
        /// final.
        /// </summary>
        private void AddIncomes_HasCollisions(AddIncomesParams aParams, out bool rHasIncomeCollision, out bool rHasDeductCollision)
        {
            rHasIncomeCollision = false;
            rHasDeductCollision = false;
            TIncome lIncome;
            TDeduct lDeduct;
            foreach (var lMonthNum in aParams.Months)
            {
                lIncome = this.Months[lMonthNum - 1].FindIncome(aParams.IncomeID);
                if (lIncome != null)
                {
                    rHasIncomeCollision = true;
                    foreach (var mded in aParams.Deducts)
                    {
                        lDeduct = lIncome.FindDeduct(mded.ID);
                        if (lDeduct != null)
                        {
                            rHasDeductCollision = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes by reference with one immediate or deferred Changed. With a parent, only that
        /// month is searched and the method returns whether or not the income was found there; a
        /// parentless income is looked for in every month. Nothing is reported when it is not
        /// found.
        /// </summary>
        public void RemoveIncome(TIncome aIncome)
        {
            if (aIncome.Parent != null)
            {
                TMonth month = aIncome.Parent;
                for (int i = 0; i < month.Incomes.Count; i++)
                {
                    if (ReferenceEquals(aIncome, month.Incomes[i]))
                    {
                        month.Incomes.RemoveAt(i);
                        Changed();
                        return;
                    }
                }
                return;
            }

            foreach (var month in this.Months)
            {
                for (int i = 0; i < month.Incomes.Count; i++)
                {
                    if (ReferenceEquals(aIncome, month.Incomes[i]))
                    {
                        month.Incomes.RemoveAt(i);
                        Changed();
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// Wraps the removals in one update block, so removing many incomes raises at most one
        /// OnChanged.
        /// </summary>
        public void RemoveIncomes(IEnumerable<TIncome> aIncomes)
        {
            BeginUpdate();
            try
            {
                foreach (var i in aIncomes) RemoveIncome(i);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Same search scheme as RemoveIncome one level deeper: the deduction's own income first,
        /// and every income of every month only when it has no parent.
        /// </summary>
        public void RemoveDeduct(TDeduct aDeduct)
        {
            if (aDeduct.Parent != null)
            {
                TIncome income = aDeduct.Parent;
                for (int i = 0; i < income.Deducts.Count; i++)
                {
                    if (ReferenceEquals(aDeduct, income.Deducts[i]))
                    {
                        income.Deducts.RemoveAt(i);
                        Changed();
                        return;
                    }
                }
                return;
            }

            foreach (var month in this.Months)
            {
                foreach (var income in month.Incomes)
                {
                    for (int i = 0; i < income.Deducts.Count; i++)
                    {
                        if (ReferenceEquals(aDeduct, income.Deducts[i]))
                        {
                            income.Deducts.RemoveAt(i);
                            Changed();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removals share one block, so at most one event results, raised by finally even if an
        /// exception stops the loop midway.
        /// </summary>
        public void RemoveDeducts(IEnumerable<TDeduct> aDeducts)
        {
            BeginUpdate();
            try
            {
                foreach (var i in aDeducts) RemoveDeduct(i);
            }
            finally
            {
                EndUpdate();
            }
        }

        //
        //
        ////////// SUMMARY AMOUNTS ////////////////////////////////////////////////////
        //
        //
        #region Get Total Sums

        public decimal TotalIncomesSum
        {
            get
            {
                // Adds every income Sum across the twelve months; deductions are not subtracted.
                decimal result = decimal.Zero;
                foreach (var month in this.Months)
                {
                    result += month.Incomes.Sum(x => x.Sum);
                }
                return result;
            }
        }

        public decimal TotalDeductsSum
        {
            get
            {
                // Adds every deduction Sum of every income; 0 when there are none.
                decimal result = decimal.Zero;
                foreach (var month in this.Months)
                {
                    foreach (var income in month.Incomes)
                    {
                        result += income.Deducts.Sum(x => x.Sum);
                    }
                }
                return result;
            }
        }

        #endregion Summary Amounts


        /// <summary>
        /// Returns true at the first income whose code NdflDicts rejects for the given
        /// residentship, rate and date, or at the first deduction rejected for its income's code;
        /// deductions are checked against the income ID and date only.
        /// </summary>
        public bool HasDisallowedItems(PfrResidentStatus aResidentship, decimal aRate, DateTime? aDate)
        {
            foreach (var month in this.Months)
            {
                foreach (var income in month.Incomes)
                {
                    if (!NdflDicts.IsIncomeAllowed(income.ID, aResidentship, aRate, aDate, true)) return true;
                    foreach (var deduct in income.Deducts)
                    {
                        if (!NdflDicts.IsMonthDeductAllowed(income.ID, deduct.ID, aDate, true)) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Collects rejected items first and removes them afterwards, because removing from the
        /// lists while enumerating them would make the enumerators throw. Deductions of a rejected
        /// income are not collected, since they go with it. Returns true only when something was
        /// removed.
        /// </summary>
        public bool RemoveDisallowedItems(PfrResidentStatus aResidentship, decimal aRate, DateTime? aDate)
        {

            var rmvIncomes = new List<TIncome>();
            var rmvDeducts = new List<TDeduct>();

            foreach (var month in this.Months)
            {
                foreach (var income in month.Incomes)
                {
                    if (!NdflDicts.IsIncomeAllowed(income.ID, aResidentship, aRate, aDate, true)) { rmvIncomes.Add(income); continue; }
                    foreach (var deduct in income.Deducts)
                    {
                        if (!NdflDicts.IsMonthDeductAllowed(income.ID, deduct.ID, aDate, true)) rmvDeducts.Add(deduct);
                    }
                }
            }

            if (rmvIncomes.Count > 0 || rmvDeducts.Count > 0)
            {
                this.BeginUpdate();
                // Removal through RemoveFromParent does not notify, so Changed is called once
                // inside the block.
                foreach (var x in rmvDeducts) x.RemoveFromParent();
                foreach (var x in rmvIncomes) x.RemoveFromParent();
                this.Changed();
                this.EndUpdate();
                return true;
            }
            return false;
        }


        /// <summary>
        /// Merges each month of aSrc into the same month here, leaving aSrc's months empty. Both
        /// instances are locked, so each raises at most one OnChanged at its EndUpdate, this one
        /// first and aSrc second.
        /// </summary>
        public void MergeFrom(StructuredIncomes aSrc, MergeIncomesParams aOptions)
        {
            this.BeginUpdate();
            aSrc.BeginUpdate();

            var c = this.Months.Length;
            for (int i = 0; i < c; i++)
            {
                this.Months[i].MergeFromMonth(aSrc.Months[i], aOptions);
            }

            this.Changed();
            aSrc.Changed();
            this.EndUpdate();
            aSrc.EndUpdate();
        }

        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            // Feeds the twelve months to the hasher in calendar order.
            const int m = 12;
            for (int i = 0; i < m; i++)
            {
                aHasher.Add((IFieldsHasheable)this.Months[i]);
            }
        }
    }
}
