using System.Collections.Generic;

namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel
{
    /// <summary>Cell map of one branch-properties workbook format: its parts in sheet order.</summary>
    internal interface IXlReportMapper
    {
        List<XlReportPartMapper> Parts { get; set; }
    }

    /// <summary>Places one field code of the report in the workbook: column and row (-1 for a repeating row).</summary>
    internal class XlCellMapper
    {
        /// <summary>How the field repeats: once, one per dynamic sheet, one per dynamic row.</summary>
        public enum DynamicMode
        {
            Static,
            SheetDynamic,
            RowDynamic
        }

        public XlCellMapper(string key, DynamicMode dynMode, int column, int row)
        {
            Key = key;
            DynMode = dynMode;
            Column = column;
            Row = row;
        }

        public string Key { get; }
        public DynamicMode DynMode { get; }
        public int Column { get; }
        public int Row { get; }

        /// <summary>Column letters of a 1-based column number (1 = A, 27 = AA).</summary>
        public static string GetCol(int column)
        {
            var s = string.Empty;
            for (; column > 0; column = (column - 1) / 26)
                s = (char)('A' + (column - 1) % 26) + s;
            return s;
        }
    }
}
