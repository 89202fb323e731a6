/*
 * Maps a legal person row and its subject onto a LegalPersonInfo. Three Fetch overloads locate the
 * row in different ways: through any tax payer of its subject, through its subject id, or through
 * its own id. All three then hand the row to FetchFromDto. Each query eagerly includes the
 * subject, its tax payers and its branch-office links, because FetchFromDto reads those
 * navigations after the context has been disposed. A missing row yields null rather than an empty
 * object.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Server.Factory.Main.SqlServer.Util;

namespace DrasaVex.Server.Factory.Main.SqlServer.LegalPerson.Info {
	public class LegalPersonInfoFactory: ObjectFactory {
		[RunLocal]
		public LegalPersonInfo Fetch(Guid taxPayerId) {
			B2NLegalPerson dto;
			using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext")) {
				// The row matches when any tax payer attached to its subject has the given id.
				// Including the B2NSubject.B2NTaxPayer path also loads B2NSubject itself.
				dto = (
						 from lp in ctx.DbContext.B2NLegalPerson.Include(lp => lp.B2NSubject.B2NTaxPayer).Include(lp => lp.B2NSubject.B2NBranchOffice_ChildId)
						 where ((from tp in lp.B2NSubject.B2NTaxPayer
								 where (tp.Id == taxPayerId)
								 select tp).Any())
						 select lp).FirstOrDefault();
			}
			// This null check is repeated inside FetchFromDto, so both paths return null for a
			// missing row.
			return ((dto==null)?(null):(FetchFromDto(dto)));
		}

		[RunLocal]
		public LegalPersonInfo Fetch(LegalPersonBySubjectID aCriteria) {
			B2NLegalPerson dto;
			using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext")) {
				// Rows whose SubjectId is null are filtered out before the comparison with the
				// criteria's SubjectID.
				dto = (from a in ctx.DbContext.B2NLegalPerson.Include(s => s.B2NSubject).Include(s => s.B2NSubject.B2NTaxPayer).Include(s => s.B2NSubject.B2NBranchOffice_ChildId)
					   where a.SubjectId.HasValue && a.SubjectId.Value == aCriteria.SubjectID
					   select a).FirstOrDefault();
			}
			return FetchFromDto(dto);
		}

		public LegalPersonInfo Fetch(LegalPersonByID aCriteria) {
			B2NLegalPerson dto;
			using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext")) {
				dto = (
					 from lp in ctx.DbContext.B2NLegalPerson.Include(s => s.B2NSubject).Include(s => s.B2NSubject.B2NTaxPayer).Include(s => s.B2NSubject.B2NBranchOffice_ChildId)
					 where lp.Id == aCriteria.ID
					 select lp).FirstOrDefault();
			}
			// FetchFromDto returns null when no legal person has this id.
			return FetchFromDto(dto);
		}

		/// <summary>
		/// Copies scalar columns directly from the row. Subject-derived fields are skipped when the
		/// subject navigation is null, which leaves those properties at their defaults.
		/// </summary>
		private LegalPersonInfo FetchFromDto(B2NLegalPerson aDto) {
			if (aDto == null)
				return null;
			var obj = new LegalPersonInfo();
			LoadProperty(obj, LegalPersonInfo.IdProperty, aDto.Id);
			LoadProperty(obj, LegalPersonInfo.SubjectIdProperty, ServerUtils.SrvDenull(aDto.SubjectId));
			if (aDto.B2NSubject != null) {
				LoadProperty(obj, LegalPersonInfo.InnProperty, aDto.B2NSubject.Inn);
				LoadProperty(obj, LegalPersonInfo.KppProperty, aDto.B2NSubject.Kpp);
				LoadProperty(obj, LegalPersonInfo.FullNameProperty, aDto.B2NSubject.FullName);
				LoadProperty(obj, LegalPersonInfo.ShortNameProperty, aDto.B2NSubject.ShortName);
				if (aDto.B2NSubject.B2NTaxPayer != null) {
					// Only the first tax payer of the subject is mapped, and its id and type stay
					// unset when the collection is empty.
					var firstTaxpayer = aDto.B2NSubject.B2NTaxPayer.FirstOrDefault();
					if (firstTaxpayer != null) {
						LoadProperty(obj, LegalPersonInfo.TaxpayerIdProperty, firstTaxpayer.Id);
						LoadProperty(obj, LegalPersonInfo.TaxpayerTypeProperty, ServerUtils.SrvDenull(firstTaxpayer.TaxPayerType));
					}
				}
			}

			LoadProperty(obj, LegalPersonInfo.RegAddressIdProperty, aDto.RegAddressId);
			LoadProperty(obj, LegalPersonInfo.IsSameAddressProperty, ServerUtils.SrvDenull(aDto.IsSameAddress, false));
			LoadProperty(obj, LegalPersonInfo.PostAddressIdProperty, aDto.PostAddressId);
			LoadProperty(obj, LegalPersonInfo.PhoneProperty, aDto.Phone);
			LoadProperty(obj, LegalPersonInfo.FaxProperty, aDto.Fax);
			LoadProperty(obj, LegalPersonInfo.EmailProperty, aDto.Email);
			LoadProperty(obj, LegalPersonInfo.OgrnProperty, aDto.Ogrn);
			LoadProperty(obj, LegalPersonInfo.PfrNumberProperty, aDto.PfrNumber);
			LoadProperty(obj, LegalPersonInfo.FssRegNumberProperty, aDto.FssRegNumber);
			LoadProperty(obj, LegalPersonInfo.FssAddCodeProperty, aDto.FssAddCode);
			LoadProperty(obj, LegalPersonInfo.InnRegCertificateIdProperty, aDto.InnRegCertificateId);
			LoadProperty(obj, LegalPersonInfo.OkpoProperty, aDto.Okpo);
			// Property and column names differ here and below. OkoguProperty is filled from the
			// column spelled Ocogu, and the book registration and order numbers are filled from
			// BookRegNum and BookOrderNum.
			LoadProperty(obj, LegalPersonInfo.OkoguProperty, aDto.Ocogu);
			LoadProperty(obj, LegalPersonInfo.OkatoProperty, aDto.Okato);
			LoadProperty(obj, LegalPersonInfo.OktmoProperty, aDto.Oktmo);
			LoadProperty(obj, LegalPersonInfo.IndustryNameProperty, aDto.IndustryName);
			LoadProperty(obj, LegalPersonInfo.OkvedCodeProperty, aDto.OkvedCode);
			LoadProperty(obj, LegalPersonInfo.OkvedNameProperty, aDto.OkvedName);
			LoadProperty(obj, LegalPersonInfo.OkfsCodeProperty, aDto.OkfsCode);
			LoadProperty(obj, LegalPersonInfo.OkfsNameProperty, aDto.OkfsName);
			LoadProperty(obj, LegalPersonInfo.OkopfCodeProperty, aDto.OkopfCode);
			LoadProperty(obj, LegalPersonInfo.OkopfNameProperty, aDto.OkopfName);
			LoadProperty(obj, LegalPersonInfo.BookRegNumberProperty, aDto.BookRegNum);
			LoadProperty(obj, LegalPersonInfo.BookOrderNumberProperty, aDto.BookOrderNum);
			// The parent subject comes from the first branch-office link in which this subject is
			// the child. It is explicitly loaded as null when there is no subject or no such link.
			var firstOffice = (aDto.B2NSubject == null) ? null : aDto.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault();
			if (firstOffice != null)
				LoadProperty(obj, LegalPersonInfo.ParentOfficeSubjectIdProperty, firstOffice.ParentId);
			else
				LoadProperty(obj, LegalPersonInfo.ParentOfficeSubjectIdProperty, null);
			
			return obj;

		}
	}
}
