/*
 * Holds the predicate functions of the DictsProvider class, each returning true or false for
 * either a RecognizedData (place code, year, period code, format version, document and
 * notification dates, Knd, EnsMonth) or an ExportFilterContext (a DocSlot). Many come in
 * complementary pairs that split the same input between two templates or rules, such as ByPlace
 * equal to 218 versus not, or a DocDate year up to 2019 versus after it. Several ignore their
 * argument and return a constant. Where a nullable date is tested, a missing value gives false on
 * both sides of the pair, so such data is accepted by neither.
 */
using System;
using DrasaVex.Client.Main.Export.Recognizing;

namespace DrasaVex.Client.Main.Export.Dicts {
    #region DictsProvider
    static partial class DictsProvider {
        #region Win_132269_ONDCD_582
		/// <summary>
		/// Accepts only place code 218; the 5622 and 5623 filters below test the opposite, so
		/// ByPlace 218 passes 5624 and fails 5622.
		/// </summary>
		private static bool ExchangeTemplate_5624_Filter(RecognizedData c) => c.ByPlace == 218;
		private static bool ExchangeTemplate_5625_Filter(RecognizedData c) => c.ByPlace == 218;
		/// <summary>
		/// Accepts every place code except 400, the exact complement of ByPlace400_Filter and
		/// ByPlace400_1_Filter.
		/// </summary>
		private static bool ExchangeTemplate_5626_Filter(RecognizedData c) => c.ByPlace != 400;
		private static bool ExchangeTemplate_5627_Filter(RecognizedData c) => c.ByPlace != 400;

		/// <summary>
		/// Rejects all data regardless of its contents.
		/// </summary>
		private static bool ExchangeTemplate_5661_Filter(RecognizedData c) => false;
		/// <summary>
		/// True only when the document period's Month is OtherInYear; the 5664 filter negates the
		/// same test, so any document passes exactly one of the two.
		/// </summary>
		private static bool ExchangeTemplate_5662_Filter(ExportFilterContext c) => (c.Doc.Period.Month == DrasaVex.Domain.Enums.B2WMonth.OtherInYear);
		private static bool ExchangeTemplate_5663_Filter(RecognizedData c) => false;
		private static bool ExchangeTemplate_5664_Filter(ExportFilterContext c) => !(c.Doc.Period.Month == DrasaVex.Domain.Enums.B2WMonth.OtherInYear);
		private static bool ExchangeTemplate_5665_Filter(RecognizedData c) => false;
		private static bool ExchangeTemplate_5666_Filter(ExportFilterContext c) => (c.Doc.Period.Month == DrasaVex.Domain.Enums.B2WMonth.OtherInYear);
		private static bool ExchangeTemplate_5667_Filter(RecognizedData c) => false;
		private static bool ExchangeTemplate_5667_1_Filter(ExportFilterContext c) => !(c.Doc.Period.Month == DrasaVex.Domain.Enums.B2WMonth.OtherInYear);
		private static bool ExchangeTemplate_5684_Filter(RecognizedData c) => false;
		private static bool ExchangeTemplate_5684_1_Filter(ExportFilterContext c) => (c.Doc.Period.Month == DrasaVex.Domain.Enums.B2WMonth.OtherInYear);
		private static bool ExchangeTemplate_5621_Filter(RecognizedData c) => false;
		/// <summary>
		/// Same test as the 5664 filter; AnnualPeriod_Filter below is its positive counterpart.
		/// </summary>
		private static bool NotAnnualPeriod_Filter(ExportFilterContext c) => !(c.Doc.Period.Month == DrasaVex.Domain.Enums.B2WMonth.OtherInYear);
		private static bool ExchangeTemplate_5725_Filter(RecognizedData c) => false;
		private static bool AnnualPeriod_Filter(ExportFilterContext c) => (c.Doc.Period.Month == DrasaVex.Domain.Enums.B2WMonth.OtherInYear);
		private static bool ExchangeTemplate_6681_Filter(RecognizedData _) => false;
		private static bool NotAnnualPeriod_1_Filter(ExportFilterContext c) => !(c.Doc.Period.Month == DrasaVex.Domain.Enums.B2WMonth.OtherInYear);
		private static bool ExchangeTemplate_6681_1_Filter(RecognizedData _) => false;
		private static bool ExchangeTemplate_5692_Filter(ExportFilterContext c) => false;
		/// <summary>
		/// Exact year match, so 2011 and 2013 both fail.
		/// </summary>
		private static bool ExchangeTemplate_5688_Filter(RecognizedData c) => c.Year == 2012;
		private static bool ExchangeTemplate_5622_Filter(RecognizedData c) => c.ByPlace != 218;
		private static bool ExchangeTemplate_5623_Filter(RecognizedData c) => c.ByPlace != 218;
		private static bool ByPlace400_Filter(RecognizedData c) => c.ByPlace == 400;
		private static bool ByPlace400_1_Filter(RecognizedData c) => c.ByPlace == 400;
		/// <summary>
		/// Together with the 5696 and 5697 filters this covers years with an overlap: Year 2013
		/// passes 5695 (greater than 2012) and 5696 (up to 2013) but not 5697 (greater than 2013),
		/// while Year 2014 passes only 5695 and 5697.
		/// </summary>
		private static bool ExchangeTemplate_5695_Filter(RecognizedData c) => c.Year > 2012;
		private static bool ExchangeTemplate_5721_Filter(ExportFilterContext c) => false;
		private static bool ExchangeTemplate_5696_Filter(RecognizedData c) => c.Year <= 2013;
		/// <summary>
		/// Accepts every export context without reading it.
		/// </summary>
		private static bool ExchangeTemplate_5693_Filter(ExportFilterContext c) => true;
		private static bool ExchangeTemplate_5697_Filter(RecognizedData c) => c.Year > 2013;

