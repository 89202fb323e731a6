/*
 * Shows the month, income and deduction structure of a sheet record as flat grid rows, and lets
 * the user add, edit and delete incomes and deductions. Assigning SheetRecord subscribes to the
 * incomes object's OnChanged event, and RebuildList then flattens months, incomes and deductions
 * into reused TRow objects kept in fRows, which the grid is bound to. The button handlers open a
 * dialog and pass its result to the incomes object's Perform or Remove methods. They do not
 * rebuild the grid themselves; the grid is rebuilt only when OnChanged fires. RefreshControl
 * enables the buttons from the read-only flag and the current selection.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
	//------------------------------------------------------------------------------
	partial class NdflIncomesControl : DevExpress.XtraEditors.XtraUserControl
	{
		public NdflIncomesControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The grid is bound once to this BindingList, and later rebuilds change that same list
			// in place, so the grid follows the changes without being rebound.
			this.theList.DataSource = this.fRows;

			// No sheet record is set yet, so fRows is empty and only the add-income button can end
			// up enabled.
			this.RefreshControl();
		}

		/// <summary>
		/// One grid row. The first row of a month also carries that month's first income, and the
		/// first row of an income also carries its first deduction. IsMonthRoot and IsIncomeRoot
		/// mark those first rows, so the month name and the income code and sum appear only once
		/// per group.
		/// </summary>
		internal class TRow
		{
			public int Index;
			public StructuredIncomes.TMonth Month;
			public StructuredIncomes.TIncome Income;
			public StructuredIncomes.TDeduct Deduct;
			public bool IsMonthRoot;
			public bool IsIncomeRoot;

			/// <summary>
			/// Builds a key from the income and deduction IDs, without the month. For example,
			/// Income.ID 5 with Deduct.ID 7 gives "_5_7", income 5 alone gives "_5", and deduction
			/// 7 alone gives "__7".
			/// </summary>
			public string PersistentID
			{
				get
				{
					if ((Income != null) && (Deduct != null))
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
				get
				{
					// Rows from RebuildList that have IsMonthRoot set always carry an income,
					// because months without incomes get no row.
					if ((Income != null) && (IsMonthRoot))
						return MonthNumToMonthName(Month.MonthNum);
					else
						return "";
				}
			}

			public string IncomeCode
			{
				get
				{
					if ((Income != null) && (IsIncomeRoot))
						return NdflDicts.IncomeIDToCode(Income.ID);
					else
						return "";
				}
			}

			public decimal? IncomeSum
			{
				get
				{
					// Returns null on continuation rows, so the sum cell stays blank instead of
					// repeating the income's sum.
					if ((Income != null) && (IsIncomeRoot))
						return Income.Sum;
					else
						return null;
				}
			}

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

			public static string MonthNumToMonthName(int aNum)
			{
				// Maps 1..12 to array index 0..11, so 3 gives "03 - Мар". Any value outside that
				// range gives an empty string.
				if ((aNum >= 1) && (aNum <= 12))
					return cMonthNames[aNum - 1];
				else
					return "";
			}

			private static string[] cMonthNames =
				new string[] {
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
					"12 - Дек" };
		}

		#region " Вызовы внешних методов из конструктора / управление жизнью применения и актуальностью изображаемой информации "

		/// <summary>
		/// Unsubscribes from the incomes object first, so that its event no longer holds a
		/// reference to this control and can no longer trigger a rebuild on a disposed grid.
		/// </summary>
		protected override void Dispose(
			bool disposing)
		{
			// Здесь можно освобождать все что нам не нужно.
			if (this.fIncomes != null)
			{
				this.fIncomes.OnChanged -= this.fIncomesList_OnChanged;
				this.fIncomes = null;
			}

			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		private StructuredIncomes fIncomes;
		private bool fIsReadOnly;
		/// <summary>
		/// These row objects are reused from one rebuild to the next. Rows are added only when
		/// needed and trimmed only at the end of a rebuild.
		/// </summary>
		private readonly BindingList<TRow> fRows = new BindingList<TRow>();

		public bool IsReadOnly
		{
			get { return this.fIsReadOnly; }
			set
			{
				// Setting the same value again does nothing. Any change only re-evaluates which
				// buttons are enabled; the grid's cells are never editable.
				if (this.fIsReadOnly == value)
					return;
				this.fIsReadOnly = value;
				this.RefreshControl();
			}
		}

		private SheetRec fSheetRecord;
		private RootRec fRootRecord;

		public SheetRec SheetRecord
		{
			get { return this.fSheetRecord; }
			// The old handler must be detached before fIncomes is replaced, or the old incomes
			// object would keep calling this control. The rebuild and refresh at the end run even
			// when the value becomes null, and that clears the grid.
			set
			{
				// Отсоединяемся от старого списка доходов
				if (this.fIncomes != null)
					this.fIncomes.OnChanged -= this.fIncomesList_OnChanged;

				// Присваиваем новое значение.
				this.fSheetRecord = value;

				// Обновляем информацию о структурированных доходах
				if (this.fSheetRecord != null)
				{
					// fRootRecord is set together with the sheet record. The handlers rely on it
					// for the resident status and the report start date whenever SheetRecord is
					// not null.
					this.fRootRecord = this.fSheetRecord.GetRootRec();
					this.fIncomes = this.fSheetRecord.StructuredIncomes;
				}
				else
				{
					this.fRootRecord = null;
					this.fIncomes = null;
				}

				// Подключаемся к новому списку доходов
				if (this.fIncomes != null)
					this.fIncomes.OnChanged += this.fIncomesList_OnChanged;

				// Обновляем визуальное отображение.
				this.RebuildList();
				this.RefreshControl();
			}
		}

		/// <summary>
		/// Flattens the tree into rows. Example: a month with income A (deductions d1 and d2) and
		/// income B (no deductions) gives row 0 = month, A, d1; row 1 = A, d2; row 2 = B, with only
		/// row 0 flagged as the month root.
		/// </summary>
		private void RebuildList()
		{
			// Because EndUpdate runs in finally, grid updates resume even if the rebuild throws.
			this.theList.BeginUpdate();

			try
			{
				if (this.fIncomes != null)
				{
					// Starting at -1 means that when no month has incomes, the trim loop below
					// removes every existing row.
					int vRowNum = -1;
					foreach (StructuredIncomes.TMonth vMonth in this.fIncomes.Months)
					{
						if (vMonth.Incomes.Count > 0)
						{
							vRowNum++;
							this.NeedsRowNum(vRowNum);
							// Every field is overwritten because the row may be left over from an
							// earlier rebuild, and any stale value would still be displayed.
							this.fRows[vRowNum].Index = vRowNum;
							this.fRows[vRowNum].Month = vMonth;
							this.fRows[vRowNum].IsMonthRoot = true;
							this.fRows[vRowNum].Income = null;
							this.fRows[vRowNum].IsIncomeRoot = false;
							this.fRows[vRowNum].Deduct = null;
							//
							bool vLocalIsRoot = true;
							foreach (StructuredIncomes.TIncome vIncome in vMonth.Incomes)
							{
								if (vLocalIsRoot == false)
								{
									vRowNum++;
									this.NeedsRowNum(vRowNum);
									this.fRows[vRowNum].Index = vRowNum;
									this.fRows[vRowNum].Month = vMonth;
									this.fRows[vRowNum].IsMonthRoot = false;
								}
								else
									vLocalIsRoot = false;
								this.fRows[vRowNum].Income = vIncome;
								this.fRows[vRowNum].IsIncomeRoot = true;
								// The deduction is cleared so that an income without deductions
								// does not show the deduction left in a reused row.
								this.fRows[vRowNum].Deduct = null;
								//
								bool vMoreIsRoot = true;
								foreach (StructuredIncomes.TDeduct vDeduct in vIncome.Deducts)
								{
									if (vMoreIsRoot == false)
									{
										vRowNum++;
										this.NeedsRowNum(vRowNum);
										this.fRows[vRowNum].Index = vRowNum;
										this.fRows[vRowNum].Month = vMonth;
										this.fRows[vRowNum].Income = vIncome;
										this.fRows[vRowNum].IsMonthRoot = false;
										this.fRows[vRowNum].IsIncomeRoot = false;
									}
									else
										vMoreIsRoot = false;
									this.fRows[vRowNum].Deduct = vDeduct;
								}
							}
						}
					}
					// Обрезка списка строк
					while (this.fRows.Count > (vRowNum + 1))
						this.fRows.RemoveAt(this.fRows.Count - 1);
				}
				else
					this.fRows.Clear();
			}
			finally
			{
				this.theList.EndUpdate();
			}

			// The selection may now point at different or removed rows, so the button states are
			// recomputed.
			this.RefreshControl();
		}

		private void NeedsRowNum(int dRowNum)
		{
			// Appends blank rows until index dRowNum exists. It never removes rows.
			while (dRowNum >= fRows.Count)
				fRows.Add(new TRow());
		}

		public void CommitEditing()
		{
			if (this.fSheetRecord != null)
				this.fSheetRecord.CommitCaches();
		}

		/// <summary>
		/// Adding an income needs only write access. Adding a deduction and editing need a single
		/// selected row that has an income. The delete buttons accept any multi-row selection that
		/// contains an income or a deduction.
		/// </summary>
		private void RefreshControl()
		{
			var vValidRowIsSelected = DxGridUtils.IsOneRowSelected(this.theListView);
			var vSelectedRow = DxGridUtils.GetSelectedRowObject(this.theListView) as TRow;
			var vAnyIncomeSelected = this.IsAnyIncomeSelected();
			var vAnyDeductSelected = this.IsAnyDeductSelected();

			this.theAddIncome.Enabled = (!this.fIsReadOnly);
			this.theAddDeduct.Enabled = ((!this.fIsReadOnly) && (vValidRowIsSelected) && (vSelectedRow != null) && (vSelectedRow.Income != null));
			this.theEditIncome.Enabled = ((!this.fIsReadOnly) && (vValidRowIsSelected) && (vSelectedRow != null) && (vSelectedRow.Income != null));
			this.theDeleteIncome.Enabled = ((this.fIsReadOnly == false) && (vAnyIncomeSelected));
			this.theDeleteDeduct.Enabled = ((this.fIsReadOnly == false) && (vAnyDeductSelected));
		}

		#region " Обработчики событий - команды с кнопок для записей "

		private void theAddIncome_Click(
			object sender,
			EventArgs e)
		{
			if (this.fIsReadOnly)
				return;

			if (this.SheetRecord == null)
				return;

			// The resident status is passed into the dialog parameters, so the dialog is refused
			// until a status is set.
			if (this.fRootRecord.ResidentStatus.HasValue == false)
			{
				OiDialogs.ErrorMsgBox("Укажите статус застрахованного лица (на странице \"Общие сведения\").");
				return;
			}

			var vParams =
				new AddIncomesParams()
				{
					Residentship = this.fRootRecord.ResidentStatus.Denull(),
					Date = this.fRootRecord.ReportBegDate,
					Rate = this.fSheetRecord.Rate,
				};
			// Nothing changes if the dialog returns false. Otherwise, the parameters filled in by
			// the dialog drive the addition.
			if (AddIncomesForm.Execute(vParams) == false)
				return;

			// Выполняем непосредственную загрузку исходных данных.
			this.fIncomes.PerformAddIncomes(vParams);
		}

		private void theListView_RowClick(
			object sender,
			RowClickEventArgs e)
		{
			// A double click does the same as the edit button.
			if (e.Clicks > 1)
				this.EditSelectedIncome();
		}

		private void theEditIncome_Click(
			object sender,
			EventArgs e)
		{
			this.EditSelectedIncome();
		}

		/// <summary>
		/// The dialog works on values copied out of the selected income (month, ID, sum and each
		/// deduction's ID and sum). The result is applied to the original income object only if the
		/// dialog returns true.
		/// </summary>
		private void EditSelectedIncome()
		{
			// Корректируем редактируемую запись.
			if (this.fSheetRecord == null)
				return;

			if (this.fIsReadOnly)
				return;

			// Выясняем, есть ли сколько-нибудь выделенная строка
			var vSelectedRow = DxGridUtils.GetSelectedRowObject(this.theListView) as TRow;
			if (vSelectedRow == null)
				return;

			// Формирум параметры запроса пользователю.
			var vParams =
				new EditIncomeParams()
				{
					AllIncomes = this.fIncomes,
					Residentship = this.fRootRecord.ResidentStatus.Denull(),
					Date = this.fRootRecord.ReportBegDate,
					Rate = this.fSheetRecord.Rate,
					Month = vSelectedRow.Month.MonthNum,
					IncomeID = vSelectedRow.Income.ID,
					IncomeSum = vSelectedRow.Income.Sum
				};
			foreach (var vDeduct in vSelectedRow.Income.Deducts)
				vParams.Deducts.Add(new EditIncomeParams.TDeduct()
				{
					ID = vDeduct.ID,
					Sum = vDeduct.Sum
				});

			// Выполняем запрос.
			if (EditIncomeForm.Execute(vParams) == false)
				return;

			// Выполняем непосредственную корректировку вычетов.
			this.fIncomes.PerformEditIncome(vParams, vSelectedRow.Income);
		}

		/// <summary>
		/// Any row of an income, including its deduction continuation rows, refers to the same
		/// income, so the new deduction goes to that income.
		/// </summary>
		private void theAddDeduct_Click(
			object sender, 
			EventArgs e)
		{
			// Корректируем редактируемую запись.
			if (this.fSheetRecord == null)
				return;

			if (this.fIsReadOnly)
				return;

			// Выясняем, есть ли сколько-нибудь выделенная строка
			var vSelectedRow = DxGridUtils.GetSelectedRowObject(this.theListView) as TRow;
			if (vSelectedRow == null)
				return;

			// Формирум параметры запроса пользователю.
			var vParams =
				new AddDeductParams()
				{
					Residentship = this.fRootRecord.ResidentStatus.Denull(),
					Date = this.fRootRecord.ReportBegDate,
					Rate = this.fSheetRecord.Rate,
					Income = vSelectedRow.Income
				};

			// Выполняем запрос.
			if (AddDeductForm.Execute(vParams) == false)
				return;

			// Выполняем непосредственную корректировку вычетов.
			this.fIncomes.PerformAddDeduct(vSelectedRow.Income, vParams.DeductID, vParams.DeductSum);
		}

		private void theDeleteIncome_Click(
			object sender, 
			EventArgs e)
		{
			if (this.fSheetRecord == null)
				return;

			if (this.fIsReadOnly)
				return;

			// The list holds each income once, even when several of its rows are selected.
			var vAllIncomes = this.GetSelectedIncomes();
			if (vAllIncomes.Count <= 0)
				return;

			// For one income, the prompt shows its code and sum. For several, it shows only the
			// count.
			if (vAllIncomes.Count == 1)
			{
				// Корректируем конкретный доход
				var vIncome = vAllIncomes[0];
				if (OiDialogs.YesNoMsgBox(
					"Удалить запись о доходе " + NdflDicts.IncomeIDToCode(vIncome.ID) + " (" + vIncome.Sum.FineMoneyString(-1000) + " руб.)?") == false)
					return;
				this.fIncomes.RemoveIncome(vIncome);
			}
			else
			{
				// Корректируем множество доходов
				if (OiDialogs.YesNoMsgBox("Удалить " + vAllIncomes.Count.ToStringWithUnit("запись", "записи", "записей") + " о доходах?") == false)
					return;
				this.fIncomes.RemoveIncomes(vAllIncomes);
			}
		}

		private void theDeleteDeduct_Click(
			object sender,
			EventArgs e)
		{
			if (this.fSheetRecord == null)
				return;

			if (this.fIsReadOnly)
				return;

			// Each deduction occupies exactly one row, so this list needs no de-duplication.
			var vAllDeducts = this.GetSelectedDeducts();
			if (vAllDeducts.Count <= 0)
				return;

			if (vAllDeducts.Count == 1)
			{
				// Корректируем конкретный вычет
				var vDeduct = vAllDeducts[0];
				if (OiDialogs.YesNoMsgBox("Удалить запись о вычете " + NdflDicts.DeductIDToCode(vDeduct.ID) + " (" + vDeduct.Sum.FineMoneyString(-1000) + " руб.)?") == false)
					return;
				this.fIncomes.RemoveDeduct(vDeduct);
			}
			else
			{
				// Корректируем множество вычетов
				if (OiDialogs.YesNoMsgBox("Удалить " + vAllDeducts.Count.ToStringWithUnit("запись", "записи", "записей") + " о вычетах?") == false)
					return;
				this.fIncomes.RemoveDeducts(vAllDeducts);
			}
		}

		#endregion

		#region " Обработчики событий "

		/// <summary>
		/// The buttons depend on both focus and selection, so both events refresh them.
		/// </summary>
		private void theListView_FocusedRowChanged(
			object sender,
			FocusedRowChangedEventArgs e)
		{
			this.RefreshControl();
		}

		private void theListView_SelectionChanged(
			object sender,
			SelectionChangedEventArgs e)
		{
			this.RefreshControl();
		}

		private void fIncomesList_OnChanged(
			object sender,
			EventArgs e)
		{
			// RebuildList also calls RefreshControl, so the buttons are updated after each change
			// to the incomes.
			this.RebuildList();
		}

		#endregion

		#region Получение количества выделенных вычетов / доходов

		private int GetSelectedDeductsCount()
		{
			var vSelectedRows = this.theListView.GetSelectedRows();
			var vResult = 0;
			foreach (var vRowHandle in vSelectedRows)
			{
				// Negative row handles do not point at data rows, so they are skipped.
				if (vRowHandle < 0)
					continue;
				var vRow = this.theListView.GetRow(vRowHandle) as TRow;
				if ((vRow != null) && (vRow.Deduct != null))
					vResult++;
			}
			return vResult;
		}

		private bool IsAnyDeductSelected()
		{
			var vSelectedRows = this.theListView.GetSelectedRows();
			foreach (var vRowHandle in vSelectedRows)
			{
				if (vRowHandle < 0)
					continue;
				var vRow = this.theListView.GetRow(vRowHandle) as TRow;
				if ((vRow != null) && (vRow.Deduct != null))
					return true;
			}
			return false;
		}

		private List<StructuredIncomes.TDeduct> GetSelectedDeducts()
		{
			var vSelectedRows = this.theListView.GetSelectedRows();
			var vResult = new List<StructuredIncomes.TDeduct>();
			foreach (var vRowHandle in vSelectedRows)
			{
				if (vRowHandle < 0)
					continue;
				var vRow = this.theListView.GetRow(vRowHandle) as TRow;
				if ((vRow != null) && (vRow.Deduct != null))
					vResult.Add(vRow.Deduct);
			}
			return vResult;
		}

		/// <summary>
		/// Counts distinct incomes by a month-plus-income-ID key. For example, rows 0 and 1 both
		/// carrying income ID 5 in month 3 give the key "3_5" twice, but the count is 1.
		/// </summary>
		private int GetSelectedIncomesCount()
		{
			var vSelectedRows = this.theListView.GetSelectedRows();
			var vResult = 0;
			var vUsedIncomes = new HashSet<string>();
			foreach (var vRowHandle in vSelectedRows)
			{
				if (vRowHandle < 0)
					continue;
				var vRow = this.theListView.GetRow(vRowHandle) as TRow;
				if ((vRow != null) && (vRow.Income != null))
				{
					var vCompKey = vRow.Month.MonthNum.ToString() + "_" + vRow.Income.ID.ToString();
					if (vUsedIncomes.Add(vCompKey))
						vResult++;
				}
			}
			return vResult;
		}

		private bool IsAnyIncomeSelected()
		{
			var vSelectedRows = this.theListView.GetSelectedRows();
			foreach (var vRowHandle in vSelectedRows)
			{
				if (vRowHandle < 0)
					continue;
				var vRow = this.theListView.GetRow(vRowHandle) as TRow;
				if ((vRow != null) && (vRow.Income != null))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Uses the same key as GetSelectedIncomesCount and keeps the income from the first
		/// selected row for each key, in the order the grid returns the selected handles.
		/// </summary>
		private List<StructuredIncomes.TIncome> GetSelectedIncomes()
		{
			var vSelectedRows = this.theListView.GetSelectedRows();
			var vResult = new List<StructuredIncomes.TIncome>();
			var vUsedIncomes = new HashSet<string>();
			foreach (var vRowHandle in vSelectedRows)
			{
				if (vRowHandle < 0)
					continue;
				var vRow = this.theListView.GetRow(vRowHandle) as TRow;
				if ((vRow != null) && (vRow.Income != null))
				{
					var vCompKey = vRow.Month.MonthNum.ToString() + "_" + vRow.Income.ID.ToString();
					if (vUsedIncomes.Add(vCompKey))
						vResult.Add(vRow.Income);
				}
			}
			return vResult;
		}

		#endregion
	}
}
