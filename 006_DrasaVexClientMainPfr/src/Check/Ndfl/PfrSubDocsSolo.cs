using System;

namespace DrasaVex.Client.Main.Pfr.Check.Ndfl
{
    /// <summary>A row of the table of a document's actual sub-documents (Ndfl20xx_GetAllActualSubDocs_Solo): its column names.</summary>
    internal class PfrSubDocsSolo
    {
        public long ID { get; set; }
        public Guid? PersonID { get; set; }
        public short SubdocType { get; set; }
        public Guid DocID { get; set; }
        public string DbNum { get; set; }
        public int? SheetNum { get; set; }
    }
}
