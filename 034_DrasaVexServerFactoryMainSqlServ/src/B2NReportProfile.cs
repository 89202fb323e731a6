namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportProfile
    {
        public System.Guid Id { get; set; } // ID
        public System.Guid DocTypeId { get; set; } // DocTypeID
        public System.Guid ReportLevelId { get; set; } // ReportLevelID
        public System.Guid? ReportStreamTypeId { get; set; } // ReportStreamTypeID
        
        public virtual System.Collections.Generic.ICollection<B2NReportProfDetails> B2NReportProfDetails { get; set; } // B2N_ReportProfDetails.FK_B2N_ReportProfDetails_B2N_ReportProfile
        public virtual B2NDocType B2NDocType { get; set; } // FK_B2N_ReportProfile_B2N_DocType
        public virtual B2NReportLevel B2NReportLevel { get; set; } // FK_B2N_ReportProfile_B2N_ReportLevel
        public virtual B2NReportStreamType B2NReportStreamType { get; set; } // FK_B2N_ReportProfile_B2N_ReportStreamType
        
        public B2NReportProfile()
        {
            this.B2NReportProfDetails = new System.Collections.Generic.List<B2NReportProfDetails>();
        }
    }
}
