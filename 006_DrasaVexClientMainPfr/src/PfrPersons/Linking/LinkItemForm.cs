/*
 * Runs the modal dialog in which the user decides how one LinkItem is handled: link a person from
 * the document to a person in the employee directory, create a new directory entry, or leave it
 * unlinked. DistributeValues copies the item's decision, selections and custom record into the two
 * grids, the radio buttons and the bound TEdit box. IntRefreshControls shows or greys panels for
 * the chosen decision. On confirmation ValidateForm checks the input and AssembleValues writes the
 * choices back into the same LinkItem. The fRefreshing suspension brackets programmatic checkbox
 * changes, whose EditValueChanged handlers all call RefreshControls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Domain.Util;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking
{
	//=================================================================================================================

	internal partial class LinkItemForm : XtraForm
	{
		private const string cFormName = nameof (LinkItemForm);
		/// <summary>
		/// Caption for every error and yes/no box that ValidateForm raises.
		/// </summary>
		private const string cStdTitle = "Связывание со справочником сотрудников";

		/// <summary>
		/// Carries data both ways: the caller fills Linker and Item; the dialog sets Result and
		/// ExcludedFilePersons. Item is changed in place.
		/// </summary>
		public class TData
		{
			public PfrLinker Linker = default;
			public LinkItem Item = default;
			public EnResult Result = default;
			public List<FilePerson> ExcludedFilePersons = default;
		}

		/// <summary>
		/// Creates a fresh form for each call and disposes it when IntExecute returns. The work
		/// runs inside OiDialogs.ExecuteDialogSafe, which returns the EnResult.
		/// </summary>
		public static EnResult Execute (TData aData)
		{ 
			return OiDialogs.ExecuteDialogSafe ( () => {
				using (LinkItemForm zForm = new LinkItemForm ()) {
					return zForm.IntExecute (aData);
				}
			});
		}

		/// <summary>
		/// OK comes from the Save button (DialogResult.OK). Link comes from the "perform linking"
		/// button (DialogResult.Yes). Every other way of closing gives Cancel.
		/// </summary>
		public enum EnResult
		{
			Cancel = 0,
			OK = 1,
			Link = 2
		}

		private EnResult IntExecute (TData aData)
		{
			fItem = aData.Item;
			fLinker = aData.Linker;
			// The new-entry panel and the candidate list share one spot. IntRefreshControls then
			// shows only one of them, depending on the decision.
			theNewDictDataGroup.Location = theDictListGroup.Location;

			// The lookup data sources are filled before DistributeValues sets the binding source.
			// Without them the bound citizenship, status and document-type editors would have no
			// rows to show for the loaded values.
			PopulateCitizenship ();
			PopulateResidentStatus ();
			PopulatePassportType ();

			RestorePersistent ();
			DistributeValues ();
			// Called once explicitly because the radio changes made inside DistributeValues
			// happened while refreshing was suspended.
			RefreshControls ();

			DialogResult zResult = ShowDialog ();
			// Only the OK and Yes paths call AssembleValues, so on cancel the item's decision and
			// selections are not rewritten. DistributeValues has still already reset the
			// IsSelected and IsAdded flags, and it may have created CustomFilePerson.
			aData.Result = EnResult.Cancel;
			if (zResult == DialogResult.OK) {
				AssembleValues ();
				StorePersistent ();
				aData.ExcludedFilePersons = fDeletedFileItems;
				aData.Result = EnResult.OK;
			}
			else if (zResult == DialogResult.Yes) {
				AssembleValues ();
				StorePersistent ();
				aData.ExcludedFilePersons = fDeletedFileItems;
				aData.Result = EnResult.Link;
			}
			else {
				aData.Result = EnResult.Cancel;
			}
			return aData.Result;
		}

        /// <summary>
        /// Editable copy of a FilePerson behind theBoxBS. The property names must match the binding
        /// member names in InitializeComponent, such as "PaspSeries" and "CitizenshipID".
        /// </summary>
        internal class TEdit
        {
			public string Surname { get; set; } 
			public string Name { get; set; }
			public string Patronymic { get; set; }
			public string Inn { get; set; }
			public string Snils { get; set; }
			public int PassportType { get; set; }
			public bool IsPassportSeparated { get; set; }
			public string PaspSeries { get; set; }
			public string PaspNumber { get; set; }
			public DateTime? BirthDate { get; set; }
			public PfrResidentStatus? ResidentStatus { get; set; }
			public int? CitizenshipID { get; set; }

			public void LoadFrom (FilePerson aRecord)
            {
				Surname = aRecord.Surname;
				Name = aRecord.Name;
				Patronymic = aRecord.Patronymic;
				Inn = aRecord.Inn;
				Snils = aRecord.Snils;
				PassportType = aRecord.PassportType;
				IsPassportSeparated = aRecord.IsPassportSeparated;
				// Separate series and number take priority. The combined SerNum is used only when
				// both are empty.
				if (aRecord.PaspSeries.NotNullOrEmpty () || aRecord.PaspNumber.NotNullOrEmpty ()) {
					PaspSeries = aRecord.PaspSeries;
					PaspNumber = aRecord.PaspNumber;
				}
				else {
					string zSeries = null;
					string zNumber = null;
					// When SplitTwoTokens cannot split SerNum at a space, the whole string becomes
					// the number and the series is empty. When SerNum is empty, both fields stay
					// null.
					if (aRecord.SerNum.NotNullOrEmpty ()) {
						if (!Stuff.SplitTwoTokens (aRecord.SerNum, ' ', out zSeries, out zNumber, true)) {
							zSeries = "";
							zNumber = aRecord.SerNum;
						}
					}
					PaspSeries = zSeries;
					PaspNumber = zNumber;
				}
				BirthDate = aRecord.BirthDate;
				ResidentStatus = aRecord.ResidentStatus;
				CitizenshipID = aRecord.CizizenshipID;
			}

			/// <summary>
			/// Trims the strings with XTrim. Passport data is always written back as separate
			/// series and number, so IsPassportSeparated is forced to true whatever LoadFrom read.
			/// </summary>
			public void SaveTo (FilePerson aRecord)
            {
				aRecord.Surname = Stuff.XTrim (Surname);
				aRecord.Name = Stuff.XTrim (Name);
				aRecord.Patronymic = Stuff.XTrim (Patronymic);
				aRecord.Inn = Stuff.XTrim (Inn);
				aRecord.Snils = Stuff.XTrim (Snils);
				aRecord.PassportType = PassportType;
				aRecord.IsPassportSeparated = true;
				aRecord.PaspSeries = Stuff.XTrim (PaspSeries); ;
				aRecord.PaspNumber = Stuff.XTrim (PaspNumber);
				aRecord.BirthDate = BirthDate;
				aRecord.ResidentStatus = ResidentStatus;
				aRecord.CizizenshipID = CitizenshipID;
			}
        }

		/// <summary>
		/// Tells whether the person from the document is one of the grid rows (ListItem) or the
		/// hand-filled custom record (Box).
		/// </summary>
		private enum EnSelectionType
		{
			None,
			ListItem,
			Box
		}

		/// <summary>
		/// Mirrors the two "new entry source" radio buttons; None means neither is checked.
		/// </summary>
		private enum EnNewSource
		{
			None,
			FileList,
			Box
		}

		/// <summary>
		/// Wraps IntRefreshControls. Suspend and Unsuspend are always paired around code that
		/// toggles check edits.
		/// </summary>
		private readonly SuspendableAction fRefreshing;
		private LinkItem fItem = null;
		private PfrLinker fLinker = null;

		/// <summary>
		/// Both lists are wrapped in BindingList for the grids. Only the row objects' IsSelected
		/// flags carry the user's choice until AssembleValues.
		/// </summary>
		private BindingList<FilePerson> fFileList = null;
		private BindingList<DictPerson> fDictList = null;
		private List<FilePerson> fDeletedFileItems = null;

		private EnSelectionType fFileSelectionType = EnSelectionType.None;
		private EnSelectionType fDictSelectionType = EnSelectionType.None;
		/// <summary>
		/// One instance for the form's lifetime. It is bound to theBoxBS in DistributeValues and
		/// copied into a FilePerson by SaveTo when validating or saving.
		/// </summary>
		private readonly TEdit fBoxRecord = new TEdit ();

		private LinkItemForm ()
		{
			// Suspended around InitializeComponent so that designer-set check values firing
			// EditValueChanged do not refresh controls before the item is loaded.
			fRefreshing = new SuspendableAction (IntRefreshControls);
			fRefreshing.Suspend ();
			InitializeComponent ();
			fRefreshing.Unsuspend ();
		}

		private void StorePersistent ()
		{
			using (SettingsStorage zStorage = SettingsStorage.DialogSettings (cFormName)) {

			}
		}

		private void RestorePersistent ()
		{
			fRefreshing.Suspend ();
			using (SettingsStorage zStorage = SettingsStorage.DialogSettings (cFormName)) {

			}
			fRefreshing.Unsuspend ();
		}
		//-----------------------------------------------------------------------------------------------------------

		private void PopulateCitizenship ()
        {
			theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries ();
			theCitizenship.Properties.ValueMember = nameof (CountryDictItem.Id);
			theCitizenship.Properties.DisplayMember = nameof (CountryDictItem.ShortName);
		}

		private void PopulateResidentStatus ()
        {
			// The first entry has a null key and empty text, so a record with no status shows a
			// blank choice. The key type matches the nullable TEdit.ResidentStatus that the editor
			// is bound to.
			var zSource = new List<KeyValuePair<PfrResidentStatus?, string>>{
				new KeyValuePair<PfrResidentStatus?, string>(default(PfrResidentStatus?), ""),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Resident, "1: резидент"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NonResident, "2: нерезидент"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRSpecialist, "3: нерезидент - высококвалифицированный специалист"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRAssistant, "4: нерезидент - участник программы содействия"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRRefugee, "5: нерезидент - беженец"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Patent, "6: иностранный гражданин, работающий по патенту"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.ResSpecialist, "7: резидент - высококвалифицированный специалист"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Remote, "8: нерезидент – дистанционный работник / работы в сети Интернет"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NREaes, "9: нерезидент – гражданин ЕАЭС"),
				new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.ForAgent, "0: иностранный агент"),
			};
			theResidentStatus.Properties.DataSource = zSource;
			theResidentStatus.Properties.ValueMember = "Key";
			theResidentStatus.Properties.DisplayMember = "Value";
		}

		private void PopulatePassportType ()
        {
			thePassportCertType.Properties.DataSource = PassportTypesDict.GetAllPassportTypes ();
			thePassportCertType.Properties.ValueMember = nameof (PassportType.Id);
			thePassportCertType.Properties.DisplayMember = nameof (PassportType.Name);
		}
		//-----------------------------------------------------------------------------------------------------------

		private void DistributeValues ()
		{
			// Reads fItem into the UI. This happens under one suspension, so the many checkbox and
			// radio changes do not each trigger a refresh.
			FilePerson zMarkedFilePerson = null;
			DictPerson zMarkedDictPerson = null;

			fRefreshing.Suspend ();

			SetDecision (fItem.Decision);

			fFileList = new BindingList<FilePerson> (fItem.FilePersons);
			fDictList = new BindingList<DictPerson> ();
			// Clears IsSelected and IsAdded on every directory candidate. Flags left over from an
			// earlier opening would otherwise add candidates twice or show stale checks.
			foreach (DictPerson zReason in fItem.DictPersons) {
				zReason.IsSelected = false;
				zReason.IsAdded = false;
				fDictList.Add (zReason);
			}

			fFileSelectionType = EnSelectionType.None;
			if (fItem.SelectedFilePerson != null) {
				// A selected person that is the custom record counts as Box. A selected person
				// that is not in FilePersons also stays Box, because the loop only upgrades to
				// ListItem on a reference match.
				if (fItem.CustomFilePerson != null && ReferenceEquals (fItem.SelectedFilePerson, fItem.CustomFilePerson)) {
					fFileSelectionType = EnSelectionType.Box;
					fBoxRecord.LoadFrom (fItem.CustomFilePerson);
				}
				else {
                    fFileSelectionType = EnSelectionType.Box;
					foreach (FilePerson zFileItem in fItem.FilePersons) {
						if (ReferenceEquals (fItem.SelectedFilePerson, zFileItem)) {
							fFileSelectionType = EnSelectionType.ListItem;
							zMarkedFilePerson = zFileItem;
							break;
						}
					}
				}
			}
			// Leaves at most one file row checked, the marked one; with a Box selection no row is
			// checked.
			foreach (FilePerson zFileItem in fFileList) {
				if (fFileSelectionType == EnSelectionType.ListItem) {
					zFileItem.IsSelected = ReferenceEquals (zFileItem, zMarkedFilePerson);
				}
				else {
					zFileItem.IsSelected = false;
				}
			}

			if (fFileSelectionType == EnSelectionType.Box && fItem.CustomFilePerson != null) {
				fBoxRecord.LoadFrom (fItem.CustomFilePerson);
			}

			fDictSelectionType = EnSelectionType.None;
			zMarkedDictPerson = null;
			if (fItem.SelectedDictPerson != null) {
				foreach (DictPerson zReason in fItem.DictPersons) {
					if (ReferenceEquals (fItem.SelectedDictPerson, zReason)) {
						fDictSelectionType = EnSelectionType.ListItem;
						zMarkedDictPerson = zReason;
						break;
					}
				}
			}
			foreach (DictPerson zReason in fDictList) {
				if (fDictSelectionType == EnSelectionType.ListItem) {
					zReason.IsSelected = ReferenceEquals (zReason, zMarkedDictPerson);
				}
				else {
					zReason.IsSelected = false;
				}
			}

			theFileList.DataSource = fFileList;
			theFileList.RefreshDataSource ();
			theDictList.DataSource = fDictList;
			theDictList.RefreshDataSource ();

			// Picks the source radio in this order: an explicit NewSource first, then the custom
			// record being selected, then whether the selected person belongs to FilePersons, and
			// Box by default. For example, NewSource unset and the selected person found in the
			// list gives FileList.
			EnNewSource zNewSourceVariant = EnNewSource.None;
			if (fItem.NewSource == EnLinkNewSource.FileList) {
				zNewSourceVariant = EnNewSource.FileList;
			}
			else if (fItem.NewSource == EnLinkNewSource.CustomRecord) {
				zNewSourceVariant = EnNewSource.Box;
			}
			else if (fItem.CustomFilePerson != null && ReferenceEquals (fItem.CustomFilePerson, fItem.SelectedFilePerson)) {
				zNewSourceVariant = EnNewSource.Box;
			}
			else if (fItem.IsBelongsToFilePersons (fItem.SelectedFilePerson)) {
				zNewSourceVariant = EnNewSource.FileList;
			}
			else {
				zNewSourceVariant = EnNewSource.Box;
			}
			if (zNewSourceVariant == EnNewSource.FileList) {
				SetNewSource (EnNewSource.FileList);
			}
			else {
				SetNewSource (EnNewSource.Box);
				// The Box path needs a CustomFilePerson to load from. One is created here, so an
				// item opened with none gets an empty record.
				if (fItem.CustomFilePerson == null) {
					fItem.CustomFilePerson = new FilePerson ();
				}
				fBoxRecord.LoadFrom (fItem.CustomFilePerson);
			}

			// The source is assigned after every LoadFrom call, so the bound editors show the
			// final values.
			theBoxBS.DataSource = fBoxRecord;

			// For a stored CreateNew decision, the actual checked file row decides the source,
			// overriding the choice above: a marked row gives FileList, none gives Box.
			if (fItem.Decision == EnLinkDecision.CreateNew) {
				if (zMarkedFilePerson == null) {
					SetNewSource (EnNewSource.Box);
				} 
				else {
					SetNewSource (EnNewSource.FileList);
				}
			}
			theMessages.Text = fItem.Message;

			fRefreshing.Unsuspend ();
			RefreshCommonInfo ();
		}

		/// <summary>
		/// Writes the UI state back into fItem. This runs only after ValidateForm has passed.
		/// </summary>
		private void AssembleValues ()
		{
			EnLinkDecision zDecision = GetDecision ();
			EnNewSource zNewSource = GetNewSource ();

			// Candidates added with "select another" are committed to the item only here, with
			// match kind None. Cancelling drops them.
			if (fDictList.Any ( (x) => { return x.IsAdded; })) {
				foreach (DictPerson zReason in fDictList.Where ((x) => { return x.IsAdded; })) {
					fItem.DictPersons.Add (zReason, EnLinkMatch.None);
				}
			}

			if (zDecision == EnLinkDecision.Link) {
				fItem.Decision = EnLinkDecision.Link;
				// A selection is overwritten only when a row is checked. With nothing checked, the
				// item's previous selection is kept.
				if (GetCheckedFilePerson () != null) {
					fItem.SelectedFilePerson = GetCheckedFilePerson ();
				}
				if (GetCheckedDictPerson () != null) {
					fItem.SelectedDictPerson = GetCheckedDictPerson ();
				}
				// After the Ensure calls, if either side is still null, the decision falls back to
				// DontLink instead of saving a half-specified link.
				fItem.EnsureAnyFilePersonSelected ();
				fItem.EnsureAnyDictPersonSelected ();
				if (fItem.SelectedFilePerson == null || fItem.SelectedDictPerson == null) {
					fItem.Decision = EnLinkDecision.DontLink;
				}
			}
			else if (zDecision == EnLinkDecision.CreateNew) {
				fItem.Decision = EnLinkDecision.CreateNew;
				if (zNewSource == EnNewSource.FileList) {
					fItem.NewSource = EnLinkNewSource.FileList;
					if (GetCheckedFilePerson () != null) {
						fItem.SelectedFilePerson = GetCheckedFilePerson ();
					}
					if (GetCheckedDictPerson () != null) {
						fItem.SelectedDictPerson = GetCheckedDictPerson ();
					}
					fItem.EnsureAnyFilePersonSelected ();
					if (fItem.SelectedFilePerson == null) {
						fItem.Decision = EnLinkDecision.DontLink;
					}
				}
				else if (zNewSource == EnNewSource.Box) {
					fItem.NewSource = EnLinkNewSource.CustomRecord;
					if (fItem.CustomFilePerson == null) {
						fItem.CustomFilePerson = new FilePerson ();
					}
					// The box contents are copied into the item's own custom record, and that
					// record becomes the selected file person.
					fBoxRecord.SaveTo (fItem.CustomFilePerson);
					fItem.SelectedFilePerson = fItem.CustomFilePerson;
					if (GetCheckedDictPerson () != null) {
						fItem.SelectedDictPerson = GetCheckedDictPerson ();
					}
				}
			}
			else if (zDecision == EnLinkDecision.DontLink) {
				fItem.Decision = EnLinkDecision.DontLink;
				if (GetCheckedFilePerson () != null) {
					fItem.SelectedFilePerson = GetCheckedFilePerson ();
				}
				if (GetCheckedDictPerson () != null) {
					fItem.SelectedDictPerson = GetCheckedDictPerson ();
				}
			}
			else {
				fItem.Decision = EnLinkDecision.DontLink; //заодно сменили значение None неопределенного на рабочее
				if (GetCheckedFilePerson () != null) {
					fItem.SelectedFilePerson = GetCheckedFilePerson ();
				}
				if (GetCheckedDictPerson () != null) {
					fItem.SelectedDictPerson = GetCheckedDictPerson ();
				}
			}
		}

		private void RefreshControls ()
		{
			// Goes through the suspendable wrapper rather than calling IntRefreshControls, so
			// calls made during suspension are governed by fRefreshing.
			fRefreshing.DoAction ();
		}
		//-----------------------------------------------------------------------------------------------------------

		private EnLinkDecision GetDecision ()
		{
			// The checks are read in this order. A mutually exclusive radio group makes the order
			// matter only if several are checked. None is returned when nothing is checked.
			if (theDecisLink.Checked) {
				return EnLinkDecision.Link;
			}
			if (theDecisCreateNew.Checked) {
				return EnLinkDecision.CreateNew;
			}
			if (theDecisDontLink.Checked) {
				return EnLinkDecision.DontLink;
			}
			return EnLinkDecision.None;
		}

		/// <summary>
		/// Suspended so the three Checked assignments do not each trigger a refresh.
		/// </summary>
		private void SetDecision (EnLinkDecision aValue)
		{
			fRefreshing.Suspend ();
			theDecisLink.Checked = (aValue == EnLinkDecision.Link);
			theDecisCreateNew.Checked = (aValue == EnLinkDecision.CreateNew);
			theDecisDontLink.Checked = (aValue == EnLinkDecision.DontLink);
			fRefreshing.Unsuspend ();
		}
		//-----------------------------------------------------------------------------------------------------------


		private EnNewSource GetNewSource ()
		{
			if (theNewFromFileList.Checked) {
				return EnNewSource.FileList;
			}
			if (theNewFromBox.Checked) {
				return EnNewSource.Box;
			}
			return EnNewSource.None;
		}

		private void SetNewSource (EnNewSource aValue)
		{
			fRefreshing.Suspend ();
			theNewFromFileList.Checked = (aValue == EnNewSource.FileList);
			theNewFromBox.Checked = (aValue == EnNewSource.Box);
			fRefreshing.Unsuspend ();
		}


		//-----------------------------------------------------------------------------------------------------------

		private void theOK_Click (object sender, EventArgs e)
		{
			// The dialog closes only after successful validation; otherwise it stays open with the
			// user's edits.
			if (ValidateForm ()) {
				DialogResult = DialogResult.OK;
				Close ();
			}
		}

		/// <summary>
		/// Does nothing for DontLink; IntRefreshControls also disables this button in that state.
		/// </summary>
		private void theLinkThis_Click (object sender, EventArgs e)
		{
			if (GetDecision () == EnLinkDecision.DontLink) {
				return;
			}
			if (ValidateForm ()) {
				DialogResult = DialogResult.Yes;
				Close ();
			}
		}

		/// <summary>
		/// Returns false after showing the reason, so the caller keeps the dialog open.
		/// </summary>
		private bool ValidateForm ()
		{
			string zMsg = null;
			EnLinkDecision zDecision = GetDecision ();
			EnNewSource zNewSource = GetNewSource ();
			if (zDecision == EnLinkDecision.DontLink) {
				return true;
			}
			else if (zDecision == EnLinkDecision.Link) {
				DictPerson zDict = GetCheckedDictPerson ();
				if (zDict == null) {
					if (fDictList.Count > 0) {
						OiDialogs.ErrorMsgBox ("Необходимо указать элемент в справочнике сотрудников, с которым будут связаны сведения из документа.", cStdTitle);
					}
					else {
						OiDialogs.ErrorMsgBox ("Необходимо выбрать элемент в справочнике сотрудников, с которым будут связаны сведения из документа. Воспользуйтесь кнопкой \"Выбрать другого кандидата\" или выберите решение \"Добавить нового сотрудника в справочник\".", cStdTitle);
					}
					return false;
				}
			}
			else if (zDecision == EnLinkDecision.CreateNew) {
				FilePerson zFile = null;
				if (zNewSource == EnNewSource.FileList) {
					zFile = GetCheckedFilePerson ();
					if (zFile == null) {
						OiDialogs.ErrorMsgBox ("Необходимо указать сведения из документа в списке слева, данные из которых будут сипользованы для добавляемой в справочник сотрудников новой записи.", cStdTitle);
						return false;
					}
				}
				else if (zNewSource == EnNewSource.Box) {
					// Validates a throwaway copy of the box, so fItem is not touched until
					// AssembleValues.
					zFile = new FilePerson ();
					fBoxRecord.SaveTo (zFile);
				}
				else {
					OiDialogs.ErrorMsgBox ("Необходимо указать источник сведений для добавляемой в справочник сотрудников новой записи.", cStdTitle);
					return false;
				}
				if (zFile.Surname.IsNullOrEmpty ()) {
					OiDialogs.ErrorMsgBox ("У добавляемой в справочник сотрудников новой записи отсутствует фамилия.", cStdTitle);
					return false;
				}

				bool zCheckSnilsAsDemanded = false;
				bool zCheckInnAsDemanded = false;

				if (zFile.Snils.NotNullOrEmpty ()) {
					// The first call rejects a SNILS outright with a message. The second call,
					// with other flags, only decides whether to ask about a mismatched check
					// number, as the message text states.
					if (!B2Validators.ValidateSnils (zFile.Snils, out zMsg, false, null, true, false)) {
						OiDialogs.ErrorMsgBox ("Ошибка СНИЛС у добавляемой в справочник сотрудников новой записи: " + zMsg, cStdTitle);
						return false;
					}
					zCheckSnilsAsDemanded = !B2Validators.ValidateSnils (zFile.Snils, false, true, true);
				}

				if (zFile.Inn.NotNullOrEmpty ()) {
					// Same two-stage check as SNILS, using the private-person INN rules.
					if (!B2Validators.ValidateInn (zFile.Inn, out zMsg, B2Validators.InnType.PrivatePerson, null, true, true, true)) {
						OiDialogs.ErrorMsgBox ("Ошибка ИНН у добавляемой в справочник сотрудников новой записи: " + zMsg, cStdTitle);
						return false;
					}
					zCheckInnAsDemanded = !B2Validators.ValidateInn (zFile.Inn, B2Validators.InnType.PrivatePerson, true, false, false);
				}

				if (zCheckSnilsAsDemanded) {
					// Answering No keeps the dialog open; Yes continues to the INN question or
					// accepts.
					if (!OiDialogs.YesNoMsgBox (
						"У добавляемой в справочник сотрудников новой записи имеется проблема в СНИЛС: не совпадает контрольное число. Скорее всего, в цифрах СНИЛС имеется опечатка.\r\n\r\n" +
						"Есть возможность сохранить дефектный СНИЛС в справочник сотрудников, хотя это не рекомендуется.\r\n\r\n" +
						"Сохранять дефектный СНИЛС в справочник?",
						cStdTitle, MessageBoxDefaultButton.Button1)) {
						return false;
					}
				}

				if (zCheckInnAsDemanded) {
					if (!OiDialogs.YesNoMsgBox (
						"У добавляемой в справочник сотрудников новой записи имеется проблема в ИНН: не совпадает контрольное число. Скорее всего, в цифрах ИНН имеется опечатка.\r\n\r\n" +
						"Есть возможность сохранить дефектный ИНН в справочник сотрудников, хотя это не рекомендуется.\r\n\r\n" +
						"Сохранять дефектный ИНН в справочник?",
						cStdTitle, MessageBoxDefaultButton.Button1)) {
						return false;
					}
				}
			}
			else {
				OiDialogs.ErrorMsgBox ("Необходимо выбрать решение, что делать с указанными сведениями из документа. Если вы не готовы принимать решение в данный момент, выберите \"Не связывать\".", cStdTitle);
				return false;
			}
			return true;
		}
		//-----------------------------------------------------------------------------------------------------------

		private void theFileIsSelectedCheckEdit_EditValueChanged (object sender, EventArgs e)
		{
			// Posts the check value at once, so ValidatingEditor runs on the click rather than
			// when the cell loses focus.
			theFileListView.PostEditor ();
			theFileListView.UpdateCurrentRow ();
			theFileListView.CloseEditor ();
		}

		private void theFileListView_ValidatingEditor (object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			DevExpress.XtraGrid.Views.Base.ColumnView zView = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
			DevExpress.XtraGrid.Views.Grid.EditFormValidateEditorEventArgs zArgs = e as DevExpress.XtraGrid.Views.Grid.EditFormValidateEditorEventArgs;
			// Inside the grid's edit form the event args carry the column; in inline editing the
			// focused column is used.
			var zColumn = zArgs != null ? zArgs.Column : zView.FocusedColumn;
			if (zColumn.FieldName != "IsSelected") {
				return;
			}
			FilePerson zItem = zView.GetFocusedRow () as FilePerson;
			if (zItem == null) {
				return;
			}
			bool zValue = Convert.ToBoolean (e.Value);
			if (zValue) {
				SetCheckedFilePersonInList (zItem);
			}
			else {
				// Unchecking is rejected, so the column acts like a radio group: a row can only be
				// replaced by checking another one.
				e.Valid = false;
			}
		}

		private void theFileListView_InvalidValueException (object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{
			// Suppresses the error display for the rejected uncheck, so the click is simply
			// discarded.
			e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.Ignore;
		}

		private void SetCheckedFilePersonInList (FilePerson aItem)
		{
			// Sets every row, leaving exactly one IsSelected; RefreshData repaints the other rows'
			// radios.
			foreach (FilePerson zItem in fFileList) {
				zItem.IsSelected = ReferenceEquals (aItem, zItem);
			}
			theFileListView.RefreshData();
		}
		//-----------------------------------------------------------------------------------------------------------

		private void theDictIsSelectedCheckEdit_EditValueChanged (object sender, EventArgs e)
		{
			// Same immediate posting as the file grid, for directory candidates.
			theDictListView.PostEditor ();
			theDictListView.UpdateCurrentRow ();
			theDictListView.CloseEditor ();
		}

		private void theDictListView_ValidatingEditor (object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			DevExpress.XtraGrid.Views.Base.ColumnView zView = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
			DevExpress.XtraGrid.Views.Grid.EditFormValidateEditorEventArgs zArgs = e as DevExpress.XtraGrid.Views.Grid.EditFormValidateEditorEventArgs;
			var zColumn = zArgs != null ? zArgs.Column : zView.FocusedColumn;
			if (zColumn.FieldName != "IsSelected") {
				return;
			}
			DictPerson zItem = zView.GetFocusedRow () as DictPerson;
			if (zItem == null) {
				return;
			}
			bool zValue = Convert.ToBoolean (e.Value);
			// Same single-choice rule as the file grid: checking moves the mark, unchecking is
			// refused.
			if (zValue) {
				SetCheckedDictPersonInList (zItem);
			}
			else {
				e.Valid = false;
			}
		}

		private void theDictListView_InvalidValueException (object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{
			e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.Ignore;
		}

		private void SetCheckedDictPersonInList (DictPerson aItem)
		{
			foreach (DictPerson zItem in fDictList) {
				zItem.IsSelected = ReferenceEquals (aItem, zItem);
			}
			theDictListView.RefreshData ();
		}
		//-----------------------------------------------------------------------------------------------------

		private FilePerson GetCheckedFilePerson ()
		{
			// Returns the first checked row or null. The handlers above keep at most one row
			// checked.
			foreach (FilePerson zFile in fFileList) {
				if (zFile.IsSelected) {
					return zFile;
				}
			}
			return null;
		}

		private DictPerson GetCheckedDictPerson ()
		{
			foreach (DictPerson zDict in fDictList) {
				if (zDict.IsSelected) {
					return zDict;
				}
			}
			return null;
		}
		//-----------------------------------------------------------------------------------------------------------

		private void theDecisLink_EditValueChanged (object sender, EventArgs e)
		{
			// All five radio handlers only refresh; the values themselves are read later by
			// GetDecision and GetNewSource.
			RefreshControls ();
		}

		private void theDecisCreateNew_EditValueChanged (object sender, EventArgs e)
		{
			RefreshControls ();
		}

		private void theDecisDontLink_EditValueChanged (object sender, EventArgs e)
		{
			RefreshControls ();
		}

		private void theNewFromFileList_EditValueChanged (object sender, EventArgs e)
		{
			RefreshControls ();
		}

		private void theNewFromBox_EditValueChanged (object sender, EventArgs e)
		{
			RefreshControls ();
		}

		/// <summary>
		/// Decides visibility and shading from the current radios. When no decision is chosen,
		/// nothing changes.
		/// </summary>
		private void IntRefreshControls ()
		{
			EnLinkDecision zDecision = GetDecision ();
			EnNewSource zNewSource = GetNewSource ();
			if (zDecision == EnLinkDecision.Link) {
				theDictListGroup.Visible = true;
				theNewDictDataGroup.Visible = false;
				theSelectAnotherDictPerson.Visible = true;
				SetListViewBackgroundEnabled (theFileListView, true);
				SetListViewBackgroundEnabled (theDictListView, true);
				theLinkThis.Enabled = true;
			}
			else if (zDecision == EnLinkDecision.CreateNew) {
				theDictListGroup.Visible = false;
				theNewDictDataGroup.Visible = true;
				theSelectAnotherDictPerson.Visible = false;
				// The box editors are editable only when the new entry comes from the box. The
				// file grid is greyed then, because its checked row is not used.
				if (zNewSource == EnNewSource.Box) {
					SetBoxEnabled (true);
					SetListViewBackgroundEnabled (theFileListView, false);
				}
				else {
					SetBoxEnabled (false);
					SetListViewBackgroundEnabled (theFileListView, true);
				}
				theLinkThis.Enabled = true;
			}
			else if (zDecision == EnLinkDecision.DontLink) {
				// The file grid's shading is left as the previous state set it; only the candidate
				// grid is greyed.
				theDictListGroup.Visible = true;
				theNewDictDataGroup.Visible = false;
				theSelectAnotherDictPerson.Visible = false;
				SetListViewBackgroundEnabled (theDictListView, false);
				theLinkThis.Enabled = false;
			}
		}

		private void SetBoxEnabled (bool aValue)
		{
			theSurname.Enabled = aValue;
			theName.Enabled = aValue;
			thePatronymic.Enabled = aValue;
			theInn.Enabled = aValue;
			theSnils.Enabled = aValue;
			theBirthDate.Enabled = aValue;
			theCitizenship.Enabled = aValue;
			theResidentStatus.Enabled = aValue;
			thePassportCertType.Enabled = aValue;
			thePassportSeries.Enabled = aValue;
			thePassportNumber.Enabled = aValue;
		}

		/// <summary>
		/// Color.Empty with UseBackColor false returns rows and the area below them to the skin
		/// default. The disabled look uses the skin's DisabledControl color.
		/// </summary>
		private void SetListViewBackgroundEnabled (DevExpress.XtraGrid.Views.Grid.GridView aView, bool aValue)
		{
			if (aValue) {
				aView.Appearance.Row.BackColor = Color.Empty;
				aView.Appearance.Row.Options.UseBackColor = false;
				aView.Appearance.Empty.BackColor = Color.Empty;
				aView.Appearance.Empty.Options.UseBackColor = false;
			}
			else {
				Color zDisabledColor = GetDisabledGridColor ();
				aView.Appearance.Row.Options.UseBackColor = true;
				aView.Appearance.Row.BackColor = zDisabledColor;
				aView.Appearance.Empty.Options.UseBackColor = true;
				aView.Appearance.Empty.BackColor = zDisabledColor;
			}
		}

		private Color GetDisabledGridColor ()
		{
			var zSkin = DevExpress.Skins.CommonSkins.GetSkin (DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel);
			var zColorKey = DevExpress.Skins.CommonColors.DisabledControl;
			Color zResultColor = zSkin.Colors[zColorKey];
			return zResultColor;
		}
		//-----------------------------------------------------------------------------------------------------------

		private string ComposeCommonInfo ()
		{
			// For example, 2 file rows and 4 candidates produce a "can be linked with one of 4"
			// sentence. With 1 file row and 0 candidates, the text says nothing was found and
			// suggests manual choice. With no file rows, a fixed message is returned.
			int zListFileCount = fFileList.Count;
			int zListDictCount = fDictList.Count;
			EnLinkDecision zDecision = GetDecision ();
			EnNewSource zNewSource = GetNewSource ();

			string zResult = "";
			if (zListFileCount == 0) {
				return "Отсутствуют сведения из документа.";
			}
			else if (zListDictCount > 0) {
				if (zListFileCount == 1) {
					zResult = "Одно сведение из документа может быть связано с ";
				}
				else {
					// ToStringWithUnit is given the three grammatical forms of the word to choose
					// from by count.
					zResult = Lingua.ToStringWithUnit (zListFileCount, "сведение", "сведения", "сведений") + " из документа могут быть связаны с ";
				}
				if (zListDictCount == 1) {
					zResult = zResult + "одним подходящим кандидатом из справочника сотрудников.";
				}
				else {
					zResult = zResult + "одним из " + zListDictCount.ToString () + " подходящих кандидатов из справочника сотрудников.";
				}
			}
			else {
				if (zListFileCount == 1) {
					zResult = "Для одного сведения из документа ";
				}
				else {
					zResult = "Для " + zListFileCount.ToString () + " сведений из документа ";
				}
				zResult = zResult + "не найдено ни одного подходящего кандидата из справочника сотрудников. Можно выбрать элемент справочника вручную или создать новый.";
			}
			return zResult;
		}

		private void RefreshCommonInfo ()
		{
			theInfoLabel.Text = ComposeCommonInfo ();
		}

		private void theSelectAnotherDictPerson_Click (object sender, EventArgs e)
		{
			// Candidates already listed are excluded from the picker by their existing person ID;
			// empty IDs are skipped.
			var zAlreadyUsed = new HashSet<Guid> (fDictList.Where (x => x.ExistingPerson.ID.NotEmpty ()).Select (x => x.ExistingPerson.ID));

			PfrPersonsDict.Options zOpt = new PfrPersonsDict.Options ();
			zOpt.ExcludeIDs = zAlreadyUsed; 
			// The picker is limited to the linker's employer. Null means the user chose nothing.
			Guid? zSelectedItemID = PfrPersonsDict.ExecuteSelectOnePerson (fLinker.EmployerID, zOpt);
			if (zSelectedItemID.HasValue) {
				DictPerson zNewLinkItem = fLinker.CreateDictPerson (zSelectedItemID.Value);
				if (zNewLinkItem == null) {
					return;
				}
				// IsAdded marks the candidate for AssembleValues to add on confirmation. It is
				// then checked exclusively and focused in the grid.
				zNewLinkItem.IsAdded = true;
				fDictList.Add (zNewLinkItem);
				SetCheckedDictPersonInList (zNewLinkItem);
				theDictListView.SetSelectedRowObject (zNewLinkItem);
			}
		}
	}
	//=================================================================================================================
}
