/*
 * Supplies the column-to-code mapping for the Раздел 12 layout inherited from SvedHelpers_12,
 * eight entries matching its headers A–H. A takes code 160000400009 while B–H take 001–008 in
 * order, and D's two codes pair with the '/' splitter under innKpp.
 */
namespace DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers
{
    using DrasaVex.Client.Exchange.Excel.Books.Helpers;
    using DrasaVex.Client.Exchange.Excel.Common;

    public sealed class NdsBookHelper_12 : SvedHelpers_12
    {
        protected override ColRefDBType[] getColRefsDBs()
        {
            return new[]
            {
                crt("A", "160000400009"),
                crt("B", "160000400001"),
                crt("C", "160000400002", "", "d"),
                crt("D", "160000400003;160000400004", realT: innKpp),
                crt("E", "160000400005"),
                crt("F", "160000400006", "", "n"),
                crt("G", "160000400007", "", "n"),
                crt("H", "160000400008", "", "n")
            };
        }
    }
}
