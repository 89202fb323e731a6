/*
 * Join class linking one B2NUser to one B2NRole by their Guids, with an optional OrderNum; it
 * declares no Id property of its own.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NUserRole
    {
        public System.Guid RoleId { get; set; }
        public System.Guid UserId { get; set; }
        public Nullable<int> OrderNum { get; set; }

        public virtual B2NRole B2NRole { get; set; }
        public virtual B2NUser B2NUser { get; set; }
    }
}
