/*
 * Keeps a year of income entries as twelve month buckets, each holding incomes that in turn hold
 * deductions, with back-references from every child to its owner. Data enters from and leaves for
 * a flat IncomesList through LoadFromIncomesList and SaveToIncomesList, and it changes through
 * commands for adding, editing, removing, filtering and merging. Several of these commands ask the
 * user how to handle an income code that already exists in a month. Every public mutation reports
 * through OnChanged, and a nesting counter (BeginUpdate/EndUpdate) turns many changes into a
 * single notification.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Crypto;
	using DrasaVex.Domain.Enums;
	using DrasaVex.Client.Main.Common.CommonDialogs;
	using DrasaVex.Client.Main.Pfr.Dicts;
	using DrasaVex.Client.UserInterface;

	class StructuredIncomes : IFieldsHasheable
	{
		/// <summary>
		/// Raised right away by Changed when no update lock is held; otherwise it is raised once,
		/// when the outermost EndUpdate releases the lock.
		/// </summary>
		public event EventHandler OnChanged;

		/// <summary>
		/// Slot i holds month i + 1, so callers index with a 1-based month minus one. The
		/// constructor fills all twelve slots and clearing never replaces them, so no slot is ever
		/// null.
		/// </summary>
		public readonly TMonth[] Months = new TMonth[12];

		public StructuredIncomes()
		{
			for (int i = 0; i < Months.Length; i++)
			{
				Months[i] = new TMonth(this, i + 1);
			}
		}
		
		public void Sort()
		{
			// The lock makes the twelve per-month sorts plus the Changed call produce a single
			// notification.
			BeginUpdate();
			foreach (TMonth month in Months)
			{
				month.Sort();
			}
			Changed();
			EndUpdate();
		}

		public void Clear()
		{
			BeginUpdate();
			foreach (TMonth month in Months)
			{
				// Only the income lists are emptied; the TMonth objects stay, so references to
				// them remain valid.
				month.Incomes.Clear();
			}
			Changed();
			EndUpdate();
		}

		/// <summary>
		/// Yields lazily, month 1 to 12 and each month in list order; SaveToIncomesList relies on
		/// this order to line up its indices.
		/// </summary>
		public IEnumerable<TIncome> AllIncomes()
		{
			foreach (TMonth month in Months)
			{
				foreach (TIncome inc in month.Incomes)
				{
					yield return inc;
				}
			}
		}

		public int AllIncomesCount()
		{
			int result = 0;
			for (int i = 0; i < 12; i++)
			{
				result += Months[i].Incomes.Count;
			}
			return result;
		}

		public Boolean HasAnyIncome()
		{
			for (int i = 0; i < 12; i++)
			{
				if (Months[i].Incomes.Any())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// aMonth is 1-based, so a value outside 1..12 throws IndexOutOfRangeException. The new
		/// income has ID 0 and Sum 0, and no Changed is raised.
		/// </summary>
		public TIncome AddIncome(int aMonth)
		{
			TIncome inc = new TIncome(Months[aMonth - 1]);
			Months[aMonth - 1].Incomes.Add(inc);
			return inc;
		}

		public void LoadFromIncomesList(IncomesList aSrc)
		{
			BeginUpdate();
			// Clear calls Changed under the outer lock, which only sets the pending flag. The
			// whole reload therefore raises OnChanged once, at EndUpdate, even when aSrc is empty.
			Clear();
			foreach (var inc in aSrc)
			{
				// Entries whose month is outside 1..12 are skipped without notice.
				if (inc.Month >= 1 && inc.Month <= 12)
				{
					var sinc = new TIncome(Months[inc.Month - 1])
					{
						ID = inc.IncomeID,
						Sum = inc.Sum
					};
					Months[inc.Month - 1].Incomes.Add(sinc);
					foreach (var deduct in inc.Deducts)
					{
						sinc.Deducts.Add(new TDeduct(sinc)
						{
							ID = deduct.DeductID,
							Sum = deduct.Sum
						});
					}
				}
			}
			EndUpdate();
		}

		/// <summary>
		/// Flattens the tree in AllIncomes order. Example: two incomes in month 1 and one in month
		/// 3 fill aDest[0] and aDest[1] with month 1 and aDest[2] with month 3. The month comes
		/// from each income's parent, and no Changed is raised.
		/// </summary>
		public void SaveToIncomesList(IncomesList aDest)
		{
			aDest.SetCount(AllIncomesCount());
			int i = -1;
			int j;
			foreach (TIncome sinc in AllIncomes())
			{
				i++;
				var inc = aDest[i];
				inc.Month = sinc.Parent.MonthNum;
				inc.IncomeID = sinc.ID;
				inc.Sum = sinc.Sum;
				inc.Deducts.SetCount(sinc.Deducts.Count);
				j = -1;
				foreach (var deduct in sinc.Deducts)
				{
					j++;
					var mdeduct = inc.Deducts[j];
					mdeduct.DeductID = deduct.ID;
					mdeduct.Sum = deduct.Sum;
				}
			}
		}

		public void BeginUpdate()
		{
			// Nested callers are allowed; notifications stay deferred until every BeginUpdate has
			// a matching EndUpdate.
			fUpdateLockCount++;
		}

		public void EndUpdate()
		{
			fUpdateLockCount--;
			// The pending flag is reset before the event is raised, so a handler that takes and
			// releases the lock itself does not raise it again.
			if (fUpdateLockCount == 0 && fPendingChangedNotificationNeed)
			{
				fPendingChangedNotificationNeed = false;
				RaiseOnChanged();
			}
		}

		/// <summary>
		/// Example: RemoveIncomes over three items calls Changed three times inside its lock, and
		/// this sets the pending flag each time, so OnChanged fires once.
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
			// The delegate is read once, so a handler that unsubscribes between the null check and
			// the call cannot leave a null to invoke.
			EventHandler handler = OnChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Shared by BeginUpdate, EndUpdate and Changed: the lock depth, and whether a Changed call
		/// arrived while the depth was above zero.
		/// </summary>
		private int fUpdateLockCount;
		private Boolean fPendingChangedNotificationNeed;

		public Decimal TotalIncomesSum {
			get {
				decimal result = 0;
				foreach (TMonth mth in Months)
				{
					result += mth.Incomes.Sum(x => x.Sum);
				}
				return result;
			}
		}

		public Decimal TotalDeductsSum {
			get {
				decimal result = 0;
				foreach (TMonth mth in Months)
				{
					foreach (TIncome inc in mth.Incomes)
					{
						result += inc.Deducts.Sum(x => x.Sum);
					}
				}
				return result;
			}
		}

		public void RemoveIncome(TIncome aIncome)
		{
			// When the parent is known, only that month is searched. Otherwise all twelve months
			// are scanned. The match is by reference, so another income with the same ID and Sum
			// is left in place. If nothing matches, nothing changes and no Changed is raised.
			if (aIncome.Parent != null)
			{
				TMonth mth = aIncome.Parent;
				for (int i = 0; i < mth.Incomes.Count; i++)
				{
					if (ReferenceEquals(aIncome, mth.Incomes[i]))
					{
						mth.Incomes.RemoveAt(i);
						Changed();
						return;
					}
				}
			}
			else
			{
				foreach (TMonth mth in Months)
				{
					for (int i = 0; i < mth.Incomes.Count; i++)
					{
						if (ReferenceEquals(aIncome, mth.Incomes[i]))
						{
							mth.Incomes.RemoveAt(i);
							Changed();
							return;
						}
					}
				}
			}
		}

		public void RemoveIncomes(IEnumerable<TIncome> aIncomes)
		{
			// The try/finally keeps the lock balanced if a removal throws, so later notifications
			// are not suppressed for good.
			BeginUpdate();
			try
			{
				foreach (TIncome inc in aIncomes)
				{
					RemoveIncome(inc);
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		public void RemoveDeduct(TDeduct aDeduct)
		{
			// Same lookup as RemoveIncome, one level down: the parent income first, then every
			// income of every month.
			if (aDeduct.Parent != null)
			{
				TIncome inc = aDeduct.Parent;
				for (int j = 0; j < inc.Deducts.Count; j++)
				{
					if (ReferenceEquals(aDeduct, inc.Deducts[j]))
					{
						inc.Deducts.RemoveAt(j);
						Changed();
						return;
					}
				}
			}
			else
			{
				foreach (TMonth mth in Months)
				{
					foreach (TIncome inc in mth.Incomes)
					{
						for (int j = 0; j < inc.Deducts.Count; j++)
						{
							if (ReferenceEquals(aDeduct, inc.Deducts[j]))
							{
								inc.Deducts.RemoveAt(j);
								Changed();
								return;
							}
						}
					}
				}
			}
		}

		public void RemoveDeducts(IEnumerable<TDeduct> aDeducts)
		{
			BeginUpdate();
			try
			{
				foreach (TDeduct ded in aDeducts)
				{
					RemoveDeduct(ded);
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Adds one income code with its deductions to every month in aParams.Months. Returns false
		/// when the user cancels or picks a "don't change" option, and in that case nothing has
		/// been modified.
		/// </summary>
		public Boolean PerformAddIncomes(AddIncomesParams aParams)
		{
			Boolean hasIncCollision;
			Boolean hasDedCollision;
			AddIncomes_HasCollisions(aParams, out hasIncCollision, out hasDedCollision);
			// The collision check covers the same months as the loop below. So without an income
			// collision, every month takes the "not found" branch and the ambiguity options are
			// never read.
			if (hasIncCollision)
			{
				Boolean resultOk = AddIncomesAmbiguityForm.Execute(aParams, hasIncCollision, hasDedCollision);
				if (!resultOk)
				{
					return false;
				}
				if (aParams.AmbigIncome == EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList)
				{
					return false;
				}
				if (hasDedCollision && aParams.AmbigDeduct == EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList)
				{
					return false;
				}
			}

			// From here on the months are changed; the lock batches all edits into one
			// notification.
			BeginUpdate();
			try
			{
				foreach(int mth in aParams.Months)
				{
					TMonth srcMonth = Months[mth - 1];
					// FindIncome returns the first income with that code, so with earlier
					// force-appends only the first duplicate is updated.
					TIncome inc = srcMonth.FindIncome(aParams.IncomeID);
					if (inc == null)
					{
						// Просто добавляем новую запись
						inc = new TIncome(srcMonth)
						{
							ID = aParams.IncomeID,
							Sum = aParams.IncomeSum
						};
						srcMonth.Incomes.Add(inc);
						// Вычеты просто добавляются
						foreach (var x in aParams.Deducts)
							inc.Deducts.Add(new TDeduct(inc)
							{
								ID = x.ID,
								Sum = x.Sum
							});
						continue;
					}
					// Дальше работаем с Income, найденным в srcMonth.FindIncome(aParams.IncomeID); 
					switch (aParams.AmbigIncome)
					{
						// The new record starts without deductions. FindDeduct then finds none on
						// it, so the code below adds every requested deduction unless the
						// deduction list is replaced.
						case EnAddIncomeAbigutyActionForIncome.ForceAppend:
							inc = new TIncome(srcMonth) { 
								ID = aParams.IncomeID, 
								Sum = aParams.IncomeSum
							};
							srcMonth.Incomes.Add(inc);
							break;
						case EnAddIncomeAbigutyActionForIncome.ReplaceSum:
							inc.Sum = aParams.IncomeSum;
							break;
						// Example: an existing Sum of 1000 and an IncomeSum of 250 give 1250.
						case EnAddIncomeAbigutyActionForIncome.AddSum:
							inc.Sum += aParams.IncomeSum;
							break;
						case EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList:
							continue;
					}
					if (aParams.AmbigDeduct == EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList)
					{
						// Не важно, была запись или сейчас создана - в следующих случаях одинаково
						inc.Deducts.Clear();
						foreach (var x in aParams.Deducts)
							inc.Deducts.Add(new TDeduct(inc) {
								ID = x.ID,
								Sum = x.Sum
							});
						continue;
					}
					if (hasDedCollision && aParams.AmbigDeduct == EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList
						&& aParams.Deducts.Any(x => inc.FindDeduct(x.ID) != null))
					{
						// Вычет уже есть в доходе - список вычетов не меняем
						continue;
					}
					// Each requested deduction is matched by code on the target income: new codes
					// are appended, and existing ones follow the AmbigDeduct choice.
					foreach (var x in aParams.Deducts)
					{
						var ded = inc.FindDeduct(x.ID);
						if (ded == null)
						{
							// Добавляем новый вычет в доход
							inc.Deducts.Add(new TDeduct(inc)
							{
								ID = x.ID,
								Sum = x.Sum
							});
						}
						else
						{
							switch (aParams.AmbigDeduct)
							{
								case EnAddIncomeAbigutyActionForDeduct.DontChangeSum:
									// Вообще ничего не делаем с этим вычетом
									break;
								case EnAddIncomeAbigutyActionForDeduct.ForceAppend:
									// Добавляем новый вычет в доход
									inc.Deducts.Add(new TDeduct(inc)
									{
										ID = x.ID,
										Sum = x.Sum
									});
									break;
								case EnAddIncomeAbigutyActionForDeduct.ReplaceSum:
									// Изменяем сумму вычета
									ded.Sum = x.Sum;
									break;
								case EnAddIncomeAbigutyActionForDeduct.AddSum:
									// Изменяем сумму вычета
									ded.Sum += x.Sum;
									break;
							}
						}
					}
				}

				// Sorting brings force-appended records into code order; Changed is then deferred
				// until the finally block.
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
		/// Applies an edit dialog's result to aIncome. When the month or code changes to a pair
		/// that already exists, the user chooses to replace, duplicate or cancel. Returns false on
		/// cancel.
		/// </summary>
		internal Boolean PerformEditIncome(EditIncomeParams aParams, TIncome aIncome)
		{
			TIncome existingIncome = null;
			BeginUpdate();
			try
			{
				// Month and code unchanged: the record is overwritten in place, and its deduction
				// list is replaced entirely.
				if (aParams.Month == aIncome.Parent.MonthNum && aParams.IncomeID == aIncome.ID)
				{
					// Редактирование без изменения месяца/кода - просто заменим содержимое элемента
					aIncome.ID = aParams.IncomeID;
					aIncome.Sum = aParams.IncomeSum;
					aIncome.Deducts.Clear();
					foreach (var x in aParams.Deducts)
						aIncome.Deducts.Add(new TDeduct(aIncome)
						{
							ID = x.ID,
							Sum = x.Sum
						});
				}
				else
				{
					// Month or code changed: look for a different record with the new code in the
					// target month.
					existingIncome = Months[aParams.Month - 1].FindIncome(aParams.IncomeID);

					if (existingIncome != null)
					{
						// When collisions are allowed, a three-way choice is offered. Otherwise
						// only replace or cancel is offered.
						Boolean isIncomingCollissionsAllowed = NdflDicts.IsIncomingCollisionsAllowed(aParams.Residentship, aParams.Rate);
						if (isIncomingCollissionsAllowed)
						{
							int res = MultiChoiceDialog.Execute(
								new MultiChoiceDialog.Options
								{
									FormCaption = "Изменение сведений о доходе",
									Title = "В указанном месяце уже имеется доход с указанным кодом.",
									PersistentName = "NdflEditIncomeAmbiguityForm",
									Items = new List<MultiChoiceDialog.ChoiceItem>
									{
										new MultiChoiceDialog.ChoiceItem
										{
											Title = "Заменить имеющуюся информацию о доходе и вычетах новой",
											Value = 1
										},
										new MultiChoiceDialog.ChoiceItem
										{
											Title = "Добавить еще одну запись, несмотря на совпадение",
											Value = 2
										},
										new MultiChoiceDialog.ChoiceItem
										{
											Title = "Отменить редактирование",
											Value = 0
										},
									},
									CancelValue = 0,
									SelectedValue = 1
								});
							// Value 1, or any other value except 0 and 2, keeps existingIncome so
							// it is overwritten below.
							switch (res)
							{
								case 0:
									// Returning inside try still runs the finally EndUpdate.
									// Nothing has been modified and no Changed was called, so no
									// event fires.
									return false;
								case 2:
									existingIncome = null;
									break;
							}
						}
						else
						{
							if (!OiDialogs.YesNoMsgBox("В указанном месяце уже имеется доход с указанным кодом. Заменять имеющуюся информацию о доходе и вычетах указанной?", "Изменение сведений о доходе", MessageBoxDefaultButton.Button1))
							{
								return false;
							}
						}
					}

					// Detaches the edited record from its old month by reference, without raising
					// Changed. Changed is called after the sort.
					aIncome.Parent.RemoveIncome(aIncome);
					if (existingIncome != null)
					{
						// Заменим содержимое элемента
						existingIncome.ID = aParams.IncomeID;
						existingIncome.Sum = aParams.IncomeSum;
						existingIncome.Deducts.Clear();
					}
					else
					{
						// Создаем новый элемент
						existingIncome = new TIncome(Months[aParams.Month - 1])
						{
							ID = aParams.IncomeID,
							Sum = aParams.IncomeSum
						};
						Months[aParams.Month - 1].Incomes.Add(existingIncome);
					}
					foreach (var x in aParams.Deducts)
						existingIncome.Deducts.Add(new TDeduct(existingIncome)
						{
							ID = x.ID,
							Sum = x.Sum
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
		/// Always returns true; the lock makes Sort and Changed raise a single event.
		/// </summary>
		internal Boolean PerformAddDeduct(TIncome aIncome,
			Int32 aDeductID, Decimal aDeductSum)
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
		/// Sets income collision when any target month holds aParams.IncomeID. It stops at the
		/// first month where one of the requested deduction codes also exists, so a deduction
		/// collision always implies an income collision.
		/// </summary>
		private void AddIncomes_HasCollisions(AddIncomesParams aParams,
			out Boolean rHasIncomeCollision, out Boolean rHasDeductCollision)
		{
			rHasIncomeCollision = false;
			rHasDeductCollision = false;
			TIncome sincome;
			TDeduct sdeduct;
			foreach (var month in aParams.Months)
			{
				sincome = Months[month - 1].FindIncome(aParams.IncomeID);
				if (sincome != null)
				{
					rHasIncomeCollision = true;
					foreach (var mdeduct in aParams.Deducts)
					{
						sdeduct = sincome.FindDeduct(mdeduct.ID);
						if (sdeduct != null)
						{
							rHasDeductCollision = true;
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Вычисление наличия в структуре запрещенных кодов дохода или кодов вычетов для каждого месяца
		/// (с учетом статуса резидентности и ставки и даты)
		/// </summary>
		public Boolean HasDisallowedItems(PfrResidentStatus aResidentship, Decimal aRate, DateTime? aDate)
		{
			foreach (TMonth mth in Months)
			{
				foreach (TIncome sinc in mth.Incomes)
				{
					// Returns at the first disallowed item. The deduction check depends on the
					// income code and the date, not on the residentship or the rate.
					if (!NdflDicts.IsIncomeAllowed(sinc.ID, aResidentship, aRate, aDate, true))
					{
						return true;
					}
					foreach (TDeduct sded in sinc.Deducts)
					{
						if (!NdflDicts.IsMonthDeductAllowed(sinc.ID, sded.ID, aDate, true))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Удаление из структуры запрещенных кодов дохода или кодов вычетов для каждого месяца 
		/// (с учетом статуса резидентности и ставки и даты)
		/// </summary>
		/// <returns>Были ли удаления</returns>
		public Boolean RemoveDisallowedItems(PfrResidentStatus aResidentship, Decimal aRate, DateTime? aDate)
		{
			// Items are gathered first and removed afterwards, because removing from a List while
			// a foreach runs over it throws InvalidOperationException.
			List<TIncome> lstIncomes = new List<TIncome>();
			List<TDeduct> lstDeducts = new List<TDeduct>();
			foreach (TMonth mth in Months)
			{
				foreach (TIncome sinc in mth.Incomes)
				{
					// The deductions of a disallowed income are not examined, since the whole
					// income is removed with them.
					if (!NdflDicts.IsIncomeAllowed(sinc.ID, aResidentship, aRate, aDate, true))
					{
						lstIncomes.Add(sinc);
					}
					else
					{
						foreach (TDeduct sded in sinc.Deducts)
						{
							if (!NdflDicts.IsMonthDeductAllowed(sinc.ID, sded.ID, aDate, true))
							{
								lstDeducts.Add(sded);
							}
						}
					}
				}
			}
			if (lstIncomes.Count > 0 || lstDeducts.Count > 0)
			{
				BeginUpdate();
				// Deductions are removed before incomes. The RemoveFromParent calls raise no
				// events, so the single Changed below covers them all.
				foreach (var ded in lstDeducts)
				{
					ded.RemoveFromParent();
				}
				foreach (var inc in lstIncomes)
				{
					inc.RemoveFromParent();
				}
				Changed();
				EndUpdate();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Moves or merges every source month into the month with the same index. Afterwards the
		/// source months are empty and both objects raise OnChanged once.
		/// </summary>
		public void MergeFrom(StructuredIncomes aSrc, MergeIncomesParams aOptions)
		{
			BeginUpdate();
			aSrc.BeginUpdate();
			for (int i = 0, cnt = Months.Length; i < cnt; i++)
			{
				Months[i].MergeFromMonth(aSrc.Months[i], aOptions);
			}
			Changed();
			aSrc.Changed();
			EndUpdate();
			aSrc.EndUpdate();
		}

		/// <summary>
		/// Feeds the twelve months to the hasher in month order; each month adds its number and its
		/// incomes, and each income adds its ID, Sum and deductions.
		/// </summary>
		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
		{
			for (int i = 0; i < 12; i++)
			{
				aHasher.Add(Months[i]);
			}
		}

		/// <summary>
		/// A deduction: a code and an amount, plus a link to the income that owns it.
		/// </summary>
		internal class TDeduct : IFieldsHasheable
		{
			private TIncome fParent;
			public TIncome Parent
			{
				get { return fParent; }
			}
			public StructuredIncomes Root
			{
				// Walks deduction to income to month to root.
				get { return fParent.Parent.Parent; }
			}
			public Int32 ID;
			public Decimal Sum;

			public TDeduct(TIncome aParent)
			{
				fParent = aParent;
			}

			/// <summary>
			/// Copies ID and Sum from aSrcDeduct but attaches the copy to aParent; the copy is not
			/// added to any list.
			/// </summary>
			public TDeduct(TIncome aParent, TDeduct aSrcDeduct)
			{
				fParent = aParent;
				ID = aSrcDeduct.ID;
				Sum = aSrcDeduct.Sum;
			}

			public void RemoveFromParent()
			{
				// Goes through TIncome.RemoveDeduct, which raises no Changed.
				fParent.RemoveDeduct(this);
			}

			internal void SetParent(TIncome aNewParent)
			{
				fParent = aNewParent;
			}

			void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
			{
				aHasher.Add(ID);
				aHasher.Add(Sum);
			}
		}

		/// <summary>
		/// An income record in one month: a code, an amount, and the deductions it owns.
		/// </summary>
		internal class TIncome : IFieldsHasheable
		{
			private TMonth fParent;
			public TMonth Parent
			{
				get { return fParent; }
			}
			public StructuredIncomes Root
			{
				get { return Parent.Parent; }
			}
			public Int32 ID;
			public Decimal Sum;
			public readonly List<TDeduct> Deducts = new List<TDeduct>();

			public TIncome(TMonth aParent)
			{
				fParent = aParent;
			}

			internal void SetParent(TMonth aNewParent)
			{
				fParent = aNewParent;
			}

			public void Sort()
			{
				// Orders deductions by code through SortUtils.Compare.
				Deducts.Sort((x, y) => SortUtils.Compare(x.ID, y.ID, false));
			}

			public Boolean HasDeduct(Int32 aDeductID)
			{
				return Deducts.Any(x => x.ID == aDeductID);
			}

			public TDeduct FindDeduct(Int32 aDeductID)
			{
				// Returns the first deduction with that code, or null when there is none.
				return Deducts.FirstOrDefault(x => x.ID == aDeductID);
			}

			public TDeduct AddDeduct()
			{
				TDeduct result = new TDeduct(this);
				Deducts.Add(result);
				return result;
			}

			public TDeduct AddDeduct(Int32 aDeductID, Decimal aSum)
			{
				TDeduct result = new TDeduct(this)
				{
					ID = aDeductID,
					Sum = aSum
				};
				Deducts.Add(result);
				return result;
			}

			public TDeduct AddDeduct(TDeduct aSrcDeduct)
			{
				// Adds a copy of aSrcDeduct, so the source deduction stays with its own income.
				TDeduct result = new TDeduct(this, aSrcDeduct);
				Deducts.Add(result);
				return result;
			}

			public void RemoveFromParent()
			{
				fParent.RemoveIncome(this);
			}

			/// <summary>
			/// Matches by reference and removes only the first match. It raises no Changed, so
			/// callers on the root must call Changed themselves.
			/// </summary>
			public void RemoveDeduct(TDeduct aDeduct)
			{
				for (int i = 0; i < Deducts.Count; i++)
				{
					if (ReferenceEquals(aDeduct, Deducts[i]))
					{
						Deducts.RemoveAt(i);
						return;
					}
				}
			}

			/// <summary>
			/// Detaches the deduction from its current owner, re-parents it, then appends it, so
			/// the object belongs to exactly one income's list.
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
			/// Adds the source amount to this income. With MergeMDeducts, deductions with the same
			/// code are summed (100 + 40 gives 140) and new codes are appended. Without it, every
			/// source deduction is appended as a new entry.
			/// </summary>
			public void MergeFromIncome(TIncome aSrc, MergeIncomesParams aOptions, Boolean aRemoveSource)
			{
				Sum += aSrc.Sum;
				if (aSrc.Deducts.Count > 0)
				{
					if (aOptions.MergeMDeducts)
					{
						TDeduct md;
						foreach (TDeduct mdSrc in aSrc.Deducts)
						{
							md = FindDeduct(mdSrc.ID);
							if (md != null)
							{
								md.Sum = md.Sum + mdSrc.Sum;
							}
							else
							{
								AddDeduct(mdSrc.ID, mdSrc.Sum);
							}
						}
					}
					else
					{
						foreach (TDeduct mdSrc in aSrc.Deducts)
						{
							AddDeduct(mdSrc.ID, mdSrc.Sum);
						}
					}
				}
				if (aRemoveSource)
				{
					aSrc.RemoveFromParent();
				}
			}

			/// <summary>
			/// Copies the code, the amount and every deduction under aNewParent, but does not add
			/// the result to that month's list.
			/// </summary>
			public TIncome Duplicate(TMonth aNewParent)
			{
				TIncome result = new TIncome(aNewParent)
				{
					ID = ID,
					Sum = Sum
				};
				foreach (TDeduct mdedSrc in Deducts)
				{
					result.AddDeduct(mdedSrc);
				}
				return result;
			}

			void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
			{
				aHasher.Add(ID);
				aHasher.Add(Sum);
				aHasher.Add(Deducts);
			}

			/// <summary>
			/// Returns 0 when there are no deductions.
			/// </summary>
			public decimal DeductsSum()
			{
				decimal result = 0;
				foreach (TDeduct sded in Deducts)
				{
					result += sded.Sum;
				}
				return result;
			}
		}

		/// <summary>
		/// One month bucket: its 1-based number, its owner, and its list of incomes.
		/// </summary>
		internal class TMonth : IFieldsHasheable
		{
			public readonly int MonthNum;
			public readonly StructuredIncomes Parent;

			public StructuredIncomes Root
			{
				get { return Parent; }
			}
			public readonly List<TIncome> Incomes = new List<TIncome>();

			public TMonth(StructuredIncomes aParent, int aMonthNum)
			{
				Parent = aParent;
				MonthNum = aMonthNum;
			}

			public void Sort()
			{
				// Incomes are ordered by code, then each income sorts its own deductions.
				Incomes.Sort((x, y) => SortUtils.Compare(x.ID, y.ID, false));
				foreach (TIncome sinc in Incomes)
				{
					sinc.Sort();
				}
			}

			public Boolean HasIncome(Int32 aIncomeID)
			{
				return Incomes.Any(x => x.ID == aIncomeID);
			}

			public TIncome FindIncome(Int32 aIncomeID)
			{
				return Incomes.FirstOrDefault(x => x.ID == aIncomeID);
			}

			public void RemoveIncome(TIncome aIncome)
			{
				for (int i = 0; i < Incomes.Count; i++)
				{
					if (ReferenceEquals(aIncome, Incomes[i]))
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
			/// With aIndex set, the income is removed from its old month by position, which skips
			/// the reference search. Otherwise RemoveFromParent finds it by reference.
			/// </summary>
			private void MoveIncomeFromAnotherParent(TIncome aIncome, int aIndex = -1)
			{
				if (aIncome.Parent != null)
				{
					if (aIndex >= 0)
					{
						aIncome.Parent.RemoveIncomeAt(aIndex);
					}
					else
					{
						aIncome.RemoveFromParent();
					}
				}
				aIncome.SetParent(this);
				Incomes.Add(aIncome);
			}

			public void MergeFromMonth(TMonth aSrcMonth, MergeIncomesParams aOptions)
			{
				TIncome inc = null;
				TIncome sincSrc;
				Boolean removeSrcIncome = false;
				for (int i = 0; i < aSrcMonth.Incomes.Count; i++)
				{
					sincSrc = aSrcMonth.Incomes[i];
					inc = null;
					// Only with MergeIncomes are records with the same code combined. Otherwise
					// every source income is appended as a separate record.
					if (aOptions.MergeIncomes)
					{
						inc = FindIncome(sincSrc.ID);
					}
					if (inc != null)
					{
						inc.MergeFromIncome(sincSrc, aOptions, removeSrcIncome);
					}
					else if (removeSrcIncome)
					{
						MoveIncomeFromAnotherParent(sincSrc, i);
						// The removal at i shifts the next source income into slot i, so the index
						// is stepped back to visit it.
						i--;
					}
					else
					{
						sincSrc.SetParent(this);
						// The source income object is re-parented and shared, not copied. Source
						// incomes are added here in turn, so with MergeIncomes a later source
						// income with the same code merges into the one added just before it.
						Incomes.Add(sincSrc);
					}
				}
				if (!removeSrcIncome)
				{
					// Every source income has been re-parented here or merged, so the source list
					// is emptied and no TIncome stays listed in two months.
					aSrcMonth.ClearIncomes();
				}
			}

			public Boolean dRemoveSrcIncome { get; set; }

			void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
			{
				aHasher.Add(MonthNum);
				aHasher.Add(Incomes);
			}
		}
	}
}
