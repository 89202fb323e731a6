/*
 * Fills a list of report period indexes, largest first. Each index appears once, taken only from
 * periods that have both a begin and an end date.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Server.Solver;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public class RPYearsInfoListFactory : ObjectFactory
    {
        public RPYearsInfoList Fetch(SelectFromVReportSlotCriteria criteria)
        {
            RPYearsInfoList list = new RPYearsInfoList();
            // The list is opened for writing so that the Add calls below are accepted.
            SetIsReadOnly(list, false);
            using (DbContextManager<B2SqlDbContext> dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // default(DateTime?) is null, so this keeps only periods with both dates set.
                // Distinct then merges periods that share an index, so indexes 5, 5, 7 become the
                // entries "7" and "5".
                var data =
                    (from p in dbContextManager.DbContext.B2NReportPeriod
                     where (p.BeginDate != default(DateTime?) && p.EndDate != default(DateTime?))
                     select new
                     {
                         PeriodIndex = p.PeriodIndex
                     }).Distinct().OrderByDescending(p => p.PeriodIndex).ToList();
                if (data.Any())
                {
                    foreach (var yearsInfo in data)
                    {
                        list.Add(new RPYearsInfo(yearsInfo.PeriodIndex.ToString()));
                    }
                }
            }
            return list;
        }
    }
}
