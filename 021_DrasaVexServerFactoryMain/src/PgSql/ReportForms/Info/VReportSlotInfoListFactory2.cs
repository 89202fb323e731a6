/*
 * Builds a list of report slot infos from the B2NVNavReportSlotOk set. Fetch starts from an
 * unfiltered query and narrows it by each criteria field that is set. It then runs the query once
 * and passes every returned row through toInfo into the list. Filters are chained one after
 * another, so a row must match all supplied criteria.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using DrasaVex.Domain;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Core;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using System.Data.SqlClient;
using System.Data;
using System.Data.Entity;
using Csla.Server.Hosts;
using DrasaVex.CoreLib;
using System.Data.Entity.Core.Objects;
using DrasaVex.Server.Factory.Main.PgSqlServer;


namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  public class VReportSlotInfoListFactory2 : ObjectFactory
  {
    public VReportSlotInfoList Fetch(SelectFromVReportSlotCriteria criteria)
    {
      VReportSlotInfoList obj = new VReportSlotInfoList();
      // SetIsReadOnly(false) lets the Add calls below fill the list.
      this.SetIsReadOnly((object) obj, false);

      using (DbContextManager<B2PgDbContext> c1 = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // The always-true predicate only turns the DbSet into an IQueryable, so the optional
        // filters can be chained onto it.
        IQueryable<B2NVNavReportSlotOk> queryable = c1.DbContext.B2NVNavReportSlotOk.Where((Expression<Func<B2NVNavReportSlotOk, bool>>)(w => true));

        if (criteria != null)
        {
          Guid? nullable = criteria.DocID;
          if (nullable.HasValue)
          {
            nullable = criteria.DocID;
            // A DocID equal to Guid.Empty counts as no filter, the same as a missing DocID.
            if (!nullable.Equals((object) Guid.Empty))
              queryable = queryable.Where<B2NVNavReportSlotOk>((Expression<Func<B2NVNavReportSlotOk, bool>>)(s => (Guid?) criteria.DocID.Value == s.DocId && s.DocId != null));
          }
          // A null or empty id list skips its filter. A non-empty list becomes a membership test
          // on the matching column, and the same rule holds for the taxpayer and form type lists
          // below.
          if (criteria.RptStreams != null && criteria.RptStreams.Any<Guid>())
            queryable = queryable.Where((Expression<Func<B2NVNavReportSlotOk, bool>>) (s => criteria.RptStreams.Contains((Guid) s.ReportStreamId)));
          if (criteria.TaxPayers != null && criteria.TaxPayers.Any<Guid>())
            queryable = queryable.Where((Expression<Func<B2NVNavReportSlotOk, bool>>) (tp => criteria.TaxPayers.Contains((Guid) tp.TaxPayerId)));
          if (criteria.FormTypeIDs != null && criteria.FormTypeIDs.Any<Guid>())
            queryable = queryable.Where((Expression<Func<B2NVNavReportSlotOk, bool>>) (s => criteria.FormTypeIDs.Contains((Guid) s.DocTypeId)));
        }

        var list = queryable.ToList<B2NVNavReportSlotOk>();
        if (list != null)
        {
          foreach (B2NVNavReportSlotOk dto in list)
            obj.Add(this.toInfo(dto));
        }
      }
      return obj;
    }

    private VReportSlotInfo toInfo(B2NVNavReportSlotOk dto)
    {
      VReportSlotInfo obj = new VReportSlotInfo();

      return obj;
    }
  }
}
