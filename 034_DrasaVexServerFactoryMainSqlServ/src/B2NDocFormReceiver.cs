namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DocFormReceiver
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocFormReceiver
    {
        public int Id { get; set; } // Id (Primary key)
        public string Agency { get; set; } // Agency
        public string Office { get; set; } // Office
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NDocForms where [B2N_DocForm].[DocFormReceiverId] point to this entity (FK_B2N_DocForm_B2N_DocFormReceiver)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocForm> B2NDocForm { get; set; } // B2N_DocForm.FK_B2N_DocForm_B2N_DocFormReceiver
        
        public B2NDocFormReceiver()
        {
            this.B2NDocForm = new System.Collections.Generic.List<B2NDocForm>();
        }
    }

}
// </auto-generated>
