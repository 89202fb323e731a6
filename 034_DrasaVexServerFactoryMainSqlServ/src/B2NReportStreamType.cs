namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportStreamType
    {
        public System.Guid Id { get; set; } // ID
        public string TypeName { get; set; } // TypeName (length: 255)
        public int Code { get; set; } // code
        
        public virtual System.Collections.Generic.ICollection<B2NReportProfile> B2NReportProfile { get; set; } // B2N_ReportProfile.FK_B2N_ReportProfile_B2N_ReportStreamType
        public virtual System.Collections.Generic.ICollection<B2NReportStream> B2NReportStream { get; set; } // B2N_ReportStream.FK_B2N_ReportStream_B2N_ReportStreamType
        
        public B2NReportStreamType()
        {
            Code = 0;
            this.B2NReportProfile = new System.Collections.Generic.List<B2NReportProfile>();
            this.B2NReportStream = new System.Collections.Generic.List<B2NReportStream>();
        }
    }
}
