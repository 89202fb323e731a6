/*
 * Builds read-only LegalPersonInfo objects from the B2NLegalPerson table of the PostgreSQL EF6
 * context. Each of the three Fetch overloads opens a named context manager, queries one legal
 * person row with its subject, the subject's taxpayers and its branch-office links eagerly
 * included, takes the first match and hands it to FetchFromDto. FetchFromDto copies columns into
 * the info object with LoadProperty and returns null when no row was found. The navigation data is
 * read after the using block has released the manager, which is why every query loads it through
 * Include.
 */
using System;
using System.Data.Entity;
using Csla;
using Csla.Server;
using DrasaVex.Domain;
using DrasaVex.Domain.LegalPerson.Criteria;
using System.Linq;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.LegalPerson.Info
{
	/// <summary>
	/// Серверная фабрика для информационного объекта <see cref="DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo"/>.
	/// </summary>
	public class LegalPersonInfoFactory : ObjectFactory
	{
		#region Получение данных

		// ReSharper disable RedundantAssignment

		/// <summary>
		/// Получить информационный объект по ID налогоплательщика.
		/// </summary>
		[RunLocal]
		public DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo Fetch(Guid taxPayerId)
		{
			B2NLegalPerson legalPersonInfoDto;
			// The manager is obtained by the name "B2PgDbContext" and is released when the using
			// block ends, so all reads from the database must finish inside it.
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				// This matches a legal person whose subject has any taxpayer with the given id.
				// FirstOrDefault applies no ordering, so if several legal persons qualify, which
				// one is returned is not fixed.
				legalPersonInfoDto = ctx.DbContext.B2NLegalPerson
					.Include(lp => lp.B2NSubject.B2NTaxPayer)
					.Include(lp => lp.B2NSubject.B2NBranchOffice_ChildId)
					.FirstOrDefault(lp => lp.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == taxPayerId));
			}
			// With no match the caller gets null; otherwise the entity, with its includes already
			// loaded, is mapped.
			return legalPersonInfoDto != null ? FetchFromDto(legalPersonInfoDto) : null;
		}

		/// <summary>
		/// Получить информационный объект по <see cref="B2NSubject.Id">ID субъекта</see>.
		/// </summary>
		[RunLocal]
		public DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo Fetch(LegalPersonBySubjectID aCriteria)
		{
			B2NLegalPerson dto;
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				dto = ctx.DbContext.B2NLegalPerson
					.Include(s => s.B2NSubject)
					.Include(s => s.B2NSubject.B2NTaxPayer)
					.Include(lp => lp.B2NSubject.B2NBranchOffice_ChildId)
					.FirstOrDefault(a => a.SubjectId.HasValue && a.SubjectId.Value == aCriteria.SubjectID);
			}
			{
				// A null dto is passed straight through, and FetchFromDto turns it into a null
				// result.
				return FetchFromDto(dto);
			}
		}

		/// <summary>
		/// Получить информационный объект по <see cref="DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.ID">ID</see>.
		/// </summary>
		public DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo Fetch(LegalPersonByID aCriteria)
		{
			B2NLegalPerson dto;
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				dto = ctx.DbContext.B2NLegalPerson
					.Include(s => s.B2NSubject)
					.Include(s => s.B2NSubject.B2NTaxPayer)
					.Include(s => s.B2NSubject.B2NBranchOffice_ChildId)
					.FirstOrDefault(lp => lp.Id == aCriteria.ID);
			}
			{
				return FetchFromDto(dto);
			}
		}

		// ReSharper restore RedundantAssignment

		/// <summary>
		/// Разобрать DTO в объекты.
		/// </summary>
		private DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo FetchFromDto(B2NLegalPerson aDto)
		{
			// This guard is what lets the criteria overloads pass an unmatched query result
			// without checking it themselves.
			if (aDto == null) return null;
			var lpInfo = new DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo();
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.IdProperty, aDto.Id);
			// SubjectId is nullable on the entity and goes through SrvDenull before it is loaded.
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.SubjectIdProperty, aDto.SubjectId.SrvDenull());
			// When the subject is absent, INN, KPP, both names and the taxpayer fields are never
			// loaded and keep their defaults.
			if (aDto.B2NSubject != null)
			{
				LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.InnProperty, aDto.B2NSubject.Inn);
				LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.KppProperty, aDto.B2NSubject.Kpp);
				LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.FullNameProperty, aDto.B2NSubject.FullName);
				LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.ShortNameProperty, aDto.B2NSubject.ShortName);

				if (aDto.B2NSubject.B2NTaxPayer != null)
				{
					// Only the first taxpayer of the subject is used, with no ordering. An empty
					// collection leaves TaxpayerId and TaxpayerType unloaded.
					var taxpayer = aDto.B2NSubject.B2NTaxPayer.FirstOrDefault();
					if (taxpayer != null)
					{
						LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.TaxpayerIdProperty, taxpayer.Id);
						LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.TaxpayerTypeProperty, taxpayer.TaxPayerType.SrvDenull());
					}
				}
			}
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.RegAddressIdProperty, aDto.RegAddressId);
			// Unlike the other nullable columns, IsSameAddress is passed through SrvDenull with an
			// explicit false argument.
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.IsSameAddressProperty, aDto.IsSameAddress.SrvDenull(false));
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.PostAddressIdProperty, aDto.PostAddressId);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.PhoneProperty, aDto.Phone);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.FaxProperty, aDto.Fax);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.EmailProperty, aDto.Email);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.OgrnProperty, aDto.Ogrn);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.PfrNumberProperty, aDto.PfrNumber);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.FssRegNumberProperty, aDto.FssRegNumber);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.FssAddCodeProperty, aDto.FssAddCode);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.InnRegCertificateIdProperty, aDto.InnRegCertificateId);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.OkpoProperty, aDto.Okpo);
			// The Okogu property is filled from the entity column spelled Ocogu.
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.OkoguProperty, aDto.Ocogu);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.OkatoProperty, aDto.Okato);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.OktmoProperty, aDto.Oktmo);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.IndustryNameProperty, aDto.IndustryName);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.OkvedCodeProperty, aDto.OkvedCode);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.OkvedNameProperty, aDto.OkvedName);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.OkfsCodeProperty, aDto.OkfsCode);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.OkfsNameProperty, aDto.OkfsName);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.OkopfCodeProperty, aDto.OkopfCode);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.OkopfNameProperty, aDto.OkopfName);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.BookRegNumberProperty, aDto.BookRegNum);
			LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.BookOrderNumberProperty, aDto.BookOrderNum);
			// The subject's B2NBranchOffice_ChildId rows link it as a child office. The first
			// row's ParentId becomes the parent office subject id. Without a subject, parent is
			// null.
			var parent = aDto.B2NSubject != null ? aDto.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault() : null;
			if (parent != null)
			{
				LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.ParentOfficeSubjectIdProperty, (Guid?)parent.ParentId);
			}
			else
			{
				// The null branch still loads the property, so ParentOfficeSubjectId is loaded
				// explicitly in every case, whether or not a parent exists.
				LoadProperty(lpInfo, DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.ParentOfficeSubjectIdProperty, (Guid?)null);
			}
			return lpInfo;
		}

		#endregion
	}
}
