/*
 * Modal dialog over one taxpayer's employee directory, used either to maintain the list or to pick
 * one or several employees from it. Each static entry point creates a form, sets its mode and the
 * exclusion and dismissal-filter fields, loads the taxpayer and the user's rights, pulls the list
 * from the server into fAllItems and shows the form; for selection modes it reads the grid
 * selection after the dialog closes and before the form is disposed. fAllItems is the grid's data
 * source: add, edit, delete and dismiss write to the server and then patch that list in place,
 * while import and duplicate merging reload it completely. A custom row filter hides dismissed
 * people according to the filter fields, and one rights flag set per opening enables or disables
 * every management button.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Import.RawPersons;
using DrasaVex.Domain.PfrPerson.Edit;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Enums;
using Context = DrasaVex.Domain.Security.Context;

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
	// =========================================================================
	// Операции производятся через запросы на сервер.
	// Модальная форма.
	// Здесь может быть и только РЕДАКТИРОВАНИЕ справочника, и ВЫБОР из
	// справочника одного или нескольких человек, в зависимости от режима
	// открытия.
	// =============================================================================

	/// <summary>
	/// Справочник сотрудников: запись с табельным номером (открытым реквизитом),
	/// ФИО , СНИЛС, ИНН, пасп./виз/вид.на ж. и гражданство + датой увольнения
	/// </summary>
	internal partial class PfrPersonsListForm2 : XtraForm
	{
		/// <summary>
		/// Key passed to SettingsStorage.DialogSettings when storing or restoring the dialog's
		/// settings.
		/// </summary>
		private const string cFormName = "PfrPersonsListForm2";

		/// <summary>
		/// Set by each Int* method; theView_RowClick reads it to decide whether a double click
		/// confirms the choice or opens the editor.
		/// </summary>
		private enum FormMode
		{
			DictEditor = 0,
			PersonsSelector = 1,
			OnePersonSelector = 2,
		}

		/// <summary>
		/// Wraps IntRefreshControls; RefreshControls runs it through DoAction, and the constructor
		/// keeps it suspended while the designer builds the controls.
		/// </summary>
		private readonly SuspendableAction fRefreshing;
		private Guid fTaxpayerID;
		/// <summary>
		/// IDs that QueryList skips; null means nothing is excluded. The selector modes clear it
		/// once the dialog closes.
		/// </summary>
		private HashSet<Guid> fExcludeIDs;
		/// <summary>
		/// When false the checkbox is disabled and the row filter never hides anyone, whatever
		/// fDismissFilterChecked holds.
		/// </summary>
		private bool fDismissFilterEnabled;
		/// <summary>
		/// Mirrors the checkbox; CheckedChanged keeps it in step.
		/// </summary>
		private bool fDismissFilterChecked;
		/// <summary>
		/// With a value, only people dismissed before this date are hidden; when null, anyone with
		/// a dismissal date is hidden.
		/// </summary>
		private DateTime? fDismissFilterDate;
		/// <summary>
		/// Bound as the grid's data source; its indexes are used directly as ListSourceRow in the
		/// row filter and as the data-source index in GetSelectedItem, so items are appended or
		/// removed in place and the list is replaced only by QueryList.
		/// </summary>
		private List<PfrPersonDictItem> fAllItems;
		private FormMode Mode;
		private Person fTaxpayer;
		/// <summary>
		/// Right to modify this taxpayer's employees; computed by QueryPermissions and read only by
		/// IntRefreshControls.
		/// </summary>
		private bool fIsGrantManagePfrPersons;

		// ------------------------------------------------------------------------
		// Точки входа.
		// ------------------------------------------------------------------------

		/// <summary>
		/// Открывает справочник для редактирования списка.
		/// При открытии работает над указанным ТП
		/// </summary>
		public static void ExecuteEditDictionary(Guid aTaxpayerID)
		{
			// The Int method shows the dialog itself; the using block disposes the form after
			// ShowDialog returns.
			using (var f = new PfrPersonsListForm2())
			{
				f.IntExecuteEditDictionary(aTaxpayerID);
			}
		}

		/// <summary>
		/// Открывает диалог выбора сотрудника из списка. Можно выбрать
		/// одного или нескольких сотрудников (таб.н,фио,снилс,инн).
		/// При открытии работает над указанным ТП.
		/// </summary>
		/// <param name="aTaxpayerID"> ПФР ТП. В нем работаем </param>
		/// <param name="aOptions"> Параметры </param>
		public static List<Guid> ExecuteSelectPersonsFromDict(Guid aTaxpayerID, PfrPersonsDict.Options aOptions)
		{
			using (var f = new PfrPersonsListForm2())
			{
				// The result is collected inside the Int method, while the grid still exists and
				// before the using block disposes the form.
				return f.IntExecuteSelectPersonsFromDict(aTaxpayerID, aOptions);
			}
		}

		/// <summary>
		/// Открывает диалог выбора одного сотрудника из списка.
		/// При открытии работает над указанным ТП.
		/// </summary>
		/// <param name="aTaxpayerID"></param>
		/// <param name="aOptions"></param>
		/// <returns></returns>
		public static Guid? ExecuteSelectOnePerson(Guid aTaxpayerID, PfrPersonsDict.Options aOptions)
		{
			using (var f = new PfrPersonsListForm2())
			{
				return f.IntExecuteSelectOnePerson(aTaxpayerID, aOptions);
			}
		}

		/// <summary>
		/// Конструктор. Вызывается в точках входа.
		/// </summary>
		private PfrPersonsListForm2()
		{
			// Created before InitializeComponent and held suspended across it, then released once
			// the controls exist.
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();
			InitializeComponent();
			fRefreshing.Unsuspend();
		}

		/// <summary>
		/// Редактирование справочника сотрудников.
		/// </summary>
		/// <param name="aTaxpayerID"> ПФР ТП над которым работаем </param>
		private void IntExecuteEditDictionary(Guid aTaxpayerID)
		{
			// Editing shows everyone: no exclusions, and the filter is available but starts
			// unchecked and without a date, so the plain caption is shown.
			Mode = FormMode.DictEditor;
			fTaxpayerID = aTaxpayerID;
			fExcludeIDs = null;
			fDismissFilterEnabled = true;
			fDismissFilterChecked = false;
			fDismissFilterDate = null;

			// The loaded taxpayer is needed for the caption, for the rights check and later for
			// import.
			fTaxpayer = Person.LoadRecord(new TPersonID(EnPersonOrigin.Taxpayer, aTaxpayerID));
			Text = "Справочник сотрудников: " + fTaxpayer.Caption(true);
			// Multi-select lets delete and dismiss work on several people at once.
			theView.OptionsSelection.MultiSelect = true;
			theOK.Visible = false;
			theCancel.Text = "Закрыть";
			// With OK hidden, the separator is moved to keep above Cancel the gap that sat above
			// OK. With the designer values (separator 0, OK 47, Cancel 97) this gives 97 - (47 -
			// 0) = 50.
			theBottomSeparator.Top =
				theCancel.Top - (theOK.Top - theBottomSeparator.Top);
			theSelectionInfo.Visible = true;
			theSelectAll.Visible = true;
			theUnselectAll.Visible = true;
			// Duplicate search is offered only in development mode.
			theMergeDuplicates.Visible = B2Stuff.IsDevelopmentMode();

			// Rights must be known before RefreshControls. The grid is unbound before
			// BuildFilterControls because setting the checkbox can raise CheckedChanged and
			// refresh the grid while fAllItems is still null on a new form.
			QueryPermissions(fTaxpayer);
			theList.DataSource = null;
			BuildFilterControls();
			ReloadList();
			RefreshControls();
			// Editing returns nothing; Close is the form's CancelButton.
			ShowDialog();
		}

		/// <summary>
		/// Выбор несколько сотрудников из справочника.
		/// </summary>
		/// <param name="aTaxpayerID"> ПФР ТП над которым работаем </param>
		/// <param name="aOptions"> Настройки диалога </param>
		/// <returns></returns>
		private List<Guid> IntExecuteSelectPersonsFromDict(Guid aTaxpayerID, PfrPersonsDict.Options aOptions)
		{
			Mode = FormMode.PersonsSelector;
			// A null options object is replaced by defaults so the fields below never read from
			// null.
			if (aOptions == null)
			{
				aOptions = new PfrPersonsDict.Options();
			}

			fTaxpayerID = aTaxpayerID;
			// The caller's choices are copied into the fields that QueryList and the row filter
			// read.
			fExcludeIDs = aOptions.ExcludeIDs;
			fDismissFilterEnabled = aOptions.DismissFilterEnabled;
			fDismissFilterChecked = aOptions.DismissFilterChecked;
			fDismissFilterDate = aOptions.DismissFilterDate;

			fTaxpayer = Person.LoadRecord(new TPersonID(EnPersonOrigin.Taxpayer, aTaxpayerID));
			Text = "Справочник сотрудников: " + fTaxpayer.Caption(true);
			theView.OptionsSelection.MultiSelect = true;
			theOK.Enabled = true;
			theCancel.Text = "Отмена";
			theSelectionInfo.Visible = true;
			theSelectAll.Visible = true;
			theUnselectAll.Visible = true;

			QueryPermissions(fTaxpayer);
			theList.DataSource = null;
			BuildFilterControls();
			ReloadList();
			RefreshControls();
			// OK can only be reached through theOK_Click, which requires at least one selected
			// row, so a non-null result always holds at least one ID. Cancel gives null.
			DialogResult dlgres = ShowDialog();
			fExcludeIDs = null;
			if (dlgres == DialogResult.OK)
			{
				return CollectSelectedPersonIDs();
			}
			return null;
		}

		/// <summary>
		/// Выбираем 1 сотрудника из справочника и возвращаем его идентификатор
		/// </summary>
		/// <param name="aTaxpayerID"> ПФР ТП над которым работаем </param>
		/// <param name="aOptions"> Настройки фильтра </param>
		/// <returns> Гуид указанного сотрудника </returns>
		private Guid? IntExecuteSelectOnePerson(Guid aTaxpayerID, PfrPersonsDict.Options aOptions)
		{
			Mode = FormMode.OnePersonSelector;
			if (aOptions == null)
			{
				aOptions = new PfrPersonsDict.Options();
			}

			fTaxpayerID = aTaxpayerID;
			fExcludeIDs = aOptions.ExcludeIDs;
			fDismissFilterEnabled = aOptions.DismissFilterEnabled;
			fDismissFilterChecked = aOptions.DismissFilterChecked;
			fDismissFilterDate = aOptions.DismissFilterDate;

			fTaxpayer = Person.LoadRecord(new TPersonID(EnPersonOrigin.Taxpayer, aTaxpayerID));
			Text = "Справочник сотрудников: " + fTaxpayer.Caption(true);
			// Single-row selection; the select-all controls and the counter are hidden because
			// they have no use here.
			theView.OptionsSelection.MultiSelect = false;
			theOK.Enabled = true;
			theCancel.Text = "Отмена";
			theSelectionInfo.Visible = false;
			theSelectAll.Visible = false;
			theUnselectAll.Visible = false;

			QueryPermissions(fTaxpayer);
			theList.DataSource = null;
			BuildFilterControls();
			ReloadList();
			RefreshControls();
			DialogResult dlgres = ShowDialog();
			fExcludeIDs = null;
			if (dlgres == DialogResult.OK)
			{
				// Reads the grid row chosen when the dialog closed; null from Cancel means no
				// choice was made.
				return GetSelectedPersonID();
			}
			else
			{
				return null;
			}
		}
		// ------------------------------------------------------------------------
		// Чтение-запись свойств настроек. ЗАГЛУШКА!!!
		// ------------------------------------------------------------------------
		/// <summary>
		/// Сохраняет вид списка. ЗАГЛУШКА!!!
		/// </summary>
		private void StorePersistent()
		{
			using (SettingsStorage.DialogSettings(cFormName))
			{
			}
		}

		/// <summary>
		/// Восстанавливает вид списка. ЗАГЛУШКА!!!
		/// </summary>
		private void RestorePersistent()
		{
			fRefreshing.Suspend();
			using (SettingsStorage.DialogSettings(cFormName))
			{
			}

			fRefreshing.Unsuspend();
		}
		// -------------------------------------------------------------------------
		// Загрузка списка сотрудников в массив из записей.
		// ------------------------------------------------------------------------
		/// <summary>
		/// Строит контролы отбора сотрудников
		/// </summary>
		private void BuildFilterControls()
		{
			// Disabling the checkbox here matches the row filter, which ignores the checked state
			// when the filter is not enabled.
			theDontShowDismissed.Enabled = fDismissFilterEnabled;
			theDontShowDismissed.Text = fDismissFilterDate.HasValue
				? "Не показывать уволенных до " +
				  Stable.StableToString(fDismissFilterDate)
				: "Не показывать уволенных";
			// Assigning Checked may raise CheckedChanged, which writes the same value back to
			// fDismissFilterChecked and refreshes the grid.
			theDontShowDismissed.Checked = fDismissFilterChecked;
		}

		/// <summary>
		/// Перезагрузка всего списка в табличную часть
		/// </summary>
		private void ReloadList()
		{
			// The grid is unbound while QueryList builds a new fAllItems and is rebound
			// afterwards; the final refresh runs the dismissal filter again over the new rows.
			theList.BeginUpdate();
			theList.DataSource = null;
			QueryList(fTaxpayerID, fExcludeIDs);
			theList.DataSource = fAllItems;
			theList.EndUpdate();
			theList.RefreshDataSource();
		}
		// ------------------------------------------------------------------------
		// Вычитывание данных.
		// ------------------------------------------------------------------------
		/// <summary>
		/// Читает сотрудников по плательщику в массив.
		/// </summary>
		/// <param name="aTaxpayerID"> ПФР ТП над которым работаем </param>
		/// <param name="aExcludeIDs">
		/// Список идентификаторов сотрудников, которых не надо включать в
		/// загружаемый список
		/// </param>
		private void QueryList(Guid aTaxpayerID, HashSet<Guid> aExcludeIDs)
		{
			// A single server call returns every employee of the taxpayer; each column is looked
			// up once by name and then read for every row.
			OiDataTable table = WcfPfrPersonQueries.GetPfrPersonsInfoList_Solo(aTaxpayerID);
			OiDataColumn colPersonID = table.FindColumn("PersonID");
			OiDataColumn colSurname = table.FindColumn("Surname");
			OiDataColumn colName = table.FindColumn("Name");
			OiDataColumn colPatronymic = table.FindColumn("Patronymic");
			OiDataColumn colInn = table.FindColumn("Inn");
			OiDataColumn colSnils = table.FindColumn("Snils");
			OiDataColumn colPCertType = table.FindColumn("PCertType");
			OiDataColumn colPSeries = table.FindColumn("PSeries");
			OiDataColumn colPNumber = table.FindColumn("PNumber");
			OiDataColumn colTabNumber = table.FindColumn("TabNumber");
			OiDataColumn colBirthDate = table.FindColumn("BirthDate");
			OiDataColumn colDismissDate = table.FindColumn("DismissDate");
			OiDataColumn colResidentshipID = table.FindColumn("ResidentStatus");
			OiDataColumn colCitizenshipID = table.FindColumn("CitizenshipID");

			bool hasAnyAccepted = false;

			fAllItems = new List<PfrPersonDictItem>();
			foreach (OiDataRow row in table.Rows)
			{
				var id = row.GetGuid(colPersonID);
				// hasAnyAccepted is reset for each row and works as a per-row accept flag.
				// Example: with exclusions {B} and rows A, B, C, only A and C are added.
				hasAnyAccepted = true;
				if (aExcludeIDs != null)
				{
					if (aExcludeIDs.Contains(id))
					{
						hasAnyAccepted = false;
					}
				}
				if (hasAnyAccepted)
				{
					var r = new PfrPersonDictItem();
					r.ID = id;
					r.TabNumber       = row.GetString(colTabNumber);
					r.Surname         = row.GetString(colSurname);
					r.Name            = row.GetString(colName);
					r.Patronymic      = row.GetString(colPatronymic);
					r.Snils           = row.GetString(colSnils);
					r.Inn             = row.GetString(colInn);
					r.DismissDate     = row.GetNuDateTime(colDismissDate);
					r.BirthDate       = row.GetNuDateTime(colBirthDate);
					// The certificate type is read as a non-null int, while dates, resident status
					// and citizenship stay nullable.
					r.PaspCertType    = row.GetInt32(colPCertType);
					r.PaspSeries      = row.GetString(colPSeries);
					r.PaspNumber      = row.GetString(colPNumber);
					r.ResidentshipID = row.GetNuEnum32<PfrResidentStatus>(colResidentshipID);
					r.CitizenshipID   = row.GetNuInt32(colCitizenshipID);
					fAllItems.Add(r);
				}
			}

			// The grid shows this full-name order because sorting is disabled in the view; people
			// added later are appended at the end and not re-sorted.
			fAllItems.Sort(PfrPersonDictItem.CompareByFio);
		}

		/// <summary>
		/// Перечитывает из базы признаки прав управления списком сотрудников.
		/// </summary>
		/// <param name="aTaxpayer"></param>
		private void QueryPermissions(Person aTaxpayer)
		{
			// Branches are checked against the branch permission and ordinary taxpayers against
			// the taxpayer permission, both for the same TaxpayerID.
			fIsGrantManagePfrPersons = aTaxpayer.IsBranch()
				? Context.User.SC.Obj.IsGrantForTaxPayer(
					BranchPermissions.ModifyBranchPfrPersons, aTaxpayer.TaxpayerID)
				: Context.User.SC.Obj.IsGrantForTaxPayer(
					TaxPayerPermissions.ModifyPfrPersons, aTaxpayer.TaxpayerID);
		}
		// ------------------------------------------------------------------------
		// Обновление состояния компонентов формы.
		// ------------------------------------------------------------------------
		/// <summary>
		/// Запрошено обновление всех связей-зависимостей элементов управления формы.
		/// </summary>
		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		/// <summary>
		/// Обновление всех связей-зависимостей элементов управления формы.
		/// </summary>
		private void IntRefreshControls()
		{
			// The management buttons depend only on the rights flag and not on the selection; the
			// empty-selection cases are checked in the handlers.
			theAdd.Enabled = fIsGrantManagePfrPersons;
			theEdit.Enabled = fIsGrantManagePfrPersons;
			theDelete.Enabled = fIsGrantManagePfrPersons;
			theDismiss.Enabled = fIsGrantManagePfrPersons;
			theImport.Enabled = fIsGrantManagePfrPersons;
			theMergeDuplicates.Enabled = fIsGrantManagePfrPersons;
		}
		// ------------------------------------------------------------------------
		// События формы.
		// ------------------------------------------------------------------------
		#region EVENTS
		/// <summary>
		/// Подтверждение выбора: требует хотя бы одного выбранного сотрудника.
		/// </summary>
		private void theOK_Click(object sender, EventArgs e)
		{
			// Also reached through Enter (AcceptButton) and double click. Setting DialogResult
			// below closes the modal form.
			if (theView.SelectedRowsCount == 0)
			{
				OiDialogs.ErrorMsgBox("Необходимо указать одного или нескольких сотрудников в списке.",
					@"Выбор сотрудников");
				return;
			}

			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Проверка введённых данных. Всегда возвращает true.
		/// </summary>
		private bool ValidateForm()
		{
			return true;
		}

		//-------------------------------------------------------------------------
		// Список.
		//-------------------------------------------------------------------------
		/// <summary>
		/// Собирает идентификаторы выбранных сотрудников
		/// </summary>
		private List<Guid> CollectSelectedPersonIDs()
		{
			var result = new List<Guid>();
			// Row handles from the view are turned into objects with GetRow, so the result follows
			// the view's filtered rows and not raw indexes into fAllItems.
			foreach (int rowHandle in theView.GetSelectedRows())
			{
				var item = (PfrPersonDictItem)theView.GetRow(rowHandle);
				result.Add(item.ID);
			}
			return result;
		}

		/// <summary>
		/// Собирает список выбранных сотрудников
		/// </summary>
		private List<PfrPersonDictItem> CollectSelectedPersons()
		{
			var result = new List<PfrPersonDictItem>();
			foreach (int rowHandle in theView.GetSelectedRows())
			{
				var item = (PfrPersonDictItem)theView.GetRow(rowHandle);
				result.Add(item);
			}
			return result;
		}

		/// <summary>
		/// Возвращает текущий выбранный сотрудник или null.
		/// </summary>
		private PfrPersonDictItem GetSelectedItem()
		{
			// Uses the data-source index, which equals the fAllItems index. A negative value, as
			// when no row is focused, gives null.
			int rowHandle = theView.GetFocusedDataSourceRowIndex();
			if (rowHandle >= 0 && rowHandle < fAllItems.Count)
			{
				return fAllItems[rowHandle];
			}
			return null;
		}

		private PfrPersonDictItem GetSelectedPerson()
		{
			return DxGridUtils.GetSelectedRowObject(theView) as PfrPersonDictItem;
		}

		private Guid? GetSelectedPersonID()
		{
			var result = DxGridUtils.GetSelectedRowObject(theView) as PfrPersonDictItem;
			return result?.ID;
		}

		/// <summary>
		/// Открывает окошко редактирования записи о сотруднике и перечитывает
		/// запись сотрудника в списке после редактирования
		/// </summary>
		private void DoOpenCurrentItem()
		{
			// Editing needs exactly one selected row: zero and many are both refused.
			int selectedCount = theView.SelectedRowsCount;
			if (selectedCount == 0)
			{
				OiDialogs.ErrorMsgBox("Необходимо указать сотрудника в списке.", null);
				return;
			}

			if (selectedCount > 1)
			{
				OiDialogs.ErrorMsgBox("Необходимо указать одного сотрудника в списке.", null);
				return;
			}

			var item = GetSelectedPerson();
			// The row handle is captured before the editor opens so that the same grid row can be
			// redrawn afterwards.
			var rowHandle = DxGridUtils.GetSelectedRowHandle(theView);
			if (item == null)
			{
				OiDialogs.ErrorMsgBox("Необходимо указать сотрудника в списке.", null);
				return;
			}

			PfrPersonEdit editRecord = null;
			// Only a saved edit returns true; the item is updated in place from the saved record,
			// and its position in the list does not change.
			if (PfrPersonEditForm.ExecuteEdit(item.ID, out editRecord))
			{
				item.GetFrom(editRecord);
				theView.RefreshRow(rowHandle);
			}
		}

		private void DoOpenNewItem()
		{
			PfrPersonEdit editRecord = null;
			PfrPersonDictItem newItem = null;
			// The new person is appended to fAllItems, and the cursor is sent to its last index,
			// where the new entry sits.
			if (PfrPersonEditForm.ExecuteAddNew(fTaxpayerID, out editRecord))
			{
				newItem = PfrPersonDictItem.CreateFromEdit(editRecord);
				fAllItems.Add(newItem);
				theView.RefreshData();
				DxGridUtils.MoveCursorToRow(theView, fAllItems.Count - 1);
			}
		}

		private void DoDeleteSelectedItem()
		{
			// deletedIDs collects only the IDs the server was asked to delete, so the local list
			// drops exactly those.
			List<Guid> ids = CollectSelectedPersonIDs();
			int countSelected = ids.Count;
			var deletedIDs = new HashSet<Guid>();

			if (countSelected == 0)
			{
				OiDialogs.ErrorMsgBox("Необходимо указать одного или нескольких сотрудников в списке.", null);
				return;
			}

			if (countSelected == 1)
			{
				PfrPersonDictItem item = GetSelectedPerson();
				if (item == null)
				{
					OiDialogs.ErrorMsgBox("Необходимо указать сотрудника в списке.", null);
					return;
				}

				// Single delete asks the server whether documents refer to the person. If not, the
				// user confirms. If they do, deletion is allowed in development mode after a
				// stronger warning; otherwise the user is told why and nothing is deleted.
				bool isUsed = WcfPfrPersonQueries.IsPfrPersonsUsedInDocs_Solo(ids);
				if (!isUsed)
				{
					if (!OiDialogs.YesNoMsgBox(
						  @"На сотрудника [" + Stuff.Fio(item.Surname, item.Name, item.Patronymic) +
						  @"] не ссылается ни одно сведение из существующих документов. Его можно удалять." +
						  "\n\n" +
						  @"Удалить запись о сотруднике [" + Stuff.Fio(item.Surname, item.Name, item.Patronymic) +
						  @"] из справочника сотрудников?",
						  "Удаление сотрудника",
						  MessageBoxDefaultButton.Button1))
					{
						return;
					}
				}
				else if (B2Stuff.IsDevelopmentMode())
				{
					if (!OiDialogs.YesNoMsgBox(
						  @"На удаляемого сотрудника [" + Stuff.Fio(item.Surname, item.Name, item.Patronymic) +
						  @"] ссылаются сведения из существующих документов." + "\n" +
						  @"[Только в отладочном режиме] Удаление сотрудника приведёт к ""отвязыванию"" этих сведений от справочника сотрудников." + "\n" +
						  @"Последующие расчеты и проверки таких документов и их уточнений могут стать некорректными." + "\n" +
						  @"" + "\n" +
						  @"Вы уверены, что сотрудника необходимо удалить из справочника сотрудников?",
						  "Удаление сотрудника",
						  MessageBoxDefaultButton.Button1))
					{
						return;
					}
				}
				else
				{
					OiDialogs.InfoMsgBox(
						@"На удаляемого сотрудника [" + Stuff.Fio(item.Surname, item.Name, item.Patronymic) +
						@"] ссылаются сведения из существующих документов." + "\n" +
						@"" + "\n" +
						@"Удаление сотрудника из справочника невозможно без удаления таких документов или отвязывания присутствующих в них сведений о данном сотруднике от справочника сотрудников.",
						@"Удаление сотрудника");
					return;
				}

				WcfPfrPersonQueries.DeletePfrPersons_Solo(ids, true);
				deletedIDs.Add(item.ID);
			}
			else
			{
				// Удаляем несколько сотрудников
				HashSet<Guid> usedPersonIDs = null;
				List<Guid> freePersonIDs = null;
				// Multiple delete first splits the IDs into used and free; a stop pressed during
				// that check aborts with nothing deleted.
				if (!SplitDeletingPersonsForUsedAndFree(ids, out usedPersonIDs, out freePersonIDs))
				{
					// Операция прервана
					return;
				}
				List<Guid> realDeletingIDs = null;

				// Готовимся удалять несколько сотрудников
				if (usedPersonIDs.Count == 0)
				{
					if (!OiDialogs.YesNoMsgBox(
						  @"Удаляются " + Lingua.ToStringWithUnit(countSelected, "запись", "записи", "записей") + " о сотрудниках." + "\n" +
						  @"Ни одна из записей не присутствует в сведениях существующих документов. Удалению ничего не препятствует." + "\n" +
						  @"" + "\n" +
						  @"Удалить " + Lingua.ToStringWithUnit(countSelected, "запись", "записи", "записей") + " о сотрудниках из справочника сотрудников?",
						  "Удаление сотрудников",
						  MessageBoxDefaultButton.Button1))
					{
						return;
					}

					realDeletingIDs = freePersonIDs;
				}
				else
				{
					// Выводим диалог о коллизии
					EnDelPersCollRes delres = DeletePersonsCollisionForm.Execute(
						fAllItems, ids, usedPersonIDs, freePersonIDs,
						B2Stuff.IsDevelopmentMode());

					if (delres == EnDelPersCollRes.None)
					{
						return;
					}
					else if (delres == EnDelPersCollRes.DeleteNonUsed)
					{
						realDeletingIDs = freePersonIDs;
					}
					else if (delres == EnDelPersCollRes.UnlinkAndDeleteAll)
					{
						realDeletingIDs = ids;
					}
				}

				// Здесь идёт реальный процесс удаления записей
				if (Stuff.IsNullOrEmpty(realDeletingIDs))
				{
					// Удалять нечего
					return;
				}

				// IDs are sent in chunks of 512; for example 1300 IDs make chunks of 512, 512 and
				// 276. The first argument is true only when there is more than one chunk.
				var chunks = Stuff.SplitIntoChunksList(realDeletingIDs, 512);
				bool isStopped = false;
				ProgressManager.ExecuteForMany(
					chunks.Count > 1,
					delegate(IProgressBlock x)
					{
						x.SetAppearance(true, 1, 0);
						x.StopEnabled = true;
						try
						{
							// The break exception passed here is caught below when the user stops.
							// Chunks deleted before the stop stay in deletedIDs, so the local list
							// still drops them.
							foreach (var chunk in ProgressManager.IterateWithProgress(chunks, x, new OiUserBreakException()))
							{
								WcfPfrPersonQueries.DeletePfrPersons_Solo(chunk, true);
								foreach (var id in chunk)
								{
									deletedIDs.Add(id);
								}
							}
						}
						catch (OiUserBreakException)
						{
							isStopped = true;
						}
					},
					"Удаление сотрудников из справочника...", null, true);
			}

			// Selection is cleared before rows vanish, and the list is then patched locally
			// instead of reloaded.
			theView.ClearSelection();
			fAllItems.RemoveAll(x => deletedIDs.Contains(x.ID));
			theView.RefreshData();
		}

		/// <summary>
		/// Делит удаляемых сотрудников на тех, на кого ссылаются документы,
		/// и свободных. Возвращает false, если проверка прервана пользователем.
		/// </summary>
		private bool SplitDeletingPersonsForUsedAndFree(
			List<Guid> aDeletingPersonIDs, out HashSet<Guid> rUsedPersonIDs, out List<Guid> rFreePersonIDs)
		{
			// Out parameters cannot be used inside a lambda, so the set is reached through the
			// local usedPersonIDs that the lambda captures.
			rUsedPersonIDs = new HashSet<Guid>();
			rFreePersonIDs = new List<Guid>();

			var chunks = Stuff.SplitIntoChunksList(aDeletingPersonIDs, 512);
			bool isStopped = false;
			var usedPersonIDs = rUsedPersonIDs;
			ProgressManager.ExecuteForMany(
				chunks.Count > 1,
				x =>
				{
					x.SetAppearance(true, 1, 0);
					x.StopEnabled = true;
					try
					{
						foreach (var chunk in ProgressManager.IterateWithProgress(chunks, x, new OiUserBreakException()))
						{
							var coll = WcfPfrPersonQueries.FindPfrPersonsUsedInDocumens(chunk);
							foreach (var id in coll)
							{
								usedPersonIDs.Add(id);
							}
						}
					}
					catch (OiUserBreakException)
					{
						isStopped = true;
					}
				},
				"Проверка наличия ссылок из документов на удаляемых сотрудников... (Это НЕ удаление)", null, true);

			// A stop leaves the split incomplete, so the caller is told to abort.
			if (isStopped)
			{
				return false;
			}

			// Free IDs keep the order of the input. Example: input A, B, C with B used gives free
			// A, C.
			foreach (var id in aDeletingPersonIDs)
			{
				if (!usedPersonIDs.Contains(id))
				{
					rFreePersonIDs.Add(id);
				}
			}
			return true;
		}

		/// <summary>
		/// Установка отмены показа уволенных сотрудников
		/// </summary>
		private void theView_CustomRowFilter(object sender, RowFilterEventArgs e)
		{
			bool isVisible = true;
			// The filter applies only when the caller enabled it and the box is checked. With a
			// date, people dismissed before it are hidden and those dismissed on or after it are
			// shown; without a date, anyone with a dismissal date is hidden. People never
			// dismissed always stay.
			bool filterUsed = fDismissFilterEnabled && fDismissFilterChecked;
			if (filterUsed)
			{
				if (e.ListSourceRow >= 0 && e.ListSourceRow < fAllItems.Count)
				{
					var item = fAllItems[e.ListSourceRow];
					if (filterUsed)
					{
						if (fDismissFilterDate.HasValue)
						{
							if (item.DismissDate != null && item.DismissDate.Value < fDismissFilterDate.Value)
							{
								isVisible = false;
							}
						}
						else
						{
							if (item.DismissDate != null)
							{
								isVisible = false;
							}
						}
					}
				}
			}
			// Handled is set only when hiding a row, so visible rows still go through the grid's
			// own filtering, including the find panel.
			e.Visible = isVisible;
			if (!isVisible)
			{
				e.Handled = true;
			}
		}

		#endregion
		#region TOP OF FORM BUTTONS
		private void theAdd_Click(object sender, EventArgs e)
		{
			DoOpenNewItem();
		}

		private void theEdit_Click(object sender, EventArgs e)
		{
			DoOpenCurrentItem();
		}
		#endregion
		#region BOTTOM
		private void theView_RowClick(object sender, RowClickEventArgs e)
		{
			// In the selector modes a double click with a selection confirms the dialog as OK
			// would. In edit mode, or when nothing is selected, it opens the editor.
			if (e.Clicks > 1)
			{
				if (Mode == FormMode.PersonsSelector)
				{
					if (theView.SelectedRowsCount > 0)
					{
						theOK_Click(sender, e);
						return;
					}
				}
				else if (Mode == FormMode.OnePersonSelector)
				{
					if (GetSelectedPerson() != null)
					{
						theOK_Click(sender, e);
						return;
					}
				}
				DoOpenCurrentItem();
			}
		}

		private void theSelectAll_Click(object sender, EventArgs e)
		{
			theView.SelectAll();
		}

		private void theUnselectAll_Click(object sender, EventArgs e)
		{
			theView.ClearSelection();
		}

		private void theDelete_Click(object sender, EventArgs e)
		{
			DoDeleteSelectedItem();
		}

		private void theDismiss_Click(object sender, EventArgs e)
		{
			// Получаем список выбранных элементов

			var selectedItems = CollectSelectedPersons();
			// count is used only to scale the progress bar.
			int count = selectedItems.Count;
			if (selectedItems.Count == 0)
			{
				return;
			}

			// Получаем дату увольнения от пользователя через диалог
			DateTime? selectdDate = PfrPersonDismissingForm.Execute(selectedItems.Count);
			if (!selectdDate.HasValue)
			{
				return;
			}
			theList.BeginUpdate();
			PfrPersonEdit editRecord = null;
			int i = 0;
			// Progress is shown for more than 10 people. Position is i/(count+1): with 4 people it
			// runs 0.2, 0.4, 0.6, 0.8. Stopping breaks the loop, and people already saved keep
			// their new date.
			ProgressManager.ExecuteForMany(selectedItems.Count > 10, x =>
			{
				x.SetAppearance(true, 1, 0);
				x.StopEnabled = true;
				foreach (PfrPersonDictItem item in selectedItems)
				{
					i++;
					x.Position = (double)i / (count + 1);
					if (x.IsStopPressed(true))
					{
						break;
					}
					// Each person is loaded, given the date and saved one at a time; the list item
					// is updated only when Save returns a record.
					editRecord = PfrPersonEdit.GetRecord(item.ID);
					if (editRecord != null)
					{
						editRecord.DismissDate = selectdDate;
						editRecord = editRecord.Save();
						if (editRecord != null)
						{
							item.GetFrom(editRecord);
						}
					}
				}
			}, "Сохранение даты увольнения в сведениях о сотрудниках ...", null, true);
			// The refresh runs the row filter again, so newly dismissed people may disappear when
			// the filter is on.
			theList.EndUpdate();
			theList.RefreshDataSource();
		}

		/// <summary>
		/// Активирует процесс импорта
		/// </summary>
		private void theImport_Click(object sender, EventArgs e)
		{
			// A successful import reloads the whole list from the server, because new rows are not
			// added one by one.
			if (RawPersImporter.AskAndImportPfrPersons(fTaxpayer))
			{
				ReloadList();
			}
		}

		/// <summary>
		/// Установка состояния фильтра показа уволенных сотрудников
		/// </summary>
		private void theDontShowDismissed_CheckedChanged(object sender, EventArgs e)
		{
			// RefreshDataSource runs theView_CustomRowFilter again with the new state.
			fDismissFilterChecked = theDontShowDismissed.Checked;
			theList.RefreshDataSource();
		}

		/// <summary>
		/// Обработка события изменения выборки. Отображаем количество выбранных сотрудников
		/// </summary>
		private void theView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			// Kept current on every selection change, including select-all and clear.
			int count = theView.SelectedRowsCount;
			theSelectionInfo.Text = "Выбрано записей: " + count;
		}

		private void theMergeDuplicates_Click(object sender, EventArgs e)
		{
			// The merger works on the current fAllItems; the list is reloaded only when it reports
			// NeedRefresh.
			var session = new PfrPersonsMerger();
			session.MergePersons(fAllItems, fTaxpayerID);
			if (session.NoRecordsToMerge)
			{
				OiDialogs.InfoMsgBox(
					"В справочнике не найдено записей, опознаваемых как дублирующиеся и подлежащие слиянию.",
					@"Поиск задвоений");
			}
			else if (session.NeedRefresh)
			{
				using (WaitFormManager.Show(
					"Подождите", "Идёт обновление списка сотрудников ...", EnWait.None))
				{
					ReloadList();
				}
			}
		}
		#endregion
	}
}
