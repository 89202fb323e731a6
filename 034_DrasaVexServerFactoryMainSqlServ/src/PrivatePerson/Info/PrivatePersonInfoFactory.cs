/*
 * Builds PrivatePersonInfo objects from the "B2SqlDbContext" EF6 context. Three Fetch overloads
 * find a B2NPrivatePerson row by person id, by tax payer id or by subject id. Each eagerly loads
 * the subject, its tax payers and the country, then hands the row to FetchFromDto. FetchFromDto
 * copies the fields and loads a nested certificate and address through their own factories when
 * their ids are set. A fourth overload builds the object from a warrant subject row instead and
 * fetches the certificate and address through the data portal. All public methods are marked
 * RunLocal, so the data portal runs them in the calling process.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.PrivatePerson.Info;
using Csla.Data.EF6;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.Certificate.Info;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Server.Factory.Main.SqlServer.Certificate.Info;
using DrasaVex.Server.Factory.Main.SqlServer.Address.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.PrivatePerson.Info {
	public class PrivatePersonInfoFactory : ObjectFactory {

        [RunLocal]
		public PrivatePersonInfo Fetch(Guid aPrivatePersonID) {
            B2NPrivatePerson dtoResult;
            using(var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // FirstOrDefault gives null when no person has this id, and FetchFromDto passes
                // that null back to the caller.
                dtoResult = ctx.DbContext.B2NPrivatePerson
                    .Include(s => s.B2NSubject)
                    .Include(s => s.B2NSubject.B2NTaxPayer)
                    .Include(s => s.B2NNsiCountry)
                    .FirstOrDefault(lp => lp.Id == aPrivatePersonID);
            }
            return FetchFromDto(dtoResult);
        }

        [RunLocal]
        public PrivatePersonInfo Fetch(PrivatePersonByTaxPayerIdCriteria criteria)
		{
            B2NPrivatePerson dtoResult;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
                // Matches a person whose subject has a tax payer with the given id; if several
                // people match, FirstOrDefault takes one in no defined order.
                dtoResult = ctx.DbContext.B2NPrivatePerson
					.Include(s => s.B2NSubject.B2NTaxPayer)
					.Include(s => s.B2NSubject)
                    .Include(s => s.B2NNsiCountry)
                    .FirstOrDefault(p => p.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == criteria.TaxPayerId));
            }
            return FetchFromDto(dtoResult);
        }

        [RunLocal]
        public PrivatePersonInfo Fetch(PrivatePersonBySubjectID aCriteria) {
            B2NPrivatePerson dtoResult;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext")) {
                // Matches on the SubjectId foreign key column, so the subject row does not have to
                // be joined for the filter.
                dtoResult = ctx.DbContext.B2NPrivatePerson
                    .Include(s => s.B2NSubject)
                    .Include(s => s.B2NSubject.B2NTaxPayer)
                    .Include(s => s.B2NNsiCountry)
                    .FirstOrDefault(a => a.SubjectId == aCriteria.SubjectID);
            }
            return FetchFromDto(dtoResult);
        }

        /// <summary>
        /// Maps one loaded row to an info object and returns null for a null row. It relies on the
        /// Include calls of its callers for the subject, tax payer and country values.
        /// </summary>
        private PrivatePersonInfo FetchFromDto(B2NPrivatePerson aDto) {
            if (aDto == null)
                return null;
            var dataResult = new PrivatePersonInfo();
            LoadProperty(dataResult, PrivatePersonInfo.IdProperty, aDto.Id);
            LoadProperty(dataResult, PrivatePersonInfo.SubjectIdProperty, aDto.SubjectId);
            // A subject can have several tax payers, but only the first loaded one supplies
            // TaxPayerId; with none, the property keeps its default.
            if (aDto.B2NSubject != null && aDto.B2NSubject.B2NTaxPayer != null) {
                B2NTaxPayer taxPayer = aDto.B2NSubject.B2NTaxPayer.FirstOrDefault();
                if (taxPayer != null) {
                    LoadProperty(dataResult, PrivatePersonInfo.TaxPayerIdProperty, taxPayer.Id);
                }
            }
            if (aDto.B2NSubject != null) {
                LoadProperty(dataResult, PrivatePersonInfo.InnProperty, aDto.B2NSubject.Inn);
			}
            LoadProperty(dataResult, PrivatePersonInfo.FirstNameProperty, aDto.FirstName);
            LoadProperty(dataResult, PrivatePersonInfo.LastNameProperty, aDto.LastName);
            LoadProperty(dataResult, PrivatePersonInfo.PatrNameProperty, aDto.PatrName);
            LoadProperty(dataResult, PrivatePersonInfo.GenderProperty, aDto.Gender);
            LoadProperty(dataResult, PrivatePersonInfo.BirthDateProperty, aDto.BirthDate);
            LoadProperty(dataResult, PrivatePersonInfo.BirthPlaceProperty, aDto.BirthPlace);
			LoadProperty(dataResult, PrivatePersonInfo.CitizenshipIdProperty, aDto.CitizenshipId);
			// Without a country row, the country code and name keep their defaults.
			if (aDto.B2NNsiCountry != null) {
				LoadProperty(dataResult, PrivatePersonInfo.CountryCodeProperty, aDto.B2NNsiCountry.NumberCode);
				LoadProperty(dataResult, PrivatePersonInfo.CountryProperty, aDto.B2NNsiCountry.ShortName);
            }
            LoadProperty(dataResult, PrivatePersonInfo.IdentityCardIdProperty, aDto.IdentityCardId);
            LoadProperty(dataResult, PrivatePersonInfo.HomeAddressIdProperty, aDto.HomeAdressId);
            LoadProperty(dataResult, PrivatePersonInfo.HomePhoneProperty, aDto.HomePhone);
			LoadProperty(dataResult, PrivatePersonInfo.WorkPhoneProperty, aDto.WorkPhone);
			LoadProperty(dataResult, PrivatePersonInfo.ForeignAddressProperty, aDto.ForeignAddress);
			LoadProperty(dataResult, PrivatePersonInfo.EmailProperty, aDto.Email);
			// Last name, then first name plus a space when it is not empty, then patronymic: "L",
			// "F", "P" give "L F P", and "L", "", "P" give "L P".
			LoadProperty(dataResult, PrivatePersonInfo.FioProperty, aDto.LastName + " " + (aDto.FirstName != string.Empty ? aDto.FirstName + " " : string.Empty) + (aDto.PatrName != string.Empty ? aDto.PatrName : string.Empty));

			// Reads IdentityCardId and HomeAddressId back from dataResult, so these checks must
			// stay after the loads that set them. Each nested Fetch runs its own query.
			if (dataResult.IdentityCardId != null)
			{
				LoadProperty(dataResult, PrivatePersonInfo.CertificateProperty, new CertificateInfoFactory().Fetch(dataResult.IdentityCardId.Value));
            }
            if (dataResult.HomeAddressId != null)
            {
				LoadProperty(dataResult, PrivatePersonInfo.AddressProperty, new AddressInfoFactory().Fetch(dataResult.HomeAddressId.Value));
            }
            LoadProperty(dataResult, PrivatePersonInfo.SnilsProperty, aDto.Snils);
			return dataResult;
        }

        [RunLocal]
        public PrivatePersonInfo Fetch(PrPersFromWarrantSubject wrntCriteia) {
            // The object is created before the query, so a missing warrant subject still yields an
            // object rather than null.
            var dataResult = new PrivatePersonInfo();
            B2NWrntSubject dtoWrntSubject;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext")) {
                dtoWrntSubject = ctx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == wrntCriteia.WrntSubjectId);
            }
			
			// The object is unlocked while the properties are loaded and locked again before it is
			// returned.
			SetIsReadOnly(dataResult, false);

            if (dtoWrntSubject != null) {
                // The Id here is the warrant subject's id, not a private person id.
                LoadProperty(dataResult, PrivatePersonInfo.IdProperty, dtoWrntSubject.Id);
                // Certificate and address come through DataPortal.Fetch, keyed by the warrant
                // subject's passport and address ids.
                LoadProperty(dataResult, PrivatePersonInfo.CertificateProperty, DataPortal.Fetch<CertificateInfo>(dtoWrntSubject.PassportId));
                LoadProperty(dataResult, PrivatePersonInfo.AddressProperty, DataPortal.Fetch<AddressInfo>(dtoWrntSubject.AddressId));
                LoadProperty(dataResult, PrivatePersonInfo.CitizenshipIdProperty, dtoWrntSubject.CitizenshipId);
                LoadProperty(dataResult, PrivatePersonInfo.FirstNameProperty, dtoWrntSubject.Name);
                LoadProperty(dataResult, PrivatePersonInfo.PatrNameProperty, dtoWrntSubject.Patronymic);
                LoadProperty(dataResult, PrivatePersonInfo.LastNameProperty, dtoWrntSubject.Surname);
                LoadProperty(dataResult, PrivatePersonInfo.FioProperty, dtoWrntSubject.FullName);
                LoadProperty(dataResult, PrivatePersonInfo.InnProperty, dtoWrntSubject.Inn);
            }

			SetIsReadOnly(dataResult, true);

			return dataResult;
        }
    }
}
