#undef RUN_ON_SERVER
#define RUN_LOCAL

using Csla.Server;
using System.Linq;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.ReportStream.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStream.Command
{
    /// <summary>
    /// Команда проверки пустой ли поток
    /// </summary>
    public class IsEmptyReportStreamCommandFactory : ObjectFactory
    {
		/// <summary>
		/// Проверка пустой ли поток
		/// </summary>
		/// <param name="obj">Проверка пустой ли поток</param>
		/// <returns>Проверка пустой ли поток</returns>
        public IsEmptyReportStreamCommand Execute(IsEmptyReportStreamCommand obj)
        {
			var result = false;
            using (var context = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
				// Any() lets the database stop at the first matching document instead of counting
				// them all.
				result = context.DbContext.B2NDocument.Any(s => s.ReportStreamId == obj.ReportStreamId);
			}
            
            // Result is true when no document refers to the stream, including for a stream id that
            // does not exist.
            obj.Result = !result;
            return obj;
        }

	}

}
