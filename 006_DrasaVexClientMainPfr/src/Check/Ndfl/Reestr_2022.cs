/*
 * Builds a register for one document context: each stored record of the document (one per person)
 * becomes one or more rows, with tax amounts, months, income and deduction codes and an
 * adjusted-person flag. The same pass keeps counters per correction kind and groups per-sheet
 * amounts into a summary dictionary. Calculate must run first: it fills ReestrList, Summary and
 * the counters, and GetSummaryHtmlReportText and the summary views read what it collected. TItem
 * is a register row, TSummaryItem is a group total, and TSummaryDict stores the groups by
 * correction type, resident status, rate and KBK and can regroup them along fewer of these.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using Ndfl2022 = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;

namespace DrasaVex.Client.Main.Pfr.Check.Ndfl
{
	internal class Reestr_2022
	{
		public Reestr_2022(PfrDocContext aDocContext)
		{
			fDocContext = aDocContext;
		}

		PfrDocContext fDocContext;
		/// <summary>
		/// Passed unchanged to the buffered reader that Calculate uses to read records.
		/// </summary>
		public bool IsUnleashed;

		public List<TItem> ReestrList; //null=not defined yet
		public TSummaryDict Summary;
		public int SubDocsCount;
		public int SheetsCount;
		public int SubDocsCount_ByCorr_Source;
		public int SubDocsCount_ByCorr_Correction;
		public int SubDocsCount_ByCorr_Cancel;
		public int SubDocsCount_NoSheets; //without sheets but not canceled corr
		public int SubDocsCount_MultiSheets;
		/// <summary>
		/// Person IDs returned by the adjustment query for this document, loaded once per Calculate
		/// and read by CalculateItem.
		/// </summary>
		HashSet<Guid> fAdjustedPersonIDs;

		/// <summary>
		/// Returns false when the user stopped the run, and ReestrList and Summary then hold only
		/// the records read so far. The counters filled by EnsumSubDoc are only incremented here,
		/// never set back to zero.
		/// </summary>
		public bool Calculate(IProgressBlock aProgress)
		{
			// Cleared first so that GetSummaryHtmlReportText returns null if the subdocument query
			// below throws before a new list exists.
			ReestrList = null;
			aProgress.SetAppearance(true, 1, 0);
			aProgress.StopEnabled = true;
			aProgress.Caption = "Сбор сводных данных...";
			PfrDocContext.QuerySubdocsCollection theSubdocs = fDocContext.QuerySubdocs("main", new List<PfrSubDocType> { PfrSubDocType.Ndfl6Data2022 });
			ReestrList = new List<TItem>();
			Summary = new TSummaryDict();
			fAdjustedPersonIDs = LoadAdjustedPersons(fDocContext.DocId);
			foreach (Ndfl2022.RootRec theRec in ProgressManager.IterateWithProgress(new SDBufferedReader(fDocContext, theSubdocs, IsUnleashed), aProgress))
			{
				// Runs before any sheet value is read, both here and in Summary.EnrichWith.
				theRec.RecalcAutoCalc();
				// A record that has sheets and is not cancelling gives one row per sheet, so a
				// record with three sheets adds three rows. Any other record gives a single row
				// with no sheet, whose amounts stay null.
				if ((theRec.Sheets.Count > 0) && (theRec.CorrType != PfrCorrType.Cancelling))
				{
					foreach (Ndfl2022.SheetRec theSheet in theRec.Sheets)
					{
						TItem theItem = new TItem(theRec, theSheet);
						ReestrList.Add(theItem);
						CalculateItem(theRec, theSheet, theItem);
						Summary.EnrichWith(theRec, theSheet);
					}
				}
				else
				{
					TItem theItem = new TItem(theRec, null);
					ReestrList.Add(theItem);
					Summary.EnrichWith(theRec, null);
				}
				// Called once per record, whatever its sheet count.
				EnsumSubDoc(theRec);
			}
			if (aProgress.IsStopPressed(true))
				return false;
			return true;
		}

		/// <summary>
		/// Copies the totals of one sheet onto its row and collects the months and codes of that
		/// sheet only. Deductions add the monthly and yearly parts: 1000 monthly plus 500 yearly
		/// gives TotalDeducts 1500.
		/// </summary>
		private void CalculateItem(Ndfl2022.RootRec aRec, Ndfl2022.SheetRec aSheet, TItem aItem)
		{
			aItem.TotalIncome = aSheet.TotalIncomesSum;
			aItem.TotalDeducts = aSheet.TotalMDeductsSum + aSheet.TotalYDeduct_All;
			aItem.TaxingIncome = aSheet.TaxingIncome;
			aItem.CalculTax = aSheet.CalculTax;
			aItem.TakenTax = aSheet.TakenTax;
			aItem.TransferredTax = aSheet.TransferredTax;
			aItem.ProfitTaxCredit = aSheet.ProfitTaxCredit;
			aItem.OvertakenTax = aSheet.OvertakenTax;
			aItem.NonTakenTax = aSheet.NonTakenTax;
			aItem.NonTakenIncome = aSheet.NonTakenIncome;
			aItem.AdvancePayment = aSheet.AdvancePayment;
			foreach (Ndfl2022.IncomeRec theIncome in aSheet.RawIncomes)
			{
				// EnrichWithMonth ignores months outside 1 to 12, so a bad month adds no mark.
				aItem.EnrichWithMonth(theIncome.Month);
				aItem.EnrichWithIncomeCode(theIncome.IncomeID);
				foreach (Ndfl2022.MDeductRec theMDeduct in theIncome.Deducts)
				{
					aItem.EnrichWithDeductCode(theMDeduct.DeductID);
				}
			}
			foreach (Ndfl2022.YDeductRec theYDeduct in aSheet.YDeducts)
			{
				aItem.EnrichWithDeductCode(theYDeduct.DeductID);
			}
			aItem.IsAdjusted = false;
			// A row without a linked person ID is never marked adjusted, even when the loaded set
			// is not empty.
			if (Stuff.NotEmpty(aRec.PfrPersonID) && (fAdjustedPersonIDs != null))
			{
				aItem.IsAdjusted = fAdjustedPersonIDs.Contains(aRec.PfrPersonID);
			}
		}

		/// <summary>
		/// Cancelling records add nothing to SheetsCount or to the sheet-shape counters. A Source
		/// record with three sheets adds 3 to SheetsCount and 1 each to MultiSheets and Source,
		/// while a Correcting record with no sheets adds 1 to NoSheets.
		/// </summary>
		private void EnsumSubDoc(Ndfl2022.RootRec aRec)
		{
			SubDocsCount++;
			if (aRec.CorrType != PfrCorrType.Cancelling)
			{
				SheetsCount += aRec.Sheets.Count;
				if (aRec.Sheets.Count == 0)
					SubDocsCount_NoSheets++;
				else
				if (aRec.Sheets.Count > 1)
					SubDocsCount_MultiSheets++;
			}
			switch (aRec.CorrType)
			{
				case PfrCorrType.Source:
					SubDocsCount_ByCorr_Source++;
					break;
				case PfrCorrType.Correcting:
					SubDocsCount_ByCorr_Correction++;
					break;
				case PfrCorrType.Cancelling:
					SubDocsCount_ByCorr_Cancel++;
					break;
				// Any other correction type is counted only in SubDocsCount.
				default:
					break; // nop
			}
		}

		/// <summary>
		/// Returns null until Calculate has created ReestrList. Otherwise it emits the same seven
		/// counters twice: as rows of a table with a two-row header, then as a name-value table.
		/// </summary>
		public string GetSummaryHtmlReportText()
		{
			if (ReestrList == null)
				return null;
			HtmlReportMaker r = new HtmlReportMaker(Encoding.UTF8);
			r.StartReport();
			// Four column declarations match the header's one name column plus the three columns
			// spanned by its second cell.
			HtmlReportMaker.ColsDecl theColDecl = new HtmlReportMaker.ColsDecl()
			{
				HtmlReportMaker.ColDecl.NewNameCol(),
				HtmlReportMaker.ColDecl.NewCountCol(),
				HtmlReportMaker.ColDecl.NewMoneyWithCentsCol(),
				HtmlReportMaker.ColDecl.NewMoneyNoCentsCol()
			};
			HtmlReportMaker.TableHeader theHeader = new HtmlReportMaker.TableHeader()
			{
				Rows = {
							new HtmlReportMaker.HeadRow(){
								Cells = {
											new HtmlReportMaker.HeadCell() {
												// Spans both header rows so that the second row
												// holds only the three sub-headings under the
												// spanning cell.
												Text = "Наименование", RowSpan = 2
											},
											new HtmlReportMaker.HeadCell() {
												Text = "Показатели", ColSpan = 3
											}
										}
							},
							new HtmlReportMaker.HeadRow(){
								Cells = {
											new HtmlReportMaker.HeadCell() { Text = "Кол-во" },
											new HtmlReportMaker.HeadCell() { Text = "Сумма" },
											new HtmlReportMaker.HeadCell() { Text = "Налог" }
										}
							}
						}
			};
			r.StartTable(theColDecl);
			r.EmitTableHeader(theHeader);
			r.StartTableBody();
			r.EmitSimpleTableRow("Общее количество сведений", SubDocsCount);
			r.EmitSimpleTableRow("Общее количество ставок/КБК", SheetsCount);
			r.EmitSimpleTableRow("Количество исходных сведений", SubDocsCount_ByCorr_Source);
			r.EmitSimpleTableRow("Количество корректирующих сведений", SubDocsCount_ByCorr_Correction);
			r.EmitSimpleTableRow("Количество отменяющих сведений", SubDocsCount_ByCorr_Cancel);
			r.EmitSimpleTableRow("Количество сведений с более чем одной ставкой", SubDocsCount_MultiSheets);
			r.EmitSimpleTableRow("Количество сведений без единой ставки и не являющихся отменяющими", SubDocsCount_NoSheets);
			r.EndTableBody();
			r.EndTable();
			r.StartNameValueTable();
			r.EmitNameValueTableRow("Общее количество сведений", SubDocsCount.ToString(), aValueType: HtmlReportMaker.CellType.DistForm);
			r.EmitNameValueTableRow("Общее количество ставок/КБК", SheetsCount.ToString(), aValueType: HtmlReportMaker.CellType.DistForm);
			r.EmitNameValueTableRow("Количество исходных сведений", SubDocsCount_ByCorr_Source.ToString(), aValueType: HtmlReportMaker.CellType.DistForm);
			r.EmitNameValueTableRow("Количество корректирующих сведений", SubDocsCount_ByCorr_Correction.ToString(), aValueType: HtmlReportMaker.CellType.DistForm);
			r.EmitNameValueTableRow("Количество отменяющих сведений", SubDocsCount_ByCorr_Cancel.ToString(), aValueType: HtmlReportMaker.CellType.DistForm);
			r.EmitNameValueTableRow("Количество сведений с более чем одной ставкой", SubDocsCount_MultiSheets.ToString(), aValueType: HtmlReportMaker.CellType.DistForm);
			r.EmitNameValueTableRow("Количество сведений без единой ставки и не являющихся отменяющими", SubDocsCount_NoSheets.ToString(), aValueType: HtmlReportMaker.CellType.DistForm);
			r.EndNameValueTable();
			r.EndReport();
			return r.GetText();
		}

		/// <summary>
		/// Returns an empty set, never null, when the query returns no table. Empty GUIDs are
		/// skipped, and a person listed twice appears once.
		/// </summary>
		private HashSet<Guid> LoadAdjustedPersons(Guid aDocID)
		{
			HashSet<Guid> theList = new HashSet<Guid>();
			OiDataTable theTable = WcfPfrFormQueries.Ndfl2022_GetInfoForReestr_Solo(aDocID);
			if (theTable == null)
				return theList;
			OiDataColumn xCol = theTable.FindColumn("PersonID");
			foreach (OiDataRow theRow in theTable.Rows)
			{
				Guid theGuid = theRow.GetGuid(xCol);
				if (!theGuid.NotEmpty())
					continue;
				theList.Add(theGuid);
			}
			return theList;
		}

		/// <summary>
		/// One register row: person data from the record, plus rate, KBK, amounts and code lists
		/// when built from a sheet.
		/// </summary>
		internal class TItem
		{
			const string cMonthYes = "X";
			const string cMonthNo = "";
			public long SubDocID;
			public int SheetIndex;
			/// <summary>
			/// Thirteen slots so that the month number is the index, with slot 0 unused.
			/// </summary>
			readonly bool[] fIsMonth = new bool[12 + 1];
			readonly HashSet<int> fIncomeCodes = new HashSet<int>();
			readonly HashSet<int> fDeductCodes = new HashSet<int>();
			public bool IsPDLinked;
			/// <summary>
			/// Cached joined strings; each is set to null when a new code is added and rebuilt on
			/// the next read.
			/// </summary>
			string fIncomeCodesStr, fDeductCodesStr;

			public TItem(Ndfl2022.RootRec aRec, Ndfl2022.SheetRec aSheet)
			{
				SubDocID = aRec.SubDocID;
				if (aSheet != null)
					SheetIndex = Stuff.XIndexOfRef(aRec.Sheets, aSheet);
				else
					SheetIndex = -1;
				SheetNum = aRec.SheetNum;
				Surname = aRec.Surname;
				Name = aRec.Name;
				Patronymic = aRec.Patronymic;
				Inn = aRec.Inn;
				Passport = aRec.GetPassportCaption();
				Residentship = NdflUtils.GetResidentStatusAbbreviatedName(aRec.ResidentStatus);
				BirthDate = aRec.BirthDate;
				// Amounts start at zero only for sheet rows, so a row without a sheet shows them
				// as null (blank) rather than 0.
				if (aSheet != null)
				{
					Rate = aSheet.Rate;
					Kbk = aSheet.Kbk;
					TotalIncome = 0;
					TotalDeducts = 0;
					TaxingIncome = 0;
					CalculTax = 0;
					TakenTax = 0;
					TransferredTax = 0;
					ProfitTaxCredit = 0;
					OvertakenTax = 0;
					NonTakenTax = 0;
					NonTakenIncome = 0;
					AdvancePayment = 0;
				}
				// Source records get no number, Correcting records a two-character code from
				// CorrNum, and Cancelling records "99". Any other type leaves CorrNum null.
				switch (aRec.CorrType)
				{
					case PfrCorrType.Source: CorrNum = null; break;
					case PfrCorrType.Correcting: CorrNum = aRec.CorrNum.NumToCode(2); break;
					case PfrCorrType.Cancelling: CorrNum = "99"; break;
				}
				IsPDLinked = aRec.PfrPersonID.NotEmpty();
			}

			#region Props

			public int? SheetNum { get; set; }

			public string Surname { get; set; }

			public string Name { get; set; }

			public string Patronymic { get; set; }

			public string Inn { get; set; }

			public string Passport { get; set; }

			public string Residentship { get; set; }

			public DateTime? BirthDate { get; set; }

			public decimal? Rate { get; set; }

			public string Kbk { get; set; }

			public decimal? TotalIncome { get; set; }

			public decimal? TotalDeducts { get; set; }

			public decimal? TaxingIncome { get; set; }

			public decimal? CalculTax { get; set; }

			public decimal? TakenTax { get; set; }

			public decimal? TransferredTax { get; set; }

			public decimal? ProfitTaxCredit { get; set; }

			public decimal? OvertakenTax { get; set; }

			public decimal? NonTakenTax { get; set; }

			public decimal? NonTakenIncome { get; set; }

			public decimal? AdvancePayment { get; set; }

			public bool IsAdjusted { get; set; }

			/// <summary>
			/// Shows the letter "У" for adjusted rows and an empty string otherwise.
			/// </summary>
			public string IsAdjustedStr { get { return IsAdjusted ? "У" : cMonthNo; } }

			public String CorrNum { get; set; }

			#endregion

			public void EnrichWithMonth(int aMonth)
			{
				if (aMonth >= 1 && aMonth <= 12)
					fIsMonth[aMonth] = true;
			}

			public bool[] IsMonth { get { return fIsMonth; } }

			public string IsMonth01Str { get { return fIsMonth[1] ? cMonthYes : cMonthNo; } }

			public string IsMonth02Str { get { return fIsMonth[2] ? cMonthYes : cMonthNo; } }

			public string IsMonth03Str { get { return fIsMonth[3] ? cMonthYes : cMonthNo; } }

			public string IsMonth04Str { get { return fIsMonth[4] ? cMonthYes : cMonthNo; } }

			public string IsMonth05Str { get { return fIsMonth[5] ? cMonthYes : cMonthNo; } }

			public string IsMonth06Str { get { return fIsMonth[6] ? cMonthYes : cMonthNo; } }

			public string IsMonth07Str { get { return fIsMonth[7] ? cMonthYes : cMonthNo; } }

			public string IsMonth08Str { get { return fIsMonth[8] ? cMonthYes : cMonthNo; } }

			public string IsMonth09Str { get { return fIsMonth[9] ? cMonthYes : cMonthNo; } }

			public string IsMonth10Str { get { return fIsMonth[10] ? cMonthYes : cMonthNo; } }

			public string IsMonth11Str { get { return fIsMonth[11] ? cMonthYes : cMonthNo; } }

			public string IsMonth12Str { get { return fIsMonth[12] ? cMonthYes : cMonthNo; } }

			/// <summary>
			/// A repeated code leaves the cached string as it is, because HashSet.Add returns
			/// false.
			/// </summary>
			public void EnrichWithIncomeCode(int aCode)
			{
				if (fIncomeCodes.Add(aCode))
					fIncomeCodesStr = null;
			}

			public void EnrichWithDeductCode(int aCode)
			{
				if (fDeductCodes.Add(aCode))
					fDeductCodesStr = null;
			}

			/// <summary>
			/// Codes are ordered by numeric ID before they are mapped to their display codes and
			/// joined with ", ".
			/// </summary>
			public string IncomeCodesStr
			{
				get
				{
					if (fIncomeCodesStr == null)
						fIncomeCodesStr = string.Join(", ",
								fIncomeCodes
								.OrderBy(x => x)
								.Select(x => NdflDicts.IncomeIDToCode(x))
							).Denull();
					return fIncomeCodesStr;
				}
			}

			/// <summary>
			/// Unlike incomes, deduction IDs are not sorted before joining, and ID 0 is left out.
			/// </summary>
			public string DeductCodesStr
			{
				get
				{
					if (fDeductCodesStr == null)
						fDeductCodesStr = string.Join(", ",
								fDeductCodes
								.Where(x => x != 0)
								.Select(x => NdflDicts.DeductIDToCode(x))
							).Denull();
					return fDeductCodesStr;
				}
			}

			public string IsPDLinkedStr { get { return IsPDLinked ? "Да" : "Нет"; } }
		}

		/// <summary>
		/// A group total over every row that shares one key in TSummaryDict, or a merge of such
		/// groups in GetRepresentationList. The IsAll flags mark the dimensions that were merged
		/// away.
		/// </summary>
		internal class TSummaryItem
		{
			const string cMonthYes = "X";
			const string cMonthNo = "";
			public bool IsAllCorrType;
			public bool IsAllResidentship;
			public bool IsAllRates;
			readonly bool[] fIsMonth = new bool[12 + 1];
			readonly HashSet<int> fIncomeCodes = new HashSet<int>();
			readonly HashSet<int> fDeductCodes = new HashSet<int>();
			string fIncomeCodesStr, fDeductCodesStr;

			public TSummaryItem(Ndfl2022.RootRec aRec, Ndfl2022.SheetRec aSheet)
			{
				// The aIsNew path copies the key fields and starts the counts before the first
				// record is added.
				EnrichWith(aRec, aSheet, aIsNew: true);
			}

			/// <summary>
			/// Starts a regrouping total from an existing group: its key fields are copied, then
			/// its amounts, counts, months and codes are merged in.
			/// </summary>
			public TSummaryItem(TSummaryItem aSrcItem)
			{
				EnrichWith(aSrcItem, aIsNew: true);
			}

			#region Props

			public PfrCorrType? CorrType { get; set; }

			/// <summary>
			/// A merged dimension shows "все" instead of a single value.
			/// </summary>
			public string CorrTypeStr { get { return IsAllCorrType ? "все" : NdflDicts.CorrTypeToAbbrevName(CorrType); } }

			public PfrResidentStatus? Residentship { get; set; }

			public string ResidentshipStr { get { return IsAllResidentship ? "все" : NdflUtils.GetResidentStatusAbbreviatedName(Residentship); } }

			public decimal? Rate { get; set; }

			public string Kbk { get; set; }

			/// <summary>
			/// Shows the rate and KBK joined by ", ", or "все" when rates were merged.
			/// </summary>
			public string RateStr { get { return IsAllRates ? "все" : Rate.ToString() + ", " + Kbk; } }

			public int SubDocsCount { get; set; }

			public int SheetsCount { get; set; }

			public decimal? TotalIncome { get; set; }

			public decimal? TotalDeducts { get; set; }

			public decimal? TaxingIncome { get; set; }

			public decimal? CalculTax { get; set; }

			public decimal? TakenTax { get; set; }

			public decimal? TransferredTax { get; set; }

			public decimal? ProfitTaxCredit { get; set; }

			public decimal? OvertakenTax { get; set; }

			public decimal? NonTakenTax { get; set; }

			public decimal? NonTakenIncome { get; set; }

			public decimal? AdvancePayment { get; set; }

			#endregion

			public void EnrichWithMonth(int aMonth)
			{
				if (aMonth >= 1 && aMonth <= 12)
					fIsMonth[aMonth] = true;
			}

			private void EnrichWithMonths(TSummaryItem aItem)
			{
				for (int xMonth = 1; xMonth <= 12; xMonth++)
					fIsMonth[xMonth] = fIsMonth[xMonth] || aItem.IsMonth[xMonth];
			}

			public bool[] IsMonth { get { return fIsMonth; } }

			public string IsMonth01Str { get { return fIsMonth[1] ? cMonthYes : cMonthNo; } }

			public string IsMonth02Str { get { return fIsMonth[2] ? cMonthYes : cMonthNo; } }

			public string IsMonth03Str { get { return fIsMonth[3] ? cMonthYes : cMonthNo; } }

			public string IsMonth04Str { get { return fIsMonth[4] ? cMonthYes : cMonthNo; } }

			public string IsMonth05Str { get { return fIsMonth[5] ? cMonthYes : cMonthNo; } }

			public string IsMonth06Str { get { return fIsMonth[6] ? cMonthYes : cMonthNo; } }

			public string IsMonth07Str { get { return fIsMonth[7] ? cMonthYes : cMonthNo; } }

			public string IsMonth08Str { get { return fIsMonth[8] ? cMonthYes : cMonthNo; } }

			public string IsMonth09Str { get { return fIsMonth[9] ? cMonthYes : cMonthNo; } }

			public string IsMonth10Str { get { return fIsMonth[10] ? cMonthYes : cMonthNo; } }

			public string IsMonth11Str { get { return fIsMonth[11] ? cMonthYes : cMonthNo; } }

			public string IsMonth12Str { get { return fIsMonth[12] ? cMonthYes : cMonthNo; } }

			private void EnrichWithIncomeCode(int aCode)
			{
				if (fIncomeCodes.Add(aCode))
					fIncomeCodesStr = null;
			}

			/// <summary>
			/// Merges without clearing fIncomeCodesStr; the cache is only cleared by
			/// EnrichWithIncomeCode.
			/// </summary>
			private void EnrichWithIncomes(TSummaryItem aItem)
			{
				fIncomeCodes.UnionWith(aItem.fIncomeCodes);
			}

			private void EnrichWithDeductCode(int aCode)
			{
				if (fDeductCodes.Add(aCode))
					fDeductCodesStr = null;
			}

			private void EnrichWithDeducts(TSummaryItem aItem)
			{
				fDeductCodes.UnionWith(aItem.fDeductCodes);
			}

			public string IncomeCodesStr
			{
				get
				{
					if (fIncomeCodesStr == null)
						fIncomeCodesStr = string.Join(", ",
								fIncomeCodes
								.OrderBy(x => x)
								.Select(x => NdflDicts.IncomeIDToCode(x))
							).Denull();
					return fIncomeCodesStr;
				}
			}

			public string DeductCodesStr
			{
				get
				{
					if (fDeductCodesStr == null)
						fDeductCodesStr = string.Join(", ",
								fDeductCodes
								.Where(x => x != 0)
								.Select(x => NdflDicts.DeductIDToCode(x))
							).Denull();
					return fDeductCodesStr;
				}
			}

			/// <summary>
			/// Applies one record, or one sheet of it, to an existing group.
			/// </summary>
			public void EnrichWith(Ndfl2022.RootRec aRec, Ndfl2022.SheetRec aSheet)
			{
				EnrichWith(aRec, aSheet, aIsNew: false);
			}

			private void EnrichWith(Ndfl2022.RootRec aRec, Ndfl2022.SheetRec aSheet, bool aIsNew)
			{
				// Amounts are zeroed only when the first contribution has a sheet. A group created
				// without a sheet keeps null amounts, and += on null keeps them null.
				if (aIsNew)
				{
					CorrType = aRec.CorrType;
					Residentship = aRec.ResidentStatus;
					if (aSheet != null)
					{
						Rate = aSheet.Rate;
						Kbk = aSheet.Kbk;
						TotalIncome = 0;
						TotalDeducts = 0;
						TaxingIncome = 0;
						CalculTax = 0;
						TakenTax = 0;
						TransferredTax = 0;
						ProfitTaxCredit = 0;
						OvertakenTax = 0;
						NonTakenTax = 0;
						NonTakenIncome = 0;
						AdvancePayment = 0;
					}
					SubDocsCount = 0;
					SheetsCount = 0;
				}
				// Counts each call, so a record adds one for every sheet whose key maps to this
				// group.
				SubDocsCount++;
				if (aSheet != null)
				{
					SheetsCount++;
					TotalIncome += aSheet.TotalIncomesSum;
					TotalDeducts += aSheet.TotalMDeductsSum + aSheet.TotalYDeduct_All;
					TaxingIncome += aSheet.TaxingIncome;
					CalculTax += aSheet.CalculTax;
					TakenTax += aSheet.TakenTax;
					TransferredTax += aSheet.TransferredTax;
					ProfitTaxCredit += aSheet.ProfitTaxCredit;
					OvertakenTax += aSheet.OvertakenTax;
					NonTakenTax += aSheet.NonTakenTax;
					NonTakenIncome += aSheet.NonTakenIncome;
					AdvancePayment += aSheet.AdvancePayment;
					foreach (Ndfl2022.IncomeRec theIncome in aSheet.RawIncomes)
					{
						EnrichWithMonth(theIncome.Month);
						EnrichWithIncomeCode(theIncome.IncomeID);
						foreach (Ndfl2022.MDeductRec theMDeduct in theIncome.Deducts)
						{
							EnrichWithDeductCode(theMDeduct.DeductID);
						}
					}
					foreach (Ndfl2022.YDeductRec theYDeduct in aSheet.YDeducts)
					{
						EnrichWithDeductCode(theYDeduct.DeductID);
					}
				}
			}

			public void EnrichWith(TSummaryItem aItem)
			{
				EnrichWith(aItem, false);
			}

			/// <summary>
			/// Merges another group in. With aIsNew, used by the copy constructor, the key fields
			/// are taken from aItem first. Amounts go through NullableAdd, while counts, months and
			/// code sets are added or unioned.
			/// </summary>
			public void EnrichWith(TSummaryItem aItem, bool aIsNew)
			{
				if (aIsNew)
				{
					CorrType = aItem.CorrType;
					Residentship = aItem.Residentship;
					Rate = aItem.Rate;
					Kbk = aItem.Kbk;
				}
				TotalIncome = TotalIncome.NullableAdd(aItem.TotalIncome);
				TotalDeducts = TotalDeducts.NullableAdd(aItem.TotalDeducts);
				TaxingIncome = TaxingIncome.NullableAdd(aItem.TaxingIncome);
				CalculTax = CalculTax.NullableAdd(aItem.CalculTax);
				TakenTax = TakenTax.NullableAdd(aItem.TakenTax);
				TransferredTax = TransferredTax.NullableAdd(aItem.TransferredTax);
				ProfitTaxCredit = ProfitTaxCredit.NullableAdd(aItem.ProfitTaxCredit);
				OvertakenTax = OvertakenTax.NullableAdd(aItem.OvertakenTax);
				NonTakenTax = NonTakenTax.NullableAdd(aItem.NonTakenTax);
				NonTakenIncome = NonTakenIncome.NullableAdd(aItem.NonTakenIncome);
				AdvancePayment = AdvancePayment.NullableAdd(aItem.AdvancePayment);
				SubDocsCount += aItem.SubDocsCount;
				SheetsCount += aItem.SheetsCount;
				EnrichWithMonths(aItem);
				EnrichWithIncomes(aItem);
				EnrichWithDeducts(aItem);
			}
		}

		internal class TSummaryRepresentationOptions
		{
			public bool DistinctByCorrType;
			public bool DistinctByResidentship;
			public bool DistinctByRates;
		}

		/// <summary>
		/// Groups summary totals by the exact combination of correction type, resident status, rate
		/// and KBK.
		/// </summary>
		internal class TSummaryDict
		{
			readonly Dictionary<string, TSummaryItem> fItems = new Dictionary<string, TSummaryItem>(StringComparer.Ordinal);

			public void Clear()
			{
				fItems.Clear();
			}

			private static string GetKey(PfrCorrType aCorrType, PfrResidentStatus aResident, decimal? aRate, string aKbk)
			{
				// Joins the four parts with "|"; resident status and rate go through
				// StableToString, and the correction type and resident status are cast to int
				// first. Records that share all four parts share one group.
				return ((int)aCorrType).StableToString() + "|" + ((int)aResident).StableToString() + "|" + aRate.StableToString() + "|" + aKbk;
			}

			private static string GetKey(Ndfl2022.RootRec aRec, Ndfl2022.SheetRec aSheet)
			{
				// A missing resident status is keyed as None, and a record without a sheet is
				// keyed with null rate and KBK.
				return GetKey(aRec.CorrType, aRec.ResidentStatus.Denull(PfrResidentStatus.None), aSheet != null ? (decimal?)aSheet.Rate : null, aSheet != null ? aSheet.Kbk : null);
			}

			public void EnrichWith(Ndfl2022.RootRec aRec, Ndfl2022.SheetRec aSheet)
			{
				string xKey = GetKey(aRec, aSheet);
				// The first record for a key creates the group through the aIsNew constructor, and
				// later records add to it.
				TSummaryItem xItem = fItems.GetValueDef(xKey);
				if (xItem == null)
				{
					xItem = new TSummaryItem(aRec, aSheet);
					fItems.Add(xKey, xItem);
				}
				else
				{
					xItem.EnrichWith(aRec, aSheet);
				}
			}

			/// <summary>
			/// Regroups the stored groups, keeping only the dimensions enabled in aOptions and
			/// replacing the others with "*" in the key. With only DistinctByRates set, groups with
			/// the same rate and KBK merge whatever their correction type or residency.
			/// </summary>
			public List<TSummaryItem> GetRepresentationList(TSummaryRepresentationOptions aOptions)
			{
				Dictionary<string, TSummaryItem> xReprItems = new Dictionary<string, TSummaryItem>(StringComparer.Ordinal);
				foreach (TSummaryItem theItem in fItems.Values)
				{
					String xRepKey = "" +
						(aOptions.DistinctByCorrType ? ((int?)theItem.CorrType).StableToString() : "*") + "|" +
						(aOptions.DistinctByResidentship ? ((int?)theItem.Residentship).StableToString() : "*") + "|" +
						(aOptions.DistinctByRates ? theItem.Rate.StableToString() + ":" + theItem.Kbk : "*");
					TSummaryItem xRepItem = xReprItems.GetValueDef(xRepKey);
					if (xRepItem == null)
					{
						// The IsAll flags are set after the constructor has copied the key fields
						// of the first group.
						xRepItem = new TSummaryItem(theItem)
						{
							IsAllCorrType = !aOptions.DistinctByCorrType,
							IsAllResidentship = !aOptions.DistinctByResidentship,
							IsAllRates = !aOptions.DistinctByRates
						};
						xReprItems.Add(xRepKey, xRepItem);
					}
					else
					{
						xRepItem.EnrichWith(theItem);
					}
				}
				// Merged dimensions sort as -100, or as an empty KBK, which puts "all" groups
				// ahead of the specific values. Null correction type, residency and rate fall back
				// to default values, and groups are then ordered by KBK.
				return xReprItems.Values
					.OrderBy(x => x.IsAllCorrType ? -100 : (int)x.CorrType.Denull(default(PfrCorrType)))
					.ThenBy(x => x.IsAllResidentship ? -100 : (int)x.Residentship.Denull(PfrResidentStatus.None))
					.ThenBy(x => x.IsAllRates ? -100 : x.Rate.Denull())
					.ThenBy(x => x.IsAllRates ? "" : x.Kbk.Denull())
					.ToList();
			}
		}
	}
}
