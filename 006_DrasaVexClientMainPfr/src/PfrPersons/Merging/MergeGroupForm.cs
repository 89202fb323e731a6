/*
 * Runs a modal dialog in which the user edits one merge group of person records and decides what
 * to do with it. The caller passes TData holding the group. IntExecute makes an editing copy of
 * the group, binds it to the left-hand editors through theRecordBS, and puts one MergePersonColumn
 * per group item to the right of theDataFrame; those columns are given this form, whose
 * OnCopyField and OnCopyAll copy a person's values into the editors. On Save or Merge, after at
 * least two columns are still included and the name check passes, the copy is written back into
 * the caller's group with each item's exclusion flag. The "don't link" button returns
 * ExcludeImmediately without writing anything back. Every outcome is stored in TData.Result and
 * also returned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Domain.QueryRecords.TrRecords;
using System.Drawing;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Merging
{
    internal class MergeGroupForm : DevExpress.XtraEditors.XtraForm
    {

        #region Подклассы и перечисления

        /// <summary>
        /// Outcome of the dialog. OK comes from theOK, LinkImmediately from theMerge and
        /// ExcludeImmediately from theDontLink. Cancel is set by IntExecute whenever ShowDialog
        /// ends with anything other than DialogResult.OK, for example through theCancel or the
        /// window's close box.
        /// </summary>
        public enum EnResult
        {
            Cancel,
            OK,
            LinkImmediately,
            ExcludeImmediately
        }

        /// <summary>
        /// In/out parameter block. Group and Merger are read by IntExecute. Result is written by
        /// the button handlers and by IntExecute's cancel branch, so the caller can read it after
        /// Execute returns.
        /// </summary>
        internal class TData
        {
            public MergeGroup Group;
            public PfrPersonsMerger Merger;
            public EnResult Result;
        }
        #endregion

        #region Константы
        const string cFormName = "MergeGroupForm";
        const string cStdTitle = "Слияние записей в справочнике сотрудников";
        #endregion

        #region Переменные

        /// <summary>
        /// Wraps IntRefreshControls. Suspend and Unsuspend bracket the constructor's
        /// InitializeComponent, RestorePersistent and DistributeValues, while controls are being
        /// set up and filled.
        /// </summary>
        readonly SuspendableAction fRefreshing;
        TData fData;
        /// <summary>
        /// The caller's group. It is only written in AssembleValues, so a cancelled dialog or
        /// ExcludeImmediately leaves it as it came in.
        /// </summary>
        MergeGroup fOriginGroup;
        /// <summary>
        /// A separate MergeGroup filled by CopyToEditingRecord from fOriginGroup. The bound editors
        /// change it, not the caller's group.
        /// </summary>
        MergeGroup fEditingGroup; // Здесь располагается запись, переданная в форму на редактирование
        PfrPersonsMerger fMerger;
        /// <summary>
        /// One column per group item, in the order of fEditingGroup.Items. GetMergingCount and
        /// AssembleValues both read each column's ExcludeFromMerge from this list.
        /// </summary>
        List<MergePersonColumn> fItemBoxes;

        #endregion

        #region Статические методы
        /// <summary>
        /// Creates a fresh form for each call inside OiDialogs.ExecuteDialogSafe. The using block
        /// disposes it when IntExecute returns, and IntExecute's result is passed back as is.
        /// </summary>
        public static EnResult Execute(TData aData)
        {
            return OiDialogs.ExecuteDialogSafe<EnResult>(() =>
            {
                using (MergeGroupForm aForm = new MergeGroupForm())
                {
                    return aForm.IntExecute(aData);
                }
            });
        }

        #endregion

        #region Расширенные методы

        /// <summary>
        /// Fixed setup order: lookup lists are filled before the editing copy is bound, then the
        /// columns are built and the controls refreshed. After the modal loop, the chosen result
        /// decides whether anything is written back.
        /// </summary>
        EnResult IntExecute(TData aData)
        {
            fData = aData;
            fOriginGroup = aData.Group;
            fMerger = aData.Merger;

            // Gives the lookup editors their DataSource before DistributeValues binds values to
            // them.
            PopulateDicts();

            // Edits go to this copy. Cancelling needs no undo, because fOriginGroup is never
            // touched unless AssembleValues runs.
            fEditingGroup = new MergeGroup();
            fEditingGroup.CopyToEditingRecord(fOriginGroup);

            RestorePersistent();
            DistributeValues();
            RefreshControls();

            DialogResult aRes = ShowDialog();
            if (aRes == DialogResult.OK)
            {
                // ExcludeImmediately also closes with DialogResult.OK, but it skips the
                // write-back. Field edits and exclusion ticks are discarded, and only the result
                // reaches the caller.
                if (aData.Result != EnResult.ExcludeImmediately)
                    AssembleValues();
                StorePersistent();
                return aData.Result;
            }
            else
            {
                // Any non-OK close lands here, including the close box, so Result is overwritten
                // even if a handler had set it earlier.
                aData.Result = EnResult.Cancel;
                return aData.Result;
            }
        }

        /// <summary>
        /// The constructor is private, so the form is only created through Execute.
        /// </summary>
        private MergeGroupForm()
        {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            // Suspended around InitializeComponent and released afterwards.
            fRefreshing.Suspend();

            InitializeComponent();

            fRefreshing.Unsuspend();
        }

        #endregion

        #region Основные методы формы


        private void StorePersistent()
        {
            using (SettingsStorage aStorage = SettingsStorage.DialogSettings(cFormName))
            {

            }
        }

        private void RestorePersistent()
        {
            fRefreshing.Suspend();
            using (SettingsStorage aStorage = SettingsStorage.DialogSettings(cFormName))
            {

            }
            fRefreshing.Unsuspend();
        }

        /// <summary>
        /// Fills the six lookup editors. Each call sets DataSource plus ValueMember and
        /// DisplayMember, which must match the FieldName of the popup grid's columns set in
        /// InitializeComponent.
        /// </summary>
        private void PopulateDicts()
        {
            PopulatePassportType();
            PopulateCitizenship();
            PopulateResidentStatus();
            PopulateGender();
            PopulateBirthPlaceType();
            PopulateForeignCountry();
        }

        #region Заполнение выпадающих списков
        private void PopulatePassportType()
        {
            thePaspType.Properties.DataSource = 
                PassportTypesDict.GetAllPassportTypes();

            // The editor's EditValue is the passport type Id, matching the bound RPassportTypeId.
            // OnCopyField and OnCopyAll also write Passport.Id here.
            thePaspType.Properties.ValueMember = "Id";
            thePaspType.Properties.DisplayMember = "Name";
        }

        private void PopulateCitizenship()
        {
            theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
            theCitizenship.Properties.ValueMember = "Id";
            theCitizenship.Properties.DisplayMember = "ShortName";
        }

        private void PopulateResidentStatus()
        {
            // The key is nullable so that the first entry, null with empty text, lets the editor
            // show and choose "no status". The entries run from code 1 to 9 and then 0, and that
            // order is the order shown in the popup.
            var aItems = new List<KeyValuePair<PfrResidentStatus?, string>>{
                new KeyValuePair<PfrResidentStatus?, string>(null, ""),
                new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Resident, "1: резидент"),
                new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NonResident, "2: нерезидент"),
                new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRSpecialist, "3: нерезидент - высококвалифицированный специалист"),
                new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRAssistant, "4: нерезидент - участник программы содействия"),
                new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRRefugee, "5: нерезидент - беженец"),
                new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Patent, "6: иностранный гражданин, работающий по патенту"),
                new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.ResSpecialist, "7: резидент - высококвалифицированный специалист"),
                new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Remote, "8: нерезидент – дистанционный работник / работы в сети Интернет"),
                new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NREaes, "9: нерезидент – гражданин ЕАЭС"),
                new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.ForAgent, "0: иностранный агент")};


            theResidentStatus.Properties.DataSource = aItems;
            // "Key" and "Value" are the KeyValuePair property names. The editor stores the enum
            // value and displays the text.
            theResidentStatus.Properties.ValueMember = "Key";
            theResidentStatus.Properties.DisplayMember = "Value";
        }

        private void PopulateGender()
        {
            // BioGender.None is paired with empty text, so an unset gender shows as blank, the
            // same as the editor's NullText.
            var aItems = new List<KeyValuePair<BioGender, string>>{
                new KeyValuePair<BioGender, string>(BioGender.None, ""),
                new KeyValuePair<BioGender, string>(BioGender.Male, "мужской"),
                new KeyValuePair<BioGender, string>(BioGender.Female, "женский")};

            theGender.Properties.DataSource = aItems;
            theGender.Properties.ValueMember = "Key";
            theGender.Properties.DisplayMember = "Value";
        }

        private void PopulateBirthPlaceType()
        {
            // Only two entries with no empty one, so once a value is chosen it cannot be cleared
            // back to nothing from the list.
            var aItems = new List<KeyValuePair<PfrBirthPlaceType, string>>{
                new KeyValuePair<PfrBirthPlaceType, string>(PfrBirthPlaceType.Standard, "Стандартное"),
                new KeyValuePair<PfrBirthPlaceType, string>(PfrBirthPlaceType.NonStandard, "Особое")};

            theBirthPlaceType.Properties.DataSource = aItems;
            theBirthPlaceType.Properties.ValueMember = "Key";
            theBirthPlaceType.Properties.DisplayMember = "Value";
        }

        private void PopulateForeignCountry()
        {
            theForeignCountry.Properties.DataSource = CountriesDict.GetAllCountries();
            theForeignCountry.Properties.ValueMember = "Id";
            theForeignCountry.Properties.DisplayMember = "ShortName";
        }
        #endregion

        #region Наполнение данными контролов

        /// <summary>
        /// Builds the item columns, then binds fEditingGroup. The two address memos are filled by
        /// hand because they have no data binding.
        /// </summary>
        private void DistributeValues()
        {
            fRefreshing.Suspend();

            BuildItemBoxes();

            // Points every editor bound in InitializeComponent at the editing copy. From here on,
            // with OnPropertyChanged bindings, editor changes are written into fEditingGroup.
            theRecordBS.DataSource = fEditingGroup;

            // Read-only display text for the address. Do_OnCopyAddress refreshes it the same way
            // after each copy.
            theRegAddress.EditValue = fEditingGroup.RRegAddressStr;
            theActualAddress.EditValue = fEditingGroup.RActualAddressStr;

            fRefreshing.Unsuspend();
        }

        /// <summary>
        /// Recreates fItemBoxes and adds one column per item. Layout is suspended and AutoScroll is
        /// off while the columns are added, and both are restored afterwards.
        /// </summary>
        private void BuildItemBoxes()
        {
            var aItems = fEditingGroup.Items;
            fItemBoxes = new List<MergePersonColumn>();

            theScrollBox.SuspendLayout();
            theScrollBox.AutoScroll = false;
            foreach (MergeItem aItem in aItems)
                AddItemBox(aItem);
            theScrollBox.AutoScroll = true;
            theScrollBox.ResumeLayout();
        }

        /// <summary>
        /// Places a new column 8 pixels to the right of whatever is rightmost. Example:
        /// theDataFrame at X 12 and width 444 puts the first column at X 464; if that column is 300
        /// wide, the second goes to 464+300+8 = 772. Every column shares theDataFrame's Y.
        /// </summary>
        private MergePersonColumn AddItemBox(MergeItem aItem)
        {
            MergePersonColumn aResult = new MergePersonColumn();
            Point aLoc = new Point(0, (theDataFrame.Location.Y));

            if (fItemBoxes.Count == 0)
                aLoc.X = theDataFrame.Location.X + theDataFrame.Size.Width;
            else
            {
                // Uses the largest right edge of all existing columns, not just the last one
                // added, so columns of different widths never overlap.
                foreach (MergePersonColumn IBox in fItemBoxes)
                {
                    int aRight = IBox.Location.X + IBox.Size.Width;
                    if (aRight > aLoc.X)
                        aLoc.X = aRight;
                }
            }
            aLoc.X = aLoc.X + 8;

            aResult.Location = aLoc;
            // The name suffix is the zero-based index, so the first column is theItemBox0.
            aResult.Name = "theItemBox" + fItemBoxes.Count.StableToString();
            aResult.SetDefaultSize();

            theScrollBox.Controls.Add(aResult);
            fItemBoxes.Add(aResult);

            // Runs after the column is sized, placed in theScrollBox and added to fItemBoxes. It
            // hands the column its item and this form, which exposes OnCopyField and OnCopyAll.
            aResult.SetItem(aItem, this);

            return aResult;
        }
        #endregion

        #region Помощь при наполнении данными групп записей
        /// <summary>
        /// Copies one field of aItem's person into the matching editor. The OnPropertyChanged
        /// bindings then carry it into fEditingGroup. A null item or null HPerson does nothing, and
        /// a field with no case is ignored.
        /// </summary>
        internal void OnCopyField(EnMergeField aField, MergeItem aItem)
        {
            if (aItem == null)
                return;
            if (aItem.HPerson == null)
                return;
            switch (aField)
            {
                case EnMergeField.Surname: theSurname.EditValue = aItem.HPerson.Surname; break;
                case EnMergeField.Name: theName.EditValue = aItem.HPerson.Name; break;
                case EnMergeField.Patronymic: thePatronymic.EditValue = aItem.HPerson.Patronymic; break;
                case EnMergeField.TabNumber: theTabNumber.EditValue = aItem.HPerson.TabNumber; break;
                case EnMergeField.Snils: theSnils.EditValue = aItem.HPerson.Snils; break;
                case EnMergeField.Inn: theInn.EditValue = aItem.HPerson.Inn; break;
                case EnMergeField.ForeignInn: theForeignInn.EditValue = aItem.HPerson.ForeignInn; break;
                case EnMergeField.DismissDate: theDismissDate.EditValue = aItem.HPerson.DismissDate; break;
                case EnMergeField.BirthDate: theBirthDate.EditValue = aItem.HPerson.BirthDate; break;
                case EnMergeField.BirthPlaceType: theBirthPlaceType.EditValue = aItem.HPerson.BirthPlaceType; break;
                case EnMergeField.BirthCountry: theBirthPlaceCountry.EditValue = aItem.HPerson.BirthCountry; break;
                case EnMergeField.BirthRegion: theBirthPlaceRegion.EditValue = aItem.HPerson.BirthRegion; break;
                case EnMergeField.BirthDistrict: theBirthPlaceDistrict.EditValue = aItem.HPerson.BirthDistrict; break;
                case EnMergeField.BirthCity: theBirthPlaceCity.EditValue = aItem.HPerson.BirthCity; break;
                case EnMergeField.Gender: theGender.EditValue = aItem.HPerson.Gender; break;
                case EnMergeField.CitizenshipCountry: theCitizenship.EditValue = aItem.HPerson.CitizenshipCountryId; break;
                case EnMergeField.IsActualAddress: theIsActualAddress.EditValue = aItem.HPerson.IsActualAddress; break;
                // There is only one phone editor, bound to RHomePhone. The home phone goes there,
                // and the work phone is written straight into the editing copy.
                case EnMergeField.Phone: thePhone.EditValue = aItem.HPerson.HomePhone; fEditingGroup.RWorkPhone = aItem.HPerson.WorkPhone; break;
                case EnMergeField.HomePhone: thePhone.EditValue = aItem.HPerson.HomePhone; break;
                // Puts the work phone into the single phone editor, so it ends up in RHomePhone.
                case EnMergeField.WorkPhone: thePhone.EditValue = aItem.HPerson.WorkPhone; break;
                case EnMergeField.ResidentStatus: theResidentStatus.EditValue = aItem.HPerson.ResidentStatus; break;
                case EnMergeField.ForeignCountry: theForeignCountry.EditValue = aItem.HPerson.ForeignCountry; break;
                case EnMergeField.ForeignAddress: theForeignAddress.EditValue = aItem.HPerson.ForeignAddress; break;
                // The five passport cases each test Passport separately. A person without a
                // passport clears only the editor for the field asked for.
                case EnMergeField.PaspType:
                    if (aItem.HPerson.Passport != null)
                        thePaspType.EditValue = aItem.HPerson.Passport.Id;
                    else
                        thePaspType.EditValue = null;
                    break;
                case EnMergeField.PaspSeries:
                    if (aItem.HPerson.Passport != null)
                        thePaspSeries.EditValue = aItem.HPerson.Passport.Series;
                    else
                        thePaspSeries.EditValue = null;
                    break;
                case EnMergeField.PaspNumber:
                    if (aItem.HPerson.Passport != null)
                        thePaspNumber.EditValue = aItem.HPerson.Passport.Number;
                    else
                        thePaspNumber.EditValue = null;
                    break;
                case EnMergeField.PaspDate:
                    if (aItem.HPerson.Passport != null)
                        thePaspDate.EditValue = aItem.HPerson.Passport.IssueDate;
                    else
                        thePaspDate.EditValue = null;
                    break;
                case EnMergeField.PaspOrg:
                    if (aItem.HPerson.Passport != null)
                        thePaspOrg.EditValue = aItem.HPerson.Passport.IssueOrg;
                    else
                        thePaspOrg.EditValue = null;
                    break;
                // Addresses have no bound editor, so they are copied into the editing copy's
                // address objects rather than into controls.
                case EnMergeField.RegAddress:
                    Do_OnCopyAddress(aItem, false);
                    break;
                case EnMergeField.ActualAddress:
                    Do_OnCopyAddress(aItem, true);
                    break;
            }
        }

        /// <summary>
        /// Requires aItem.HPerson to be non-null; both callers check this first. A source address
        /// is copied field by field into an address object owned by the editing copy, created on
        /// first use. A null source clears the existing object rather than setting it to null. The
        /// read-only memo is then refreshed from the string property.
        /// </summary>
        private void Do_OnCopyAddress(MergeItem aItem, bool aActual)
        {
            if (!aActual)
            {
                if (aItem.HPerson.RegAddress != null)
                {
                    if (fEditingGroup.RegAddress == null)
                        fEditingGroup.RegAddress = new TrPfrAddress();
                    fEditingGroup.RegAddress.CopyFieldsFrom(aItem.HPerson.RegAddress);
                }
                else
                {
                    if (fEditingGroup.RegAddress != null)
                        fEditingGroup.RegAddress.ClearFields();
                }
                theRegAddress.EditValue = fEditingGroup.RRegAddressStr;
            }
            else //(aActual)
            {
                if (aItem.HPerson.ActualAddress != null)
                {
                    if (fEditingGroup.ActualAddress == null)
                        fEditingGroup.ActualAddress = new TrPfrAddress();
                    fEditingGroup.ActualAddress.CopyFieldsFrom(aItem.HPerson.ActualAddress);
                }
                else
                {
                    if (fEditingGroup.ActualAddress != null)
                        fEditingGroup.ActualAddress.ClearFields();
                }
                theActualAddress.EditValue = fEditingGroup.RActualAddressStr;
            }
        }

        /// <summary>
        /// Same effect as choosing every field in OnCopyField one by one. The phone is handled as
        /// in the Phone case. The five passport editors are filled or cleared together, and both
        /// addresses are copied.
        /// </summary>
        internal void OnCopyAll(MergeItem aItem)
        {
            if (aItem == null)
                return;
            if (aItem.HPerson == null)
                return;

            theSurname.EditValue = aItem.HPerson.Surname;
            theName.EditValue = aItem.HPerson.Name;
            thePatronymic.EditValue = aItem.HPerson.Patronymic;
            theTabNumber.EditValue = aItem.HPerson.TabNumber;
            theSnils.EditValue = aItem.HPerson.Snils;
            theInn.EditValue = aItem.HPerson.Inn;
            theForeignInn.EditValue = aItem.HPerson.ForeignInn;
            theDismissDate.EditValue = aItem.HPerson.DismissDate;
            theBirthDate.EditValue = aItem.HPerson.BirthDate;
            theBirthPlaceType.EditValue = aItem.HPerson.BirthPlaceType;
            theBirthPlaceCountry.EditValue = aItem.HPerson.BirthCountry;
            theBirthPlaceRegion.EditValue = aItem.HPerson.BirthRegion;
            theBirthPlaceDistrict.EditValue = aItem.HPerson.BirthDistrict;
            theBirthPlaceCity.EditValue = aItem.HPerson.BirthCity;
            theGender.EditValue = aItem.HPerson.Gender;
            theCitizenship.EditValue = aItem.HPerson.CitizenshipCountryId;
            theIsActualAddress.EditValue = aItem.HPerson.IsActualAddress;
            thePhone.EditValue = aItem.HPerson.HomePhone;
            fEditingGroup.RWorkPhone = aItem.HPerson.WorkPhone;
            theResidentStatus.EditValue = aItem.HPerson.ResidentStatus;
            theForeignCountry.EditValue = aItem.HPerson.ForeignCountry;
            theForeignAddress.EditValue = aItem.HPerson.ForeignAddress;
            if (aItem.HPerson.Passport != null)
            {
                thePaspType.EditValue = aItem.HPerson.Passport.Id;
                thePaspSeries.EditValue = aItem.HPerson.Passport.Series;
                thePaspNumber.EditValue = aItem.HPerson.Passport.Number;
                thePaspDate.EditValue = aItem.HPerson.Passport.IssueDate;
                thePaspOrg.EditValue = aItem.HPerson.Passport.IssueOrg;
            }
            else
            {
                thePaspType.EditValue = null;
                thePaspSeries.EditValue = null;
                thePaspNumber.EditValue = null;
                thePaspDate.EditValue = null;
                thePaspOrg.EditValue = null;
            }
            Do_OnCopyAddress(aItem, false);
            Do_OnCopyAddress(aItem, true);
        }

        #endregion

        #region Сбор данных для передачи назад
        /// <summary>
        /// Called only when the dialog ends with OK or LinkImmediately.
        /// </summary>
        private void AssembleValues()
        {
            // Writes the edited copy back into the caller's group.
            fOriginGroup.CopyFromEditingRecord(fEditingGroup);
            foreach (MergePersonColumn item in fItemBoxes)
                item.GetItem().ExcludeFromMerging = item.ExcludeFromMerge;

            // Called last, after both the field copy and the exclusion flags are written back.
            fOriginGroup.RecalcSelectedNum();
        }
        #endregion

        #region Обновление состояний контролов
        #region Вспомогательные методы, связанные с перерисовкой интерфейса

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
        }
        #endregion

        #region Контекстные помощники
        /// <summary>
        /// Counts the columns not marked ExcludeFromMerge. Example: three columns with one excluded
        /// gives 2, which passes the OK and Merge checks; with two excluded it gives 1, which is
        /// refused.
        /// </summary>
        int GetMergingCount()
        {
            int aResult = 0;
            foreach (MergePersonColumn aItem in fItemBoxes)
            {
                if (!aItem.ExcludeFromMerge)
                    aResult++;
            }
            return aResult;
        }
        #endregion
        #endregion


        #endregion

        #region Обработчики событий после создания формы

        /// <summary>
        /// Checks run in a fixed order: the merge count first, then the name fields. Result is set
        /// before DialogResult, so IntExecute reads OK once ShowDialog returns.
        /// </summary>
        private void theOK_Click(object sender, EventArgs e)
        {
            int ACount = GetMergingCount();
            if (ACount < 2)
            {
                OiDialogs.ErrorMsgBox("Для слияния необходимы хотя бы две сливаемые записи.", cStdTitle);
                return;
            }
            // A false result means a message was already shown or the user declined, so the dialog
            // stays open.
            if (!Validate_MinimalFields())
                return;

            fData.Result = EnResult.OK;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Same checks as theOK_Click. The only difference is that Result becomes LinkImmediately.
        /// </summary>
        private void theMerge_Click(object sender, EventArgs e)
        {
            int ACount = GetMergingCount();
            if (ACount < 2)
            {
                OiDialogs.ErrorMsgBox("Для слияния необходимы хотя бы две сливаемые записи.", cStdTitle);
                return;
            }
            if (!Validate_MinimalFields())
                return;

            fData.Result = EnResult.LinkImmediately;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Reads the editing copy, not the editors, so it relies on the bindings having pushed the
        /// values. All three name parts empty is a hard stop. An empty surname alone asks Yes/No
        /// with the first button as default. Example: surname empty and name filled triggers the
        /// question; answering No keeps the form open.
        /// </summary>
        private bool Validate_MinimalFields()
        {
            if (fEditingGroup.RSurname.IsNullOrEmpty()
                 && fEditingGroup.RName.IsNullOrEmpty()
                 && fEditingGroup.RPatronymic.IsNullOrEmpty())
            {
                OiDialogs.ErrorMsgBox("Не заполнены фамилия, имя и отчество.", cStdTitle);
                return false;
            }
            if (fEditingGroup.RSurname.IsNullOrEmpty()
                 && (!OiDialogs.YesNoMsgBox(
                                    "Не заполнено поле 'Фамилия'. Вы уверены, что хотите продолжить сохранение?",
                                    cStdTitle, System.Windows.Forms.MessageBoxDefaultButton.Button1)))
                return false;
            return true;
        }

        /// <summary>
        /// Skips both the count check and the name check. It still closes with DialogResult.OK, so
        /// IntExecute takes the OK branch but skips AssembleValues.
        /// </summary>
        private void theDontLink_Click(object sender, EventArgs e)
        {
            fData.Result = EnResult.ExcludeImmediately;
            this.DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region Компоненты формы

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        /// <summary>
        /// Its DialogResult is Cancel and it is the form's CancelButton, so it closes the dialog
        /// without any handler and IntExecute returns Cancel.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        /// <summary>
        /// Hosts theDataFrame and, at run time, every MergePersonColumn. Its AutoScroll is toggled
        /// in BuildItemBoxes.
        /// </summary>
        private DevExpress.XtraEditors.XtraScrollableControl theScrollBox;
        /// <summary>
        /// Location and width of this frame anchor the column layout in AddItemBox.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl theDataFrame;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit theSurname;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit thePatronymic;
        private DevExpress.XtraEditors.TextEdit theName;
        private DrasaVex.Client.Main.Common.Controls.OiDateEdit theBirthDate;
        private DevExpress.XtraEditors.TextEdit theInn;
        private DrasaVex.Client.Main.Common.Controls.OiSnilsEdit theSnils;
        private DevExpress.XtraEditors.TextEdit theTabNumber;
        private DevExpress.XtraEditors.TextEdit theForeignInn;
        private DevExpress.XtraEditors.TextEdit thePaspOrg;
        private DrasaVex.Client.Main.Common.Controls.OiDateEdit thePaspDate;
        private DevExpress.XtraEditors.TextEdit thePaspNumber;
        private DevExpress.XtraEditors.TextEdit thePaspSeries;
        private DevExpress.XtraEditors.SearchLookUpEdit thePaspType;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCertificateType;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Name;
        private DevExpress.XtraEditors.GridLookUpEdit theResidentStatus;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfResidentStatus;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Key;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Value;
        private DevExpress.XtraEditors.SearchLookUpEdit theCitizenship;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCitizenship;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_ShortName;
        private DrasaVex.Client.Main.Common.Controls.OiDateEdit theDismissDate;
        private DevExpress.XtraEditors.SearchLookUpEdit theGender;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.TextEdit thePhone;
        /// <summary>
        /// Read-only and unbound, like theActualAddress. Its text comes from RRegAddressStr in
        /// DistributeValues and Do_OnCopyAddress.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit theRegAddress;
        private DevExpress.XtraEditors.MemoEdit theActualAddress;
        private DevExpress.XtraEditors.CheckEdit theIsActualAddress;
        private DevExpress.XtraEditors.TextEdit theForeignAddress;
        private DevExpress.XtraEditors.SearchLookUpEdit theForeignCountry;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfForeignCountry;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfForeignCountry_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfForeignCountry_ShortName;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceCountry;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceRegion;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceDistrict;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceCity;
        private DevExpress.XtraEditors.GridLookUpEdit theBirthPlaceType;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfBirthPlaceType;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfBirthPlaceType_ID;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfBirthPlaceType_Name;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        /// <summary>
        /// Its DataSource starts as the MergeGroup type and is replaced by the fEditingGroup
        /// instance in DistributeValues. All editors except the two address memos are bound through
        /// it.
        /// </summary>
        private System.Windows.Forms.BindingSource theRecordBS;
        private DevExpress.XtraEditors.SimpleButton theMerge;
        private DevExpress.XtraEditors.SimpleButton theDontLink;

        /// <summary>
        /// Disposes the components container, which holds theRecordBS, before the base form's own
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. It binds each editor's EditValue to an R-prefixed MergeGroup
        /// property with OnPropertyChanged updates, leaves the two address memos read-only and
        /// unbound, and wires theOK, theMerge and theDontLink to their handlers. theOK is set as
        /// AcceptButton and theCancel as CancelButton, so Enter and Esc map to Save and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeGroupForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theDontLink = new DevExpress.XtraEditors.SimpleButton();
            this.theMerge = new DevExpress.XtraEditors.SimpleButton();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theScrollBox = new DevExpress.XtraEditors.XtraScrollableControl();
            this.theDataFrame = new DevExpress.XtraEditors.GroupControl();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.theBirthPlaceCountry = new DevExpress.XtraEditors.TextEdit();
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theBirthPlaceRegion = new DevExpress.XtraEditors.TextEdit();
            this.theBirthPlaceDistrict = new DevExpress.XtraEditors.TextEdit();
            this.theBirthPlaceCity = new DevExpress.XtraEditors.TextEdit();
            this.theBirthPlaceType = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theViewOfBirthPlaceType = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfBirthPlaceType_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfBirthPlaceType_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theForeignAddress = new DevExpress.XtraEditors.TextEdit();
            this.theForeignCountry = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfForeignCountry = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfForeignCountry_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfForeignCountry_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theActualAddress = new DevExpress.XtraEditors.MemoEdit();
            this.theIsActualAddress = new DevExpress.XtraEditors.CheckEdit();
            this.theRegAddress = new DevExpress.XtraEditors.MemoEdit();
            this.thePhone = new DevExpress.XtraEditors.TextEdit();
            this.theGender = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theDismissDate = new DrasaVex.Client.Main.Common.Controls.OiDateEdit();
            this.theResidentStatus = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theViewOfResidentStatus = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfResidentStatus_Key = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfResidentStatus_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theCitizenship = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfCitizenship = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfCitizenship_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfCitizenship_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thePaspOrg = new DevExpress.XtraEditors.TextEdit();
            this.thePaspDate = new DrasaVex.Client.Main.Common.Controls.OiDateEdit();
            this.thePaspNumber = new DevExpress.XtraEditors.TextEdit();
            this.thePaspSeries = new DevExpress.XtraEditors.TextEdit();
            this.thePaspType = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfCertificateType = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfCertificateType_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfCertificateType_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theForeignInn = new DevExpress.XtraEditors.TextEdit();
            this.theInn = new DevExpress.XtraEditors.TextEdit();
            this.theSnils = new DrasaVex.Client.Main.Common.Controls.OiSnilsEdit();
            this.theTabNumber = new DevExpress.XtraEditors.TextEdit();
            this.theBirthDate = new DrasaVex.Client.Main.Common.Controls.OiDateEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.thePatronymic = new DevExpress.XtraEditors.TextEdit();
            this.theName = new DevExpress.XtraEditors.TextEdit();
            this.theSurname = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            this.theScrollBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theDataFrame)).BeginInit();
            this.theDataFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceDistrict.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfBirthPlaceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theForeignAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theForeignCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfForeignCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theActualAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsActualAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRegAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDismissDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDismissDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theResidentStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfResidentStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePaspOrg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePaspDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePaspDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePaspNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePaspSeries.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePaspType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCertificateType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theForeignInn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTabNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theDontLink);
            this.theBottomPanel.Controls.Add(this.theMerge);
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 759);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(1479, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theDontLink
            // 
            this.theDontLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theDontLink.Image = ((System.Drawing.Image)(resources.GetObject("theDontLink.Image")));
            this.theDontLink.Location = new System.Drawing.Point(767, 15);
            this.theDontLink.Name = "theDontLink";
            this.theDontLink.Size = new System.Drawing.Size(185, 32);
            this.theDontLink.TabIndex = 5;
            this.theDontLink.Text = "Отказаться от слияния";
            this.theDontLink.ToolTip = "Не сливать указанные на форме записи";
            this.theDontLink.Click += new System.EventHandler(this.theDontLink_Click);
            // 
            // theMerge
            // 
            this.theMerge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theMerge.Image = ((System.Drawing.Image)(resources.GetObject("theMerge.Image")));
            this.theMerge.Location = new System.Drawing.Point(970, 16);
            this.theMerge.Name = "theMerge";
            this.theMerge.Size = new System.Drawing.Size(185, 32);
            this.theMerge.TabIndex = 4;
            this.theMerge.Text = "Выполнить слияние";
            this.theMerge.Click += new System.EventHandler(this.theMerge_Click);
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(1352, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 1;
            this.theCancel.Text = "Отменить";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(1222, 15);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(115, 32);
            this.theOK.TabIndex = 0;
            this.theOK.Text = "Сохранить";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(1479, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theScrollBox
            // 
            this.theScrollBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theScrollBox.Controls.Add(this.theDataFrame);
            this.theScrollBox.Location = new System.Drawing.Point(0, 0);
            this.theScrollBox.Name = "theScrollBox";
            this.theScrollBox.Size = new System.Drawing.Size(1479, 753);
            this.theScrollBox.TabIndex = 3;
            // 
            // theDataFrame
            // 
            this.theDataFrame.Controls.Add(this.labelControl27);
            this.theDataFrame.Controls.Add(this.labelControl26);
            this.theDataFrame.Controls.Add(this.labelControl25);
            this.theDataFrame.Controls.Add(this.labelControl24);
            this.theDataFrame.Controls.Add(this.labelControl23);
            this.theDataFrame.Controls.Add(this.labelControl22);
            this.theDataFrame.Controls.Add(this.labelControl21);
            this.theDataFrame.Controls.Add(this.labelControl20);
            this.theDataFrame.Controls.Add(this.labelControl19);
            this.theDataFrame.Controls.Add(this.labelControl18);
            this.theDataFrame.Controls.Add(this.labelControl17);
            this.theDataFrame.Controls.Add(this.labelControl16);
            this.theDataFrame.Controls.Add(this.labelControl15);
            this.theDataFrame.Controls.Add(this.labelControl14);
            this.theDataFrame.Controls.Add(this.labelControl13);
            this.theDataFrame.Controls.Add(this.labelControl12);
            this.theDataFrame.Controls.Add(this.labelControl11);
            this.theDataFrame.Controls.Add(this.labelControl10);
            this.theDataFrame.Controls.Add(this.labelControl9);
            this.theDataFrame.Controls.Add(this.labelControl8);
            this.theDataFrame.Controls.Add(this.labelControl7);
            this.theDataFrame.Controls.Add(this.labelControl6);
            this.theDataFrame.Controls.Add(this.labelControl5);
            this.theDataFrame.Controls.Add(this.labelControl4);
            this.theDataFrame.Controls.Add(this.theBirthPlaceCountry);
            this.theDataFrame.Controls.Add(this.theBirthPlaceRegion);
            this.theDataFrame.Controls.Add(this.theBirthPlaceDistrict);
            this.theDataFrame.Controls.Add(this.theBirthPlaceCity);
            this.theDataFrame.Controls.Add(this.theBirthPlaceType);
            this.theDataFrame.Controls.Add(this.theForeignAddress);
            this.theDataFrame.Controls.Add(this.theForeignCountry);
            this.theDataFrame.Controls.Add(this.theActualAddress);
            this.theDataFrame.Controls.Add(this.theIsActualAddress);
            this.theDataFrame.Controls.Add(this.theRegAddress);
            this.theDataFrame.Controls.Add(this.thePhone);
            this.theDataFrame.Controls.Add(this.theGender);
            this.theDataFrame.Controls.Add(this.theDismissDate);
            this.theDataFrame.Controls.Add(this.theResidentStatus);
            this.theDataFrame.Controls.Add(this.theCitizenship);
            this.theDataFrame.Controls.Add(this.thePaspOrg);
            this.theDataFrame.Controls.Add(this.thePaspDate);
            this.theDataFrame.Controls.Add(this.thePaspNumber);
            this.theDataFrame.Controls.Add(this.thePaspSeries);
            this.theDataFrame.Controls.Add(this.thePaspType);
            this.theDataFrame.Controls.Add(this.theForeignInn);
            this.theDataFrame.Controls.Add(this.theInn);
            this.theDataFrame.Controls.Add(this.theSnils);
            this.theDataFrame.Controls.Add(this.theTabNumber);
            this.theDataFrame.Controls.Add(this.theBirthDate);
            this.theDataFrame.Controls.Add(this.labelControl3);
            this.theDataFrame.Controls.Add(this.labelControl2);
            this.theDataFrame.Controls.Add(this.thePatronymic);
            this.theDataFrame.Controls.Add(this.theName);
            this.theDataFrame.Controls.Add(this.theSurname);
            this.theDataFrame.Controls.Add(this.labelControl1);
            this.theDataFrame.Location = new System.Drawing.Point(12, 12);
            this.theDataFrame.Name = "theDataFrame";
            this.theDataFrame.Size = new System.Drawing.Size(444, 718);
            this.theDataFrame.TabIndex = 4;
            this.theDataFrame.Text = "Содержимое записи, которая останется после слияния";
            // 
            // labelControl27
            // 
            this.labelControl27.Appearance.Options.UseTextOptions = true;
            this.labelControl27.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl27.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl27.Location = new System.Drawing.Point(7, 694);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(188, 13);
            this.labelControl27.TabIndex = 58;
            this.labelControl27.Text = "Страна:";
            // 
            // labelControl26
            // 
            this.labelControl26.Appearance.Options.UseTextOptions = true;
            this.labelControl26.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl26.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl26.Location = new System.Drawing.Point(7, 672);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(188, 13);
            this.labelControl26.TabIndex = 57;
            this.labelControl26.Text = "Область (край, республика):";
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Options.UseTextOptions = true;
            this.labelControl25.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl25.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl25.Location = new System.Drawing.Point(7, 650);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(188, 13);
            this.labelControl25.TabIndex = 56;
            this.labelControl25.Text = "Район:";
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Options.UseTextOptions = true;
            this.labelControl24.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl24.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl24.Location = new System.Drawing.Point(7, 628);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(188, 13);
            this.labelControl24.TabIndex = 55;
            this.labelControl24.Text = "Город (село, деревня):";
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.Options.UseTextOptions = true;
            this.labelControl23.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl23.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl23.Location = new System.Drawing.Point(7, 606);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(188, 13);
            this.labelControl23.TabIndex = 54;
            this.labelControl23.Text = "Место рождения, тип:";
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Options.UseTextOptions = true;
            this.labelControl22.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl22.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl22.Location = new System.Drawing.Point(7, 584);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(188, 13);
            this.labelControl22.TabIndex = 53;
            this.labelControl22.Text = "Адрес в стране проживания:";
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Options.UseTextOptions = true;
            this.labelControl21.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl21.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl21.Location = new System.Drawing.Point(7, 562);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(188, 13);
            this.labelControl21.TabIndex = 52;
            this.labelControl21.Text = "Страна проживания:";
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Options.UseTextOptions = true;
            this.labelControl20.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl20.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl20.Location = new System.Drawing.Point(5, 484);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(188, 26);
            this.labelControl20.TabIndex = 51;
            this.labelControl20.Text = "Адрес места жительства фактический:";
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Options.UseTextOptions = true;
            this.labelControl19.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl19.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl19.Location = new System.Drawing.Point(7, 425);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(188, 13);
            this.labelControl19.TabIndex = 50;
            this.labelControl19.Text = "Адрес регистрации:";
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Options.UseTextOptions = true;
            this.labelControl18.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl18.Location = new System.Drawing.Point(7, 404);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(188, 13);
            this.labelControl18.TabIndex = 49;
            this.labelControl18.Text = "Телефон:";
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Options.UseTextOptions = true;
            this.labelControl17.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl17.Location = new System.Drawing.Point(7, 382);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(188, 13);
            this.labelControl17.TabIndex = 48;
            this.labelControl17.Text = "Дата увольнения:";
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Options.UseTextOptions = true;
            this.labelControl16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl16.Location = new System.Drawing.Point(7, 360);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(188, 13);
            this.labelControl16.TabIndex = 47;
            this.labelControl16.Text = "Пол:";
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Options.UseTextOptions = true;
            this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl15.Location = new System.Drawing.Point(7, 338);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(188, 13);
            this.labelControl15.TabIndex = 46;
            this.labelControl15.Text = "Статус резидента:";
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Options.UseTextOptions = true;
            this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl14.Location = new System.Drawing.Point(7, 316);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(188, 13);
            this.labelControl14.TabIndex = 45;
            this.labelControl14.Text = "Гражданство:";
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Options.UseTextOptions = true;
            this.labelControl13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl13.Location = new System.Drawing.Point(7, 294);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(188, 13);
            this.labelControl13.TabIndex = 44;
            this.labelControl13.Text = "Кем выдано:";
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Options.UseTextOptions = true;
            this.labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl12.Location = new System.Drawing.Point(7, 272);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(188, 13);
            this.labelControl12.TabIndex = 43;
            this.labelControl12.Text = "Дата выдачи:";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Options.UseTextOptions = true;
            this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl11.Location = new System.Drawing.Point(7, 250);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(188, 13);
            this.labelControl11.TabIndex = 42;
            this.labelControl11.Text = "Номер удостоверения личности:";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Options.UseTextOptions = true;
            this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl10.Location = new System.Drawing.Point(7, 228);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(188, 13);
            this.labelControl10.TabIndex = 41;
            this.labelControl10.Text = "Серия удостоверения личности:";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl9.Location = new System.Drawing.Point(7, 206);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(188, 13);
            this.labelControl9.TabIndex = 40;
            this.labelControl9.Text = "Тип удостоверения личности:";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl8.Location = new System.Drawing.Point(7, 184);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(188, 13);
            this.labelControl8.TabIndex = 39;
            this.labelControl8.Text = "Табельный номер:";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Location = new System.Drawing.Point(7, 162);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(188, 13);
            this.labelControl7.TabIndex = 38;
            this.labelControl7.Text = "ИНН в стране гражданства:";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl6.Location = new System.Drawing.Point(7, 140);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(188, 13);
            this.labelControl6.TabIndex = 37;
            this.labelControl6.Text = "ИНН:";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(7, 118);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(188, 13);
            this.labelControl5.TabIndex = 36;
            this.labelControl5.Text = "СНИЛС:";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(7, 96);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(188, 13);
            this.labelControl4.TabIndex = 35;
            this.labelControl4.Text = "Дата рождения:";
            // 
            // theBirthPlaceCountry
            // 
            this.theBirthPlaceCountry.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RBirthCountry", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthPlaceCountry.Location = new System.Drawing.Point(199, 691);
            this.theBirthPlaceCountry.Margin = new System.Windows.Forms.Padding(1);
            this.theBirthPlaceCountry.Name = "theBirthPlaceCountry";
            this.theBirthPlaceCountry.Size = new System.Drawing.Size(212, 20);
            this.theBirthPlaceCountry.TabIndex = 34;
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(MergeGroup);
            // 
            // theBirthPlaceRegion
            // 
            this.theBirthPlaceRegion.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RBirthRegion", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthPlaceRegion.Location = new System.Drawing.Point(199, 669);
            this.theBirthPlaceRegion.Margin = new System.Windows.Forms.Padding(1);
            this.theBirthPlaceRegion.Name = "theBirthPlaceRegion";
            this.theBirthPlaceRegion.Size = new System.Drawing.Size(212, 20);
            this.theBirthPlaceRegion.TabIndex = 33;
            // 
            // theBirthPlaceDistrict
            // 
            this.theBirthPlaceDistrict.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RBirthDistrict", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthPlaceDistrict.Location = new System.Drawing.Point(199, 647);
            this.theBirthPlaceDistrict.Margin = new System.Windows.Forms.Padding(1);
            this.theBirthPlaceDistrict.Name = "theBirthPlaceDistrict";
            this.theBirthPlaceDistrict.Size = new System.Drawing.Size(212, 20);
            this.theBirthPlaceDistrict.TabIndex = 32;
            // 
            // theBirthPlaceCity
            // 
            this.theBirthPlaceCity.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RBirthCity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthPlaceCity.Location = new System.Drawing.Point(199, 625);
            this.theBirthPlaceCity.Margin = new System.Windows.Forms.Padding(1);
            this.theBirthPlaceCity.Name = "theBirthPlaceCity";
            this.theBirthPlaceCity.Size = new System.Drawing.Size(212, 20);
            this.theBirthPlaceCity.TabIndex = 31;
            // 
            // theBirthPlaceType
            // 
            this.theBirthPlaceType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RBirthPlaceType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthPlaceType.Location = new System.Drawing.Point(199, 603);
            this.theBirthPlaceType.Margin = new System.Windows.Forms.Padding(1);
            this.theBirthPlaceType.Name = "theBirthPlaceType";
            this.theBirthPlaceType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theBirthPlaceType.Properties.NullText = "";
            this.theBirthPlaceType.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.theBirthPlaceType.Properties.View = this.theViewOfBirthPlaceType;
            this.theBirthPlaceType.Size = new System.Drawing.Size(212, 20);
            this.theBirthPlaceType.TabIndex = 30;
            // 
            // theViewOfBirthPlaceType
            // 
            this.theViewOfBirthPlaceType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfBirthPlaceType_ID,
            this.theColOfBirthPlaceType_Name});
            this.theViewOfBirthPlaceType.DetailHeight = 200;
            this.theViewOfBirthPlaceType.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfBirthPlaceType.Name = "theViewOfBirthPlaceType";
            this.theViewOfBirthPlaceType.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfBirthPlaceType.OptionsView.ShowColumnHeaders = false;
            this.theViewOfBirthPlaceType.OptionsView.ShowGroupPanel = false;
            this.theViewOfBirthPlaceType.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theViewOfBirthPlaceType.OptionsView.ShowIndicator = false;
            // 
            // theColOfBirthPlaceType_ID
            // 
            this.theColOfBirthPlaceType_ID.Caption = "ID";
            this.theColOfBirthPlaceType_ID.FieldName = "Key";
            this.theColOfBirthPlaceType_ID.Name = "theColOfBirthPlaceType_ID";
            // 
            // theColOfBirthPlaceType_Name
            // 
            this.theColOfBirthPlaceType_Name.Caption = "Наименование";
            this.theColOfBirthPlaceType_Name.FieldName = "Value";
            this.theColOfBirthPlaceType_Name.Name = "theColOfBirthPlaceType_Name";
            this.theColOfBirthPlaceType_Name.Visible = true;
            this.theColOfBirthPlaceType_Name.VisibleIndex = 0;
            // 
            // theForeignAddress
            // 
            this.theForeignAddress.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RForeignAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theForeignAddress.Location = new System.Drawing.Point(199, 581);
            this.theForeignAddress.Margin = new System.Windows.Forms.Padding(1);
            this.theForeignAddress.Name = "theForeignAddress";
            this.theForeignAddress.Size = new System.Drawing.Size(212, 20);
            this.theForeignAddress.TabIndex = 29;
            // 
            // theForeignCountry
            // 
            this.theForeignCountry.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RForeignCountryId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theForeignCountry.Location = new System.Drawing.Point(199, 559);
            this.theForeignCountry.Margin = new System.Windows.Forms.Padding(1);
            this.theForeignCountry.Name = "theForeignCountry";
            this.theForeignCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theForeignCountry.Properties.NullText = "";
            this.theForeignCountry.Properties.ShowClearButton = false;
            this.theForeignCountry.Properties.ShowFooter = false;
            this.theForeignCountry.Properties.View = this.theViewOfForeignCountry;
            this.theForeignCountry.Size = new System.Drawing.Size(212, 20);
            this.theForeignCountry.TabIndex = 28;
            // 
            // theViewOfForeignCountry
            // 
            this.theViewOfForeignCountry.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfForeignCountry_Id,
            this.theColOfForeignCountry_ShortName});
            this.theViewOfForeignCountry.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfForeignCountry.Name = "theViewOfForeignCountry";
            this.theViewOfForeignCountry.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfForeignCountry.OptionsView.ShowColumnHeaders = false;
            this.theViewOfForeignCountry.OptionsView.ShowGroupPanel = false;
            this.theViewOfForeignCountry.OptionsView.ShowIndicator = false;
            // 
            // theColOfForeignCountry_Id
            // 
            this.theColOfForeignCountry_Id.Caption = "Id";
            this.theColOfForeignCountry_Id.FieldName = "Id";
            this.theColOfForeignCountry_Id.Name = "theColOfForeignCountry_Id";
            // 
            // theColOfForeignCountry_ShortName
            // 
            this.theColOfForeignCountry_ShortName.Caption = "ShortName";
            this.theColOfForeignCountry_ShortName.FieldName = "ShortName";
            this.theColOfForeignCountry_ShortName.Name = "theColOfForeignCountry_ShortName";
            this.theColOfForeignCountry_ShortName.Visible = true;
            this.theColOfForeignCountry_ShortName.VisibleIndex = 0;
            // 
            // theActualAddress
            // 
            this.theActualAddress.Location = new System.Drawing.Point(199, 502);
            this.theActualAddress.Margin = new System.Windows.Forms.Padding(1);
            this.theActualAddress.Name = "theActualAddress";
            this.theActualAddress.Properties.ReadOnly = true;
            this.theActualAddress.Size = new System.Drawing.Size(212, 55);
            this.theActualAddress.TabIndex = 27;
            // 
            // theIsActualAddress
            // 
            this.theIsActualAddress.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RIsActualAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theIsActualAddress.Location = new System.Drawing.Point(199, 481);
            this.theIsActualAddress.Margin = new System.Windows.Forms.Padding(1);
            this.theIsActualAddress.Name = "theIsActualAddress";
            this.theIsActualAddress.Properties.Caption = "отличается от адреса регистрации";
            this.theIsActualAddress.Size = new System.Drawing.Size(212, 19);
            this.theIsActualAddress.TabIndex = 26;
            // 
            // theRegAddress
            // 
            this.theRegAddress.Location = new System.Drawing.Point(199, 423);
            this.theRegAddress.Margin = new System.Windows.Forms.Padding(1);
            this.theRegAddress.Name = "theRegAddress";
            this.theRegAddress.Properties.ReadOnly = true;
            this.theRegAddress.Size = new System.Drawing.Size(212, 55);
            this.theRegAddress.TabIndex = 25;
            // 
            // thePhone
            // 
            this.thePhone.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RHomePhone", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePhone.Location = new System.Drawing.Point(199, 401);
            this.thePhone.Margin = new System.Windows.Forms.Padding(1);
            this.thePhone.Name = "thePhone";
            this.thePhone.Size = new System.Drawing.Size(212, 20);
            this.thePhone.TabIndex = 24;
            // 
            // theGender
            // 
            this.theGender.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RGender", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theGender.Location = new System.Drawing.Point(199, 357);
            this.theGender.Margin = new System.Windows.Forms.Padding(1);
            this.theGender.Name = "theGender";
            this.theGender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theGender.Properties.NullText = "";
            this.theGender.Properties.ShowClearButton = false;
            this.theGender.Properties.ShowFooter = false;
            this.theGender.Properties.View = this.gridView1;
            this.theGender.Size = new System.Drawing.Size(212, 20);
            this.theGender.TabIndex = 23;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Key";
            this.gridColumn1.FieldName = "Key";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Value";
            this.gridColumn2.FieldName = "Value";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            // 
            // theDismissDate
            // 
            this.theDismissDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RDismissDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theDismissDate.EditValue = null;
            this.theDismissDate.Location = new System.Drawing.Point(199, 379);
            this.theDismissDate.Margin = new System.Windows.Forms.Padding(1);
            this.theDismissDate.Name = "theDismissDate";
            this.theDismissDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theDismissDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theDismissDate.Size = new System.Drawing.Size(103, 20);
            this.theDismissDate.TabIndex = 22;
            // 
            // theResidentStatus
            // 
            this.theResidentStatus.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RResidentStatus", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theResidentStatus.Location = new System.Drawing.Point(199, 335);
            this.theResidentStatus.Margin = new System.Windows.Forms.Padding(1);
            this.theResidentStatus.Name = "theResidentStatus";
            this.theResidentStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theResidentStatus.Properties.NullText = "";
            this.theResidentStatus.Properties.PopupFormSize = new System.Drawing.Size(400, 180);
            this.theResidentStatus.Properties.View = this.theViewOfResidentStatus;
            this.theResidentStatus.Size = new System.Drawing.Size(212, 20);
            this.theResidentStatus.TabIndex = 21;
            // 
            // theViewOfResidentStatus
            // 
            this.theViewOfResidentStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfResidentStatus_Key,
            this.theColOfResidentStatus_Value});
            this.theViewOfResidentStatus.DetailHeight = 200;
            this.theViewOfResidentStatus.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfResidentStatus.Name = "theViewOfResidentStatus";
            this.theViewOfResidentStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfResidentStatus.OptionsView.ShowColumnHeaders = false;
            this.theViewOfResidentStatus.OptionsView.ShowGroupPanel = false;
            this.theViewOfResidentStatus.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theViewOfResidentStatus.OptionsView.ShowIndicator = false;
            // 
            // theColOfResidentStatus_Key
            // 
            this.theColOfResidentStatus_Key.Caption = "ID";
            this.theColOfResidentStatus_Key.FieldName = "Key";
            this.theColOfResidentStatus_Key.Name = "theColOfResidentStatus_Key";
            // 
            // theColOfResidentStatus_Value
            // 
            this.theColOfResidentStatus_Value.Caption = "Наименование";
            this.theColOfResidentStatus_Value.FieldName = "Value";
            this.theColOfResidentStatus_Value.Name = "theColOfResidentStatus_Value";
            this.theColOfResidentStatus_Value.Visible = true;
            this.theColOfResidentStatus_Value.VisibleIndex = 0;
            // 
            // theCitizenship
            // 
            this.theCitizenship.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RCitizenshipCountryId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theCitizenship.Location = new System.Drawing.Point(199, 313);
            this.theCitizenship.Margin = new System.Windows.Forms.Padding(1);
            this.theCitizenship.Name = "theCitizenship";
            this.theCitizenship.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCitizenship.Properties.NullText = "";
            this.theCitizenship.Properties.ShowClearButton = false;
            this.theCitizenship.Properties.ShowFooter = false;
            this.theCitizenship.Properties.View = this.theViewOfCitizenship;
            this.theCitizenship.Size = new System.Drawing.Size(212, 20);
            this.theCitizenship.TabIndex = 20;
            // 
            // theViewOfCitizenship
            // 
            this.theViewOfCitizenship.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCitizenship_Id,
            this.theColOfCitizenship_ShortName});
            this.theViewOfCitizenship.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfCitizenship.Name = "theViewOfCitizenship";
            this.theViewOfCitizenship.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfCitizenship.OptionsView.ShowColumnHeaders = false;
            this.theViewOfCitizenship.OptionsView.ShowGroupPanel = false;
            this.theViewOfCitizenship.OptionsView.ShowIndicator = false;
            // 
            // theColOfCitizenship_Id
            // 
            this.theColOfCitizenship_Id.Caption = "Id";
            this.theColOfCitizenship_Id.FieldName = "Id";
            this.theColOfCitizenship_Id.Name = "theColOfCitizenship_Id";
            // 
            // theColOfCitizenship_ShortName
            // 
            this.theColOfCitizenship_ShortName.Caption = "ShortName";
            this.theColOfCitizenship_ShortName.FieldName = "ShortName";
            this.theColOfCitizenship_ShortName.Name = "theColOfCitizenship_ShortName";
            this.theColOfCitizenship_ShortName.Visible = true;
            this.theColOfCitizenship_ShortName.VisibleIndex = 0;
            // 
            // thePaspOrg
            // 
            this.thePaspOrg.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RPaspIssueOrg", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePaspOrg.Location = new System.Drawing.Point(199, 291);
            this.thePaspOrg.Margin = new System.Windows.Forms.Padding(1);
            this.thePaspOrg.Name = "thePaspOrg";
            this.thePaspOrg.Size = new System.Drawing.Size(212, 20);
            this.thePaspOrg.TabIndex = 19;
            // 
            // thePaspDate
            // 
            this.thePaspDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RPaspIssueDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePaspDate.EditValue = null;
            this.thePaspDate.Location = new System.Drawing.Point(199, 269);
            this.thePaspDate.Margin = new System.Windows.Forms.Padding(1);
            this.thePaspDate.Name = "thePaspDate";
            this.thePaspDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.thePaspDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.thePaspDate.Size = new System.Drawing.Size(103, 20);
            this.thePaspDate.TabIndex = 18;
            // 
            // thePaspNumber
            // 
            this.thePaspNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RPaspNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePaspNumber.Location = new System.Drawing.Point(199, 247);
            this.thePaspNumber.Margin = new System.Windows.Forms.Padding(1);
            this.thePaspNumber.Name = "thePaspNumber";
            this.thePaspNumber.Size = new System.Drawing.Size(212, 20);
            this.thePaspNumber.TabIndex = 17;
            // 
            // thePaspSeries
            // 
            this.thePaspSeries.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RPaspSeries", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePaspSeries.Location = new System.Drawing.Point(199, 225);
            this.thePaspSeries.Margin = new System.Windows.Forms.Padding(1);
            this.thePaspSeries.Name = "thePaspSeries";
            this.thePaspSeries.Size = new System.Drawing.Size(212, 20);
            this.thePaspSeries.TabIndex = 16;
            // 
            // thePaspType
            // 
            this.thePaspType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RPassportTypeId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePaspType.EditValue = "";
            this.thePaspType.Location = new System.Drawing.Point(199, 203);
            this.thePaspType.Margin = new System.Windows.Forms.Padding(1);
            this.thePaspType.Name = "thePaspType";
            this.thePaspType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.thePaspType.Properties.NullText = "";
            this.thePaspType.Properties.ShowClearButton = false;
            this.thePaspType.Properties.ShowFooter = false;
            this.thePaspType.Properties.View = this.theViewOfCertificateType;
            this.thePaspType.Size = new System.Drawing.Size(212, 20);
            this.thePaspType.TabIndex = 15;
            // 
            // theViewOfCertificateType
            // 
            this.theViewOfCertificateType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCertificateType_Id,
            this.theColOfCertificateType_Name});
            this.theViewOfCertificateType.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfCertificateType.Name = "theViewOfCertificateType";
            this.theViewOfCertificateType.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfCertificateType.OptionsView.ShowColumnHeaders = false;
            this.theViewOfCertificateType.OptionsView.ShowGroupPanel = false;
            this.theViewOfCertificateType.OptionsView.ShowIndicator = false;
            // 
            // theColOfCertificateType_Id
            // 
            this.theColOfCertificateType_Id.Caption = "gridColumn1";
            this.theColOfCertificateType_Id.FieldName = "Id";
            this.theColOfCertificateType_Id.Name = "theColOfCertificateType_Id";
            // 
            // theColOfCertificateType_Name
            // 
            this.theColOfCertificateType_Name.Caption = "gridColumn2";
            this.theColOfCertificateType_Name.FieldName = "Name";
            this.theColOfCertificateType_Name.Name = "theColOfCertificateType_Name";
            this.theColOfCertificateType_Name.Visible = true;
            this.theColOfCertificateType_Name.VisibleIndex = 0;
            // 
            // theForeignInn
            // 
            this.theForeignInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RForeignInn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theForeignInn.Location = new System.Drawing.Point(199, 159);
            this.theForeignInn.Margin = new System.Windows.Forms.Padding(1);
            this.theForeignInn.Name = "theForeignInn";
            this.theForeignInn.Size = new System.Drawing.Size(212, 20);
            this.theForeignInn.TabIndex = 14;
            // 
            // theInn
            // 
            this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RInn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theInn.Location = new System.Drawing.Point(199, 137);
            this.theInn.Margin = new System.Windows.Forms.Padding(1);
            this.theInn.Name = "theInn";
            this.theInn.Size = new System.Drawing.Size(212, 20);
            this.theInn.TabIndex = 13;
            // 
            // theSnils
            // 
            this.theSnils.CausesValidation = false;
            this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RSnils", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theSnils.Location = new System.Drawing.Point(199, 115);
            this.theSnils.Margin = new System.Windows.Forms.Padding(1);
            this.theSnils.Name = "theSnils";
            this.theSnils.Size = new System.Drawing.Size(212, 20);
            this.theSnils.TabIndex = 12;
            // 
            // theTabNumber
            // 
            this.theTabNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RTabNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theTabNumber.Location = new System.Drawing.Point(199, 181);
            this.theTabNumber.Margin = new System.Windows.Forms.Padding(1);
            this.theTabNumber.Name = "theTabNumber";
            this.theTabNumber.Size = new System.Drawing.Size(212, 20);
            this.theTabNumber.TabIndex = 11;
            // 
            // theBirthDate
            // 
            this.theBirthDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RBirthDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theBirthDate.EditValue = null;
            this.theBirthDate.Location = new System.Drawing.Point(199, 93);
            this.theBirthDate.Margin = new System.Windows.Forms.Padding(1);
            this.theBirthDate.Name = "theBirthDate";
            this.theBirthDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theBirthDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theBirthDate.Size = new System.Drawing.Size(103, 20);
            this.theBirthDate.TabIndex = 10;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(7, 74);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(188, 13);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = "Отчество:";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(7, 52);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(188, 13);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "Имя:";
            // 
            // thePatronymic
            // 
            this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RPatronymic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePatronymic.Location = new System.Drawing.Point(199, 71);
            this.thePatronymic.Margin = new System.Windows.Forms.Padding(1);
            this.thePatronymic.Name = "thePatronymic";
            this.thePatronymic.Size = new System.Drawing.Size(212, 20);
            this.thePatronymic.TabIndex = 5;
            // 
            // theName
            // 
            this.theName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theName.Location = new System.Drawing.Point(199, 49);
            this.theName.Margin = new System.Windows.Forms.Padding(1);
            this.theName.Name = "theName";
            this.theName.Size = new System.Drawing.Size(212, 20);
            this.theName.TabIndex = 4;
            // 
            // theSurname
            // 
            this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "RSurname", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theSurname.Location = new System.Drawing.Point(199, 27);
            this.theSurname.Margin = new System.Windows.Forms.Padding(1);
            this.theSurname.Name = "theSurname";
            this.theSurname.Size = new System.Drawing.Size(212, 20);
            this.theSurname.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(7, 30);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(188, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Фамилия:";
            // 
            // MergeGroupForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(1479, 818);
            this.Controls.Add(this.theScrollBox);
            this.Controls.Add(this.theBottomPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "MergeGroupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Группа записей с совпадающими данными";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            this.theScrollBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theDataFrame)).EndInit();
            this.theDataFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceDistrict.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthPlaceType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfBirthPlaceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theForeignAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theForeignCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfForeignCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theActualAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsActualAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRegAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDismissDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDismissDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theResidentStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfResidentStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePaspOrg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePaspDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePaspDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePaspNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePaspSeries.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePaspType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCertificateType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theForeignInn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTabNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
