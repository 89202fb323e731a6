#pragma warning disable 1591

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    using System.Collections.Generic;
    
    public class B2NDocument
    {
        /// <summary>
        /// Non-nullable Guid and DateTime properties left out here, such as Id, DocTypeId,
        /// TaxPayerId and DocVersion, stay at Guid.Empty and DateTime.MinValue until assigned.
        /// </summary>
        public B2NDocument()
        {
            this.IsHeadSign = false;
            this.IsEnvoySign = false;
            this.IsAccGeneralSign = false;
            this.IsExecutorSign = false;
            this.KonStatus = 0;
            // The string starts as an empty value, so it is stored empty unless replaced before
            // saving.
            this.KondcGuid = "";
            // Instance numbering starts at 1 while correction numbering starts at 0, so a new
            // object reads as the first instance with no corrections.
            this.InstanceNumber = 1;
            this.CorrectionNumber = 0;
            this.Unit = 0;
            this.IsChecked = false;
            this.FssStatus = 0;
            this.ObsoleteFormNotify = false;
            this.CalcStatus = 0;
            this.CheckStatus = 0;
            this.XsdCheckStatus = 0;
            // Every collection begins as an empty list so callers can add children without a null
            // check, though the public setters still allow replacing a list with null.
            this.B2NDocumentLock = new List<B2NDocumentLock>();
            this.B2NDynamicRow = new List<B2NDynamicRow>();
            this.B2NDynamicSheet = new List<B2NDynamicSheet>();
            this.B2NFile = new List<B2NFile>();
            this.B2NFssDocCircles = new List<B2NFssDocCircles>();
            this.B2NWorkflowDocument = new List<B2NWorkflowDocument>();
            this.B2NCrsSheet = new List<B2NCrsSheet>();
            this.B2NDocKeyValue = new List<B2NDocKeyValue>();
            this.B2NDocCollab = new List<B2NDocCollab>();
        }

        public System.Guid Id { get; set; }
        public System.Guid DocTypeId { get; set; }
        public short Status { get; set; }
        public System.Guid TaxPayerId { get; set; }
        public int DocNumber { get; set; }
        /// <summary>
        /// Each Is...Sign flag sits beside a nullable ...SignId, and nothing here keeps the pair
        /// consistent, so a true flag with a null id is possible.
        /// </summary>
        public bool IsHeadSign { get; set; }
        public Nullable<System.Guid> HeadSignId { get; set; }
        public bool IsEnvoySign { get; set; }
        public Nullable<System.Guid> EnvoySignId { get; set; }
        public bool IsAccGeneralSign { get; set; }
        public Nullable<System.Guid> AccGeneralSignId { get; set; }
        public bool IsExecutorSign { get; set; }
        public Nullable<System.Guid> ExecutorSignId { get; set; }
        public Nullable<System.DateTime> SigningDate { get; set; }
        public short KonStatus { get; set; }
        public System.DateTime DocVersion { get; set; }
        public string KondcGuid { get; set; }
        public int InstanceNumber { get; set; }
        public int CorrectionNumber { get; set; }
        public short Unit { get; set; }
        public Nullable<System.DateTime> RegDate { get; set; }
        public bool IsChecked { get; set; }
        public short FssStatus { get; set; }
        /// <summary>
        /// DbNo, DocNote, TableNo and the Tks strings get no default, so unlike KondcGuid they are
        /// null on a new object.
        /// </summary>
        public string DbNo { get; set; }
        public Nullable<System.Guid> ReportPeriodId { get; set; }
        public Nullable<System.Guid> DocFormId { get; set; }
        public Nullable<System.Guid> ReportStreamId { get; set; }
        public string DocNote { get; set; }
        public Nullable<System.Guid> AccGeneralWarrantId { get; set; }
        public Nullable<System.Guid> EnvoyWarrantId { get; set; }
        public bool ObsoleteFormNotify { get; set; }
        public short CalcStatus { get; set; }
        public short CheckStatus { get; set; }
        public short XsdCheckStatus { get; set; }
        public string TableNo { get; set; }
        /// <summary>
        /// These fields are nullable, so a null means no value was recorded, which is not the same
        /// as zero.
        /// </summary>
        public Nullable<int> DocNumberB2W { get; set; }
        public Nullable<short> TksStatus { get; set; }
        public Nullable<System.DateTime> TksStatusDate { get; set; }
        public string TksService { get; set; }
        public string TksComment { get; set; }
    
        /// <summary>
        /// Because these members are virtual, a derived type can override their getters and
        /// setters.
        /// </summary>
        public virtual ICollection<B2NCrsSheet> B2NCrsSheet { get; set; }
        public virtual ICollection<B2NDocKeyValue> B2NDocKeyValue { get; set; }
        public virtual ICollection<B2NDocumentLock> B2NDocumentLock { get; set; }
        public virtual ICollection<B2NDynamicRow> B2NDynamicRow { get; set; }
        public virtual ICollection<B2NDynamicSheet> B2NDynamicSheet { get; set; }
        public virtual ICollection<B2NFile> B2NFile { get; set; }
        public virtual ICollection<B2NFssDocCircles> B2NFssDocCircles { get; set; }
        public virtual ICollection<B2NWorkflowDocument> B2NWorkflowDocument { get; set; }
        public virtual B2NDocForm B2NDocForm { get; set; }
        public virtual B2NDocType B2NDocType { get; set; }
        /// <summary>
        /// The three B2NEmployee references and the two B2NWarrant references share a type each and
        /// differ only by property name.
        /// </summary>
        public virtual B2NEmployee AccGeneralSign { get; set; }
        public virtual B2NEmployee ExecutorSign { get; set; }
        public virtual B2NEmployee HeadSign { get; set; }
        public virtual B2NEnvoy B2NEnvoy { get; set; }
        public virtual B2NReportPeriod B2NReportPeriod { get; set; }
        public virtual B2NReportStream B2NReportStream { get; set; }
        public virtual B2NTaxPayer B2NTaxPayer { get; set; }
        public virtual B2NWarrant AccGeneralWarrant { get; set; }
        public virtual B2NWarrant EnvoyWarrant { get; set; }
        public virtual ICollection<B2NDocCollab> B2NDocCollab { get; set; }
    }
}
