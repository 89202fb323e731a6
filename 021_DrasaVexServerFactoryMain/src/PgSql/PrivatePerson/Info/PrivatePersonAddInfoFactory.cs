/*
 * Builds a read-only PrivatePersonAddInfo for a private person from the EF6 context through a CSLA
 * object factory. The Guid overload loads the person with country and self-employed data, copies
 * fields in with LoadProperty, and gets the certificate and address as their own info objects
 * through DataPortal. The criteria overload finds the person by SubjectId and passes the Id to the
 * Guid overload, so both share one mapping.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;

using DbContextManager = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>;

namespace DrasaVex.Server.Factory.Main.PgSql.PrivatePerson.Info
{
	/// <summary>
	/// Класс фабрики объектов, используемый для маршалинга клиент-сервер
	/// </summary>
	public class PrivatePersonAddInfoFactory : ObjectFactory
	{
		/// <summary>
		/// Запрос объекта реквизитов субъекта (физическое лицо) по id субъекта (физическое лицо).
		/// </summary>
		[RunLocal]
		public Domain.PrivatePerson.Info.PrivatePersonAddInfo Fetch(Guid personId)
		{
			Domain.PrivatePerson.Info.PrivatePersonAddInfo result = new Domain.PrivatePerson.Info.PrivatePersonAddInfo();
			// открыть соединение с БД
			SetIsReadOnly(result, false);

			// DbContextManager keeps one context per name, so a nested call using the same name
			// reuses this context instead of opening another.
			using (DbContextManager ctxMgr = DbContextManager.GetManager("B2PgDbContext"))
			{
				// Include eager-loads the related rows in one query; only the country and
				// self-employed rows are read here.
				var person = ctxMgr.DbContext.B2NPrivatePerson
					.Include(s => s.B2NNsiCountry)
					.Include(s => s.B2NAddress)
					.Include(s => s.B2NCertificate)
					.Include(s => s.B2NSelfEmployed)
					.FirstOrDefault(lp => lp.Id == personId);

				// With no match the result keeps default values, Id included, rather than being
				// null.
				if (person != null)
				{
					LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.IdProperty, person.Id);

					// Citizenship is optional; without a country both citizenship fields stay at
					// their defaults.
					if (person.B2NNsiCountry != null)
					{
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.CitizenshipProperty, person.B2NNsiCountry.ShortName);
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.CitizenshipCodeProperty, person.B2NNsiCountry.NumberCode);
					}

					// The certificate comes from its own factory through DataPortal by
					// IdentityCardId, not from the included navigation.
					LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.CertificateProperty, DataPortal.Fetch<Domain.Certificate.Info.CertificateInfo>(person.IdentityCardId));

					// The address is fetched the same way by HomeAdressId.
					LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.AddressProperty, DataPortal.Fetch<Domain.Address.Info.AddressInfo>(person.HomeAdressId));

					// SNILS is the person's own, with or without a self-employed record.
					LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.SnilsProperty, person.Snils);

					// Only one self-employed record is used; with several, the query sets no
					// order, so which one is chosen is not fixed.
					var selfEmployed = person.B2NSelfEmployed.FirstOrDefault();

					// Without a self-employed record, every registry and classifier field stays at
					// its default.
					if (selfEmployed != null)
					{
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.OgrnipProperty, selfEmployed.Ogrnip);
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.PfrRegnumProperty, selfEmployed.PfrRegnum);
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.PfrRegnumSelfProperty, selfEmployed.PfrRegnumSelf);
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.FssRegnumProperty, selfEmployed.FssRegnum);
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.FssRegnumselfProperty, selfEmployed.FssRegnumSelf);

						// ОКВЭД.
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.OkvedCodeProperty, selfEmployed.OkvedCode);
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.OkvedNameProperty, selfEmployed.OkvedName);

						// ОКПО.
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.OkpoProperty, selfEmployed.Okpo);

						// ОКФС.
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.OkfsCodeProperty, selfEmployed.OkfsCode);
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.OkfsNameProperty, selfEmployed.OkfsName);

						// ОКОПФ.
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.OkopfCodeProperty, selfEmployed.OkopfCode);
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.OkopfNameProperty, selfEmployed.OkopfName);

						// Номер записи ЕГРИП.
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.BookRegNumProperty, selfEmployed.BookRegNum);

						// Номер записи реестра (дата постановки на учет или дата регистрации).
						LoadProperty(result, Domain.PrivatePerson.Info.PrivatePersonAddInfo.BookOrderNumProperty, selfEmployed.BookOrderNum);
					}
				}
			}

			SetIsReadOnly(result, true);
			return result;
		}

		/// <summary>
		/// Запрос объекта реквизитов субъекта (физическое лицо) по subjectId.
		/// </summary>
		/// <param name="aCriteria">Объект-критерий, содержащий параметры запроса.</param>
		/// <returns>Объект типа <see cref="Domain.PrivatePerson.Info.PrivatePersonAddInfo" />.</returns>
		[RunLocal]
		public Domain.PrivatePerson.Info.PrivatePersonAddInfo Fetch(Domain.PrivatePerson.Criteria.PrivatePersonBySubjectID aCriteria)
		{
			Domain.PrivatePerson.Info.PrivatePersonAddInfo result = new Domain.PrivatePerson.Info.PrivatePersonAddInfo();
			using (DbContextManager ctxMgr = DbContextManager.GetManager("B2PgDbContext"))
			{
				// With several persons sharing a SubjectId, the first row returned is used.
				var person = ctxMgr.DbContext.B2NPrivatePerson.FirstOrDefault(f => f.SubjectId == aCriteria.SubjectID);
				if (person != null)
				{
					Guid personId = person.Id;

					// Runs a second query by Id inside the first context's scope, reusing the open
					// context.
					result = Fetch(personId);
				}
			}

			// With no match, the new instance is returned as constructed, without the read-only
			// step above.
			return result;
		}
	}
}
