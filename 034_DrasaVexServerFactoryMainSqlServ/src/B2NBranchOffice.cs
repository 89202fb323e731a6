namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_BranchOffice
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NBranchOffice
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public System.Guid ParentId { get; set; } // ParentId
        public System.Guid ChildId { get; set; } // ChildId
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NSubject pointed by [B2N_BranchOffice].([ChildId]) (FK_B2N_BranchOffice_B2N_Subject1)
        /// </summary>
        public virtual B2NSubject B2NSubject_ChildId { get; set; } // FK_B2N_BranchOffice_B2N_Subject1
    
        /// <summary>
        /// Parent B2NSubject pointed by [B2N_BranchOffice].([ParentId]) (FK_B2N_BranchOffice_B2N_Subject_1)
        /// </summary>
        public virtual B2NSubject B2NSubject_ParentId { get; set; } // FK_B2N_BranchOffice_B2N_Subject_1
    }

}
// </auto-generated>
