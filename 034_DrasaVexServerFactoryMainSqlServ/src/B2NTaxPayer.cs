namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NTaxPayer
    {
        public System.Guid Id { get; set; } // ID
        public System.Guid SubjectId { get; set; } // SubjectID
        public short? TaxPayerType { get; set; } // TaxPayerType
        public bool Archived { get; set; } // Archived
        
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument { get; set; } // B2N_Document.FK_Document_B2N_TaxPayer
        public virtual System.Collections.Generic.ICollection<B2NPfrPersons> B2NPfrPersons { get; set; } // B2N_PFR_Persons.FK_B2N_PFR_Persons_B2N_TaxPayer
        public virtual System.Collections.Generic.ICollection<B2NReportStream> B2NReportStream { get; set; } // B2N_ReportStream.FK_B2N_ReportStream_B2N_TaxPayer
        public virtual B2NSubject B2NSubject { get; set; } // FK_B2N_TaxPayer_B2N_Subject
        
        public B2NTaxPayer()
        {
            Archived = false;
            this.B2NDocument = new System.Collections.Generic.List<B2NDocument>();
            this.B2NPfrPersons = new System.Collections.Generic.List<B2NPfrPersons>();
            this.B2NReportStream = new System.Collections.Generic.List<B2NReportStream>();
        }
    }
}
