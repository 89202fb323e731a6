/*
 * Runs a modal dialog that collects an income code, an income sum, a list of deducts and a set of
 * months into an AddIncomesParams record. Execute creates and disposes the form. IntExecute fills
 * the lookups from the record's residentship, rate and date, restores remembered settings,
 * refreshes the controls and shows the dialog. Only on OK does it copy the control values into the
 * record and save the settings. The deduct grid is bound to the record's own Deducts collection,
 * so edits there change the caller's object directly. A lock counter keeps RefreshControls from
 * running while several controls are changed in bulk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Meta;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
	{
	/// <summary>Форма добавления записей дохода и вычетов</summary>
	internal class AddIncomesForm : DevExpress.XtraEditors.XtraForm
		{
		#region Типы
		/// <summary>Способ выбора месяцев</summary>
		private enum EnMonthRangeType
			{
			/// <summary>
			/// The numeric values are written to settings by StorePersistent and cast back in
			/// RestorePersistent, so renumbering members changes the meaning of stored settings;
			/// None is what MonthRangeType reports when none of the three range radios is checked,
			/// and AssembleValues then adds no months.
			/// </summary>
			None = 0,
			One = 1,
			Year = 2,
			Many = 3
			}
		#endregion

		#region Константы
		/// <summary>Название формы</summary>
		private const string cFormName = "AddIncomesForm";
		#endregion

		#region Поля
		/// <summary>Счётчик блокировок обновления формы</summary>
		private int fRefreshLocksCount;
		/// <summary>Добавляемые сведения о доходах и вычетах</summary>
		private AddIncomesParams Record;
		/// <summary>Включены ли вычеты</summary>
		private bool fDeductsEnabled;
		/// <summary>Словарь вычетов для текущего кода дохода</summary>
		private IReadOnlyList<NdflDicts.MDeductsDictItem> fDeductsDict;
		#endregion

		#region Элементы управления
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LabelControl theStatusInfo;
		private DevExpress.XtraEditors.GroupControl thePanelIncome;
		private DevExpress.XtraEditors.GroupControl thePanelDeduct;
		private DevExpress.XtraEditors.GroupControl thePanelPeriod;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		/// <summary>
		/// The edit value is the ID of the chosen income dictionary item (ValueMember is "ID"),
		/// while the popup and text show its Code.
		/// </summary>
		private DevExpress.XtraEditors.GridLookUpEdit theIncomeCode;
		private DevExpress.XtraGrid.GridControl theDeductsList;
		private DevExpress.XtraGrid.Views.Grid.GridView theDeductsView;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraEditors.SimpleButton theAddDeduct;
		private DevExpress.XtraEditors.SimpleButton theDeleteDeduct;
		private DevExpress.XtraEditors.CheckEdit theManyMonths;
		private DevExpress.XtraEditors.CheckEdit theAllYear;
		private DevExpress.XtraEditors.CheckEdit theOneMonth;
		private DevExpress.XtraEditors.PanelControl theRenameMe;
		private DevExpress.XtraEditors.CheckEdit theOne12;
		private DevExpress.XtraEditors.CheckEdit theOne11;
		private DevExpress.XtraEditors.CheckEdit theOne10;
		private DevExpress.XtraEditors.CheckEdit theOne9;
		private DevExpress.XtraEditors.CheckEdit theOne8;
		private DevExpress.XtraEditors.CheckEdit theOne7;
		private DevExpress.XtraEditors.CheckEdit theOne6;
		private DevExpress.XtraEditors.CheckEdit theOne5;
		private DevExpress.XtraEditors.CheckEdit theOne4;
		private DevExpress.XtraEditors.CheckEdit theOne3;
		private DevExpress.XtraEditors.CheckEdit theOne2;
		private DevExpress.XtraEditors.CheckEdit theOne1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.CheckEdit theMany12;
		private DevExpress.XtraEditors.CheckEdit theMany11;
		private DevExpress.XtraEditors.CheckEdit theMany10;
		private DevExpress.XtraEditors.CheckEdit theMany9;
		private DevExpress.XtraEditors.CheckEdit theMany8;
		private DevExpress.XtraEditors.CheckEdit theMany7;
		private DevExpress.XtraEditors.CheckEdit theMany6;
		private DevExpress.XtraEditors.CheckEdit theMany5;
		private DevExpress.XtraEditors.CheckEdit theMany4;
		private DevExpress.XtraEditors.CheckEdit theMany3;
		private DevExpress.XtraEditors.CheckEdit theMany2;
		private DevExpress.XtraEditors.CheckEdit theMany1;
		private DevExpress.XtraEditors.SimpleButton theClearSelection;
		private DevExpress.XtraEditors.SimpleButton theSelectAll;
		private DevExpress.XtraGrid.Views.Grid.GridView theIncomeCodeView;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
		private DevExpress.XtraEditors.TextEdit theIncomeSum;
		/// <summary>
		/// Repository editor for the deduct code column; RefreshDeductsDict switches its DataSource
		/// between the deduct dictionary for the current income code and a bare type with no rows.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit theDeductsLookup;
		private DevExpress.XtraGrid.Views.Grid.GridView theDeductsLookupView;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit theRepoMoneyEdit;
		private DevExpress.XtraEditors.SimpleButton theClearDeducts;
		#endregion

		#region Методы (проверка доступа к полям)
		/// <summary>Отметка месяца в наборе месяцев</summary>
		private DevExpress.XtraEditors.CheckEdit theManys(int i)
			{
			// Maps month numbers 1 to 12 onto the multi-month checks; any other index throws
			// IndexOutOfRangeException, and every caller in this form loops from 1 to 12.
			switch (i)
				{
				case 1:
					return theMany1;
				case 2:
					return theMany2;
				case 3:
					return theMany3;
				case 4:
					return theMany4;
				case 5:
					return theMany5;
				case 6:
					return theMany6;
				case 7:
					return theMany7;
				case 8:
					return theMany8;
				case 9:
					return theMany9;
				case 10:
					return theMany10;
				case 11:
					return theMany11;
				case 12:
					return theMany12;
				default:
					throw new IndexOutOfRangeException();
				}
			}

		/// <summary>Выбор месяца</summary>
		private DevExpress.XtraEditors.CheckEdit theOnes(int i)
			{
			// Same mapping as theManys, but for the single-month radios, which share
			// RadioGroupIndex 2 so at most one of them is checked.
			switch (i)
				{
				case 1:
					return theOne1;
				case 2:
					return theOne2;
				case 3:
					return theOne3;
				case 4:
					return theOne4;
				case 5:
					return theOne5;
				case 6:
					return theOne6;
				case 7:
					return theOne7;
				case 8:
					return theOne8;
				case 9:
					return theOne9;
				case 10:
					return theOne10;
				case 11:
					return theOne11;
				case 12:
					return theOne12;
				default:
					throw new IndexOutOfRangeException();
				}
			}
		#endregion

		#region Методы (создание формы и отображение модально)
		/// <summary>Конструктор формы</summary>
		private AddIncomesForm()
			{
			// While the counter is above zero RefreshControls does nothing, so events raised while
			// the designer code builds the controls leave enabled states alone.
			fRefreshLocksCount++;
			InitializeComponent();
			fRefreshLocksCount--;

			}

		/// <summary>Вызов диалога в модальном режиме</summary>
		public static bool Execute(AddIncomesParams aParams)
			{
			// The using block disposes the form once the dialog closes, whatever result it
			// returns.
			using (AddIncomesForm lForm = new AddIncomesForm())
				return lForm.IntExecute(aParams);
			}

		/// <summary>Внутренний вызов диалога в модальном режиме</summary>
		private bool IntExecute(AddIncomesParams aParams)
			{
			Record = aParams;
			// The order matters. Lookups must have their data sources before RestorePersistent
			// assigns the remembered income code. The deduct dictionary is then rebuilt, and
			// restored deducts that are not allowed are dropped.
			PopulateLookups(aParams);
			RestorePersistent();
			RefreshControls();
			// DialogResult becomes OK only through theOK_Click after ValidateForm passes; the
			// Cancel button and closing the window give another result.
			DialogResult lRes = ShowDialog();
			if (lRes == DialogResult.OK)
				{
				// Settings are saved only on OK, so a cancelled dialog leaves the remembered
				// income code, deducts and months unchanged.
				AssembleValues(aParams);
				StorePersistent();
				return true;
				}
			// The record may still have changed: RestorePersistent rebuilt Record.Deducts and the
			// grid edits that same collection.
			return false;
			}

		/// <summary>Освободить ресурсы</summary>
		protected override void Dispose(bool disposing)
			{
			// The designer container is disposed only on an explicit Dispose call, not during
			// finalization.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
			}
		#endregion

		#region Методы (сохранение/восстановление)
		/// <summary>Сохранить настройки</summary>
		private void StorePersistent()
			{
			using (SettingsStorage lStorage = SettingsStorage.DialogSettings(cFormName))
				{
				// Only the range type and the twelve multi-month checks are saved; which single
				// month was chosen is not kept.
				lStorage.SetValue("MonthRangeType", (int) MonthRangeType);
				for (int i = 1; i <= 12; i++)
					lStorage.SetValue("IsMonth" + i, theManys(i).Checked);
				// Income code and deduct IDs are keyed by GetContextKey, so each residentship and
				// rate pair remembers its own choice.
				lStorage.SetValue(GetContextKey() + "_IncomeID", DxTextEditUtils.EditValue_Int32(theIncomeCode));
				// Only deduct IDs are saved, joined with ';'; restored rows get no Sum from
				// settings, so ValidateForm will ask for a sum on each of them.
				var lDeductIDs = Record.Deducts.Select(x => x.ID.StableToString()).ToList();
				lStorage.SetValue(GetContextKey() + "_DeductIDs", String.Join(";", lDeductIDs));
				}
			}

		/// <summary>Восстановить настройки</summary>
		private void RestorePersistent()
			{
			// Setting MonthRangeType calls RefreshControls, which is skipped while locked;
			// IntExecute refreshes once after this method returns.
			LockRefresh();
			using (SettingsStorage lStorage = SettingsStorage.DialogSettings(cFormName))
				{
				/* Сначала устанавливаем переключатель диапазона месяцев, т.к. в обработчиках выбора месяца и набора
				 проверяем чтобы выбранным был этот переключатель */
				MonthRangeType = (EnMonthRangeType) lStorage.GetInt("MonthRangeType", (int) EnMonthRangeType.One);
				// Missing keys leave every multi-month check cleared.
				for (int i = 1; i <= 12; i++)
					theManys(i).Checked = lStorage.GetBool("IsMonth" + i, false);
				/* Код дохода */
				int lIncomeCode = lStorage.GetInt(GetContextKey() + "_IncomeID", 0);
				// Zero is the default for a missing key, so with no stored code the edit is left
				// empty rather than set to 0.
				if (lIncomeCode != 0)
					theIncomeCode.EditValue = lIncomeCode;
				// Each piece is parsed with fallback 0 and zeros are dropped, so a piece that does
				// not parse is skipped; for example "126;x;127" would give IDs 126 and 127.
				int[] lDeductIDs =
					lStorage.GetString(GetContextKey() + "_DeductIDs", "").Split(new[]{';'}).Select(x => x.StableToInt(0)).
					   Where(x => x != 0).ToArray();
				// Восстанавливаем набор вычетов
				Record.Deducts.Clear();
				// Restored rows carry only an ID; RefreshDeductsDict, called next, removes those
				// not allowed for the restored income code.
				foreach (int lDeductID in lDeductIDs)
					Record.Deducts.Add(new AddIncomesParams.TDeduct() { ID = lDeductID });
				// Restored deducts are checked against the income code, and those not allowed are dropped
				RefreshDeductsDict();
				}
			UnlockRefresh();
			}

		/// <summary>Ключ статуса и ставки для сохранения настроек</summary>
		private string GetContextKey()
			{
			// Example: residentship value 1 and a rate whose text is "13.5" give "S1R13_5"; the
			// dot is replaced, so the rate text never holds a dot inside the key.
			return "S" + ((int) Record.Residentship).StableToString() + "R" + Record.Rate.StableToString().Replace('.', '_');
			}
		#endregion

		#region Методы (заполнение словарей)
		/// <summary>Заполнить выпадающие на форме по данным записи</summary>
		private void PopulateLookups(AddIncomesParams aRecord)
			{
			// All lookups are filled from the record's residentship, rate and date, and the status
			// label shows the same pair.
			LockRefresh();
			// Устанавливаем статус
			theStatusInfo.Text = "Статус: " + NdflUtils.GetResidentStatusAbbreviatedName(aRecord.Residentship)
				+ ", ставка " + aRecord.Rate.ToString() + "%";
			// Все выпадающие заполняются для введённых статуса и налоговой ставки
			theIncomeCode.Properties.DataSource = NdflDicts.GetIncomesDict(aRecord.Residentship, aRecord.Rate, aRecord.Date, true);
			theIncomeCode.Properties.ValueMember = "ID";
			theIncomeCode.Properties.DisplayMember = "Code";
			// A type rather than a list gives the deduct lookup its item columns but no rows until
			// RefreshDeductsDict supplies a dictionary.
			theDeductsLookup.DataSource = typeof(NdflDicts.MDeductsDictItem);
			theDeductsLookup.ValueMember = "ID";
			theDeductsLookup.DisplayMember = "Code";
			// Устанавливаем источник сетки вычетов - введённая коллекция вычетов
			theDeductsList.DataSource = aRecord.Deducts;
			UnlockRefresh();
			}

		/// <summary>Перенести введённые поля в параметры</summary>
		private void AssembleValues(AddIncomesParams aRecord)
			{
			// With no record nothing is copied.
			if (aRecord == null)
				return;
			aRecord.IncomeID = DxTextEditUtils.EditValue_Int32(theIncomeCode);
			aRecord.IncomeSum = DxTextEditUtils.EditValue_Decimal(theIncomeSum);
			//aRecord.Deducts уже установлено в интерфейсной группе
			aRecord.Months.Clear();
			switch (MonthRangeType)
				{
				case EnMonthRangeType.One:
					// OneMonth is 0 when no single-month radio is checked; ValidateForm stops OK
					// in that case.
					if (OneMonth != 0)
						aRecord.Months.Add(OneMonth);
					break;
				case EnMonthRangeType.Year:
					for (int i = 1; i <= 12; i++)
						aRecord.Months.Add(i);
					break;
				case EnMonthRangeType.Many:
					for (int i = 1; i <= 12; i++)
						if (theManys(i).Checked)
							aRecord.Months.Add(i);
					break;
				}
			}
		#endregion

		#region Методы (оконные - обновление, блокировка, разблокировка, проверка блокировки, проверка на закрытие)
		/// <summary>Обновить всё</summary>
		private void RefreshControls()
			{
			// Only enabled states change, not checked states, so checks in the inactive month
			// panel keep their values; AssembleValues ignores them because it switches on
			// MonthRangeType.
			if (!IsRefreshLocked())
				{
				// Сетка вычетов
				theDeductsList.Enabled = fDeductsEnabled;
				theAddDeduct.Enabled = fDeductsEnabled;
				theDeleteDeduct.Enabled = fDeductsEnabled;
				// Месяцы
				for (int i = 1; i <= 12; i++)
					{
					// Чек - один месяц
					theOnes(i).Enabled = theOneMonth.Checked;
					// Чек - несколько месяцев
					theManys(i).Enabled = theManyMonths.Checked;
					}
				theSelectAll.Enabled = theManyMonths.Checked;
				theClearSelection.Enabled = theManyMonths.Checked;
				}
			}

		/// <summary>Заблокировать обновление формы</summary>
		private void LockRefresh()
			{
			// Locks nest: each LockRefresh must be matched by one UnlockRefresh, or
			// RefreshControls stays disabled.
			fRefreshLocksCount++;
			}

		/// <summary>Разблокировать обновление формы</summary>
		private void UnlockRefresh()
			{
			fRefreshLocksCount--;
			}

		/// <summary>Заблокировано ли обновление формы</summary>
		private bool IsRefreshLocked()
			{
			// The counter starts at 0, so the form is unlocked after construction.
			return fRefreshLocksCount > 0;
			}
		#endregion

		#region Обработчики событий (кнопки ОК)
		/// <summary>Кнопка ОК</summary>
		private void theOK_Click(object sender, EventArgs e)
			{
			// Setting DialogResult on a modal form ends ShowDialog, and IntExecute then sees OK.
			if (ValidateForm())
				{
				DialogResult = DialogResult.OK;
				Close();
				}
			}

		/// <summary>Проверить корректность</summary>
		private bool ValidateForm()
			{
			// 1. Введён код дохода
			if (DxTextEditUtils.EditValue_Int32(theIncomeCode) == 0)
				{
				// Checks run in order and stop at the first failure, showing one message with the
				// form title as caption.
				OiDialogs.ErrorMsgBox("Необходимо указать код дохода.", Text);
				return false;
				}
			// 2. Введена сумма
			if (DxTextEditUtils.EditValue_Decimal(theIncomeSum) == 0)
				{
				OiDialogs.ErrorMsgBox("Необходимо указать сумму дохода.", Text);
				return false;
				}
			// 3. Введены коды и суммы вычетов во всех добавленных с сетку записях
			foreach (var lDeduct in Record.Deducts)
				{
				// Every grid row needs both a nonzero code and a nonzero sum, including rows
				// restored from settings with only an ID.
				if (lDeduct.ID == 0)
					{
					OiDialogs.ErrorMsgBox("Необходимо указать код вычета во всех добавляемых записях о вычетах.", Text);
					return false;
					}
				if (lDeduct.Sum == 0)
					{
					OiDialogs.ErrorMsgBox("Необходимо указать сумму вычета во всех добавляемых записях о вычетах.", Text);
					return false;
					}
				}
			// 4. Проверка диапазонов
			switch (MonthRangeType)
				{
				case EnMonthRangeType.One:
					// Year needs no check because AssembleValues always adds all twelve months for
					// it.
					if (OneMonth == 0)
						{
						OiDialogs.ErrorMsgBox("Не указан месяц, в который необходимо добавить сведения о доходе.", Text);
						return false;
						}
					break;
				case EnMonthRangeType.Many:
					// The loop stops at the first checked month; one is enough.
					bool lHasValue = false;
					for (int i = 1; i <= 12; i++)
						if (theManys(i).Checked)
							{
							lHasValue = true;
							break;
							}
					if (!lHasValue)
						{
						OiDialogs.ErrorMsgBox("Не указано ни одного месяца, куда необходимо добавить сведения о доходе.", Text);
						return false;
						}
					break;
				}
			return true;
			}
		#endregion

		#region Обработчики событий (кнопки - удаление и добавление вычетов)
		/// <summary>Обработчик события кнопки "Добавить"</summary>
		private void theAddDeduct_Click(object sender, EventArgs e)
			{
			// Добавляем новую строку
			theDeductsView.AddNewRow();
			// Устанавливаем активный столбец "Вычет" 
			theDeductsView.FocusedColumn = theDeductsView.VisibleColumns[0];
			// Показываем поле как выпадающим список
			theDeductsView.ShowEditor();
			// Отрываем его
			DevExpress.XtraEditors.GridLookUpEdit lGridLookUpEdit = theDeductsView.ActiveEditor as DevExpress.XtraEditors.GridLookUpEdit;
			// VisibleColumns[0] is the code column, whose editor is theDeductsLookup, so the
			// active editor is that lookup and its popup opens on the new row.
			lGridLookUpEdit.ShowPopup();
			}

		/// <summary>Обработчик события кнопки "Удалить"</summary>
		private void theDeleteDeduct_Click(object sender, EventArgs e)
			{
			// Deleting rows removes them from the bound Record.Deducts.
			theDeductsView.DeleteSelectedRows();
			}
		#endregion

		#region Обработчики событий (тип дохода)
		/// <summary>Вызывается при изменении кода дохода</summary>
		private void theIncomeCode_EditValueChanged(object sender, EventArgs e)
			{
			// Every change of income code rebuilds the deduct dictionary and can drop deduct rows
			// that the new code does not allow.
			RefreshDeductsDict();
			}

		/// <summary>Включить вычеты</summary>
		private void EnableDeducts(bool aEnabled)
			{
			// RefreshControls runs only when the flag actually changes, and even then does nothing
			// while the refresh lock is held.
			if (fDeductsEnabled != aEnabled)
				{
				fDeductsEnabled = aEnabled;
				RefreshControls();
				}
			}

		/// <summary>Полученный код дохода</summary>
		private int GetIncomeID()
			{
			// An empty edit yields 0, which RefreshDeductsDict treats as no income code.
			if (theIncomeCode.IsEmptyEditValue())
				return 0;
			return CastTo<int>.From(theIncomeCode.EditValue);
			}

		/// <summary>Заполнить словарь вычетов</summary>
		private void RefreshDeductsDict()
			{
			int lIncomeID = GetIncomeID();
			// An empty dictionary is treated like none, so deducts are disabled both with no
			// income code and with a code that has no month deducts.
			fDeductsDict = null;
			if (lIncomeID != 0)
				{
				fDeductsDict = NdflDicts.GetMonthDeductsDict(lIncomeID, Record.Date, true);
				if (fDeductsDict.Count == 0)
					fDeductsDict = null;
				}
			// Grid updates are suspended while rows are removed, and the finally block resumes
			// them even if a dictionary call throws.
			theDeductsList.BeginUpdate();
			try
				{
				if (fDeductsDict != null)
					{
					theDeductsLookup.DataSource = fDeductsDict;
					// The loop runs backwards so RemoveAt does not skip rows; with rows A, B, C
					// and B not allowed, i=2 keeps C, i=1 removes B, i=0 keeps A.
					EnableDeducts(true);
					// Проверяем типы вычетов в сетке - если недоступны для данного типа дохода, то удаление записей
					for (int i = Record.Deducts.Count - 1; i >= 0; i--)
						if (!NdflDicts.IsMonthDeductAllowed(lIncomeID, Record.Deducts[i].ID, Record.Date, true))
							Record.Deducts.RemoveAt(i);
					}
				else
					{
					theDeductsLookup.DataSource = typeof(NdflDicts.MDeductsDictItem);
					EnableDeducts(false);
					// Switching to an income code without month deducts removes every deduct row,
					// including restored ones.
					Record.Deducts.Clear();
					}
				}
			finally
				{
				theDeductsList.EndUpdate();
				}
			}
		#endregion

		#region Обработчики событий (месяцы)
		/// <summary>Способ выбора месяцев - переключатель</summary>
		private EnMonthRangeType MonthRangeType
			{
			get
				{
				// Radios are tested in the order One, Year, Many, so the first checked one wins if
				// more than one were ever set.
				if (theOneMonth.Checked)
					return EnMonthRangeType.One;
				if (theAllYear.Checked)
					return EnMonthRangeType.Year;
				if (theManyMonths.Checked)
					return EnMonthRangeType.Many;
				return EnMonthRangeType.None;
				}
			set
				{
				// All three radios are set explicitly, so the result does not depend on
				// radio-group behaviour; an unchanged value causes no refresh.
				if (value != MonthRangeType)
					{
					theOneMonth.Checked = value == EnMonthRangeType.One;
					theAllYear.Checked = value == EnMonthRangeType.Year;
					theManyMonths.Checked = value == EnMonthRangeType.Many;
					RefreshControls();
					}
				}
			}

		/// <summary>Один выбранный месяц</summary>
		private int OneMonth
			{
			get
				{
				// Returns the first checked single-month radio, or 0 when none is checked.
				for (int i = 1; i <= 12; i++)
					if (theOnes(i).Checked)
						return i;
				return 0;
				}
			set
				{
				// Each radio is checked only for its own month, so a value of 0 clears all twelve.
				for (int i = 1; i <= 12; i++)
					theOnes(i).Checked = value == i;
				}
			}

		#region События чекбоксов "период"
		private void theOneMonth_CheckedChanged(object sender, EventArgs e)
			{
			// Only the radio becoming checked refreshes; in a switch the radio being unchecked
			// returns here, and the newly checked one triggers the single refresh.
			if (theOneMonth.Checked)
				RefreshControls();
			}

		private void theAllYear_CheckedChanged(object sender, EventArgs e)
			{
			if (theAllYear.Checked)
				RefreshControls();
			}

		private void theManyMonths_CheckedChanged(object sender, EventArgs e)
			{
			if (theManyMonths.Checked)
				RefreshControls();
			}
		#endregion

		#region Обработчики кнопок (выбрать все/отменить все, очистить набор вычетов)
		/// <summary>"Отметить всё"</summary>
		private void theSelectAll_Click(object sender, EventArgs e)
			{
			// Changes only the multi-month checks; the button is enabled only when the multi-month
			// range is selected.
			for (int i = 1; i <= 12; i++)
				theManys(i).Checked = true;
			}

		/// <summary>"Снять все отметки"</summary>
		private void theClearSelection_Click(object sender, EventArgs e)
			{
			for (int i = 1; i <= 12; i++)
				theManys(i).Checked = false;
			}

		/// <summary>"Очистить" - набор вычетов</summary>
		private void theClearDeducts_Click(object sender, EventArgs e)
			{
			// Works on Record.Deducts directly, so the bound grid empties too.
			Record.Deducts.Clear();
			}
		#endregion
		#endregion

		#region Код конструктора форм
		/// <summary>Создание элементов управления</summary>
		private void InitializeComponent()
			{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddIncomesForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.theStatusInfo = new DevExpress.XtraEditors.LabelControl();
			this.thePanelIncome = new DevExpress.XtraEditors.GroupControl();
			this.theIncomeSum = new DevExpress.XtraEditors.TextEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.theIncomeCode = new DevExpress.XtraEditors.GridLookUpEdit();
			this.theIncomeCodeView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.thePanelDeduct = new DevExpress.XtraEditors.GroupControl();
			this.theDeleteDeduct = new DevExpress.XtraEditors.SimpleButton();
			this.theAddDeduct = new DevExpress.XtraEditors.SimpleButton();
			this.theDeductsList = new DevExpress.XtraGrid.GridControl();
			this.theDeductsView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theDeductsLookup = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
			this.theDeductsLookupView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theRepoMoneyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.thePanelPeriod = new DevExpress.XtraEditors.GroupControl();
			this.theClearSelection = new DevExpress.XtraEditors.SimpleButton();
			this.theSelectAll = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.theMany12 = new DevExpress.XtraEditors.CheckEdit();
			this.theMany11 = new DevExpress.XtraEditors.CheckEdit();
			this.theMany10 = new DevExpress.XtraEditors.CheckEdit();
			this.theMany9 = new DevExpress.XtraEditors.CheckEdit();
			this.theMany8 = new DevExpress.XtraEditors.CheckEdit();
			this.theMany7 = new DevExpress.XtraEditors.CheckEdit();
			this.theMany6 = new DevExpress.XtraEditors.CheckEdit();
			this.theMany5 = new DevExpress.XtraEditors.CheckEdit();
			this.theMany4 = new DevExpress.XtraEditors.CheckEdit();
			this.theMany3 = new DevExpress.XtraEditors.CheckEdit();
			this.theMany2 = new DevExpress.XtraEditors.CheckEdit();
			this.theMany1 = new DevExpress.XtraEditors.CheckEdit();
			this.theRenameMe = new DevExpress.XtraEditors.PanelControl();
			this.theOne12 = new DevExpress.XtraEditors.CheckEdit();
			this.theOne11 = new DevExpress.XtraEditors.CheckEdit();
			this.theOne10 = new DevExpress.XtraEditors.CheckEdit();
			this.theOne9 = new DevExpress.XtraEditors.CheckEdit();
			this.theOne8 = new DevExpress.XtraEditors.CheckEdit();
			this.theOne7 = new DevExpress.XtraEditors.CheckEdit();
			this.theOne6 = new DevExpress.XtraEditors.CheckEdit();
			this.theOne5 = new DevExpress.XtraEditors.CheckEdit();
			this.theOne4 = new DevExpress.XtraEditors.CheckEdit();
			this.theOne3 = new DevExpress.XtraEditors.CheckEdit();
			this.theOne2 = new DevExpress.XtraEditors.CheckEdit();
			this.theOne1 = new DevExpress.XtraEditors.CheckEdit();
			this.theManyMonths = new DevExpress.XtraEditors.CheckEdit();
			this.theAllYear = new DevExpress.XtraEditors.CheckEdit();
			this.theOneMonth = new DevExpress.XtraEditors.CheckEdit();
			this.theClearDeducts = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize) (this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.thePanelIncome)).BeginInit();
			this.thePanelIncome.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.theIncomeSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theIncomeCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theIncomeCodeView)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.thePanelDeduct)).BeginInit();
			this.thePanelDeduct.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.theDeductsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theDeductsView)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theDeductsLookup)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theDeductsLookupView)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theRepoMoneyEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.thePanelPeriod)).BeginInit();
			this.thePanelPeriod.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.theMany12.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany11.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany10.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany9.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany7.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theRenameMe)).BeginInit();
			this.theRenameMe.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.theOne12.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne11.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne10.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne9.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne7.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theManyMonths.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theAllYear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.theOneMonth.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 461);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(693, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			this.theCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = (System.Drawing.Image) resources.GetObject("theCancel.Image");
			this.theCancel.Location = new System.Drawing.Point(566, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(115, 32);
			this.theCancel.TabIndex = 35;
			this.theCancel.Text = "Отмена";
			// 
			// theOK
			// 
			this.theOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.theOK.Image = (System.Drawing.Image) resources.GetObject("theOK.Image");
			this.theOK.Location = new System.Drawing.Point(449, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(102, 32);
			this.theOK.TabIndex = 34;
			this.theOK.Text = "OK";
			this.theOK.Click += new System.EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(693, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.groupControl1.Controls.Add(this.theStatusInfo);
			this.groupControl1.Location = new System.Drawing.Point(12, 12);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(669, 57);
			this.groupControl1.TabIndex = 3;
			this.groupControl1.Text = "Статус";
			// 
			// theStatusInfo
			// 
			this.theStatusInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.theStatusInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.theStatusInfo.Appearance.Options.UseFont = true;
			this.theStatusInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theStatusInfo.Location = new System.Drawing.Point(23, 28);
			this.theStatusInfo.Name = "theStatusInfo";
			this.theStatusInfo.Size = new System.Drawing.Size(629, 13);
			this.theStatusInfo.TabIndex = 0;
			this.theStatusInfo.Text = "(Информация о статусе)";
			// 
			// thePanelIncome
			// 
			this.thePanelIncome.Controls.Add(this.theIncomeSum);
			this.thePanelIncome.Controls.Add(this.labelControl2);
			this.thePanelIncome.Controls.Add(this.theIncomeCode);
			this.thePanelIncome.Controls.Add(this.labelControl1);
			this.thePanelIncome.Location = new System.Drawing.Point(12, 75);
			this.thePanelIncome.Name = "thePanelIncome";
			this.thePanelIncome.Size = new System.Drawing.Size(265, 154);
			this.thePanelIncome.TabIndex = 4;
			this.thePanelIncome.Text = "Доход";
			// 
			// theIncomeSum
			// 
			this.theIncomeSum.Location = new System.Drawing.Point(75, 69);
			this.theIncomeSum.Name = "theIncomeSum";
			this.theIncomeSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theIncomeSum.Properties.Appearance.Options.UseTextOptions = true;
			this.theIncomeSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theIncomeSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theIncomeSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theIncomeSum.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theIncomeSum.Size = new System.Drawing.Size(140, 20);
			this.theIncomeSum.TabIndex = 1;
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl2.Location = new System.Drawing.Point(14, 72);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(55, 13);
			this.labelControl2.TabIndex = 48;
			this.labelControl2.Text = "Сумма:";
			// 
			// theIncomeCode
			// 
			this.theIncomeCode.Location = new System.Drawing.Point(75, 30);
			this.theIncomeCode.Name = "theIncomeCode";
			this.theIncomeCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theIncomeCode.Properties.NullText = "";
			this.theIncomeCode.Properties.PopupFormSize = new System.Drawing.Size(700, 350);
			this.theIncomeCode.Properties.View = this.theIncomeCodeView;
			this.theIncomeCode.Properties.ViewType = DevExpress.XtraEditors.Repository.GridLookUpViewType.GridView;
			this.theIncomeCode.Size = new System.Drawing.Size(140, 20);
			this.theIncomeCode.TabIndex = 0;
			this.theIncomeCode.EditValueChanged += new System.EventHandler(this.theIncomeCode_EditValueChanged);
			// 
			// theIncomeCodeView
			// 
			this.theIncomeCodeView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.gridColumn7,
				this.gridColumn3,
				this.gridColumn4});
			this.theIncomeCodeView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.theIncomeCodeView.Name = "theIncomeCodeView";
			this.theIncomeCodeView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theIncomeCodeView.OptionsView.ShowGroupPanel = false;
			// 
			// gridColumn7
			// 
			this.gridColumn7.Caption = "ID";
			this.gridColumn7.FieldName = "ID";
			this.gridColumn7.Name = "gridColumn7";
			// 
			// gridColumn3
			// 
			this.gridColumn3.Caption = "Код";
			this.gridColumn3.FieldName = "Code";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.OptionsColumn.FixedWidth = true;
			this.gridColumn3.Visible = true;
			this.gridColumn3.VisibleIndex = 0;
			this.gridColumn3.Width = 60;
			// 
			// gridColumn4
			// 
			this.gridColumn4.Caption = "Наименование";
			this.gridColumn4.FieldName = "Name";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.Visible = true;
			this.gridColumn4.VisibleIndex = 1;
			this.gridColumn4.Width = 600;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.Location = new System.Drawing.Point(14, 33);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(55, 13);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Код:";
			// 
			// thePanelDeduct
			// 
			this.thePanelDeduct.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.thePanelDeduct.Controls.Add(this.theClearDeducts);
			this.thePanelDeduct.Controls.Add(this.theDeleteDeduct);
			this.thePanelDeduct.Controls.Add(this.theAddDeduct);
			this.thePanelDeduct.Controls.Add(this.theDeductsList);
			this.thePanelDeduct.Location = new System.Drawing.Point(283, 75);
			this.thePanelDeduct.Name = "thePanelDeduct";
			this.thePanelDeduct.Size = new System.Drawing.Size(398, 154);
			this.thePanelDeduct.TabIndex = 5;
			this.thePanelDeduct.Text = "Вычеты";
			// 
			// theDeleteDeduct
			// 
			this.theDeleteDeduct.Location = new System.Drawing.Point(279, 72);
			this.theDeleteDeduct.Name = "theDeleteDeduct";
			this.theDeleteDeduct.Size = new System.Drawing.Size(101, 30);
			this.theDeleteDeduct.TabIndex = 4;
			this.theDeleteDeduct.Text = "Удалить";
			this.theDeleteDeduct.Click += new System.EventHandler(this.theDeleteDeduct_Click);
			// 
			// theAddDeduct
			// 
			this.theAddDeduct.Location = new System.Drawing.Point(279, 32);
			this.theAddDeduct.Name = "theAddDeduct";
			this.theAddDeduct.Size = new System.Drawing.Size(101, 30);
			this.theAddDeduct.TabIndex = 3;
			this.theAddDeduct.Text = "Добавить...";
			this.theAddDeduct.Click += new System.EventHandler(this.theAddDeduct_Click);
			// 
			// theDeductsList
			// 
			this.theDeductsList.Location = new System.Drawing.Point(13, 29);
			this.theDeductsList.MainView = this.theDeductsView;
			this.theDeductsList.Name = "theDeductsList";
			this.theDeductsList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.theDeductsLookup,
				this.theRepoMoneyEdit});
			this.theDeductsList.Size = new System.Drawing.Size(255, 112);
			this.theDeductsList.TabIndex = 2;
			this.theDeductsList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.theDeductsView});
			// 
			// theDeductsView
			// 
			this.theDeductsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.gridColumn1,
				this.gridColumn2});
			this.theDeductsView.GridControl = this.theDeductsList;
			this.theDeductsView.Name = "theDeductsView";
			this.theDeductsView.OptionsCustomization.AllowColumnMoving = false;
			this.theDeductsView.OptionsCustomization.AllowFilter = false;
			this.theDeductsView.OptionsCustomization.AllowGroup = false;
			this.theDeductsView.OptionsCustomization.AllowQuickHideColumns = false;
			this.theDeductsView.OptionsCustomization.AllowSort = false;
			this.theDeductsView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theDeductsView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.theDeductsView.OptionsView.ShowGroupPanel = false;
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "Код";
			this.gridColumn1.ColumnEdit = this.theDeductsLookup;
			this.gridColumn1.FieldName = "ID";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			// 
			// theDeductsLookup
			// 
			this.theDeductsLookup.AutoHeight = false;
			this.theDeductsLookup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theDeductsLookup.Name = "theDeductsLookup";
			this.theDeductsLookup.NullText = "";
			this.theDeductsLookup.PopupFormSize = new System.Drawing.Size(700, 350);
			this.theDeductsLookup.View = this.theDeductsLookupView;
			// 
			// theDeductsLookupView
			// 
			this.theDeductsLookupView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.gridColumn8,
				this.gridColumn5,
				this.gridColumn6});
			this.theDeductsLookupView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.theDeductsLookupView.Name = "theDeductsLookupView";
			this.theDeductsLookupView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theDeductsLookupView.OptionsView.ShowGroupPanel = false;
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
			// gridColumn2
			// 
			this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.gridColumn2.Caption = "Сумма";
			this.gridColumn2.ColumnEdit = this.theRepoMoneyEdit;
			this.gridColumn2.FieldName = "Sum";
			this.gridColumn2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DateMonth;
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 1;
			// 
			// theRepoMoneyEdit
			// 
			this.theRepoMoneyEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theRepoMoneyEdit.Appearance.Options.UseTextOptions = true;
			this.theRepoMoneyEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theRepoMoneyEdit.AutoHeight = false;
			this.theRepoMoneyEdit.Mask.EditMask = "###,###,###,###,##0.00";
			this.theRepoMoneyEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theRepoMoneyEdit.Mask.UseMaskAsDisplayFormat = true;
			this.theRepoMoneyEdit.Name = "theRepoMoneyEdit";
			// 
			// thePanelPeriod
			// 
			this.thePanelPeriod.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.thePanelPeriod.Controls.Add(this.theClearSelection);
			this.thePanelPeriod.Controls.Add(this.theSelectAll);
			this.thePanelPeriod.Controls.Add(this.panelControl1);
			this.thePanelPeriod.Controls.Add(this.theRenameMe);
			this.thePanelPeriod.Controls.Add(this.theManyMonths);
			this.thePanelPeriod.Controls.Add(this.theAllYear);
			this.thePanelPeriod.Controls.Add(this.theOneMonth);
			this.thePanelPeriod.Location = new System.Drawing.Point(12, 235);
			this.thePanelPeriod.Name = "thePanelPeriod";
			this.thePanelPeriod.Size = new System.Drawing.Size(669, 220);
			this.thePanelPeriod.TabIndex = 6;
			this.thePanelPeriod.Text = "Период";
			// 
			// theClearSelection
			// 
			this.theClearSelection.Location = new System.Drawing.Point(529, 165);
			this.theClearSelection.Name = "theClearSelection";
			this.theClearSelection.Size = new System.Drawing.Size(122, 31);
			this.theClearSelection.TabIndex = 33;
			this.theClearSelection.Text = "Снять все отметки";
			this.theClearSelection.Click += new System.EventHandler(this.theClearSelection_Click);
			// 
			// theSelectAll
			// 
			this.theSelectAll.Location = new System.Drawing.Point(529, 128);
			this.theSelectAll.Name = "theSelectAll";
			this.theSelectAll.Size = new System.Drawing.Size(122, 31);
			this.theSelectAll.TabIndex = 32;
			this.theSelectAll.Text = "Отметить всё";
			this.theSelectAll.Click += new System.EventHandler(this.theSelectAll_Click);
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.theMany12);
			this.panelControl1.Controls.Add(this.theMany11);
			this.panelControl1.Controls.Add(this.theMany10);
			this.panelControl1.Controls.Add(this.theMany9);
			this.panelControl1.Controls.Add(this.theMany8);
			this.panelControl1.Controls.Add(this.theMany7);
			this.panelControl1.Controls.Add(this.theMany6);
			this.panelControl1.Controls.Add(this.theMany5);
			this.panelControl1.Controls.Add(this.theMany4);
			this.panelControl1.Controls.Add(this.theMany3);
			this.panelControl1.Controls.Add(this.theMany2);
			this.panelControl1.Controls.Add(this.theMany1);
			this.panelControl1.Location = new System.Drawing.Point(142, 136);
			this.panelControl1.Margin = new System.Windows.Forms.Padding(0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(384, 56);
			this.panelControl1.TabIndex = 5;
			// 
			// theMany12
			// 
			this.theMany12.Location = new System.Drawing.Point(323, 32);
			this.theMany12.Name = "theMany12";
			this.theMany12.Properties.Caption = "Дек";
			this.theMany12.Size = new System.Drawing.Size(58, 19);
			this.theMany12.TabIndex = 31;
			// 
			// theMany11
			// 
			this.theMany11.Location = new System.Drawing.Point(259, 32);
			this.theMany11.Name = "theMany11";
			this.theMany11.Properties.Caption = "Ноя";
			this.theMany11.Size = new System.Drawing.Size(58, 19);
			this.theMany11.TabIndex = 30;
			// 
			// theMany10
			// 
			this.theMany10.Location = new System.Drawing.Point(195, 32);
			this.theMany10.Name = "theMany10";
			this.theMany10.Properties.Caption = "Окт";
			this.theMany10.Size = new System.Drawing.Size(58, 19);
			this.theMany10.TabIndex = 29;
			// 
			// theMany9
			// 
			this.theMany9.Location = new System.Drawing.Point(131, 32);
			this.theMany9.Name = "theMany9";
			this.theMany9.Properties.Caption = "Сен";
			this.theMany9.Size = new System.Drawing.Size(58, 19);
			this.theMany9.TabIndex = 28;
			// 
			// theMany8
			// 
			this.theMany8.Location = new System.Drawing.Point(67, 32);
			this.theMany8.Name = "theMany8";
			this.theMany8.Properties.Caption = "Авг";
			this.theMany8.Size = new System.Drawing.Size(58, 19);
			this.theMany8.TabIndex = 27;
			// 
			// theMany7
			// 
			this.theMany7.Location = new System.Drawing.Point(3, 32);
			this.theMany7.Name = "theMany7";
			this.theMany7.Properties.Caption = "Июл";
			this.theMany7.Size = new System.Drawing.Size(58, 19);
			this.theMany7.TabIndex = 26;
			// 
			// theMany6
			// 
			this.theMany6.Location = new System.Drawing.Point(323, 7);
			this.theMany6.Name = "theMany6";
			this.theMany6.Properties.Caption = "Июн";
			this.theMany6.Size = new System.Drawing.Size(58, 19);
			this.theMany6.TabIndex = 25;
			// 
			// theMany5
			// 
			this.theMany5.Location = new System.Drawing.Point(259, 7);
			this.theMany5.Name = "theMany5";
			this.theMany5.Properties.Caption = "Май";
			this.theMany5.Size = new System.Drawing.Size(58, 19);
			this.theMany5.TabIndex = 24;
			// 
			// theMany4
			// 
			this.theMany4.Location = new System.Drawing.Point(195, 7);
			this.theMany4.Name = "theMany4";
			this.theMany4.Properties.Caption = "Апр";
			this.theMany4.Size = new System.Drawing.Size(58, 19);
			this.theMany4.TabIndex = 23;
			// 
			// theMany3
			// 
			this.theMany3.Location = new System.Drawing.Point(131, 7);
			this.theMany3.Name = "theMany3";
			this.theMany3.Properties.Caption = "Мар";
			this.theMany3.Size = new System.Drawing.Size(58, 19);
			this.theMany3.TabIndex = 22;
			// 
			// theMany2
			// 
			this.theMany2.Location = new System.Drawing.Point(67, 7);
			this.theMany2.Name = "theMany2";
			this.theMany2.Properties.Caption = "Фев";
			this.theMany2.Size = new System.Drawing.Size(58, 19);
			this.theMany2.TabIndex = 21;
			// 
			// theMany1
			// 
			this.theMany1.Location = new System.Drawing.Point(3, 7);
			this.theMany1.Name = "theMany1";
			this.theMany1.Properties.Caption = "Янв";
			this.theMany1.Size = new System.Drawing.Size(58, 19);
			this.theMany1.TabIndex = 20;
			// 
			// theRenameMe
			// 
			this.theRenameMe.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theRenameMe.Controls.Add(this.theOne12);
			this.theRenameMe.Controls.Add(this.theOne11);
			this.theRenameMe.Controls.Add(this.theOne10);
			this.theRenameMe.Controls.Add(this.theOne9);
			this.theRenameMe.Controls.Add(this.theOne8);
			this.theRenameMe.Controls.Add(this.theOne7);
			this.theRenameMe.Controls.Add(this.theOne6);
			this.theRenameMe.Controls.Add(this.theOne5);
			this.theRenameMe.Controls.Add(this.theOne4);
			this.theRenameMe.Controls.Add(this.theOne3);
			this.theRenameMe.Controls.Add(this.theOne2);
			this.theRenameMe.Controls.Add(this.theOne1);
			this.theRenameMe.Location = new System.Drawing.Point(142, 32);
			this.theRenameMe.Margin = new System.Windows.Forms.Padding(0);
			this.theRenameMe.Name = "theRenameMe";
			this.theRenameMe.Size = new System.Drawing.Size(397, 56);
			this.theRenameMe.TabIndex = 4;
			// 
			// theOne12
			// 
			this.theOne12.Location = new System.Drawing.Point(323, 32);
			this.theOne12.Name = "theOne12";
			this.theOne12.Properties.Caption = "Дек";
			this.theOne12.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOne12.Properties.RadioGroupIndex = 2;
			this.theOne12.Size = new System.Drawing.Size(58, 19);
			this.theOne12.TabIndex = 17;
			this.theOne12.TabStop = false;
			// 
			// theOne11
			// 
			this.theOne11.Location = new System.Drawing.Point(259, 32);
			this.theOne11.Name = "theOne11";
			this.theOne11.Properties.Caption = "Ноя";
			this.theOne11.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOne11.Properties.RadioGroupIndex = 2;
			this.theOne11.Size = new System.Drawing.Size(58, 19);
			this.theOne11.TabIndex = 16;
			this.theOne11.TabStop = false;
			// 
			// theOne10
			// 
			this.theOne10.Location = new System.Drawing.Point(195, 32);
			this.theOne10.Name = "theOne10";
			this.theOne10.Properties.Caption = "Окт";
			this.theOne10.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOne10.Properties.RadioGroupIndex = 2;
			this.theOne10.Size = new System.Drawing.Size(58, 19);
			this.theOne10.TabIndex = 15;
			this.theOne10.TabStop = false;
			// 
			// theOne9
			// 
			this.theOne9.Location = new System.Drawing.Point(131, 32);
			this.theOne9.Name = "theOne9";
			this.theOne9.Properties.Caption = "Сен";
			this.theOne9.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOne9.Properties.RadioGroupIndex = 2;
			this.theOne9.Size = new System.Drawing.Size(58, 19);
			this.theOne9.TabIndex = 14;
			this.theOne9.TabStop = false;
			// 
			// theOne8
			// 
			this.theOne8.Location = new System.Drawing.Point(67, 32);
			this.theOne8.Name = "theOne8";
			this.theOne8.Properties.Caption = "Авг";
			this.theOne8.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOne8.Properties.RadioGroupIndex = 2;
			this.theOne8.Size = new System.Drawing.Size(58, 19);
			this.theOne8.TabIndex = 13;
			this.theOne8.TabStop = false;
			// 
			// theOne7
			// 
			this.theOne7.Location = new System.Drawing.Point(3, 32);
			this.theOne7.Name = "theOne7";
			this.theOne7.Properties.Caption = "Июл";
			this.theOne7.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOne7.Properties.RadioGroupIndex = 2;
			this.theOne7.Size = new System.Drawing.Size(58, 19);
			this.theOne7.TabIndex = 12;
			this.theOne7.TabStop = false;
			// 
			// theOne6
			// 
			this.theOne6.Location = new System.Drawing.Point(323, 7);
			this.theOne6.Name = "theOne6";
			this.theOne6.Properties.Caption = "Июн";
			this.theOne6.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOne6.Properties.RadioGroupIndex = 2;
			this.theOne6.Size = new System.Drawing.Size(58, 19);
			this.theOne6.TabIndex = 11;
			this.theOne6.TabStop = false;
			// 
			// theOne5
			// 
			this.theOne5.Location = new System.Drawing.Point(259, 7);
			this.theOne5.Name = "theOne5";
			this.theOne5.Properties.Caption = "Май";
			this.theOne5.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOne5.Properties.RadioGroupIndex = 2;
			this.theOne5.Size = new System.Drawing.Size(58, 19);
			this.theOne5.TabIndex = 10;
			this.theOne5.TabStop = false;
			// 
			// theOne4
			// 
			this.theOne4.Location = new System.Drawing.Point(195, 7);
			this.theOne4.Name = "theOne4";
			this.theOne4.Properties.Caption = "Апр";
			this.theOne4.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOne4.Properties.RadioGroupIndex = 2;
			this.theOne4.Size = new System.Drawing.Size(58, 19);
			this.theOne4.TabIndex = 9;
			this.theOne4.TabStop = false;
			// 
			// theOne3
			// 
			this.theOne3.Location = new System.Drawing.Point(131, 7);
			this.theOne3.Name = "theOne3";
			this.theOne3.Properties.Caption = "Мар";
			this.theOne3.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOne3.Properties.RadioGroupIndex = 2;
			this.theOne3.Size = new System.Drawing.Size(58, 19);
			this.theOne3.TabIndex = 8;
			this.theOne3.TabStop = false;
			// 
			// theOne2
			// 
			this.theOne2.Location = new System.Drawing.Point(67, 7);
			this.theOne2.Name = "theOne2";
			this.theOne2.Properties.Caption = "Фев";
			this.theOne2.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOne2.Properties.RadioGroupIndex = 2;
			this.theOne2.Size = new System.Drawing.Size(58, 19);
			this.theOne2.TabIndex = 7;
			this.theOne2.TabStop = false;
			// 
			// theOne1
			// 
			this.theOne1.Location = new System.Drawing.Point(3, 7);
			this.theOne1.Name = "theOne1";
			this.theOne1.Properties.Caption = "Янв";
			this.theOne1.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOne1.Properties.RadioGroupIndex = 2;
			this.theOne1.Size = new System.Drawing.Size(58, 19);
			this.theOne1.TabIndex = 6;
			this.theOne1.TabStop = false;
			// 
			// theManyMonths
			// 
			this.theManyMonths.Location = new System.Drawing.Point(23, 143);
			this.theManyMonths.Name = "theManyMonths";
			this.theManyMonths.Properties.Caption = "Набор месяцев";
			this.theManyMonths.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theManyMonths.Properties.RadioGroupIndex = 1;
			this.theManyMonths.Size = new System.Drawing.Size(105, 19);
			this.theManyMonths.TabIndex = 19;
			this.theManyMonths.TabStop = false;
			this.theManyMonths.CheckedChanged += new System.EventHandler(this.theManyMonths_CheckedChanged);
			// 
			// theAllYear
			// 
			this.theAllYear.Location = new System.Drawing.Point(23, 104);
			this.theAllYear.Name = "theAllYear";
			this.theAllYear.Properties.Caption = "Весь год";
			this.theAllYear.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theAllYear.Properties.RadioGroupIndex = 1;
			this.theAllYear.Size = new System.Drawing.Size(105, 19);
			this.theAllYear.TabIndex = 18;
			this.theAllYear.TabStop = false;
			this.theAllYear.CheckedChanged += new System.EventHandler(this.theAllYear_CheckedChanged);
			// 
			// theOneMonth
			// 
			this.theOneMonth.Location = new System.Drawing.Point(23, 39);
			this.theOneMonth.Name = "theOneMonth";
			this.theOneMonth.Properties.Caption = "Месяц";
			this.theOneMonth.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOneMonth.Properties.RadioGroupIndex = 1;
			this.theOneMonth.Size = new System.Drawing.Size(105, 19);
			this.theOneMonth.TabIndex = 5;
			this.theOneMonth.TabStop = false;
			this.theOneMonth.CheckedChanged += new System.EventHandler(this.theOneMonth_CheckedChanged);
			// 
			// theClearDeducts
			// 
			this.theClearDeducts.Location = new System.Drawing.Point(279, 111);
			this.theClearDeducts.Name = "theClearDeducts";
			this.theClearDeducts.Size = new System.Drawing.Size(101, 30);
			this.theClearDeducts.TabIndex = 5;
			this.theClearDeducts.Text = "Очистить";
			this.theClearDeducts.Click += new System.EventHandler(this.theClearDeducts_Click);
			// 
			// AddIncomesForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(693, 520);
			this.Controls.Add(this.thePanelPeriod);
			this.Controls.Add(this.thePanelDeduct);
			this.Controls.Add(this.thePanelIncome);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = cFormName;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Добавление информации о доходах";
			((System.ComponentModel.ISupportInitialize) (this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.thePanelIncome)).EndInit();
			this.thePanelIncome.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.theIncomeSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theIncomeCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theIncomeCodeView)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.thePanelDeduct)).EndInit();
			this.thePanelDeduct.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.theDeductsList)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theDeductsView)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theDeductsLookup)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theDeductsLookupView)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theRepoMoneyEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.thePanelPeriod)).EndInit();
			this.thePanelPeriod.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.theMany12.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany11.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany10.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theMany1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theRenameMe)).EndInit();
			this.theRenameMe.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.theOne12.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne11.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne10.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theOne1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theManyMonths.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theAllYear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.theOneMonth.Properties)).EndInit();
			this.ResumeLayout(false);
			}
		#endregion
		}
	}
