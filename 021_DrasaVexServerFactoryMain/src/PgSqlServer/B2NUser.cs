/*
 * Plain data class for a user, with UserName and UserPassword strings, three name parts, a
 * comment, optional type and disabled values, and a DomainUser flag. It also holds collections of
 * active clients, document locks, event log entries, roles and collaborations.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NUser
    {
        public System.Guid Id { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string FirstName { get; set; }
        public string PatrName { get; set; }
        public string LastName { get; set; }
        public string Comment { get; set; }
        public Nullable<int> UserType { get; set; }
        /// <summary>
        /// Disabled is a nullable bool, so code reading it must handle null as well as true and
        /// false.
        /// </summary>
        public Nullable<bool> Disabled { get; set; }
        public bool DomainUser { get; set; }

        public virtual ICollection<B2NActiveClient> B2NActiveClient { get; set; }
        public virtual ICollection<B2NDocumentLock> B2NDocumentLock { get; set; }
        public virtual ICollection<B2NEventLog> B2NEventLog { get; set; }
        public virtual ICollection<B2NUserRole> B2NUserRole { get; set; }
        public virtual ICollection<B2NDocCollab> B2NDocCollab { get; set; }

        /// <summary>
        /// All five collections start as empty lists, so a new user can take entries without null
        /// checks.
        /// </summary>
        public B2NUser()
        {
            this.B2NActiveClient = new List<B2NActiveClient>();
            this.B2NEventLog = new List<B2NEventLog>();
            this.B2NUserRole = new List<B2NUserRole>();
            this.B2NDocumentLock = new List<B2NDocumentLock>();
            this.B2NDocCollab = new List<B2NDocCollab>();
        }
    }
}
