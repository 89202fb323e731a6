/*
 * Holds a record with a required DocId, a string file id, a send date and a server address, plus
 * three optional B2NFile ids, two of them paired with a date.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public partial class B2NFssDocCircles
    {
        public System.Guid Id { get; set; }
        public System.Guid DocId { get; set; }
        public string SrvFileId { get; set; }
        public Nullable<System.DateTime> SendDate { get; set; }
        public string ServerAddress { get; set; }
        /// <summary>
        /// DocTextFile, LastHtmlFile and TicketFile all point at the B2NFile type, which keeps a
        /// separate back-collection for each of the three.
        /// </summary>
        public Nullable<System.Guid> DocTextFileId { get; set; }
        public Nullable<System.Guid> LastHtmlFileId { get; set; }
        public Nullable<System.DateTime> LastHtmlDate { get; set; }
        public Nullable<System.Guid> TicketFileId { get; set; }
        public Nullable<System.DateTime> TicketDate { get; set; }

        public virtual B2NDocument B2NDocument { get; set; }
        public virtual B2NFile DocTextFile { get; set; }
        public virtual B2NFile LastHtmlFile { get; set; }
        public virtual B2NFile TicketFile { get; set; }
    }
}
