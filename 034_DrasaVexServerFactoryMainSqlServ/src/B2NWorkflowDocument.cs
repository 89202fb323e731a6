/*
 * Holds a B2N_WORKFLOW_DOCUMENT row that can link to a B2NDocument, a B2NFile and a parent row of
 * its own table. Through ParentWorkflowDocId these rows form a tree.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    public partial class B2NWorkflowDocument
    {
        public System.Guid Id { get; set; } // ID (Primary key)
        /// <summary>
        /// WorkflowCode and DocumentCode are fixed-length char(2), so a one-character value comes
        /// back padded with a space.
        /// </summary>
        public string WorkflowCode { get; set; } // WORKFLOW_CODE (length: 2)
        public string DocumentCode { get; set; } // DOCUMENT_CODE (length: 2)
        /// <summary>
        /// Required column, so saving with a null name fails validation.
        /// </summary>
        public string DocumentName { get; set; } // DOCUMENT_NAME
        public System.Guid? DocId { get; set; } // DOC_ID
        public System.Guid? ParentWorkflowDocId { get; set; } // PARENT_WORKFLOW_DOC_ID
        public byte? LinkType { get; set; } // LINK_TYPE
        public System.Guid? DocFileId { get; set; } // DOC_FILE_ID
        public System.DateTime? ReceiverDate { get; set; } // RECEIVER_DATE
        public string Knd { get; set; } // KND (length: 20)

        // Reverse navigation
        public virtual System.Collections.Generic.ICollection<B2NWorkflowDocument> B2NWorkflowDocument2 { get; set; }

        // Foreign keys
        public virtual B2NDocument B2NDocument { get; set; }
        public virtual B2NFile B2NFile { get; set; }
        /// <summary>
        /// Parent reached through ParentWorkflowDocId. B2NWorkflowDocument2 holds this row's
        /// children.
        /// </summary>
        public virtual B2NWorkflowDocument B2NWorkflowDocument1 { get; set; }
    }

}
