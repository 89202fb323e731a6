/*
 * Describes one form of a document type, valid from BeginDate to an optional EndDate, with export
 * and XML format details, flags, and links to profiles, documents and report details.
 */
using System;
using System.Collections.Generic;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NDocForm
    {
        /// <summary>
        /// Every flag is set to false and AttachmentsSet to 0, the defaults bool and short already
        /// have; all three collections start as empty Lists, so callers can add to them at once.
        /// </summary>
        public B2NDocForm()
        {
            this.CanCorrect = false;
            this.CanInstantiate = false;
            this.AttachmentsSet = 0;
            this.Disabled = false;
            this.SignExec = false;
            this.B2NDocFormProfile = new List<B2NDocFormProfile>();
            this.B2NReportProfDetails = new List<B2NReportProfDetails>();
            this.B2NDocument = new List<B2NDocument>();
        }
    
        public System.Guid Id { get; set; }
        public System.Guid DocTypeId { get; set; }
        public System.DateTime BeginDate { get; set; }
        /// <summary>
        /// Nullable, so a form with no EndDate has no set end; BeginDate has no such option.
        /// </summary>
        public Nullable<System.DateTime> EndDate { get; set; }
        public string DocFormNum { get; set; }
        public bool CanCorrect { get; set; }
        public bool CanInstantiate { get; set; }
        public string ExportFormatType { get; set; }
        public string AltName { get; set; }
        /// <summary>
        /// A second link to B2NDocType besides DocTypeId; it is null when the form has no
        /// ScatterToDocType.
        /// </summary>
        public Nullable<System.Guid> ScatterToDocTypeId { get; set; }
        public short AttachmentsSet { get; set; }
        public bool Disabled { get; set; }
        public bool SignExec { get; set; }
        public Nullable<System.DateTime> XmlFormatDate { get; set; }
        public string XmlFormatScheme { get; set; }
        public string XmlFormatVersion { get; set; }
        public Nullable<int> DocFormReceiverId { get; set; }
        public virtual ICollection<B2NDocFormProfile> B2NDocFormProfile { get; set; }
        public virtual ICollection<B2NDocument> B2NDocument { get; set; }
        public virtual ICollection<B2NReportProfDetails> B2NReportProfDetails { get; set; }
        public virtual B2NDocFormReceiver B2NDocFormReceiver { get; set; }
        public virtual B2NDocType DocType { get; set; }
        public virtual B2NDocType ScatterToDocType { get; set; }
    }
}
