namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NRole
    {
        public System.Guid Id { get; set; } // ID
        public string Name { get; set; } // Name (length: 255)
        public string Comment { get; set; } // Comment (length: 255)
        public int? RoleType { get; set; } // RoleType
        public bool? Disabled { get; set; } // disabled
        
        public virtual System.Collections.Generic.ICollection<B2NPermBlock> B2NPermBlock { get; set; } // FK_B2N_PermBlock_B2N_Role
        public virtual System.Collections.Generic.ICollection<B2NUserRole> B2NUserRole { get; set; } // FK_B2N_UserRole_B2N_Role
        
        public B2NRole()
        {
            this.B2NPermBlock = new System.Collections.Generic.List<B2NPermBlock>();
            this.B2NUserRole = new System.Collections.Generic.List<B2NUserRole>();
        }
    }
}
