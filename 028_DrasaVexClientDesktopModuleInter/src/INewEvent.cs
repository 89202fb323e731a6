/*
 * Contract for recording an event of a given type, optionally tied to a document and extra info.
 */
using System;
using DrasaVex.Domain.EventLog;

namespace DrasaVex.Client.Desktop.Module.Interface
{
    public interface INewEvent
    {
        void Create(EventType eType, Guid? docId = null, string othersInfo = null);
    }
}