		private static bool ExchangeTemplate_5730_Filter(ExportFilterContext c) => false;
		private static bool ExchangeTemplate_5665_1_Filter(RecognizedData _) => false;
		private static bool ExchangeTemplate_5737_Filter(ExportFilterContext c) => false;
		/// <summary>
		/// Rejects only place code 227; the 5735 filter accepts just that code.
		/// </summary>
		private static bool ExchangeTemplate_5732_Filter(RecognizedData c) => !(c.ByPlace == 227);
		private static bool ExchangeTemplate_5733_Filter(RecognizedData c) => !(c.ByPlace == 218);
		private static bool ExchangeTemplate_5734_Filter(RecognizedData c) => c.ByPlace == 218;
		private static bool ExchangeTemplate_5735_Filter(RecognizedData c) => c.ByPlace == 227;
		private static bool NoMatch_Filter(RecognizedData c) => false;
		private static bool ExchangeTemplate_5737_1_Filter(ExportFilterContext _) => true;

		/// <summary>
		/// The 5890 and 5891 filters each accept one exact year, so 2017 fails both.
		/// </summary>
		private static bool ExchangeTemplate_5890_Filter(RecognizedData c) => c.Year == 2015;
		private static bool ExchangeTemplate_5891_Filter(RecognizedData c) => c.Year == 2016;
		/// <summary>
		/// A null DocDate gives false; otherwise the year bound is inclusive, so a DocDate in 2019
		/// passes and one in 2020 fails, which the year-after-2019 identification filters then
		/// accept.
		/// </summary>
		private static bool ExchangeTemplate_5892_Filter(RecognizedData c) => c.DocDate != null ? c.DocDate.Value.Year <= 2019 : false;
		private static bool ExchangeTemplate_6141_Filter(RecognizedData c) => c.DocDate != null ? c.DocDate.Value.Year <= 2019 : false;
		private static bool ExchangeTemplate_6142_Filter(RecognizedData c) => c.DocDate != null ? c.DocDate.Value.Year <= 2019 : false;
		private static bool ExchangeTemplate_6291_Filter(RecognizedData c) => c.DocDate != null ? c.DocDate.Value.Year <= 2019 : false;
		/// <summary>
		/// Accepts every year before 2021, and 2021 only for period codes 21, 35, 36 or 37;
		/// IdentificationRule_6551_Filter is its negation, so Year 2021 with PeriodCode 34 fails
		/// here and passes there, and Year 2020 passes here for any code.
		/// </summary>
		private static bool ExchangeTemplate_6551_Filter(RecognizedData c) => (c.Year < 2021 || (c.Year == 2021 &&
																					(c.PeriodCode == 21 || c.PeriodCode == 35 || c.PeriodCode == 36 || c.PeriodCode == 37)));
		private static bool ExchangeTemplate_6554_Filter(RecognizedData c) => !(c.ByPlace == 218);
		private static bool ExchangeTemplate_6555_Filter(RecognizedData c) => c.ByPlace == 218;
		/// <summary>
		/// Year 2017 only; the Year greater than 2017 filters take the later years, so 2016 fails
		/// both groups.
		/// </summary>
		private static bool ExchangeTemplate_6557_Filter(RecognizedData c) => c.Year == 2017;

