/*
 * Read-only lookups that copy report stream types, and streams having a given foreign tax code,
 * into OiDataTable results. Each method opens and disposes its own database manager.
 */
using DrasaVex.CoreLib.Data;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using System;
using System.Data;
using System.Linq;
using System.Data.Entity;
using System.Data.OleDb;
using System.Data.SqlClient;
using DrasaVex.CoreLib;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.DeleteMe
{
	public static class ReportStreamQueries
	{
		public static OiDataTable GetAllReportStreamTypes()
		{
			// The Name column is filled from TypeName, and rows follow the order the database
			// returns them in.
			var vResult = new OiDataTable("ID", typeof(Guid), "Name", typeof(string), "Code", typeof(Int32));
			using (var vDbMgr = ServerUtils.GetDbManager())
			{
				var vReportStreamTypes = vDbMgr.DbContext.B2NReportStreamType.ToList();
				foreach (var vB2NReportStreamType in vReportStreamTypes)
				{
					vResult.AddRow(vB2NReportStreamType.Id,
												 vB2NReportStreamType.TypeName,
												 vB2NReportStreamType.Code);
				}
			}
			return vResult;
		}

    public static OiDataTable GetReportStreamsWithGiin(string aGiin)
    {
      var vResult = new OiDataTable("ID", typeof(Guid));

      // An empty or null code returns an empty table without opening the database.
      if (Stuff.NotNullOrEmpty(aGiin))
      {
        using (var vDbMgr = ServerUtils.GetDbManager())
        {
          var vReportStreams = vDbMgr.DbContext.B2NReportStream.Where(x => x.OfrForeignTaxCode == aGiin);
          // The query is enumerated directly inside the using block, so all rows are read before
          // the context is disposed.
          foreach (var vB2NReportStream in vReportStreams)
          {
            vResult.AddRow(vB2NReportStream.Id);
          }
        }
      }
      return vResult;
    }
  }
}
