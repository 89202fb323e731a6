/*
 * Groups B2NCertificateType records under an int key and a name; the constructor starts the type
 * collection as an empty List.
 */
using System.Collections.Generic;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NCertificateGroup
    {
        public B2NCertificateGroup()
        {
            this.B2NCertificateType = new List<B2NCertificateType>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public virtual ICollection<B2NCertificateType> B2NCertificateType { get; set; }
    }
}
