/*
 * Reads one address row from the database named by the criteria and turns it into a read-only info
 * object. Fetch resolves a connection string from criteria.BaseName, opens an EF6 context manager
 * for it, queries by criteria.DocumentId, and hands the row to LoadFromDto. LoadFromDto copies
 * each column into the matching property and marks the object as existing. When no row matches,
 * null flows through unchanged to the caller.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.CoreLib;
using DrasaVex.Domain.PfrAddress.Criteria;
using DrasaVex.Domain.PfrAddress.Info;
using DrasaVex.Server.Factory.Main.SqlServer.Util;

namespace DrasaVex.Server.Factory.Main.SqlServer.PfrAddress.Info
{
    public class PfrAddressInfoFactory : ObjectFactory
    {
        [RunLocal]
        public PfrAddressInfo Fetch(PfrAddressCriteria criteria)
        {
            B2NPfrAddress l_dto;
            String l_BaseName = ServerUtils.GetConnectionString(criteria.BaseName);
            var l_ctxManager = DbContextManager<B2SqlDbContext>.GetManager(l_BaseName);
            // Disposing the manager ends the context, so the query must be fully materialized
            // inside this statement; FirstOrDefault does that and yields null when no row has the
            // requested Id.
            using (l_ctxManager)
                l_dto = l_ctxManager.DbContext.B2NPfrAddress.FirstOrDefault(item => item.Id == criteria.DocumentId);

            return LoadFromDto(l_dto);
        }

        public PfrAddressInfo LoadFromDto(B2NPfrAddress aDto)
        {
            // A null row, such as a miss in Fetch, gives a null result rather than an empty
            // object, so callers must check for null.
            if (aDto == null)
                return null;

            var l_info = new PfrAddressInfo();
            LoadProperty(l_info, PfrAddressInfo.IdProperty, aDto.Id);
            // The stored integer is cast straight to the enum without a range check, so a code
            // that matches no member still becomes an enum value.
            LoadProperty(l_info, PfrAddressInfo.AddressTypeProperty, (DrasaVex.Domain.Enums.PfrAddressType)aDto.AddressType);
            LoadProperty(l_info, PfrAddressInfo.KladrCodeProperty, aDto.KladrCode);
            LoadProperty(l_info, PfrAddressInfo.CountryIdProperty, aDto.CountryId);
            LoadProperty(l_info, PfrAddressInfo.ZipCodeProperty, aDto.ZipCode);
            LoadProperty(l_info, PfrAddressInfo.RegionIdProperty, aDto.RegionId);
            LoadProperty(l_info, PfrAddressInfo.AreaProperty, aDto.Area);
            LoadProperty(l_info, PfrAddressInfo.CityProperty, aDto.City);
            LoadProperty(l_info, PfrAddressInfo.LocalityProperty, aDto.Locality);
            LoadProperty(l_info, PfrAddressInfo.StreetProperty, aDto.Street);
            LoadProperty(l_info, PfrAddressInfo.HouseProperty, aDto.House);
            LoadProperty(l_info, PfrAddressInfo.BuildProperty, aDto.Build);
            LoadProperty(l_info, PfrAddressInfo.ApartmentProperty, aDto.Apartment);
            LoadProperty(l_info, PfrAddressInfo.AbAreaProperty, aDto.AbArea);
            LoadProperty(l_info, PfrAddressInfo.AbCityProperty, aDto.AbCity);
            LoadProperty(l_info, PfrAddressInfo.AbLocalityProperty, aDto.AbLocality);
            LoadProperty(l_info, PfrAddressInfo.AbStreetProperty, aDto.AbStreet);
            LoadProperty(l_info, PfrAddressInfo.AbHouseProperty, aDto.AbHouse);
            LoadProperty(l_info, PfrAddressInfo.AbBuildProperty, aDto.AbBuild);
            LoadProperty(l_info, PfrAddressInfo.AbApartmentProperty, aDto.AbApartment);
            LoadProperty(l_info, PfrAddressInfo.NonStructProperty, aDto.NonStruct);

            // MarkOld flags the object as existing and unchanged, the state CSLA expects for data
            // just read from storage.
            MarkOld(l_info);
            return l_info;
        }
    }
}
