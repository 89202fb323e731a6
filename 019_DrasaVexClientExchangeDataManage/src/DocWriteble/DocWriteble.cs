/*
 * Subclasses DocMan without adding members; its only constructor passes the document ID and
 * container flag unchanged to the base constructor.
 */
using System;
using DrasaVex.Client.Exchange.DataManager.DocManager;

namespace DrasaVex.Client.Exchange.DataManager.DocWriteble
{
    public class DocWriteble : DocMan
    {
        public DocWriteble(Guid DocID, bool simpleDocContainer = false)
            : base(DocID, simpleDocContainer)
        {
            
        }
    }
}
