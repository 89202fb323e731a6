/*
 * Three entities form a tree. A B2NBigDataPart, identified by Code within a DocumentId, owns
 * B2NBigDataRow rows through PartId. Each row owns B2NBigDataCell values through RowId, and ColNum
 * gives the column of each cell.
 */
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NBigDataPart
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public System.Guid DocumentId { get; set; }
        public virtual ICollection<B2NBigDataRow> B2NBigDataRow { get; set; } = new List<B2NBigDataRow>();
    }

    public class B2NBigDataRow
    {
        public int Id { get; set; }
        public int PartId { get; set; }
        /// <summary>
        /// A nullable long, the same type as B2NBigDataCell.Id.
        /// </summary>
        public long? ParentCellId { get; set; }
        public virtual ICollection<B2NBigDataCell> B2NBigDataCell { get; set; } = new List<B2NBigDataCell>();
        public virtual B2NBigDataPart B2NBigDataPart { get; set; }
    }

    public class B2NBigDataCell
    {
        public long Id { get; set; }
        public int RowId { get; set; }
        /// <summary>
        /// The column number is a short, so it holds at most 32767.
        /// </summary>
        public short ColNum { get; set; }
        public string CellValue { get; set; }
        public virtual B2NBigDataRow B2NBigDataRow { get; set; }
    }
}
