/*
 * Opens the address editing dialog resolved from the Unity container for a PostalAddress. When the
 * user confirms, the edited values are written back into that same address. The fields are first
 * copied into a separate AddressEdit, so cancelling leaves the address untouched and returns null.
 * In extended mode each name is shown with its abbreviation appended, and the abbreviation is
 * split off again on return.
 */
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Desktop.Module.Interface.KladrFormInterface;
using DrasaVex.Client.Main.Module.Interface.AddressDialog;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Controller.InteractionServices.AddressDialog
{
    public class AddressDialogService : IAdressDialogService
    {
        /// <summary>
        /// The container is resolved through ServiceLocator when the service is constructed, so the
        /// locator must already be set up by then.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        public AddressDialogServiceResult ShowDialog(PostalAddress address, bool extendedAddr)
        {
            AddressDialogServiceResult result = null;
            // The country code is the fixed "643" rather than taken from the address. The other
            // fields map one to one, with District, Region and Index stored as Area, RegionCode
            // and ZipCode.
            var adr = new Domain.Address.Edit.AddressEdit
                {
                    CountryCode = "643",
                    Apartment = address.Apartment,
                    Area = address.District,
                    AbArea = address.AbDistrict,
                    Block = address.Block,
                    Building = address.Building,
                    City = address.City,
                    AbCity = address.AbCity,
                    RegionCode = address.Region,
                    RegionName = address.RegionName,
                    AbRegion = address.AbRegion,
                    Locality = address.Locality,
                    AbLocality = address.AbLocality,
                    Street = address.Street,
                    AbStreet = address.AbStreet,
                    ZipCode = address.Index,
                };
            if (extendedAddr)
            {
                // Appends each non-empty abbreviation to its name with a space; for example City
                // "Tver" with AbCity "g" becomes "Tver g". An empty abbreviation leaves the name
                // as it is.
                adr.City = string.IsNullOrEmpty(adr.AbCity) ? adr.City : adr.City + " " + adr.AbCity;
                adr.Area = string.IsNullOrEmpty(adr.AbArea) ? adr.Area : adr.Area + " " + adr.AbArea;
                adr.RegionName = string.IsNullOrEmpty(adr.AbRegion) ? adr.RegionName : adr.RegionName + " " + adr.AbRegion;
                adr.Locality = string.IsNullOrEmpty(adr.AbLocality) ? adr.Locality : adr.Locality + " " + adr.AbLocality;
                adr.Street = string.IsNullOrEmpty(adr.AbStreet) ? adr.Street : adr.Street + " " + adr.AbStreet;
            }
            var kladrForm = _container.Resolve<IKladrForm>();
            // The values copied back below are read from adr after the dialog closes.
            var dlgResult = kladrForm.ShowKladrDialog(adr, extendedAddr);
            if (dlgResult == System.Windows.Forms.DialogResult.OK)
            {
                address.Apartment = adr.Apartment;
                address.District = adr.Area;
                address.AbDistrict = adr.AbArea;
                address.Block = adr.Block;
                address.Building = adr.Building;
                address.City = adr.City;
                address.AbCity = adr.AbCity;
                address.Region = adr.RegionCode;
                address.RegionName = adr.RegionName;
                address.AbRegion = adr.AbRegion;
                address.Locality = adr.Locality;
                address.AbLocality = adr.AbLocality;
                address.Street = adr.Street;
                address.AbStreet = adr.AbStreet;
                address.Index = adr.ZipCode;
                if (extendedAddr)
                {
                    // Strips the abbreviation only if the name still ends with it: "Tver g" minus
                    // "g" gives "Tver ", which Trim turns into "Tver". If the name no longer ends
                    // with the abbreviation, the whole name is kept.
                    address.City = !string.IsNullOrEmpty(adr.AbCity) && adr.City.EndsWith(adr.AbCity) ? adr.City.Substring(0, adr.City.Length - adr.AbCity.Length).Trim() : adr.City;
                    address.District = !string.IsNullOrEmpty(adr.AbArea) && adr.Area.EndsWith(adr.AbArea) ? adr.Area.Substring(0, adr.Area.Length - adr.AbArea.Length).Trim() : adr.Area;
                    address.RegionName = !string.IsNullOrEmpty(adr.AbRegion) && adr.RegionName.EndsWith(adr.AbRegion) ? adr.RegionName.Substring(0, adr.RegionName.Length - adr.AbRegion.Length).Trim() : adr.RegionName;
                    address.Locality = !string.IsNullOrEmpty(adr.AbLocality) && adr.Locality.EndsWith(adr.AbLocality) ? adr.Locality.Substring(0, adr.Locality.Length - adr.AbLocality.Length).Trim() : adr.Locality;
                    address.Street = !string.IsNullOrEmpty(adr.AbStreet) && adr.Street.EndsWith(adr.AbStreet) ? adr.Street.Substring(0, adr.Street.Length - adr.AbStreet.Length).Trim() : adr.Street;
                }
                // AddressRow is built from the already updated address, so it carries the stripped
                // names.
                result = new AddressDialogServiceResult
                    {
                        Address = address,
                        AddressRow = address.ToB2Row(),
                    };
            }

            return result;
        }
    }
}
