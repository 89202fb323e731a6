namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DocKeyValue
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocKeyValue
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public System.Guid DocId { get; set; } // DocId
        public string KeyCell { get; set; } // KeyCell
        public string KeyTemplate { get; set; } // KeyTemplate
        public string Value { get; set; } // Value
        public bool Isedited { get; set; } // Isedited
        public System.Guid? ObjValueLink { get; set; } // ObjValueLink
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NDocKeyValues where [B2N_DocKeyValue].[ObjValueLink] point to this entity (FK_DocKeyValue_DocKeyValue1)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocKeyValue> B2NDocKeyValue_ChildId { get; set; } // B2N_DocKeyValue.FK_DocKeyValue_DocKeyValue1
    
        /// <summary>
        /// Child B2NDocKeyValues where [B2N_DocKeyValue].[ObjValueLink] point to this entity (FK_DOCKEYVALUE_DOCTEMPLATEITEMS)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NDocKeyValue> B2NDocKeyValue_ParentId { get; set; } // B2N_DocKeyValue.FK_DOCKEYVALUE_DOCTEMPLATEITEMS
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NDocument pointed by [B2N_DocKeyValue].([DocId]) (FK_B2N_DocKeyValue_B2N_Document)
        /// </summary>
        public virtual B2NDocument B2NDocument { get; set; } // FK_B2N_DocKeyValue_B2N_Document
    
        /// <summary>
        /// Parent B2NSlobObject pointed by [B2N_DocKeyValue].([ObjValueLink]) (FK_B2N_DocKeyValue_B2N_SlobObject)
        /// </summary>
        public virtual B2NSlobObject B2NSlobObject { get; set; } // FK_B2N_DocKeyValue_B2N_SlobObject
        
        public B2NDocKeyValue()
        {
            Isedited = false;
            B2NDocKeyValue_ChildId = new System.Collections.Generic.List<B2NDocKeyValue>();
            B2NDocKeyValue_ParentId = new System.Collections.Generic.List<B2NDocKeyValue>();
        }
    }

}
// </auto-generated>
