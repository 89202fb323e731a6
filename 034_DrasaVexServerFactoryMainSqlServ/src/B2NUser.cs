namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NUser
    {
        public System.Guid Id { get; set; } // ID
        public string UserName { get; set; } // UserName (length: 255)
        public string UserPassword { get; set; } // UserPassword (length: 50)
        public string FirstName { get; set; } // FirstName (length: 255)
        public string PatrName { get; set; } // PatrName (length: 255)
        public string LastName { get; set; } // LastName (length: 255)
        public string Comment { get; set; } // Comment (length: 255)
        public int? UserType { get; set; } // UserType
        public bool? Disabled { get; set; } // disabled
        public bool DomainUser { get; set; } // DomainUser
        
        public virtual System.Collections.Generic.ICollection<B2NActiveClient> B2NActiveClient { get; set; } // B2N_ActiveClient.FK_B2N_ActiveClient_B2N_User
        public virtual System.Collections.Generic.ICollection<B2NDocCollab> B2NDocCollab { get; set; } // B2N_DocCollab.FK_B2N_DocCollab_B2N_User
        public virtual System.Collections.Generic.ICollection<B2NDocumentLock> B2NDocumentLock { get; set; } // B2N_DocumentLock.FK_B2N_DocumentLock_B2N_User
        public virtual System.Collections.Generic.ICollection<B2NEventLog> B2NEventLog { get; set; } // B2N_EventLog.FK_B2N_EventLog_B2N_User
        public virtual System.Collections.Generic.ICollection<B2NUserRole> B2NUserRole { get; set; } // B2N_UserRole.FK_B2N_UserRole_B2N_User
        
        public B2NUser()
        {
            DomainUser = false;
            this.B2NActiveClient = new System.Collections.Generic.List<B2NActiveClient>();
            this.B2NDocCollab = new System.Collections.Generic.List<B2NDocCollab>();
            this.B2NDocumentLock = new System.Collections.Generic.List<B2NDocumentLock>();
            this.B2NEventLog = new System.Collections.Generic.List<B2NEventLog>();
            this.B2NUserRole = new System.Collections.Generic.List<B2NUserRole>();
        }
    }
}
