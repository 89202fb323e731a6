/*
 * Holds one link between a report stream and a sender and a receiver, each given as an optional
 * Guid.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NVStreamSenderReceiver
    {
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> ReportStreamId { get; set; }
        public Nullable<System.Guid> SenderId { get; set; }
        public Nullable<System.Guid> ReceiverId { get; set; }
    }
}
