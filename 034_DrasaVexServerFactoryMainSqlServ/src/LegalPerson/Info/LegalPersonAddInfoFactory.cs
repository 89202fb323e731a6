/*
 * Builds a read-only LegalPersonAddInfo for one legal person id, combining the legal person's own
 * row with related info objects that are each fetched through separate DataPortal.Fetch calls. One
 * EF query runs first and loads the legal person with both address navigations. For category 2 it
 * also reads the first insurance row's registration number. The context is closed before any child
 * fetch runs. The registration address is also flattened into one comma-separated string. If no
 * row matches, an empty read-only object is returned rather than null.
 */
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer.LegalPerson.Info {
	using System;
	using DrasaVex.Domain.Address.Info;
	using DrasaVex.Domain.BankTaxPayer.Info;
	using DrasaVex.Domain.Certificate.Info;
	using DrasaVex.Domain.Employee.Criteria;
	using DrasaVex.Domain.Employee.Info;
	using DrasaVex.Domain.ForeignOrgRepTaxPayer.Info;
	using DrasaVex.Domain.LegalPerson.Info;
	using DrasaVex.Domain.NsiCountry.Info;

	public class LegalPersonAddInfoFactory: ObjectFactory {
		[RunLocal]
		public LegalPersonAddInfo Fetch(Guid lpId) {
			var obj = new LegalPersonAddInfo();
			string taxRegNumber=null;
			// The object is taken out of read-only mode so LoadProperty can fill it, and it is put
			// back before return on both the found and not-found paths.
			SetIsReadOnly(obj, false);
			B2NLegalPerson dto;
			using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext")) {
				// Both address navigations are eagerly included because their CountryId values are
				// read after the context has been disposed.
				dto = (
					from lp in (
						from p in ctx.DbContext.B2NLegalPerson.Include(lp=>lp.B2NAddress_PostAddressId).Include(lp=>lp.B2NAddress_RegAddressId)
						select p)
					where lp.Id == lpId
					select lp).FirstOrDefault();
				if (dto != null) {
					if (dto.LpCategory == 2) {
						var lastIns = (
							from i in ctx.DbContext.B2NInsurance
							where i.LegalPersonId == lpId
							select i).FirstOrDefault();
						if (lastIns != null)
							taxRegNumber = lastIns.RegNumber;
					}
				}
			}
			if (dto != null) {

				LoadProperty(obj, LegalPersonAddInfo.IdProperty, dto.Id);
				LoadProperty(obj,LegalPersonAddInfo.ForeignOrgRepTaxPayerProperty,
					DataPortal.Fetch<ForeignOrgRepTaxPayerInfo>(dto.Id));
				if (dto.RegAddressId != null){
					LoadProperty(obj, LegalPersonAddInfo.RegAddressProperty, DataPortal.Fetch<AddressInfo>(dto.RegAddressId));
					if (dto.B2NAddress_RegAddressId.CountryId != null)
						LoadProperty(obj, LegalPersonAddInfo.RegCountryProperty, DataPortal.Fetch<CountryInfo>(dto.B2NAddress_RegAddressId.CountryId));
					// The string is built from the RegAddress and RegCountry objects already
					// loaded above, so those loads must come first. It always has ten
					// comma-separated slots, and null parts format as empty. For example, with no
					// country, zip 123456 and every other part null, the result is the default
					// country literal followed by ",123456,,,,,,,,".
					var regFullAddress = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}",
						(obj.RegCountry == null) ? ("Российская Федерация") : (obj.RegCountry.FullName ?? obj.RegCountry.ShortName),
						obj.RegAddress.ZipCode,
						obj.RegAddress.SubjectName ?? string.Empty,
						obj.RegAddress.Area,
						obj.RegAddress.City,
						obj.RegAddress.Locality,
						obj.RegAddress.Street,
						obj.RegAddress.Building,
						obj.RegAddress.Block,
						obj.RegAddress.Apartment);
					LoadProperty(obj, LegalPersonAddInfo.RegAddressFullProperty, regFullAddress);
				}
				if (dto.PostAddressId != null) {
					LoadProperty(obj, LegalPersonAddInfo.PostAddressProperty, DataPortal.Fetch<AddressInfo>(dto.PostAddressId));
					if (dto.B2NAddress_PostAddressId.CountryId != null)
						LoadProperty(obj, LegalPersonAddInfo.PostCountryProperty, DataPortal.Fetch<CountryInfo>(dto.B2NAddress_PostAddressId.CountryId));

				}
				if (dto.InnRegCertificateId != null)
					LoadProperty(obj, LegalPersonAddInfo.CertificateProperty, DataPortal.Fetch<CertificateInfo>(dto.InnRegCertificateId));

				if (dto.SubjectId != null){
					// The head and the chief accountant are both looked up by the same subject id.
					// The two criteria differ only in the boolean flag and the title string.
					LoadProperty(obj, LegalPersonAddInfo.HeadProperty, DataPortal.Fetch<EmployeeInfo>(new SpecialEmployeeCriteria(dto.SubjectId.Value, true, string.Empty)));
					LoadProperty(obj, LegalPersonAddInfo.ChiefAccProperty, DataPortal.Fetch<EmployeeInfo>(new SpecialEmployeeCriteria(dto.SubjectId.Value, false, "Главный бухгалтер")));
				}
				// This is loaded even when it is null, which happens when the category is not 2 or
				// no insurance row exists.
				LoadProperty(obj, LegalPersonAddInfo.EgrssdProperty, taxRegNumber);
				if (dto.LpCategory == 1){
					LoadProperty(obj, LegalPersonAddInfo.BankTaxPayerProperty, DataPortal.Fetch<BankTaxPayerInfo>(dto.Id));
				}
			}
			SetIsReadOnly(obj, true);
			return obj;
		}
	}
}
