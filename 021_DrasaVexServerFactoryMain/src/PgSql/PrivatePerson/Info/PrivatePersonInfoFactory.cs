/*
 * Builds read-only PrivatePersonInfo objects from the PostgreSQL context, looked up by person id,
 * by tax payer id, by subject id, or from a warrant subject row. The first three overloads
 * eager-load subject, tax payers and country. Each materializes one row inside the context
 * manager's scope and hands it to FetchFromDto, which copies fields and pulls the certificate and
 * address through their own factories. The warrant-subject overload maps a different table
 * directly and loads related objects through the data portal instead. No state is kept between
 * calls, and each Fetch opens its own context manager.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Certificate.Info;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Server.Factory.Main.PgSql.Address.Info;
using DrasaVex.Server.Factory.Main.PgSql.Certificate.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.PgSql.PrivatePerson.Info
{
    public class PrivatePersonInfoFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the data portal run this in the calling process. The Include calls load
        /// subject, tax payers and country with the person so FetchFromDto can read them after the
        /// manager is disposed. It returns null when no row has the id.
        /// </summary>
        [RunLocal]
        public PrivatePersonInfo Fetch(Guid aPrivatePersonID)
        {
            B2NPrivatePerson entity;
            using (var dbMan = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                entity = dbMan.DbContext.B2NPrivatePerson
                    .Include(s => s.B2NSubject)
                    .Include(s => s.B2NSubject.B2NTaxPayer)
                    .Include(s => s.B2NNsiCountry)
                    .FirstOrDefault(lp => lp.Id == aPrivatePersonID);
            }
            return FetchFromDto(entity);
        }

        [RunLocal]
        public PrivatePersonInfo Fetch(PrivatePersonByTaxPayerIdCriteria criteria)
        {
            B2NPrivatePerson entity;
            using (var dbMan = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Matches the first person whose subject has any tax payer with the criteria's id;
                // no ordering is applied, so if several persons match, which one is returned is
                // not fixed.
                entity = dbMan.DbContext.B2NPrivatePerson
                    .Include(s => s.B2NSubject)
                    .Include(s => s.B2NSubject.B2NTaxPayer)
                    .Include(s => s.B2NNsiCountry)
                    .FirstOrDefault(p => p.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == criteria.TaxPayerId));
            }
            PrivatePersonInfo dto = FetchFromDto(entity);

            return dto;
        }

        [RunLocal]
        public PrivatePersonInfo Fetch(PrivatePersonBySubjectID aCriteria)
        {
            B2NPrivatePerson dto;
            using (var dbMan = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Looks up by the person's own SubjectId column rather than through joined rows; a
                // miss yields a null row and so a null result.
                dto = dbMan.DbContext.B2NPrivatePerson
                                .Include(s => s.B2NSubject)
                                .Include(s => s.B2NSubject.B2NTaxPayer)
                                .Include(s => s.B2NNsiCountry)
                                .FirstOrDefault(a => a.SubjectId == aCriteria.SubjectID);

            }
            PrivatePersonInfo entity = FetchFromDto(dto);

            return entity;
        }

        /// <summary>
        /// Shared mapper for the three entity-based Fetch overloads; it returns null on a null row,
        /// so callers pass a miss straight through.
        /// </summary>
        private PrivatePersonInfo FetchFromDto(B2NPrivatePerson aDto)
        {
            if (aDto == null) return null;

            PrivatePersonInfo entity = new PrivatePersonInfo();
            LoadProperty(entity, PrivatePersonInfo.IdProperty, aDto.Id);
            LoadProperty(entity, PrivatePersonInfo.SubjectIdProperty, aDto.SubjectId);

            if (aDto.B2NSubject != null && aDto.B2NSubject.B2NTaxPayer != null)
            {
                // Only the first tax payer of the subject is used; with none, TaxPayerId keeps its
                // default.
                var taxPayer = aDto.B2NSubject.B2NTaxPayer.FirstOrDefault();
                if (taxPayer != null)
                {
                    LoadProperty(entity, PrivatePersonInfo.TaxPayerIdProperty, taxPayer.Id);
                }
            }

            if (aDto.B2NSubject != null)
                LoadProperty(entity, PrivatePersonInfo.InnProperty, aDto.B2NSubject.Inn);
            LoadProperty(entity, PrivatePersonInfo.FirstNameProperty, aDto.FirstName);
            LoadProperty(entity, PrivatePersonInfo.LastNameProperty, aDto.LastName);
            LoadProperty(entity, PrivatePersonInfo.PatrNameProperty, aDto.PatrName);
            // Gender is held on the info object as a byte, so the entity value is cast.
            LoadProperty(entity, PrivatePersonInfo.GenderProperty, (byte)aDto.Gender);
            LoadProperty(entity, PrivatePersonInfo.BirthDateProperty, aDto.BirthDate);
            LoadProperty(entity, PrivatePersonInfo.BirthPlaceProperty, aDto.BirthPlace);
            LoadProperty(entity, PrivatePersonInfo.CitizenshipIdProperty, aDto.CitizenshipId);
            // Country code and name stay unset when the country navigation is absent.
            if (aDto.B2NNsiCountry != null)
            {
                LoadProperty(entity, PrivatePersonInfo.CountryCodeProperty, aDto.B2NNsiCountry.NumberCode);
                LoadProperty(entity, PrivatePersonInfo.CountryProperty, aDto.B2NNsiCountry.ShortName);
            }
            LoadProperty(entity, PrivatePersonInfo.IdentityCardIdProperty, aDto.IdentityCardId);
            LoadProperty(entity, PrivatePersonInfo.HomeAddressIdProperty, aDto.HomeAdressId);
            LoadProperty(entity, PrivatePersonInfo.HomePhoneProperty, aDto.HomePhone);
            LoadProperty(entity, PrivatePersonInfo.WorkPhoneProperty, aDto.WorkPhone);
            LoadProperty(entity, PrivatePersonInfo.ForeignAddressProperty, aDto.ForeignAddress);
            LoadProperty(entity, PrivatePersonInfo.EmailProperty, aDto.Email);
            // Builds the full name as last name, first name and patronymic separated by spaces,
            // skipping an empty first name or patronymic. For example, L, F, P gives "L F P",
            // while L with empty F and P gives "L " with a trailing space.
            LoadProperty(entity, PrivatePersonInfo.FioProperty, aDto.LastName + " " +
                                                                (aDto.FirstName != string.Empty ? aDto.FirstName + " " : string.Empty) +
                                                                (aDto.PatrName != string.Empty ? aDto.PatrName : string.Empty));

            // Reads back the id just loaded. The certificate and address are fetched by separate
            // factory calls, each with its own query, and only when their ids are present.
            if (entity.IdentityCardId.HasValue)
            {
                LoadProperty(entity, PrivatePersonInfo.CertificateProperty, new CertificateInfoFactory().Fetch(entity.IdentityCardId.Value));
            }
            if (entity.HomeAddressId.HasValue)
            {
                LoadProperty(entity, PrivatePersonInfo.AddressProperty, new AddressInfoFactory().Fetch(entity.HomeAddressId.Value));
            }

            LoadProperty(entity, PrivatePersonInfo.SnilsProperty, aDto.Snils);

            return entity;
        }

        /// <summary>
        /// Получает инфообъект ФЛ на основе data transfer object ВЫГРУЗКИ ("НАЗНАЧЕНИЕ ЗАЩИТЫ") ФЛ 
        /// </summary>
        /// <param name="wrntCriteia">Критерий для получения </param>
        /// <returns></returns>
        [RunLocal]
        public PrivatePersonInfo Fetch(PrPersFromWarrantSubject wrntCriteia)
        {
            // Unlike the other overloads, this always returns an object; when no warrant subject
            // row matches, every property is left at its default.
            PrivatePersonInfo entity = new PrivatePersonInfo();
            B2NWrntSubject dto;
            using (var dbMan = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                dto = dbMan.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == wrntCriteia.WrntSubjectId);
            }
            // The object is unlocked for loading and locked again afterward, so callers receive it
            // read-only.
            SetIsReadOnly(entity, false);
            if (dto != null)
            {
                LoadProperty(entity, PrivatePersonInfo.IdProperty, dto.Id);
                // Certificate and address come through the data portal by id rather than through
                // the factories used in FetchFromDto, and the full name is taken as stored rather
                // than assembled.
                LoadProperty(entity, PrivatePersonInfo.CertificateProperty, DataPortal.Fetch<CertificateInfo>(dto.Passportid));
                LoadProperty(entity, PrivatePersonInfo.AddressProperty, DataPortal.Fetch<AddressInfo>(dto.Addressid));
                LoadProperty(entity, PrivatePersonInfo.CitizenshipIdProperty, dto.Citizenshipid);
                LoadProperty(entity, PrivatePersonInfo.FirstNameProperty, dto.Name);
                LoadProperty(entity, PrivatePersonInfo.PatrNameProperty, dto.Patronymic);
                LoadProperty(entity, PrivatePersonInfo.LastNameProperty, dto.Surname);
                LoadProperty(entity, PrivatePersonInfo.FioProperty, dto.Fullname);
                LoadProperty(entity, PrivatePersonInfo.InnProperty, dto.Inn);
            }
            SetIsReadOnly(entity, true);

            return entity;
        }
    }
}
