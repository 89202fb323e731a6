namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NTextParts
    {
        public System.Guid Id { get; set; } // ID
        public System.Guid ReportStreamId { get; set; } // ReportStreamID
        public int Pyear { get; set; } // PYEAR
        public int MonthId { get; set; } // MonthID
        public int Grp { get; set; } // GRP
        public string Utoken { get; set; } // UTOKEN (length: 1000)
        public System.DateTime LastTime { get; set; } // LastTime
        public string OriginalToken { get; set; } // OriginalToken
        
        public virtual B2NReportStream B2NReportStream { get; set; } // FK_B2N_TextParts_B2N_ReportStream
        
        public B2NTextParts()
        {
        }
    }
}
