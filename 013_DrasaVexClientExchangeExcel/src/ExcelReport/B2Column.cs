namespace DrasaVex.Client.Exchange.Excel.ExcelReport
{
    /// <summary>Cell-type codes of report grid columns (the createCell default "S" is text).</summary>
    public static class B2Column
    {
        public const string COLUMN_TYPE_STRING = "S";
    }
}

namespace DrasaVex.Client.Exchange.Excel.Templates.FATCA
{
    /// <summary>Document data turn modes (ExcelRepParams.turnMode): 1 lays dynamic rows out by column.</summary>
    public static class TurnOver
    {
        public const int byCol = 1;
    }
}

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053
{
    /// <summary>Which value of a dynamic-page cell is read; the current one is row 0.</summary>
    public enum CellBaseCurrTypes
    {
        Current = 0
    }
}
