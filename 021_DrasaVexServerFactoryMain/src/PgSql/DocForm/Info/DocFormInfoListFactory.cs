/*
 * Turns B2NDocForm rows, each loaded together with its DocType, into DocFormInfo children through
 * the data portal and collects them in a DocFormInfoList. One overload selects by form id. The
 * other picks a document type's enabled forms for a history range. Both first unlock the list with
 * SetIsReadOnly(false) so children can be added.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.DocForm.Info;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocForm.Info 
{
	/// <summary>DocFormInfoList factory.</summary>
	public class DocFormInfoListFactory : ObjectFactory 
	{
	#region Factory Methods

		[RunLocal]
		public DocFormInfoList Fetch(Guid? formId)
		{
			DocFormInfoList result = new DocFormInfoList();
			SetIsReadOnly(result, false);
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var contextQuery =
                    from formDto in ctx.DbContext.B2NDocForm.Include(s => s.DocType).OrderBy(s => s.DocFormNum)
                    where (formId == null || formId == Guid.Empty || formId == formDto.Id)
                    select formDto;

                foreach (var formDto in contextQuery.ToList())
                {
                    result.Add(DataPortal.Fetch<DocFormInfo>(formDto));
                }
            }
			return result;
		}

		public DocFormInfoList Fetch(Domain.DocForm.Criteria.DocFormHistoryCriteria criteria)
		{
			var result = new DocFormInfoList();
			SetIsReadOnly(result, false);
			List<B2NDocForm> formDtoList = null;
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				var contextQuery = from f in ctx.DbContext.B2NDocForm.Include(f => f.DocType)
									where f.DocTypeId == criteria.DocTypeId && f.Disabled == false
											&& (f.EndDate == null || f.EndDate.Value.Year >= (criteria.FirstYearInTree - 1))
									orderby f.BeginDate descending
									select f;

				// Forms that end before FirstYearInTree - 1 are dropped; for example, 2020 keeps
				// forms ending in 2019 or later. Among forms with the same BeginDate, open-ended
				// ones come first, because a null EndDate makes the key true and true sorts first
				// when descending, followed by the latest EndDate. ToList runs the query before
				// the context is disposed.
				formDtoList = contextQuery.ThenByDescending(f => f.EndDate == null).ThenByDescending(f => f.EndDate).ToList();

			}
			foreach (var formDto in formDtoList)
			{
				result.Add(DataPortal.Fetch<DocFormInfo>(formDto));
			}
			SetIsReadOnly(result, true);
			return result;
		}
	#endregion
	}
}
