using System.Collections.Generic;

namespace DrasaVex.Client.Desktop.ConvertExcelXml
{
    /// <summary>Sheet of the CRS workbook a row belongs to (numbered as ConvertXmlExcel casts them).</summary>
    public enum ExcelListType
    {
        AccountLegal = 0,
        ControlLegal = 1,
        AccountPrivate = 2,
        ControlPrivate = 3,
        UnknownType = 4
    }

    /// <summary>One row of a CRS sheet: the cell values by column letter, in column order.</summary>
    public class AccountEntity
    {
        public AccountEntity(ExcelListType type)
        {
            ListType = type;
            // The sheets are written by position, so every column is present (empty) from the start:
            // A..AQ for accounts, A..X for controlling persons.
            var last = type == ExcelListType.ControlLegal || type == ExcelListType.ControlPrivate ? 24 : 43;
            Pairs = new Dictionary<string, string>();
            for (var i = 1; i <= last; i++)
                Pairs[Column(i)] = string.Empty;
        }

        public ExcelListType ListType { get; }

        public Dictionary<string, string> Pairs { get; }

        private static string Column(int n)
        {
            var s = string.Empty;
            for (; n > 0; n = (n - 1) / 26)
                s = (char)('A' + (n - 1) % 26) + s;
            return s;
        }
    }
}
