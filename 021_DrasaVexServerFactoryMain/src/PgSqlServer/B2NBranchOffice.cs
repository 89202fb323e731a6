/*
 * Links two B2NSubject records as parent and child, keeping each side's Guid key beside its
 * reference property.
 */
using System;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NBranchOffice
    {
        public System.Guid Id { get; set; }
        public System.Guid ParentId { get; set; }
        public System.Guid ChildId { get; set; }
        public virtual B2NSubject Child { get; set; }
        public virtual B2NSubject Parent { get; set; }
    }
}
