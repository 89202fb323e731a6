namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NStateAgency
    {
        public System.Guid Id { get; set; } // ID
        public string Code { get; set; } // Code (length: 20)
        public System.Guid SubjectId { get; set; } // SubjectID
        public int Type { get; set; } // Type
        public string Alias { get; set; } // Alias (length: 250)
        
        public virtual System.Collections.Generic.ICollection<B2NStateAgencyOffice> B2NStateAgencyOffice { get; set; } // FK_B2N_StateAgencyOffice_B2N_StateAgency
        public virtual B2NSubject B2NSubject { get; set; } // FK_B2N_B2N_StateAgency_B2N_Subject
        
        public B2NStateAgency()
        {
            this.B2NStateAgencyOffice = new System.Collections.Generic.List<B2NStateAgencyOffice>();
        }
    }
}
