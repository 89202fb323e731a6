/*
 * Maps B2NNsiCountry rows to CountryInfo objects. One Fetch overload loads the row by Id through
 * the EF context. The other takes an entity the caller already holds. Both go through the same
 * LoadFromDto mapping.
 */
using Csla;
using Csla.Server;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiCountry.Info
{
    public class CountryInfoFactory : ObjectFactory
    {
        [RunLocal]
        public CountryInfo Fetch(int aID)
        {
            DrasaVex.Server.Factory.Main.PgSqlServer.B2NNsiCountry country = null;
            using (var db = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // FirstOrDefault yields null when no country has this Id, and LoadFromDto turns
                // that into a null result.
                country = db.DbContext.B2NNsiCountry.FirstOrDefault(a=>a.Id == aID);
            }

            return LoadFromDto(country);
            
        }

        [RunLocal]
        public CountryInfo Fetch(DrasaVex.Server.Factory.Main.PgSqlServer.B2NNsiCountry aDto)
        {
            return LoadFromDto(aDto);
        }

        /// <summary>
        /// Returns null for a null entity. Otherwise it copies each column onto a new CountryInfo
        /// with LoadProperty, which sets values without running CSLA business rules.
        /// </summary>
        private CountryInfo LoadFromDto(DrasaVex.Server.Factory.Main.PgSqlServer.B2NNsiCountry aDto)
        {
            if (aDto == null)
                return null;
            var country = new CountryInfo();
                    
            LoadProperty(country, CountryInfo.IdProperty, aDto.Id);                   
            LoadProperty(country, CountryInfo.ShortNameProperty, aDto.ShortName);
            LoadProperty(country, CountryInfo.FullNameProperty, aDto.FullName);
            LoadProperty(country, CountryInfo.NumberCodeProperty, aDto.NumberCode);
            LoadProperty(country, CountryInfo.Alpha2Property, aDto.Alpha2);
            LoadProperty(country, CountryInfo.Alpha3Property, aDto.Alpha3);
            LoadProperty(country, CountryInfo.CommentProperty, aDto.Comment);
            LoadProperty(country, CountryInfo.OrderNumProperty, aDto.OrderNum);

            return country;
        }
    }
}
