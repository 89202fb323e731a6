namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportProfDetails
    {
        public System.Guid Id { get; set; } // ID
        public System.Guid ReportProfileId { get; set; } // ReportProfileID
        public System.DateTime? DateOfReport { get; set; } // DateOfReport
        public System.Guid? ReportPeriodId { get; set; } // ReportPeriodID
        public System.Guid? DocFormId { get; set; } // DocFormID
        public string FullPath { get; set; } // FullPath
        public System.DateTime? DateOfReportFl { get; set; } // DateOfReportFL
        
        public virtual B2NDocForm B2NDocForm { get; set; } // FK_B2N_ReportProfDetails_B2N_DocForm
        public virtual B2NReportPeriod B2NReportPeriod { get; set; } // FK_B2N_ReportProfDetails_B2N_ReportPeriod
        public virtual B2NReportProfile B2NReportProfile { get; set; } // FK_B2N_ReportProfDetails_B2N_ReportProfile
        
        public B2NReportProfDetails()
        {
        }
    }
}
