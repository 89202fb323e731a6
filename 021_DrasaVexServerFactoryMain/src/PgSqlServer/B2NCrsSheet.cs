/*
 * Holds one sheet of a document: its header values, an optional link to a B2NDocument, and its
 * cells as key and value pairs.
 */
using System;
using System.Collections.Generic;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NCrsSheet
    {
        public B2NCrsSheet()
        {
            // Excluded is nullable, yet a new sheet starts at false rather than null; the cell
            // list starts empty.
            this.Excluded = false;
            this.B2NCrsSheetCell = new List<B2NCrsSheetCell>();
        }
    
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so a sheet may exist without a B2NDocument.
        /// </summary>
        public Nullable<System.Guid> DocId { get; set; }
        public string DocRefId { get; set; }
        public string CorrDocRefId { get; set; }
        public Nullable<short> ModeWork { get; set; }
        public string PayerNo { get; set; }
        public string Caption { get; set; }
        public string FormVersion { get; set; }
        public Nullable<int> NumSheet { get; set; }
        public Nullable<bool> Excluded { get; set; }
        public virtual ICollection<B2NCrsSheetCell> B2NCrsSheetCell { get; set; }
        public virtual B2NDocument B2NDocument { get; set; }
    }
}
