using System.Collections.Generic;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Domain.BigData.Utils
{
    public static class ConvertUtils
    {
        /// <summary>
        /// The flat cells as a table with the columns the server factories read (rowNum, colNum,
        /// childRowNum, childColNum, cellValue, rowId, cellId, childRowId, childCellId).
        /// </summary>
        public static OiDataTable LinearStructToOiDataTable(List<B2BGLinearStruct> rows)
        {
            var t = new OiDataTable(new object[] { "rowNum", typeof(int), "colNum", typeof(int), "childRowNum", typeof(int), "childColNum", typeof(int), "cellValue", typeof(string), "rowId", typeof(int?), "cellId", typeof(long?), "childRowId", typeof(int?), "childCellId", typeof(long?) });
            foreach (var r in rows)
                t.AddRow(r.rowNum, r.colNum, r.childRowNum, r.childColNum, r.cellValue, r.rowId, r.cellId, r.childRowId, r.childCellId);
            return t;
        }
    }
}