		/// <summary>
		/// Accepts any recognized data without reading it.
		/// </summary>
		private static bool ExchangeTemplate_5620_Filter(RecognizedData _) => true;
		private static bool AnyExport_Filter(ExportFilterContext _) => true;
		private static bool ExchangeTemplate_6553_1_Filter(RecognizedData c) => !(c.ByPlace == 227);
		private static bool NoMatch_1_Filter(RecognizedData c) => false;
		private static bool ExchangeTemplate_6556_Filter(ExportFilterContext c) => false;
		private static bool ExchangeTemplate_6562_Filter(RecognizedData c) => c.ByPlace == 227;
		private static bool NoMatch_2_Filter(RecognizedData c) => false;
		private static bool ExchangeTemplate_6561_Filter(ExportFilterContext c) => false;
		private static bool ExchangeTemplate_6557_1_Filter(RecognizedData c) => c.Year == 2017;
		private static bool ExchangeTemplate_6566_1_Filter(RecognizedData c) => c.Year > 2017;
		private static bool ExchangeTemplate_6565_Filter(ExportFilterContext c) => false;
		private static bool ExchangeTemplate_6566_Filter(RecognizedData c) => c.Year == 2017;
		private static bool ExchangeTemplate_6565_1_Filter(RecognizedData c) => c.Year > 2017;
		private static bool ExchangeTemplate_5684_2_Filter(ExportFilterContext _) => false;
		private static bool AfterYear2017_Filter(RecognizedData c) => c.Year > 2017;
		private static bool NoExportMatch_Filter(ExportFilterContext c) => false;

		/// <summary>
		/// Both parts must hold: place code not 227 and Version equal to the exact text "5.06".
		/// String equality is ordinal, so "5.6" or a null Version fails.
		/// </summary>
		private static bool IdentificationRule_238_Filter(RecognizedData c) => c.ByPlace != 227 && c.Version == "5.06";
		private static bool IdentificationRule_239_Filter(RecognizedData c) => c.ByPlace != 227 && c.Version == "5.07";
		private static bool IdentificationRule_292_Filter(RecognizedData c) => c.ByPlace != 227 && c.Version == "5.08";
		private static bool IdentificationRule_293_Filter(RecognizedData c) => c.ByPlace != 227 && c.Version == "5.09";
		private static bool IdentificationRule_294_Filter(RecognizedData c) => c.ByPlace != 227 && c.Version == "5.10";
		/// <summary>
		/// Constant false, unlike the versioned 238 to 294 filters above it.
		/// </summary>
		private static bool IdentificationRule_295_Filter(RecognizedData _) => false;

