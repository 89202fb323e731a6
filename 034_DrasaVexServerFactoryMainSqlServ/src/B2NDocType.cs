namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DocType
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocType
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public string TypeName { get; set; } // TypeName
        public string Description { get; set; } // Description
        public string RegularName { get; set; } // RegularName
        public string Knd { get; set; } // Knd
        public bool? Isaccumulable { get; set; } // Isaccumulable
        public byte? ScaleIndex { get; set; } // ScaleIndex
        public short GroupNo { get; set; } // GroupNo
        public int OrderNum { get; set; } // OrderNum
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NDocForms where [B2N_DocForm].[DocTypeId] point to this entity (FK_B2N_DocForm_B2N_DocType)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocForm> B2NDocForm_DocTypeId { get; set; } // B2N_DocForm.FK_B2N_DocForm_B2N_DocType
    
        /// <summary>
        /// Child B2NDocForms where [B2N_DocForm].[ScatterToDocTypeId] point to this entity (FK_B2N_DocForm_B2N_DocType_1)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocForm> B2NDocForm_ScatterToDocTypeId { get; set; } // B2N_DocForm.FK_B2N_DocForm_B2N_DocType_1
    
        /// <summary>
        /// Child B2NDocuments where [B2N_Document].[DocTypeId] point to this entity (FK_B2N_Document_B2N_DocType)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument { get; set; } // B2N_Document.FK_B2N_Document_B2N_DocType
    
        /// <summary>
        /// Child B2NPermDocTypes where [B2N_PermDocType].[DocTypeId] point to this entity (FK_B2N_PermDocType_B2N_DocType)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPermDocType> B2NPermDocType { get; set; } // B2N_PermDocType.FK_B2N_PermDocType_B2N_DocType
    
        /// <summary>
        /// Child B2NReportProfiles where [B2N_ReportProfile].[DocTypeId] point to this entity (FK_RP_DT)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NReportProfile> B2NReportProfile { get; set; } // B2N_ReportProfile.FK_RP_DT
        
        public B2NDocType()
        {
            GroupNo = 0;
            OrderNum = 0;
            B2NDocForm_DocTypeId = new System.Collections.Generic.List<B2NDocForm>();
            B2NDocForm_ScatterToDocTypeId = new System.Collections.Generic.List<B2NDocForm>();
            this.B2NDocument = new System.Collections.Generic.List<B2NDocument>();
            this.B2NPermDocType = new System.Collections.Generic.List<B2NPermDocType>();
            this.B2NReportProfile = new System.Collections.Generic.List<B2NReportProfile>();
        }
    }

}
// </auto-generated>
