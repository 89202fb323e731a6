/*
 * Recomputes three groups of calculated sheets in a quarterly report, cell blocks 1, 31 and 4,
 * from the report's section-3 subdocuments and the same report of the previous quarter in the
 * year. DoRecalc drives the run. It checks for subdocuments not linked to the employee directory,
 * loads the current and previous cell storages, and sums section-3 records per code into
 * fMainRecs3 and fAddRecs3. RecalcSection11, RecalcSection14 and RecalcSection19 then build
 * fRecs11, fRecs14 and fRecs19, and WriteCalculatedKprSections writes them back. The order
 * matters: all three sections read the section-3 sums, and RecalcSection19 uses fOneMainRate,
 * which RecalcSection11 sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Check.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2025
{
	/// <summary>
	/// Holds state across one DoRecalc run. The storages, the section-3 sums and the result lists
	/// are fields filled by earlier steps and read by later ones.
	/// </summary>
	internal class Recalc_Rsv2025 : PfrRecalcBase
	{
		/// <summary>
		/// Cells of the report being recalculated. They are read for existing rows and for the skip
		/// flags; results are written through a separate direct storage.
		/// </summary>
		private IKprCellsStorage fKpr;
		/// <summary>
		/// Previous-quarter document. It stays null when there is no earlier quarter or no actual
		/// document for it.
		/// </summary>
		private DocSlot fPrevDoc;
		/// <summary>
		/// Cells of the previous-quarter document. When null, every section treats the previous
		/// totals as absent, so cumulative columns start from the current quarter.
		/// </summary>
		private IKprCellsStorage fPrevKpr;
		/// <summary>
		/// Set once per run from fDoc. In a correction, cancelling section-3 subdocuments are left
		/// out of the sums.
		/// </summary>
		private bool fIsCorrection;
		
		/// <summary>
		/// Progress runs 0 → 0.05 after loading, 0.05–0.85 for section 3, 0.9 after sections
		/// 11/14/19, 0.95, then 1.0. On Stop it returns before StdRecalcDocument. On Short it skips
		/// all section work but still runs the standard recalculation. Only the Full path writes
		/// calculated sheets.
		/// </summary>
		protected override void DoRecalc()
		{
			fProgress.StopEnabled = true;
			fProgress.Position = 0;
			CheckForUserBreak();
			fIsCorrection = fDoc.IsCorrection();
			
			switch (CheckForNonLinkedSubdocs()) 
			{
				case EnCalcWay.Stop:
					fAbortedByUser = true;
					fProgress.Position = 1.0;
					return;
				case EnCalcWay.Full:
					CheckForManualOverrideInStdRecalc();
					
					LoadCurrentKpr();
					LoadPrevKpr();
					
					fProgress.Position = 0.05;
					CheckForUserBreak();
					
					// Section 3 is the long step: it reads every subdocument. It gets its own
					// progress block, mapped onto the 0.05–0.85 range, with stopping enabled.
					fProgress.ExecuteProjected(x => {
						x.StopEnabled = true;
						CollectSection3(x);
					}, 0.05, 0.85);
					
					// These three calls must run in this order. RecalcSection19 reads
					// fOneMainRate, which only RecalcSection11 sets.
					RecalcSection11();
					RecalcSection14();
					RecalcSection19();
					
					fProgress.Position = 0.9;
					CheckForUserBreak();

					// The write goes through fProgress.InvokeInMainThread, not inline.
					// RefreshDataInDocument runs only after it.
					fProgress.InvokeInMainThread(() => WriteCalculatedKprSections());
					
					RefreshDataInDocument();
					break;
				case EnCalcWay.Short:
					CheckForManualOverrideInStdRecalc();
					break;
			}
			
			fProgress.Position = 0.95;
			CheckForUserBreak();

			StdRecalcDocument();
			
			fProgress.Position = 1.0;
		}
		
		/// <summary>
		/// Counts RsvData2025 subdocuments in the "main" volume that have no employee link. With
		/// none, the full calculation runs. Otherwise a yes/no box reports the count out of the
		/// total and asks whether to calculate only the other sections; Yes gives Short and No
		/// gives Stop. For example, 3 unlinked of 120 shows "3 из 120".
		/// </summary>
		private EnCalcWay CheckForNonLinkedSubdocs()
		{
			var vNonLinkedStats = 
				WcfPfrDocQueries.GetNonLinkedSubdocsStatistics_Solo(fDocContext.DbName, fDocContext.FindVolumeByCode("main"),
				new List<PfrSubDocType> { PfrSubDocType.RsvData2025 });
			if (vNonLinkedStats.NonLinked > 0) 
			{
				string vFmt = 
					"В Разделе 3 имеются сведения, не привязанные к справочнику сотрудников ({0} из {1} не привязано к справочнику)." + 
					"\r\n\r\n" +
					"Корректный расчет разделов 3, подразделов 1 и 2 раздела 1 невозможен и проводиться не будет. " + 
					"Имеется возможность рассчитать другие разделы, если в этом есть необходимость." +
					"\r\n\r\n" +
					"Провести расчет разделов 1-2, кроме указанных подразделов? (Не рекомендуется.)";
				var vMsg = string.Format(vFmt, vNonLinkedStats.NonLinked, vNonLinkedStats.Total);
				
				// Button2 is the default, so pressing Enter picks No and stops the calculation.
				if (OiDialogs.YesNoMsgBox(vMsg, cStdTitle, System.Windows.Forms.MessageBoxDefaultButton.Button2))
					return EnCalcWay.Short;
				return EnCalcWay.Stop;
			}
			return EnCalcWay.Full;
		}
		
		private void LoadCurrentKpr()
		{
			// The trailing true and the form number go to the storage factory. The result is the
			// source of every existing row read by the section methods.
			fKpr = StdReportStorage.CreateFromReportID(fReportID, fDoc.DocForm.FormNum, true);
		}

		/// <summary>
		/// Looks up the previous quarter's period in the same year, then the actual report of the
		/// same form type in the same stream. Any lookup that finds nothing returns with both
		/// fields null.
		/// </summary>
		private void LoadPrevKpr()
		{
			fPrevDoc = null;
			fPrevKpr = null;
			
			B2WMonth vB2WPrevMonth = B2WMonth.None;
			// Only the half-year, 9-month and year periods have an earlier period in the same year.
			// For the first quarter fPrevKpr stays null, and every cumulative figure starts from the
			// current quarter alone.
			switch (fDoc.Period.Month) {
				case B2WMonth.Quartal2: vB2WPrevMonth = B2WMonth.Quartal1; break;
				case B2WMonth.Quartal3: vB2WPrevMonth = B2WMonth.Quartal2; break;
				case B2WMonth.Quartal4: vB2WPrevMonth = B2WMonth.Quartal3; break;
				default: return;
			}
			
			var vPrevPeriodID = WcfPeriodQueries.FindPeriodByYearAndB2WMonth_Solo(fDoc.Period.Year, vB2WPrevMonth);
			// A missing period record ends here too, with the same effect as the first quarter.
			if (vPrevPeriodID == null) return;
			
			var vPrevDocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, vPrevPeriodID.Value, B2DocForms.Rsv.Type_Guid);
			if (vPrevDocID == null) return;
			
			fPrevDoc = DocSlot.LoadRecord(vPrevDocID.Value);
			// The previous document is only read from: its cells supply the column-1 totals and
			// remainders for cumulative figures.
			fPrevKpr = RoCellsStorage.LoadFromDoc(fPrevDoc);
		}
		
		
		#region Section 3
		
		/// <summary>
		/// Section-3 main records summed per rate code, filled by CollectSection3. Non-MD codes
		/// feed section 11; MD codes feed the single MD row of section 14.
		/// </summary>
		private Dictionary<string, CalcRec> fMainRecs3 = new Dictionary<string, CalcRec>();
		/// <summary>
		/// Section-3 additional records summed per code, with per-month counts of records that have
		/// a positive fee. Read only by RecalcSection19.
		/// </summary>
		private Dictionary<string, CalcRec> fAddRecs3 = new Dictionary<string, CalcRec>();
		
		/// <summary>
		/// Per-document cache entry for subdocuments that belong to other documents. It is built
		/// once per document, and its CalcCache is shared by all that document's subdocuments
		/// during one collection.
		/// </summary>
		private class DocInfo
		{
			public Guid DocID;
			public DocSlot Doc;
			public PfrDocContext DocContext;
			public IPfrCalcCacheStorage CalcCache = new PfrCalcCacheStorage();
			public YearDocCorrections YearDocCorrections;
		}
		
		/// <summary>
		/// Rebuilds both section-3 dictionaries from scratch. Rows of other subdocument types are
		/// ignored. Subdocuments of this document are read through fDocContext, recalculated and
		/// saved back if changed. Subdocuments of other documents are read through that document's
		/// own cached context and only have their past sums recalculated. Each month column is
		/// added and rounded to cents at every step, so the sums hold two decimals throughout.
		/// </summary>
		private void CollectSection3(IProgressBlock aProgress)
		{
			fMainRecs3.Clear();
			fAddRecs3.Clear();
			
			var vCache = new Dictionary<Guid, DocInfo>();
			
			// The table can hold subdocuments owned by other documents; DocID tells them apart
			// from fDoc.ID.
			var vTable = WcfPfrFormQueries.Rsv2025_GetRsvAllActualSubDocs_Solo(fDoc.ID, false);
			var cIDCol = vTable.FindColumn("ID");
			var cPersonIDCol = vTable.FindColumn("PersonID");
			var cSubdocTypeCol = vTable.FindColumn("SubdocType");
			var cDocIDCol = vTable.FindColumn("DocID");
			var cDbNumCol = vTable.FindColumn("DbNum");
			
			foreach (var vRow in ProgressManager.IterateWithProgress(vTable.Rows, aProgress))
			{
				long vSubdocID = vRow.GetInt64(cIDCol);
				var vPersonID = vRow.GetNuGuid(cPersonIDCol);
				var vSubdocType = (PfrSubDocType)vRow.GetInt32(cSubdocTypeCol);
				var vSubdocDocID = vRow.GetGuid(cDocIDCol);
				var vDbNum = vRow.GetString(cDbNumCol);
				
				if (vSubdocType == PfrSubDocType.RsvData2025)
				{
					// Called for every RsvData2025 row, so the main document also gets a cache
					// entry on first use.
					var vDocInfo = GetDocInfo(vCache, vSubdocDocID);
					
					RootRec vRec = null;
					bool vIsMainDoc = vSubdocDocID == fDoc.ID;
					if (vIsMainDoc) 
					{
						vRec = fDocContext.ReadSubDoc(vSubdocID, true) as RootRec;
						vRec.CalculateAfterLoading(fDocContext.CalcCache);
					}
					else 
					{
						vRec = vDocInfo.DocContext.ReadSubDoc(vSubdocID, false) as RootRec;
						vRec.RecalcPastSums(vDocInfo.CalcCache);
					}
					
					CalcRec vItem = null;
					
					// Outside a correction every subdocument counts. In a correction only
					// non-cancelling ones do. Cancelling ones are neither summed nor saved.
					if (!fIsCorrection || !vRec.IsCancelling) 
					{
						foreach (var vMainRec in vRec.MainRecs) 
						{
							// Records with the same code from all subdocuments merge into one
							// CalcRec. A null code is stored under the empty-string key.
							vItem = fMainRecs3.GetValueDef(vMainRec.Code);
							if (vItem == null) {
								vItem = new CalcRec() { Code = vMainRec.Code };
								fMainRecs3.Add(vItem.Code ?? "", vItem);
							}
	
							vItem.Fees1 = RoundToCents(vItem.Fees1 + vMainRec.Fees1);
							vItem.Fees2 = RoundToCents(vItem.Fees2 + vMainRec.Fees2);
							vItem.Fees3 = RoundToCents(vItem.Fees3 + vMainRec.Fees3);
							
							vItem.CivilFees1 = RoundToCents(vItem.CivilFees1 + vMainRec.CivilFees1);
							vItem.CivilFees2 = RoundToCents(vItem.CivilFees2 + vMainRec.CivilFees2);
							vItem.CivilFees3 = RoundToCents(vItem.CivilFees3 + vMainRec.CivilFees3);
							
							vItem.Base1 = RoundToCents(vItem.Base1 + vMainRec.Base1);
							vItem.Base2 = RoundToCents(vItem.Base2 + vMainRec.Base2);
							vItem.Base3 = RoundToCents(vItem.Base3 + vMainRec.Base3);
	
							vItem.CivilBase1 = RoundToCents(vItem.CivilBase1 + vMainRec.CivilBase1);
							vItem.CivilBase2 = RoundToCents(vItem.CivilBase2 + vMainRec.CivilBase2);
							vItem.CivilBase3 = RoundToCents(vItem.CivilBase3 + vMainRec.CivilBase3);

							vItem.Tax1 = RoundToCents(vItem.Tax1 + vMainRec.Tax1);
							vItem.Tax2 = RoundToCents(vItem.Tax2 + vMainRec.Tax2);
							vItem.Tax3 = RoundToCents(vItem.Tax3 + vMainRec.Tax3);
						}
						
						foreach (var vAddRec in vRec.AddRecs) 
						{
							vItem = fAddRecs3.GetValueDef(vAddRec.Code);
							if (vItem == null) {
								vItem = new CalcRec() { Code = vAddRec.Code };
								fAddRecs3.Add(vItem.Code ?? "", vItem);
							}
	
							vItem.Fees1 = RoundToCents(vItem.Fees1 + vAddRec.Fees1);
							vItem.Fees2 = RoundToCents(vItem.Fees2 + vAddRec.Fees2);
							vItem.Fees3 = RoundToCents(vItem.Fees3 + vAddRec.Fees3);
	
							vItem.Tax1 = RoundToCents(vItem.Tax1 + vAddRec.Tax1);
							vItem.Tax2 = RoundToCents(vItem.Tax2 + vAddRec.Tax2);
							vItem.Tax3 = RoundToCents(vItem.Tax3 + vAddRec.Tax3);
							
							// Counts records, not amounts. For example, three records of one code
							// with Fees1 of 5, 0 and 7 give Count1 = 2.
							if (vAddRec.Fees1 > 0) vItem.Count1 = vItem.Count1 + 1;
							if (vAddRec.Fees2 > 0) vItem.Count2 = vItem.Count2 + 1;
							if (vAddRec.Fees3 > 0) vItem.Count3 = vItem.Count3 + 1;
						}
						
						if (vIsMainDoc) 
						{
							// CalculateAfterLoading may have changed the main document's record,
							// so it is written back. The false argument goes to
							// SaveExistingSubDocIfChanged unchanged.
							fDocContext.SaveExistingSubDocIfChanged(vSubdocID, vRec, false);
						}
					}
				}
			}
			
			CheckForUserBreak();
		}
		
		/// <summary>
		/// Loads a document, its context and its year corrections only on the first request for
		/// that ID. InvalidateCache is called once, right after the context is obtained. Later
		/// calls return the same entry, so the CalcCache built up by RecalcPastSums carries over
		/// between subdocuments of that document.
		/// </summary>
		private DocInfo GetDocInfo(Dictionary<Guid, DocInfo> aCache, Guid aDocID)
		{
			var vItem = aCache.GetValueDef(aDocID);
			if (vItem == null) {
				vItem = new DocInfo();
				vItem.DocID = aDocID;
				vItem.Doc = DocSlot.LoadRecord(aDocID);
				vItem.DocContext = PfrDocContextProvider.GetDocContext(vItem.Doc);
				vItem.DocContext.InvalidateCache();
				
				vItem.YearDocCorrections = WcfDocQueries.CollectYearCorrections_Solo(vItem.Doc.Stream.ID, vItem.Doc.Period.ID, B2DocForms.Rsv.Type_Guid, false);
				
				aCache.Add(aDocID, vItem);
			}
			return vItem;
		}
			
		#endregion
		
		
		#region Section 11

		/// <summary>
		/// Final rows of sheet block 1, sorted by numeric code. It stays null when the section is
		/// skipped, which leaves block 1 untouched on write.
		/// </summary>
		private List<CalcRec> fRecs11;
		/// <summary>
		/// Number of activated rate rows left in section 11.
		/// </summary>
		private int fMainKprFeesCount;
		/// <summary>
		/// The one rate code when section 11 ends with exactly one row, else null. Used by
		/// RecalcSection19 as Tariff19Code for rows it creates.
		/// </summary>
		private string fOneMainRate;
		
	    /// <summary>
	    /// Rows come from three sources: the current report, the previous quarter (kept so
	    /// cumulative totals continue) and non-MD section-3 sums. Rows found only in the current
	    /// report and in neither other source are dropped. For each kept row the monthly columns
	    /// are refilled and the totals rebuilt from the previous row.
	    /// </summary>
	    private void RecalcSection11()
	    {
			#region Load and preprecess recs
			
			// When this cell of the current report is true, the whole section is skipped. fRecs11
			// and fOneMainRate then stay null.
			if (fKpr.GetBool("010005900002")) return;

			var vKprRecs = CollectSection11(fKpr);

			Dictionary<string, CalcRec> vPrevKprRecs = null;
			if (fPrevKpr != null)
				vPrevKprRecs = CollectSection11(fPrevKpr);
			else vPrevKprRecs = new Dictionary<string, CalcRec>();
			
			// Every rate row present last quarter is activated, even with no new section-3 data,
			// so its cumulative total is still carried.
			foreach (var vPrevItem in vPrevKprRecs.Values) {
				var vItem = vKprRecs.GetValueDef(vPrevItem.Code);
				if (vItem == null) {
					vItem = new CalcRec();
					vItem.Code = vPrevItem.Code;
					vItem.IsActivated = true;
					vKprRecs.Add(vItem.Code, vItem);
				} else {
					vItem.IsActivated = true;
				}
			}
			
			foreach (var vItem in vKprRecs.Values) 
			{
				vItem.ZeroLine11(30, true, true, true, true, true);
				vItem.ZeroLine11(40, true, true, true, true, true);
				vItem.ZeroLine11(45, true, true, false, false, false);
				vItem.ZeroLine11(50, true, true, true, true, true);
				vItem.ZeroLine11(51, true, true, true, true, true);
				vItem.ZeroLine11(60, true, true, true, true, true);
				vItem.ZeroLine11(61, true, true, true, true, true);
				vItem.ZeroLine11(62, true, true, true, true, true);
			}
			
			#endregion
			
			#region AddItemsFromSection3
			
			foreach (var vMainItem in fMainRecs3.Values.Where(x => !PfrRatesDicts.IsMD(x.Code))) {
				var vNewCodes = RsvCalcCommon.ConvertMainRateToRateCode2025(vMainItem.Code, fDoc.Period.Year);
				if (vNewCodes != null && vNewCodes.Count > 0) {
					CalcRec vItem = null;
					foreach (var vNewCode in vNewCodes) {
						vItem = vKprRecs.GetValueDef(vNewCode);
						if (vItem != null) break;
					}
					
					if (vItem == null) {
						vItem = new CalcRec();
						vItem.Code = vNewCodes[0];
						vItem.IsActivated = false;
						vKprRecs.Add(vItem.Code, vItem);
					}
					
					vItem.IsActivated = true;
					vItem.AddToLineRsv11(30, 0, 0, vMainItem.Fees1, vMainItem.Fees2, vMainItem.Fees3);
					vItem.AddToLineRsv11(51, 0, 0, vMainItem.Base1, vMainItem.Base2, vMainItem.Base3);
					vItem.AddToLineRsv11(61, 0, 0, vMainItem.Tax1, vMainItem.Tax2, vMainItem.Tax3);
					
					var vMainTariff = PfrRatesDicts.GetMainTariff(vMainItem.Code, fDoc.Period.Year);
					if (vMainTariff != null) {
						vItem.LowRate = vMainTariff.EnsurPart + vMainTariff.CumulPart;
						vItem.OverRate = vMainTariff.OverEnsurPart + vMainTariff.OverCumulPart;
						vItem.IsMainRateCalculated = true;
					}
				}
			}
			
			#endregion
			
			#region Calc all zero-ed lines
			
			{
				// Keeps only activated rows. Rows read from the current report that neither the
				// previous quarter nor section 3 activated are dropped here.
				var vItems = vKprRecs;
				vKprRecs = new Dictionary<string, CalcRec>();
				foreach (var vItem in vItems.Values) {
					if (vItem.IsActivated) vKprRecs.Add(vItem.Code, vItem);
				}
				
				foreach (var vItem in vKprRecs.Values)
				{
					var vPrevItem = vPrevKprRecs.GetValueDef(vItem.Code);
					
					vItem.CalcTotalColumns11(30, vPrevItem);
					vItem.CalcTotalColumns11(45, vPrevItem);
					
					vItem.CalcTotalColumns11(51, vPrevItem);
					vItem.CalcTotalColumns11(52, vPrevItem);
					vItem.Value11[50, 3] = RoundToCents(vItem.Value11[51, 3].Denull() + vItem.Value11[52, 3].Denull());
					vItem.Value11[50, 4] = RoundToCents(vItem.Value11[51, 4].Denull() + vItem.Value11[52, 4].Denull());
					vItem.Value11[50, 5] = RoundToCents(vItem.Value11[51, 5].Denull() + vItem.Value11[52, 5].Denull());
					vItem.CalcTotalColumns11(50, vPrevItem);
					
					for (int vNum = 1; vNum <= 5; vNum++) 
						vItem.Value11[40, vNum] = RoundToCents(vItem.Value11[30, vNum].Denull() - vItem.Value11[50, vNum].Denull() - vItem.Value11[45, vNum].Denull());
					
					vItem.CalcTotalColumns11(61, vPrevItem);
					
					// The previous quarter's line-52 total and line-62 remainder, both from column
					// 1, seed the month split.
					var vPrevBase = vPrevItem != null ? vPrevItem.Value11[52, 1].Denull() : 0;
					var vPrevMonthCount = vPrevItem != null ? vPrevItem.Value11[62, 1].Denull() : 0;
					decimal vMonth1, vMonth2, vMonth3, vRemain;
					
					if (vItem.IsMainRateCalculated) {
						PfrUtils.CalculateMonthCharges(
							vItem.Value11[52, 3].Denull(), vItem.Value11[52, 4].Denull(), vItem.Value11[52, 5].Denull(), 
							vPrevBase, vItem.Value11[52, 1].Denull(), 
							vItem.OverRate, 
							out vMonth1, out vMonth2, out vMonth3, out vPrevMonthCount, out vRemain);
					} else {
						// Without a tariff nothing is charged per month, and the previous
						// remainder passes on as this quarter's column 1. For example, 1500.40
						// stays 1500.40.
						vMonth1 = vMonth2 = vMonth3 = 0;
						vRemain = RoundToCents(vPrevMonthCount);
					}
					
					vItem.Value11[62, 3] = vMonth1;
					vItem.Value11[62, 4] = vMonth2;
					vItem.Value11[62, 5] = vMonth3;
					vItem.Value11[62, 1] = vRemain;
					
					for (int vNum = 1; vNum <= 5; vNum++)
						vItem.Value11[60, vNum] = RoundToCents(vItem.Value11[61, vNum].Denull() + vItem.Value11[62, vNum].Denull());
				}
				
				fRecs11 = vKprRecs.Values.ToList();
				
				// Ordered by StableToInt(0) of the code.
				fRecs11 = fRecs11.OrderBy(x => x.Code.StableToInt(0)).ToList();
				
				fMainKprFeesCount = vKprRecs.Count;
				
				// Section 19 reads this choice when it creates rows.
				if (fMainKprFeesCount == 1) {
					fOneMainRate = vKprRecs.Values.First().Code;
				} else fOneMainRate = null;
			}
			#endregion
		}
		
		/// <summary>
		/// Reads block 1 sheets into rows keyed by code. Sheets with an empty code are skipped, and
		/// a repeated code keeps only its first sheet. For example, codes "x", "", "x" give one
		/// entry. Every row starts not activated.
		/// </summary>
		private Dictionary<string, CalcRec> CollectSection11(IKprCellsStorage aCells)
		{
			Dictionary<string, CalcRec> vResult = new Dictionary<string, CalcRec>();
			
			var vSheetCount = aCells.GetSheetsCount(1);
			for (int vNum = 0; vNum < vSheetCount; vNum++) {
				var vCode = aCells.GetString("010000100002", vNum);
				if (vCode.NotNullOrEmpty() && !vResult.ContainsKey(vCode)) {
					var vItem = new CalcRec();
					vItem.Code = vCode;
					vItem.IsActivated = false;
					vItem.ReadRsv_11(aCells, vNum);
					
					vResult.Add(vCode, vItem);
				}
			}
			return vResult;
		}
		
		#endregion
		 
		 
		#region Section 14
		
		/// <summary>
		/// Final rows of sheet block 31 in sort order. It stays null when the section is skipped.
		/// </summary>
		private List<CalcRec> fRecs14;
		
		private void RecalcSection14()
	    {
			#region Load and preprecess recs
			
			// When this cell is true the section is skipped, and fRecs14 stays null.
			if (fKpr.GetBool("310005900002")) return;

			var vKprRecs = CollectSection14(fKpr);

			List<CalcRec> vPrevKprRecs = null;
			if (fPrevKpr != null)
				vPrevKprRecs = CollectSection14(fPrevKpr);
			else vPrevKprRecs = new List<CalcRec>();
			
			// Previous rows with a code are activated or recreated so their totals carry on.
			// Previous rows with no code are ignored.
			foreach (var vPrevItem in vPrevKprRecs) {
				if (vPrevItem.Code.NotNullOrEmpty()) {
					var vItem = vKprRecs.FirstOrDefault(
						x => 
							x.Code.Denull() == vPrevItem.Code.Denull() &&
							x.OpsFlag == vPrevItem.OpsFlag &&
							x.OssFlag == vPrevItem.OssFlag &&
							x.OmsFlag == vPrevItem.OmsFlag
					);
					if (vItem == null) {
						vItem = new CalcRec();
						vItem.Code = vPrevItem.Code;
						vItem.OpsFlagStr = vPrevItem.OpsFlagStr;
						vItem.OssFlagStr = vPrevItem.OssFlagStr;
						vItem.OmsFlagStr = vPrevItem.OmsFlagStr;
						vItem.IsActivated = true;
						vKprRecs.Add(vItem);
					} else {
						vItem.IsActivated = true;
					}
				}
			}
			
			// If section 3 holds any MD code, a "01" row with the Ops flag must exist to receive
			// it. One is added with only that flag set.
			var vHaveMdRec = fMainRecs3.Values.Any(x => PfrRatesDicts.IsMD(x.Code));
			if (vHaveMdRec) {
				var vHaveMDLine = vKprRecs.Any(x => x.Code == "01" && x.OpsFlag);
				if (!vHaveMDLine) {
					var vMDItem = new CalcRec();
					vMDItem.Code = "01";
					vMDItem.OpsFlagStr = "1";
					vMDItem.OssFlagStr = null;
					vMDItem.OmsFlagStr = null;
					vMDItem.IsActivated = true;
					vKprRecs.Add(vMDItem);
				}
			}
			
			// Blank codes compare as "zz", then the Ops, OSS and OMS flags break ties.
			vKprRecs.Sort((x, y) => CompareItems14InSortOrder(x, y));

			#endregion
			
			#region Find MD line
			
			// The MD row is chosen by preference: activated "01" with only Ops, then activated
			// "01" with Ops. Only when section 3 has MD data do non-activated rows of the same two
			// kinds count too.
			CalcRec vMDItem14 = null;
			vMDItem14 = vKprRecs.FirstOrDefault(x => x.IsActivated && x.Code == "01" && x.OpsFlag && !x.OssFlag && !x.OmsFlag);
			if (vMDItem14 == null) vMDItem14 = vKprRecs.FirstOrDefault(x => x.IsActivated && x.Code == "01" && x.OpsFlag);

			if (vHaveMdRec) {
				if (vMDItem14 == null) vMDItem14 = vKprRecs.FirstOrDefault(x => x.Code == "01" && x.OpsFlag && !x.OssFlag && !x.OmsFlag);
				if (vMDItem14 == null) vMDItem14 = vKprRecs.FirstOrDefault(x => x.Code == "01" && x.OpsFlag);
			}
			
			var vList = new List<CalcRec>();
			// Drops non-activated "01" rows with the Ops flag unless one is the chosen MD item.
			// All other rows stay.
			foreach (var vItem in vKprRecs) {
				if (object.ReferenceEquals(vItem, vMDItem14)) vList.Add(vItem);
				else if (vItem.IsActivated) vList.Add(vItem);
				else if (vItem.Code == "01" && vItem.OpsFlag) continue;
				else vList.Add(vItem);
			}
			
			vKprRecs = vList;
			
			#endregion
			
			#region Init MD item
			if (vMDItem14 != null) {
				vMDItem14.ZeroLine14(30, true, true, true, true, true);
				vMDItem14.ZeroLine14(40, true, true, true, true, true);
				vMDItem14.ZeroLine14(45, true, true, false, false, false);
				vMDItem14.ZeroLine14(50, true, true, true, true, true);
				vMDItem14.ZeroLine14(51, true, true, true, true, true);
				vMDItem14.ZeroLine14(60, true, true, true, true, true);
				vMDItem14.ZeroLine14(61, true, true, true, true, true);
				vMDItem14.ZeroLine14(62, true, true, true, true, true);

				// The mapped codes only decide whether an MD sum is added; they are not used for
				// lookup. When several MD codes have tariffs, the rates of the last one win.
				foreach (var vSection2Item in fMainRecs3.Values.Where(x => PfrRatesDicts.IsMD(x.Code))) 
				{
					var vNewCodes = RsvCalcCommon.ConvertMainRateToRateCode2025(vSection2Item.Code, fDoc.Period.Year);
					if (vNewCodes != null && vNewCodes.Count > 0) {
						vMDItem14.AddToLineRsv14(30, 0, 0, vSection2Item.Fees1, vSection2Item.Fees2, vSection2Item.Fees3);
						vMDItem14.AddToLineRsv14(51, 0, 0, vSection2Item.Base1, vSection2Item.Base2, vSection2Item.Base3);
						vMDItem14.AddToLineRsv14(61, 0, 0, vSection2Item.Tax1, vSection2Item.Tax2, vSection2Item.Tax3);
						
						var vMainTariff = PfrRatesDicts.GetMainTariff(vSection2Item.Code, fDoc.Period.Year);
						if (vMainTariff != null) {
							vMDItem14.LowRate = vMainTariff.LowRate;
							vMDItem14.OverRate = vMainTariff.OverRate;
							vMDItem14.FinalOpsRate = vMainTariff.FinalOpsRate;
							vMDItem14.FinalOssRate = vMainTariff.FinalOssRate;
							vMDItem14.FinalOmsRate = vMainTariff.FinalOmsRate;
							vMDItem14.IsMainRateCalculated = true;
						}
					}
				}
			}
			
			#endregion
			
			#region Init rest of items
			// Rates for rows not yet rated come from the tariff code. If both rates are zero the
			// row stays unrated, and its monthly splits later just carry the previous remainder.
			foreach (var vItem in vKprRecs) 
			{
				if (!vItem.IsMainRateCalculated) {
					decimal vRsv_style_Rate1, vRsv_style_Rate2;
					RsvCalcCommon.GetRsvRateValueByTariffCode2025(vItem.Code, fDoc.Period.Year, out vRsv_style_Rate1, out vRsv_style_Rate2);
					if (vRsv_style_Rate1 != 0 || vRsv_style_Rate2 != 0) {
						vItem.LowRate = vRsv_style_Rate1;
						vItem.OverRate = vRsv_style_Rate2;
						vItem.FinalOpsRate = 1;
						vItem.FinalOssRate = 1;
						vItem.FinalOmsRate = 1;
						vItem.IsMainRateCalculated = true;
					}
				}
			}
			#endregion

			#region Special items

			// The previous MD row is matched on all three flags first, then on code and Ops alone,
			// so a change in the OSS or OMS flags still keeps the cumulative totals.
			if (vMDItem14 != null) {
				var vPrevMD = vPrevKprRecs.FirstOrDefault(
					x => 
						x.Code.Denull() == vMDItem14.Code.Denull() &&
						x.OpsFlag == vMDItem14.OpsFlag &&
						x.OssFlag == vMDItem14.OssFlag &&
						x.OmsFlag == vMDItem14.OmsFlag
				);
				var vPrevMDAnyOps = vPrevMD ?? vPrevKprRecs.FirstOrDefault(
					x => 
						x.Code.Denull() == vMDItem14.Code.Denull() &&
						x.OpsFlag == vMDItem14.OpsFlag
				);
				vMDItem14.CalcTotalColumns14(30, vPrevMDAnyOps);
				vMDItem14.CalcTotalColumns14(45, vPrevMDAnyOps);
				
				vMDItem14.CalcTotalColumns14(51, vPrevMDAnyOps);
				vMDItem14.CalcTotalColumns14(52, vPrevMDAnyOps);
				vMDItem14.Value14[50, 3] = RoundToCents(vMDItem14.Value14[51, 3].Denull() + vMDItem14.Value14[52, 3].Denull());
				vMDItem14.Value14[50, 4] = RoundToCents(vMDItem14.Value14[51, 4].Denull() + vMDItem14.Value14[52, 4].Denull());
				vMDItem14.Value14[50, 5] = RoundToCents(vMDItem14.Value14[51, 5].Denull() + vMDItem14.Value14[52, 5].Denull());
				vMDItem14.CalcTotalColumns14(50, vPrevMDAnyOps);
				
				for (int vNum = 1; vNum <= 5; vNum++) 
					vMDItem14.Value14[40, vNum] = RoundToCents(vMDItem14.Value14[30, vNum].Denull() - vMDItem14.Value14[50, vNum].Denull() - vMDItem14.Value14[45, vNum].Denull());

				vMDItem14.CalcTotalColumns14(61, vPrevMDAnyOps);
				
				var vPrevBase = vPrevMDAnyOps != null ? vPrevMDAnyOps.Value14[52, 1].Denull() : 0;
				var vPrevMonthCount = vPrevMDAnyOps != null ? vPrevMDAnyOps.Value14[62, 1].Denull() : 0;
				decimal vMonth1, vMonth2, vMonth3, vRemain;
				
				if (vMDItem14.IsMainRateCalculated) {
					// The MD split uses OverRate and FinalOpsRate with the line-52 base and the
					// previous line-62 remainder.
					PfrUtils.CalculateMonthChargesTwoply(
						vMDItem14.Value14[52, 3].Denull(), vMDItem14.Value14[52, 4].Denull(), vMDItem14.Value14[52, 5].Denull(), 
						vPrevBase, vMDItem14.Value14[52, 1].Denull(), 
						vMDItem14.OverRate, vMDItem14.FinalOpsRate, 
						out vMonth1, out vMonth2, out vMonth3, out vPrevMonthCount, out vRemain);
				} else {
					vMonth1 = vMonth2 = vMonth3 = 0;
					vRemain = RoundToCents(vPrevMonthCount);
				}
				
				vMDItem14.Value14[62, 3] = vMonth1;
				vMDItem14.Value14[62, 4] = vMonth2;
				vMDItem14.Value14[62, 5] = vMonth3;
				vMDItem14.Value14[62, 1] = vRemain;

				for (int vNum = 1; vNum <= 5; vNum++)
					vMDItem14.Value14[60, vNum] = RoundToCents(vMDItem14.Value14[61, vNum].Denull() + vMDItem14.Value14[62, vNum].Denull());
			}
			#endregion
			
			#region Normal lines
			foreach (var vItem in vKprRecs) 
			{
				if (object.ReferenceEquals(vItem, vMDItem14)) continue;
				// Rows with the Ops flag other than the MD item skip all calculation and keep the
				// values read from the report.
				if (vItem.OpsFlag) continue;
				
				var vPrevItemAnyOps = vPrevKprRecs.FirstOrDefault(
					x => 
						x.Code.Denull() == vItem.Code.Denull() &&
						x.OpsFlag == vItem.OpsFlag &&
						x.OssFlag == vItem.OssFlag &&
						x.OmsFlag == vItem.OmsFlag
				);
				
				vItem.CalcTotalColumns14(30, vPrevItemAnyOps);
				vItem.CalcTotalColumns14(45, vPrevItemAnyOps);
				
				vItem.CalcTotalColumns14(51, vPrevItemAnyOps);
				vItem.CalcTotalColumns14(52, vPrevItemAnyOps);
				vItem.Value14[50, 3] = RoundToCents(vItem.Value14[51, 3].Denull() + vItem.Value14[52, 3].Denull());
				vItem.Value14[50, 4] = RoundToCents(vItem.Value14[51, 4].Denull() + vItem.Value14[52, 4].Denull());
				vItem.Value14[50, 5] = RoundToCents(vItem.Value14[51, 5].Denull() + vItem.Value14[52, 5].Denull());
				vItem.CalcTotalColumns14(50, vPrevItemAnyOps);
				
				for (int vNum = 1; vNum <= 5; vNum++) 
					vItem.Value14[40, vNum] = RoundToCents(vItem.Value14[30, vNum].Denull() - vItem.Value14[50, vNum].Denull() - vItem.Value14[45, vNum].Denull());
				
				vItem.CalcTotalColumns14(61, vPrevItemAnyOps);
				
				if (vItem.OssFlag) {
					#region Calc numbers for OSS
					var vPrevBase = vPrevItemAnyOps != null ? vPrevItemAnyOps.Value14[51, 1].Denull() : 0;
					var vPrevMonthCount = vPrevItemAnyOps != null ? vPrevItemAnyOps.Value14[71, 1].Denull() : 0;
					decimal vMonth1, vMonth2, vMonth3, vRemain;
					
					if (vItem.IsMainRateCalculated) {
						PfrUtils.CalculateMonthChargesTwoply(
							vItem.Value14[51, 3].Denull(), vItem.Value14[51, 4].Denull(), vItem.Value14[51, 5].Denull(), 
							vPrevBase, vItem.Value14[51, 1].Denull(), 
							vItem.LowRate, 0.089m, 
							out vMonth1, out vMonth2, out vMonth3, out vPrevMonthCount, out vRemain);
					} else {
						vMonth1 = vMonth2 = vMonth3 = 0;
						vRemain = RoundToCents(vPrevMonthCount);
					}
					
					vItem.Value14[71, 3] = vMonth1;
					vItem.Value14[71, 4] = vMonth2;
					vItem.Value14[71, 5] = vMonth3;
					vItem.Value14[71, 1] = vRemain;
					
					vPrevBase = vPrevItemAnyOps != null ? vPrevItemAnyOps.Value14[52, 1].Denull() : 0;
					vPrevMonthCount = vPrevItemAnyOps != null ? vPrevItemAnyOps.Value14[72, 1].Denull() : 0;
					
					if (vItem.IsMainRateCalculated) {
						PfrUtils.CalculateMonthChargesTwoply(
							vItem.Value14[52, 3].Denull(), vItem.Value14[52, 4].Denull(), vItem.Value14[52, 5].Denull(), 
							vPrevBase, vItem.Value14[52, 1].Denull(), 
							vItem.OverRate, 0.089m, 
							out vMonth1, out vMonth2, out vMonth3, out vPrevMonthCount, out vRemain);
					} else {
						vMonth1 = vMonth2 = vMonth3 = 0;
						vRemain = RoundToCents(vPrevMonthCount);
					}
					
					vItem.Value14[72, 3] = vMonth1;
					vItem.Value14[72, 4] = vMonth2;
					vItem.Value14[72, 5] = vMonth3;
					vItem.Value14[72, 1] = vRemain;
					#endregion
				} else {
					// Without the flag the monthly columns are set to zero, and the totals come
					// only from the previous row.
					vItem.Value14[71, 3] = 0;
					vItem.Value14[71, 4] = 0;
					vItem.Value14[71, 5] = 0;
					vItem.CalcTotalColumns14(71, vPrevItemAnyOps);
					
					vItem.Value14[72, 3] = 0;
					vItem.Value14[72, 4] = 0;
					vItem.Value14[72, 5] = 0;
					vItem.CalcTotalColumns14(72, vPrevItemAnyOps);
				}
				
				for (int vNum = 1; vNum <= 5; vNum++)
					vItem.Value14[70, vNum] = RoundToCents(vItem.Value14[71, vNum].Denull() + vItem.Value14[72, vNum].Denull());
				

				if (vItem.OmsFlag) {
					#region Calc numbers for OMS
					var vPrevBase = vPrevItemAnyOps != null ? vPrevItemAnyOps.Value14[51, 1].Denull() : 0;
					var vPrevMonthCount = vPrevItemAnyOps != null ? vPrevItemAnyOps.Value14[81, 1].Denull() : 0;
					decimal vMonth1, vMonth2, vMonth3, vRemain;
					
					if (vItem.IsMainRateCalculated) {
						PfrUtils.CalculateMonthChargesTwoply(
							vItem.Value14[51, 3].Denull(), vItem.Value14[51, 4].Denull(), vItem.Value14[51, 5].Denull(), 
							vPrevBase, vItem.Value14[51, 1].Denull(), 
							vItem.LowRate, 0.183m, 
							out vMonth1, out vMonth2, out vMonth3, out vPrevMonthCount, out vRemain);
					} else {
						vMonth1 = vMonth2 = vMonth3 = 0;
						vRemain = RoundToCents(vPrevMonthCount);
					}
					
					vItem.Value14[81, 3] = vMonth1;
					vItem.Value14[81, 4] = vMonth2;
					vItem.Value14[81, 5] = vMonth3;
					vItem.Value14[81, 1] = vRemain;
					
					vPrevBase = vPrevItemAnyOps != null ? vPrevItemAnyOps.Value14[52, 1].Denull() : 0;
					vPrevMonthCount = vPrevItemAnyOps != null ? vPrevItemAnyOps.Value14[82, 1].Denull() : 0;
					
					if (vItem.IsMainRateCalculated) {
						PfrUtils.CalculateMonthChargesTwoply(
							vItem.Value14[52, 3].Denull(), vItem.Value14[52, 4].Denull(), vItem.Value14[52, 5].Denull(), 
							vPrevBase, vItem.Value14[52, 1].Denull(), 
							vItem.OverRate, 0.183m, 
							out vMonth1, out vMonth2, out vMonth3, out vPrevMonthCount, out vRemain);
					} else {
						vMonth1 = vMonth2 = vMonth3 = 0;
						vRemain = RoundToCents(vPrevMonthCount);
					}
					
					vItem.Value14[82, 3] = vMonth1;
					vItem.Value14[82, 4] = vMonth2;
					vItem.Value14[82, 5] = vMonth3;
					vItem.Value14[82, 1] = vRemain;
					#endregion
				} else {
					vItem.Value14[81, 3] = 0;
					vItem.Value14[81, 4] = 0;
					vItem.Value14[81, 5] = 0;
					vItem.CalcTotalColumns14(81, vPrevItemAnyOps);
					
					vItem.Value14[82, 3] = 0;
					vItem.Value14[82, 4] = 0;
					vItem.Value14[82, 5] = 0;
					vItem.CalcTotalColumns14(82, vPrevItemAnyOps);
				}
				
				for (int vNum = 1; vNum <= 5; vNum++)
					vItem.Value14[80, vNum] = RoundToCents(vItem.Value14[81, vNum].Denull() + vItem.Value14[82, vNum].Denull());
			}
			#endregion
			
			fRecs14 = vKprRecs;
		}
		
		/// <summary>
		/// Reads block 31 sheets into a list. A sheet is kept if it has a code or any flag set.
		/// Repeated keys are all kept, and lookups later take the first match.
		/// </summary>
		private List<CalcRec> CollectSection14(IKprCellsStorage aCells)
		{
			List<CalcRec> vList = new List<CalcRec>();
			
			var vSheetCount = aCells.GetSheetsCount(31);
			for (int vNum = 0; vNum < vSheetCount; vNum++) {
				var vItem = new CalcRec();
				vItem.IsActivated = false;
				vItem.ReadRsv_14(aCells, vNum);
				if (vItem.Code.NotNullOrEmpty() || vItem.OpsFlag || vItem.OssFlag || vItem.OmsFlag) {
					vList.Add(vItem);
				}
			}
			return vList;
		}

		/// <summary>
		/// Replaces a blank or whitespace code with "zz" before comparing.
		/// </summary>
		private static int CompareItems14InSortOrder(CalcRec aItem1, CalcRec aItem2)
		{
			return SortUtils.Compare(aItem1.Code.CaseNullOrWhiteSpace("zz"), aItem2.Code.CaseNullOrWhiteSpace("zz")) 
				.ThenCompare(aItem1.OpsFlag, aItem2.OpsFlag) 
				.ThenCompare(aItem1.OssFlag, aItem2.OssFlag) 
				.ThenCompare(aItem1.OmsFlag, aItem2.OmsFlag);
		}
		
		#endregion		 

		 
		#region Section 19

		/// <summary>
		/// Final rows of sheet block 4, ordered by numeric Tariff19Code.
		/// </summary>
		private List<CalcRec> fRecs19;

		private void RecalcSection19()
	    {
			#region Load and preprecess recs
			
			var vKprRecs = CollectSection19(fKpr);
			
			List<CalcRec> vPrevKprRecs = null;
			if (fPrevKpr != null)
				vPrevKprRecs = CollectSection19(fPrevKpr);
			else vPrevKprRecs = new List<CalcRec>();
			
			if (fPrevKpr != null) {
				foreach (var vPrevItem in vPrevKprRecs) {
					if (IsGoodCodes19(vPrevItem.ReasonCode, vPrevItem.ClassCode)) {
						var vItem = FindIn19(vKprRecs, vPrevItem.ReasonCode, vPrevItem.ClassCode);
						if (vItem != null) {
							vItem.IsActivated = true;
						} else {
							vItem = new CalcRec() { Tariff19Code = vPrevItem.Tariff19Code, ReasonCode = vPrevItem.ReasonCode, ClassCode = vPrevItem.ClassCode, AddRate = vPrevItem.AddRate };
							vItem.IsActivated = true;
							vKprRecs.Add(vItem);
						}
					}
				}
			}
			
			foreach (var vItem in vKprRecs) {
				vItem.ZeroLine19(10, false, false, true, true, true);
				vItem.ZeroLine19(20, true, true, true, true, true);
				vItem.ZeroLine19(30, true, true, false, false, false);
				vItem.ZeroLine19(40, true, true, true, true, true);
				vItem.ZeroLine19(50, true, true, true, true, true);
			}
			#endregion
			
			#region Add items from section3
			
			foreach (var vAddItem in fAddRecs3.Values) {
				
				{ // Получаем актуальную ставку (именно актуальную, без ссылки на квартал)
					var vTariff322 = PfrRatesDicts.GetAddTariff(vAddItem.Code, fDoc.Period.Year);
					if (vTariff322 != null) {
						// Sets AddRate on the shared section-3 item, so the fallback below applies
						// only when no tariff is found.
						vAddItem.AddRate = vTariff322.Rate;
					}
				}
				
				string vClass;
				string vReason;
				// Codes with no reason and class mapping add nothing to section 19.
				if (RsvCalcCommon.GetReasonAndClassFor322Code(vAddItem.Code, out vReason, out vClass)) {
                    var vItem = FindIn19(vKprRecs, vReason, vClass);
					if (vItem == null) {
						vItem = new CalcRec();
						vItem.ClassCode = vClass;
						vItem.ReasonCode = vReason;
						// Null unless section 11 ended with exactly one rate row.
						vItem.Tariff19Code = fOneMainRate;
						vItem.AddRate = vAddItem.AddRate > 0 ? vAddItem.AddRate : PfrRatesDicts.GetAddTariffRate(vAddItem.Code, fDoc.Period.Year);
						vKprRecs.Add(vItem);
					}
					vItem.IsActivated = true;
					vItem.AddToLineRsv19(10, 0, 0, vAddItem.Count1, vAddItem.Count2, vAddItem.Count3);
					vItem.AddToLineRsv19(40, 0, 0, vAddItem.Fees1, vAddItem.Fees2, vAddItem.Fees3);
					vItem.AddToLineRsv19(50, 0, 0, vAddItem.Tax1, vAddItem.Tax2, vAddItem.Tax3);
				}
			}
			
			// Only rows activated by the previous quarter or by section 3 survive.
			vKprRecs = vKprRecs.Where(x => x.IsActivated).ToList();
			
			#endregion
			
			#region Calc all zero-ed lines

			foreach (var vItem in vKprRecs) {
				// A valid reason/class pair overrides the tariff code with the mapped one when the
				// mapping is not empty. Otherwise the code read from the sheet or set at creation
				// stays.
				if (IsGoodCodes19(vItem.ReasonCode, vItem.ClassCode)) {
					var vTariff19 = RsvCalcCommon.Get322TariffCodeByReasonAndClass(vItem.ReasonCode, vItem.ClassCode);
					if (vTariff19.NotNullOrEmpty()) {
						vItem.Tariff19Code = vTariff19;
					}
				}
				
				var vPrevItem = IsGoodCodes19(vItem.ReasonCode, vItem.ClassCode) ? FindIn19(vPrevKprRecs, vItem.ReasonCode, vItem.ClassCode) : null;
				
				vItem.CalcTotalColumns19(30, vPrevItem);
				vItem.CalcTotalColumns19(40, vPrevItem);
				for (int vNum = 1; vNum <= 5; vNum++) 
					vItem.Value19[20, vNum] = RoundToCents(vItem.Value19[40, vNum].Denull() + vItem.Value19[30, vNum].Denull());
				vItem.CalcTotalColumns19(50, vPrevItem);
			}
			
			fRecs19 = vKprRecs;
			
			// Ordered by StableToInt(0) of the tariff code.
			fRecs19 = fRecs19.OrderBy(x => x.Tariff19Code.StableToInt(0)).ToList();
			
			#endregion
		}
		
		/// <summary>
		/// Reads non-empty block 4 sheets. Rows whose reason and class fail IsGoodCodes19 are
		/// dropped, so they never reach the result.
		/// </summary>
		private List<CalcRec> CollectSection19(IKprCellsStorage aCells)
		{
			List<CalcRec> vResult = new List<CalcRec>();
			
			var vSheetCount = aCells.GetSheetsCount(4);
			for (int vNum = 0; vNum < vSheetCount; vNum++) {
				if (!aCells.IsSheetEmpty(4, vNum)) {
					var vItem = new CalcRec();
					vItem.IsActivated = false;
					vItem.ReadRsv_19(aCells, vNum);
					
					if (IsGoodCodes19(vItem.ReasonCode, vItem.ClassCode)) {
						vResult.Add(vItem);
					}
				}
			}
			return vResult;
		}
		

		/// <summary>
		/// For reason "1" or "2", or class "*", the first row with the same reason matches whatever
		/// its class. For other reasons both reason and class must match, each class passed through
		/// Denull first. Returns null when nothing matches.
		/// </summary>
		private CalcRec FindIn19(List<CalcRec> aList, string aReasonCode, string aClassCode)
		{
            if (aReasonCode == "1" || aReasonCode == "2" || aClassCode == "*") {
				foreach (var vItem in aList) {
                    if (vItem.ReasonCode == aReasonCode)
                        return vItem;
                }
			} else if (aReasonCode == "3" || aReasonCode == "4") {
				aClassCode = aClassCode.Denull();
				foreach (var vItem in aList) {
                    if (vItem.ReasonCode == aReasonCode && vItem.ClassCode.Denull() == aClassCode)
                        return vItem;
                }
			} else {
				aClassCode = aClassCode.Denull();
				foreach (var vItem in aList) {
                    if (vItem.ReasonCode == aReasonCode && vItem.ClassCode.Denull() == aClassCode)
                        return vItem;
                }
			}

			return null;
		}
		
		/// <summary>
		/// Reasons "1" and "2" are valid alone. Reasons "3" and "4" also need a class code. Every
		/// other reason, empty or null included, is invalid.
		/// </summary>
		private bool IsGoodCodes19(string aReasonCode, string aClassCode)
		{
			if (aReasonCode.NotNullOrEmpty()) {
				switch (aReasonCode) {
					case "1":
					case "2":
						return true;
					case "3":
					case "4":
						return aClassCode.NotNullOrEmpty();
				}
			}
			return false;
		}
		
		#endregion
		
		
		#region Final: saving results
		
		/// <summary>
		/// Each section is written only when its list is non-null, so a skipped section leaves its
		/// block as it was. A non-null but empty list clears its block and writes nothing. The
		/// first row goes to sheet 0 after the clear, and each further row gets a newly added
		/// sheet.
		/// </summary>
		private void WriteCalculatedKprSections()
		{
			var vKpr = StdReportDirectStorage.CreateFromReportID(fReportID);
			
			if (fRecs11 != null) {
				vKpr.ClearSheetsBlock(1);
				
				bool vJustCleared = true;
				foreach (var vRec in fRecs11) {
					int vSheetNum;
					if (vJustCleared) {
						vSheetNum = 0;
						vJustCleared = false;
					} else {
						vSheetNum = vKpr.AddSheet(1);
					}
					vRec.WriteRsv_11(vKpr, vSheetNum);
				}
			}
			
			if (fRecs14 != null) {
				vKpr.ClearSheetsBlock(31);
				
				bool vJustCleared = true;
				foreach (var vRec in fRecs14) {
					int vSheetNum;
					if (vJustCleared) {
						vSheetNum = 0;
						vJustCleared = false;
					} else {
						vSheetNum = vKpr.AddSheet(31);
					}
					vRec.WriteRsv_14(vKpr, vSheetNum);
				}
			}
			
			if (fRecs19 != null) {
				vKpr.ClearSheetsBlock(4);
				
				bool vJustCleared = true;
				foreach (var vRec in fRecs19) {
					int vSheetNum;
					if (vJustCleared) {
						vSheetNum = 0;
						vJustCleared = false;
					} else {
						vSheetNum = vKpr.AddSheet(4);
					}
					vRec.WriteRsv_19(vKpr, vSheetNum);
				}
			}
		}
		
		/// <summary>
		/// Uses Math.Round's default midpoint rule for decimals, round half to even. For example,
		/// 2.345 becomes 2.34 and 2.355 becomes 2.36.
		/// </summary>
		private static decimal RoundToCents(decimal aValue)
		{
			return Math.Round(aValue, 2);
		}
		
		#endregion
		
		/// <summary>
		/// Result of CheckForNonLinkedSubdocs: Stop ends the run, Full does everything, and Short
		/// runs only the standard recalculation.
		/// </summary>
		private enum EnCalcWay { Stop, Full, Short }
	}
}
