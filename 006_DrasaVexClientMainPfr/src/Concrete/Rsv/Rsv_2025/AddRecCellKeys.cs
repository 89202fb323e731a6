/*
 * Gives each cell of the additional-tariff record a named constant that aliases one PfrKey value,
 * so code can name a cell without using the raw enum member; the class holds nine such aliases and
 * no logic.
 */
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025
{
  /// <summary>Keys of the additional-tariff (section 2) record's cells.</summary>
  internal static class AddRecCellKeys
  {
    public const PfrKey CODE = PfrKey.RsvAddCode;
    /// <summary>
    /// These three keys map in order to the month slots Fees1, Fees2 and Fees3.
    /// </summary>
    public const PfrKey STRAHOVYH_VZNOSOV_OGR_OB_GOS_PENS_OBESP = PfrKey.RsvAddFees1;
    public const PfrKey STRAHOVYH_VZNOSOV_OGR_VSEH_NAZN_KROME_OG_PO_VREM_NETRUDTS_UHOD_DETYM_I_DR_DOHOD = PfrKey.RsvAddFees2;
    public const PfrKey STRAHOVYH_VZNOSOV_DOPLACH_K_OGRAN_VELICH_BAZY_DLYA_NACHISL_STR_VZNOSOV = PfrKey.RsvAddFees3;
    /// <summary>
    /// These three keys map in order to Tax1, Tax2 and Tax3.
    /// </summary>
    public const PfrKey STRAHOVYH_VZNOSOV_OVS = PfrKey.RsvAddTax1;
    public const PfrKey STRAHOVYH_VZNOSOV_OPS = PfrKey.RsvAddTax2;
    public const PfrKey STRAHOVYH_VZNOSOV_DOPOLNIT = PfrKey.RsvAddTax3;
    /// <summary>
    /// The last two keys cover the past-period fees and tax totals.
    /// </summary>
    public const PfrKey SUMMA_VYPLAT_VSEGO_ZA_PROSHLYE_PERIODY = PfrKey.RsvAddFeesPast;
    public const PfrKey SUMMA_ISCHISLENNYH_STRAHOVYH_VZNOSOV_VSEGO_ZA_PROSHLYE_PERIODY = PfrKey.RsvAddTaxPast;
  }
}
