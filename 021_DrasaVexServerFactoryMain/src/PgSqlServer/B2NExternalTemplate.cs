/*
 * Holds one template record: name, comment, version, an optional date range and three collections
 * of linked attribute, load-document and unload-document records. Its two partial parts merge into
 * a single type at compile time.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public partial class B2NExternalTemplate
    {
        public int Id { get; set; }
        public string TemplateName { get; set; }
        public string TemplateComment { get; set; }
        public string Knd { get; set; }
        public string TemplateVersion { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
    
        public virtual ICollection<B2NExternalAttribute> B2NExternalAttribute { get; set; }
        public virtual ICollection<B2NExternalLoadDoc> B2NExternalLoadDoc { get; set; }
        public virtual ICollection<B2NExternalUnloadDoc> B2NExternalUnloadDoc { get; set; }
    }

    public partial class B2NExternalTemplate
    {
        public B2NExternalTemplate()
        {
            // Each collection starts as an empty list, so code can add items right after
            // construction without checking for null.
            this.B2NExternalAttribute = new List<B2NExternalAttribute>();
            this.B2NExternalLoadDoc = new List<B2NExternalLoadDoc>();
            this.B2NExternalUnloadDoc = new List<B2NExternalUnloadDoc>();
        }
    }
}
