namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NPfrVolume
    {
        public int Id { get; set; } // ID (Primary key)
        public System.Guid DocId { get; set; } // DocID
        public string Code { get; set; } // Code (length: 255)
        
        public virtual System.Collections.Generic.ICollection<B2NPfrSubdoc> B2NPfrSubdoc { get; set; } // FK_B2N_PfrSubdoc_B2N_PfrVolume
        
        public B2NPfrVolume()
        {
            this.B2NPfrSubdoc = new System.Collections.Generic.List<B2NPfrSubdoc>();
        }
    }
}
