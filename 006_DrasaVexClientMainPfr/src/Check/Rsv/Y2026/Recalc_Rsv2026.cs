/*
 * Recalculates a pension-contributions report document for the 2026 form. It sums the per-person
 * section 3 subdocuments of this document and of the other documents the query returns into
 * per-rate totals. From those totals and the previous quarter's report cells it rebuilds the sheet
 * blocks 1, 31 and 4 of the current report's cell storage. DoRecalc runs the steps in a fixed
 * order: CollectSection3 fills fMainRecs3 and fAddRecs3, then RecalcSection11, RecalcSection14 and
 * RecalcSection19 read them into fRecs11, fRecs14 and fRecs19. WriteCalculatedKprSections writes
 * those lists on the main thread, and StdRecalcDocument finishes the run. RecalcSection19 also
 * depends on fOneMainRate, which RecalcSection11 sets.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Check.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Pfr;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2026
{
  /// <summary>
  /// Пересчет документа РСВ по реквизитам 2026 года
  /// </summary>
  internal class Recalc_Rsv2026 : PfrRecalcBase
  {
    /// <summary>
    /// Cache entry that GetDocInfo builds once per other document met in section 3. It holds the
    /// loaded document, its own context and its own calculation cache, so that all subdocuments of
    /// that document are read and recalculated through the same objects.
    /// </summary>
    private class DocInfo
    {
      public Guid DocID;
      public DocSlot Doc;
      public PfrDocContext DocContext;
      /// <summary>
      /// Kept apart from fDocContext.CalcCache so that past sums of another document are
      /// recalculated against that document's own cache.
      /// </summary>
      public IPfrCalcCacheStorage CalcCache = new PfrCalcCacheStorage();
      public YearDocCorrections YearDocCorrections;
    }


    /// <summary>
    /// Result of CheckForNonLinkedSubdocs. Stop aborts the run. Short skips section collection and
    /// the section recalculations but still checks manual overrides and runs StdRecalcDocument.
    /// Full runs every step.
    /// </summary>
    private enum EnCalcWay
    {
      Stop,   //прекратить расчет
      Full,   //полный расчет
      Short,  //сокращенный
    }


    /// <summary>
    /// Cell storage of the current report, set by LoadCurrentKpr. It is read by all three section
    /// recalculations.
    /// </summary>
    private IKprCellsStorage fKpr;
    /// <summary>
    /// Actual report document of the previous quarter, or null when LoadPrevKpr finds none.
    /// </summary>
    private DocSlot fPrevDoc;
    /// <summary>
    /// Cells of fPrevDoc, or null. When it is null, every section is totalled as if there were no
    /// earlier data.
    /// </summary>
    private IKprCellsStorage fPrevKpr;
    /// <summary>
    /// Section 3 sums of main rates, keyed by rate code and accumulated over every collected
    /// subdocument.
    /// </summary>
    private Dictionary<string, CalcRec> fMainRecs3 = new Dictionary<string, CalcRec>();
    /// <summary>
    /// Section 3 sums of additional rates, keyed by code. Count1 to Count3 hold how many
    /// subdocuments had positive fees in each month column.
    /// </summary>
    private Dictionary<string, CalcRec> fAddRecs3 = new Dictionary<string, CalcRec>();
    /// <summary>
    /// Number of activated codes left in the block 1 result after RecalcSection11.
    /// </summary>
    private int fMainKprFeesCount;
    /// <summary>
    /// The single block 1 code when exactly one is activated, otherwise null. RecalcSection19
    /// copies it into Tariff19Code of rows it creates.
    /// </summary>
    private string fOneMainRate;
    private bool fIsCorrection;
    /// <summary>
    /// Result lists for blocks 1, 31 and 4. Each stays null when its recalculation returns early,
    /// and WriteCalculatedKprSections then leaves that block untouched.
    /// </summary>
    private List<CalcRec> fRecs11;
    private List<CalcRec> fRecs14;
    private List<CalcRec> fRecs19;

    /// <summary>
    /// Drives the whole recalculation and moves the progress bar from 0 through 0.05, 0.85, 0.9 and
    /// 0.95 to 1.0. Each CheckForUserBreak sits between stages, so a stop request is checked before
    /// the next expensive step.
    /// </summary>
    protected override void DoRecalc()
    {
      fProgress.StopEnabled = true;
      fProgress.Position = 0;

      CheckForUserBreak();

      // Read once here because CollectSection3 uses it to drop cancelling subdocuments in
      // corrections.
      fIsCorrection = fDoc.IsCorrection();

      var vCalcWay = CheckForNonLinkedSubdocs();
      if (vCalcWay == EnCalcWay.Stop) {
        // Nothing is loaded, recalculated or written. Only the progress position is still set to
        // 1.0 at the end.
        fAbortedByUser = true;
      }
      else {
        if (vCalcWay == EnCalcWay.Short) {
          // Short way: sections 3 and the derived blocks are left as they are, and only the
          // override check and the standard recalculation run.
          CheckForManualOverrideInStdRecalc();
        }
        else {
          CheckForManualOverrideInStdRecalc();
          // Both storages must be loaded before the section recalculations. LoadPrevKpr may leave
          // fPrevKpr null.
          LoadCurrentKpr();
          LoadPrevKpr();

          fProgress.Position = 0.05;
          CheckForUserBreak();

          // Section 3 collection reports into a sub-block mapped onto the 0.05–0.85 range, since
          // it iterates over every subdocument row.
          fProgress.ExecuteProjected(delegate (IProgressBlock x) {
            x.StopEnabled = true;
            CollectSection3(x);
          }, 0.05, 0.85, ProjectedCaption.CaptionPlusSubCaptionToSubCaption);

          // Order matters. All three read fMainRecs3 or fAddRecs3 from CollectSection3, and
          // RecalcSection19 uses fOneMainRate set by RecalcSection11.
          RecalcSection11();
          RecalcSection14();
          RecalcSection19();

          fProgress.Position = 0.9;
          CheckForUserBreak();

          // Only the writing of the computed blocks is marshalled to the main thread. The
          // calculations above stay on the progress thread.
          fProgress.InvokeInMainThread(delegate () {
            WriteCalculatedKprSections();
          });

          RefreshDataInDocument();
        }

        fProgress.Position = 0.95;
        CheckForUserBreak();

        // Runs for both the Short and the Full way, after any section blocks have been written.
        StdRecalcDocument();
      }

      fProgress.Position = 1.0;
    }


    /// <summary>
    /// Counts the section 3 subdocuments of type RsvData2026 in the "main" volume that are not
    /// linked to the employee directory. With none, the result is Full. Otherwise the user chooses:
    /// Yes gives Short, No gives Stop. Example: 3 unlinked out of 120 shows "3 из 120" in the
    /// message.
    /// </summary>
    private EnCalcWay CheckForNonLinkedSubdocs()
    {
      var vStats = WcfPfrDocQueries.GetNonLinkedSubdocsStatistics_Solo(fDocContext.DbName, fDocContext.FindVolumeByCode("main"),
        new List<PfrSubDocType> { PfrSubDocType.RsvData2026 });

      if (vStats.NonLinked > 0) {
        var vMsg = "В Разделе 3 имеются сведения, не привязанные к справочнику сотрудников (" + vStats.NonLinked.ToString() + " из " + vStats.Total.ToString() + " не привязано к справочнику).\r\n\r\n" +
          "Корректный расчет разделов 3, подразделов 1 и 2 раздела 1 невозможен и проводиться не будет. " +
          "Имеется возможность рассчитать другие разделы, если в этом есть необходимость.\r\n\r\n" +
          "Провести расчет разделов 1-2, кроме указанных подразделов? (Не рекомендуется.)";
        // Button2 makes "No" the default, so pressing Enter stops the run instead of taking the
        // short way.
        if (OiDialogs.YesNoMsgBox(vMsg, cStdTitle, MessageBoxDefaultButton.Button2)) {
          return EnCalcWay.Short;
        }
        else {
          return EnCalcWay.Stop;
        }
      }
      else {
        return EnCalcWay.Full;
      }
    }


    private void LoadCurrentKpr()
    {
      // Builds the writable-side view of the current report from fReportID and the document's form
      // number. The recalc methods read from it, and WriteCalculatedKprSections writes through a
      // separate direct storage.
      fKpr = StdReportStorage.CreateFromReportID(fReportID, fDoc.DocForm.FormNum, true);
    }


    /// <summary>
    /// Finds the actual report of the preceding quarter in the same year and the same stream, and
    /// loads its cells.
    /// </summary>
    private void LoadPrevKpr()
    {
      // Cleared first so that every early return below leaves "no previous report" rather than
      // data from an earlier run.
      fPrevDoc = null;
      fPrevKpr = null;

      B2WMonth vPrevMonth;
      // Определяем нужный нам месяц:
      //  Период текущего дока:
      //    полугодие   --> 1 квартал,
      //    9 месяцев   --> полугодие,
      //    год         --> 9 месяцев.
      switch (fDoc.Period.Month) {
        case B2WMonth.Quartal2:
          vPrevMonth = B2WMonth.Quartal1;
          break;

        case B2WMonth.Quartal3:
          vPrevMonth = B2WMonth.Quartal2;
          break;

        case B2WMonth.Quartal4:
          vPrevMonth = B2WMonth.Quartal3;
          break;

        // A first-quarter document, or any other period month, has no previous report. All totals
        // are then computed from the current period alone.
        default:
          return;
      }

      // Each lookup that finds nothing returns with both fields still null. Example: a Quartal3
      // document looks up the Quartal2 period of the same year, then the actual report form in it.
      var vPrevPeriodID = WcfPeriodQueries.FindPeriodByYearAndB2WMonth_Solo(fDoc.Period.Year, vPrevMonth);
      if (vPrevPeriodID == null) {
        return;
      }

      Guid? vPrevDocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, vPrevPeriodID.Value, B2DocForms.Rsv.Type_Guid);

      if (vPrevDocID == null) {
        return;
      }

      fPrevDoc = DocSlot.LoadRecord(vPrevDocID.Value);
      fPrevKpr = RoCellsStorage.LoadFromDoc(fPrevDoc);
    }


    /// <summary>
    /// Reads every actual section 3 subdocument returned for this document and sums them into
    /// fMainRecs3 and fAddRecs3. Subdocuments of this document are recalculated after loading and
    /// saved back when changed. Subdocuments of other documents are read through their cached
    /// DocInfo and only have their past sums recalculated.
    /// </summary>
    private void CollectSection3(IProgressBlock aProgress)
    {
      // Cleared so that a repeated run does not add the same subdocuments twice.
      fMainRecs3.Clear();
      fAddRecs3.Clear();

      var vDocInfos = new Dictionary<Guid, DocInfo>();

      //1. Забираем все актуальные подразделы
      var vDbTable = WcfPfrFormQueries.Rsv2026_GetRsvAllActualSubDocs_Solo(fDoc.ID, false);
      // Column positions are resolved once by name and reused for every row.
      var vColRecordID = vDbTable.FindColumn("ID");
      var vColPersonID = vDbTable.FindColumn("PersonID");
      var vColSubdocType = vDbTable.FindColumn("SubdocType");
      var vColDocID = vDbTable.FindColumn("DocID");
      var vColDbNum = vDbTable.FindColumn("DbNum");

      //2. Каждый подраздел
      foreach (var vRow in ProgressManager.IterateWithProgress(vDbTable.Rows, aProgress)) {
        var vRecordID = vRow.GetInt64(vColRecordID);
        var vPersonID = vRow.GetNuGuid(vColPersonID);
        var vSubdocType = (PfrSubDocType)vRow.GetInt32(vColSubdocType);
        var vDbDocID = vRow.GetGuid(vColDocID);
        var vDbNum = vRow.GetString(vColDbNum);

        // Rows of other subdocument types are skipped without being read.
        if (vSubdocType != PfrSubDocType.RsvData2026) {
          continue;
        }

        var vDocInfo = GetDocInfo(vDocInfos, vDbDocID);
        Concrete.Rsv.Rsv_2026.RootRec vRoot;
        // Decides whether the subdocument belongs to this document, which sets the context, the
        // cache and the recalculation used, and whether it may be saved.
        bool vThisDoc = (vDbDocID == fDoc.ID);
        if (vThisDoc) {
          // Read through this document's own context, with the write flag set, so that
          // SaveExistingSubDocIfChanged below can store the recalculated state.
          vRoot = fDocContext.ReadSubDoc(vRecordID, true) as Concrete.Rsv.Rsv_2026.RootRec;
          vRoot.CalculateAfterLoading(fDocContext.CalcCache);
        }
        else {
          vRoot = vDocInfo.DocContext.ReadSubDoc(vRecordID, false) as Concrete.Rsv.Rsv_2026.RootRec;
          vRoot.RecalcPastSums(vDocInfo.CalcCache);
        }

        CalcRec vRec;
        // In a correction, cancelling subdocuments are neither summed nor saved. Outside
        // corrections every subdocument counts.
        if (!fIsCorrection || !vRoot.IsCancelling) { //при корректировке для отмены нулевые строки не считаем

          //а) фиксированные взносы

          foreach (var vMainRec in vRoot.MainRecs) {
            vRec = fMainRecs3.GetValueDef(vMainRec.Code);
            if (vRec == null) {
              vRec = new CalcRec();
              vRec.Code = vMainRec.Code;
              fMainRecs3.Add(vRec.Code ?? "", vRec);
            }

            // Each partial sum is rounded to cents at every step, not only at the end. Example: 0
            // + 100.005 gives 100.00 under round-half-to-even, and a further 50 gives 150.00.
            vRec.Fees1 = RoundToCents(vRec.Fees1 + vMainRec.EfFees1);
            vRec.Fees2 = RoundToCents(vRec.Fees2 + vMainRec.EfFees2);
            vRec.Fees3 = RoundToCents(vRec.Fees3 + vMainRec.EfFees3);
            vRec.CivilFees1 = RoundToCents(vRec.CivilFees1 + vMainRec.EfCivilFees1);
            vRec.CivilFees2 = RoundToCents(vRec.CivilFees2 + vMainRec.EfCivilFees2);
            vRec.CivilFees3 = RoundToCents(vRec.CivilFees3 + vMainRec.EfCivilFees3);
            vRec.Base1 = RoundToCents(vRec.Base1 + vMainRec.EfBase1);
            vRec.Base2 = RoundToCents(vRec.Base2 + vMainRec.EfBase2);
            vRec.Base3 = RoundToCents(vRec.Base3 + vMainRec.EfBase3);
            vRec.CivilBase1 = RoundToCents(vRec.CivilBase1 + vMainRec.EfCivilBase1);
            vRec.CivilBase2 = RoundToCents(vRec.CivilBase2 + vMainRec.EfCivilBase2);
            vRec.CivilBase3 = RoundToCents(vRec.CivilBase3 + vMainRec.EfCivilBase3);
            vRec.Tax1 = RoundToCents(vRec.Tax1 + vMainRec.EfTax1);
            vRec.Tax2 = RoundToCents(vRec.Tax2 + vMainRec.EfTax2);
            vRec.Tax3 = RoundToCents(vRec.Tax3 + vMainRec.EfTax3);
          }

          //б) дополнительные тарифы

          foreach (var vAddRec in vRoot.AddRecs) {
            vRec = fAddRecs3.GetValueDef(vAddRec.Code);
            if (vRec == null) {
              vRec = new CalcRec();
              vRec.Code = vAddRec.Code;
              fAddRecs3.Add(vRec.Code ?? "", vRec);
            }

            // Additional rates use the plain Fees and Tax values, while main rates above use the
            // Ef-prefixed values.
            vRec.Fees1 = RoundToCents(vRec.Fees1 + vAddRec.Fees1);
            vRec.Fees2 = RoundToCents(vRec.Fees2 + vAddRec.Fees2);
            vRec.Fees3 = RoundToCents(vRec.Fees3 + vAddRec.Fees3);
            vRec.Tax1 = RoundToCents(vRec.Tax1 + vAddRec.Tax1);
            vRec.Tax2 = RoundToCents(vRec.Tax2 + vAddRec.Tax2);
            vRec.Tax3 = RoundToCents(vRec.Tax3 + vAddRec.Tax3);

            // Count1 to Count3 count subdocuments whose fees for that month column are strictly
            // positive. Zero or negative fees add to the sums but not to the counts.
            if (vAddRec.Fees1 > 0) {
              vRec.Count1 += 1;
            }

            if (vAddRec.Fees2 > 0) {
              vRec.Count2 += 1;
            }

            if (vAddRec.Fees3 > 0) {
              vRec.Count3 += 1;
            }
          }

          //в) сохраняем изменения в разделе 3 текущего документа
          if (vThisDoc) {
            // Saved only for this document. Subdocuments of other documents are read-only here.
            fDocContext.SaveExistingSubDocIfChanged(vRecordID, vRoot, false);
          }
        }
      }

      CheckForUserBreak();
    }
    

    /// <summary>
    /// Returns the cached DocInfo for aDocID or builds it. Building loads the document and its
    /// context, invalidates that context's cache before any subdocument is read from it, and
    /// collects year corrections for its stream and period. Each document is therefore loaded once
    /// per CollectSection3 call.
    /// </summary>
    private DocInfo GetDocInfo(Dictionary<Guid, DocInfo> aCache, Guid aDocID)
    {
      var vDocInfo = aCache.GetValueDef(aDocID);
      if (vDocInfo == null) {
        vDocInfo = new DocInfo();
        vDocInfo.DocID = aDocID;
        vDocInfo.Doc = DocSlot.LoadRecord(aDocID);
        vDocInfo.DocContext = PfrDocContextProvider.GetDocContext(vDocInfo.Doc);
        vDocInfo.DocContext.InvalidateCache();
        vDocInfo.YearDocCorrections = WcfDocQueries.CollectYearCorrections_Solo(vDocInfo.Doc.Stream.ID, vDocInfo.Doc.Period.ID, B2DocForms.Rsv.Type_Guid, false, false);
        aCache.Add(aDocID, vDocInfo);
      }
      return vDocInfo;
    }


    private void RecalcSection11()
    {
      var vNullZeroRow = fKpr.GetBool("010005900002", 0, 0);

      // When this flag cell on sheet 0 is set, nothing is recalculated. fRecs11 then stays null
      // and block 1 is not rewritten.
      if (vNullZeroRow) {
        return;
      }

      var vDicCurrent = CollectSection11(fKpr);
      Dictionary<string, CalcRec> vDicPrev;
      if (fPrevKpr != null) {
        vDicPrev = CollectSection11(fPrevKpr);
      }
      else {
        vDicPrev = new Dictionary<string, CalcRec>();
      }

      // Every code present in the previous report is activated and so is kept, even when no
      // section 3 data reaches it. A code missing from the current sheets is added empty.
      foreach (var vPrevRec in vDicPrev.Values) {
        var vCurrentRec = vDicCurrent.GetValueDef(vPrevRec.Code);

        if (vCurrentRec == null) {
          vCurrentRec = new CalcRec();
          vCurrentRec.Code = vPrevRec.Code;
          vCurrentRec.IsActivated = true;
          vDicCurrent.Add(vCurrentRec.Code, vCurrentRec);
        }
        else {
          vCurrentRec.IsActivated = true;
        }
      }

      foreach (var vCurrentRec in vDicCurrent.Values) {
        //Пользователь мог изменить и сами признаки нулевых строк, поэтому нулевые значения необходимо проставить везде
        vCurrentRec.ZeroLine11(30, true, true, true, true, true);
        vCurrentRec.ZeroLine11(40, true, true, true, true, true);
        vCurrentRec.ZeroLine11(45, true, true, false, false, false);
        vCurrentRec.ZeroLine11(50, true, true, true, true, true);
        vCurrentRec.ZeroLine11(51, true, true, true, true, true);
        vCurrentRec.ZeroLine11(60, true, true, true, true, true);
        vCurrentRec.ZeroLine11(61, true, true, true, true, true);
        vCurrentRec.ZeroLine11(62, true, true, true, true, true);
      }

      // Only non-MD main rates go to block 1. MD rates are routed into the OPS row of block 31 by
      // RecalcSection14.
      foreach (var vRecRaschet in (from x in fMainRecs3.Values where !PfrRatesDicts.IsMD(x.Code) select x)) {
        var vCodeList = RsvCalcCommon.ConvertMainRateToRateCode2026(vRecRaschet.Code, fDoc.Period.Year);
        if (vCodeList != null && vCodeList.Count != 0) {
          CalcRec vRecKpr = null;
          // The first candidate code already present wins. Example: candidates ["A","B"] with only
          // "B" on the sheets put the sums into "B". With neither present, a new row under "A" is
          // created.
          foreach (var vCode in vCodeList) {
            vRecKpr = vDicCurrent.GetValueDef(vCode);
            if (vRecKpr != null) {
              break;
            }
          }

          if (vRecKpr == null) {
            vRecKpr = new CalcRec();
            vRecKpr.Code = vCodeList[0];
            vRecKpr.IsActivated = false;
            vDicCurrent.Add(vRecKpr.Code, vRecKpr);
          }

          vRecKpr.IsActivated = true;

          vRecKpr.AddToLineRsv11(30, 0, 0, vRecRaschet.Fees1, vRecRaschet.Fees2, vRecRaschet.Fees3);
          vRecKpr.AddToLineRsv11(51, 0, 0, vRecRaschet.Base1, vRecRaschet.Base2, vRecRaschet.Base3);
          vRecKpr.AddToLineRsv11(61, 0, 0, vRecRaschet.Tax1, vRecRaschet.Tax2, vRecRaschet.Tax3);

          var vTariffInfo = PfrRatesDicts.GetMainTariff(vRecRaschet.Code, fDoc.Period.Year);
          if (vTariffInfo != null) {
            // The rate used for charges is the sum of the two parts from the tariff dictionary.
            // When several codes hit one row, the last one with tariff info sets it.
            vRecKpr.LowRate = vTariffInfo.EnsurPart + vTariffInfo.CumulPart;
            vRecKpr.OverRate = vTariffInfo.OverEnsurPart + vTariffInfo.OverCumulPart;
            vRecKpr.IsMainRateCalculated = true;
          }
        }
      }

      //ROUND
      var vRecsTemp = vDicCurrent;
      // Drops rows that came only from the current sheets and were neither in the previous report
      // nor reached by section 3 data.
      vDicCurrent = new Dictionary<string, CalcRec>();
      foreach (var vRec in vRecsTemp.Values) {
        if (vRec.IsActivated) {
          vDicCurrent.Add(vRec.Code, vRec);
        }
      }
      //END ROUND

      foreach (var vRec in vDicCurrent.Values) {
        var vRecPrev = vDicPrev.GetValueDef(vRec.Code);

        vRec.CalcTotalColumns11(30, vRecPrev);
        vRec.CalcTotalColumns11(45, vRecPrev);
        vRec.CalcTotalColumns11(51, vRecPrev);
        vRec.CalcTotalColumns11(52, vRecPrev);
        vRec.Value11[50, 3] = RoundToCents(vRec.Value11[51, 3].Denull() + vRec.Value11[52, 3].Denull());
        vRec.Value11[50, 4] = RoundToCents(vRec.Value11[51, 4].Denull() + vRec.Value11[52, 4].Denull());
        vRec.Value11[50, 5] = RoundToCents(vRec.Value11[51, 5].Denull() + vRec.Value11[52, 5].Denull());
        vRec.CalcTotalColumns11(50, vRecPrev);
        for (var i = 1; i <= 5; i++) {
          vRec.Value11[40, i] = RoundToCents(vRec.Value11[30, i].Denull() - vRec.Value11[50, i].Denull() - vRec.Value11[45, i].Denull());
        }
        vRec.CalcTotalColumns11(61, vRecPrev);

        decimal vChargeBefPrev = vRecPrev?.Value11[52, 1].Denull() ?? 0.0m;
        decimal vChargePrev = vRecPrev?.Value11[62, 1].Denull() ?? 0.0m;
        decimal vCharge3, vCharge4, vCharge5, vChargeAfterPrev, vCharge1;
        if (vRec.IsMainRateCalculated) {
          PfrUtils.CalculateMonthCharges(vRec.Value11[52, 3].Denull(), vRec.Value11[52, 4].Denull(), vRec.Value11[52, 5].Denull(), vChargeBefPrev, vRec.Value11[52, 1].Denull(),
            vRec.OverRate, out vCharge3, out vCharge4, out vCharge5, out vChargeAfterPrev, out vCharge1);
        }
        else {
          vCharge3 = 0.0m;
          vCharge4 = 0.0m;
          vCharge5 = 0.0m;
          vCharge1 = RoundToCents(vChargePrev);
        }
        vRec.Value11[62, 3] = vCharge3;
        vRec.Value11[62, 4] = vCharge4;
        vRec.Value11[62, 5] = vCharge5;
        vRec.Value11[62, 1] = vCharge1;
        for (var i = 1; i <= 5; i++) {
          vRec.Value11[60, i] = RoundToCents(vRec.Value11[61, i].Denull() + vRec.Value11[62, i].Denull());
        }

      }


      fRecs11 = vDicCurrent.Values.ToList();

      // Sheets are written in order of the code's integer value as returned by StableToInt.
      fRecs11 = fRecs11.OrderBy(x => x.Code.StableToInt(0)).ToList();

      fMainKprFeesCount = vDicCurrent.Count;
      // fOneMainRate is set only when exactly one code remains.
      if (fMainKprFeesCount == 1) {
        fOneMainRate = vDicCurrent.Values.First().Code;
      }
      else {
        fOneMainRate = null;
      }
    }


    /// <summary>
    /// Reads one record per sheet of block 1, keyed by the code cell. Sheets with an empty code are
    /// ignored, and for a repeated code only the first sheet is read. Every record starts inactive.
    /// </summary>
    private Dictionary<string, CalcRec> CollectSection11(IKprCellsStorage aCells)
    {
      var vRes = new Dictionary<string, CalcRec>();
      var vSheetsCount = aCells.GetSheetsCount(1);
      for (var vSheetIndex = 0; vSheetIndex < vSheetsCount; vSheetIndex++) {
        string vCode = aCells.GetString("010000100002", vSheetIndex, 0);
        if (vCode.NotNullOrEmpty()) {
          if (!vRes.ContainsKey(vCode)) {
            var vRec = new CalcRec();
            vRec.Code = vCode;
            vRec.IsActivated = false;
            vRec.ReadRsv_11(aCells, vSheetIndex);
            vRes.Add(vCode, vRec);
          }
        }
      }
      return vRes;
    }


    /// <summary>
    /// Rebuilds block 31 rows, keyed by code plus the Ops, Oss and Oms flags. All MD section 3 sums
    /// go into one chosen "01" OPS row. The other rows without OpsFlag are totalled against the
    /// previous report and get their 71/72 and 81/82 charge lines. Rows with OpsFlag other than the
    /// chosen one keep the values read from the sheets.
    /// </summary>
    private void RecalcSection14()
    {
      var vNullZeroRow = fKpr.GetBool("310005900002", 0, 0);

      // Same early exit as block 1: fRecs14 stays null and block 31 is not rewritten.
      if (vNullZeroRow) {
        return;
      }

      var vSectionCurrent = CollectSection14(fKpr);
      List<CalcRec> vSectionPrev;
      if (fPrevKpr != null) {
        vSectionPrev = CollectSection14(fPrevKpr);
      }
      else {
        vSectionPrev = new List<CalcRec>();
      }

      //При рассчете совмещенных форм у нас могут быть ситуации когда одни и те же тарифы попадаются дважды
      //Нам такое надо отсекать

      foreach (var vPrevRec in vSectionPrev) {
        if (vPrevRec.Code.NotNullOrEmpty()) {
          // A previous row matches only when the code, null treated as empty, and all three flags
          // agree. A match is activated, otherwise an empty copy with the same code and flags is
          // added.
          var vCurrentRec = vSectionCurrent.FirstOrDefault(x => x.Code.Denull() == vPrevRec.Code.Denull() && x.OpsFlag == vPrevRec.OpsFlag && x.OssFlag == vPrevRec.OssFlag && x.OmsFlag == vPrevRec.OmsFlag);
          if (vCurrentRec == null) {
            vCurrentRec = new CalcRec();
            vCurrentRec.Code = vPrevRec.Code;
            vCurrentRec.OpsFlagStr = vPrevRec.OpsFlagStr;
            vCurrentRec.OssFlagStr = vPrevRec.OssFlagStr;
            vCurrentRec.OmsFlagStr = vPrevRec.OmsFlagStr;
            vCurrentRec.IsActivated = true;
            vSectionCurrent.Add(vCurrentRec);
          }
          else {
            vCurrentRec.IsActivated = true;
          }
        }
      }

      // Проверяем, надо вставлять строчку с 01 дырокой
      bool vHasMDPers = fMainRecs3.Values.Any(x => PfrRatesDicts.IsMD(x.Code));

      // When section 3 holds any MD rate, a "01" row with OpsFlag must exist to receive those
      // sums, so one is added if absent.
      if (vHasMDPers) {
        // Надо проверять

        bool vFind = vSectionCurrent.Any(x => x.Code == "01" && x.OpsFlag);
        if (!vFind) {
          // Надо вставлять строчку
          var vRec = new CalcRec();
          vRec.Code = "01";
          vRec.OpsFlagStr = "1";
          vRec.OssFlagStr = null;
          vRec.OmsFlagStr = null;
          vRec.IsActivated = true;
          vSectionCurrent.Add(vRec);
        }
      }

      // Sorting happens before the OPS row is chosen, so each FirstOrDefault below picks the first
      // row in this order.
      vSectionCurrent.Sort((x, y) => (CompareItems14InSortOrder(x, y)));

      // Основная строчка ОПС
      CalcRec vOPSRec = null;

      // Preference order: an activated "01" row with only OpsFlag, then any activated "01" row
      // with OpsFlag. Only with MD data are inactive rows considered in the same order. Example:
      // activated rows "01"(Ops) and "01"(Ops,Oss) both exist, and the first is chosen.
      vOPSRec = vSectionCurrent.FirstOrDefault(x => x.IsActivated && x.Code == "01" && x.OpsFlag && !x.OssFlag && !x.OmsFlag);
      if (vOPSRec == null) {
        vOPSRec = vSectionCurrent.FirstOrDefault(x => x.IsActivated && x.Code == "01" && x.OpsFlag);
      }

      if (vHasMDPers) {
        if (vOPSRec == null) {
          vOPSRec = vSectionCurrent.FirstOrDefault(x => x.Code == "01" && x.OpsFlag && !x.OssFlag && !x.OmsFlag);
        }
        if (vOPSRec == null) {
          vOPSRec = vSectionCurrent.FirstOrDefault(x => x.Code == "01" && x.OpsFlag);
        }
      }

      // После выбранного нужно убиваем все пустые строчки ОПС
      var vSectionTemp = new List<CalcRec>();

      // Keeps the chosen OPS row, every activated row, and inactive rows other than "01" OPS rows.
      // Inactive "01" OPS rows that were not chosen are dropped.
      foreach (var vRec in vSectionCurrent) {

        if (object.ReferenceEquals(vRec, vOPSRec)) {
          vSectionTemp.Add(vRec);
          continue;
        }

        if (vRec.IsActivated) {
          vSectionTemp.Add(vRec);
          continue;
        }

        if (vRec.Code == "01" && vRec.OpsFlag) {
          continue;
        }

        vSectionTemp.Add(vRec);
      }

      vSectionCurrent = vSectionTemp;
      //ROUND
      if (vOPSRec != null) {
        // Only the chosen OPS row is zeroed and receives section 3 sums. Other rows keep their
        // sheet values as the base for totalling.
        vOPSRec.ZeroLine14(30, true, true, true, true, true);
        vOPSRec.ZeroLine14(40, true, true, true, true, true);
        vOPSRec.ZeroLine14(45, true, true, false, false, false);
        vOPSRec.ZeroLine14(50, true, true, true, true, true);
        vOPSRec.ZeroLine14(51, true, true, true, true, true);
        vOPSRec.ZeroLine14(60, true, true, true, true, true);
        vOPSRec.ZeroLine14(61, true, true, true, true, true);
        vOPSRec.ZeroLine14(62, true, true, true, true, true);

        // The same candidate-code check as block 1 gates each MD rate, but the sums always go into
        // the one OPS row.
        foreach (var vRecRaschet in (from x in fMainRecs3.Values where PfrRatesDicts.IsMD(x.Code) select x)) {
          var vCodeList = RsvCalcCommon.ConvertMainRateToRateCode2026(vRecRaschet.Code, fDoc.Period.Year);
          if (vCodeList != null && vCodeList.Count != 0) {
            vOPSRec.AddToLineRsv14(30, 0, 0, vRecRaschet.Fees1, vRecRaschet.Fees2, vRecRaschet.Fees3);
            vOPSRec.AddToLineRsv14(51, 0, 0, vRecRaschet.Base1, vRecRaschet.Base2, vRecRaschet.Base3);
            vOPSRec.AddToLineRsv14(61, 0, 0, vRecRaschet.Tax1, vRecRaschet.Tax2, vRecRaschet.Tax3);

            var vTariffInfo = PfrRatesDicts.GetMainTariff(vRecRaschet.Code, fDoc.Period.Year);
            if (vTariffInfo != null) {
              vOPSRec.LowRate = vTariffInfo.LowRate;
              vOPSRec.OverRate = vTariffInfo.OverRate;
              vOPSRec.FinalOpsRate = vTariffInfo.FinalOpsRate;
              vOPSRec.FinalOssRate = vTariffInfo.FinalOssRate;
              vOPSRec.FinalOmsRate = vTariffInfo.FinalOmsRate;
              vOPSRec.IsMainRateCalculated = true;
            }
          }
        }
      }

      foreach (var vRec in vSectionCurrent) {
        if (! vRec.IsMainRateCalculated) {

          // Rows still without a rate take it from the tariff code. Both values zero means no
          // rate, and the row's charges then carry over previous column 1 values instead of being
          // calculated.
          RsvCalcCommon.GetRsvRateValueByTariffCode2026(vRec.Code, fDoc.Period.Year, out decimal enSsTarifValue, out decimal enPensTarifValue);

          if (enSsTarifValue != 0m || enPensTarifValue != 0m) {

            vRec.LowRate = enSsTarifValue;
            vRec.OverRate = enPensTarifValue;
            vRec.FinalOpsRate = 1.0m;
            vRec.FinalOssRate = 1.0m;
            vRec.FinalOmsRate = 1.0m;
            vRec.IsMainRateCalculated = true;
          }
        }
      }

      //END ROUND

      if (vOPSRec != null) {
        // Looks first for a previous row with the same code and all flags, then falls back to the
        // same code and OpsFlag alone.
        var vPrevRec = vSectionPrev.FirstOrDefault(x => x.Code.Denull() == vOPSRec.Code.Denull() && x.OpsFlag == vOPSRec.OpsFlag && x.OssFlag == vOPSRec.OssFlag && x.OmsFlag == vOPSRec.OmsFlag);
        if (vPrevRec == null) {
          vPrevRec = vSectionPrev.FirstOrDefault(x => x.Code.Denull() == vOPSRec.Code.Denull() && x.OpsFlag == vOPSRec.OpsFlag);
        }
        vOPSRec.CalcTotalColumns14(30, vPrevRec);
        vOPSRec.CalcTotalColumns14(45, vPrevRec);
        vOPSRec.CalcTotalColumns14(51, vPrevRec);
        vOPSRec.CalcTotalColumns14(52, vPrevRec);
        vOPSRec.Value14[50, 3] = RoundToCents(vOPSRec.Value14[51, 3].Denull() + vOPSRec.Value14[52, 3].Denull());
        vOPSRec.Value14[50, 4] = RoundToCents(vOPSRec.Value14[51, 4].Denull() + vOPSRec.Value14[52, 4].Denull());
        vOPSRec.Value14[50, 5] = RoundToCents(vOPSRec.Value14[51, 5].Denull() + vOPSRec.Value14[52, 5].Denull());
        vOPSRec.CalcTotalColumns14(50, vPrevRec);
        for (var i = 1; i <= 5; i++) {
          vOPSRec.Value14[40, i] = RoundToCents(vOPSRec.Value14[30, i].Denull() - vOPSRec.Value14[50, i].Denull() - vOPSRec.Value14[45, i].Denull());
        }
        vOPSRec.CalcTotalColumns14(61, vPrevRec);

        decimal vChargeBefPrev = vPrevRec?.Value14[52, 1].Denull() ?? 0.0m;
        decimal vChargePrev = vPrevRec?.Value14[62, 1].Denull() ?? 0.0m;
        decimal vCharge3, vCharge4, vCharge5, vChargeAfterPrev, vCharge1;
        if (vOPSRec.IsMainRateCalculated) {
          PfrUtils.CalculateMonthChargesTwoply(vOPSRec.Value14[52, 3].Denull(), vOPSRec.Value14[52, 4].Denull(), vOPSRec.Value14[52, 5].Denull(), vChargeBefPrev,
            vOPSRec.Value14[52, 1].Denull(), vOPSRec.OverRate, vOPSRec.FinalOpsRate, out vCharge3, out vCharge4, out vCharge5, out vChargeAfterPrev, out vCharge1);
        }

        else {
          vCharge3 = 0.0m;
          vCharge4 = 0.0m;
          vCharge5 = 0.0m;
          vCharge1 = RoundToCents(vChargePrev);
        }
        vOPSRec.Value14[62, 3] = vCharge3;
        vOPSRec.Value14[62, 4] = vCharge4;
        vOPSRec.Value14[62, 5] = vCharge5;
        vOPSRec.Value14[62, 1] = vCharge1;
        for (var i = 1; i <= 5; i++) {
          vOPSRec.Value14[60, i] = RoundToCents(vOPSRec.Value14[61, i].Denull() + vOPSRec.Value14[62, i].Denull());
        }
      }

      foreach (var vRec in vSectionCurrent) {
        // Rows with OpsFlag other than the chosen OPS row are skipped here. Their previous row is
        // matched on code and all three flags, with no fallback.
        if (vRec != vOPSRec && !vRec.OpsFlag ) {
        
          var vPrevRec = vSectionPrev.FirstOrDefault(x => x.Code.Denull() == vRec.Code.Denull() && x.OpsFlag == vRec.OpsFlag && x.OssFlag == vRec.OssFlag && x.OmsFlag == vRec.OmsFlag);
          vRec.CalcTotalColumns14(30, vPrevRec);
          vRec.CalcTotalColumns14(45, vPrevRec);
          vRec.CalcTotalColumns14(51, vPrevRec);
          vRec.CalcTotalColumns14(52, vPrevRec);
          vRec.Value14[50, 3] = RoundToCents(vRec.Value14[51, 3].Denull() + vRec.Value14[52, 3].Denull());
          vRec.Value14[50, 4] = RoundToCents(vRec.Value14[51, 4].Denull() + vRec.Value14[52, 4].Denull());
          vRec.Value14[50, 5] = RoundToCents(vRec.Value14[51, 5].Denull() + vRec.Value14[52, 5].Denull());
          vRec.CalcTotalColumns14(50, vPrevRec);
          for (var i = 1; i <= 5; i++) {
            vRec.Value14[40, i] = RoundToCents(vRec.Value14[30, i].Denull() - vRec.Value14[50, i].Denull() - vRec.Value14[45, i].Denull());
          }
          vRec.CalcTotalColumns14(61, vPrevRec);

          //ОСС
          if (vRec.OssFlag) {

            decimal vChargeBefPrev1 = vPrevRec?.Value14[51, 1].Denull() ?? 0.0m;
            decimal vChargePrev1 = vPrevRec?.Value14[71, 1].Denull() ?? 0.0m;
            decimal vCharge3_1, vCharge4_1, vCharge5_1, vChargeAfterPrev1, vCharge1_1;
            if (vRec.IsMainRateCalculated) {
              PfrUtils.CalculateMonthChargesTwoply(vRec.Value14[51, 3].Denull(), vRec.Value14[51, 4].Denull(), vRec.Value14[51, 5].Denull(), vChargeBefPrev1,
                vRec.Value14[51, 1].Denull(), vRec.LowRate, 0.089m, out vCharge3_1, out vCharge4_1, out vCharge5_1, out vChargeAfterPrev1, out vCharge1_1);
            }
            else {
              vCharge3_1 = 0.0m;
              vCharge4_1 = 0.0m;
              vCharge5_1 = 0.0m;
              vCharge1_1 = RoundToCents(vChargePrev1);
            }
            vRec.Value14[71, 3] = vCharge3_1;
            vRec.Value14[71, 4] = vCharge4_1;
            vRec.Value14[71, 5] = vCharge5_1;
            vRec.Value14[71, 1] = vCharge1_1;


            decimal vChargeBefPrev2 = vPrevRec?.Value14[52, 1].Denull() ?? 0.0m;
            decimal vChargePrev2 = vPrevRec?.Value14[72, 1].Denull() ?? 0.0m;
            decimal vCharge3_2, vCharge4_2, vCharge5_2, vChargeAfterPrev2, vCharge1_2;
            if (vRec.IsMainRateCalculated) {
              PfrUtils.CalculateMonthChargesTwoply(vRec.Value14[52, 3].Denull(), vRec.Value14[52, 4].Denull(), vRec.Value14[52, 5].Denull(), vChargeBefPrev2,
                vRec.Value14[52, 1].Denull(), vRec.OverRate, 0.089m, out vCharge3_2, out vCharge4_2, out vCharge5_2, out vChargeAfterPrev2, out vCharge1_2);
            }
            else {
              vCharge3_2 = 0.0m;
              vCharge4_2 = 0.0m;
              vCharge5_2 = 0.0m;
              vCharge1_2 = RoundToCents(vChargePrev2);
            }
            vRec.Value14[72, 3] = vCharge3_2;
            vRec.Value14[72, 4] = vCharge4_2;
            vRec.Value14[72, 5] = vCharge5_2;
            vRec.Value14[72, 1] = vCharge1_2;

          }
          else {
            // Without OssFlag the month columns of 71 and 72 are zero, and only their totals are
            // carried from the previous row.
            vRec.Value14[71, 3] = 0.0m;
            vRec.Value14[71, 4] = 0.0m;
            vRec.Value14[71, 5] = 0.0m;
            vRec.CalcTotalColumns14(71, vPrevRec);
            vRec.Value14[72, 3] = 0.0m;
            vRec.Value14[72, 4] = 0.0m;
            vRec.Value14[72, 5] = 0.0m;
            vRec.CalcTotalColumns14(72, vPrevRec);
          }

          for (var i = 1; i <= 5; i++) {
            vRec.Value14[70, i] = RoundToCents(vRec.Value14[71, i].Denull() + vRec.Value14[72, i].Denull());
          }

          //ОМС
          if (vRec.OmsFlag) {

            decimal vChargeBefPrev1 = vPrevRec?.Value14[51, 1].Denull() ?? 0.0m;
            decimal vChargePrev1 = vPrevRec?.Value14[81, 1].Denull() ?? 0.0m;
            decimal vCharge3_1, vCharge4_1, vCharge5_1, vChargeAfterPrev1, vCharge1_1;
            if (vRec.IsMainRateCalculated) {
              PfrUtils.CalculateMonthChargesTwoply(vRec.Value14[51, 3].Denull(), vRec.Value14[51, 4].Denull(), vRec.Value14[51, 5].Denull(), vChargeBefPrev1,
                vRec.Value14[51, 1].Denull(), vRec.LowRate, 0.183m, out vCharge3_1, out vCharge4_1, out vCharge5_1, out vChargeAfterPrev1, out vCharge1_1);
            }
            else {
              vCharge3_1 = 0.0m;
              vCharge4_1 = 0.0m;
              vCharge5_1 = 0.0m;
              vCharge1_1 = RoundToCents(vChargePrev1);
            }
            vRec.Value14[81, 3] = vCharge3_1;
            vRec.Value14[81, 4] = vCharge4_1;
            vRec.Value14[81, 5] = vCharge5_1;
            vRec.Value14[81, 1] = vCharge1_1;

            decimal vChargeBefPrev2 = vPrevRec?.Value14[52, 1].Denull() ?? 0.0m;
            decimal vChargePrev2 = vPrevRec?.Value14[82, 1].Denull() ?? 0.0m;
            decimal vCharge3_2, vCharge4_2, vCharge5_2, vChargeAfterPrev2, vCharge1_2;
            if (vRec.IsMainRateCalculated) {
              PfrUtils.CalculateMonthChargesTwoply(vRec.Value14[52, 3].Denull(), vRec.Value14[52, 4].Denull(), vRec.Value14[52, 5].Denull(), vChargeBefPrev2,
                vRec.Value14[52, 1].Denull(), vRec.OverRate, 0.183m, out vCharge3_2, out vCharge4_2, out vCharge5_2, out vChargeAfterPrev2, out vCharge1_2);
            }
            else {
              vCharge3_2 = 0.0m;
              vCharge4_2 = 0.0m;
              vCharge5_2 = 0.0m;
              vCharge1_2 = RoundToCents(vChargePrev2);
            }
            vRec.Value14[82, 3] = vCharge3_2;
            vRec.Value14[82, 4] = vCharge4_2;
            vRec.Value14[82, 5] = vCharge5_2;
            vRec.Value14[82, 1] = vCharge1_2;

          }
          else {
            vRec.Value14[81, 3] = 0.0m;
            vRec.Value14[81, 4] = 0.0m;
            vRec.Value14[81, 5] = 0.0m;
            vRec.CalcTotalColumns14(81, vPrevRec);
            vRec.Value14[82, 3] = 0.0m;
            vRec.Value14[82, 4] = 0.0m;
            vRec.Value14[82, 5] = 0.0m;
            vRec.CalcTotalColumns14(82, vPrevRec);
          }

          for (var i = 1; i <= 5; i++) {
            vRec.Value14[80, i] = RoundToCents(vRec.Value14[81, i].Denull() + vRec.Value14[82, i].Denull());
          }
        }
      }

      fRecs14 = vSectionCurrent;
    }


    /// <summary>
    /// Reads every sheet of block 31 and keeps a record when it has a code or any of the three
    /// flags. Unlike block 1, repeated codes are all kept.
    /// </summary>
    private List<CalcRec> CollectSection14(IKprCellsStorage aCells)
    {
      var vRes = new List<CalcRec>();
      var vSheetsCount = aCells.GetSheetsCount(31);
      for (var vSheetIndex = 0; vSheetIndex < vSheetsCount; vSheetIndex++) {
        var vRec = new CalcRec();
        vRec.IsActivated = false;
        vRec.ReadRsv_14(aCells, vSheetIndex);

        if (vRec.Code.NotNullOrEmpty() || vRec.OpsFlag || vRec.OssFlag || vRec.OmsFlag) {
          vRes.Add(vRec);
        }
      }
      return vRes;
    }

    /// <summary>
    /// Orders by code, treating empty or whitespace codes as "zz", then by OpsFlag, OssFlag and
    /// OmsFlag in turn to break ties.
    /// </summary>
    private static Int32 CompareItems14InSortOrder(CalcRec aItem1, CalcRec aItem2)
    {
      return aItem1.Code.CaseNullOrWhiteSpace("zz").Compare(aItem2.Code.CaseNullOrWhiteSpace("zz"), false)
        .ThenCompare(aItem1.OpsFlag, aItem2.OpsFlag, true)
        .ThenCompare(aItem1.OssFlag, aItem2.OssFlag, true)
        .ThenCompare(aItem1.OmsFlag, aItem2.OmsFlag, true);
    }

    /// <summary>
    /// Rebuilds block 4 rows from the previous report's rows and the additional rates of section 3.
    /// It has no zero-row early exit, so fRecs19 is always set. Rows are located by reason and
    /// class code through FindIn19, so several additional rates can add into one row.
    /// </summary>
    private void RecalcSection19()
    {
      var vSectionCurrent = CollectSection19(fKpr);
      List<CalcRec> vSectionPrev;
      if (fPrevKpr != null) {
        vSectionPrev = CollectSection19(fPrevKpr);
      }
      else {
        vSectionPrev = new List<CalcRec>();
      }

      // Вставляем пришедшие из прошлого документа коды
      if (fPrevKpr != null) {
        foreach (var vRec in vSectionPrev) {
          if (IsGoodCodes19(vRec.ReasonCode, vRec.ClassCode)) {

            var vNewRec = FindIn19(vSectionCurrent, vRec.ReasonCode, vRec.ClassCode);
            if (vNewRec != null) {
              vNewRec.IsActivated = true;
            }
            else {
              vNewRec = new CalcRec() {
                Tariff19Code = vRec.Tariff19Code,
                ReasonCode = vRec.ReasonCode,
                ClassCode = vRec.ClassCode,
                AddRate = vRec.AddRate
              };
              vNewRec.IsActivated = true;
              vSectionCurrent.Add(vNewRec);
            }
          }
        }
      }

      //ROUND
      foreach (var vRec in vSectionCurrent) {
        vRec.ZeroLine19(10, false, false, true, true, true);
        vRec.ZeroLine19(20, true, true, true, true, true);
        vRec.ZeroLine19(30, true, true, false, false, false);
        vRec.ZeroLine19(40, true, true, true, true, true);
        vRec.ZeroLine19(50, true, true, true, true, true);
      }

      // Also writes AddRate back into the fAddRecs3 entry when the tariff is found.
      foreach (var vRecRaschet in fAddRecs3.Values) {
        var vTariffInfo = PfrRatesDicts.GetAddTariff(vRecRaschet.Code, fDoc.Period.Year);
        if (vTariffInfo != null) {
          vRecRaschet.AddRate = vTariffInfo.Rate;
        }

        string vClassCode;
        string vReasonCode;
        vClassCode = null;
        vReasonCode = null;
        // Section 3 codes that do not map to a reason and class pair are not carried into block 4.
        if (RsvCalcCommon.GetReasonAndClassFor322Code(vRecRaschet.Code, out vReasonCode, out vClassCode)) {
          var vRecKpr = FindIn19(vSectionCurrent, vReasonCode, vClassCode);

          if (vRecKpr == null) {
            // A new row takes fOneMainRate as its tariff code, which is null unless block 1 ended
            // with exactly one code. AddRate falls back to the dictionary rate when the tariff
            // lookup gave none.
            vRecKpr = new CalcRec() {
              ClassCode = vClassCode,
              ReasonCode = vReasonCode,
              Tariff19Code = fOneMainRate,
              AddRate = vRecRaschet.AddRate > 0 ? vRecRaschet.AddRate : PfrRatesDicts.GetAddTariffRate(vRecRaschet.Code, fDoc.Period.Year)
            };
            vSectionCurrent.Add(vRecKpr);
          }

          vRecKpr.IsActivated = true;

          vRecKpr.AddToLineRsv19(10, 0, 0, vRecRaschet.Count1, vRecRaschet.Count2, vRecRaschet.Count3);
          vRecKpr.AddToLineRsv19(40, 0, 0, vRecRaschet.Fees1, vRecRaschet.Fees2, vRecRaschet.Fees3);
          vRecKpr.AddToLineRsv19(50, 0, 0, vRecRaschet.Tax1, vRecRaschet.Tax2, vRecRaschet.Tax3);
        }
      }

      //ROUND

      vSectionCurrent = vSectionCurrent.Where(x => x.IsActivated).ToList();

      //END ROUND

      foreach (var vRec in vSectionCurrent) {
        // For valid codes the tariff code is replaced by the one derived from reason and class,
        // when that is not empty.
        if (IsGoodCodes19(vRec.ReasonCode, vRec.ClassCode)) {
          var vACode = RsvCalcCommon.Get322TariffCodeByReasonAndClass(vRec.ReasonCode, vRec.ClassCode);
          if (vACode.NotNullOrEmpty()) {
            vRec.Tariff19Code = vACode;
          }
        }

        CalcRec vPrevRec = null;
        if (IsGoodCodes19(vRec.ReasonCode, vRec.ClassCode)) {
          vPrevRec = FindIn19(vSectionPrev, vRec.ReasonCode, vRec.ClassCode);
        }

        vRec.CalcTotalColumns19(30, vPrevRec);
        vRec.CalcTotalColumns19(40, vPrevRec);
        for (var i = 1; i <= 5; i++) {
          vRec.Value19[20, i] = RoundToCents(vRec.Value19[40, i].Denull() + vRec.Value19[30, i].Denull());
        }
        vRec.CalcTotalColumns19(50, vPrevRec);
      }

      fRecs19 = vSectionCurrent;
     
      // Sheets are written in order of Tariff19Code's integer value.
      fRecs19 = fRecs19.OrderBy(x => x.Tariff19Code.StableToInt(0)).ToList();
    }


    /// <summary>
    /// Reads non-empty sheets of block 4 and keeps only rows that pass IsGoodCodes19. Rows with
    /// other codes are not collected and so are absent when block 4 is rewritten.
    /// </summary>
    private List<CalcRec> CollectSection19(IKprCellsStorage aCells)
    {
      var vRes = new List<CalcRec>();
      var vSheetsCount = aCells.GetSheetsCount(4);
      for (var vSheetIndex = 0; vSheetIndex < vSheetsCount; vSheetIndex++) {
        if (!aCells.IsSheetEmpty(4, vSheetIndex)) {
          var vRec = new CalcRec();
          vRec.IsActivated = false;
          vRec.ReadRsv_19(aCells, vSheetIndex);

          if (IsGoodCodes19(vRec.ReasonCode, vRec.ClassCode)) {
            vRes.Add(vRec);
          }
        }
      }
      return vRes;
    }


    /// <summary>
    /// Returns the first row that matches, or null. For reason "1" or "2", or class "*", only the
    /// reason code is compared. Otherwise reason and class must both match, with a null class
    /// treated as empty. Example: reason "3", class "A" matches only a row with reason "3" and
    /// class "A".
    /// </summary>
    private CalcRec FindIn19(List<CalcRec> aList, string aReasonCode, string aClassCode)
    {
      if (aReasonCode == "1" || aReasonCode == "2" || aClassCode == "*") {
        foreach (var vRec in aList) {
          if (vRec.ReasonCode == aReasonCode) {
            return vRec;
          }
        }
      }
      else if (aReasonCode == "3" || aReasonCode == "4") {
        aClassCode = aClassCode.Denull();
        foreach (var vRec in aList) {
          if (vRec.ReasonCode == aReasonCode && vRec.ClassCode.Denull() == aClassCode) {
            return vRec;
          }
        }
      }
      else {
        aClassCode = aClassCode.Denull();
        foreach (var vRec in aList) {
          if (vRec.ReasonCode == aReasonCode && vRec.ClassCode.Denull() == aClassCode) {
            return vRec;
          }
        }
      }
      return null;
    }


    /// <summary>
    /// Reasons "1" and "2" are valid on their own. Reasons "3" and "4" need a non-empty class code.
    /// Every other reason, including null or empty, is invalid.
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


    /// <summary>
    /// For each result list that is not null, it clears its block and writes the first record to
    /// sheet 0 and each further record to a sheet returned by AddSheet. Example: three records use
    /// sheet 0 plus two added sheets. An empty list leaves its block cleared with nothing written.
    /// </summary>
    private void WriteCalculatedKprSections()
    {
      var vKpr = StdReportDirectStorage.CreateFromReportID(this.fReportID);

      if (fRecs11 != null) {
        vKpr.ClearSheetsBlock(1);

        var vNeedZeroSheet = true;
        foreach (var vRec in fRecs11) {
          int vSheetIndex;
          if (vNeedZeroSheet) {
            vSheetIndex = 0;
            vNeedZeroSheet = false;
          }
          else {
            vSheetIndex = vKpr.AddSheet(1);
          }
          vRec.WriteRsv_11(vKpr, vSheetIndex);
        }
      }

      if (fRecs14 != null) {
        vKpr.ClearSheetsBlock(31);

        var vNeedZeroSheet = true;
        foreach (var vRec in fRecs14) {
          int vSheetIndex;
          if (vNeedZeroSheet) {
            vSheetIndex = 0;
            vNeedZeroSheet = false;
          }
          else {
            vSheetIndex = vKpr.AddSheet(31);
          }
          vRec.WriteRsv_14(vKpr, vSheetIndex);
        }
      }

      if (fRecs19 != null) {
        vKpr.ClearSheetsBlock(4);

        var vNeedZeroSheet = true;
        foreach (var vRec in fRecs19) {
          int vSheetIndex;
          if (vNeedZeroSheet) {
            vSheetIndex = 0;
            vNeedZeroSheet = false;
          }
          else {
            vSheetIndex = vKpr.AddSheet(4);
          }
          vRec.WriteRsv_19(vKpr, vSheetIndex);
        }
      }
    }


    private static decimal RoundToCents(decimal aValue)
    {
      // Math.Round on a decimal rounds half to even by default: 2.345 becomes 2.34, and 2.355
      // becomes 2.36.
      return Math.Round(aValue, 2);
    }
  }
}
