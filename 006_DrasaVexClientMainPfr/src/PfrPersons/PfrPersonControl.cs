/*
 * Edits one PfrPersonEdit record on two tabs, main details and place of residence, with each
 * designer editor bound to a field of theRecordBS and its ReadOnly bound to IsReadOnly through
 * theControlBS. The constructor hands both sources and the passport and two address boxes to the
 * base. A new record is split into its passport and address sub-records for those child boxes.
 * PrepareSelfControls fills the lookup lists. RefreshControls runs on load, on record change and
 * when IsActualAddress or BirthPlaceType changes; it relabels the birth-place fields and shows or
 * hides the actual-address box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.PfrPerson.Edit;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Common.Dicts;

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
    [ToolboxItem(true)]
    public partial class PfrPersonControl : PfrPerson_BoxBase
    {
        public PfrPersonControl()
        {
            InitializeComponent();

            // theControlBS is listed before theRecordBS, in the base method's parameter order.
            RegisterBindSources(theControlBS, theRecordBS);
            
            RegisterChildBox(thePassport, true);
            RegisterChildBox(theRegAddress, true);
            RegisterChildBox(theActualAddress, true);

            // Turned on so that OnRecordPropertyChanged below receives field edits.
            NeedPropertyChangedEvent = true;
        }

        protected override void PrepareSelfControls()
        {
            // Lists are filled before RefreshControls so the lookups can show text for the values
            // already bound.
            PopulateBirthPlaceType();
            PopulateResidentStatus();
            PopulateCitizenship();
            PopulateForeignCountry();

            RefreshControls();
        }

        protected override void UnprepareSelfControls()
        {
        }

        protected override void OnRecordChanged(PfrPersonEdit aValue)
        {
            // A null record passes null to every child box rather than leaving the previous
            // person's sub-records in them.
            thePassport.Record = aValue != null ? aValue.Passport : null;
            theRegAddress.Record = aValue != null ? aValue.RegAddress : null;
            theActualAddress.Record = aValue != null ? aValue.ActualAddress : null;

            // Runs after the child records are set, so the visibility of theActualAddress matches
            // the new record's IsActualAddress.
            RefreshControls();
            
            base.OnRecordChanged(aValue);
        }

        private void theTest_Click(object sender, EventArgs e)
        {
            // Shows the registration street in a message box, only when a record with a
            // registration address is loaded.
            if (Record != null && Record.RegAddress != null)
            {
                OiDialogs.InfoMsgBox(Record.RegAddress.Street, null);
            }
        }

        private void PopulateBirthPlaceType()
        {
            var aList = new List<KeyValuePair<PfrBirthPlaceType, string>>
            {
                new KeyValuePair<PfrBirthPlaceType, string>(PfrBirthPlaceType.Standard, "Стандартное"),
                new KeyValuePair<PfrBirthPlaceType, string>(PfrBirthPlaceType.NonStandard, "Особое")
            };

            // ValueMember "Key" makes the stored value the enum itself, matching the designer's
            // EditValue binding to BirthPlaceType.
            theBirthPlaceType.Properties.DataSource = aList;
            theBirthPlaceType.Properties.ValueMember = "Key";
            theBirthPlaceType.Properties.DisplayMember = "Value";
        }

        private void PopulateCitizenship()
        {
            // Both country lookups store the country Id (CitizenshipCountryId, ForeignCountryId)
            // and display ShortName.
            theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
            theCitizenship.Properties.ValueMember = "Id";
            theCitizenship.Properties.DisplayMember = "ShortName";
        }

        private void PopulateForeignCountry()
        {
            theForeignCountry.Properties.DataSource = CountriesDict.GetAllCountries();
            theForeignCountry.Properties.ValueMember = "Id";
            theForeignCountry.Properties.DisplayMember = "ShortName";
        }

        private void PopulateResidentStatus()
        {
            // Same Key/Value shape as the birth-place list, so the designer's hidden Key column
            // and visible Value column apply to this grid too.
            var aList = new List<KeyValuePair<PfrResidentStatus, string>>
            {
                new KeyValuePair<PfrResidentStatus, string>(PfrResidentStatus.None, "(информация отсутствует)"),
                new KeyValuePair<PfrResidentStatus, string>(PfrResidentStatus.Resident, "резидент"),
                new KeyValuePair<PfrResidentStatus, string>(PfrResidentStatus.NonResident, "нерезидент"),
                new KeyValuePair<PfrResidentStatus, string>(PfrResidentStatus.NRSpecialist, "нерезидент - высококвалифицированный специалист"),
                new KeyValuePair<PfrResidentStatus, string>(PfrResidentStatus.NRAssistant, "нерезидент - участник программы содействия"),
                new KeyValuePair<PfrResidentStatus, string>(PfrResidentStatus.NRRefugee, "нерезидент - беженец"),
                new KeyValuePair<PfrResidentStatus, string>(PfrResidentStatus.Patent, "иностранный гражданин, работающий по патенту"),
                new KeyValuePair<PfrResidentStatus, string>(PfrResidentStatus.ResSpecialist, "резидент - высококвалифицированный специалист"),
                new KeyValuePair<PfrResidentStatus, string>(PfrResidentStatus.Remote, "нерезидент – дистанционный работник / работы в сети Интернет"),
                new KeyValuePair<PfrResidentStatus, string>(PfrResidentStatus.NREaes, "нерезидент – гражданин ЕАЭС"),
                new KeyValuePair<PfrResidentStatus, string>(PfrResidentStatus.ForAgent, "иностранный агент")
            };

            theResidentStatus.Properties.DataSource = aList;
            theResidentStatus.Properties.ValueMember = "Key";
            theResidentStatus.Properties.DisplayMember = "Value";
        }
        
        protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these two fields change the layout; any other property goes straight to the
            // base handler.
            if (e.PropertyName == PfrPersonEdit.IsActualAddressProperty.Name)
            {
                RefreshControls();
            }
            else if (e.PropertyName == PfrPersonEdit.BirthPlaceTypeProperty.Name)
            {
                RefreshControls();
            }

            base.OnRecordPropertyChanged(e);
        }

        private void RefreshControls()
        {
            // With no record the Standard captions are used. A BirthPlaceType value outside the
            // two cases below leaves the captions as they were.
            PfrBirthPlaceType aType = Record != null ? Record.BirthPlaceType : PfrBirthPlaceType.Standard;
            switch (aType)
            {
                case PfrBirthPlaceType.Standard:
                    theLBirthCity.Text = "Город (село, деревня):";
                    theLBirthArea.Text = "Район:";
                    theLBirthRegion.Text = "Область (край, респ.):";
                    theLBirthCountry.Text = "Страна:";
                    break;

                case PfrBirthPlaceType.NonStandard:
                    theLBirthCity.Text = "Строка 1:";
                    theLBirthArea.Text = "Строка 2:";
                    theLBirthRegion.Text = "Строка 3:";
                    theLBirthCountry.Text = "Строка 4:";
                    break;
            }

            // The actual address is shown only when a record is loaded and its checkbox is set.
            theActualAddress.Visible = Record != null && Record.IsActualAddress;
        }

        public void SetSelectedPage(int aIndex)
        {
            // Indexes outside the page list are ignored: with the two designer pages, 0 selects
            // the main tab, 1 the address tab, and 2 does nothing.
            if (aIndex >= 0 && aIndex < theTab.Pages.Count)
            {
                theTab.SelectedPage = (DevExpress.XtraBars.Navigation.TabNavigationPage)theTab.Pages[aIndex];
            }
        }
    }
}
