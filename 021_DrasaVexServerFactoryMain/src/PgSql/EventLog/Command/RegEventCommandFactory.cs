/*
 * Writes one new event log row built from a RegEventCommand. Besides copying the command's type,
 * host, user and date, it looks up the user to store a readable name. When a document id is given,
 * it looks up the document and stores its id, period, report stream and tax payer, with their
 * display names, in the four ObjectId and ObjectName slots.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using System;
using System.Linq;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.EventLog.Command;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.Workflow.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.EventLog.Command
{
    public class RegEventCommandFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal has the CSLA data portal run this method in the calling process instead of
        /// sending it to an application server.
        /// </summary>
        [RunLocal]
        public RegEventCommand Execute(RegEventCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var ev=new B2NEventLog
                {
                    Id=Guid.NewGuid(),
                    EventType = (short)cmd.EventType,
                    HostInfo = cmd.EventHost,
                    UserId = cmd.EventUser
                };
                
                if (cmd.EventUser.HasValue)
                {
                    var b2Next = ctx.DbContext.B2NUser.FirstOrDefault(f=>f.Id==cmd.EventUser.Value);
                    if (b2Next != null)
                    {
                        ev.UserName = b2Next.LastName + " " +b2Next.FirstName +" " + b2Next.PatrName;
                        // If every name part is empty, the joined text is just two spaces, which
                        // counts as whitespace, so the login UserName is used instead.
                        if(string.IsNullOrWhiteSpace(ev.UserName))
                            ev.UserName = b2Next.UserName;
                    }
                }
                ev.EventTime=cmd.EventDate;
                if (cmd.EventDoc.HasValue)
                {
                    var doc = DocumentLightInfo.GetDocument(cmd.EventDoc.Value);
                    // An unknown document leaves the object slots empty; the event is still saved.
                    if (doc!=null)
                    {
                        ev.ObjectId1=doc.Id;
                        ev.ObjectId2=doc.PeriodId;
                        ev.ObjectId3=doc.ReportStreamId;
                        ev.ObjectId4=doc.TaxPayerId;
                        ev.ObjectName1 = doc.GetDocumentName()+ ", номер " + doc.DocNumber;
                        ev.ObjectName2=ReportPeriodInfo.GetById(doc.PeriodId).PeriodFullName;
                        ev.ObjectName3=ReportStreamInfo.GetReportStream(doc.ReportStreamId).ReportStreamName;
                        ev.ObjectName4 = TaxPayerInfo.GetById(doc.TaxPayerId).GetTaxPayerLabel();
                    }
                }
                ev.OthersInfo = cmd.OthersInfo;
                
                ctx.DbContext.B2NEventLog.Add(ev);
                ctx.DbContext.SaveChanges();
            }
            return cmd;
        }
    }
}
