/*
 * Loads one person by id, together with the registration address, the actual address and the
 * certificate, and maps the record to PfrPersonInfo. Fetch reads the row with these three
 * relations included and hands it to LoadFromDto. LoadFromDto copies the scalar columns and casts
 * the numeric codes to enums. For each related row that is present, it fetches the matching info
 * object through a further DataPortal call. If no person matches, the result is null rather than
 * an exception.
 */
using System.Linq;

using Csla;
using Csla.Server;
using DrasaVex.CoreLib;
using DrasaVex.Domain.PfrAddress.Criteria;
using DrasaVex.Domain.PfrAddress.Info;
using DrasaVex.Domain.PfrPerson.Criteria;
using DrasaVex.Domain.PfrPerson.Info;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Certificate.Info;


namespace DrasaVex.Server.Factory.Main.PgSql.PfrPerson.Info
{
    public class PfrPersonInfoFactory : ObjectFactory
    {
        [RunLocal]
        public PfrPersonInfo Fetch(PfrPersonCriteria criteria)
        {
            B2NPfrPersons res;
            var cs = ServerUtils.GetConnectionString(criteria.BaseName);
            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager(cs)) {
                // FirstOrDefault returns null when no row has the criteria's DocumentId, and
                // LoadFromDto then passes that null back to the caller.
                res = ctx.DbContext.B2NPfrPersons
                    .Include(p => p.RegAddress)
                    .Include(p => p.ActualAddress)
                    .Include(p => p.B2NCertificate)
                    .FirstOrDefault(f => f.Id == criteria.DocumentId);
            }
            return LoadFromDto(res, criteria.BaseName);
        }
        
        /// <summary>
        /// Public, so a row that is already loaded can be mapped directly. dbName is used only to
        /// point the address fetches at the same database.
        /// </summary>
        public PfrPersonInfo LoadFromDto(B2NPfrPersons dto, string dbName)
        {
            if (dto == null) 
                return null;

            var result = new PfrPersonInfo();

            LoadProperty(result, PfrPersonInfo.IdProperty, dto.Id);
            LoadProperty(result, PfrPersonInfo.EmployerTaxpayerIdProperty, dto.EmployerTpId);
            LoadProperty(result, PfrPersonInfo.SurnameProperty, dto.Surname);
            LoadProperty(result, PfrPersonInfo.NameProperty, dto.Name);
            LoadProperty(result, PfrPersonInfo.PatronymicProperty, dto.Patronymic);
            LoadProperty(result, PfrPersonInfo.TabNumberProperty, dto.TabNumber);
            LoadProperty(result, PfrPersonInfo.SnilsProperty, dto.Snils);
            LoadProperty(result, PfrPersonInfo.InnProperty, dto.Inn);
            LoadProperty(result, PfrPersonInfo.DismissDateProperty, dto.DismissDate);
            LoadProperty(result, PfrPersonInfo.BirthDateProperty, dto.BirthDate);
            // The stored number is cast straight to the enum with no range check, so a code the
            // enum does not define becomes an unnamed enum value.
            LoadProperty(result, PfrPersonInfo.BirthPlaceTypeProperty, (PfrBirthPlaceType)dto.BirthPlaceType);
            LoadProperty(result, PfrPersonInfo.BirthCountryProperty, dto.BirthCountry);
            LoadProperty(result, PfrPersonInfo.BirthRegionProperty, dto.BirthRegion);
            LoadProperty(result, PfrPersonInfo.BirthDistrictProperty, dto.BirthDistrict);
            LoadProperty(result, PfrPersonInfo.BirthCityProperty, dto.BirthCity);
            LoadProperty(result, PfrPersonInfo.GenderProperty, (BioGender)dto.Gender.Denull());
            LoadProperty(result, PfrPersonInfo.CitizenshipCountryIdProperty, dto.CitizenshipId);
            // The flag is stored as a number; any nonzero value reads as true, for example 2 gives
            // true and 0 gives false.
            LoadProperty(result, PfrPersonInfo.IsActualAddressProperty, dto.IsActualAddress != 0);
            LoadProperty(result, PfrPersonInfo.HomePhoneProperty, dto.HomePhone);
            LoadProperty(result, PfrPersonInfo.WorkPhoneProperty, dto.WorkPhone);
            LoadProperty(result, PfrPersonInfo.ResidentStatusProperty, Stuff.IntDenull((byte?)dto.ResidentStatus, -1));
            LoadProperty(result, PfrPersonInfo.ForeignCountryIdProperty, dto.ForeignCountryId);
            LoadProperty(result, PfrPersonInfo.ForeignAddressProperty, dto.ForeignAddress);
            LoadProperty(result, PfrPersonInfo.ForeignInnProperty, dto.InnForeign);
            LoadProperty(result, PfrPersonInfo.CustomIDProperty, dto.CustomId);

            // Загрузка адреса регистрации
            if (dto.RegAddress != null)
            {
                // The included address row supplies only its id. The address itself is fetched
                // again through its own factory, so the loaded fields come from that fetch, not
                // from this row.
                LoadProperty(result, PfrPersonInfo.RegAddressProperty,
                             DataPortal.Fetch<PfrAddressInfo>(new PfrAddressCriteria(dto.RegAddress.Id, dbName))
                             );
    
            }
    
            // Загрузка адреса проживания
            if (dto.ActualAddress != null)
            {
                LoadProperty(result, PfrPersonInfo.ActualAddressProperty,
                             DataPortal.Fetch<PfrAddressInfo>(new PfrAddressCriteria(
                                                                                     dto.ActualAddress.Id, dbName))
                             );
            }
    
    
            // Without a linked certificate the passport property keeps its default value.
            if (dto.B2NCertificate != null)
            {
                // Unlike the address fetches, only the id is passed here, so no database name
                // travels with this request.
                var cert = DataPortal.Fetch<DrasaVex.Domain.Certificate.Info.CertificateInfo>(dto.B2NCertificate.Id);

                LoadProperty(result, PfrPersonInfo.PassportProperty, cert);
            }


            

            return result;
        }
    }
}
