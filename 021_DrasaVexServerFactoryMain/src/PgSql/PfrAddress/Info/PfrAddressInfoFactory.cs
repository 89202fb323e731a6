/*
 * Loads a read-only view of one B2NPfrAddress row, chosen by document id, from the database named
 * in the criteria. Fetch resolves the connection through ServerUtils and reads the row.
 * LoadFromDto then copies every column onto a PfrAddressInfo, mirroring the editable factory's
 * mapping.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.PfrAddress.Info
{
    using Csla;
    using Csla.Server;
    using Csla.Data.EF6;
    using DrasaVex.Domain.PfrAddress.Criteria;
    using DrasaVex.Domain.PfrAddress.Info;
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using DrasaVex.Domain.Enums;
    using System.Linq;
    using DrasaVex.Server.Factory.Main.PgSql.Util;

    public class PfrAddressInfoFactory : ObjectFactory
	{
        [RunLocal]
        public PfrAddressInfo Fetch(PfrAddressCriteria criteria)
        {
            // The connection string comes from criteria.BaseName rather than a fixed context name,
            // so which database is read depends on the caller's criteria.
            var connStr = ServerUtils.GetConnectionString(criteria.BaseName);
            B2NPfrAddress obj;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(connStr))
            {
                // A missing DocumentId gives null here, and LoadFromDto then returns null instead
                // of an empty object.
                obj = ctx.DbContext.B2NPfrAddress.FirstOrDefault(f => f.Id == criteria.DocumentId);
            }

            return LoadFromDto(obj);
        }

        /// <summary>
        /// This method is public, so code that already holds a row can map it directly; a null row
        /// returns null.
        /// </summary>
        public PfrAddressInfo LoadFromDto(B2NPfrAddress aDto)
        {
            if (aDto == null)
                return null;
            var result = new PfrAddressInfo();
            LoadProperty(result, PfrAddressInfo.IdProperty, aDto.Id);
            // The stored number is cast to PfrAddressType with no range check, so an unknown
            // number yields an undefined enum value.
            LoadProperty(result, PfrAddressInfo.AddressTypeProperty, (PfrAddressType)aDto.AddressType);
            LoadProperty(result, PfrAddressInfo.KladrCodeProperty, aDto.KladrCode);
            LoadProperty(result, PfrAddressInfo.CountryIdProperty, aDto.CountryId);
            LoadProperty(result, PfrAddressInfo.ZipCodeProperty, aDto.ZipCode);
            LoadProperty(result, PfrAddressInfo.RegionIdProperty, aDto.RegionId);
            LoadProperty(result, PfrAddressInfo.AreaProperty, aDto.Area);
            LoadProperty(result, PfrAddressInfo.CityProperty, aDto.City);
            LoadProperty(result, PfrAddressInfo.LocalityProperty, aDto.Locality);
            LoadProperty(result, PfrAddressInfo.StreetProperty, aDto.Street);
            LoadProperty(result, PfrAddressInfo.HouseProperty, aDto.House);
            LoadProperty(result, PfrAddressInfo.BuildProperty, aDto.Build);
            LoadProperty(result, PfrAddressInfo.ApartmentProperty, aDto.Apartment);
            LoadProperty(result, PfrAddressInfo.AbAreaProperty, aDto.AbArea);
            LoadProperty(result, PfrAddressInfo.AbCityProperty, aDto.AbCity);
            LoadProperty(result, PfrAddressInfo.AbLocalityProperty, aDto.AbLocality);
            LoadProperty(result, PfrAddressInfo.AbStreetProperty, aDto.AbStreet);
            LoadProperty(result, PfrAddressInfo.AbHouseProperty, aDto.AbHouse);
            LoadProperty(result, PfrAddressInfo.AbBuildProperty, aDto.AbBuild);
            LoadProperty(result, PfrAddressInfo.AbApartmentProperty, aDto.AbApartment);
            LoadProperty(result, PfrAddressInfo.NonStructProperty, aDto.NonStruct);
            // MarkOld leaves the object in the not-new, not-dirty state of one read from storage.
            MarkOld(result);
            return result;
        }
	}
}
