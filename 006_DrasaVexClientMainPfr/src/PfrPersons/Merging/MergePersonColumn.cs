/*
 * Shows one person record as a read-only column of DevExpress editors inside a merge form, with a
 * "<<" button beside each field and one "copy all" button. SetItem stores the parent form and the
 * item, then fills every editor from the item's HPerson. Until SetItem runs, the copy buttons do
 * nothing because the parent form is still null. After that, each button sends a field identifier
 * together with this column's item to the parent's OnCopyField, or the item alone to OnCopyAll.
 * The exclusion checkbox starts from the item's ExcludeFromMerging and is exposed through
 * ExcludeFromMerge; this control writes nothing back to the item.
 */
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Merging
{
    /// <summary>
    /// The parent form holds several of these columns side by side, one per candidate item, and
    /// passes each one its own MergeItem.
    /// </summary>
    public class MergePersonColumn : DevExpress.XtraEditors.XtraUserControl
    {
        public MergePersonColumn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stays null until SetItem is called, and the copy handlers check it before calling the
        /// parent.
        /// </summary>
        private MergeGroupForm fParentForm;
        /// <summary>
        /// This reference is passed back to the parent on every copy, so the parent can tell which
        /// column the click came from.
        /// </summary>
        private MergeItem fItem;

        /// <summary>
        /// Can be called again to show another item, which is why FillFields clears fields that are
        /// missing. aItem and its HPerson must be non-null, because FillFields dereferences them
        /// without checks.
        /// </summary>
        internal void SetItem(MergeItem aItem, MergeGroupForm aParent)
        {
            fParentForm = aParent;
            fItem = aItem;
            FillFields(fItem);

            // Runs after FillFields, so any handler on the checkbox sees the item and its editors
            // already filled.
            theExcludeFromMerge.Checked = fItem.ExcludeFromMerging;
        }

        /// <summary>
        /// Returns the reference given to SetItem, or null before SetItem has run.
        /// </summary>
        internal MergeItem GetItem()
        {
            return fItem;
        }

        /// <summary>
        /// Reads and writes the checkbox directly. The value is not copied into
        /// fItem.ExcludeFromMerging, so callers must read it here.
        /// </summary>
        internal bool ExcludeFromMerge
        {
            get { return theExcludeFromMerge.Checked; }
            set { theExcludeFromMerge.Checked = value; }
        }

        /// <summary>
        /// Sets the control to the group frame's designer size (306x718), which is slightly smaller
        /// than the control's own designer size (310x729).
        /// </summary>
        internal void SetDefaultSize()
        {
            Size = theDataFrame.Size;
        }

        /// <summary>
        /// Copies plain strings as they are. Dates are formatted with StableToString. Enums are
        /// turned into Russian display labels, and country and passport-type IDs are looked up by
        /// name in their dictionaries.
        /// </summary>
        private void FillFields(MergeItem aItem)
        {
            theSurname.EditValue = aItem.HPerson.Surname;
            theName.EditValue = aItem.HPerson.Name;
            thePatronymic.EditValue = aItem.HPerson.Patronymic;
            theTabNumber.EditValue = aItem.HPerson.TabNumber;
            theSnils.EditValue = aItem.HPerson.Snils;
            theInn.EditValue = aItem.HPerson.Inn;
            theForeignInn.EditValue = aItem.HPerson.ForeignInn;
            theDismissDate.EditValue = aItem.HPerson.DismissDate.StableToString();
            theBirthDate.EditValue = aItem.HPerson.BirthDate.StableToString();
            // The arguments pair each enum value with its label and end with null. For example,
            // PfrBirthPlaceType.NonStandard shows "Особое", and an unlisted value leaves the
            // editor empty.
            theBirthPlaceType.EditValue = Stuff.SwitchConvert<PfrBirthPlaceType, string>(aItem.HPerson.BirthPlaceType,
                PfrBirthPlaceType.Standard, "Стандартное",
                PfrBirthPlaceType.NonStandard, "Особое",
                null);
            theBirthPlaceCountry.EditValue = aItem.HPerson.BirthCountry;
            theBirthPlaceRegion.EditValue = aItem.HPerson.BirthRegion;
            theBirthPlaceDistrict.EditValue = aItem.HPerson.BirthDistrict;
            theBirthPlaceCity.EditValue = aItem.HPerson.BirthCity;
            theGender.EditValue = Stuff.SwitchConvert<BioGender, string>(aItem.HPerson.Gender,
                BioGender.Male, "мужской",
                BioGender.Female, "женский",
                null);
            // CitizenshipCountryId is shown as a country name from CountriesDict, not as a raw ID.
            // ForeignCountryId below is handled the same way.
            theCitizenship.EditValue = CountriesDict.GetNameByID(aItem.HPerson.CitizenshipCountryId);
            theIsActualAddress.EditValue = aItem.HPerson.IsActualAddress;
            thePhone.EditValue = aItem.HPerson.HomePhone;
            // ResidentStatus is wrapped in a nullable to match the other calls. Each label starts
            // with its status code, 1 through 9 and then 0, so the digit can be read directly in
            // the editor.
            theResidentStatus.EditValue = Stuff.SwitchConvert<PfrResidentStatus, string>(new PfrResidentStatus?(aItem.HPerson.ResidentStatus),
                PfrResidentStatus.Resident, "1: резидент",
                PfrResidentStatus.NonResident, "2: нерезидент",
                PfrResidentStatus.NRSpecialist, "3: нерезидент - высококвалифицированный специалист",
                PfrResidentStatus.NRAssistant, "4: нерезидент - участник программы содействия",
                PfrResidentStatus.NRRefugee, "5: нерезидент - беженец",
                PfrResidentStatus.Patent, "6: иностранный гражданин, работающий по патенту",
                PfrResidentStatus.ResSpecialist, "7: резидент - высококвалифицированный специалист",
                PfrResidentStatus.Remote, "8: нерезидент – дистанционный работник / работы в сети Интернет",
                PfrResidentStatus.NREaes, "9: нерезидент – гражданин ЕАЭС",
                PfrResidentStatus.ForAgent, "0: иностранный агент",
                null);

            theForeignCountry.EditValue = CountriesDict.GetNameByID(aItem.HPerson.ForeignCountryId);
            theForeignAddress.EditValue = aItem.HPerson.ForeignAddress;
            // Passport data is optional. Without the else branch, reusing the column for a person
            // with no passport would leave the previous person's passport values on screen.
            if (aItem.HPerson.Passport != null)
            {
                thePaspType.EditValue = PassportTypesDict.GetNameByID(aItem.HPerson.Passport.PassportTypeId);
                thePaspSeries.EditValue = aItem.HPerson.Passport.Series;
                thePaspNumber.EditValue = aItem.HPerson.Passport.Number;
                thePaspDate.EditValue = aItem.HPerson.Passport.IssueDate.StableToString();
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
            // Both addresses go into multi-line memo editors as text from FineAddressString. A
            // missing address clears the editor instead of throwing.
            theRegAddress.EditValue = (aItem.HPerson.RegAddress != null) ? aItem.HPerson.RegAddress.FineAddressString() : null;
            theActualAddress.EditValue = (aItem.HPerson.ActualAddress != null) ? aItem.HPerson.ActualAddress.FineAddressString() : null;
        }

        /// <summary>
        /// Shared by all per-field buttons. It forwards only the field identifier and this column's
        /// item, and the parent decides what copying means.
        /// </summary>
        private void CopyPressed(EnMergeField aField)
        {
            if (fParentForm != null)
                fParentForm.OnCopyField(aField, fItem);
        }

        /// <summary>
        /// Each handler maps its button to one EnMergeField. Some names differ, such as
        /// theCopyCitizenship to CitizenshipCountry and theCopyBirthPlaceCity to BirthCity, so
        /// check the enum value rather than the button name.
        /// </summary>
        private void theCopySurname_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.Surname);
        }
        private void theCopyName_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.Name);
        }

        private void theCopyPatronymic_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.Patronymic);
        }
        private void theCopyBirthDate_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.BirthDate);
        }
        private void theCopySnils_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.Snils);
        }

        private void theCopyInn_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.Inn);
        }
        private void theCopyForeignInn_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.ForeignInn);
        }
        private void theCopyTabNumber_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.TabNumber);
        }
        private void theCopyPaspType_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.PaspType);
        }
        private void theCopyPaspSeries_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.PaspSeries);
        }
        private void theCopyPaspNumber_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.PaspNumber);
        }
        private void theCopyPaspDate_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.PaspDate);
        }
        private void theCopyPaspOrg_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.PaspOrg);
        }
        private void theCopyCitizenship_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.CitizenshipCountry);
        }
        private void theCopyResidentStatus_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.ResidentStatus);
        }
        private void theCopyGender_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.Gender);
        }
        private void theCopyDismissDate_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.DismissDate);
        }
        private void theCopyPhone_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.Phone);
        }
        private void theCopyRegAddress_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.RegAddress);
        }
        private void theCopyIsActualAddress_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.IsActualAddress);
        }
        private void theCopyActualAddress_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.ActualAddress);
        }
        private void theCopyForeignCountry_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.ForeignCountry);
        }
        private void theCopyForeignAddress_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.ForeignAddress);
        }
        private void theCopyBirthPlaceType_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.BirthPlaceType);
        }
        private void theCopyBirthPlaceCity_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.BirthCity);
        }
        private void theCopyBirthPlaceDistrict_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.BirthDistrict);
        }
        private void theCopyBirthPlaceRegion_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.BirthRegion);
        }
        private void theCopyBirthPlaceCountry_Click(object sender, EventArgs e)
        {
            CopyPressed(EnMergeField.BirthCountry);
        }

        /// <summary>
        /// Uses the same null guard as CopyPressed, but calls OnCopyAll with the item alone and no
        /// field.
        /// </summary>
        private void theCopyAll_Click(object sender, EventArgs e)
        {
            if (fParentForm != null)
                fParentForm.OnCopyAll(fItem);
        }

        private void theExcludeFromMerge_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes the container only when disposing is true and one exists. The base call then
        /// disposes the child controls.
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
        /// Builds a fixed layout: the "&lt;&lt;" buttons sit at x=5 and the read-only editors at
        /// x=75, mostly 22 pixels apart (27, 49, 71 and so on). The two address memos are 55 pixels
        /// tall. Each button's Click is wired here to its handler, so renaming a handler requires
        /// changing its wiring too. BeginInit and EndInit bracket the property setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.theDataFrame = new DevExpress.XtraEditors.GroupControl();
            this.theCopyBirthPlaceCountry = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyBirthPlaceRegion = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyBirthPlaceDistrict = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyBirthPlaceCity = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyBirthPlaceType = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyForeignAddress = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyForeignCountry = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyActualAddress = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyIsActualAddress = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyRegAddress = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyPhone = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyDismissDate = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyGender = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyResidentStatus = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyCitizenship = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyPaspOrg = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyPaspDate = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyPaspNumber = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyPaspSeries = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyPaspType = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyTabNumber = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyForeignInn = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyInn = new DevExpress.XtraEditors.SimpleButton();
            this.theCopySnils = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyBirthDate = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyPatronymic = new DevExpress.XtraEditors.SimpleButton();
            this.theCopyName = new DevExpress.XtraEditors.SimpleButton();
            this.theCopySurname = new DevExpress.XtraEditors.SimpleButton();
            this.theExcludeFromMerge = new DevExpress.XtraEditors.CheckEdit();
            this.theCopyAll = new DevExpress.XtraEditors.SimpleButton();
            this.theBirthPlaceType = new DevExpress.XtraEditors.TextEdit();
            this.theForeignCountry = new DevExpress.XtraEditors.TextEdit();
            this.theGender = new DevExpress.XtraEditors.TextEdit();
            this.theResidentStatus = new DevExpress.XtraEditors.TextEdit();
            this.theCitizenship = new DevExpress.XtraEditors.TextEdit();
            this.thePaspType = new DevExpress.XtraEditors.TextEdit();
            this.theBirthPlaceCountry = new DevExpress.XtraEditors.TextEdit();
            this.theBirthPlaceRegion = new DevExpress.XtraEditors.TextEdit();
            this.theBirthPlaceDistrict = new DevExpress.XtraEditors.TextEdit();
            this.theBirthPlaceCity = new DevExpress.XtraEditors.TextEdit();
            this.theForeignAddress = new DevExpress.XtraEditors.TextEdit();
            this.theActualAddress = new DevExpress.XtraEditors.MemoEdit();
            this.theIsActualAddress = new DevExpress.XtraEditors.CheckEdit();
            this.theRegAddress = new DevExpress.XtraEditors.MemoEdit();
            this.thePhone = new DevExpress.XtraEditors.TextEdit();
            this.theDismissDate = new DevExpress.XtraEditors.TextEdit();
            this.thePaspOrg = new DevExpress.XtraEditors.TextEdit();
            this.thePaspDate = new DevExpress.XtraEditors.TextEdit();
            this.thePaspNumber = new DevExpress.XtraEditors.TextEdit();
            this.thePaspSeries = new DevExpress.XtraEditors.TextEdit();
            this.theForeignInn = new DevExpress.XtraEditors.TextEdit();
            this.theInn = new DevExpress.XtraEditors.TextEdit();
            this.theSnils = new DevExpress.XtraEditors.TextEdit();
            this.theTabNumber = new DevExpress.XtraEditors.TextEdit();
            this.theBirthDate = new DevExpress.XtraEditors.TextEdit();
            this.thePatronymic = new DevExpress.XtraEditors.TextEdit();
            this.theName = new DevExpress.XtraEditors.TextEdit();
            this.theSurname = new DevExpress.XtraEditors.TextEdit();
            ((ISupportInitialize)(this.theDataFrame)).BeginInit();
            this.theDataFrame.SuspendLayout();
            ((ISupportInitialize)(this.theExcludeFromMerge.Properties)).BeginInit();
            ((ISupportInitialize)(this.theBirthPlaceType.Properties)).BeginInit();
            ((ISupportInitialize)(this.theForeignCountry.Properties)).BeginInit();
            ((ISupportInitialize)(this.theGender.Properties)).BeginInit();
            ((ISupportInitialize)(this.theResidentStatus.Properties)).BeginInit();
            ((ISupportInitialize)(this.theCitizenship.Properties)).BeginInit();
            ((ISupportInitialize)(this.thePaspType.Properties)).BeginInit();
            ((ISupportInitialize)(this.theBirthPlaceCountry.Properties)).BeginInit();
            ((ISupportInitialize)(this.theBirthPlaceRegion.Properties)).BeginInit();
            ((ISupportInitialize)(this.theBirthPlaceDistrict.Properties)).BeginInit();
            ((ISupportInitialize)(this.theBirthPlaceCity.Properties)).BeginInit();
            ((ISupportInitialize)(this.theForeignAddress.Properties)).BeginInit();
            ((ISupportInitialize)(this.theActualAddress.Properties)).BeginInit();
            ((ISupportInitialize)(this.theIsActualAddress.Properties)).BeginInit();
            ((ISupportInitialize)(this.theRegAddress.Properties)).BeginInit();
            ((ISupportInitialize)(this.thePhone.Properties)).BeginInit();
            ((ISupportInitialize)(this.theDismissDate.Properties)).BeginInit();
            ((ISupportInitialize)(this.thePaspOrg.Properties)).BeginInit();
            ((ISupportInitialize)(this.thePaspDate.Properties)).BeginInit();
            ((ISupportInitialize)(this.thePaspNumber.Properties)).BeginInit();
            ((ISupportInitialize)(this.thePaspSeries.Properties)).BeginInit();
            ((ISupportInitialize)(this.theForeignInn.Properties)).BeginInit();
            ((ISupportInitialize)(this.theInn.Properties)).BeginInit();
            ((ISupportInitialize)(this.theSnils.Properties)).BeginInit();
            ((ISupportInitialize)(this.theTabNumber.Properties)).BeginInit();
            ((ISupportInitialize)(this.theBirthDate.Properties)).BeginInit();
            ((ISupportInitialize)(this.thePatronymic.Properties)).BeginInit();
            ((ISupportInitialize)(this.theName.Properties)).BeginInit();
            ((ISupportInitialize)(this.theSurname.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theDataFrame
            // 
            this.theDataFrame.Controls.Add(this.theCopyBirthPlaceCountry);
            this.theDataFrame.Controls.Add(this.theCopyBirthPlaceRegion);
            this.theDataFrame.Controls.Add(this.theCopyBirthPlaceDistrict);
            this.theDataFrame.Controls.Add(this.theCopyBirthPlaceCity);
            this.theDataFrame.Controls.Add(this.theCopyBirthPlaceType);
            this.theDataFrame.Controls.Add(this.theCopyForeignAddress);
            this.theDataFrame.Controls.Add(this.theCopyForeignCountry);
            this.theDataFrame.Controls.Add(this.theCopyActualAddress);
            this.theDataFrame.Controls.Add(this.theCopyIsActualAddress);
            this.theDataFrame.Controls.Add(this.theCopyRegAddress);
            this.theDataFrame.Controls.Add(this.theCopyPhone);
            this.theDataFrame.Controls.Add(this.theCopyDismissDate);
            this.theDataFrame.Controls.Add(this.theCopyGender);
            this.theDataFrame.Controls.Add(this.theCopyResidentStatus);
            this.theDataFrame.Controls.Add(this.theCopyCitizenship);
            this.theDataFrame.Controls.Add(this.theCopyPaspOrg);
            this.theDataFrame.Controls.Add(this.theCopyPaspDate);
            this.theDataFrame.Controls.Add(this.theCopyPaspNumber);
            this.theDataFrame.Controls.Add(this.theCopyPaspSeries);
            this.theDataFrame.Controls.Add(this.theCopyPaspType);
            this.theDataFrame.Controls.Add(this.theCopyTabNumber);
            this.theDataFrame.Controls.Add(this.theCopyForeignInn);
            this.theDataFrame.Controls.Add(this.theCopyInn);
            this.theDataFrame.Controls.Add(this.theCopySnils);
            this.theDataFrame.Controls.Add(this.theCopyBirthDate);
            this.theDataFrame.Controls.Add(this.theCopyPatronymic);
            this.theDataFrame.Controls.Add(this.theCopyName);
            this.theDataFrame.Controls.Add(this.theCopySurname);
            this.theDataFrame.Controls.Add(this.theExcludeFromMerge);
            this.theDataFrame.Controls.Add(this.theCopyAll);
            this.theDataFrame.Controls.Add(this.theBirthPlaceType);
            this.theDataFrame.Controls.Add(this.theForeignCountry);
            this.theDataFrame.Controls.Add(this.theGender);
            this.theDataFrame.Controls.Add(this.theResidentStatus);
            this.theDataFrame.Controls.Add(this.theCitizenship);
            this.theDataFrame.Controls.Add(this.thePaspType);
            this.theDataFrame.Controls.Add(this.theBirthPlaceCountry);
            this.theDataFrame.Controls.Add(this.theBirthPlaceRegion);
            this.theDataFrame.Controls.Add(this.theBirthPlaceDistrict);
            this.theDataFrame.Controls.Add(this.theBirthPlaceCity);
            this.theDataFrame.Controls.Add(this.theForeignAddress);
            this.theDataFrame.Controls.Add(this.theActualAddress);
            this.theDataFrame.Controls.Add(this.theIsActualAddress);
            this.theDataFrame.Controls.Add(this.theRegAddress);
            this.theDataFrame.Controls.Add(this.thePhone);
            this.theDataFrame.Controls.Add(this.theDismissDate);
            this.theDataFrame.Controls.Add(this.thePaspOrg);
            this.theDataFrame.Controls.Add(this.thePaspDate);
            this.theDataFrame.Controls.Add(this.thePaspNumber);
            this.theDataFrame.Controls.Add(this.thePaspSeries);
            this.theDataFrame.Controls.Add(this.theForeignInn);
            this.theDataFrame.Controls.Add(this.theInn);
            this.theDataFrame.Controls.Add(this.theSnils);
            this.theDataFrame.Controls.Add(this.theTabNumber);
            this.theDataFrame.Controls.Add(this.theBirthDate);
            this.theDataFrame.Controls.Add(this.thePatronymic);
            this.theDataFrame.Controls.Add(this.theName);
            this.theDataFrame.Controls.Add(this.theSurname);
            this.theDataFrame.Location = new Point(0, 0);
            this.theDataFrame.Name = "theDataFrame";
            this.theDataFrame.Size = new Size(306, 718);
            this.theDataFrame.TabIndex = 5;
            // 
            // theCopyBirthPlaceCountry
            // 
            this.theCopyBirthPlaceCountry.Location = new Point(5, 690);
            this.theCopyBirthPlaceCountry.Name = "theCopyBirthPlaceCountry";
            this.theCopyBirthPlaceCountry.Size = new Size(55, 21);
            this.theCopyBirthPlaceCountry.TabIndex = 70;
            this.theCopyBirthPlaceCountry.Text = "<<";
            this.theCopyBirthPlaceCountry.Click += new EventHandler(this.theCopyBirthPlaceCountry_Click);
            // 
            // theCopyBirthPlaceRegion
            // 
            this.theCopyBirthPlaceRegion.Location = new Point(5, 668);
            this.theCopyBirthPlaceRegion.Name = "theCopyBirthPlaceRegion";
            this.theCopyBirthPlaceRegion.Size = new Size(55, 21);
            this.theCopyBirthPlaceRegion.TabIndex = 69;
            this.theCopyBirthPlaceRegion.Text = "<<";
            this.theCopyBirthPlaceRegion.Click += new EventHandler(this.theCopyBirthPlaceRegion_Click);
            // 
            // theCopyBirthPlaceDistrict
            // 
            this.theCopyBirthPlaceDistrict.Location = new Point(5, 646);
            this.theCopyBirthPlaceDistrict.Name = "theCopyBirthPlaceDistrict";
            this.theCopyBirthPlaceDistrict.Size = new Size(55, 21);
            this.theCopyBirthPlaceDistrict.TabIndex = 68;
            this.theCopyBirthPlaceDistrict.Text = "<<";
            this.theCopyBirthPlaceDistrict.Click += new EventHandler(this.theCopyBirthPlaceDistrict_Click);
            // 
            // theCopyBirthPlaceCity
            // 
            this.theCopyBirthPlaceCity.Location = new Point(5, 624);
            this.theCopyBirthPlaceCity.Name = "theCopyBirthPlaceCity";
            this.theCopyBirthPlaceCity.Size = new Size(55, 21);
            this.theCopyBirthPlaceCity.TabIndex = 67;
            this.theCopyBirthPlaceCity.Text = "<<";
            this.theCopyBirthPlaceCity.Click += new EventHandler(this.theCopyBirthPlaceCity_Click);
            // 
            // theCopyBirthPlaceType
            // 
            this.theCopyBirthPlaceType.Location = new Point(5, 602);
            this.theCopyBirthPlaceType.Name = "theCopyBirthPlaceType";
            this.theCopyBirthPlaceType.Size = new Size(55, 21);
            this.theCopyBirthPlaceType.TabIndex = 66;
            this.theCopyBirthPlaceType.Text = "<<";
            this.theCopyBirthPlaceType.Click += new EventHandler(this.theCopyBirthPlaceType_Click);
            // 
            // theCopyForeignAddress
            // 
            this.theCopyForeignAddress.Location = new Point(5, 580);
            this.theCopyForeignAddress.Name = "theCopyForeignAddress";
            this.theCopyForeignAddress.Size = new Size(55, 21);
            this.theCopyForeignAddress.TabIndex = 65;
            this.theCopyForeignAddress.Text = "<<";
            this.theCopyForeignAddress.Click += new EventHandler(this.theCopyForeignAddress_Click);
            // 
            // theCopyForeignCountry
            // 
            this.theCopyForeignCountry.Location = new Point(5, 558);
            this.theCopyForeignCountry.Name = "theCopyForeignCountry";
            this.theCopyForeignCountry.Size = new Size(55, 21);
            this.theCopyForeignCountry.TabIndex = 64;
            this.theCopyForeignCountry.Text = "<<";
            this.theCopyForeignCountry.Click += new EventHandler(this.theCopyForeignCountry_Click);
            // 
            // theCopyActualAddress
            // 
            this.theCopyActualAddress.Location = new Point(5, 507);
            this.theCopyActualAddress.Name = "theCopyActualAddress";
            this.theCopyActualAddress.Size = new Size(55, 21);
            this.theCopyActualAddress.TabIndex = 63;
            this.theCopyActualAddress.Text = "<<";
            this.theCopyActualAddress.Click += new EventHandler(this.theCopyActualAddress_Click);
            // 
            // theCopyIsActualAddress
            // 
            this.theCopyIsActualAddress.Location = new Point(5, 480);
            this.theCopyIsActualAddress.Name = "theCopyIsActualAddress";
            this.theCopyIsActualAddress.Size = new Size(55, 21);
            this.theCopyIsActualAddress.TabIndex = 62;
            this.theCopyIsActualAddress.Text = "<<";
            this.theCopyIsActualAddress.Click += new EventHandler(this.theCopyIsActualAddress_Click);
            // 
            // theCopyRegAddress
            // 
            this.theCopyRegAddress.Location = new Point(5, 427);
            this.theCopyRegAddress.Name = "theCopyRegAddress";
            this.theCopyRegAddress.Size = new Size(55, 21);
            this.theCopyRegAddress.TabIndex = 61;
            this.theCopyRegAddress.Text = "<<";
            this.theCopyRegAddress.Click += new EventHandler(this.theCopyRegAddress_Click);
            // 
            // theCopyPhone
            // 
            this.theCopyPhone.Location = new Point(5, 400);
            this.theCopyPhone.Name = "theCopyPhone";
            this.theCopyPhone.Size = new Size(55, 21);
            this.theCopyPhone.TabIndex = 60;
            this.theCopyPhone.Text = "<<";
            this.theCopyPhone.Click += new EventHandler(this.theCopyPhone_Click);
            // 
            // theCopyDismissDate
            // 
            this.theCopyDismissDate.Location = new Point(5, 378);
            this.theCopyDismissDate.Name = "theCopyDismissDate";
            this.theCopyDismissDate.Size = new Size(55, 21);
            this.theCopyDismissDate.TabIndex = 59;
            this.theCopyDismissDate.Text = "<<";
            this.theCopyDismissDate.Click += new EventHandler(this.theCopyDismissDate_Click);
            // 
            // theCopyGender
            // 
            this.theCopyGender.Location = new Point(5, 356);
            this.theCopyGender.Name = "theCopyGender";
            this.theCopyGender.Size = new Size(55, 21);
            this.theCopyGender.TabIndex = 58;
            this.theCopyGender.Text = "<<";
            this.theCopyGender.Click += new EventHandler(this.theCopyGender_Click);
            // 
            // theCopyResidentStatus
            // 
            this.theCopyResidentStatus.Location = new Point(5, 334);
            this.theCopyResidentStatus.Name = "theCopyResidentStatus";
            this.theCopyResidentStatus.Size = new Size(55, 21);
            this.theCopyResidentStatus.TabIndex = 57;
            this.theCopyResidentStatus.Text = "<<";
            this.theCopyResidentStatus.Click += new EventHandler(this.theCopyResidentStatus_Click);
            // 
            // theCopyCitizenship
            // 
            this.theCopyCitizenship.Location = new Point(5, 312);
            this.theCopyCitizenship.Name = "theCopyCitizenship";
            this.theCopyCitizenship.Size = new Size(55, 21);
            this.theCopyCitizenship.TabIndex = 56;
            this.theCopyCitizenship.Text = "<<";
            this.theCopyCitizenship.Click += new EventHandler(this.theCopyCitizenship_Click);
            // 
            // theCopyPaspOrg
            // 
            this.theCopyPaspOrg.Location = new Point(5, 290);
            this.theCopyPaspOrg.Name = "theCopyPaspOrg";
            this.theCopyPaspOrg.Size = new Size(55, 21);
            this.theCopyPaspOrg.TabIndex = 55;
            this.theCopyPaspOrg.Text = "<<";
            this.theCopyPaspOrg.Click += new EventHandler(this.theCopyPaspOrg_Click);
            // 
            // theCopyPaspDate
            // 
            this.theCopyPaspDate.Location = new Point(5, 268);
            this.theCopyPaspDate.Name = "theCopyPaspDate";
            this.theCopyPaspDate.Size = new Size(55, 21);
            this.theCopyPaspDate.TabIndex = 54;
            this.theCopyPaspDate.Text = "<<";
            this.theCopyPaspDate.Click += new EventHandler(this.theCopyPaspDate_Click);
            // 
            // theCopyPaspNumber
            // 
            this.theCopyPaspNumber.Location = new Point(5, 246);
            this.theCopyPaspNumber.Name = "theCopyPaspNumber";
            this.theCopyPaspNumber.Size = new Size(55, 21);
            this.theCopyPaspNumber.TabIndex = 53;
            this.theCopyPaspNumber.Text = "<<";
            this.theCopyPaspNumber.Click += new EventHandler(this.theCopyPaspNumber_Click);
            // 
            // theCopyPaspSeries
            // 
            this.theCopyPaspSeries.Location = new Point(5, 224);
            this.theCopyPaspSeries.Name = "theCopyPaspSeries";
            this.theCopyPaspSeries.Size = new Size(55, 21);
            this.theCopyPaspSeries.TabIndex = 52;
            this.theCopyPaspSeries.Text = "<<";
            this.theCopyPaspSeries.Click += new EventHandler(this.theCopyPaspSeries_Click);
            // 
            // theCopyPaspType
            // 
            this.theCopyPaspType.Location = new Point(5, 202);
            this.theCopyPaspType.Name = "theCopyPaspType";
            this.theCopyPaspType.Size = new Size(55, 21);
            this.theCopyPaspType.TabIndex = 51;
            this.theCopyPaspType.Text = "<<";
            this.theCopyPaspType.Click += new EventHandler(this.theCopyPaspType_Click);
            // 
            // theCopyTabNumber
            // 
            this.theCopyTabNumber.Location = new Point(5, 180);
            this.theCopyTabNumber.Name = "theCopyTabNumber";
            this.theCopyTabNumber.Size = new Size(55, 21);
            this.theCopyTabNumber.TabIndex = 50;
            this.theCopyTabNumber.Text = "<<";
            this.theCopyTabNumber.Click += new EventHandler(this.theCopyTabNumber_Click);
            // 
            // theCopyForeignInn
            // 
            this.theCopyForeignInn.Location = new Point(5, 158);
            this.theCopyForeignInn.Name = "theCopyForeignInn";
            this.theCopyForeignInn.Size = new Size(55, 21);
            this.theCopyForeignInn.TabIndex = 49;
            this.theCopyForeignInn.Text = "<<";
            this.theCopyForeignInn.Click += new EventHandler(this.theCopyForeignInn_Click);
            // 
            // theCopyInn
            // 
            this.theCopyInn.Location = new Point(5, 136);
            this.theCopyInn.Name = "theCopyInn";
            this.theCopyInn.Size = new Size(55, 21);
            this.theCopyInn.TabIndex = 48;
            this.theCopyInn.Text = "<<";
            this.theCopyInn.Click += new EventHandler(this.theCopyInn_Click);
            // 
            // theCopySnils
            // 
            this.theCopySnils.Location = new Point(5, 114);
            this.theCopySnils.Name = "theCopySnils";
            this.theCopySnils.Size = new Size(55, 21);
            this.theCopySnils.TabIndex = 47;
            this.theCopySnils.Text = "<<";
            this.theCopySnils.Click += new EventHandler(this.theCopySnils_Click);
            // 
            // theCopyBirthDate
            // 
            this.theCopyBirthDate.Location = new Point(5, 92);
            this.theCopyBirthDate.Name = "theCopyBirthDate";
            this.theCopyBirthDate.Size = new Size(55, 21);
            this.theCopyBirthDate.TabIndex = 46;
            this.theCopyBirthDate.Text = "<<";
            this.theCopyBirthDate.Click += new EventHandler(this.theCopyBirthDate_Click);
            // 
            // theCopyPatronymic
            // 
            this.theCopyPatronymic.Location = new Point(5, 70);
            this.theCopyPatronymic.Name = "theCopyPatronymic";
            this.theCopyPatronymic.Size = new Size(55, 21);
            this.theCopyPatronymic.TabIndex = 45;
            this.theCopyPatronymic.Text = "<<";
            this.theCopyPatronymic.Click += new EventHandler(this.theCopyPatronymic_Click);
            // 
            // theCopyName
            // 
            this.theCopyName.Location = new Point(5, 48);
            this.theCopyName.Name = "theCopyName";
            this.theCopyName.Size = new Size(55, 21);
            this.theCopyName.TabIndex = 44;
            this.theCopyName.Text = "<<";
            this.theCopyName.Click += new EventHandler(this.theCopyName_Click);
            // 
            // theCopySurname
            // 
            this.theCopySurname.Location = new Point(5, 26);
            this.theCopySurname.Name = "theCopySurname";
            this.theCopySurname.Size = new Size(55, 21);
            this.theCopySurname.TabIndex = 43;
            this.theCopySurname.Text = "<<";
            this.theCopySurname.Click += new EventHandler(this.theCopySurname_Click);
            // 
            // theExcludeFromMerge
            // 
            this.theExcludeFromMerge.Location = new Point(141, 1);
            this.theExcludeFromMerge.Name = "theExcludeFromMerge";
            this.theExcludeFromMerge.Properties.Caption = "Исключить из слияния";
            this.theExcludeFromMerge.Size = new Size(151, 19);
            this.theExcludeFromMerge.TabIndex = 42;
            this.theExcludeFromMerge.CheckedChanged += new EventHandler(this.theExcludeFromMerge_CheckedChanged);
            // 
            // theCopyAll
            // 
            this.theCopyAll.Location = new Point(5, 0);
            this.theCopyAll.Name = "theCopyAll";
            this.theCopyAll.Size = new Size(121, 21);
            this.theCopyAll.TabIndex = 41;
            this.theCopyAll.Text = "<< Перенести всё";
            this.theCopyAll.Click += new EventHandler(this.theCopyAll_Click);
            // 
            // theBirthPlaceType
            // 
            this.theBirthPlaceType.Location = new Point(75, 603);
            this.theBirthPlaceType.Margin = new Padding(1);
            this.theBirthPlaceType.Name = "theBirthPlaceType";
            this.theBirthPlaceType.Properties.ReadOnly = true;
            this.theBirthPlaceType.Size = new Size(212, 20);
            this.theBirthPlaceType.TabIndex = 40;
            // 
            // theForeignCountry
            // 
            this.theForeignCountry.Location = new Point(75, 559);
            this.theForeignCountry.Margin = new Padding(1);
            this.theForeignCountry.Name = "theForeignCountry";
            this.theForeignCountry.Properties.ReadOnly = true;
            this.theForeignCountry.Size = new Size(212, 20);
            this.theForeignCountry.TabIndex = 39;
            // 
            // theGender
            // 
            this.theGender.Location = new Point(75, 357);
            this.theGender.Margin = new Padding(1);
            this.theGender.Name = "theGender";
            this.theGender.Properties.ReadOnly = true;
            this.theGender.Size = new Size(212, 20);
            this.theGender.TabIndex = 38;
            // 
            // theResidentStatus
            // 
            this.theResidentStatus.Location = new Point(75, 335);
            this.theResidentStatus.Margin = new Padding(1);
            this.theResidentStatus.Name = "theResidentStatus";
            this.theResidentStatus.Properties.ReadOnly = true;
            this.theResidentStatus.Size = new Size(212, 20);
            this.theResidentStatus.TabIndex = 37;
            // 
            // theCitizenship
            // 
            this.theCitizenship.Location = new Point(75, 313);
            this.theCitizenship.Margin = new Padding(1);
            this.theCitizenship.Name = "theCitizenship";
            this.theCitizenship.Properties.ReadOnly = true;
            this.theCitizenship.Size = new Size(212, 20);
            this.theCitizenship.TabIndex = 36;
            // 
            // thePaspType
            // 
            this.thePaspType.Location = new Point(75, 203);
            this.thePaspType.Margin = new Padding(1);
            this.thePaspType.Name = "thePaspType";
            this.thePaspType.Properties.ReadOnly = true;
            this.thePaspType.Size = new Size(212, 20);
            this.thePaspType.TabIndex = 35;
            // 
            // theBirthPlaceCountry
            // 
            this.theBirthPlaceCountry.Location = new Point(75, 691);
            this.theBirthPlaceCountry.Margin = new Padding(1);
            this.theBirthPlaceCountry.Name = "theBirthPlaceCountry";
            this.theBirthPlaceCountry.Properties.ReadOnly = true;
            this.theBirthPlaceCountry.Size = new Size(212, 20);
            this.theBirthPlaceCountry.TabIndex = 34;
            // 
            // theBirthPlaceRegion
            // 
            this.theBirthPlaceRegion.Location = new Point(75, 669);
            this.theBirthPlaceRegion.Margin = new Padding(1);
            this.theBirthPlaceRegion.Name = "theBirthPlaceRegion";
            this.theBirthPlaceRegion.Properties.ReadOnly = true;
            this.theBirthPlaceRegion.Size = new Size(212, 20);
            this.theBirthPlaceRegion.TabIndex = 33;
            // 
            // theBirthPlaceDistrict
            // 
            this.theBirthPlaceDistrict.Location = new Point(75, 647);
            this.theBirthPlaceDistrict.Margin = new Padding(1);
            this.theBirthPlaceDistrict.Name = "theBirthPlaceDistrict";
            this.theBirthPlaceDistrict.Properties.ReadOnly = true;
            this.theBirthPlaceDistrict.Size = new Size(212, 20);
            this.theBirthPlaceDistrict.TabIndex = 32;
            // 
            // theBirthPlaceCity
            // 
            this.theBirthPlaceCity.Location = new Point(75, 625);
            this.theBirthPlaceCity.Margin = new Padding(1);
            this.theBirthPlaceCity.Name = "theBirthPlaceCity";
            this.theBirthPlaceCity.Properties.ReadOnly = true;
            this.theBirthPlaceCity.Size = new Size(212, 20);
            this.theBirthPlaceCity.TabIndex = 31;
            // 
            // theForeignAddress
            // 
            this.theForeignAddress.Location = new Point(75, 581);
            this.theForeignAddress.Margin = new Padding(1);
            this.theForeignAddress.Name = "theForeignAddress";
            this.theForeignAddress.Properties.ReadOnly = true;
            this.theForeignAddress.Size = new Size(212, 20);
            this.theForeignAddress.TabIndex = 29;
            // 
            // theActualAddress
            // 
            this.theActualAddress.Location = new Point(75, 502);
            this.theActualAddress.Margin = new Padding(1);
            this.theActualAddress.Name = "theActualAddress";
            this.theActualAddress.Properties.ReadOnly = true;
            this.theActualAddress.Size = new Size(212, 55);
            this.theActualAddress.TabIndex = 27;
            // 
            // theIsActualAddress
            // 
            this.theIsActualAddress.Location = new Point(75, 481);
            this.theIsActualAddress.Margin = new Padding(1);
            this.theIsActualAddress.Name = "theIsActualAddress";
            this.theIsActualAddress.Properties.Caption = "отличается от адреса регистрации";
            this.theIsActualAddress.Properties.ReadOnly = true;
            this.theIsActualAddress.Size = new Size(212, 19);
            this.theIsActualAddress.TabIndex = 26;
            // 
            // theRegAddress
            // 
            this.theRegAddress.Location = new Point(75, 423);
            this.theRegAddress.Margin = new Padding(1);
            this.theRegAddress.Name = "theRegAddress";
            this.theRegAddress.Properties.ReadOnly = true;
            this.theRegAddress.Size = new Size(212, 55);
            this.theRegAddress.TabIndex = 25;
            // 
            // thePhone
            // 
            this.thePhone.Location = new Point(75, 401);
            this.thePhone.Margin = new Padding(1);
            this.thePhone.Name = "thePhone";
            this.thePhone.Properties.ReadOnly = true;
            this.thePhone.Size = new Size(212, 20);
            this.thePhone.TabIndex = 24;
            // 
            // theDismissDate
            // 
            this.theDismissDate.EditValue = null;
            this.theDismissDate.Location = new Point(75, 379);
            this.theDismissDate.Margin = new Padding(1);
            this.theDismissDate.Name = "theDismissDate";
            this.theDismissDate.Properties.ReadOnly = true;
            this.theDismissDate.Size = new Size(103, 20);
            this.theDismissDate.TabIndex = 22;
            // 
            // thePaspOrg
            // 
            this.thePaspOrg.Location = new Point(75, 291);
            this.thePaspOrg.Margin = new Padding(1);
            this.thePaspOrg.Name = "thePaspOrg";
            this.thePaspOrg.Properties.ReadOnly = true;
            this.thePaspOrg.Size = new Size(212, 20);
            this.thePaspOrg.TabIndex = 19;
            // 
            // thePaspDate
            // 
            this.thePaspDate.EditValue = null;
            this.thePaspDate.Location = new Point(75, 269);
            this.thePaspDate.Margin = new Padding(1);
            this.thePaspDate.Name = "thePaspDate";
            this.thePaspDate.Properties.ReadOnly = true;
            this.thePaspDate.Size = new Size(103, 20);
            this.thePaspDate.TabIndex = 18;
            // 
            // thePaspNumber
            // 
            this.thePaspNumber.Location = new Point(75, 247);
            this.thePaspNumber.Margin = new Padding(1);
            this.thePaspNumber.Name = "thePaspNumber";
            this.thePaspNumber.Properties.ReadOnly = true;
            this.thePaspNumber.Size = new Size(212, 20);
            this.thePaspNumber.TabIndex = 17;
            // 
            // thePaspSeries
            // 
            this.thePaspSeries.Location = new Point(75, 225);
            this.thePaspSeries.Margin = new Padding(1);
            this.thePaspSeries.Name = "thePaspSeries";
            this.thePaspSeries.Properties.ReadOnly = true;
            this.thePaspSeries.Size = new Size(212, 20);
            this.thePaspSeries.TabIndex = 16;
            // 
            // theForeignInn
            // 
            this.theForeignInn.Location = new Point(75, 159);
            this.theForeignInn.Margin = new Padding(1);
            this.theForeignInn.Name = "theForeignInn";
            this.theForeignInn.Properties.ReadOnly = true;
            this.theForeignInn.Size = new Size(212, 20);
            this.theForeignInn.TabIndex = 14;
            // 
            // theInn
            // 
            this.theInn.Location = new Point(75, 137);
            this.theInn.Margin = new Padding(1);
            this.theInn.Name = "theInn";
            this.theInn.Properties.ReadOnly = true;
            this.theInn.Size = new Size(212, 20);
            this.theInn.TabIndex = 13;
            // 
            // theSnils
            // 
            this.theSnils.CausesValidation = false;
            this.theSnils.Location = new Point(75, 115);
            this.theSnils.Margin = new Padding(1);
            this.theSnils.Name = "theSnils";
            this.theSnils.Properties.ReadOnly = true;
            this.theSnils.Size = new Size(212, 20);
            this.theSnils.TabIndex = 12;
            // 
            // theTabNumber
            // 
            this.theTabNumber.Location = new Point(75, 181);
            this.theTabNumber.Margin = new Padding(1);
            this.theTabNumber.Name = "theTabNumber";
            this.theTabNumber.Properties.ReadOnly = true;
            this.theTabNumber.Size = new Size(212, 20);
            this.theTabNumber.TabIndex = 11;
            // 
            // theBirthDate
            // 
            this.theBirthDate.EditValue = null;
            this.theBirthDate.Location = new Point(75, 93);
            this.theBirthDate.Margin = new Padding(1);
            this.theBirthDate.Name = "theBirthDate";
            this.theBirthDate.Properties.ReadOnly = true;
            this.theBirthDate.Size = new Size(103, 20);
            this.theBirthDate.TabIndex = 10;
            // 
            // thePatronymic
            // 
            this.thePatronymic.Location = new Point(75, 71);
            this.thePatronymic.Margin = new Padding(1);
            this.thePatronymic.Name = "thePatronymic";
            this.thePatronymic.Properties.ReadOnly = true;
            this.thePatronymic.Size = new Size(212, 20);
            this.thePatronymic.TabIndex = 5;
            // 
            // theName
            // 
            this.theName.Location = new Point(75, 49);
            this.theName.Margin = new Padding(1);
            this.theName.Name = "theName";
            this.theName.Properties.ReadOnly = true;
            this.theName.Size = new Size(212, 20);
            this.theName.TabIndex = 4;
            // 
            // theSurname
            // 
            this.theSurname.Location = new Point(75, 27);
            this.theSurname.Margin = new Padding(1);
            this.theSurname.Name = "theSurname";
            this.theSurname.Properties.ReadOnly = true;
            this.theSurname.Size = new Size(212, 20);
            this.theSurname.TabIndex = 3;
            // 
            // MergePersonColumn
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.theDataFrame);
            this.Name = "MergePersonColumn";
            this.Size = new Size(310, 729);
            ((ISupportInitialize)(this.theDataFrame)).EndInit();
            this.theDataFrame.ResumeLayout(false);
            ((ISupportInitialize)(this.theExcludeFromMerge.Properties)).EndInit();
            ((ISupportInitialize)(this.theBirthPlaceType.Properties)).EndInit();
            ((ISupportInitialize)(this.theForeignCountry.Properties)).EndInit();
            ((ISupportInitialize)(this.theGender.Properties)).EndInit();
            ((ISupportInitialize)(this.theResidentStatus.Properties)).EndInit();
            ((ISupportInitialize)(this.theCitizenship.Properties)).EndInit();
            ((ISupportInitialize)(this.thePaspType.Properties)).EndInit();
            ((ISupportInitialize)(this.theBirthPlaceCountry.Properties)).EndInit();
            ((ISupportInitialize)(this.theBirthPlaceRegion.Properties)).EndInit();
            ((ISupportInitialize)(this.theBirthPlaceDistrict.Properties)).EndInit();
            ((ISupportInitialize)(this.theBirthPlaceCity.Properties)).EndInit();
            ((ISupportInitialize)(this.theForeignAddress.Properties)).EndInit();
            ((ISupportInitialize)(this.theActualAddress.Properties)).EndInit();
            ((ISupportInitialize)(this.theIsActualAddress.Properties)).EndInit();
            ((ISupportInitialize)(this.theRegAddress.Properties)).EndInit();
            ((ISupportInitialize)(this.thePhone.Properties)).EndInit();
            ((ISupportInitialize)(this.theDismissDate.Properties)).EndInit();
            ((ISupportInitialize)(this.thePaspOrg.Properties)).EndInit();
            ((ISupportInitialize)(this.thePaspDate.Properties)).EndInit();
            ((ISupportInitialize)(this.thePaspNumber.Properties)).EndInit();
            ((ISupportInitialize)(this.thePaspSeries.Properties)).EndInit();
            ((ISupportInitialize)(this.theForeignInn.Properties)).EndInit();
            ((ISupportInitialize)(this.theInn.Properties)).EndInit();
            ((ISupportInitialize)(this.theSnils.Properties)).EndInit();
            ((ISupportInitialize)(this.theTabNumber.Properties)).EndInit();
            ((ISupportInitialize)(this.theBirthDate.Properties)).EndInit();
            ((ISupportInitialize)(this.thePatronymic.Properties)).EndInit();
            ((ISupportInitialize)(this.theName.Properties)).EndInit();
            ((ISupportInitialize)(this.theSurname.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer-created controls. All editors are read-only, so values can only change through
        /// SetItem, never by typing.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl theDataFrame;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceCountry;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceRegion;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceDistrict;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceCity;
        private DevExpress.XtraEditors.TextEdit theForeignAddress;
        private DevExpress.XtraEditors.MemoEdit theActualAddress;
        private DevExpress.XtraEditors.CheckEdit theIsActualAddress;
        private DevExpress.XtraEditors.MemoEdit theRegAddress;
        private DevExpress.XtraEditors.TextEdit thePhone;
        private DevExpress.XtraEditors.TextEdit theDismissDate;
        private DevExpress.XtraEditors.TextEdit thePaspOrg;
        private DevExpress.XtraEditors.TextEdit thePaspDate;
        private DevExpress.XtraEditors.TextEdit thePaspNumber;
        private DevExpress.XtraEditors.TextEdit thePaspSeries;
        private DevExpress.XtraEditors.TextEdit theForeignInn;
        private DevExpress.XtraEditors.TextEdit theInn;
        private DevExpress.XtraEditors.TextEdit theSnils;
        private DevExpress.XtraEditors.TextEdit theTabNumber;
        private DevExpress.XtraEditors.TextEdit theBirthDate;
        private DevExpress.XtraEditors.TextEdit thePatronymic;
        private DevExpress.XtraEditors.TextEdit theName;
        private DevExpress.XtraEditors.TextEdit theSurname;
        private DevExpress.XtraEditors.TextEdit thePaspType;
        private DevExpress.XtraEditors.TextEdit theGender;
        private DevExpress.XtraEditors.TextEdit theResidentStatus;
        private DevExpress.XtraEditors.TextEdit theCitizenship;
        private DevExpress.XtraEditors.TextEdit theBirthPlaceType;
        private DevExpress.XtraEditors.TextEdit theForeignCountry;
        /// <summary>
        /// One button per copyable field, plus theCopyAll. Each is wired in InitializeComponent to
        /// a handler that calls CopyPressed with a fixed EnMergeField.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton theCopySurname;
        private DevExpress.XtraEditors.CheckEdit theExcludeFromMerge;
        private DevExpress.XtraEditors.SimpleButton theCopyAll;
        private DevExpress.XtraEditors.SimpleButton theCopyBirthPlaceCountry;
        private DevExpress.XtraEditors.SimpleButton theCopyBirthPlaceRegion;
        private DevExpress.XtraEditors.SimpleButton theCopyBirthPlaceDistrict;
        private DevExpress.XtraEditors.SimpleButton theCopyBirthPlaceCity;
        private DevExpress.XtraEditors.SimpleButton theCopyBirthPlaceType;
        private DevExpress.XtraEditors.SimpleButton theCopyForeignAddress;
        private DevExpress.XtraEditors.SimpleButton theCopyForeignCountry;
        private DevExpress.XtraEditors.SimpleButton theCopyActualAddress;
        private DevExpress.XtraEditors.SimpleButton theCopyIsActualAddress;
        private DevExpress.XtraEditors.SimpleButton theCopyRegAddress;
        private DevExpress.XtraEditors.SimpleButton theCopyPhone;
        private DevExpress.XtraEditors.SimpleButton theCopyDismissDate;
        private DevExpress.XtraEditors.SimpleButton theCopyGender;
        private DevExpress.XtraEditors.SimpleButton theCopyResidentStatus;
        private DevExpress.XtraEditors.SimpleButton theCopyCitizenship;
        private DevExpress.XtraEditors.SimpleButton theCopyPaspOrg;
        private DevExpress.XtraEditors.SimpleButton theCopyPaspDate;
        private DevExpress.XtraEditors.SimpleButton theCopyPaspNumber;
        private DevExpress.XtraEditors.SimpleButton theCopyPaspSeries;
        private DevExpress.XtraEditors.SimpleButton theCopyPaspType;
        private DevExpress.XtraEditors.SimpleButton theCopyTabNumber;
        private DevExpress.XtraEditors.SimpleButton theCopyForeignInn;
        private DevExpress.XtraEditors.SimpleButton theCopyInn;
        private DevExpress.XtraEditors.SimpleButton theCopySnils;
        private DevExpress.XtraEditors.SimpleButton theCopyBirthDate;
        private DevExpress.XtraEditors.SimpleButton theCopyPatronymic;
        private DevExpress.XtraEditors.SimpleButton theCopyName;
    }
}
