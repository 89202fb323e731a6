namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportLevel
    {
        public System.Guid Id { get; set; } // ID
        public string Name { get; set; } // Name (length: 255)
        public string AltName { get; set; } // AltName (length: 1000)
        public int? NavOrderNum { get; set; } // NAV_OrderNum
        public System.Guid? ParentId { get; set; } // ParentId
        public string Alias { get; set; } // Alias (length: 255)
        public System.Guid? NavParentId { get; set; } // NAV_ParentID
        public bool Visible { get; set; } // Visible
        public string LevelType { get; set; } // LevelType (length: 255)
        public short? B2WLevelId { get; set; } // B2WLevelID
        
        public virtual System.Collections.Generic.ICollection<B2NReportPeriod> B2NReportPeriod { get; set; } // FK_B2N_ReportPeriod_B2N_ReportLevel
        public virtual System.Collections.Generic.ICollection<B2NReportProfile> B2NReportProfile { get; set; } // FK_B2N_ReportProfile_B2N_ReportLevel
        
        public B2NReportLevel()
        {
            Visible = true;
            this.B2NReportPeriod = new System.Collections.Generic.List<B2NReportPeriod>();
            this.B2NReportProfile = new System.Collections.Generic.List<B2NReportProfile>();
        }
    }
}
