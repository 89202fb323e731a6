namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportPeriod
    {
        public System.Guid Id { get; set; } // ID
        public System.Guid ReportLevelId { get; set; } // ReportLevelID
        public short? PeriodIndex { get; set; } // PeriodIndex
        public System.DateTime? BeginDate { get; set; } // BeginDate
        public System.DateTime? EndDate { get; set; } // EndDate
        public string PeriodAlias { get; set; } // PeriodAlias (length: 255)
        
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument { get; set; } // B2N_Document.FK_B2N_Document_B2N_ReportPeriod
        public virtual System.Collections.Generic.ICollection<B2NReportProfDetails> B2NReportProfDetails { get; set; } // B2N_ReportProfDetails.FK_B2N_ReportProfDetails_B2N_ReportPeriod
        public virtual B2NReportLevel B2NReportLevel { get; set; } // FK_B2N_ReportPeriod_B2N_ReportLevel
        
        public B2NReportPeriod()
        {
            this.B2NDocument = new System.Collections.Generic.List<B2NDocument>();
            this.B2NReportProfDetails = new System.Collections.Generic.List<B2NReportProfDetails>();
        }
    }
}
