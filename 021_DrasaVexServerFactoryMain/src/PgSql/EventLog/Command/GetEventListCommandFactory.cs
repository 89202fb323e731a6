/*
 * Reads event log rows from the database context and returns them on the command as a list of
 * OneEvent objects. Execute picks rows either by document id or by an optional date range, then
 * copies each row field by field, turning the stored numeric event type into an EventType and its
 * display name from EventRef.DictEvent.
 */
using System;
using Csla.Server;
using System.Data.SqlClient;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.EventLog.Event;
using DrasaVex.Domain.EventLog.Command;
using DrasaVex.CoreLib.Data;
using Csla.Data.EF6;
using System.Linq;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Collections.Generic;


namespace DrasaVex.Server.Factory.Main.PgSql.EventLog.Command
{
    public class GetEventListCommandFactory: ObjectFactory
    {
        public GetEventListCommand Execute(GetEventListCommand cmd)
        {
            var emptyEvent =new OiDataList<OneEvent>();
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // When EndDate is given, end is the day after it and the filter uses strict
                // less-than, so an EndDate at midnight of day D keeps every event up to the last
                // moment of D.
                DateTime? end = DateTime.MaxValue;
                if (cmd.EndDate != null)
                    end = cmd.EndDate.Value.AddDays(1);
                List<B2NEventLog> enventList;
                // A DocId takes precedence: rows are matched on ObjectId1 alone, and BeginDate and
                // EndDate are ignored.
                if (!cmd.DocId.HasValue)
                    enventList = ctx.DbContext.B2NEventLog
                        .Where(w =>(!cmd.BeginDate.HasValue || w.EventTime >= cmd.BeginDate.Value) && (!cmd.EndDate.HasValue || w.EventTime < end)).ToList();
                else
                    enventList = ctx.DbContext.B2NEventLog
                        .Where(w => w.ObjectId1 == cmd.DocId).ToList();
                 foreach (var eventp in enventList)
                 {
                    var onee=new OneEvent(){Id = eventp.Id};
                    EventType eventType;
                    // A numeric string parses even when no EventType member has that value, and
                    // DictEvent must then hold that key or the lookup throws.
                    Enum.TryParse(eventp.EventType.Value.ToString(), out eventType);
                    onee.EventType = eventType;
                    onee.EventName = EventRef.DictEvent[eventType];
                    onee.EventTime = eventp.EventTime.Value;
                    onee.HostInfo = eventp.HostInfo;
                    onee.UserId = eventp.UserId;
                    onee.UserName = eventp.UserName;

                    if (eventp.ObjectId1 != null)
                        onee.ObjectId1 = eventp.ObjectId1.Value;
                    if (eventp.ObjectId2 != null)
                    onee.ObjectId2 = eventp.ObjectId2.Value;
                    if (eventp.ObjectId3 != null)
                    onee.ObjectId3 = eventp.ObjectId3.Value;
                    if (eventp.ObjectId4 != null)
                    onee.ObjectId4 = eventp.ObjectId4.Value;

                    onee.ObjectName1 = eventp.ObjectName1;
                    onee.ObjectName2 = eventp.ObjectName2;
                    onee.ObjectName3 = eventp.ObjectName3;
                    onee.ObjectName4 = eventp.ObjectName4;
                    onee.OthersInfo = eventp.OthersInfo;
                    emptyEvent.Add(onee);
                 }
            }
            cmd.EventList = emptyEvent;
            return cmd;
        }
    }
}
