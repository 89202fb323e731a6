/*
 * Sets Result to true when no document row refers to the command's ReportStreamId, and to false
 * when at least one does; Any is sent to the database as an existence test.
 */
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.ReportStream.Command;
using System.Data.SqlClient;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Command
{
	public class IsEmptyReportStreamCommandFactory : ObjectFactory
	{
		public IsEmptyReportStreamCommand Execute(IsEmptyReportStreamCommand obj)
		{
			using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
                obj.Result = !ctx.DbContext.B2NDocument.Any(s => s.ReportStreamId == obj.ReportStreamId);
			}
			return obj;
		}
	}
}
