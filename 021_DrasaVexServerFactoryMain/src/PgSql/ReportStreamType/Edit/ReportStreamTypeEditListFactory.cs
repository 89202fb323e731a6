/*
 * Reads every report stream type ordered by code and keeps the ones allowed by an optional list of
 * codes. Each kept row becomes a child ReportStreamTypeEdit, placed in a list that is returned
 * read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.ReportStreamType.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStreamType.Edit
{
    /// <summary>
	/// Список потоков отчётности для редактирования
	/// </summary>
	[Serializable]
	public class ReportStreamTypeEditListFactory : ObjectFactory
    {
		private ReportStreamTypeEdit toInfo(B2NReportStreamType src)
		{
			var obj = new ReportStreamTypeEdit();
			LoadProperty(obj, ReportStreamTypeEdit.IdProperty, src.Id);
			LoadProperty(obj, ReportStreamTypeEdit.NameProperty, src.TypeName);
			LoadProperty(obj, ReportStreamTypeEdit.TypeEnumProperty, src.Code);
			// MarkAsChild flags the item as belonging to the list, as CSLA expects for items of a
			// business list.
			MarkAsChild(obj);
			return obj;
		}

		public ReportStreamTypeEditList Fetch(List<string> codes)
		{
			var list = new ReportStreamTypeEditList();
			SetIsReadOnly(list, false);
			using (var context = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				var results = context.DbContext.B2NReportStreamType.OrderBy(o => o.Code).ToList();
				foreach (var src in results)
				{
					// A null or empty codes list keeps every type. Otherwise the numeric code is
					// matched as a string, so codes ["1","3"] keep only the types with codes 1 and
					// 3. Filtering happens in memory after all rows are loaded.
					if (codes == null || !codes.Any() || codes.Contains(src.Code.ToString()))
					{
						list.Add(toInfo(src));
					}
				}
            }
		    SetIsReadOnly(list, true);
            return list;
		}

    }
}
