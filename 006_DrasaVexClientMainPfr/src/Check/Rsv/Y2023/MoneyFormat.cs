namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2023
{
    /// <summary>Digit counts the check messages pass to FineMoneyString.</summary>
    internal static class T
    {
        internal static class MoneyFormat
        {
            public const int NoSeparators = 2;
        }
    }
}
