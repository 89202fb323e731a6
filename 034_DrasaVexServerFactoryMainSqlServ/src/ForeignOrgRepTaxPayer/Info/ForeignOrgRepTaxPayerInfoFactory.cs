/*
 * Loads a read-only summary of a foreign organisation representative, looked up by the legal
 * person it belongs to rather than by its own id. One Entity Framework query fetches the row, and
 * text fields are copied with null turned into empty strings. Each country that is present is
 * loaded as a separate CountryInfo through the data portal.
 */
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Info;
using DrasaVex.Domain.NsiCountry.Info;
using System;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.ForeignOrgRepTaxPayer.Info
{
    public class ForeignOrgRepTaxPayerInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Fetch method.
        /// Loading the info object
        /// </summary>
        /// <param name="legalPersonId">legalPerson identifier</param>
        /// <returns>ForeignOrgRepTaxPayerInfo info object</returns>
        [RunLocal]
        public ForeignOrgRepTaxPayerInfo Fetch(Guid legalPersonId)
        {
            B2NForeignOrgRep fOrg = null;
            // The info object is created before the query, so callers never get null; an unknown
            // legal person id yields an object holding only default values.
            var entity = new ForeignOrgRepTaxPayerInfo();
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                fOrg = ctx.DbContext.B2NForeignOrgRep
                    .Include(b => b.B2NNsiCountry_RegCountryId)
                    .Include(b => b.B2NNsiCountry_LocationCountryId)
                    .FirstOrDefault(f => f.LegalPersonId == legalPersonId);
            }
            if (fOrg != null)
            {
                LoadProperty(entity, ForeignOrgRepTaxPayerInfo.IdProperty, fOrg.Id);
                LoadProperty(entity, ForeignOrgRepTaxPayerInfo.LegalPersonIdProperty, fOrg.LegalPersonId);
                // OrgName, ForeignTpCode and RegCountryAddress are never left null here; a missing
                // value becomes an empty string.
                LoadProperty(entity, ForeignOrgRepTaxPayerInfo.OrgNameProperty, fOrg.OrgName ?? "");
                LoadProperty(entity, ForeignOrgRepTaxPayerInfo.ForeignTpCodeProperty, fOrg.ForeignTpCode ?? "");

                // The registration country is loaded into RegCountryProperty and the location
                // country into LocationCountryProperty;
                // each lookup runs only when its id is present.
                if (fOrg.RegCountryId != null)
                    LoadProperty(entity, ForeignOrgRepTaxPayerInfo.RegCountryProperty, DataPortal.Fetch<CountryInfo>(fOrg.RegCountryId));
                LoadProperty(entity, ForeignOrgRepTaxPayerInfo.RegCountryAddressProperty, fOrg.RegCountryAddress ?? "");
                if (fOrg.LocationCountryId != null)
                    LoadProperty(entity, ForeignOrgRepTaxPayerInfo.LocationCountryProperty, DataPortal.Fetch<CountryInfo>(fOrg.LocationCountryId));

            }

            return entity;
        }
    }
}
