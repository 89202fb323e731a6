/*
 * Shows a sheet record's structured incomes as a flat, read-only grid with one line per deduction,
 * grouped under the income and month they belong to. Assigning SheetRecord subscribes the control
 * to the incomes model's OnChanged event. Each add, edit or delete confirmed in a dialog changes
 * that model, and the event then calls RebuildList, which rewrites the shared fRows list bound to
 * the grid. RefreshControl recomputes which buttons are enabled from the read-only flag and the
 * current selection after every rebuild, focus change or selection change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	using DrasaVex.Client.Main.Pfr.Dicts;
	using DrasaVex.Client.UserInterface;
	using DrasaVex.Client.UserInterface.Dx;
	using DrasaVex.CoreLib;
	using DrasaVex.Domain.Enums;

	internal partial class NdflIncomesControl: DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Incomes model of the current sheet; the control is subscribed to its OnChanged only
		/// while it is held here, and the subscription is removed when the record changes or in
		/// Dispose.
		/// </summary>
		private StructuredIncomes fIncomes;
		private SheetRec          fSheetRecord;
		private RootRec           fRootRecord;
		private bool              fIsReadOnly;
		/// <summary>
		/// Bound to the grid as its data source; RebuildList reuses the TRow objects already in it
		/// and overwrites their fields rather than recreating the list.
		/// </summary>
		private readonly BindingList<TRow> fRows = new BindingList<TRow>();

		public NdflIncomesControl()
		{
			InitializeComponent();

			// Binding happens before any record is set, so the grid starts empty and the buttons
			// start in the state computed for no selection.
			theList.DataSource = fRows;
			RefreshControl();
		}

		public bool IsReadOnly
		{
			get { return fIsReadOnly; }
			set
			{
				// Refresh only on a real change.
				if (fIsReadOnly != value)
				{
					fIsReadOnly = value;
					RefreshControl();
				}
			}
		}
		public SheetRec SheetRecord
		{
			get { return fSheetRecord; }
			set
			{
				// Detach from the previous model first, so changes to a sheet no longer shown do
				// not rebuild this grid.
				if (fIncomes != null) fIncomes.OnChanged -= fIncomesList_OnChanged;
				//
				fSheetRecord = value;
				//
				if (fSheetRecord != null)
				{
					fRootRecord = fSheetRecord.GetRootRec();
					fIncomes    = fSheetRecord.StructuredIncomes;
				}
				else
				{
					fRootRecord = null;
					fIncomes    = null;
				}
				//
				if (fIncomes != null) fIncomes.OnChanged += fIncomesList_OnChanged;
				//
				RebuildList();
				RefreshControl();
			}
		}

		/// <summary>
		/// Flattens months, then incomes, then deductions into rows. Example: a month with income A
		/// (deductions d1, d2) and income B (no deductions) gives row 0 = month root + A root + d1,
		/// row 1 = A + d2 with no roots, row 2 = B root with Deduct null. Months without incomes
		/// produce no rows.
		/// </summary>
		private void RebuildList()
		{
			// Suspends grid redraws during row-by-row rewriting; the finally block resumes them
			// even if reading the model throws.
			theList.BeginUpdate();
			try
			{
				if (fIncomes != null)
				{
					// Starts at -1 so the first increment gives row 0, and afterwards liRowNum + 1
					// equals the number of rows used; with no incomes it stays -1 and every row is
					// trimmed.
					int liRowNum = -1;
					foreach (var lMonth in fIncomes.Months)
					{
						if (lMonth.Incomes.Count > 0)
						{
							liRowNum++;
							NeedsRowNum(liRowNum);
							//
							fRows[liRowNum].Index        = liRowNum;
							fRows[liRowNum].Month        = lMonth;
							fRows[liRowNum].IsMonthRoot  = true;
							// Reused rows may still hold values from the previous build, so every
							// field is reset here.
							fRows[liRowNum].Income       = null;
							fRows[liRowNum].IsIncomeRoot = false;
							fRows[liRowNum].Deduct       = null;
							//
							var liMonthMonthIsRoot = true;
							foreach (var lIncome in lMonth.Incomes)
							{
								// The first income shares the month's row; each later income opens
								// a new row.
								if (!liMonthMonthIsRoot)
								{
									liRowNum++;
									NeedsRowNum(liRowNum);
									//
									fRows[liRowNum].Index       = liRowNum;
									fRows[liRowNum].Month       = lMonth;
									fRows[liRowNum].IsMonthRoot = false;
								}
								else
									liMonthMonthIsRoot = false;
								//
								fRows[liRowNum].Income       = lIncome;
								fRows[liRowNum].IsIncomeRoot = true;
								fRows[liRowNum].Deduct       = null;
								//
								var liIncomeIsRoot = true;
								// An income without deductions keeps its own row with Deduct null.
								foreach (var lDeduct in lIncome.Deducts)
								{
									if (!liIncomeIsRoot)
									{
										liRowNum++;
										NeedsRowNum(liRowNum);
										//
										fRows[liRowNum].Index        = liRowNum;
										fRows[liRowNum].Month        = lMonth;
										fRows[liRowNum].Income       = lIncome;
										fRows[liRowNum].IsMonthRoot  = false;
										fRows[liRowNum].IsIncomeRoot = false;
									}
									else
										liIncomeIsRoot = false;
									//
									fRows[liRowNum].Deduct = lDeduct;
								}
							} // foreach (var lIncome in lMonth.Incomes)
																					
						} // if (lMonth.Incomes.Count > 0)
					} // foreach (var lMonth in fIncomes.Months)
					//
					while (fRows.Count > liRowNum + 1)
						fRows.RemoveAt(fRows.Count - 1);
				} 
				else
					fRows.Clear();
			}
			finally
			{
				theList.EndUpdate();
			}
			//
			RefreshControl();
		}

		/// <summary>
		/// Appends empty rows until index dRowNum exists; it never removes rows, trimming is done
		/// by RebuildList.
		/// </summary>
		private void NeedsRowNum(int dRowNum)
		{
			while (dRowNum >= fRows.Count)
				fRows.Add(new TRow());
		}

		/// <summary>
		/// Delegates to the sheet record; does nothing when no record is set.
		/// </summary>
		public void CommitEditing()
		{
			if (fSheetRecord != null)
				fSheetRecord.CommitCaches();
		}

		/// <summary>
		/// Add deduction and Edit need exactly one selected row that carries an income. The delete
		/// buttons need at least one selected row holding an income or a deduction. Read-only mode
		/// disables every button, Add income included.
		/// </summary>
		private void RefreshControl()
		{
			var lSelectedOneRow = theListView.IsOneRowSelected();
			var lSelectedRow    = theListView.GetSelectedRowObject() as TRow;
			var lUnitSelected   = IsAnyIncomeSelected();
			var lLineSelected   = IsAnyDeductSelected();
			//
			theAddIncome.Enabled    = !fIsReadOnly;
			theAddDeduct.Enabled    = !fIsReadOnly && lSelectedOneRow && lSelectedRow != null && lSelectedRow.Income != null;
			theEditIncome.Enabled   = !fIsReadOnly && lSelectedOneRow && lSelectedRow != null && lSelectedRow.Income != null;
			theDeleteIncome.Enabled = fIsReadOnly ? false : lUnitSelected;
			theDeleteDeduct.Enabled = fIsReadOnly ? false : lLineSelected;
		}

		private void theAddIncome_Click(object sender, EventArgs e)
		{
			if (fIsReadOnly)
				return;
			//
			if (SheetRecord == null)
				return;
			//
			if (!fRootRecord.ResidentStatus.HasValue)
			{
				OiDialogs.ErrorMsgBox("Укажите статус застрахованного лица (на странице \"Общие сведения\").", null);
				return;
			}
			//
			var lParams = new AddIncomesParams
			{
				Residentship = fRootRecord.ResidentStatus.Denull(),
				Date         = fRootRecord.ReportBegDate,
				Rate         = fSheetRecord.Rate
			};
			// The model changes only if the dialog is confirmed; its OnChanged then rebuilds the
			// grid.
			if (AddIncomesForm.Execute(lParams))
				fIncomes.PerformAddIncomes(lParams);
		}

		private void theListView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
		{
			// Double or further clicks open the editor; a single click only selects.
			if (e.Clicks > 1)
				EditSelectedIncome();
		}

		private void theEditIncome_Click(object sender, EventArgs e)
		{
			EditSelectedIncome();
		}

		/// <summary>
		/// Every row RebuildList builds carries its income, so editing from a deduction row edits
		/// the parent income. The deductions are copied into the parameters as ID and sum pairs,
		/// and the model is updated only after the dialog is confirmed.
		/// </summary>
		private void EditSelectedIncome()
		{
			if (fSheetRecord == null)
				return;
			//
			if (fIsReadOnly) return;
			//
			var lSelectedRow = theListView.GetSelectedRowObject() as TRow;
			if (lSelectedRow == null) return;
			//
			var lParams = new EditIncomeParams
			{
				AllIncomes   = fIncomes,
				Residentship = fRootRecord.ResidentStatus.Denull(),
				Date         = fRootRecord.ReportBegDate,
				Rate         = fSheetRecord.Rate,
				Month        = lSelectedRow.Month.MonthNum,
				IncomeID     = lSelectedRow.Income.ID,
				IncomeSum    = lSelectedRow.Income.Sum
			};
			foreach (var lDeduct in lSelectedRow.Income.Deducts)
			{
				lParams.Deducts.Add(new EditIncomeParams.TDeduct
					{
						ID  = lDeduct.ID,
						Sum = lDeduct.Sum
					});
			}
			//
			if (EditIncomeForm.Execute(lParams))
				fIncomes.PerformEditIncome(lParams, lSelectedRow.Income);
		}

		/// <summary>
		/// The new deduction is attached to the income of the selected row, whichever of that
		/// income's rows is selected.
		/// </summary>
		private void theAddDeduct_Click(object sender, EventArgs e)
		{
			if (fSheetRecord == null)
				return;
			//
			if (fIsReadOnly) return;
			//
			var lSelectedRow = theListView.GetSelectedRowObject() as TRow;
			if (lSelectedRow == null) return;
			//
			var lParams = new AddDeductParams
			{
				Residentship = fRootRecord.ResidentStatus.Denull(),
				Date         = fRootRecord.ReportBegDate,
				Rate         = fSheetRecord.Rate,
				Income       = lSelectedRow.Income
			};
			//
			if (AddDeductForm.Execute(lParams))
				fIncomes.PerformAddDeduct(lSelectedRow.Income, lParams.DeductID, lParams.DeductSum);
		}

		/// <summary>
		/// With one income the prompt shows its code and sum; with several it shows the count using
		/// three plural forms.
		/// </summary>
		private void theDeleteIncome_Click(object sender, EventArgs e)
		{
			if (fSheetRecord == null)
				return;
			//
			if (fIsReadOnly) return;
			//
			var lSelectedUnits = GetSelectedIncomes();
			if (lSelectedUnits.Count == 0) return;
			if (lSelectedUnits.Count == 1)
			{
				var lUnit = lSelectedUnits[0];
				if(!OiDialogs.YesNoMsgBox
					(
						$"Удалить запись о доходе {NdflDicts.IncomeIDToCode(lUnit.ID)} ({Stuff.FineMoneyString(lUnit.Sum, -1000)} руб.){"?"}",
						null,
						MessageBoxDefaultButton.Button1
					))
					return;
				//
				fIncomes.RemoveIncome(lUnit);
			}
			else // lSelectedUnits.Count > 1
			{
				if (!OiDialogs.YesNoMsgBox
					(
						$"Удалить {lSelectedUnits.Count.ToStringWithUnit("запись","записи","записей")} о доходах{"?"}",
						null,
						MessageBoxDefaultButton.Button1
					))
					return;
				//
				fIncomes.RemoveIncomes(lSelectedUnits);
			}
		}

		/// <summary>
		/// Follows the same single-or-many confirmation pattern as income deletion, with deductions
		/// in place of incomes.
		/// </summary>
		private void theDeleteDeduct_Click(object sender, EventArgs e)
		{
			if (fSheetRecord == null)
				return;
			//
			if (fIsReadOnly) return;
			//
			var lSelectedUnits = GetSelectedDeducts();
			if (lSelectedUnits.Count == 0) return;
			if (lSelectedUnits.Count == 1)
			{
				var lUnit = lSelectedUnits[0];
				if(!OiDialogs.YesNoMsgBox
					(
						$"Удалить запись о вычете {NdflDicts.DeductIDToCode(lUnit.ID)} ({Stuff.FineMoneyString(lUnit.Sum, -1000)} руб.){"?"}",
						null,
						MessageBoxDefaultButton.Button1
					))
					return;
				//
				fIncomes.RemoveDeduct(lUnit);
			}
			else // lSelectedUnits.Count > 1
			{
				if (!OiDialogs.YesNoMsgBox
					(
						$"Удалить {lSelectedUnits.Count.ToStringWithUnit("запись","записи","записей")} о вычетах{"?"}",
						null,
						MessageBoxDefaultButton.Button1
					))
					return;
				//
				fIncomes.RemoveDeducts(lSelectedUnits);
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

		private void fIncomesList_OnChanged(object sender,EventArgs e)
		{
			RebuildList();
		}

		/// <summary>
		/// Each deduction occupies exactly one row, so counting rows with a deduction needs no
		/// deduplication.
		/// </summary>
		private int GetSelectedDeductsCount()
		{
			var lSelectedRows = theListView.GetSelectedRows();
			var liCount        = 0;
			foreach (var liSelectedRow in lSelectedRows)
			{
				// Negative handles are skipped; only non-negative handles are looked up as TRow
				// objects.
				if (liSelectedRow >= 0)
				{
					var lRow = theListView.GetRow(liSelectedRow) as TRow;
					if (lRow != null)
					{
						if (lRow.Deduct != null) liCount++;
					}
				}
			}
			return liCount;
		}
		private bool IsAnyDeductSelected()
		{
			var lSelectedRows = theListView.GetSelectedRows();
			foreach (var liSelectedRow in lSelectedRows)
			{
				if (liSelectedRow >= 0)
				{
					var lRow = theListView.GetRow(liSelectedRow) as TRow;
					if (lRow != null)
					{
						if (lRow.Deduct != null)
							return true;
					}
				}
			}
			return false;
		}
		private List<StructuredIncomes.TDeduct> GetSelectedDeducts()
		{
			var lSelectedRows = theListView.GetSelectedRows();
			var lUnits        = new List<StructuredIncomes.TDeduct>();
			foreach (var liSelectedRow in lSelectedRows)
			{
				if (liSelectedRow >= 0)
				{
					var lRow = theListView.GetRow(liSelectedRow) as TRow;
					if (lRow != null)
					{
						if (lRow.Deduct != null)
							lUnits.Add(lRow.Deduct);
					}
				}
			}
			return lUnits;
		}

		private int GetSelectedIncomesCount()
		{
			var lSelectedRows = theListView.GetSelectedRows();
			var liCount        = 0;
			var lIncomes       = new HashSet<string>();
			foreach (var liSelectedRow in lSelectedRows)
			{
				if (liSelectedRow >= 0)
				{
					var lRow = theListView.GetRow(liSelectedRow) as TRow;
					if (lRow != null)
					{
						if (lRow.Income != null)
						{
							// The key joins month number and income ID, e.g. month 3 and income 7
							// give "3_7", so several selected rows of the same income count once.
							var lsUniqIncomePath = lRow.Month.MonthNum.ToString()+"_"+lRow.Income.ID.ToString();
							if (lIncomes.Add(lsUniqIncomePath))
								liCount++;
						}
					}
				}
			}
			return liCount;
		}
		private bool IsAnyIncomeSelected()
		{
			var lSelectedRows = theListView.GetSelectedRows();
			foreach (var liSelectedRow in lSelectedRows)
			{
				if (liSelectedRow >= 0)
				{
					var lRow = theListView.GetRow(liSelectedRow) as TRow;
					if (lRow != null)
					{
						if (lRow.Income != null) 
							return true;
					}
				}
			}
			return false;
		}

		private List<StructuredIncomes.TIncome> GetSelectedIncomes()
		{
			var lSelectedRows = theListView.GetSelectedRows();
			var lUnits         = new List<StructuredIncomes.TIncome>();
			var lIncomes       = new HashSet<string>();
			foreach (var liSelectedRow in lSelectedRows)
			{
				if (liSelectedRow >= 0)
				{
					var lRow = theListView.GetRow(liSelectedRow) as TRow;
					if (lRow != null)
					{
						if (lRow.Income != null)
						{
							var lsUniqIncomePath = lRow.Month.MonthNum.ToString()+"_"+lRow.Income.ID.ToString();
							if (lIncomes.Add(lsUniqIncomePath))
								lUnits.Add(lRow.Income);
						}
					}
				}
			}
			return lUnits;
		}

		/// <summary>
		/// One grid line. IsMonthRoot and IsIncomeRoot mark the first line of a month and of an
		/// income; only those lines show the month or income cells.
		/// </summary>
		internal class TRow
		{
			private static readonly string[] cMonthNames = new[]
				{
					"01 - Янв",
					"02 - Фев",
					"03 - Мар",
					"04 - Апр",
					"05 - Май",
					"06 - Июн",
					"07 - Июл",
					"08 - Авг",
					"09 - Сен",
					"10 - Окт",
					"11 - Ноя",
					"12 - Дек"
				};

			public int                              Index;
			public StructuredIncomes.TMonth         Month;
			public StructuredIncomes.TIncome        Income;
			public StructuredIncomes.TDeduct        Deduct;
			public bool                             IsMonthRoot;
			public bool                             IsIncomeRoot;

			/// <summary>
			/// Joins the income and deduction IDs with underscores, using empty parts where either
			/// is missing.
			/// </summary>
			public string PersistentID
			{
				get
				{
					if (Income != null && Deduct != null)
						return "_" + Income.ID.ToString() + "_" + Deduct.ID.ToString();
					else if (Income != null)
						return "_" + Income.ID.ToString();
					else if (Deduct != null)
						return "__" + Deduct.ID.ToString();
					else
						return "__";
				}
			}

			public string MonthName
			{
				// Text appears only on a month's first line, and only when the line has an income.
				get {return Income != null && IsMonthRoot ? MonthNumToMonthName(Month.MonthNum) : "";}
			}

			public string IncomeCode
			{
				get { return Income != null && IsIncomeRoot ? NdflDicts.IncomeIDToCode(Income.ID) : "";}
			}

			public decimal? IncomeSum
			{
				// Null instead of zero keeps the sum cell blank on continuation lines.
				get { return Income != null && IsIncomeRoot ? Income.Sum : default(decimal?); }
			}

			public string DeductCode
			{
				get { return Deduct != null ? NdflDicts.DeductIDToCode(Deduct.ID) : ""; }
			}

			public decimal? DeductSum
			{
				get { return Deduct != null ? Deduct.Sum : default(decimal?); }
			}

			/// <summary>
			/// Maps 1..12 to entry aNum - 1, e.g. 3 gives the third entry; any other value gives an
			/// empty string.
			/// </summary>
			public static string MonthNumToMonthName(int aNum)
			{
				return 1 <= aNum && aNum <= 12 ? cMonthNames[aNum-1] : "";
			}
		}
	}
}
