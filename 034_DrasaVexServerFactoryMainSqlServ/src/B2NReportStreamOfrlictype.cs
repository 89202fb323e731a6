namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportStreamOfrlictype
    {
        public int Id { get; set; } // ID (Primary key)
        public string Code { get; set; } // Code (length: 15)
        public string ShortName { get; set; } // ShortName (length: 1000)
        public string FullName { get; set; } // FullName (length: 1000)
        
        public virtual System.Collections.Generic.ICollection<B2NReportStreamLicense> B2NReportStreamLicense { get; set; } // FK_B2N_ReportStreamLicense_B2N_ReportStreamOFRLICTYPE
        
        public B2NReportStreamOfrlictype()
        {
            this.B2NReportStreamLicense = new System.Collections.Generic.List<B2NReportStreamLicense>();
        }
    }
}
