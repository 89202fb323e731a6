using System;
using Csla;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.EventLog.Command;
using DrasaVex.Domain.Security;

namespace DrasaVex.Client.Desktop.EventLog
{
    /// <summary>Writes one event of the current user and host to the server's event log.</summary>
    public class NewEvent : INewEvent
    {
        public void Create(EventType eType, Guid? docId = null, string othersInfo = null)
        {
            RegEventCommand.ExecuteAsynch(DateTime.Now, eType, ApplicationContext.ClientContext.GetUserKey(),
                ApplicationContext.ClientContext.GetDomainUserOsKey(), docId, othersInfo);
        }
    }
}
