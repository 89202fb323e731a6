/*
 * Builds read-only AddressInfo objects from a B2NAddress row loaded together with its region and
 * country reference rows. Fetch queries by id with both navigations included and passes the row to
 * LoadFromDto, which copies the columns, fills region and country fields only when those rows
 * exist, and builds two comma-joined address strings. FullName keeps fixed comma positions from
 * raw column values, while GetNavAddress uses the country and region names and collapses the empty
 * parts.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Address.Info;
using System.Data.Entity;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.Address.Info
{
    /// <summary>
    /// Адрес(info)
    /// </summary>
    public class AddressInfoFactory : ObjectFactory
    {
        [RunLocal]
        public AddressInfo Fetch(Guid aID)
        {
            var address = default(B2NAddress);
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                address = ctx.DbContext.B2NAddress
                    .Include(s => s.B2NNsiRegion)
                    .Include(i => i.B2NNsiCountry)
                    .FirstOrDefault(a => a.Id == aID);

                // LoadFromDto runs before the context is disposed, and the included navigations
                // are already loaded; an unknown id yields null rather than an exception.
                return LoadFromDto(address);
            }
        }

        private AddressInfo LoadFromDto(B2NAddress aDto)
        {
            if (aDto == null) return null;
            AddressInfo info = new AddressInfo();
            LoadProperty(info, AddressInfo.IdProperty, aDto.Id);
            // Null country and region ids are loaded as 0.
            LoadProperty(info, AddressInfo.CountryIdProperty, aDto.CountryId ?? 0);
            LoadProperty(info, AddressInfo.ZipCodeProperty, aDto.ZipCode);
            LoadProperty(info, AddressInfo.RegionIdProperty, aDto.RegionId ?? 0);
            LoadProperty(info, AddressInfo.AreaProperty, aDto.Area);
            LoadProperty(info, AddressInfo.CityProperty, aDto.City);
            LoadProperty(info, AddressInfo.LocalityProperty, aDto.Locality);
            LoadProperty(info, AddressInfo.StreetProperty, aDto.Street);
            LoadProperty(info, AddressInfo.BuildingProperty, aDto.Building);
            LoadProperty(info, AddressInfo.BlockProperty, aDto.Block);
            LoadProperty(info, AddressInfo.ApartmentProperty, aDto.Apartment);
            LoadProperty(info, AddressInfo.NonStructProperty, aDto.NonStruct);

            if (aDto.B2NNsiRegion != null)
            {
                LoadProperty(info, AddressInfo.SubjectCodeProperty, aDto.B2NNsiRegion.Code);
                LoadProperty(info, AddressInfo.SubjectNameProperty, aDto.B2NNsiRegion.ShortName);
                LoadProperty(info, AddressInfo.SubjectFullNameProperty, aDto.B2NNsiRegion.FullName);
                // CodeAndName joins the region's ShortName and Abbrev with one space.
                LoadProperty(info, AddressInfo.CodeAndNameProperty, 
                    String.Format("{0} {1}", aDto.B2NNsiRegion.ShortName, aDto.B2NNsiRegion.Abbrev));
            }
            // With no country row, CountryCode falls back to "643" and CountryCodeAlfa2 is left
            // unset.
            if (aDto.B2NNsiCountry != null)
            {
                LoadProperty(info, AddressInfo.CountryCodeProperty, aDto.B2NNsiCountry.NumberCode);
                LoadProperty(info, AddressInfo.CountryCodeAlfa2Property, aDto.B2NNsiCountry.Alpha2);

            }
            else
                LoadProperty(info, AddressInfo.CountryCodeProperty, "643");

            // FullName always starts with "643" whatever the country, then ZipCode, the numeric
            // RegionId (not the region name), Area, City, Locality, Street, Building, Block and
            // Apartment, each after a comma; empty values leave adjacent commas, so every part
            // keeps its position, and NonStruct is not included.
            string fullName = String.Concat("643", //сделано так, что бы поздней free-texts вырезал страну!!!,
                String.Format(",{0},{1},{2},{3},{4},{5},{6},{7},{8}", //разделитель  по "," //это не ошибка, что бы поздней вырезать КЛАДР.
                   aDto.ZipCode,
                   aDto.RegionId,
                   aDto.Area,
                   aDto.City,
                   aDto.Locality,
                   aDto.Street,
                   aDto.Building,
                   aDto.Block,
                   aDto.Apartment));
            LoadProperty(info, AddressInfo.FullNameProperty, fullName);
            LoadProperty(info, AddressInfo.NavFullNameProperty, GetNavAddress(aDto));
            return info;
        }

        private String GetNavAddress(B2NAddress aDto)//Состаялет адрес так, что бы NAV понял его.
        {
            String subjectFullName = "";
            String countryName = "";
            if (aDto.B2NNsiCountry != null)
            {
                // Code "643" is written as "РФ"; any other country keeps the first letter of
                // ShortName and lowercases the rest, e.g. "FRANCE" becomes "France".
                if (aDto.B2NNsiCountry.NumberCode == "643")
                    countryName = "РФ";
                else
                    countryName = (aDto.B2NNsiCountry.ShortName.Substring(0, 1) + aDto.B2NNsiCountry.ShortName.ToLower().Substring(1, aDto.B2NNsiCountry.ShortName.Length - 1));
            }
            if (aDto.B2NNsiRegion != null)
                subjectFullName = aDto.B2NNsiRegion.FullName;
            // There is no comma between the Apartment and NonStruct placeholders because the
            // NonStruct part brings its own ", " when present.
            String fullAdress = String.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}{10}", //разделитель  по ","
                   countryName,
                   aDto.ZipCode,
                   subjectFullName,
                   aDto.Area,
                   aDto.City,
                   aDto.Locality,
                   aDto.Street,
                   aDto.Building,
                   aDto.Block,
                   aDto.Apartment,
                   String.IsNullOrEmpty(aDto.NonStruct)?String.Empty:(", "+aDto.NonStruct));
            if (!String.IsNullOrEmpty(fullAdress))
            {
                // Replace is repeated because one pass over ",,,," only yields ",,"; for example
                // ",123456,,,City,,,,," collapses to ",123456,City,", is trimmed to "123456,City"
                // and becomes "123456, City".
                while (fullAdress.IndexOf(",,", StringComparison.Ordinal) >= 0)
                {
                    fullAdress = fullAdress.Replace(",,", ",");
                }
                fullAdress = fullAdress.Trim(new char[] { ' ', ',' });
                fullAdress = fullAdress.Replace(",", ", ");
            }
            return fullAdress;
        }
    }
}
