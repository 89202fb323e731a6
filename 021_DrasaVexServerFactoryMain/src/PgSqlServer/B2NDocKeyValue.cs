/*
 * Stores one value of a document, located by a cell key and a template key. It can link to a
 * stored object and to other key values as parent or child through B2NRelDocKeyValue.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    using System.Collections.Generic;
    
    public class B2NDocKeyValue
    {
        public System.Guid Id { get; set; }
        public System.Guid DocId { get; set; }
        public string KeyCell { get; set; }
        public string KeyTemplate { get; set; }
        public string Value { get; set; }
        public bool Isedited { get; set; }
        /// <summary>
        /// Null when the value has no linked object, and then B2NSlobObject has nothing to point
        /// at.
        /// </summary>
        public Nullable<System.Guid> ObjValueLink { get; set; }
    
        /// <summary>
        /// B2NRelDocKeyValue refers to key values twice, so each value has one collection per role,
        /// child and parent.
        /// </summary>
        public virtual ICollection<B2NRelDocKeyValue> B2NRelDocKeyValue_ChildId { get; set; }
        public virtual ICollection<B2NRelDocKeyValue> B2NRelDocKeyValue_ParentId { get; set; }
        public virtual B2NDocument B2NDocument { get; set; }
        public virtual B2NSlobObject B2NSlobObject { get; set; }

        public B2NDocKeyValue()
        {
            // A new value counts as not edited until Isedited is set.
            Isedited = false;
            B2NRelDocKeyValue_ChildId = new List<B2NRelDocKeyValue>();
            B2NRelDocKeyValue_ParentId = new List<B2NRelDocKeyValue>();
        }
    }
}
