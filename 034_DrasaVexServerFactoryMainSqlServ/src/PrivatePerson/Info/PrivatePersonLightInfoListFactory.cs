/*
 * Loads every private person, together with the subject, the address region and the certificate
 * type, and maps each one to a PrivatePersonLightInfo. The address and certificate are reduced to
 * comma-joined summary strings. The resulting list is locked read-only before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla.Server;
using DrasaVex.Domain.PrivatePerson.Info;
using Csla.Data.EF6;


namespace DrasaVex.Server.Factory.Main.SqlServer.PrivatePerson.Info {
	public class PrivatePersonLightInfoListFactory : ObjectFactory {

		public PrivatePersonLightInfoList Fetch() {
			var result = new PrivatePersonLightInfoList();
			SetIsReadOnly(result, false);

			List<B2NPrivatePerson> dataPrivatePersons;
			using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext")) {
				// No filter or ordering is applied, so all person rows are read into memory in
				// database order.
				dataPrivatePersons = ctx.DbContext.B2NPrivatePerson
					.Include(p => p.B2NSubject)
					.Include(p => p.B2NAddress.B2NNsiRegion)
					.Include(p => p.B2NCertificate.B2NCertificateType)
					.ToList();
			}
			foreach (var dataPersons in dataPrivatePersons) {
				var dataResult = new PrivatePersonLightInfo();
				LoadProperty(dataResult, PrivatePersonLightInfo.IdProperty, dataPersons.Id);
				LoadProperty(dataResult, PrivatePersonLightInfo.DateOfBirthProperty, dataPersons.BirthDate);
				LoadProperty(dataResult, PrivatePersonLightInfo.FirstNameProperty, dataPersons.FirstName);
				LoadProperty(dataResult, PrivatePersonLightInfo.LastNameProperty, dataPersons.LastName);
				LoadProperty(dataResult, PrivatePersonLightInfo.PatrNameProperty, dataPersons.PatrName);
				LoadProperty(dataResult, PrivatePersonLightInfo.InnProperty, dataPersons.B2NSubject.Inn);
				// Eight address fields are joined with commas, and Trim removes only the commas at
				// either end. Region "R", city "C" and all other fields empty give "R,,C,,,,," and
				// then "R,,C". A missing address gives an empty string.
				LoadProperty(dataResult, PrivatePersonLightInfo.AddressDataProperty, dataPersons.B2NAddress == null ? string.Empty : string.Format("{0},{1},{2},{3},{4},{5},{6},{7}", 
					dataPersons.B2NAddress.B2NNsiRegion == null ? string.Empty : dataPersons.B2NAddress.B2NNsiRegion.ShortName,
					dataPersons.B2NAddress.Area, dataPersons.B2NAddress.City, dataPersons.B2NAddress.Locality, dataPersons.B2NAddress.Street,
					dataPersons.B2NAddress.Building, dataPersons.B2NAddress.Block, dataPersons.B2NAddress.Apartment).Trim(new[] { ',' }));
				// Type name, series, number, issue date as a short date in the current culture,
				// and issuing organisation. A missing date leaves an empty slot between commas.
				LoadProperty(dataResult, PrivatePersonLightInfo.CertificateDataProperty, dataPersons.B2NCertificate == null ? string.Empty :
                    string.Format("{0},{1},{2},{3},{4}", dataPersons.B2NCertificate.B2NCertificateType == null ? string.Empty : dataPersons.B2NCertificate.B2NCertificateType.Name,
					dataPersons.B2NCertificate.Series, dataPersons.B2NCertificate.Number, dataPersons.B2NCertificate.IssueDate.HasValue ? 
                    dataPersons.B2NCertificate.IssueDate.Value.ToShortDateString() : 
					string.Empty, dataPersons.B2NCertificate.IssueOrg).Trim(new[] { ',' }));

				result.Add(dataResult);
			}
			SetIsReadOnly(result, true);
			return result;
		}
	}
}
