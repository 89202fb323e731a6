namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportStreamLicense
    {
        public System.Guid Id { get; set; } // ID
        public System.Guid? ReportStreamId { get; set; } // ReportStreamID
        public string LicenseNo { get; set; } // LicenseNo (length: 255)
        public System.DateTime? BeginDate { get; set; } // BeginDate
        public System.DateTime? EndDate { get; set; } // EndDate
        public string LicenseIssuer { get; set; } // LicenseIssuer (length: 255)
        public int? ReportStreamOfrlictypeId { get; set; } // ReportStreamOFRLICTYPEID
        
        public virtual B2NReportStream B2NReportStream { get; set; } // FK_B2N_ReportStreamLicense_B2N_ReportStream
        public virtual B2NReportStreamOfrlictype B2NReportStreamOfrlictype { get; set; } // FK_B2N_ReportStreamLicense_B2N_ReportStreamOFRLICTYPE
        
        public B2NReportStreamLicense()
        {
        }
    }
}
