namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NUserRole
    {
        public System.Guid RoleId { get; set; } // RoleID (Primary key)
        public System.Guid UserId { get; set; } // UserID (Primary key)
        public int? OrderNum { get; set; } // OrderNum
        
        public virtual B2NRole B2NRole { get; set; } // FK_B2N_UserRole_B2N_Role
        public virtual B2NUser B2NUser { get; set; } // FK_B2N_UserRole_B2N_User
        
        public B2NUserRole()
        {
        }
    }
}
