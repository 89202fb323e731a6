/*
 * Loads one person row, together with the registration address, the actual address and the
 * certificate with its type, from the named database, and turns it into a person info object.
 * Fetch only runs the query, and LoadFromDto does the mapping, so LoadFromDto can also take a row
 * obtained elsewhere. The addresses are fetched again through the CSLA data portal by id in the
 * same database, while the certificate is built from the row already loaded. A missing person
 * gives null, not an exception.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Certificate.Info;
using DrasaVex.Domain.Enums;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Domain.PfrPerson.Info;
using System.Data.Entity;
using DrasaVex.Domain.PfrAddress.Criteria;
using DrasaVex.Domain.PfrAddress.Info;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using DrasaVex.Domain.PfrPerson.Criteria;

namespace DrasaVex.Server.Factory.Main.SqlServer.PfrPerson.Info
{
    /// <summary>
    /// Класс фабрики по созданию Домена ФЛ.
    /// </summary>
    public class PfrPersonInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Метод загрузки
        /// </summary>
        [RunLocal]
        public PfrPersonInfo Fetch(PfrPersonCriteria criteria)
        {
            B2NPfrPersons dto;
            var connString = ServerUtils.GetConnectionString(criteria.BaseName);

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager(connString))
            {
                var query = ctx.DbContext.B2NPfrPersons
                        .Include(p => p.B2NPfrAddress_RegAddressId)
                        .Include(p => p.B2NPfrAddress_ActualAddressId)
                        .Include(p => p.B2NCertificate.B2NCertificateType)
                        .Where(f => f.Id == criteria.DocumentId);

                // FirstOrDefault yields null when no person has the requested id, and LoadFromDto
                // then returns null.
                dto = query.FirstOrDefault();
            }

            // Mapping runs after the manager is disposed, so it uses only data already loaded
            // through the Include calls plus new data portal fetches.
            return LoadFromDto(dto, criteria.BaseName);
        }

        /// <summary>
        /// It is public so callers that hold an entity row can reuse the mapping; dbName is used
        /// only to fetch the addresses from the same database.
        /// </summary>
        public PfrPersonInfo
            LoadFromDto(B2NPfrPersons dto, string dbName)
        {
            if (dto == null)
                return null;

            var person = new PfrPersonInfo();

            LoadProperty(person, PfrPersonInfo.IdProperty, dto.Id);
            LoadProperty(person, PfrPersonInfo.EmployerTaxpayerIdProperty, dto.EmployerTpId);
            LoadProperty(person, PfrPersonInfo.SurnameProperty, dto.Surname);
            LoadProperty(person, PfrPersonInfo.NameProperty, dto.Name);
            LoadProperty(person, PfrPersonInfo.PatronymicProperty, dto.Patronymic);
            LoadProperty(person, PfrPersonInfo.TabNumberProperty, dto.TabNumber);
            LoadProperty(person, PfrPersonInfo.SnilsProperty, dto.Snils);
            LoadProperty(person, PfrPersonInfo.InnProperty, dto.Inn);
            LoadProperty(person, PfrPersonInfo.DismissDateProperty, dto.DismissDate);
            LoadProperty(person, PfrPersonInfo.BirthDateProperty, dto.BirthDate);
            // The stored number is cast to the enum without a range check, so an unknown value
            // becomes an unnamed enum value and raises no error.
            LoadProperty(person, PfrPersonInfo.BirthPlaceTypeProperty, (PfrBirthPlaceType)dto.BirthPlaceType);
            LoadProperty(person, PfrPersonInfo.BirthCountryProperty, dto.BirthCountry);
            LoadProperty(person, PfrPersonInfo.BirthRegionProperty, dto.BirthRegion);
            LoadProperty(person, PfrPersonInfo.BirthDistrictProperty, dto.BirthDistrict);
            LoadProperty(person, PfrPersonInfo.BirthCityProperty, dto.BirthCity);
            LoadProperty(person, PfrPersonInfo.GenderProperty, (BioGender)(dto.Gender.Denull<byte>()));
            LoadProperty(person, PfrPersonInfo.CitizenshipCountryIdProperty, dto.CitizenshipId);
            // Any non-zero stored flag counts as true: 1 or 2 both give true, and only 0 gives
            // false.
            LoadProperty(person, PfrPersonInfo.IsActualAddressProperty, dto.IsActualAddress != 0);
            LoadProperty(person, PfrPersonInfo.HomePhoneProperty, dto.HomePhone);
            LoadProperty(person, PfrPersonInfo.WorkPhoneProperty, dto.WorkPhone);
            LoadProperty(person, PfrPersonInfo.ResidentStatusProperty, dto.ResidentStatus.IntDenull(-1));
            LoadProperty(person, PfrPersonInfo.ForeignCountryIdProperty, dto.ForeignCountryId);
            LoadProperty(person, PfrPersonInfo.ForeignAddressProperty, dto.ForeignAddress);
            LoadProperty(person, PfrPersonInfo.ForeignInnProperty, dto.InnForeign);
            LoadProperty(person, PfrPersonInfo.CustomIDProperty, dto.CustomId);

            // Each address is loaded only when its related row exists; otherwise the person's
            // address property is never set here.
            if (dto.B2NPfrAddress_RegAddressId != null)
            {
                PfrAddressCriteria acrit = new PfrAddressCriteria(
                    dto.B2NPfrAddress_RegAddressId.Id,
                    dbName);

                // A separate data portal fetch by address id and database name reads the address
                // again instead of reusing the included row.
                var regAddr = DataPortal.Fetch<PfrAddressInfo>(acrit);

                LoadProperty(person, PfrPersonInfo.RegAddressProperty, regAddr);
            }

            if (dto.B2NPfrAddress_ActualAddressId != null)
            {
                PfrAddressCriteria acrit = new PfrAddressCriteria(
                    dto.B2NPfrAddress_ActualAddressId.Id,
                    dbName);

                var actAddr = DataPortal.Fetch<PfrAddressInfo>(acrit);

                LoadProperty(person, PfrPersonInfo.ActualAddressProperty, actAddr);
            }

            // The certificate is built from the row read with the person (and its type), so it
            // comes from the same database as the person, like the addresses above.
            if (dto.B2NCertificate != null)
            {
                var cert = DataPortal.Fetch<CertificateInfo>(dto.B2NCertificate);

                LoadProperty(person, PfrPersonInfo.PassportProperty, cert);
            }

            return person;
        }
    }
}
