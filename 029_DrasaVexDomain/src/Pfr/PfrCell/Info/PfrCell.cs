/*
 * A plain serializable record for one cell: its sub-document id, key, table, line and three finer
 * position numbers, and its text value. PfrCellList holds these.
 */
using System;

using Csla;

namespace DrasaVex.Domain.Pfr.PfrCell.Info
{
    [Serializable()]
    public class PfrCell
    {
        public Int64 SubdocId { get; set; }
        public Int32 Key { get; set; }
        public Int32 TableNum { get; set; }
        public Int32 LineNum { get; set; }

        public Int32 MiniNum { get; set; }
        public Int32 MicroNum { get; set; }
        public Int32 NanoNum { get; set; }
        public string Value { get; set; }
    }
}
