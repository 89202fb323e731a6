/*
 * Edits one 2-NDFL person record (RootRec) on two tabs: personal data with Russian and foreign
 * address child boxes, and a grid of per-rate sheets whose focused row is edited in a SheetBox.
 * Controls bind through two BindingSources. When a record arrives, OnRecordChanged sets the
 * report-year flag, hands sub-records to the child boxes, binds the sheet list and asks the async
 * person loader for data; the loader's StateChanged event passes its result to both address boxes.
 * RefreshControls recomputes visibility and enabled state after every such change, and a resident
 * status change can remove sheet items the new status does not allow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2017;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
	internal partial class RootBox : RootBox_Base
	{
		/// <summary>
		/// InitializeComponent creates the binding sources and child boxes, so registering them
		/// must come after it. The loader subscription made here is undone in Dispose.
		/// </summary>
		public RootBox()
		{
			InitializeComponent();
			CorrectDataBindingMode();
			RegisterBindSources(theControlBS, theRecordBS);
			RegisterChildBox(theRusAddress, true);
			RegisterChildBox(theForeignAddress, true);
			RegisterChildBox(theSheet, true);
			NeedPropertyChangedEvent = true;

			fPersonLoader.StateChanged += OnPersonLoaderStateChanged;
		}

		/// <summary>
		/// Unsubscribing first stops loader events from reaching a box that is being torn down;
		/// components owns the two BindingSources.
		/// </summary>
		protected override void Dispose(bool aDisposing)
		{
			fPersonLoader.StateChanged -= OnPersonLoaderStateChanged;

			if (aDisposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(aDisposing);
		}

		/// <summary>
		/// Lookups are filled before RefreshControls. RefreshControls returns at once while Record
		/// is still null, so the layout is set again in OnRecordChanged.
		/// </summary>
		protected override void PrepareSelfControls()
		{
			PopulateCitizenship();
			PopulateResidentStatus();
			PopulatePassportType();
			PopulateCorrType();
			PopulatePaymentIndicator();
			RefreshControls();
		}
		
		/// <summary>
		/// fIs2018OrLater comes from the report start year: a 2017 report gives false and shows the
		/// foreign INN and both address panels, while a 2018 report hides them. Auto-calculated
		/// values are recalculated only in editable mode. With a null record the flag keeps its
		/// previous value, and the grid is bound to typeof(SheetRec), which keeps its columns but
		/// shows no rows.
		/// </summary>
		protected override void OnRecordChanged(RootRec aValue)
		{
			if (aValue != null)
			{
				fIs2018OrLater = aValue.ReportBegDate.Year >= 2018;

				if (!IsReadOnly)
				{
					aValue.RecalcAutoCalc();
				}

				theRusAddress.Record = (aValue != null)
					? aValue.RusAddress
					: null;

				theForeignAddress.Record = (aValue != null)
					? aValue.ForeignAddress
					: null;

				theSheetsList.DataSource = aValue.Sheets;
				// The person load is requested after the sheets are bound; its result reaches the
				// address boxes later through OnPersonLoaderStateChanged.
				fPersonLoader.RequestLoad(PersonID);
			}
			else
			{
				theSheetsList.DataSource = typeof(SheetRec);
			}

			// Picks the focused sheet of the newly bound list, or clears fCurrSheet, so the sheet
			// editor never shows a sheet from the previous record.
			OnSheetSelectionChanged();

			RefreshControls();
			base.OnRecordChanged(aValue);
		}

		private void PopulateCitizenship()
		{
			theCitizenship.Properties.DataSource = DrasaVex.Client.Main.Common.Dicts.CountriesDict.GetAllCountries();
			theCitizenship.Properties.ValueMember = "Id";
			theCitizenship.Properties.DisplayMember = "ShortName";
		}

		private void PopulateResidentStatus()
		{
			// The first entry has a null key and empty text so the status can be cleared; keys are
			// nullable to match Record.ResidentStatus.
			List<KeyValuePair<PfrResidentStatus?, string>> _ = new List<KeyValuePair<PfrResidentStatus?, string>>() {
				new KeyValuePair<PfrResidentStatus?, string>(null, ""),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Resident, "1: резидент"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NonResident, "2: нерезидент"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRSpecialist, "3: нерезидент - специалист"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRAssistant, "4: нерезидент - участник программы содействия"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRRefugee, "5: нерезидент - беженец"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Patent, "6: иностранный гражданин, работающий по патенту"),
			};
			theResidentStatus.Properties.DataSource = _;
			theResidentStatus.Properties.ValueMember = "Key";
			theResidentStatus.Properties.DisplayMember = "Value";
		}

		private void PopulatePassportType()
		{
			thePassportCertType.Properties.DataSource = DrasaVex.Client.Main.Common.Dicts.PassportTypesDict.GetAllPassportTypes();
			thePassportCertType.Properties.ValueMember = "Id";
			thePassportCertType.Properties.DisplayMember = "Name";
		}

		private void PopulateCorrType()
		{
			List<KeyValuePair<PfrCorrType, string>> _ = new List<KeyValuePair<PfrCorrType, string>>() {
				new KeyValuePair<PfrCorrType, string>(PfrCorrType.Source, "исходная"),
				new KeyValuePair<PfrCorrType, string>(PfrCorrType.Correcting, "корректирующая"),
				new KeyValuePair<PfrCorrType, string>(PfrCorrType.Cancelling, "аннулирующая")
			};
			theCorrType.Properties.DataSource = _;
			theCorrType.Properties.ValueMember = "Key";
			theCorrType.Properties.DisplayMember = "Value";
		}

		private void PopulatePaymentIndicator()
		{
			List<KeyValuePair<EnPaymentIndicator, string>> _ = new List<KeyValuePair<EnPaymentIndicator, string>>() {
				new KeyValuePair<EnPaymentIndicator, string>(EnPaymentIndicator.Taken, "1 - Сумма налога исчислена и удержана (п.2 ст.230 НК РФ)"),
				new KeyValuePair<EnPaymentIndicator, string>(EnPaymentIndicator.NonTaken, "2 - Сумма налога исчислена, но не удержана (п.5 ст.226 НК РФ)"),
				new KeyValuePair<EnPaymentIndicator, string>(EnPaymentIndicator.ReorgTaken, "3 - Сумма налога исчислена и удержана правопреемником нал. агента (п.2 ст.230 НК РФ)"),
				new KeyValuePair<EnPaymentIndicator, string>(EnPaymentIndicator.ReorgNonTaken, "4 - Сумма налога исчислена, но не удержана правопреемником нал. агента (п.5 ст.226 НК РФ)"),
			};
			thePaymentIndicator.Properties.DataSource = _;
			thePaymentIndicator.Properties.ValueMember = "Key";
			thePaymentIndicator.Properties.DisplayMember = "Value";
		}
		
		/// <summary>
		/// Only resident status and correction type change the layout, so other property changes
		/// skip RefreshControls.
		/// </summary>
		protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
		{
			if (e.PropertyName == RootRec.PResidentStatus.Name)
			{
				RefreshControls();
			}
			else if (e.PropertyName == RootRec.PCorrType.Name)
			{
				RefreshControls();
			}

			base.OnRecordPropertyChanged(e);
		}

		/// <summary>
		/// Example: a 2017 report with status NonResident shows the foreign address panel, while a
		/// null status maps to -1 and hides it. A Cancelling correction hides both the sheet list
		/// and the sheet editor, and the correction number appears only for Correcting.
		/// </summary>
		private void RefreshControls()
		{
			if (Record == null)
			{
				return;
			}

			PfrResidentStatus status = GetResidentStatus();
			PfrCorrType corrType = GetCorrType();

			theCopyToDict.Enabled = Stuff.NotEmpty(Record.PfrPersonID);
			theForeignInn.Visible = !fIs2018OrLater;
			theLForeignInn.Visible = !fIs2018OrLater;
			thePanelRusAddress.Visible = !fIs2018OrLater;
			thePanelForeignAddress.Visible = !fIs2018OrLater && IsNonResidentStatus(status);

			theCorrNum.Visible = (corrType == PfrCorrType.Correcting);
			theLCorrNum.Visible = (corrType == PfrCorrType.Correcting);

			theAddSheet.Enabled = !IsReadOnly;
			theDeleteSheet.Enabled = !IsReadOnly && DxGridUtils.IsAnyRowSelected(theSheetsView);
			theSheetsPanel.Visible = (corrType != PfrCorrType.Cancelling);
			theSheet.Visible = (fCurrSheet != null) && (corrType != PfrCorrType.Cancelling);
		}

		/// <summary>
		/// Both address boxes receive the same loader state and record.
		/// </summary>
		private void OnPersonLoaderStateChanged(object sender, EventArgs e)
		{
			theRusAddress.SetPersonInfo(fPersonLoader.State, fPersonLoader.Record);
			theForeignAddress.SetPersonInfo(fPersonLoader.State, fPersonLoader.Record);
		}

		/// <summary>
		/// After the person is edited from an address box, it is loaded again so both boxes show
		/// the new data.
		/// </summary>
		private void theRusAddress_PersonEdited(object sender, EventArgs e)
		{
			fPersonLoader.RequestLoad(PersonID);
		}

		private void theForeignAddress_PersonEdited(object sender, EventArgs e)
		{
			fPersonLoader.RequestLoad(PersonID);
		}
		
		/// <summary>
		/// A null status becomes the sentinel -1, which IsNonResidentStatus treats like Resident.
		/// </summary>
		private PfrResidentStatus GetResidentStatus()
		{
			return (Record != null && Record.ResidentStatus != null)
				? Record.ResidentStatus.Value
				: (PfrResidentStatus)(-1);
		}

		private PfrCorrType GetCorrType()
		{
			return (Record != null) ? Record.CorrType : default(PfrCorrType);
		}

		/// <summary>
		/// Every value except -1 and Resident counts as non-resident, including the specialist,
		/// assistant, refugee and patent statuses.
		/// </summary>
		private static bool IsNonResidentStatus(PfrResidentStatus aStatus)
		{
			switch (aStatus)
			{
				case (PfrResidentStatus)(-1):
				case PfrResidentStatus.Resident:
					return false;
				default:
					return true;
			}
		}

		private static bool IsResidentStatus(PfrResidentStatus aStatus)
		{
			return aStatus == PfrResidentStatus.Resident;
		}

		/// <summary>
		/// The as cast yields null when the subdocument returned is not an NdflOpt_2017.RootRec.
		/// </summary>
		public NdflOpt_2017.RootRec GetOptions()
		{
			return Volume.DocContext.GetSpecialSubdoc("static", PfrSubDocType.Ndfl2Options2017, false) as NdflOpt_2017.RootRec;
		}

		private void theAddSheet_Click(object sender, EventArgs e)
		{
			if (IsReadOnly || Record == null)
			{
				return;
			}
			
			// AddNewRow raises InitNewRow, which fills in the defaults; UpdateCurrentRow then
			// commits the row to the bound Sheets list.
			theSheetsView.AddNewRow();
			theSheetsView.UpdateCurrentRow();
		}

		/// <summary>
		/// Each new sheet gets its default rate from the current resident status and takes its
		/// three tax flags from the options subdocument.
		/// </summary>
		private void theSheetsView_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
		{
			SheetRec sheet = theSheetsView.GetRow(e.RowHandle) as SheetRec;
			sheet.Rate = NdflDicts.GetDefaultRateByResidentStatus(GetResidentStatus());

			NdflOpt_2017.RootRec opt = GetOptions();
			sheet.TakenTaxSameAsCalc = opt.TakenTaxSameAsCalc;
			sheet.TransferredSameAsTaken = opt.TransferredTaxSameAsTaken;
			sheet.AutoCalcTax = opt.AutoCalcTax;
		}

		private void theDeleteSheet_Click(object sender, EventArgs e)
		{
			if (IsReadOnly || Record == null)
			{
				return;
			}

			// The handle is read before the dialog opens; deleting through the view removes the
			// item from the bound Sheets list. With Rate 13 the prompt reads "Удалить сведения по
			// ставке 13%?".
			int delHandle = DxGridUtils.GetSelectedRowHandle(theSheetsView);
			SheetRec delRec = DxGridUtils.GetSelectedRowObject(theSheetsView) as SheetRec;
			if (delRec == null)
			{
				return;
			}

			if (!OiDialogs.YesNoMsgBox("Удалить сведения по ставке " + delRec.Rate + "%?", "Удаление записи", System.Windows.Forms.MessageBoxDefaultButton.Button1))
			{
				return;
			}

			theSheetsView.DeleteRow(delHandle);
		}

		private void theSheetsView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
		}

		/// <summary>
		/// The sheet editor follows the focused row.
		/// </summary>
		private void theSheetsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			OnSheetSelectionChanged();
		}

		/// <summary>
		/// Only a single selected row is shown in the editor. Otherwise fCurrSheet becomes null and
		/// RefreshControls hides the editor, though theSheet.Record keeps its old value.
		/// </summary>
		private void OnSheetSelectionChanged()
		{
			if (DxGridUtils.IsOneRowSelected(theSheetsView))
			{
				SheetRec sheet = DxGridUtils.GetSelectedRowObject(theSheetsView) as SheetRec;
				theSheet.Record = sheet;
				fCurrSheet = sheet;
			}
			else
			{
				fCurrSheet = null;
			}

			RefreshControls();
		}

		/// <summary>
		/// Runs before the new status is written. Setting Cancel keeps the old status. On
		/// confirmation, items the new status does not allow are removed first, so the record fits
		/// the new status once it is committed. Nothing is checked when there is no record or the
		/// box is read-only.
		/// </summary>
		private void theResidentStatus_EditValueChanging(object sender, ChangingEventArgs e)
		{
			if (Record == null || IsReadOnly)
			{
				return;
			}

			PfrResidentStatus newStatus = Stuff.Denull((PfrResidentStatus?)e.NewValue);
			if (HasDisallowedItemsForResidentship(newStatus))
			{
				const string kPrompt = "В сведениях о доходах имеются ставки, доходы или вычеты, не предусмотренные для изменяемого статуса налогоплательщика. Изменение статуса повлечет удаление этих сведений.\n\nИзменять статус, удаляя сведения о непредусмотренных новым статусом ставках, доходах и вычетах?";

				if (!OiDialogs.YesNoMsgBox(kPrompt, "Изменение статуса", System.Windows.Forms.MessageBoxDefaultButton.Button1))
				{
					e.Cancel = true;
					return;
				}

				RemoveDisallowedItems(newStatus);
			}
		}

		private bool HasDisallowedItemsForResidentship(PfrResidentStatus aResidentship)
		{
			if (Record == null)
			{
				return false;
			}

			return Record.HasDisallowedItemsForResidentship(aResidentship);
		}

		private void RemoveDisallowedItems(PfrResidentStatus aResidentship)
		{
			if (Record == null || IsReadOnly)
			{
				return;
			}

			Record.RemoveDisallowedItems(aResidentship);
		}

		/// <summary>
		/// Requires a person ID, the same condition that enables the button in RefreshControls. If
		/// PreparePerson returns false the copy is abandoned. Otherwise each field is handed to the
		/// copier in turn, and AskAndSave is called last.
		/// </summary>
		private void theCopyToDict_Click(object sender, EventArgs e)
		{
			if (Record == null)
			{
				return;
			}

			if (Stuff.IsEmpty(Record.PfrPersonID))
			{
				return;
			}

			PersonToDictCopier _ = new PersonToDictCopier();
			if (!_.PreparePerson(Record))
			{
				return;
			}

			_.DoFio(Record.Surname, Record.Name, Record.Patronymic);
			_.DoInn(Record.Inn);
			_.DoBirthDate(Record.BirthDate);
			_.DoCitizenshipID(Record.CitizenshipID);
			_.DoResidentStatus(Record.ResidentStatus);
			_.DoPassport(Record.PassportCertType, Record.PassportSeries, Record.PassportNumber);
			_.DoInnForeign(Record.ForeignInn);

			_.AskAndSave();
		}
	}
}
