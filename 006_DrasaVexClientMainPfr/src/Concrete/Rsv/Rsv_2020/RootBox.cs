using System.Linq;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.Dicts;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020 {
	/// <summary>
	/// Корневой контрол боксов типа РСВ.
	/// </summary>
	internal partial class RootBox : RootBox_Base {
		#region protected bool fIsOptions
		/// <summary>
		/// Справочник в опциях. Тогда колонки по умолчанию будут в режиме только-чтения, и чекбоксы/переключатели будут выглядеть иным образом.
		/// </summary>
		protected bool fIsOptions;
		#endregion
		#region protected MainRec fCurrMainRec
		/// <summary>
		/// Текущая запись-список о начислениях по коду основного тарифа.
		/// </summary>
		protected MainRec fCurrMainRec;
		#endregion
		#region protected AddRec fCurrAddRec
		/// <summary>
		/// Текущая запись-список о начислениях по коду дополнительного тарифа.
		/// </summary>
		protected AddRec fCurrAddRec;
		#endregion
		#region public RootBox()
		/// <summary>
		/// Конструктор.
		/// </summary>
		public RootBox() : this(false) { }
		#endregion
		#region public RootBox(bool aIsOptions)
		/// <summary>
		/// Конструктор. Задает режим редактирования без записи в БД.
		/// </summary>
		/// <param name="aIsOptions"><c>true</c>, чтобы указать, что это редактирование для опций. Тогда колонки по умолчанию будут в режиме только-чтения, и чекбоксы/переключатели будут выглядеть иным образом.</param>
		public RootBox(bool aIsOptions) {
			// Set the mode before anything else, because PrepareSelfControls later reads it to
			// choose between the options panel and the person frame.
			fIsOptions = aIsOptions;
			InitializeComponent();
			CorrectDataBindingMode();
			RegisterBindSources(theControlBS, theRecordBS);
			// добавить боксы
			RegisterChildBox(theMainBox, true);
			RegisterChildBox(theAddBox, true);
			NeedPropertyChangedEvent = true;
		}
		#endregion
		#region protected override void Dispose(bool aDisposing)
		/// <summary>
		/// Освобождение занятых им ресурсов.
		/// </summary>
		/// <param name="aDisposing"><see langword="true"/> если освобождаются управляемые ресурсы, иначе <see langword="false"/>.</param>
		protected override void Dispose(bool aDisposing) {
			if (aDisposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}
		#endregion

		#region protected override void PrepareSelfControls()
		/// <summary>
		/// Выполняет подготовку своих собственных контролов к отображению в интерфейсе.
		/// </summary>
		protected override void PrepareSelfControls() {
			// In the designer the options frame sits to the right of the person frame. Moving it
			// to the origin makes it take the person frame's place when the two swap visibility.
			theOptionsFrame.Location = new System.Drawing.Point(0, 0);
			// в зависимости от режима обработки отобразить либо панель изменения настроек экспорта, либо фрейм с данными о человеке
			thePersonFrame.Visible = !fIsOptions;
			theOptionsFrame.Visible = fIsOptions;
			// загрузить гражданства
			PopulateCitizenship();
			// загрузить типы документов
			PopulatePassportType();
			// обновить переключатели/чекбоксы и gridview
			RefreshControls();
		}
		#endregion
		#region protected override void OnRecordChanged(RootRec aValue)
		/// <summary>
		/// Возникает, когда свойство <see cref="RootBox_Base.Record"/> изменяется.
		/// </summary>
		/// <param name="aValue">Новое значение свойства <see cref="RootBox_Base.Record"/>.</param>
		protected override void OnRecordChanged(RootRec aValue) {
			if (aValue != null) {
				// выставить режим авторасчета в боксе начислений
				theMainBox.AutoCalc = aValue.AutoCalc;
				theAddBox.AutoCalc = aValue.AutoCalc;
				// заполнить тарифы
				theMainRecs.DataSource = aValue.MainRecs;
				theAddRecs.DataSource = aValue.AddRecs;
			}
			else {
				// очистить грид
				theMainRecs.DataSource = typeof(MainRec);
				theAddRecs.DataSource = typeof(AddRec);
			}
			// обновить интерфейс боксов начислений
			OnMainRatesSelectionChanged();
			OnAddRatesSelectionChanged();
			// обновить интерфейс
			RefreshControls();
			// позволить предку выполнить свою работу
			base.OnRecordChanged(aValue);
		}
		#endregion
		#region protected override void OnIsReadOnlyChanged()
		/// <summary>
		/// Произошло изменение состояния изменения данных(Режим отображения только для чтения).
		/// </summary>
		protected override void OnIsReadOnlyChanged() {
			// The hint to press "Добавить" is shown only when the user can actually add records.
			theEmptyMainListInfo.Text = "Сведения о выплатах по основным тарифам отсутствуют." + (!IsReadOnly ? "\nНажмите \"Добавить\", чтобы ввести эти сведения." : "");
			theEmptyAddListInfo.Text = "Сведения о выплатах по дополнительным тарифам отсутствуют." + (!IsReadOnly ? "\nНажмите \"Добавить\", чтобы ввести эти сведения." : "");
			// позволить предку выполнить свою работу
			base.OnIsReadOnlyChanged();
		}
		#endregion
		#region private void PopulateCitizenship()
		/// <summary>
		/// Загружает данные словаря стран и гражданств в контрол.
		/// </summary>
		private void PopulateCitizenship() {
			theCitizenship.Properties.DataSource = DrasaVex.Client.Main.Common.Dicts.CountriesDict.GetAllCountries();
			theCitizenship.Properties.ValueMember = "Id";
			theCitizenship.Properties.DisplayMember = "ShortName";
		}
		#endregion
		#region private void PopulatePassportType()
		/// <summary>
		/// Загружает данные словаря типов удостоверения личности в контрол.
		/// </summary>
		private void PopulatePassportType() {
			theCertificateType.Properties.DataSource = DrasaVex.Client.Main.Common.Dicts.PassportTypesDict.GetAllPassportTypes();
			theCertificateType.Properties.ValueMember = "Id";
			theCertificateType.Properties.DisplayMember = "Name";
		}
		#endregion

		#region protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
		/// <summary>
		/// Возникает при изменении свойства объекта-корня.
		/// </summary>
		/// <param name="e">Аргументы, связанные с изменением свойств.</param>
		protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e) {
			if (e.PropertyName == RootRec.PAutoCalc.Name) {
				OnAutoCalcChanged();
			}
			// позволить предку выполнить свою работу
			base.OnRecordPropertyChanged(e);
		}
		#endregion

		#region private void RefreshControls()
		/// <summary>
		/// Обновляет интерфейс переключателей/чекбоксов и gridview.
		/// </summary>
		private void RefreshControls() {
			// Every step below reads the record's lists, so with no record the controls keep their
			// previous state.
			if (Record == null) {
				return;
			}
			// обработать фрейм аннулирования
			bool isCorrection = IsCorrection();
			theCancellingFrame.Visible = isCorrection;
			// обработать закладку выплат и иных вознаграждений
			bool isCancelling = IsCancelling();
			// A cancelling corrective report carries no tariff data, so the fees tab is locked.
			if (isCancelling) {
				// если мы только что выбрали признак аннулирования при редактировании документа, 
				// то такой документ не имеет тарифных данных, поэтому сразу переключить на закладку сотрудников.
				if (theTab.SelectedPage != null && theTab.SelectedPage.Equals(theTabFees)) {
					theTab.SelectedPage = theTabCommon;
				}
				// Refresh only when the enabled state actually changes, so the tab pane is not
				// repainted on every call.
				if (theTabFees.Enabled) {
					theTabFees.Enabled = false;
					theTab.Refresh();
				}
			}
			else if (!theTabFees.Enabled) {
				theTabFees.Enabled = true;
				theTab.Refresh();
			}
			// обработать боксы начислений
			theAddMain.Enabled = !IsReadOnly;
			theDeleteMain.Enabled = !IsReadOnly && Record.MainRecs.Count > 0;
			// With no current record the grid is disabled as well as the detail box hidden. Both
			// follow the same field, so they change together.
			theMainRecs.Enabled = fCurrMainRec != null;
			theMainBox.Visible = fCurrMainRec != null;
			theAllMainFrame.Visible = Record.MainRecs.Count > 0;
			theEmptyMainListInfo.Visible = Record.MainRecs.Count == 0;

			theAddAdd.Enabled = !IsReadOnly;
			theDeleteAdd.Enabled = !IsReadOnly && Record.AddRecs.Count > 0;
			theAddRecs.Enabled = fCurrAddRec != null;
			theAddBox.Visible = fCurrAddRec != null;
			theAllAddFrame.Visible = Record.AddRecs.Count > 0;
			theEmptyAddListInfo.Visible = Record.AddRecs.Count == 0;
		}
		#endregion
		#region private void OnMainRatesSelectionChanged()
		/// <summary>
		/// Обработчик изменения выбранного тарифа в гриде основных тарифов.
		/// </summary>
		private void OnMainRatesSelectionChanged() {
			if (DxGridUtils.IsOneRowSelected(theMainRecsView)) {
				// заполнить фрейм начислений по выбранному тарифу
				MainRec rec = DxGridUtils.GetSelectedRowObject(theMainRecsView) as MainRec;
				theMainBox.Record = rec;
				// запомнить текущую запись
				fCurrMainRec = rec;
			}
			else {
				fCurrMainRec = null;
			}
			RefreshMainRateInfo();
			RefreshControls();
		}
		#endregion
		#region private void OnAddRatesSelectionChanged()
		/// <summary>
		/// Обработчик изменения выбранного тарифа в гриде дополнительных тарифов.
		/// </summary>
		private void OnAddRatesSelectionChanged() {
			if (DxGridUtils.IsOneRowSelected(theAddRecsView)) {
				// заполнить фрейм начислений по дополнительным тарифам для выбранного тарифа
				AddRec rec = DxGridUtils.GetSelectedRowObject(theAddRecsView) as AddRec;
				theAddBox.Record = rec;
				// запомнить текущую запись
				fCurrAddRec = rec;
			}
			else {
				fCurrAddRec = null;
			}
			RefreshAddRateInfo();
			RefreshControls();
		}
		#endregion
		#region private void theMainRecsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		private void theMainRecsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
			OnMainRatesSelectionChanged();
		}
		#endregion
		#region private void theAddRecsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		private void theAddRecsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
			OnAddRatesSelectionChanged();
		}
		#endregion
		#region private void theAddMain_Click(object sender, EventArgs e)
		private void theAddMain_Click(object sender, EventArgs e) {
			if (IsReadOnly) {
				return;
			}
			if (Record == null) {
				return;
			}
			// получить список кодов основных тарифов, которые уже есть в документе
			List<string> usedCodes = Record.MainRecs.Select(x => x.Code).ToList();
			string code = RateSelectForm.Execute(RateSelectForm.EnDict.Main, Record.ReportBegDate, null, usedCodes);
			// A null or empty result means the user cancelled, and nothing is added.
			if (code.IsNullOrEmpty()) {
				return;
			}
			// добавить запись
			MainRec newRec = new MainRec();
			newRec.Code = code;
			Record.MainRecs.Add(newRec);
			// Selecting the appended row moves the focused row. Through FocusedRowChanged this
			// fills the detail box and refreshes the buttons.
			DxGridUtils.SetSelectedRowDataSourceIndex(theMainRecsView, Record.MainRecs.Count - 1);
		}
		#endregion
		#region private void theAddAdd_Click(object sender, EventArgs e)
		private void theAddAdd_Click(object sender, EventArgs e) {
			if (IsReadOnly) {
				return;
			}
			if (Record == null) {
				return;
			}
			// получить список кодов дополнительных тарифов, которые уже есть в документе
			List<string> usedCodes = Record.AddRecs.Select(x => x.Code).ToList();
			string code = RateSelectForm.Execute(RateSelectForm.EnDict.Add, Record.ReportBegDate, null, usedCodes);
			if (code.IsNullOrEmpty()) {
				return;
			}
			// добавить запись
			AddRec newRec = new AddRec();
			newRec.Code = code;
			Record.AddRecs.Add(newRec);
			DxGridUtils.SetSelectedRowDataSourceIndex(theAddRecsView, Record.AddRecs.Count - 1);
		}
		#endregion
		#region private void theDeleteMain_Click(object sender, EventArgs e)
		private void theDeleteMain_Click(object sender, EventArgs e) {
			if (IsReadOnly) {
				return;
			}
			if (Record == null) {
				return;
			}
			// This is an index into the data source, not a visual row. Because sorting, grouping
			// and filtering are disabled in the view, the two match.
			int rowIdx = DxGridUtils.GetSelectedRowDataSourceIndex(theMainRecsView);
			if (rowIdx < 0) {
				return; // в случае, если не выбрана ни одна строка
			}
			// Deletion needs confirmation, and "Yes" is the default button.
			if (!OiDialogs.YesNoMsgBox("Удалить сведения о выплатах по тарифу \"" + Record.MainRecs[rowIdx].Code + "\"?", "Удаление тарифа", MessageBoxDefaultButton.Button1)) {
				return;
			}
			Record.MainRecs.RemoveAt(rowIdx);
			// Call the handler explicitly, because removing a row does not always move the focused
			// row, and the current record could otherwise stay pointing at the removed item.
			OnMainRatesSelectionChanged();
		}
		#endregion
		#region private void theDeleteAdd_Click(object sender, EventArgs e)
		private void theDeleteAdd_Click(object sender, EventArgs e) {
			if (IsReadOnly) {
				return;
			}
			if (Record == null) {
				return;
			}
			int rowIdx = DxGridUtils.GetSelectedRowDataSourceIndex(theAddRecsView);
			if (rowIdx < 0) {
				return; // в случае, если не выбрана ни одна строка
			}
			if (!OiDialogs.YesNoMsgBox("Удалить сведения о выплатах по дополнительному тарифу \"" + Record.AddRecs[rowIdx].Code + "\"?", "Удаление дополнительного тарифа", MessageBoxDefaultButton.Button1)) {
				return;
			}
			Record.AddRecs.RemoveAt(rowIdx);
			// Same reason as for main tariffs: the current record must not survive its removal.
			OnAddRatesSelectionChanged();
		}
		#endregion
		#region private void theMainRecsView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
		private void theMainRecsView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e) {
			// A single click only changes the selection. Only a double click opens the code
			// editor.
			if (e.Clicks > 1) {
				// был даблклик - редактируем код тарифа
				EditCurrentMainTariffCode();
			}
		}
		#endregion
		#region private void theAddRecsView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
		private void theAddRecsView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e) {
			if (e.Clicks > 1) {
				// был даблклик - редактируем код тарифа
				EditCurrentAddTariffCode();
			}
		}
		#endregion
		#region private void EditCurrentMainTariffCode()
		/// <summary>
		/// Редактирует код текущей записи о выплатах по основному тарифу.
		/// </summary>
		private void EditCurrentMainTariffCode() {
			if (IsReadOnly) {
				return;
			}
			if (Record == null) {
				return;
			}
			MainRec rec = (MainRec)DxGridUtils.GetSelectedRowObject(theMainRecsView);
			if (rec == null) {
				return;
			}
			// получить список кодов основных тарифов, которые уже есть в документе, исключая редактируемый тариф, чтобы пользователь мог выбрать его же в справочнике
			List<string> usedCodes = Record.MainRecs.Select(x => x.Code).ToList();
			// Remove the edited record's own code so the selector still offers it. Since codes are
			// kept unique, removing the first occurrence is enough.
			usedCodes.Remove(rec.Code);
			string newCode = RateSelectForm.Execute(RateSelectForm.EnDict.Main, Record.ReportBegDate, rec.Code, usedCodes);
			if (newCode.IsNullOrEmpty()) {
				return;
			}
			// присвоить код
			rec.Code = newCode;
			// заново перечитать фрейм начислений по выбранному тарифу
			if (Record.AutoCalc) rec.RecalcTax(Record.ReportBegDate.Year);
			OnMainRatesSelectionChanged();
		}
		#endregion
		#region private void EditCurrentAddTariffCode()
		/// <summary>
		/// Редактирует код текущей записи о выплатах по дополнительному тарифу.
		/// </summary>
		private void EditCurrentAddTariffCode() {
			if (IsReadOnly) {
				return;
			}
			if (Record == null) {
				return;
			}
			AddRec rec = (AddRec)DxGridUtils.GetSelectedRowObject(theAddRecsView);
			if (rec == null) {
				return;
			}
			// получить список кодов дополнительных тарифов, которые уже есть в документе, исключая редактируемый тариф, чтобы пользователь мог выбрать его же в справочнике
			List<string> usedCodes = Record.AddRecs.Select(x => x.Code).ToList();
			// Same as for main tariffs: keep the record's own code selectable.
			usedCodes.Remove(rec.Code);
			string newCode = RateSelectForm.Execute(RateSelectForm.EnDict.Add, Record.ReportBegDate, rec.Code, usedCodes);
			if (newCode.IsNullOrEmpty()) {
				return;
			}
			// присвоить код
			rec.Code = newCode;
			// заново перечитать фрейм начислений по выбранному тарифу
			if (Record.AutoCalc) rec.RecalcTax(Record.ReportBegDate.Year);
			OnAddRatesSelectionChanged();
		}
		#endregion
		#region private void RefreshMainRateInfo()
		/// <summary>
		/// Обновляет в интерфейсе информацию по выбранному тарифу.
		/// </summary>
		private void RefreshMainRateInfo() {
			if (Record != null && fCurrMainRec != null) {
				theMainRateName.Text = fCurrMainRec.Code;
				string rate = null;
				// The rates depend on both the code and the year of the report start. The same
				// code can show different percentages in different years.
				PfrRatesDicts.MainTariffInfo tariff = PfrRatesDicts.GetMainTariff(fCurrMainRec.Code, Record.ReportBegDate.Year);
				if (tariff != null) {
					// If all four parts are zero, the rate label stays empty rather than showing
					// "0 %, 0 %".
					if (tariff.EnsurPart != 0 || tariff.CumulPart != 0 || tariff.OverEnsurPart != 0 || tariff.OverCumulPart != 0) {
						// The text is the sum of the two parts within the limit, then the sum of
						// the two above it. For example, 0.16 + 0.06 and 0.1 + 0 give "22 %, 10
						// %".
						rate = (100 * (tariff.EnsurPart + tariff.CumulPart)).ToStringWithoutTrailingZeroes() + " %, " + (100 * (tariff.OverEnsurPart + tariff.OverCumulPart)).ToStringWithoutTrailingZeroes() + " %";
					}
				}
				theMainRateValue.Text = rate;
			}
			else {
				theMainRateName.Text = null;
				theMainRateValue.Text = null;
			}
		}
		#endregion
		#region private void RefreshAddRateInfo()
		/// <summary>
		/// Обновляет в интерфейсе информацию по выбранному тарифу.
		/// </summary>
		private void RefreshAddRateInfo() {
			if (Record != null && fCurrAddRec != null) {
				theAddRateName.Text = fCurrAddRec.Code;
				string rate = null;
				PfrRatesDicts.AddTariffInfo tariff = PfrRatesDicts.GetAddTariff(fCurrAddRec.Code, Record.ReportBegDate.Year);
				// A zero rate or an unknown code leaves the label empty. A rate of 0.09 shows as
				// "9 %".
				if (tariff != null && tariff.Rate != 0) {
					rate = (100 * tariff.Rate).ToStringWithoutTrailingZeroes() + " %";
				}
				theAddRateValue.Text = rate;
			}
			else {
				theAddRateName.Text = null;
				theAddRateValue.Text = null;
			}
		}
		#endregion
		#region private void OnAutoCalcChanged()
		/// <summary>
		/// Выполняется при изменении признака расчета исчисленных взносов.
		/// </summary>
		private void OnAutoCalcChanged() {
			if (Record != null) {
				theMainBox.AutoCalc = Record.AutoCalc;
				theAddBox.AutoCalc = Record.AutoCalc;
				// Recalculate only when the flag is switched on and the screen is editable.
				// Turning it off keeps the existing sums.
				if (!IsReadOnly && Record.AutoCalc) {
					Record.RecalcTaxes();
				}
			}
		}
		#endregion
		#region private bool IsCorrection()
		/// <summary>
		/// Возвращает <c>true</c>, если документ - исправляющий.
		/// </summary>
		private bool IsCorrection() {
			return (Record != null && Record.Doc != null && Record.Doc.IsCorrection());
		}
		#endregion
		#region private bool IsCancelling()
		/// <summary>
		/// Возвращает <c>true</c>, если тип документа - исправляющий и признак аннулирования.
		/// </summary>
		private bool IsCancelling() {
			// The cancelling flag counts only for a corrective document. A flag left set on
			// another document type does not lock the fees tab.
			return (Record != null && Record.Doc != null && Record.Doc.IsCorrection() && Record.IsCancelling);
		}
		#endregion
		#region private void theCopyToDict_Click(object sender, EventArgs e)
		private void theCopyToDict_Click(object sender, EventArgs e) {
			if (Record == null) {
				return;
			}
			// In options mode the record holds no real person, so nothing is copied.
			if (Record.IsOptions) {
				return; // в опциях ничего не делаем
			}
			// Without a linked employee there is no directory entry to update.
			if (Record.PfrPersonID.IsEmpty()) {
				return; // не выбран сотрудник
			}
			SDCore.PersonToDictCopier copier = new SDCore.PersonToDictCopier();
			// If preparation fails, nothing is copied or saved.
			if (!copier.PreparePerson(Record)) {
				return;
			}
			copier.DoFio(Record.Surname, Record.Name, Record.Patronymic);
			copier.DoInn(Record.Inn);
			copier.DoSnils(Record.Snils);
			copier.DoBirthDate(Record.BirthDate);
			copier.DoGender(Record.Gender);
			copier.DoCitizenshipID(Record.CitizenshipID);
			copier.DoPassport(Record.CertType, Record.SeriesNumber);
			// Every field is handed to the copier first, and only this final call asks the user
			// and writes the entry.
			copier.AskAndSave();
		}
		#endregion
		#region private void theIsCancelling_CheckedChanged(object sender, EventArgs e)
		private void theIsCancelling_CheckedChanged(object sender, EventArgs e) {
			// The checkbox is bound to the record, but the fees tab and the cancelling frame
			// depend on it. They are refreshed here so that clearing the flag makes the fees tab
			// available again right away.
			RefreshControls(); // чтобы при очистке признака аннулирования был снова виден фрейм начислений
		}
		#endregion
	}
}
