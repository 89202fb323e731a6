namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NStateAgencyOffice
    {
        public System.Guid Id { get; set; } // ID
        public System.Guid StateAgencyId { get; set; } // StateAgencyID
        public string Code { get; set; } // Code (length: 20)
        public System.Guid SubjectId { get; set; } // SubjectID
        public string Address { get; set; } // Address (length: 250)
        public string Phone { get; set; } // Phone (length: 250)
        public string Email { get; set; } // Email (length: 250)
        public System.DateTime? EndDate { get; set; } // EndDate
        public int? ShowOrder { get; set; } // ShowOrder
        public bool Islocal { get; set; } // islocal
        
        public virtual System.Collections.Generic.ICollection<B2NReportStream> B2NReportStream_Receiver2Id { get; set; } // FK_B2N_ReportStream_B2N_StateAgencyOffice1
        public virtual System.Collections.Generic.ICollection<B2NReportStream> B2NReportStream_ReceiverId { get; set; } // FK_B2N_ReportStream_B2N_StateAgencyOffice
        public virtual B2NStateAgency B2NStateAgency { get; set; } // FK_B2N_StateAgencyOffice_B2N_StateAgency
        public virtual B2NSubject B2NSubject { get; set; } // FK_B2N_StateAgencyOffice_B2N_Subject
        
        public B2NStateAgencyOffice()
        {
            Islocal = false;
            B2NReportStream_ReceiverId = new System.Collections.Generic.List<B2NReportStream>();
            B2NReportStream_Receiver2Id = new System.Collections.Generic.List<B2NReportStream>();
        }
    }
}
