/*
 * Defines one certificate type by its code, name, abbreviation and sort number, with pattern
 * strings for series and number and an optional group.
 */
using System;
using System.Collections.Generic;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NCertificateType
    {
        public B2NCertificateType()
        {
            this.B2NCertificate = new List<B2NCertificate>();
        }
    
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so a type can stand outside any group; it pairs with the B2NCertificateGroup
        /// reference.
        /// </summary>
        public Nullable<int> GroupId { get; set; }
        public string Code { get; set; }
        public string SeriePatern { get; set; }
        public string NumberPattern { get; set; }
        public string Name { get; set; }
        public Nullable<int> OrderNum { get; set; }
        public string AbbrevName { get; set; }
        public virtual ICollection<B2NCertificate> B2NCertificate { get; set; }
        public virtual B2NCertificateGroup B2NCertificateGroup { get; set; }
    }
}
