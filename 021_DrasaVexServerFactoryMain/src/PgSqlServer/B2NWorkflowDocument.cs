/*
 * Models one document within a workflow, tied to an optional document and an optional file.
 * Entries form a tree: each one may name a parent entry and holds a collection of its children.
 * The constructor starts the child collection empty.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NWorkflowDocument
    {
        public System.Guid Id { get; set; }
        public string WorkflowCode { get; set; }
        public string DocumentCode { get; set; }
        public string DocumentName { get; set; }
        public Nullable<System.Guid> DocId { get; set; }
        /// <summary>
        /// A null value marks an entry with no parent, which is a root of the tree.
        /// </summary>
        public Nullable<System.Guid> ParentWorkflowDocId { get; set; }
        public Nullable<short> LinkType { get; set; }
        public Nullable<System.Guid> DocFileId { get; set; }
        public Nullable<System.DateTime> ReceiverDate { get; set; }
        public string Knd { get; set; }
    
        public virtual ICollection<B2NWorkflowDocument> B2NWorkflowDocument1 { get; set; }
        public virtual B2NDocument B2NDocument { get; set; }
        public virtual B2NFile B2NFile { get; set; }
        public virtual B2NWorkflowDocument B2NWorkflowDocument_ParentWorkflowDocId { get; set; }

        public B2NWorkflowDocument()
        {
            this.B2NWorkflowDocument1 = new List<B2NWorkflowDocument>();
        }

    }
}
