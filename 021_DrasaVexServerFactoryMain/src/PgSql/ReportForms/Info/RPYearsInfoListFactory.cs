/*
 * Produces a list of distinct report period indexes, as strings, for periods that have both a
 * begin and an end date, newest index first.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using System.Data.Entity;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  public class RPYearsInfoListFactory : ObjectFactory
  {
    #region factory methods

    public RPYearsInfoList Fetch(SelectFromVReportSlotCriteria criteria)
    {
      var returnValue = new RPYearsInfoList();
      // Unlocked so that Add is allowed while the list is filled.
      SetIsReadOnly(returnValue, false);
      using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // Distinct runs on PeriodIndex alone and the ordering is descending, so indexes 3, 5, 5
        // become the entries "5" then "3".
        var result = dbContextManager.DbContext.B2NReportPeriod.Where(p => p.BeginDate != null && p.EndDate != null).Select(p => new { p.PeriodIndex }).Distinct()
        .OrderByDescending(p => p.PeriodIndex);
        var periodIndexlist = result.ToList();
        if (periodIndexlist.Any())
        {
          foreach (var periodIndex in periodIndexlist)
          {
            returnValue.Add(new RPYearsInfo(periodIndex.PeriodIndex.ToString()));
          }
        }
      }

      return returnValue;
    }

    #endregion
  }
}
