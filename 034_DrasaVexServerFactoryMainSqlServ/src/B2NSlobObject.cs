namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NSlobObject
    {
        public System.Guid Id { get; set; } // ID
        public string ObjCode { get; set; } // S_OBJ_CODE (length: 64)
        public string ObjComment { get; set; } // S_OBJ_COMMENT (length: 2000)
        public string ObjValue { get; set; } // S_OBJ_VALUE
        
        public virtual System.Collections.Generic.ICollection<B2NDocKeyValue> B2NDocKeyValue { get; set; } // B2N_DocKeyValue.FK_B2N_DocKeyValue_B2N_SlobObject
        
        public B2NSlobObject()
        {
            this.B2NDocKeyValue = new System.Collections.Generic.List<B2NDocKeyValue>();
        }
    }
}
