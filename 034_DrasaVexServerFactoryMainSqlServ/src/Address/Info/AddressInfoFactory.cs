/*
 * Builds a read-only address summary from one address row, with its region and country rows loaded
 * eagerly in the same query. Fetch returns null when no row matches. The mapping runs inside the
 * context block because it reads those related rows. Besides copying columns, it composes two
 * display strings: a comma-joined raw string that starts with a fixed country code, and a readable
 * string from which empty parts are dropped.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Address.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.Address.Info
{
    public class AddressInfoFactory : ObjectFactory
    {
        #region Factory Карта Адрес (Инфо)
        /// <summary>
        /// Получает "инфо" об адресе
        /// </summary>
        /// <param name="aID">ID адреса</param>
        /// <returns>Объект Инфо об адресе</returns>
        [RunLocal]
        public AddressInfo Fetch(Guid aID)
        {
            B2NAddress dto = null;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                dto = ctx.DbContext.B2NAddress
                .Include(s => s.B2NNsiRegion)
                .Include(i => i.B2NNsiCountry)
                .FirstOrDefault(a => a.Id == aID);

                // The related region and country rows were included in the query above, and the
                // mapping runs before the context is disposed.
                return LoadFromDto(dto);
            }
        }

        private AddressInfo LoadFromDto(B2NAddress aDto)
        {
            if (aDto == null)
            {
                return null;
            }

            var aInfo = new AddressInfo();

            LoadProperty(aInfo, AddressInfo.IdProperty, aDto.Id);
            // A missing country or region id is loaded as 0, not null.
            LoadProperty(aInfo, AddressInfo.CountryIdProperty, aDto.CountryId ?? 0);
            LoadProperty(aInfo, AddressInfo.ZipCodeProperty, aDto.ZipCode);
            LoadProperty(aInfo, AddressInfo.RegionIdProperty, aDto.RegionId ?? 0);
            LoadProperty(aInfo, AddressInfo.AreaProperty, aDto.Area);
            LoadProperty(aInfo, AddressInfo.CityProperty, aDto.City);
            LoadProperty(aInfo, AddressInfo.LocalityProperty, aDto.Locality);
            LoadProperty(aInfo, AddressInfo.StreetProperty, aDto.Street);
            LoadProperty(aInfo, AddressInfo.BuildingProperty, aDto.Building);
            LoadProperty(aInfo, AddressInfo.BlockProperty, aDto.Block);
            LoadProperty(aInfo, AddressInfo.ApartmentProperty, aDto.Apartment);
            LoadProperty(aInfo, AddressInfo.NonStructProperty, aDto.NonStruct);



            if (aDto.B2NNsiRegion != null)
            {
                LoadProperty(aInfo, AddressInfo.SubjectCodeProperty, aDto.B2NNsiRegion.Code);
                LoadProperty(aInfo, AddressInfo.SubjectNameProperty, aDto.B2NNsiRegion.ShortName);
                LoadProperty(aInfo, AddressInfo.SubjectFullNameProperty, aDto.B2NNsiRegion.FullName);
                // CodeAndName is built from the region's ShortName and Abbrev separated by a
                // space; the region Code goes only to SubjectCode.
                LoadProperty(aInfo, AddressInfo.CodeAndNameProperty, string.Format("{0} {1}", aDto.B2NNsiRegion.ShortName, aDto.B2NNsiRegion.Abbrev));
            }

            if (aDto.B2NNsiCountry != null)
            {
                LoadProperty(aInfo, AddressInfo.CountryCodeProperty, aDto.B2NNsiCountry.NumberCode);
                LoadProperty(aInfo, AddressInfo.CountryCodeAlfa2Property, aDto.B2NNsiCountry.Alpha2);
            }
            else
            {
                // Without a country row the country code falls back to this fixed value, and the
                // alpha-2 code stays unset.
                LoadProperty(aInfo, AddressInfo.CountryCodeProperty, "643");
            }

            // Null parts interpolate as empty, so gaps show as adjacent commas. The first field is
            // the same fixed code whatever country was loaded, and the region appears as its
            // numeric id.
            var fullName = $"{"643"},{aDto.ZipCode},{aDto.RegionId},{aDto.Area},{aDto.City},{aDto.Locality},{aDto.Street},{aDto.Building},{aDto.Block},{aDto.Apartment}";

            LoadProperty(aInfo, AddressInfo.FullNameProperty, fullName);
            LoadProperty(aInfo, AddressInfo.NavFullNameProperty, GetNavAddress(aDto));

            return aInfo;
        }


        /// <summary>
        /// The country part is "РФ" for number code "643"; otherwise it is the short name with the
        /// first letter kept and the rest lower-cased. With no country row it is empty.
        /// </summary>
        private string GetNavAddress(B2NAddress aDto)
        {
            var regionName = "";
            var countryName = "";

            if (aDto.B2NNsiCountry != null)
            {
                if (aDto.B2NNsiCountry.NumberCode == "643")
                {
                    countryName = "РФ";
                }
                else
                {
                    countryName = aDto.B2NNsiCountry.ShortName.Substring(0, 1) + aDto.B2NNsiCountry.ShortName.ToLower().Substring(1, aDto.B2NNsiCountry.ShortName.Length - 1);
                }
            }

            if (aDto.B2NNsiRegion != null)
            {
                regionName = aDto.B2NNsiRegion.FullName;
            }

            var res = $"{countryName},{aDto.ZipCode},{regionName},{aDto.Area},{aDto.City},{aDto.Locality},{aDto.Street},{aDto.Building},{aDto.Block},{aDto.Apartment}{(String.IsNullOrEmpty(aDto.NonStruct) ? string.Empty : ", " + aDto.NonStruct)}";
            // Worked example: with no country, zip 101000, region X, street Y and building 5, the
            // string starts as ",101000,X,,,,Y,5,,". Collapsing comma runs gives ",101000,X,Y,5,",
            // trimming removes the outer commas, and the final replace yields "101000, X, Y, 5".
            if (!string.IsNullOrEmpty(res))
            {
                // One Replace pass turns a run of four commas into two, so the loop repeats until
                // no commas are adjacent.
                while (res.IndexOf(",,", StringComparison.Ordinal) >= 0)
                {
                    res = res.Replace(",,", ",");
                }
                res = res.Trim(' ', ',');
                res = res.Replace(",", ", ");
            }

            return res;
        }
        #endregion
    }
}