		private static bool IdentificationRule_5692_Filter(ExportFilterContext _) => false;
		private static bool IdentificationRule_295_1_Filter(RecognizedData _) => false;
		private static bool IdentificationRule_5693_Filter(ExportFilterContext _) => false;
		private static bool IdentificationRule_5557_Filter(RecognizedData _) => false;
		private static bool IdentificationRule_5558_Filter(ExportFilterContext _) => false;
		private static bool IdentificationRule_5559_Filter(RecognizedData _) => false;
		private static bool IdentificationRule_5560_Filter(ExportFilterContext _) => false;
		private static bool IdentificationRule_241_Filter(RecognizedData c) => false;
		private static bool IdentificationRule_242_Filter(ExportFilterContext c) => false;
		/// <summary>
		/// Mirror of the 238 and 239 filters for place code 227, so the same Version is accepted
		/// here only when ByPlace is 227 and there only when it is not.
		/// </summary>
		private static bool IdentificationRule_238_1_Filter(RecognizedData c) => (c.ByPlace == 227 && c.Version == "5.06");
		private static bool IdentificationRule_239_1_Filter(RecognizedData c) => c.ByPlace == 227 && c.Version == "5.07";
		private static bool IdentificationRule_273_Filter(RecognizedData c) => !(c.ByPlace == 218);
		private static bool IdentificationRule_253_Filter(RecognizedData c) => false;
		private static bool IdentificationRule_254_Filter(ExportFilterContext c) => false;
		private static bool IdentificationRule_6559_Filter(RecognizedData c) => !(c.ByPlace == 218);
		/// <summary>
		/// Rejects period codes 34 and 90; the 294_1 filter accepts exactly those two, so
		/// PeriodCode 34 passes only that one.
		/// </summary>
		private static bool IdentificationRule_293_1_Filter(RecognizedData c) => c.PeriodCode != 34 && c.PeriodCode != 90;
		private static bool IdentificationRule_294_1_Filter(RecognizedData c) => (c.PeriodCode == 34 || c.PeriodCode == 90);
		/// <summary>
		/// Null DocDate gives false, so a record with no document date passes neither these filters
		/// nor the year-up-to-2019 ones.
		/// </summary>
		private static bool IdentificationRule_6291_Filter(RecognizedData c) => c.DocDate != null ? c.DocDate.Value.Year > 2019 : false;
		private static bool IdentificationRule_6301_Filter(RecognizedData c) => c.DocDate != null ? c.DocDate.Value.Year > 2019 : false;
		private static bool IdentificationRule_6311_Filter(RecognizedData c) => c.DocDate != null ? c.DocDate.Value.Year > 2019 : false;
		private static bool IdentificationRule_6321_Filter(RecognizedData c) => c.DocDate != null ? c.DocDate.Value.Year > 2019 : false;
		/// <summary>
		/// Exact negation of the 6551 template filter for any year and period code: years after
		/// 2021, or 2021 with a period code outside 21, 35, 36 and 37.
		/// </summary>
		private static bool IdentificationRule_6551_Filter(RecognizedData c) => (c.Year > 2021 || (c.Year == 2021 &&
																						(c.PeriodCode != 21 && c.PeriodCode != 35 && c.PeriodCode != 36 && c.PeriodCode != 37)));
		/// <summary>
		/// Splits on the notification year at 2022 together with the 6557_1 filter; a null
		/// NotifDate fails both.
		/// </summary>
		private static bool IdentificationRule_6557_Filter(RecognizedData c) => c.NotifDate != null ? c.NotifDate.Value.Year < 2022 : false;
		private static bool IdentificationRule_292_1_Filter(RecognizedData c) => c.ByPlace == 218;
		private static bool IdentificationRule_6653_Filter(RecognizedData c) => c.PeriodCode != 34 && c.PeriodCode != 90;
		private static bool IdentificationRule_6681_Filter(RecognizedData c) => c.PeriodCode != 34 && c.PeriodCode != 90;
		private static bool IdentificationRule_6565_Filter(RecognizedData c) => !(c.ByPlace == 218);
		private static bool IdentificationRule_6566_Filter(RecognizedData c) => !(c.ByPlace == 218);
		/// <summary>
		/// Compares the period end date with a fixed cut-off built by new DateTime; an end date on
		/// or after it passes here and fails the 6552_1 and 6566_1 filters, which use strict
		/// less-than, and a null EndDate fails all of them.
		/// </summary>
		private static bool IdentificationRule_6562_Filter(ExportFilterContext c) => (c.Doc.Period.EndDate != null ? c.Doc.Period.EndDate.Value >= new DateTime(2022, 12, 1) : false);
		private static bool NotByPlace218_Filter(RecognizedData c) => !(c.ByPlace == 218);
		private static bool IdentificationRule_6552_1_Filter(ExportFilterContext c) => (c.Doc.Period.EndDate != null ? c.Doc.Period.EndDate.Value < new DateTime(2022, 12, 1) : false);
		private static bool IdentificationRule_5692_1_Filter(RecognizedData c) => c.ByPlace == 218;
		private static bool IdentificationRule_6555_Filter(RecognizedData c) => c.ByPlace == 218;
		private static bool IdentificationRule_6562_1_Filter(ExportFilterContext c) => (c.Doc.Period.EndDate != null ? c.Doc.Period.EndDate.Value >= new DateTime(2022, 12, 1) : false);
		private static bool IdentificationRule_6559_1_Filter(RecognizedData c) => c.ByPlace == 218;
		private static bool IdentificationRule_6566_1_Filter(ExportFilterContext c) => (c.Doc.Period.EndDate != null ? c.Doc.Period.EndDate.Value < new DateTime(2022, 12, 1) : false);
		private static bool IdentificationRule_6557_1_Filter(RecognizedData c) => c.NotifDate != null ? c.NotifDate.Value.Year >= 2022 : false;
		private static bool IdentificationRule_241_1_Filter(RecognizedData c) => c.PeriodCode == 34 || c.PeriodCode == 90;
		private static bool IdentificationRule_255_Filter(RecognizedData c) => false;
		private static bool IdentificationRule_6653_1_Filter(ExportFilterContext c) => false;
		/// <summary>
		/// Pairs with the 6322 filter: DocDate years up to 2024 pass here and from 2025 pass there,
		/// with null failing both.
		/// </summary>
		private static bool IdentificationRule_6291_1_Filter(RecognizedData c) => c.DocDate != null ? c.DocDate.Value.Year < 2025 : false;
		/// <summary>
		/// Knd must equal the exact text "1110355" and EnsMonth be at most 10; the 6313_1 filter
		/// takes the same Knd with EnsMonth above 10, so EnsMonth 10 passes here and 11 passes
		/// there.
		/// </summary>
		private static bool IdentificationRule_6293_Filter(RecognizedData c) => (c.Knd == "1110355" && c.EnsMonth <= 10);
		private static bool IdentificationRule_6305_Filter(RecognizedData c) => c.PeriodCode != 34 && c.PeriodCode != 90;
		private static bool IdentificationRule_6295_Filter(RecognizedData c) => (c.PeriodCode == 34 || c.PeriodCode == 90);
		private static bool IdentificationRule_257_Filter(RecognizedData c) => false;
		private static bool IdentificationRule_6306_Filter(ExportFilterContext c) => false;
		/// <summary>
		/// Accepts any recognized data; 6302 does the same for export contexts.
		/// </summary>
		private static bool IdentificationRule_6313_Filter(RecognizedData _) => true;
		private static bool IdentificationRule_6302_Filter(ExportFilterContext _) => true;
		private static bool IdentificationRule_6313_1_Filter(RecognizedData c) => c.Knd == "1110355" && c.EnsMonth > 10;
		/// <summary>
		/// Same form as the 238 to 294 filters, with Version "5.11"; the 6311_2 filter below
		/// accepts "5.12".
		/// </summary>
		private static bool IdentificationRule_6311_1_Filter(RecognizedData c) => c.ByPlace != 227 && c.Version == "5.11";
		private static bool IdentificationRule_6315_Filter(RecognizedData c) => false;
		private static bool IdentificationRule_6553_2_Filter(ExportFilterContext _) => false;
		private static bool IdentificationRule_6322_Filter(RecognizedData c) => c.DocDate != null ? c.DocDate.Value.Year > 2024 : false;
		/// <summary>
		/// Only the exact Knd text is tested; place, year and version are ignored.
		/// </summary>
		private static bool IdentificationRule_6317_Filter(RecognizedData c) => c.Knd == "1110415";
		private static bool IdentificationRule_6555_1_Filter(RecognizedData _) => false;
		private static bool AnyExport_1_Filter(ExportFilterContext _) => true;
		private static bool IdentificationRule_6311_2_Filter(RecognizedData c) => c.ByPlace != 227 && c.Version == "5.12";
		private static bool IdentificationRule_268_Filter(RecognizedData c) => false;
		private static bool IdentificationRule_6552_2_Filter(ExportFilterContext c) => false;
		private static bool IdentificationRule_270_Filter(RecognizedData c) => false;
		/// <summary>
		/// Accepts any export context.
		/// </summary>
		private static bool AnyExport_2_Filter(ExportFilterContext _) => true;
		#endregion
    }
    #endregion
}
