/*
 * Loads every FSS document-circle record for one document id into a read-only info list. The rows
 * are read into memory inside the context scope, and only after that are they copied field by
 * field with LoadProperty. If nothing matches, an empty read-only list is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using DrasaVex.Domain.FssDocCircle.Info;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer.FssDocCircle.Info
{
    public class FssDocCircleInfoListFactory : ObjectFactory
    {
        public FssDocCircleInfoList Fetch(Guid docId)
        {
            FssDocCircleInfoList fssDocCircleInfoLst = new FssDocCircleInfoList();
            SetIsReadOnly(fssDocCircleInfoLst, false);
            List<B2NFssDocCircles> srcFssDocCircleLst;
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // ToList runs the query before the context manager is disposed, so the mapping
                // loop below does not need an open context.
                srcFssDocCircleLst = ctx.DbContext.B2NFssDocCircles.Where(e => e.DocId == docId).ToList();
            }

            foreach (var srcFssDocCircle in srcFssDocCircleLst)
            {
                var dstFssDocCircle = new FssDocCircleInfo();
                LoadProperty(dstFssDocCircle, FssDocCircleInfo.IdProperty, srcFssDocCircle.Id);
                LoadProperty(dstFssDocCircle, FssDocCircleInfo.DocTextFileIdProperty, srcFssDocCircle.DocTextFileId);
                LoadProperty(dstFssDocCircle, FssDocCircleInfo.LastHtmlDateProperty, srcFssDocCircle.LastHtmlDate);
                LoadProperty(dstFssDocCircle, FssDocCircleInfo.LastHtmlFileIdProperty, srcFssDocCircle.LastHtmlFileId);
                // The entity's SendDate value goes into SenDateProperty.
                LoadProperty(dstFssDocCircle, FssDocCircleInfo.SenDateProperty, srcFssDocCircle.SendDate);
                LoadProperty(dstFssDocCircle, FssDocCircleInfo.ServerAddressProperty, srcFssDocCircle.ServerAddress);
                LoadProperty(dstFssDocCircle, FssDocCircleInfo.SrvFileIdProperty, srcFssDocCircle.SrvFileId);
                LoadProperty(dstFssDocCircle, FssDocCircleInfo.TicketDateProperty, srcFssDocCircle.TicketDate);
                LoadProperty(dstFssDocCircle, FssDocCircleInfo.TicketFileIdProperty, srcFssDocCircle.TicketFileId);

                fssDocCircleInfoLst.Add(dstFssDocCircle);
            }
            // The list is locked again only after all items are added, because Add needs the list
            // to be writable.
            SetIsReadOnly(fssDocCircleInfoLst, true);
            return fssDocCircleInfoLst;
        }

    }
}
