/*
 * Holds a volume record with an Id, a DocId and a Code, and groups its subdocuments in a list that
 * starts empty.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NPfrVolume
    {
        public B2NPfrVolume()
        {
            this.B2NPfrSubdoc = new List<B2NPfrSubdoc>();
        }
    
        public int Id { get; set; }
        public System.Guid DocId { get; set; }
        public string Code { get; set; }
    
        public virtual ICollection<B2NPfrSubdoc> B2NPfrSubdoc { get; set; }
    }
}
