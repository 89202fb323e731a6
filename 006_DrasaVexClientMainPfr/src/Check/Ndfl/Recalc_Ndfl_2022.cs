/*
 * Recalculates a 2022 NDFL report. After a collision check with the user, it walks the
 * subdocuments returned for the document and sums the sheets of each Ndfl6Data2022 record into one
 * S2CalcRec per (rate, KBK) pair. It then rewrites block 2 of the report storage with one sheet
 * per pair, in a fixed order. DoRecalc drives the sequence: Process2Ndfl fills fRateKbkItems
 * through CollectDataFor12, SortAndProcessYDeductsOnCollectedRateKbkItems builds
 * fSortedRateKbkItems, and WriteCalculatedKprChanges writes that list on the main thread. A flag
 * cell in the loaded storage can switch the block 2 recalculation off; the standard document
 * recalculation still runs either way.
 */
using Ndfl_2022 = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.Check.Common;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Check.Ndfl
{
	internal class Recalc_Ndfl_2022 : PfrRecalcBase
	{
		/// <summary>
		/// Cell storage loaded once per recalculation. It is only read here: for the skip flag and
		/// for the two values carried over from existing block 2 sheets. Writing goes through a
		/// separate direct storage.
		/// </summary>
		private IKprCellsStorage fKpr;

		private bool fIsCorrection;
		/// <summary>
		/// True when the flag cell reads 1. CollectDataFor12 is then never called and fNeedSaveKpr
		/// stays false, so block 2 is left untouched.
		/// </summary>
		private bool fDontRecalc12;

		private DateTime fActualDate;

		/// <summary>
		/// Set only after block 2 aggregates are complete. DoRecalc uses it to decide whether to
		/// write them and refresh the document.
		/// </summary>
		private bool fNeedSaveKpr;

		/// <summary>
		/// One aggregate per (rate, KBK) pair, shared across all records and sheets. The KBK in the
		/// key passes through Denull, while the stored Kbk keeps the raw value.
		/// </summary>
		private Dictionary<Tuple<decimal, string>, S2CalcRec> fRateKbkItems;
		/// <summary>
		/// The aggregates in the order their block 2 sheets are written. They are built from
		/// fRateKbkItems after collection ends.
		/// </summary>
		private List<S2CalcRec> fSortedRateKbkItems;

		private Dictionary<Tuple<decimal, string>, S2CalcRec> fExistingS2Pages;

		/// <summary>
		/// The order matters. Collisions are checked before anything is loaded, the storage is
		/// loaded before the flag is parsed, and aggregation finishes before writing.
		/// CheckForUserBreak between stages lets a stop request end the run.
		/// </summary>
		protected override void DoRecalc()
		{
			fProgress.StopEnabled = true;
			fProgress.Position = 0;

			CheckForUserBreak();

			// A "No" from the user ends the recalculation here, with nothing read or written.
			if (!CheckAndAskAboutCollisions())
				return;

			CheckForUserBreak();

			fIsCorrection = fDoc.IsCorrection();
			fActualDate = fDoc.Period.BeginDate.Denull(DateTime.Today);

			LoadCurrentKpr();
			fNeedSaveKpr = false;

			ParseExistingKpr();

			fProgress.Position = 0.05;
			CheckForUserBreak();

			// The subdocument loop reports its progress within the 0.05 to 0.85 range of the
			// overall bar.
			fProgress.ExecuteProjected(x =>
			{
				x.StopEnabled = true;
				Process2Ndfl(x);
			}, 0.05, 0.85);

			if (fNeedSaveKpr)
			{
				// Writing is marshalled to the main thread. The document is refreshed afterwards
				// so that it sees the new block 2 values.
				fProgress.InvokeInMainThread(WriteCalculatedKprChanges);
				RefreshDataInDocument();
			}

			fProgress.Position = 0.95;
			CheckForUserBreak();

			StdRecalcDocument();

			fProgress.Position = 1;
		}

		private void LoadCurrentKpr()
		{
			fKpr = StdReportStorage.CreateFromReportID(fReportID, fDoc.DocForm.FormNum);
		}

		private static decimal RoundToCents(decimal aValue)
		{
			return Math.Round(aValue, 2);
		}

		/// <summary>
		/// Math.Round with its default midpoint-to-even rule, so 1040.5 becomes 1040 and 1041.5
		/// becomes 1042.
		/// </summary>
		private static decimal RoundToRoubles(decimal aValue)
		{
			return Math.Round(aValue, 0);
		}

		private void ParseExistingKpr()
		{
			fDontRecalc12 = fKpr.GetInt("020001900003") == 1;
		}

		/// <summary>
		/// Reads every returned subdocument row and feeds each Ndfl6Data2022 record to
		/// CollectDataFor12. It then copies the two hand-entered values from the existing block 2
		/// sheets onto the matching aggregates, because WriteCalculatedKprChanges clears the block
		/// before writing.
		/// </summary>
		private void Process2Ndfl(IProgressBlock aProgress)
		{
			fRateKbkItems = new Dictionary<Tuple<decimal, string>, S2CalcRec>();

			var docInfoCache = new Dictionary<Guid, DocInfo>();

			var ndflSubdocs = WcfPfrFormQueries.Ndfl2022_GetAllActualSubDocs_Solo(fDoc.ID, false);

			var cSubDocID = ndflSubdocs.FindColumn("ID");
			var cPersonID = ndflSubdocs.FindColumn("PersonID");
			var cSubDocType = ndflSubdocs.FindColumn("SubdocType");
			var cDocID = ndflSubdocs.FindColumn("DocID");
			var cDbNum = ndflSubdocs.FindColumn("DbNum");
			var cSheetNum = ndflSubdocs.FindColumn("SheetNum");

			foreach (var r in ndflSubdocs.Rows.IterateWithProgress(aProgress))
			{
				var ssdid = r.GetInt64(cSubDocID);
				var pid = r.GetNuGuid(cPersonID);
				var stype = (PfrSubDocType)r.GetInt32(cSubDocType);
				var dbid = r.GetGuid(cDocID);
				var dnum = r.GetString(cDbNum);
				var dsheet = r.GetNuInt32(cSheetNum);

				// Rows of any other subdocument type are ignored entirely.
				if (stype != PfrSubDocType.Ndfl6Data2022)
					continue;

				// Called for every kept row, including rows of the current document. Each other
				// document is loaded only once per run through the cache.
				var docInfo = GetDocInfo(docInfoCache, dbid);

				Ndfl_2022.RootRec ps;

				var fromCurrentDoc = dbid == fDoc.ID;

				if (fromCurrentDoc)
				{
					//Мы здесь синхронизируем все справки, потому что в отображении некоторые вычисляются на лету
					//и не сохраняются, но участвуют в расчётах, поэтому лучше сохранить всё
					ps = fDocContext.ReadSubDoc(ssdid, true) as Ndfl_2022.RootRec;
					// Saving here makes the stored records match the values used in the totals.
					fDocContext.SaveExistingSubDocIfChanged(ssdid, ps);
				}
				else
				{
					ps = docInfo.DocContext.ReadSubDoc(ssdid, false) as Ndfl_2022.RootRec;
				}

				if (!fDontRecalc12)
					CollectDataFor12(ps);
			}

			CheckForUserBreak();

			//Строки 12
			if (!fDontRecalc12)
			{
				SortAndProcessYDeductsOnCollectedRateKbkItems();

				// Existing sheets are matched to aggregates by both rate and KBK. A sheet whose
				// pair no longer has an aggregate loses its values in the rewrite.
				var sheetsCount = fKpr.GetSheetsCount(2);
				for (var sheetIndex = 0; sheetIndex < sheetsCount; sheetIndex++)
				{
					//NrowRate, NrowKbk
					var rate = fKpr.GetDecimal("020000100003", sheetIndex, 0);
					var kbk = fKpr.GetString("020000200003", sheetIndex, 0);

					//calcul_tax_specialists, sum_ret_agent
					var sumRetAgent = fKpr.GetMoney("020001800003", sheetIndex, 0);
					var calculTaxSpecialists = fKpr.GetMoney("020002200003", sheetIndex, 0);

					foreach (var ci in fSortedRateKbkItems)
					{
						if (rate == ci.Rate && kbk == ci.Kbk)
						{
							ci.SumRetAgent = sumRetAgent;
							ci.CalculTaxSpecialists = calculTaxSpecialists;
							// Only the first aggregate with that pair receives the values.
							break;
						}
					}
				}

				fNeedSaveKpr = true;
			}
		}

		/// <summary>
		/// Adds one record's sheets into the aggregate for each sheet's (rate, KBK) pair. Records
		/// with CorrType Cancelling, or with no resident status, contribute nothing, including to
		/// PersonsCount.
		/// </summary>
		private void CollectDataFor12(Ndfl_2022.RootRec aRec)
		{
			if (aRec.CorrType == PfrCorrType.Cancelling) //Уточненные с удалением
				return;

			if (aRec.ResidentStatus == null)
				return;

			var isSpecialist =
				aRec.ResidentStatus == PfrResidentStatus.ResSpecialist ||
				aRec.ResidentStatus == PfrResidentStatus.NRSpecialist;

			var hasSpecialist = false;

			foreach (var srec in aRec.Sheets)
			{
				var rate = srec.Rate;
				var kbk = srec.Kbk;
				var tax = 0m;
				var si = srec.StructuredIncomes;

				S2CalcRec ci = null;

				var key = new Tuple<decimal, string>(rate, kbk.Denull());
				ci = fRateKbkItems.GetValueDef(key);
				if (ci == null)
				{
					ci = new S2CalcRec
					{
						Rate = rate,
						Kbk = kbk
					};

					fRateKbkItems.Add(key, ci);
				}

				foreach (var incGr in si.AllIncomes())
				{
					//Дивы
					var divs = false;
					var divIncome = 0m;
					var divDeducts = 0m;

					// Every income group counts towards IncomeSum. The switch below only adds it
					// to a sub-total, and codes not listed appear in IncomeSum alone.
					ci.IncomeSum += incGr.Sum;

					switch (incGr.ID)
					{
						case 1010:

							divs = true;

							ci.Income_Dividents += incGr.Sum;

							divIncome = incGr.Sum;

							break;

						case 2000:
						case 2002:
						case 2003:
						case 2012:
						case 2013:
						case 2014:
						case 2300:
						case 2530:
						case 2760:
						case 2762:
							ci.Income_Work += incGr.Sum;
							break;

						case 2001:
						case 2010:
							ci.Income_Civil += incGr.Sum;
							break;

						default:
							break;
					}

					//К случаях с 12 справкой в этом поле также ещё должны учитываться и те ВС, которые касаются ВЫСОКОКВАЛИФИЦИРОВАННЫХ специалистов
					if (isSpecialist)
					{
						switch (incGr.ID)
						{
							case 2000:
							case 2001:
							case 2002:
							case 2003:
							case 2010:
							case 2012:
							case 2013:
							case 2014:
							case 2300:
							case 2530:
							case 2760:
							case 2762:
								ci.Income_Specialist += incGr.Sum;
								hasSpecialist = true;
								break;

							default:
								break;
						}
					}

					//Налоговые вычеты
					foreach (var d in incGr.Deducts)
					{
						// A deduction counts only when both its ID and its sum are non-zero. For
						// code 1010 it also reduces the dividend base below.
						if ((d.ID != 0) && (d.Sum != 0))
						{
							ci.MDeductSum += d.Sum;

							if (divs)
								divDeducts += d.Sum;
						}
					}

					if (divs)
					{
						// The base is clamped at zero. For example, an income of 10000 with
						// deductions of 2000 at rate 13 gives 8000 * 13 / 100 = 1040. Deductions
						// above the income give a tax of 0.
						divIncome = Math.Max(divIncome - divDeducts, 0);

						//Расчёт налога на дивиденды
						tax += RoundToRoubles(divIncome * rate / 100);
					}
				}//Доходы

				// Incremented once per sheet. A record with two sheets counts in both of their
				// aggregates, or twice in one.
				ci.PersonsCount++;

				if (isSpecialist)
				{
					if (hasSpecialist)
						ci.SpecialistsCount++;
				}

				//Годовые вычеты
				if (NdflDicts.IsAnyYearDeductAllowed(rate))
				{
					foreach (var yd in srec.YDeducts)
					{
						ci.YDeductSum += yd.Sum;
					}
				}

				// Each running total is rounded after every sheet is added, not once at the end.
				ci.CalculTax = RoundToRoubles(ci.CalculTax + srec.CalculTax);
				ci.CalculTaxDividents = RoundToRoubles(ci.CalculTaxDividents + tax);
				ci.AdvancePayment = RoundToRoubles(ci.AdvancePayment + srec.AdvancePayment);
				ci.TakenTax = RoundToRoubles(ci.TakenTax + srec.TakenTax);
				ci.NonTakenTax = RoundToRoubles(ci.NonTakenTax + srec.NonTakenTax);
				ci.OvertakenTax = RoundToRoubles(ci.OvertakenTax + srec.OvertakenTax);
				ci.ProfitTaxCredit = RoundToRoubles(ci.ProfitTaxCredit + srec.ProfitTaxCredit);
			}//Разделы
		}

		/// <summary>
		/// The five passes split the aggregates into disjoint groups, so each one appears exactly
		/// once: rate 13 with the first listed KBK, rate 15 with the second, other rate 13, other
		/// rate 15, then all other rates. Within a group, the dictionary's enumeration order is
		/// kept.
		/// </summary>
		private void SortAndProcessYDeductsOnCollectedRateKbkItems()
		{
			fSortedRateKbkItems = new List<S2CalcRec>();

			foreach (var ci in fRateKbkItems.Values)
			{
				if (ci.Rate == 13 && ci.Kbk == "18210102010011000110")
					fSortedRateKbkItems.Add(ci);
			}

			foreach (var ci in fRateKbkItems.Values)
			{
				if (ci.Rate == 15 && ci.Kbk == "18210102080011000110")
					fSortedRateKbkItems.Add(ci);
			}

			foreach (var ci in fRateKbkItems.Values)
			{
				if (ci.Rate == 13 && ci.Kbk != "18210102010011000110")
					fSortedRateKbkItems.Add(ci);
			}

			foreach (var ci in fRateKbkItems.Values)
			{
				if (ci.Rate == 15 && ci.Kbk != "18210102080011000110")
					fSortedRateKbkItems.Add(ci);
			}

			foreach (var ci in fRateKbkItems.Values)
			{
				if (ci.Rate != 13 && ci.Rate != 15)
					fSortedRateKbkItems.Add(ci);
			}

			// The total is computed only here, so it is valid only after the sort has run.
			foreach (var ci in fSortedRateKbkItems)
			{
				ci.TotalDeductSum = ci.MDeductSum + ci.YDeductSum;
			}
		}

		/// <summary>
		/// Writes one block 2 sheet per sorted aggregate. The first aggregate reuses sheet index 0
		/// and each later one gets a newly added sheet. With no aggregates, the block is only
		/// cleared.
		/// </summary>
		private void WriteCalculatedKprChanges()
		{
			//NrowRate, NrowKbk
			//income_sum, mdeduct_sum, totaldeduct_sum 
			//calcul_tax, calcul_tax_dividents, calcul_tax_specialists, 
			//taken_tax, overtaken_tax, transferred_tax, non_taken_income, non_taken_tax
			//advance_payment, profit_tax_credit
			//cur_income_dividents, cur_calcul_tax_dividents

			var kst = StdReportDirectStorage.CreateFromReportID(fReportID);
			// The block is cleared first, so no sheet from an earlier calculation survives.
			kst.ClearSheetsBlock(2);

			var first = true;

			foreach (var ci in fSortedRateKbkItems)
			{
				int sheetIndex;

				if (first)
				{
					sheetIndex = 0;
					first = false;
				}
				else
				{
					sheetIndex = kst.AddSheet(2);
				}

				kst.SetValue("02NN00100003", ci.Rate, sheetIndex, 0);
				kst.SetValue("02NN00200003", ci.Kbk, sheetIndex, 0);
				kst.SetValue("02NN00500003", ci.IncomeSum, sheetIndex, 0);

				kst.SetValue("02NN00700003", ci.Income_Dividents, sheetIndex, 0);
				kst.SetValue("02NN00800003", ci.Income_Work, sheetIndex, 0);
				kst.SetValue("02NN00900003", ci.Income_Civil, sheetIndex, 0);
				kst.SetValue("02NN02400003", ci.Income_Specialist, sheetIndex, 0);

				kst.SetValue("02NN01000003", ci.PersonsCount, sheetIndex, 0);
				kst.SetValue("02NN02000003", ci.SpecialistsCount, sheetIndex, 0);

				kst.SetValue("02NN01100003", ci.TotalDeductSum, sheetIndex, 0);

				kst.SetValue("02NN01200003", ci.CalculTax, sheetIndex, 0);
				kst.SetValue("02NN01300003", ci.CalculTaxDividents, sheetIndex, 0);
				kst.SetValue("02NN02200003", ci.CalculTaxSpecialists, sheetIndex, 0);

				kst.SetValue("02NN01400003", ci.AdvancePayment, sheetIndex, 0);
				kst.SetValue("02NN02300003", ci.ProfitTaxCredit, sheetIndex, 0);

				kst.SetValue("02NN01500003", ci.TakenTax, sheetIndex, 0);
				kst.SetValue("02NN01600003", ci.NonTakenTax, sheetIndex, 0);
				kst.SetValue("02NN01700003", ci.OvertakenTax, sheetIndex, 0);

				kst.SetValue("02NN01800003", ci.SumRetAgent, sheetIndex, 0);
			}
		}

		/// <summary>
		/// Returns true without a prompt when the server reports no duplicates or unlinked persons.
		/// Otherwise it builds a warning and returns the user's Yes/No answer.
		/// </summary>
		protected bool CheckAndAskAboutCollisions()
		{
			var dups = WcfPfrFormQueries.Ndfl2022_CheckForSubdocsCollisions_Solo(fDoc.ID);
			if (!dups.HasDuplicatesInCurrent && !dups.HasDuplicatesInPrevious && !dups.HasNonLinkedInCurrent && !dups.HasNonLinkedInPrevious)
				return true;

			var warn = "";
			// A document with correction number 0 only warns about its own subdocuments. If only
			// the previous-document flags are set, the warning stays empty and the method returns
			// true.
			if (fDoc.CorrectionNumber == 0)
			{
				if (dups.HasDuplicatesInCurrent && dups.HasNonLinkedInCurrent)
					warn = "Данный документ имеет справки с дублирующимися лицами и справки с лицами, не связанными со справочником сотрудников.\r\n" +
						"Корректный расчёт данного документа не гарантируется.";
				else if (dups.HasDuplicatesInCurrent)
					warn = "Данный документ имеет справки с дублирующимися лицами.\r\n" +
						"Рекомендуется провести операцию слияния справок. Корректный расчёт данного документа не гарантируется.";
				else if (dups.HasNonLinkedInCurrent)
					warn = "Данный документ имеет справки с лицами, не связанными со справочником сотрудников.\r\n" +
						"Расчёт данного документа возможен, однако корректный расчёт уточняющего документа провести не удастся." +
						" Кроме того, нет возможности проверить документ на наличие дублирующихся сведений.";
			}
			else
			{
				if (dups.HasDuplicatesInPrevious)
					warn = warn.Combine("\r\n", "- в уточняемых документах имеются справки с дублирующимися лицами;");

				if (dups.HasNonLinkedInPrevious)
					warn = warn.Combine("\r\n", "- в уточняемых документах имеются справки с лицами, не связанными со справочником сотрудников;");

				if (dups.HasDuplicatesInCurrent)
					warn = warn.Combine("\r\n", "- в данном документе имеются справки с дублирующимися лицами;");

				if (dups.HasNonLinkedInCurrent)
					warn = warn.Combine("\r\n", "- в данном документе имеются справки с лицами, не связанными со справочником сотрудников;");

				if (warn.NotNullOrEmpty())
					warn = "Найдены следующие проблемы, которые могут помешать корректному расчёту документа:\r\n" + warn;
			}

			// An empty warning means none of the checked cases applied, so the calculation
			// continues.
			if (warn.IsNullOrEmpty())
				return true;

			warn += "\r\n\r\nПродолжать расчёт?";

			if (OiDialogs.YesNoMsgBox(warn, cStdTitle, MessageBoxDefaultButton.Button1))
				return true;

			return false;
		}

		/// <summary>
		/// Returns the cached loaded document and context for aDocID, creating and caching them on
		/// first use.
		/// </summary>
		private DocInfo GetDocInfo(Dictionary<Guid, DocInfo> aCache, Guid aDocID)
		{
			var result = aCache.GetValueDef(aDocID);
			if (result == null)
			{
				result = new DocInfo();

				result.DocID = aDocID;
				result.Doc = DocSlot.LoadRecord(aDocID);

				result.DocContext = PfrDocContextProvider.GetDocContext(result.Doc);

				// Invalidated once, at first load, so values cached before this run are not used.
				result.DocContext.InvalidateCache();

				aCache.Add(aDocID, result);
			}

			return result;
		}

		/// <summary>
		/// Running totals for one (rate, KBK) pair. Rate and Kbk identify it, CollectDataFor12
		/// accumulates the sums, Process2Ndfl sets SumRetAgent and CalculTaxSpecialists from the
		/// existing sheets, and TotalDeductSum is filled by the sort.
		/// </summary>
		internal class S2CalcRec
		{
			internal decimal Rate;
			internal string Kbk;

			internal decimal IncomeSum;

			internal decimal MDeductSum;
			internal decimal YDeductSum;
			internal decimal TotalDeductSum;
			internal decimal Income_Dividents;
			internal decimal Income_Work;
			//Сумма дохода по гражданско-правовым договорам
			internal decimal Income_Civil;
			//Сумма дохода в виде оплаты труда ВЫСОКОКВАЛИФИЦИРОВАННЫХ специалистов
			internal decimal Income_Specialist;

			internal int PersonsCount;

			//Количество ВЫСОКОКВАЛИФИЦИРОВАННЫХ специалистов
			internal int SpecialistsCount;

			//Сумма налога с учетом вычетов
			internal decimal CalculTax;
			//Сумма налога на дивиденды
			internal decimal CalculTaxDividents;
			//Сумма налога на доход в виде оплаты труда ВЫСОКОКВАЛИФИЦИРОВАННЫХ специалистов
			internal decimal CalculTaxSpecialists;

			internal decimal TakenTax;
			internal decimal OvertakenTax;
			internal decimal TransferredTax;

			internal decimal NonTakenIncome;
			internal decimal NonTakenTax;

			internal decimal AdvancePayment;
			internal decimal ProfitTaxCredit;

			internal decimal CurIncome_Dividents;
			internal decimal CurCalculTax_Dividents;

			internal decimal SumRetAgent;

			internal bool Flag;

			internal int TableIndex;
		}

		/// <summary>
		/// A loaded document and its context, cached per document ID for the duration of one
		/// Process2Ndfl call.
		/// </summary>
		private class DocInfo
		{
			public Guid DocID;
			public DocSlot Doc;
			public PfrDocContext DocContext;
			public IPfrCalcCacheStorage CalcCache = new PfrCalcCacheStorage();
		}
	}
}
