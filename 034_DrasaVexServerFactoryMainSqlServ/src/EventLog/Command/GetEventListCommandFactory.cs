/*
 * Reads event log records and returns them as a list inside the same command object. Execute picks
 * one of two queries: when the command has a document id it filters on that id alone, otherwise it
 * filters by an optional date range. Each database row is then copied into a OneEvent, whose event
 * name comes from the EventRef.DictEvent lookup. The rows read here have their ObjectId1 set by
 * RegEventCommandFactory.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.EventLog.Command
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Csla;
  using Csla.Server;
  using Csla.Data.EF6;
  using Domain.EventLog;
  using Domain.EventLog.Command;
  using Domain.EventLog.Event;
  using CoreLib.Data;

  /// <summary>
  /// Серверная фабрика для работы с событиями - процедура получения полного списка
  /// </summary>
  public class GetEventListCommandFactory : ObjectFactory
  {
    /// <summary>
    /// Выполнить команду
    /// </summary>
    /// <param name="cmd">Команда</param>
    /// <returns>Команда с данными</returns>
    public GetEventListCommand Execute (GetEventListCommand cmd)
    {
      var eventList = new OiDataList<OneEvent>(); 
      using(var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // Only a placeholder when EndDate is null, and in that case the query skips the end
        // comparison. AddDays(1) is therefore never called on MaxValue.
        var endDate = DateTime.MaxValue;
        // Adding one day and using a strict less-than makes the end date cover the whole day. For
        // example, an EndDate of day D at midnight gives an upper bound of D+1 at 00:00, so an
        // event at 23:59 on day D is still included.
        if (cmd.EndDate != null)
          endDate = cmd.EndDate.Value.AddDays(1);
        IList<B2NEventLog> list;
        // When DocId is set, BeginDate and EndDate are ignored.
        if (cmd.DocId == null)
          list = ctx.DbContext.B2NEventLog.Where(w => (cmd.BeginDate == null || (w.EventTime >= cmd.BeginDate.Value)) && (cmd.EndDate == null || (w.EventTime < endDate))).ToList();
        else
          list = ctx.DbContext.B2NEventLog.Where(w => w.ObjectId1 == cmd.DocId).ToList();
        foreach (var rec in list)
        {
          var e = new OneEvent
                    {
                      Id = rec.Id
                    };
          EventType enumEvent;
          // If parsing fails, enumEvent keeps the default value of EventType, and that value is
          // then used for the dictionary lookup below.
          Enum.TryParse(rec.EventType.Value.ToString(), out enumEvent);
          e.EventType = enumEvent;
          e.EventName = EventRef.DictEvent[enumEvent];
          e.EventTime = rec.EventTime.Value;
          e.HostInfo = rec.HostInfo;
          e.UserId = rec.UserId;
          e.UserName = rec.UserName;
          // Missing object ids are not copied, so those properties keep their defaults on
          // OneEvent.
          if (rec.ObjectId1 != null)
            e.ObjectId1 = rec.ObjectId1.Value;
          if (rec.ObjectId2 != null)
            e.ObjectId2 = rec.ObjectId2.Value;
          if (rec.ObjectId3 != null)
            e.ObjectId3 = rec.ObjectId3.Value;
          if (rec.ObjectId4 != null)
            e.ObjectId4 = rec.ObjectId4.Value;
          e.ObjectName1 = rec.ObjectName1;
          e.ObjectName2 = rec.ObjectName2;
          e.ObjectName3 = rec.ObjectName3;
          e.ObjectName4 = rec.ObjectName4;
          e.OthersInfo = rec.OthersInfo;
          eventList.Add(e);
        }
      }
      cmd.EventList = eventList;
      return cmd;
    }
  }
}
