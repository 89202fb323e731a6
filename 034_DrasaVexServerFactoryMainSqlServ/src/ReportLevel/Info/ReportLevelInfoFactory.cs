/*
 * Loads one ReportLevelInfo from the first B2NReportLevel row the context returns. It copies the
 * fields with LoadProperty after the context is disposed and stores a null NavOrderNum as 0. When
 * the table is empty it returns null instead of the object it created.
 */
using System.Linq;
using DrasaVex.Domain.ReportLevel.Info;
using Csla.Data.EF6;
using Csla.Core;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportLevel.Info
{
    public class ReportLevelInfoFactory:Csla.Server.ObjectFactory
    {
        public ReportLevelInfo Fetch(string code)
        {
            // This object is created before the query, but it is only returned when a row is
            // found.
            ReportLevelInfo _info = new ReportLevelInfo();
            B2NReportLevel level=null;
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var db = manager.DbContext;

                level = db.B2NReportLevel.FirstOrDefault();

                
            }
            if (level != null)
            {
                LoadProperty(_info, ReportLevelInfo.propId, level.Id);
                LoadProperty(_info, ReportLevelInfo.propName, level.Name);
                // NavOrderNum is nullable in the row, and null is stored as 0.
                LoadProperty(_info, ReportLevelInfo.propNavOrderNum, level.NavOrderNum ?? 0);
                LoadProperty(_info, ReportLevelInfo.propAlias, level.Alias);
                LoadProperty(_info, ReportLevelInfo.propVisible, level.Visible);
                LoadProperty(_info, ReportLevelInfo.propLevelType, level.LevelType);
                return _info;
            }
            
            return null;
        }
    }
}
