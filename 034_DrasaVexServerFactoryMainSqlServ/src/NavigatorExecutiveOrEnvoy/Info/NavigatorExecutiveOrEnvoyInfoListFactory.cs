/*
 * Builds a read-only navigator list for one taxpayer. The list holds a back item, then the
 * taxpayer's employees as executives, then the envoys that are legal persons. All database rows
 * are read inside one context scope with eager includes. The entities are mapped to items after
 * that scope closes. Each executive and envoy item also gets a power-of-attorney title from its
 * own WarrantInfo fetch. The list is made writable before the first Add and locked again before it
 * is returned, so the order of those two SetIsReadOnly calls matters.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Criteria;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Info;
using DrasaVex.Domain.Warrant.Criteria;
using DrasaVex.Domain.Warrant.Info;
using DrasaVex.Server.Factory.Main.SqlServer;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.NavigatorExecutiveOrEnvoy.Info
{
	/// <summary>
	/// NavigatorExecutiveOrEnvoyInfo list factory.
	/// </summary>
	public class NavigatorExecutiveOrEnvoyInfoListFactory : ObjectFactory
	{
		/// <summary>
		/// Получить список закрепленных за налогоплательщиком лиц в должностном качестве и представителей организаций, с указанием вида полномочий
		/// </summary>
		/// <param name="criteria">Объект передачи критериев</param>
		/// <returns></returns>
		public NavigatorExecutiveOrEnvoyInfoList Fetch(
			ExecutiveOrEnvoyByTaxPayerCriteria criteria)
		{
			NavigatorExecutiveOrEnvoyInfoList result = new NavigatorExecutiveOrEnvoyInfoList();
			// The new list must be writable before any Add below; CSLA read-only lists reject
			// changes while IsReadOnly is true.
			this.SetIsReadOnly(result, false);

			// Получаем список всех должностных лиц организации с учетом введенных критериев
			List<B2NEmployee> executives;
			// Both lists are filled with ToList inside the using block, so the query runs before
			// the context is disposed. The Include paths load every navigation property the
			// mapping loops read later.
			List<B2NEnvoy> envoys;
			// Starts false, so it stays false when no taxpayer row matches the criteria.
			bool isBranch = false;
			using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				// Keeps employees whose employing subject has a taxpayer with the requested Id.
				executives = ctx.DbContext.B2NEmployee
					.Include(e => e.B2NEmployeePosition)
					.Include(e => e.B2NSubject.B2NTaxPayer)
					.Include(e => e.B2NPrivatePerson.B2NSubject)
					.Where(e => e.B2NSubject.B2NTaxPayer.Any(t => t.Id == criteria.TaxPayerId))
					.ToList(); ;

				// Keeps envoys whose principal subject belongs to the taxpayer and whose own
				// subject is a legal person. Envoys of any other subject type are left out.
				envoys = ctx.DbContext.B2NEnvoy
					.Include(e => e.B2NSubject_PrincipalId.B2NTaxPayer)
					.Include(e => e.B2NSubject_SubjectId)
					.Where(e => e.B2NSubject_PrincipalId.B2NTaxPayer.Any(t => t.Id == criteria.TaxPayerId)
						&& e.B2NSubject_SubjectId.Type == (int)global::DrasaVex.Domain.Enums.SubjectType.LegalPerson)
					.ToList();
				// True only when the taxpayer's subject has at least one B2NBranchOffice_ChildId
				// record. The value is copied onto the back item and onto executives; envoy items
				// never get it set.
				isBranch = ctx.DbContext.B2NTaxPayer
					.Include(t => t.B2NSubject.B2NBranchOffice_ChildId)
					.Any(t => t.Id == criteria.TaxPayerId && t.B2NSubject.B2NBranchOffice_ChildId.Count > 0);
			}


			//Добавляем в результирующий список верхний уровень - "НАЗАД"
			NavigatorExecutiveOrEnvoyInfo navigatorExecutiveOrEnvoyInfoPrev = new NavigatorExecutiveOrEnvoyInfo();
			// The back item has no database row, so it gets a fresh Guid. Its Id therefore differs
			// on every fetch, and it carries no SubjectId.
			LoadProperty(navigatorExecutiveOrEnvoyInfoPrev, NavigatorExecutiveOrEnvoyInfo.IdProperty, Guid.NewGuid());
			LoadProperty(navigatorExecutiveOrEnvoyInfoPrev, NavigatorExecutiveOrEnvoyInfo.ItemNameProperty, "..");
			LoadProperty(navigatorExecutiveOrEnvoyInfoPrev, NavigatorExecutiveOrEnvoyInfo.ImageIndexProperty, 0);
			LoadProperty(navigatorExecutiveOrEnvoyInfoPrev, NavigatorExecutiveOrEnvoyInfo.ItemTypeProperty, NavigatorItemType.Back);
			LoadProperty(navigatorExecutiveOrEnvoyInfoPrev, NavigatorExecutiveOrEnvoyInfo.PositionProperty, string.Empty);
			LoadProperty(navigatorExecutiveOrEnvoyInfoPrev, NavigatorExecutiveOrEnvoyInfo.PowerOfAttorneyProperty, string.Empty);
			LoadProperty(navigatorExecutiveOrEnvoyInfoPrev, NavigatorExecutiveOrEnvoyInfo.TaxPayerIdProperty, criteria.TaxPayerId);
			LoadProperty(navigatorExecutiveOrEnvoyInfoPrev, NavigatorExecutiveOrEnvoyInfo.IsBranchProperty, isBranch);
			result.Add(navigatorExecutiveOrEnvoyInfoPrev);

			// Добавляем список руководителей в дерево
			foreach (B2NEmployee employee in executives)
			{
				NavigatorExecutiveOrEnvoyInfo navigatorExecutiveOrEnvoyInfo = new NavigatorExecutiveOrEnvoyInfo();
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.IdProperty,
					employee.Id);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.SubjectIdProperty,
					employee.B2NPrivatePerson.B2NSubject.Id);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.IsExecutiveProperty,
					true);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.IsEnvoyProperty,
					false);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.ImageIndexProperty,
					1);
				// Joins last, first and patronymic names with spaces. string.Format turns a null
				// part into an empty string, so "Ivanov", "Ivan" and a null patronymic give
				// "Ivanov Ivan " with a trailing space.
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.ItemNameProperty,
					string.Format("{0} {1} {2}",
						employee.B2NPrivatePerson.LastName,
						employee.B2NPrivatePerson.FirstName,
						employee.B2NPrivatePerson.PatrName));
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.PositionProperty,
					employee.B2NEmployeePosition.ShortName);
				// Each executive triggers its own DataPortal fetch, so N executives cost N extra
				// calls. A null EmployerId is passed as Guid.Empty.
				WarrantInfo warrant = DataPortal.Fetch<WarrantInfo>(
					new WarrantInfoCriteria(
						employee.EmployerId ?? Guid.Empty,
						employee.B2NPrivatePerson.SubjectId,
						true,
						employee.Id, 0));
				// A null warrant leaves the power-of-attorney text empty instead of failing.
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.PowerOfAttorneyProperty,
					warrant != null ? warrant.TitName : string.Empty);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.TaxPayerIdProperty,
					criteria.TaxPayerId);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.IsBranchProperty, isBranch);
				// Only executive items receive the chief-executive flag.
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.IsChiefExecutiveProperty, employee.IsChiefExecutive);

				result.Add(navigatorExecutiveOrEnvoyInfo);
			}

			// Добавляем список представителей в дерево
			foreach (B2NEnvoy envoy in envoys)
			{
				// Envoy items use image index 2 and a fixed position label instead of a job title.
				NavigatorExecutiveOrEnvoyInfo navigatorExecutiveOrEnvoyInfo = new NavigatorExecutiveOrEnvoyInfo();
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.IdProperty, envoy.Id);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.SubjectIdProperty, envoy.SubjectId);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.IsExecutiveProperty, false);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.IsEnvoyProperty, true);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.ImageIndexProperty, 2);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.ItemNameProperty,
					envoy.B2NSubject_SubjectId.ShortName);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.TaxPayerIdProperty,
					criteria.TaxPayerId);
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.PositionProperty,
					"(организация - представитель)");
				// Null principal, subject and employee Ids are each replaced by Guid.Empty before
				// the warrant lookup.
				WarrantInfo warrant = DataPortal.Fetch<WarrantInfo>(
					new WarrantInfoCriteria(
						envoy.PrincipalId ?? Guid.Empty,
						envoy.SubjectId ?? Guid.Empty,
						true,
						envoy.EmployeeId ?? Guid.Empty, 0));
				LoadProperty(navigatorExecutiveOrEnvoyInfo, NavigatorExecutiveOrEnvoyInfo.PowerOfAttorneyProperty,
					warrant != null ? warrant.TitName : string.Empty);

				result.Add(navigatorExecutiveOrEnvoyInfo);
			}

			// Запрет редактирования объекта
			this.SetIsReadOnly(result, true);

			// The list is returned locked, with the back item first, then executives, then envoys,
			// each group in query order.
			return result;
		}
	}
}
