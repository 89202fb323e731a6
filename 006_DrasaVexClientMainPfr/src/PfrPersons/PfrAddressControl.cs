/*
 * Edits a PfrAddressEdit record through the designer's bindings and shows only the fields that fit
 * the record's address type. The constructor registers the two binding sources.
 * PrepareSelfControls then moves the unstructured-address widgets into the region and city rows,
 * fills the three lookups and sets visibility. Visibility is recomputed when the record is
 * replaced or its AddressType changes. The KLADR button copies the record into an AddressEdit,
 * opens a dialog on it and, on OK, copies the result back, with area and locality swapped in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Desktop.Module.Interface.KladrFormInterface;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.KladrMasterImport.Command;
using DrasaVex.Domain.PfrAddress.Edit;

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
    /// <summary>
    /// Контрол для отображения Адреса из СФР
    /// </summary>
    [ToolboxItem(true)]
    public partial class PfrAddressControl : PfrAddress_BoxBase
    {
        /// <summary>
        /// Stays null until the first KLADR button click, when GetUnityContainer fills it.
        /// </summary>
        private IUnityContainer fUnityContainer; 

        public PfrAddressControl()
        {
            InitializeComponent();

            // theControlBS feeds the ReadOnly and Enabled bindings from this control's IsReadOnly
            // and NotReadOnly. theRecordBS feeds the EditValue bindings of every address field.
            RegisterBindSources(theControlBS, theRecordBS);

            NeedPropertyChangedEvent = true;
        }

        private IUnityContainer GetUnityContainer()
        {
            // The container is resolved from the service locator once and then reused on later
            // clicks.
            if (fUnityContainer == null)
            {
                fUnityContainer = ServiceLocator.Current.GetInstance<IUnityContainer>();
            }
            return fUnityContainer;
        }

        protected override void PrepareSelfControls()
        {
            // Makeup runs before RefreshControls so the relocated controls already sit in their
            // final spots when they are shown.
            Makeup();

            PopulateAddressType();
            PopulateCountries();
            PopulateRegions();

            RefreshControls();
        }

        // Перенос лейаутов 
        private void Makeup()
        {
            // The unstructured label and editor take over the region row, and the warning takes
            // the city row. They cannot overlap, because region and city are visible only for
            // Kladr, while the unstructured controls are visible only for Foreign or NonStruct.
            theLNonStruct.Location = theLRegion.Location;
            theNonStruct.Location = theRegion.Location;

            theWarningOfNonStruct.Location = theCity.Location;
        }

        private void PopulateAddressType()
        {
            // заполнение списка типов адреса
            var aTypes = new List<KeyValuePair<PfrAddressType, string>>
            {
                new KeyValuePair<PfrAddressType, string>(PfrAddressType.Kladr, "Российский, КЛАДР"),
                new KeyValuePair<PfrAddressType, string>(PfrAddressType.Foreign, "Иностранный"),
                new KeyValuePair<PfrAddressType, string>(PfrAddressType.NonStruct, "Неструктурированный")
            };
            // The Key member puts the PfrAddressType value into the record's AddressType through
            // the EditValue binding, and the Value member shows the caption.
            theAddressType.Properties.DataSource = aTypes;
            theAddressType.Properties.ValueMember = "Key";
            theAddressType.Properties.DisplayMember = "Value";
        }

        private void PopulateCountries()
        {
            // The selected Id is stored in the record's CountryId, and ShortName is displayed.
            theCountry.Properties.DataSource = CountriesDict.GetAllCountries();
            theCountry.Properties.ValueMember = "Id";
            theCountry.Properties.DisplayMember = "ShortName";
        }

        private void PopulateRegions()
        {
            theRegion.Properties.DataSource = RegionsDict.GetAllRegions();
            theRegion.Properties.ValueMember = "Id";
            theRegion.Properties.DisplayMember = "FullName";
        }

        protected override void OnRecordChanged(PfrAddressEdit aValue)
        {
            // A replaced record may have a different address type, so the layout is rebuilt for
            // it.
            RefreshControls();
            base.OnRecordChanged(aValue);
        }

        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            // Only AddressType affects the layout, so edits to any other field skip the refresh.
            if (e.PropertyName == PfrAddressEdit.AddressTypeProperty.Name)
            {
                RefreshControls();
            }
            base.OnRecordPropertyChanged(e);
        }

        private void RefreshControls()
        {
            // With no record the type counts as None, which hides every editor here and the KLADR
            // button. For example, Foreign shows the zip code, country and unstructured address,
            // while Kladr shows the zip code, region through flat, and the button.
            PfrAddressType tAddrType = (Record != null) ? Record.AddressType : PfrAddressType.None;

            theZipCode.Visible = (tAddrType == PfrAddressType.Kladr || tAddrType == PfrAddressType.Foreign || tAddrType == PfrAddressType.NonStruct);
            theCountry.Visible = (tAddrType == PfrAddressType.Foreign);
            theRegion.Visible = (tAddrType == PfrAddressType.Kladr);
            theArea.Visible = (tAddrType == PfrAddressType.Kladr);
            theCity.Visible = (tAddrType == PfrAddressType.Kladr);
            theLocality.Visible = (tAddrType == PfrAddressType.Kladr);
            theStreet.Visible = (tAddrType == PfrAddressType.Kladr);
            theHouse.Visible = (tAddrType == PfrAddressType.Kladr);
            theBuild.Visible = (tAddrType == PfrAddressType.Kladr);
            theFlat.Visible = (tAddrType == PfrAddressType.Kladr);
            theNonStruct.Visible = (tAddrType == PfrAddressType.Foreign || tAddrType == PfrAddressType.NonStruct);

            theWarningOfNonStruct.Visible = (tAddrType == PfrAddressType.NonStruct);

            simpleButtonKladr.Visible = (tAddrType == PfrAddressType.Kladr);

            // label'ы
            theLZipCode.Visible = theZipCode.Visible;
            // Each label simply copies the Visible value of its editor, so editor and label stay
            // paired.
            theLCountry.Visible = theCountry.Visible;
            theLRegion.Visible = theRegion.Visible;
            theLArea.Visible = theArea.Visible;
            theLCity.Visible = theCity.Visible;
            theLLocality.Visible = theLocality.Visible;
            theLStreet.Visible = theStreet.Visible;
            theLHouse.Visible = theHouse.Visible;
            theLBuild.Visible = theBuild.Visible;
            theLFlat.Visible = theFlat.Visible;
            theLNonStruct.Visible = theNonStruct.Visible;
        }

        private void simpleButtonKladr_Click(object sender, EventArgs e)
        {
            // The record is read straight from the binding source, and the click does nothing when
            // none is bound.
            var tAddress = theRecordBS.DataSource as PfrAddressEdit;
            if (tAddress == null)
                return;

            // When the KLADR check fails, the user gets a message and no dialog opens.
            if (!KladrContainCommand.Execute())
            {
                XtraMessageBox.Show("Не заполнен справочник КЛАДР программы.\n\nДля запуска мастера заполнения КЛАДР " +
                    "необходимо выбрать пункт меню\nИнструменты->Загрузить данные справочника КЛАДР",
                    "Отсутствуют данные КЛАДР", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // начальная инициализация адреса (перемапливание Адреса на ПФРАдрес)
            var aAddress = new AddressEdit()
            {
                CountryCode = "643",
                Apartment = tAddress.Apartment,
                Area = tAddress.Locality,
                Block = tAddress.Build,
                Building = tAddress.House,
                City = tAddress.City,
                RegionId = tAddress.RegionId,
                Locality = tAddress.Area,
                Street = tAddress.Street,
                ZipCode = tAddress.ZipCode
            };

            // The AddressEdit built above cross-maps fields: the record's Locality becomes Area
            // and its Area becomes Locality, House becomes Building and Build becomes Block. The
            // copy back below reverses the same pairs.
            var aKladrForm = GetUnityContainer().Resolve<IKladrForm>();
            // The dialog edits aAddress in place. Any result other than OK leaves the record
            // untouched.
            var aResult = aKladrForm.ShowKladrDialog(aAddress, false);

            if (aResult == DialogResult.OK)
            {
                // The country is not copied back. Only the KLADR-structured fields and the zip
                // code are written to the record.
                tAddress.Apartment = aAddress.Apartment;
                tAddress.Area = aAddress.Locality;
                tAddress.House = aAddress.Building;
                tAddress.Build = aAddress.Block;
                tAddress.City = aAddress.City;
                tAddress.RegionId = aAddress.RegionId;
                tAddress.Locality = aAddress.Area;
                tAddress.Street = aAddress.Street;
                tAddress.ZipCode = aAddress.ZipCode;
            }
        }
    }
}
