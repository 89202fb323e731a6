/*
 * Loads report stream types into a CSLA info list, ordered by type name, through two Fetch
 * overloads. With criteria, it keeps types whose code equals some state agency's type. Without
 * criteria, it keeps types referenced by at least one report stream. Both overloads open the list
 * for adding, get the shared named EF context, and project to anonymous rows. Distinct and the
 * sort run in the query, and the rows are then copied into info objects.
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
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public class ReportStreamTypeInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// The criteria overload keeps stream types that match a state agency. Its results are
        /// ordered by type name.
        /// </summary>
        public ReportStreamTypeInfoList Fetch(SelectFromVReportSlotCriteria criteria)
        {
            ReportStreamTypeInfoList list = new ReportStreamTypeInfoList();
            SetIsReadOnly(list, false);
            // GetManager with the same name hands back a shared context while an outer manager for
            // that name is still open. Disposing it releases only this use of that context.
            using (DbContextManager<B2SqlDbContext> dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                DbSet<B2NStateAgency> StateAgencies = dbContextManager.DbContext.B2NStateAgency;
                DbSet<B2NReportStreamType> StreamTypes = dbContextManager.DbContext.B2NReportStreamType;

                // Only stream types whose code matches an agency type are kept. Distinct runs on
                // the stream type columns only, so a stream type linked to two agencies yields one
                // row.
                var data =
                        (from agc in StateAgencies
                         join st in StreamTypes
                         on agc.Type equals st.Code
                         select new
                         {
                             streamTypeID = st.Id,
                             TypeName = st.TypeName,
                             Code = st.Code
                         }).Distinct().OrderBy(p => p.TypeName).ToList();

                // An empty result skips the loop, and the method returns an empty list.
                if (data.Any())
                {
                    foreach (var newStreamTypeInfo in data)
                    {
                        list.Add(new ReportStreamTypeInfo(newStreamTypeInfo.streamTypeID,
                                                          newStreamTypeInfo.TypeName,
                                                          newStreamTypeInfo.Code));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The data portal calls this overload when the fetch has no criteria.
        /// </summary>
        public ReportStreamTypeInfoList Fetch()
        {
            ReportStreamTypeInfoList list = new ReportStreamTypeInfoList();
            SetIsReadOnly(list, false);
            using (DbContextManager<B2SqlDbContext> dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The select reads through the navigation, so EF joins the type table itself. Each
                // stream yields its type, and Distinct reduces ten streams of one type to a single
                // entry.
                var data =
                        (from p in dbContextManager.DbContext.B2NReportStream
                                    .Include(s => s.B2NReportStreamType)
                         select new
                         {
                             Id = p.B2NReportStreamType.Id,
                             TypeName = p.B2NReportStreamType.TypeName,
                             Code = p.B2NReportStreamType.Code
                         }).Distinct().OrderBy(p => p.TypeName).ToList();

                if (data.Any())
                {
                    foreach (var newStreamTypeInfo in data)
                    {
                        list.Add(new ReportStreamTypeInfo(newStreamTypeInfo.Id,
                                                          newStreamTypeInfo.TypeName,
                                                          newStreamTypeInfo.Code));
                    }
                }
            }
            return list;
        }
    }
}
