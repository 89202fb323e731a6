using System;
using System.Collections.Generic;
using System.Data;

namespace DrasaVex.Domain.BigData.RowCell
{
    /// <summary>
    /// One cell of a big-data part in flat form: row and column numbers, the child row/column it
    /// belongs to, its value and the stored ids.
    /// </summary>
    [Serializable]
    public class B2BGLinearStruct
    {
        public int rowNum;
        public int colNum;
        public int childRowNum;
        public int childColNum;
        public string cellValue;
        public int? rowId;
        public long? cellId;
        public int? childRowId;
        public long? childCellId;
        public int? colId;
        public int? childColId;
        public string childPartParentName;
        public int? status;
    }

    /// <summary>A stored cell: id, column number, value and whether the user edited it.</summary>
    [Serializable]
    public class B2BgCell
    {
        public long Id { get; set; }
        public int NumCol { get; set; }
        public string Value { get; set; }
        public bool IsEdited { get; set; }
    }

    /// <summary>A stored row with its cells keyed by column number.</summary>
    [Serializable]
    public class B2BgRow
    {
        public int Id { get; set; }
        public long? ParentCellId { get; set; }
        public Dictionary<int, B2BgCell> Cells { get; set; }

        public B2BgRow()
        {
            Cells = new Dictionary<int, B2BgCell>();
        }

        /// <summary>
        /// A row of a child-grid table: each column named "Col" + number is the cell of that
        /// column number (the other columns, such as Id, are not data).
        /// </summary>
        public B2BgRow(DataRow row) : this()
        {
            int n;
            foreach (DataColumn c in row.Table.Columns)
            {
                if (!c.ColumnName.StartsWith("Col") || !int.TryParse(c.ColumnName.Substring(3), out n))
                    continue;
                var v = row[c];
                Cells[n] = new B2BgCell { NumCol = n, Value = v == null || v == DBNull.Value ? null : v.ToString() };
            }
        }

        public B2BgCell this[int numCol]
        {
            get { return Cells[numCol]; }
        }
    }
}
