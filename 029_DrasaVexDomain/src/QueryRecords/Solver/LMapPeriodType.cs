/*
 * Holds two enums: period kinds None 0, Gray 1 and Prof 2, and special kinds from None 0 to
 * BigProfit 4.
 */
namespace DrasaVex.Domain.QueryRecords.Solver
{
    public enum LMapPeriodType
    {
        None,
        Gray,
        Prof,
    }

    public enum LMapSpecType
    {
        None,
        BigNds,
        OfrCrs,
        OfrFatca,
        BigProfit,
        /// <summary>
        /// Every alias maps to one of the four non-None special kinds; for example, Nds and VatPlus
        /// both equal BigNds (1).
        /// </summary>
        VatPlus = BigNds, ProfitPlus = BigProfit, Crs = OfrCrs, Fatca = OfrFatca, Nds = BigNds, Profit = BigProfit,
        NdsSpec = BigNds, NDS = BigNds, ProfitSpec = BigProfit, CrsSpec = OfrCrs, CRS = OfrCrs, FatcaSpec = OfrFatca, FATCA = OfrFatca,
    }
}
