/*
 * Loads a read-only list of the FSS document circle records for a single document. The rows are
 * read into memory and the context is closed, then each row's ids, dates, server address and file
 * ids are copied into a FssDocCircleInfo. The list is unlocked for loading and locked again before
 * it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using DrasaVex.Domain.FssDocCircle.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.FssDocCircle.Info
{
    public class FssDocCircleInfoListFactory : Csla.Server.ObjectFactory
    {
        public FssDocCircleInfoList Fetch(Guid docId)
        {
            var res = new FssDocCircleInfoList();
            SetIsReadOnly(res, false);

            List<B2NFssDocCircles> rr;
            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // ToList runs the query while the context is still open; the mapping below works
                // only on the rows in memory.
                rr = ctx.DbContext.B2NFssDocCircles.Where(e => e.DocId == docId).ToList();
            }

            // If the document has no records, the loop does nothing and an empty read-only list
            // comes back.
            foreach (var r in rr)
            {
                var iDto = new FssDocCircleInfo();
                LoadProperty(iDto, FssDocCircleInfo.IdProperty, r.Id);
                LoadProperty(iDto, FssDocCircleInfo.DocTextFileIdProperty, r.DocTextFileId);
                LoadProperty(iDto, FssDocCircleInfo.LastHtmlDateProperty, r.LastHtmlDate);
                LoadProperty(iDto, FssDocCircleInfo.LastHtmlFileIdProperty, r.LastHtmlFileId);
                // The SenDate property gets its value from the SendDate column.
                LoadProperty(iDto, FssDocCircleInfo.SenDateProperty, r.SendDate);
                LoadProperty(iDto, FssDocCircleInfo.ServerAddressProperty, r.ServerAddress);
                LoadProperty(iDto, FssDocCircleInfo.SrvFileIdProperty, r.SrvFileId);
                LoadProperty(iDto, FssDocCircleInfo.TicketDateProperty, r.TicketDate);
                LoadProperty(iDto, FssDocCircleInfo.TicketFileIdProperty, r.TicketFileId);
                
                res.Add(iDto);
            }
            SetIsReadOnly(res, true);
            return res;
        }
    }
}
