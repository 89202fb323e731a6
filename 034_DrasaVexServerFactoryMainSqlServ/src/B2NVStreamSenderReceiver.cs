using System;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    public partial class B2NVStreamSenderReceiver
    {
        /// <summary>
        /// Mapped with a composite key of report_stream_id and SENDER_ID; ReceiverId is not part of
        /// the key.
        /// </summary>
        public System.Guid ReportStreamId { get; set; } // report_stream_id (Primary key)
        public System.Guid SenderId { get; set; } // SENDER_ID (Primary key)
        public System.Guid? ReceiverId { get; set; } // RECEIVER_ID
    }

}
