/*
 * Serializable record types for the event log: ListEvent is a List of OneEvent with no members of
 * its own. OneEvent is a plain property bag with no validation. It holds one entry's id, time,
 * user, host text, EventType and name, four object id and name pairs, and free-form extra text.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Domain.EventLog.Event
{
    /// <summary>
    /// List of the logging data revents
    /// </summary>
    [Serializable]
    public class ListEvent : List<OneEvent>
    {

    }

    /// <summary>
    /// One of the logging data event
    /// </summary>
    [Serializable]
    public class OneEvent
    {
        public Guid Id { get;   set; }

        public DateTime EventTime { get;   set; }

        public Guid? UserId { get;   set; }

        public string UserName { get;  set; }

        public string HostInfo { get;  set; }

        public EventType EventType { get;   set; }

        public string EventName { get;   set; }

        public Guid ObjectId1 { get;   set; }

        public Guid ObjectId2 { get;   set; }

        public Guid ObjectId3 { get;   set; }

        public Guid ObjectId4 { get;   set; }

        public string ObjectName1 { get;   set; }

        public string ObjectName2 { get;   set; }

        public string ObjectName3 { get;   set; }

        public string ObjectName4 { get;   set; }

        public string OthersInfo { get; set; }
    }
}
