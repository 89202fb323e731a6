/*
 * Join row linking one multi-block permission to one document type; both Guid ids are
 * non-nullable, so every row must name both.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    
    public class B2NPermDocType
    {
        public System.Guid Id { get; set; }
        public System.Guid PermMultiBlockId { get; set; }
        public System.Guid DocTypeId { get; set; }
    
        public virtual B2NDocType B2NDocType { get; set; }
        public virtual B2NPermMultiBlock B2NPermMultiBlock { get; set; }
    }
}
