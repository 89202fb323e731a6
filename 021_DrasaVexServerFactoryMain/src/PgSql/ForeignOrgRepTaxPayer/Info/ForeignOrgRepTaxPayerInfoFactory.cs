/*
 * Loads a read-only summary of the foreign-organisation representative attached to a legal person,
 * looked up by legal person id, with both countries fetched as separate info objects.
 */
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;


namespace DrasaVex.Server.Factory.Main.PgSql.ForeignOrgRepTaxPayer.Info
{
    public class ForeignOrgRepTaxPayerInfoFactory : Csla.Server.ObjectFactory
    {
        [RunLocal]
        public ForeignOrgRepTaxPayerInfo Fetch(Guid legalPersonId)
        {
            B2NForeignOrgRep dto = null;
            // The result is created up front, so a legal person with no rep row yields an empty
            // object, never null.
            var result = new ForeignOrgRepTaxPayerInfo();
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Both country navigations are included, yet the country properties below are
                // filled by separate data portal fetches by id.
                dto =
                    ctx.DbContext.B2NForeignOrgRep.Include(b => b.RegCountry)
                        .Include(b => b.LocationCountry)
                        .FirstOrDefault(f => f.LegalPersonId == legalPersonId);
            }
            if (dto != null)
            {
                LoadProperty(result, ForeignOrgRepTaxPayerInfo.IdProperty, dto.Id);
                LoadProperty(result, ForeignOrgRepTaxPayerInfo.LegalPersonIdProperty, dto.LegalPersonId);
                // Null text columns become empty strings, so the name, code and address are never
                // null.
                LoadProperty(result, ForeignOrgRepTaxPayerInfo.OrgNameProperty, dto.OrgName ?? "");
                LoadProperty(result, ForeignOrgRepTaxPayerInfo.ForeignTpCodeProperty, dto.ForeignTpCode ?? "");
                // Each country is fetched only when its id is set; otherwise that country property
                // keeps its default.
                if(dto.RegCountryId != null)
                LoadProperty(result, ForeignOrgRepTaxPayerInfo.RegCountryProperty,
                         Csla.DataPortal.Fetch<Domain.NsiCountry.Info.CountryInfo>(dto.RegCountryId));
                LoadProperty(result, ForeignOrgRepTaxPayerInfo.RegCountryAddressProperty, dto.RegCountryAddress ?? "");
                if(dto.LocationCountryId != null)
                LoadProperty(result, ForeignOrgRepTaxPayerInfo.LocationCountryProperty,
                         Csla.DataPortal.Fetch<Domain.NsiCountry.Info.CountryInfo>(dto.LocationCountryId));

            }
            return result;
        }
    }
}
