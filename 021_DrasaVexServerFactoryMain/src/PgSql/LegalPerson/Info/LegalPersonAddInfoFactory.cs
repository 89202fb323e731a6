using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.BankTaxPayer.Info;
using DrasaVex.Domain.Certificate.Info;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Info;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Server.Factory.Main.PgSql.Util;

namespace DrasaVex.Server.Factory.Main.PgSql.LegalPerson.Info
{
    /// <summary>
    /// Фабрика информации о дополнительных реквизитах юридического лица
    /// </summary>
    public class LegalPersonAddInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Загрузка дополнительных реквизитов по идентификатору юридического лица
        /// </summary>
        /// <param name="lpId">Ид юр. лица</param>
        /// <returns>Объект дополнительных реквизитов юр. лица</returns>
        /// <remarks>
        /// Представляет собой стратегию загрузки:
        /// объект юр. лица добавляется в контекст (LINQ-to-Entity)
        /// с "уже имеющимися" объектами адреса резидентства и адреса для направления почтовой корреспонденции,
        /// связанными от него. Остальные данные получаются через публичный ДП (Csla) со слиянием.
        /// Стратегия позволяет исключить дополнительные выборки из базы по справочным данным (через ссылки напрямую),
        /// а также не ограничиваться выборкой только ID.
        /// На уровне клиента дополнительные данные будут сделаны операцией проекции.
        /// </remarks>
        [RunLocal]
        public LegalPersonAddInfo Fetch(Guid lpId)
        {
            var result = new LegalPersonAddInfo();
            string egrssd = null;
            B2NLegalPerson data;

            // NOTE: Для предотвращения установки свойств бизнес объектов, формирующихся тут
            // по средствам их свойств доступа для установки флагов модификации
            // в действительное состояние (значение false)
            SetIsReadOnly(result, false);

            // The context is closed before the DataPortal fetches below, so only the eagerly
            // included addresses may be touched through navigation properties afterwards.
            using (var dbm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                data = dbm.DbContext.B2NLegalPerson
                    .Include(i => i.PostAddress)
                    .Include(i => i.RegAddress)
                    .FirstOrDefault(w => w.Id == lpId);

                // The insurance registration number is read only for category 2, inside the same
                // context; for any other category Egrssd stays null.
                if (data != null && data.LpCategory == 2)
                {
                    var ins = dbm.DbContext.B2NInsurance.FirstOrDefault(f => f.LegalPersonId == lpId);
                    if (ins != null) egrssd = ins.RegNumber;
                }
            }

            // When no legal person matches, an empty read-only object is returned rather than
            // null.
            if (data != null)
            {
                LoadProperty(result, LegalPersonAddInfo.IdProperty, data.Id);

                LoadProperty(result, LegalPersonAddInfo.ForeignOrgRepTaxPayerProperty,
                    DataPortal.Fetch<ForeignOrgRepTaxPayerInfo>(data.Id));

                // Адрес постоянного проживания, страны
                if (data.RegAddressId.HasValue)
                {
                    LoadProperty(result, LegalPersonAddInfo.RegAddressProperty,
                        DataPortal.Fetch<AddressInfo>(data.RegAddressId));
                    // Reads the country id from the included RegAddress navigation, so this
                    // depends on the Include above; without it the address would be null here.
                    if (data.RegAddress.CountryId.HasValue)
                    {
                        LoadProperty(result, LegalPersonAddInfo.RegCountryProperty,
                            DataPortal.Fetch<CountryInfo>(data.RegAddress.CountryId));
                    }

                    // Always ten comma-separated fields in fixed order: country, zip, subject,
                    // area, city, locality, street, building, block, apartment. Null parts other
                    // than the subject format as empty text, so a blank field keeps its comma,
                    // e.g. "Российская Федерация,101000,,,..." still holds nine commas.
                    var addrRus = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}",
                        result.RegCountry == null ? "Российская Федерация" : (result.RegCountry.FullName ?? result.RegCountry.ShortName),
                        result.RegAddress.ZipCode,
                        result.RegAddress.SubjectName ?? string.Empty,
                        result.RegAddress.Area,
                        result.RegAddress.City,
                        result.RegAddress.Locality,
                        result.RegAddress.Street,
                        result.RegAddress.Building,
                        result.RegAddress.Block,
                        result.RegAddress.Apartment);
                    LoadProperty(result, LegalPersonAddInfo.RegAddressFullProperty, addrRus);
                }

                // Адрес для направления корреспонденции, страны
                if (data.PostAddressId.HasValue)
                {
                    LoadProperty(result, LegalPersonAddInfo.PostAddressProperty,
                        DataPortal.Fetch<AddressInfo>(data.PostAddressId));
                    if (data.PostAddress.CountryId.HasValue)
                    {
                        LoadProperty(result, LegalPersonAddInfo.PostCountryProperty,
                            DataPortal.Fetch<CountryInfo>(data.PostAddress.CountryId));
                    }
                }

                if (data.InnRegCertificateId.HasValue)
                    LoadProperty(result, LegalPersonAddInfo.CertificateProperty, DataPortal.Fetch<CertificateInfo>(data.InnRegCertificateId));
                if (data.SubjectId.HasValue)
                {
                    LoadProperty(result, LegalPersonAddInfo.HeadProperty, DataPortal.Fetch<EmployeeInfo>(new SpecialEmployeeCriteria(data.SubjectId.Value, true, string.Empty)));
                    // Same subject id as the head, but the flag is false and the position text is
                    // given, so the two lookups return different employees.
                    LoadProperty(result, LegalPersonAddInfo.ChiefAccProperty, DataPortal.Fetch<EmployeeInfo>(new SpecialEmployeeCriteria(data.SubjectId.Value, false, "Главный бухгалтер")));
                }

                // Loaded even when null, so the property is always explicitly set once the legal
                // person exists.
                LoadProperty(result, LegalPersonAddInfo.EgrssdProperty, egrssd);

                // Bank taxpayer data is fetched only for category 1; other categories leave it
                // unset.
                if (data.LpCategory == 1) // юр. лицо
                {
                    LoadProperty(result, LegalPersonAddInfo.BankTaxPayerProperty, 
                    DataPortal.Fetch<BankTaxPayerInfo>(data.Id));
                }
            }

            // Restores read-only state once all properties are loaded; every exit with a result
            // passes here, including when no legal person was found.
            SetIsReadOnly(result, true);

            return result;
        }
    }
}
