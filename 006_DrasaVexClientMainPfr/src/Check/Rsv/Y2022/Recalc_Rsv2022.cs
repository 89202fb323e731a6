/*
 * Recalculates three sheet blocks of the 2022 report (blocks 1, 2 and 4) and then runs the
 * standard recalculation. It first sums every person's subdocument into per-code totals, then
 * merges those totals with the rows already on the sheets and with the previous quarter's report.
 * DoRecalc drives everything, and its methods share state through fields, so the order matters.
 * CollectSection3 must fill fMainRecs3 and fAddRecs3 first. RecalcSection112 then sets
 * fOneMainRate, which RecalcSection131 and RecalcSection132 read. WriteCalculatedKprSections runs
 * last and writes only the lists those methods produced.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr;
using DrasaVex.Client.Main.Pfr.Check.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Queries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2022
{
  /// <summary>
  /// Runs the full recalculation only when every subdocument is linked to the employee directory;
  /// otherwise the user chooses between a shortened run and stopping.
  /// </summary>
  internal class Recalc_Rsv2022: PfrRecalcBase
  {
    /// <summary>
    /// Result of CheckForNonLinkedSubdocs. Stop ends the run before the standard recalculation.
    /// Short skips collecting subdocuments and the three block recalculations. Full does both.
    /// </summary>
    private enum EnCalcWay
    {
      Stop,
      Full,
      Short,
    }

    /// <summary>
    /// Per-document cache entry used by CollectSection3 when a subdocument belongs to another
    /// document. Each entry has its own calc cache, which is passed to RecalcPastSums for that
    /// document's records.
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
    /// Set only on the Full path by LoadCurrentKpr; RecalcSection112, RecalcSection131 and
    /// RecalcSection132 read it without a null check.
    /// </summary>
    private IKprCellsStorage fKpr = null;

    /// <summary>
    /// Previous quarter's actual document and its read-only cells. Both stay null for any period
    /// other than Quartal2, Quartal3 or Quartal4, or when no such document exists; the recalc
    /// methods then use empty previous collections.
    /// </summary>
    private DocSlot fPrevDoc = null;
    private IKprCellsStorage fPrevKpr = null;

    /// <summary>
    /// Both are set at the end of RecalcSection112 from the activated block 1 rows. fOneMainRate
    /// holds the code of the single row only when exactly one row exists; otherwise it is null.
    /// </summary>
    private int fMainKprFeesCount = 0;
    private string fOneMainRate = null;

    /// <summary>
    /// Read once per run; it decides whether subdocuments flagged as cancelling are left out of the
    /// totals.
    /// </summary>
    private bool fIsCorrection = false;

    /// <summary>
    /// Totals across all persons, keyed by record code; a null code is stored under the empty
    /// string. Both are cleared at the start of each CollectSection3 call.
    /// </summary>
    private Dictionary<string, CalcRec> fMainRecs3 = new Dictionary<string, CalcRec>();
    private Dictionary<string, CalcRec> fAddRecs3 = new Dictionary<string, CalcRec>();

    /// <summary>
    /// Stay null until the matching Recalc method finishes; WriteCalculatedKprSections skips a null
    /// list and leaves that block untouched.
    /// </summary>
    private List<CalcRec> fRecs112 = null;
    private List<CalcRec> fRecs131 = null;
    private List<CalcRec> fRecs132 = null;

    protected override void DoRecalc()
    {
      fProgress.StopEnabled = true;
      fProgress.Position = 0;

      CheckForUserBreak();

      fIsCorrection = fDoc.IsCorrection();

      EnCalcWay theCalcWay = CheckForNonLinkedSubdocs();
      switch(theCalcWay)
      {
        // Marks the run as aborted and returns before StdRecalcDocument, so nothing in the
        // document is recalculated.
        case EnCalcWay.Stop:
          fAbortedByUser = true;
          fProgress.Position = 1;
          return;
        // Blocks 1, 2 and 4 keep whatever is already in the cells; only the manual-override check
        // and the standard recalculation at the end are run.
        case EnCalcWay.Short:
          CheckForManualOverrideInStdRecalc();
          break;
        default:
          CheckForManualOverrideInStdRecalc();
          LoadCurrentKpr();
          LoadPrevKpr();

          fProgress.Position = 0.05;
          CheckForUserBreak();

          // The collection, usually the longest step, runs in a sub-progress block placed between
          // positions 0.05 and 0.85 of the outer bar.
          fProgress.ExecuteProjected(
            (aProgress) =>
            {
              aProgress.StopEnabled = true;
              CollectSection3(aProgress);
            },
            0.05, 0.85, ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption);

          // RecalcSection112 must run first because it sets fOneMainRate, which the other two use
          // as the tariff code for the rows they create.
          RecalcSection112();
          RecalcSection131();
          RecalcSection132();

          fProgress.Position = 0.9;
          CheckForUserBreak();
          // The cells are written through InvokeInMainThread; RefreshDataInDocument comes after
          // the write so it works on the written values.
          fProgress.InvokeInMainThread(() => { WriteCalculatedKprSections(); });
          RefreshDataInDocument();
          break;
      }

      fProgress.Position = 0.95;
      CheckForUserBreak();
      StdRecalcDocument();

      fProgress.Position = 1;
    }

    /// <summary>
    /// Counts the RsvData2022 subdocuments in the "main" volume that have no employee link. For
    /// example, if 3 of 120 are unlinked, the message shows both numbers. No is the default button:
    /// Yes gives Short, No gives Stop, and zero unlinked gives Full without asking.
    /// </summary>
    private EnCalcWay CheckForNonLinkedSubdocs()
    {
      var theState = WcfPfrDocQueries.GetNonLinkedSubdocsStatistics_Solo(fDocContext.DbName, fDocContext.FindVolumeByCode("main"),
        new List<PfrSubDocType>() { PfrSubDocType.RsvData2022 });
      if(theState.NonLinked > 0)
      {
        string theMsg = $"В Разделе 3 имеются сведения, не привязанные к справочнику сотрудников ({theState.NonLinked} из {theState.Total} не привязано к справочнику).\r\n\r\n" +
          "Корректный расчет разделов 3, 1.1, 1.2, 1.3 невозможен и проводиться не будет. Имеется возможность рассчитать другие разделы, если в этом есть необходимость.\r\n\r\n" +
          "Провести расчет разделов 1-2, кроме 1.1, 1.2, 1.3? (Не рекомендуется.)";
        if(OiDialogs.YesNoMsgBox(theMsg, cStdTitle, MessageBoxDefaultButton.Button2))
        {
          return EnCalcWay.Short;
        }
        return EnCalcWay.Stop;
      }
      return EnCalcWay.Full;
    }

    private void LoadCurrentKpr()
    {
      fKpr = StdReportStorage.CreateFromReportID(fReportID, fDoc.DocForm.FormNum, true);
    }

    /// <summary>
    /// Finds the report one quarter back in the same stream and year: Quartal4 looks at Quartal3,
    /// Quartal3 at Quartal2, and Quartal2 at Quartal1. If the period or the actual document is
    /// missing, both fields stay null.
    /// </summary>
    private void LoadPrevKpr()
    {
      // Reset first so values from an earlier run cannot survive an early return.
      fPrevDoc = null;
      fPrevKpr = null;

      B2WMonth theSearchPeriodMonth = B2WMonth.None;
      switch(fDoc.Period.Month)
      {
        case B2WMonth.Quartal4:
          theSearchPeriodMonth = B2WMonth.Quartal3;
          break;
        case B2WMonth.Quartal3:
          theSearchPeriodMonth = B2WMonth.Quartal2;
          break;
        case B2WMonth.Quartal2:
          theSearchPeriodMonth = B2WMonth.Quartal1;
          break;
        default:
          return;
      }

      Guid? thePeriodID = WcfPeriodQueries.FindPeriodByYearAndB2WMonth_Solo(fDoc.Period.Year, theSearchPeriodMonth);
      if(thePeriodID == null)
      {
        return;
      }

      Guid? theDocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, thePeriodID.Value, B2DocForms.Rsv.Type_Guid);
      if(theDocID == null)
      {
        return;
      }

      fPrevDoc = DocSlot.LoadRecord(theDocID.Value);
      fPrevKpr = RoCellsStorage.LoadFromDoc(fPrevDoc);
    }

    /// <summary>
    /// Walks every actual subdocument row returned for the document, skipping any type other than
    /// RsvData2022. A row may belong to another document, because DocID is compared with fDoc.ID.
    /// For each root record, the main records are summed by code into fMainRecs3 and the additional
    /// records into fAddRecs3, covering the three numbered fee, base, civil-base and tax fields.
    /// </summary>
    private void CollectSection3(IProgressBlock aProgress)
    {
      fMainRecs3.Clear();
      fAddRecs3.Clear();

      Dictionary<Guid, DocInfo> aCache = new Dictionary<Guid, DocInfo>();

      var theData = WcfPfrFormQueries.Rsv2022_GetRsvAllActualSubDocs_Solo(fDoc.ID, false);
      var theColId = theData.FindColumn("ID");
      var colPersID = theData.FindColumn("PersonID");
      var colSubType = theData.FindColumn("SubdocType");
      var colDocGuid = theData.FindColumn("DocID");
      var colDbName = theData.FindColumn("DbNum");

      foreach(var theRow in ProgressManager.IterateWithProgress(theData.Rows, aProgress))
      {
        long aRecID = theRow.GetInt64(theColId);
        Guid? aPersID = theRow.GetNuGuid(colPersID);
        PfrSubDocType aSubdocType = (PfrSubDocType)theRow.GetInt32(colSubType);
        Guid aDocID = theRow.GetGuid(colDocGuid);
        string aDBNum = theRow.GetString(colDbName);

        if(aSubdocType != PfrSubDocType.RsvData2022)
        {
          continue;
        }

        DocInfo theDocInfo = GetDocInfo(aCache, aDocID);
        RootRec theRootRec = null;
        // A record of the current document is read through the live context and totalled with
        // CalculateAfterLoading. A record of another document is read through its cached context
        // and recalculated with RecalcPastSums against that document's own cache.
        bool isCurrDoc = aDocID == fDoc.ID;
        if(isCurrDoc)
        {
          theRootRec = fDocContext.ReadSubDoc(aRecID, true) as RootRec;
          theRootRec.CalculateAfterLoading(fDocContext.CalcCache);  // Чтобы нарастили итоговые суммы (MainData и RateData)
        }
        else
        {
          theRootRec = theDocInfo.DocContext.ReadSubDoc(aRecID, false) as RootRec;
          theRootRec.RecalcPastSums(theDocInfo.CalcCache);
        }

        CalcRec theRec = null;

        // The same condition also guards the save at the end, so a cancelling subdocument of the
        // current document is not saved back even if loading recalculated it.
        if(!fIsCorrection || !theRootRec.IsCancelling)  // Признак "Сведения отменяются" учитывается только если документ является "Оригинал/Корректировка". (#48066)
        {
          foreach(var theMainRec in theRootRec.MainRecs)
          {
            theRec = fMainRecs3.GetValueDef(theMainRec.Code);
            if(theRec == null)
            {
              theRec = new CalcRec();
              theRec.Code = theMainRec.Code;
              fMainRecs3.Add(theRec.Code ?? "", theRec);
            }
            // Every addition is rounded at once with banker's rounding, so the result depends on
            // the order of addition. For example, 10.00 plus 0.125 gives 10.125, which becomes
            // 10.12.
            theRec.Fees1 = RoundToCents(theRec.Fees1 + theMainRec.Fees1);
            theRec.Fees2 = RoundToCents(theRec.Fees2 + theMainRec.Fees2);
            theRec.Fees3 = RoundToCents(theRec.Fees3 + theMainRec.Fees3);

            theRec.Base1 = RoundToCents(theRec.Base1 + theMainRec.Base1);
            theRec.Base2 = RoundToCents(theRec.Base2 + theMainRec.Base2);
            theRec.Base3 = RoundToCents(theRec.Base3 + theMainRec.Base3);

            theRec.Civil1 = RoundToCents(theRec.Civil1 + theMainRec.CivilBase1);
            theRec.Civil2 = RoundToCents(theRec.Civil2 + theMainRec.CivilBase2);
            theRec.Civil3 = RoundToCents(theRec.Civil3 + theMainRec.CivilBase3);

            theRec.Tax1 = RoundToCents(theRec.Tax1 + theMainRec.Tax1);
            theRec.Tax2 = RoundToCents(theRec.Tax2 + theMainRec.Tax2);
            theRec.Tax3 = RoundToCents(theRec.Tax3 + theMainRec.Tax3);
          }

          foreach(var theAddRec in theRootRec.AddRecs)
          {
            theRec = fAddRecs3.GetValueDef(theAddRec.Code);
            if(theRec == null)
            {
              theRec = new CalcRec();
              theRec.Code = theAddRec.Code;
              fAddRecs3.Add(theRec.Code ?? "", theRec);
            }
            theRec.Fees1 = RoundToCents(theRec.Fees1 + theAddRec.Fees1);
            theRec.Fees2 = RoundToCents(theRec.Fees2 + theAddRec.Fees2);
            theRec.Fees3 = RoundToCents(theRec.Fees3 + theAddRec.Fees3);

            theRec.Tax1 = RoundToCents(theRec.Tax1 + theAddRec.Tax1);
            theRec.Tax2 = RoundToCents(theRec.Tax2 + theAddRec.Tax2);
            theRec.Tax3 = RoundToCents(theRec.Tax3 + theAddRec.Tax3);

            // Count1 to Count3 count the additional records whose fee for that part is above zero.
            // For example, three persons with Fees2 of 100, 0 and 50 raise Count2 by 2; zero or
            // negative fees are not counted.
            if(theAddRec.Fees1 > 0)
            {
              theRec.Count1++;
            }
            if(theAddRec.Fees2 > 0)
            {
              theRec.Count2++;
            }
            if(theAddRec.Fees3 > 0)
            {
              theRec.Count3++;
            }
          }  // foreach(var theAddRec in theRootRec.AddRecs)

          if(isCurrDoc)
          {
            // Only the current document's subdocuments are written back, and only when they
            // changed; the other documents are only read here.
            fDocContext.SaveExistingSubDocIfChanged(aRecID, theRootRec, false);
          }
        }
      }

      CheckForUserBreak();
    }

    /// <summary>
    /// Creates the cache entry the first time a DocID is seen: it loads the document, gets its
    /// context, invalidates that context's cache and collects its year corrections. Later rows of
    /// the same document reuse the entry. The cache lives only for one CollectSection3 call.
    /// </summary>
    private DocInfo GetDocInfo(Dictionary<Guid, DocInfo> aCache, Guid aDocID)
    {
      var theRec = aCache.GetValueDef(aDocID);
      if(theRec == null)
      {
        theRec = new DocInfo();

        theRec.DocID = aDocID;
        theRec.Doc = DocSlot.LoadRecord(aDocID);
        theRec.DocContext = PfrDocContextProvider.GetDocContext(theRec.Doc);
        theRec.DocContext.InvalidateCache();

        theRec.YearDocCorrections = WcfDocQueries.CollectYearCorrections_Solo(theRec.Doc.Stream.ID, theRec.Doc.Period.ID, B2DocForms.Rsv.Type_Guid, false, false);

        aCache.Add(aDocID, theRec);
      }
      return theRec;
    }

    /// <summary>
    /// Rebuilds block 1 (lines of Value11 and Value12) row by row, one row per rate code. If the
    /// flag cell is set, it returns at once, so fRecs112 stays null and fOneMainRate and
    /// fMainKprFeesCount keep their previous values.
    /// </summary>
    private void RecalcSection112()
    {
      var kpr = fKpr;
      Dictionary<string, CalcRec> aRecs = null;
      Dictionary<string, CalcRec> aPrevRecs = null;
      if(kpr.GetBool("010005900002", 0, 0))  // Среднесписочную численность -> Не заполнять (флаг)
      {
        return;
      }

      aRecs = CollectSection11(kpr);

      if(fPrevKpr != null)
      {
        aPrevRecs = CollectSection11(fPrevKpr);
      }
      else
      {
        aPrevRecs = new Dictionary<string, CalcRec>();
      }

      // Добавляем из прошлого РСВ строки с вычетами, выплатами, сведениями...
      CalcRec theRec;
      // Every row that existed in the previous report is kept and activated, even with no new
      // data; a missing one is added empty under the same code.
      foreach(var theOldRec in aPrevRecs.Values)
      {
        theRec = aRecs.GetValueDef(theOldRec.Code);
        if(theRec == null)
        {
          theRec = new CalcRec();
          theRec.Code = theOldRec.Code;
          theRec.IsActivated = true;
          aRecs.Add(theRec.Code, theRec);
        }
        else
        {
          theRec.IsActivated = true;
        }
      }

      // Обнуляем положительные ячейки строк, т.к. далее расчет ведем по полям с вычетами и выплатами.
      foreach(CalcRec theR in aRecs.Values)
      {
        theR.ZeroLine11(30, true, true, true, true, true);
        theR.ZeroLine11(40, true, true, true, true, true);
        theR.ZeroLine11(45, true, true, false, false, false);
        theR.ZeroLine11(50, true, true, true, true, true);
        theR.ZeroLine11(51, true, true, false, false, false);
        theR.ZeroLine11(60, true, true, true, true, true);
        theR.ZeroLine11(61, true, true, true, true, true);
        theR.ZeroLine11(62, true, true, true, true, true);

        theR.ZeroLine12(30, true, true, true, true, true);
        theR.ZeroLine12(40, true, true, false, false, false);
        theR.ZeroLine12(45, true, true, false, false, false);
        theR.ZeroLine12(50, true, true, true, true, true);
        theR.ZeroLine12(60, true, true, true, true, true);
      }

      // Основные ставки
      List<string> aRateCodes45;
      bool aFomsIsNecessary;
      CalcRec theSumRec45;
      DrasaVex.Client.Main.Pfr.Dicts.PfrRatesDicts.MainTariffInfo theMainTariff;
      // Each main-rate total goes to the first existing row among its candidate codes, or to a new
      // row under the first candidate. Two main codes that map to the same row code therefore add
      // up in one row. A code with no candidates is ignored.
      foreach(CalcRec theTotalRec in fMainRecs3.Values)
      {
        aRateCodes45 = RsvCalcCommon.ConvertMainRateToRateCode2022(theTotalRec.Code, fDoc.Period.Year);
        aFomsIsNecessary = RsvCalcCommon.IsFomsNecessaryForMainRate2022(theTotalRec.Code);
        if(aRateCodes45 != null && aRateCodes45.Count != 0)
        {
          theSumRec45 = null;
          foreach(string theRateCode in aRateCodes45)
          {
            theSumRec45 = aRecs.GetValueDef(theRateCode);
            if(theSumRec45 != null)
            {
              break;
            }
          }
          if(theSumRec45 == null)
          {
            theSumRec45 = new CalcRec();
            theSumRec45.Code = aRateCodes45[0];
            theSumRec45.IsActivated = false;
            aRecs.Add(theSumRec45.Code, theSumRec45);
          }
          theSumRec45.IsActivated = true;
          theSumRec45.AddToLineRsv11(30, 0, 0, theTotalRec.Fees1, theTotalRec.Fees2, theTotalRec.Fees3);
          theSumRec45.AddToLineRsv11(50, 0, 0, theTotalRec.Base1, theTotalRec.Base2, theTotalRec.Base3);
          theSumRec45.AddToLineRsv11(61, 0, 0, theTotalRec.Tax1, theTotalRec.Tax2, theTotalRec.Tax3);

          // Rates, and the FOMS line in Value12, are filled only when a tariff is found for the
          // year. Without a tariff, IsMainRateCalculated stays false and the charge calculation
          // below is skipped for that row.
          theMainTariff = PfrRatesDicts.GetMainTariff(theTotalRec.Code, fDoc.Period.Year);
          if(theMainTariff != null)
          {
            theSumRec45.LowRate = theMainTariff.EnsurPart + theMainTariff.CumulPart;
            theSumRec45.OverRate = theMainTariff.OverEnsurPart + theMainTariff.OverCumulPart;
            if(aFomsIsNecessary)
            {
              theSumRec45.FomsRate = theMainTariff.FomsPart;
            }
            theSumRec45.IsMainRateCalculated = true;
            if(aFomsIsNecessary)
            {
              theSumRec45.AddToLineRsv12(30, 0, 0, theTotalRec.Fees1, theTotalRec.Fees2, theTotalRec.Fees3);
            }
          }
        }
      }

      // Оставляем в ведомости только активированные строки.
      var theListOfActivated = new Dictionary<string, CalcRec>();
      // Drops rows that came only from the current sheet and got neither a previous-report match
      // nor a subdocument total.
      foreach(CalcRec theRecAll in aRecs.Values)
      {
        if(theRecAll.IsActivated)
        {
          theListOfActivated.Add(theRecAll.Code, theRecAll);
        }
      }
      aRecs = theListOfActivated;

      // Далее в подразделе 1.1 считаем суммы разностей - "Начислено - Уменьшено - Выплаты"
      CalcRec thePrevRec;
      foreach(CalcRec theRec2 in aRecs.Values)
      {
        // The previous row is matched by code and may be null; the calls below then get null as
        // their previous row.
        thePrevRec = aPrevRecs.GetValueDef(theRec2.Code);

        // Для строк не из справочника ввод данных осуществляется в ячейки строк с кодом 020 (30)
        theRec2.CalcTotalColumns11(30, thePrevRec);
        theRec2.CalcTotalColumns11(45, thePrevRec);
        theRec2.CalcTotalColumns11(51, thePrevRec);
        theRec2.Value11[50, 3] = RoundToCents(theRec2.Value11[50, 3].Denull() + theRec2.Value11[51, 3].Denull());
        theRec2.Value11[50, 4] = RoundToCents(theRec2.Value11[50, 4].Denull() + theRec2.Value11[51, 4].Denull());
        theRec2.Value11[50, 5] = RoundToCents(theRec2.Value11[50, 5].Denull() + theRec2.Value11[51, 5].Denull());
        theRec2.CalcTotalColumns11(50, thePrevRec);

        for(int i = 1; i <= 5; i++)
        {
          theRec2.Value11[40, i] = RoundToCents(theRec2.Value11[30, i].Denull() - theRec2.Value11[50, i].Denull() - theRec2.Value11[45, i].Denull());
        }

        // Расчет страховых взносов
        theRec2.CalcTotalColumns11(61, thePrevRec);

        decimal theCivilCharge1, theCivilCharge2, theCivilCharge3, theDecrease, theBasePaying_next;
        // Both starting values come from column 1 of the previous report's row, or are zero when
        // there is no previous row.
        decimal theBaseTax = thePrevRec != null ? thePrevRec.Value11[51, 1].Denull() : 0;
        decimal theBasePaying = thePrevRec != null ? thePrevRec.Value11[62, 1].Denull() : 0;
        if(theRec2.IsMainRateCalculated)
        {
          PfrUtils.CalculateMonthCharges(theRec2.Value11[51, 3].Denull(), theRec2.Value11[51, 4].Denull(), theRec2.Value11[51, 5].Denull(),
            theBaseTax, theRec2.Value11[51, 1].Denull(), theRec2.OverRate,
            out theCivilCharge1, out theCivilCharge2, out theCivilCharge3, out theDecrease, out theBasePaying_next);
        }
        else
        {
          theCivilCharge1 = 0;
          theCivilCharge2 = 0;
          theCivilCharge3 = 0;
          theBasePaying_next = RoundToCents(theBasePaying);
        }
        theRec2.Value11[62, 3] = theCivilCharge1;
        theRec2.Value11[62, 4] = theCivilCharge2;
        theRec2.Value11[62, 5] = theCivilCharge3;
        theRec2.Value11[62, 1] = theBasePaying_next;

        for(int i = 1; i <= 5; i++)
        {
          theRec2.Value11[60, i] = RoundToCents(theRec2.Value11[61, i].Denull() + theRec2.Value11[62, i].Denull());
        }

        // РАСЧЕТ РАЗДЕЛА 1.2

        theRec2.CalcTotalColumns12(30, thePrevRec);
        theRec2.CalcTotalColumns12(40, thePrevRec);
        theRec2.CalcTotalColumns12(45, thePrevRec);

        for(int i = 1; i <= 5; i++)
        {
          theRec2.Value12[50, i] = RoundToCents(theRec2.Value12[30, i].Denull() - theRec2.Value12[40, i].Denull() - theRec2.Value12[45, i].Denull());
        }

        // Расчет страховых взносов
        decimal theCivilCharge4, theCivilCharge5, theCivilCharge6, theDecrease2, theBasePaying_next2;
        theBaseTax = thePrevRec != null ? thePrevRec.Value12[50, 1].Denull() : 0;
        theBasePaying = thePrevRec != null ? thePrevRec.Value12[60, 1].Denull() : 0;
        if(theRec2.IsMainRateCalculated)
        {
          PfrUtils.CalculateMonthCharges(theRec2.Value12[50, 3].Denull(), theRec2.Value12[50, 4].Denull(), theRec2.Value12[50, 5].Denull(),
            theBaseTax, theRec2.Value12[50, 1].Denull(), theRec2.FomsRate,
            out theCivilCharge4, out theCivilCharge5, out theCivilCharge6, out theDecrease2, out theBasePaying_next2);
        }
        else
        {
          theCivilCharge4 = 0;
          theCivilCharge5 = 0;
          theCivilCharge6 = 0;
          theBasePaying_next2 = RoundToCents(theBasePaying);
        }
        theRec2.Value12[60, 3] = theCivilCharge4;
        theRec2.Value12[60, 4] = theCivilCharge5;
        theRec2.Value12[60, 5] = theCivilCharge6;
        theRec2.Value12[60, 1] = theBasePaying_next2;
      }  // foreach(CalcRec theRec2 in aRecs.Values)

      fRecs112 = aRecs.Values.ToList();
      // The rows are sorted by the integer StableToInt gives for Code (0 is passed as the
      // default), not by dictionary order.
      fRecs112 = fRecs112.OrderBy(x => x.Code.StableToInt(0)).ToList();
      fMainKprFeesCount = aRecs.Count;
      // fOneMainRate is set only when exactly one activated row exists. With two or more rows, new
      // rows in blocks 2 and 4 get a null Tariff13Code.
      if(fMainKprFeesCount == 1)
      {
        fOneMainRate = aRecs.Values.First().Code;
      }
      else
      {
        fOneMainRate = null;
      }
    }

    /// <summary>
    /// Builds one inactive row per sheet of block 1 whose rate-code cell is not empty. If several
    /// sheets share a code, only the first is kept.
    /// </summary>
    private Dictionary<string, CalcRec> CollectSection11(IKprCellsStorage aCells)
    {
      var theRes = new Dictionary<string, CalcRec>();

      int theCount = aCells.GetSheetsCount(1);

      string theRateCode = null;
      CalcRec theRec = null;
      for(int i = 0; i < theCount; i++)
      {
        theRateCode = aCells.GetString("010000100002", i, 0);
        if(theRateCode.NotNullOrEmpty() && !theRes.ContainsKey(theRateCode))
        {
          theRec = new CalcRec();
          theRec.Code = theRateCode;
          theRec.IsActivated = false;
          theRec.ReadRsv_112(aCells, i);
          theRes.Add(theRateCode, theRec);
        }
      }

      return theRes;
    }

    /// <summary>
    /// Rebuilds block 2 rows, keyed by reason and tariff code, from the current sheets, the
    /// previous report and the additional-rate totals.
    /// </summary>
    private void RecalcSection131()
    {
      var kpr = fKpr;
      List<CalcRec> aRecs = null;
      List<CalcRec> aPrevRecs = null;

      aRecs = CollectSection131(kpr);

      if(fPrevKpr != null)
      {
        aPrevRecs = CollectSection131(fPrevKpr);
      }
      else
      {
        aPrevRecs = new List<CalcRec>();
      }

      CalcRec theRec;
      if(fPrevKpr != null)
      {
        // Добавляем из прошлого РСВ дополнительные строки
        foreach(CalcRec thePrevRec in aPrevRecs)
        {
          // Only previous rows with both a tariff and a reason code are carried over. A copy keeps
          // the codes and AddRate but no values.
          if(thePrevRec.Tariff13Code.NotNullOrEmpty() && thePrevRec.ReasonCode.NotNullOrEmpty())
          {
            theRec = FindIn131(aRecs, thePrevRec.ReasonCode, thePrevRec.Tariff13Code);
            if(theRec != null)
            {
              theRec.IsActivated = true;
            }
            else
            {
              theRec = new CalcRec()
              {
                Tariff13Code = thePrevRec.Tariff13Code,
                ReasonCode = thePrevRec.ReasonCode,
                ClassCode = thePrevRec.ClassCode,
                AddRate = thePrevRec.AddRate,
              };
              theRec.IsActivated = true;
              aRecs.Add(theRec);
            }
          }
        }
      }  // if(fPrevKpr != null)

      // Обнуляем положительные ячейки строк, т.к. далее расчет ведем по полям с вычетами и выплатами.
      foreach(var theR in aRecs)
      {
        theR.ZeroLine13(10, false, false, true, true, true);
        theR.ZeroLine13(20, true, true, true, true, true);
        theR.ZeroLine13(30, true, true, false, false, false);
        theR.ZeroLine13(40, true, true, true, true, true);
        theR.ZeroLine13(50, true, true, true, true, true);
      }

      // Дополнительные тарифы
      PfrRatesDicts.AddTariffInfo theTariffInfo;
      string aReasonCode;
      foreach(CalcRec theTotalRec in fAddRecs3.Values)
      {
        // Only additional codes that IsAddRateBelongsTo131 accepts are used. Code 110 maps to
        // reason "1" and 120 to reason "2"; any other accepted code keeps a null reason.
        if(RsvCalcCommon.IsAddRateBelongsTo131(theTotalRec.Code))
        {
          theTariffInfo = PfrRatesDicts.GetAddTariff(theTotalRec.Code, fDoc.Period.Year);
          // AddRate on the total is overwritten only when a tariff is found for the year;
          // otherwise it keeps its value.
          if(theTariffInfo != null)
          {
            theTotalRec.AddRate = theTariffInfo.Rate;
          }
          aReasonCode = null;
          switch(theTotalRec.Code)
          {
            case "110":
              aReasonCode = "1";
              break;
            case "120":
              aReasonCode = "2";
              break;
          }

          // The "*" tariff matches any tariff, so the totals go to the first row with the same
          // reason whatever its tariff.
          theRec = FindIn131(aRecs, aReasonCode, "*");
          if(theRec == null)
          {
            theRec = new CalcRec()
            {
              ReasonCode = aReasonCode,
              Tariff13Code = fOneMainRate,
              AddRate = theTotalRec.AddRate,
            };
            aRecs.Add(theRec);
          }
          theRec.IsActivated = true;
          theRec.AddToLineRsv13(10, 0, 0, theTotalRec.Count1, theTotalRec.Count2, theTotalRec.Count3);
          theRec.AddToLineRsv13(40, 0, 0, theTotalRec.Fees1, theTotalRec.Fees2, theTotalRec.Fees3);
          theRec.AddToLineRsv13(50, 0, 0, theTotalRec.Tax1, theTotalRec.Tax2, theTotalRec.Tax3);
        }
      }  // foreach(CalcRec theTotalRec in fAddRecs3.Values)

      aRecs = aRecs.Where(x => x.IsActivated).ToList();
      foreach(CalcRec theRec2 in aRecs)
      {
        CalcRec thePrevRec = null;
        // A row without a reason code gets no previous row. A row without a tariff is matched by
        // reason alone.
        if(theRec2.ReasonCode.NotNullOrEmpty())
        {
          if(theRec2.Tariff13Code.NotNullOrEmpty())
          {
            thePrevRec = FindIn131(aPrevRecs, theRec2.ReasonCode, theRec2.Tariff13Code);
          }
          else
          {
            thePrevRec = FindIn131(aPrevRecs, theRec2.ReasonCode, "*");
          }
        }

        theRec2.CalcTotalColumns13(30, thePrevRec);
        theRec2.CalcTotalColumns13(40, thePrevRec);

        for(int i = 1; i <= 5; i++)
        {
          theRec2.Value13[20, i] = RoundToCents(theRec2.Value13[40, i].Denull() + theRec2.Value13[30, i].Denull());
        }

        theRec2.CalcTotalColumns13(50, thePrevRec);
      }  // foreach(CalcRec theRec2 in aRecs)

      fRecs131 = aRecs;
      fRecs131 = fRecs131.OrderBy(x => x.Tariff13Code.StableToInt(0)).ToList();
    }

    /// <summary>
    /// Same as RecalcSection131, but the key also includes ClassCode. In the additional codes, a
    /// leading 1 or 2 gives the reason, and the rest gives the class; for example, 234 gives reason
    /// 2, class 2 and 131 gives reason 1, class 5.
    /// </summary>
    private void RecalcSection132()
    {
      var kpr = fKpr;
      List<CalcRec> aRecs = null;
      List<CalcRec> aPrevRecs = null;

      aRecs = CollectSection132(kpr);

      if(fPrevKpr != null)
      {
        aPrevRecs = CollectSection132(fPrevKpr);
      }
      else
      {
        aPrevRecs = new List<CalcRec>();
      }

      CalcRec theRec;
      if(fPrevKpr != null)
      {
        // Добавляем из прошлого РСВ дополнительные строки
        foreach(CalcRec thePrevRec in aPrevRecs)
        {
          // Only previous rows with class, tariff and reason all filled are carried over.
          if(thePrevRec.ClassCode.NotNullOrEmpty() && thePrevRec.Tariff13Code.NotNullOrEmpty() && thePrevRec.ReasonCode.NotNullOrEmpty())
          {
            theRec = FindIn132(aRecs, thePrevRec.ClassCode, thePrevRec.ReasonCode, thePrevRec.Tariff13Code);
            if(theRec != null)
            {
              theRec.IsActivated = true;
            }
            else
            {
              theRec = new CalcRec()
              {
                Tariff13Code = thePrevRec.Tariff13Code,
                ReasonCode = thePrevRec.ReasonCode,
                ClassCode = thePrevRec.ClassCode,
                AddRate = thePrevRec.AddRate,
              };
              theRec.IsActivated = true;
              aRecs.Add(theRec);
            }
          }
        }
      }  // if(fPrevKpr != null)

      // Обнуляем положительные ячейки строк, т.к. далее расчет ведем по полям с вычетами и выплатами.
      foreach(var theR in aRecs)
      {
        theR.ZeroLine13(10, false, false, true, true, true);
        theR.ZeroLine13(20, true, true, true, true, true);
        theR.ZeroLine13(30, true, true, false, false, false);
        theR.ZeroLine13(40, true, true, true, true, true);
        theR.ZeroLine13(50, true, true, true, true, true);
      }

      // Дополнительные тарифы
      PfrRatesDicts.AddTariffInfo theTariffInfo;
      string aReasonCode, aClassCode;
      foreach(CalcRec theTotalRec in fAddRecs3.Values)
      {
        if(RsvCalcCommon.IsAddRateBelongsTo132(theTotalRec.Code))
        {
          theTariffInfo = PfrRatesDicts.GetAddTariff(theTotalRec.Code, fDoc.Period.Year);
          if(theTariffInfo != null)
          {
            theTotalRec.AddRate = theTariffInfo.Rate;
          }
          aReasonCode = null;
          aClassCode = null;
          switch(theTotalRec.Code)
          {
            case "140":
              aReasonCode = "1";
              aClassCode = "1";
              break;

            case "240":
              aReasonCode = "2";
              aClassCode = "1";
              break;

            case "134":
              aReasonCode = "1";
              aClassCode = "2";
              break;

            case "234":
              aReasonCode = "2";
              aClassCode = "2";
              break;

            case "133":
              aReasonCode = "1";
              aClassCode = "3";
              break;

            case "233":
              aReasonCode = "2";
              aClassCode = "3";
              break;

            case "132":
              aReasonCode = "1";
              aClassCode = "4";
              break;

            case "232":
              aReasonCode = "2";
              aClassCode = "4";
              break;

            case "131":
              aReasonCode = "1";
              aClassCode = "5";
              break;

            case "231":
              aReasonCode = "2";
              aClassCode = "5";
              break;

          }

          // The tariff is a wildcard, so the totals go to the first row with the same class and
          // reason.
          theRec = FindIn132(aRecs, aClassCode, aReasonCode, "*");
          if(theRec == null)
          {
            theRec = new CalcRec()
            {
              ClassCode = aClassCode,
              ReasonCode = aReasonCode,
              Tariff13Code = fOneMainRate,
              AddRate = theTotalRec.AddRate,
            };
            aRecs.Add(theRec);
          }
          theRec.IsActivated = true;
          theRec.AddToLineRsv13(10, 0, 0, theTotalRec.Count1, theTotalRec.Count2, theTotalRec.Count3);
          theRec.AddToLineRsv13(40, 0, 0, theTotalRec.Fees1, theTotalRec.Fees2, theTotalRec.Fees3);
          theRec.AddToLineRsv13(50, 0, 0, theTotalRec.Tax1, theTotalRec.Tax2, theTotalRec.Tax3);
        }
      }  // foreach(CalcRec theTotalRec in fAddRecs3.Values)

      aRecs = aRecs.Where(x => x.IsActivated).ToList();
      CalcRec thePrevRec2;
      foreach(CalcRec theRec2 in aRecs)
      {
        thePrevRec2 = null;
        if(theRec2.ClassCode.NotNullOrEmpty())
        {
          // An empty reason or tariff becomes the "*" wildcard. If an exact tariff match fails,
          // the search is retried with any tariff. A row with no class gets no previous row.
          thePrevRec2 = FindIn132(aPrevRecs, theRec2.ClassCode, theRec2.ReasonCode.CaseNullOrEmpty("*"), theRec2.Tariff13Code.CaseNullOrEmpty("*"));
          if(thePrevRec2 == null && theRec2.Tariff13Code.NotNullOrEmpty())
          {
            thePrevRec2 = FindIn132(aPrevRecs, theRec2.ClassCode, theRec2.ReasonCode.CaseNullOrEmpty("*"), "*");
          }
        }

        theRec2.CalcTotalColumns13(30, thePrevRec2);
        theRec2.CalcTotalColumns13(40, thePrevRec2);

        for(int i = 1; i <= 5; i++)
        {
          theRec2.Value13[20, i] = RoundToCents(theRec2.Value13[40, i].Denull() + theRec2.Value13[30, i].Denull());
        }

        theRec2.CalcTotalColumns13(50, thePrevRec2);
      }  // foreach(CalcRec theRec2 in aRecs)

      fRecs132 = aRecs;
      fRecs132 = fRecs132.OrderBy(x => x.Tariff13Code.StableToInt(0)).ToList();
    }

    /// <summary>
    /// One inactive row for each non-empty sheet of block 2.
    /// </summary>
    private List<CalcRec> CollectSection131(IKprCellsStorage aCells)
    {
      var theRes = new List<CalcRec>();

      CalcRec theRec = null;
      int theCount = aCells.GetSheetsCount(2);
      for(int i = 0; i < theCount; i++)
      {
        if(!aCells.IsSheetEmpty(2, i))
        {
          theRec = new CalcRec();
          theRec.IsActivated = false;
          theRec.ReadRsv_131(aCells, i);
          theRes.Add(theRec);
        }
      }
      return theRes;
    }

    /// <summary>
    /// One inactive row for each non-empty sheet of block 4; a sheet whose class code is empty is
    /// skipped.
    /// </summary>
    private List<CalcRec> CollectSection132(IKprCellsStorage aCells)
    {
      var theRes = new List<CalcRec>();

      CalcRec theRec = null;
      int theCount = aCells.GetSheetsCount(4);
      for(int i = 0; i < theCount; i++)
      {
        if(!aCells.IsSheetEmpty(4, i))
        {
          theRec = new CalcRec();
          theRec.IsActivated = false;
          theRec.ReadRsv_132(aCells, i);
          if(theRec.ClassCode.NotNullOrEmpty())
          {
            theRes.Add(theRec);
          }
        }
      }
      return theRes;
    }

    /// <summary>
    /// Returns the first row in list order whose reason equals aReasonCode exactly, with null
    /// matching only null. A tariff of "*" matches any tariff.
    /// </summary>
    private CalcRec FindIn131(List<CalcRec> aList, string aReasonCode, string aTariffCode)
    {
      bool theTariffIsNull = aTariffCode == "*";

      foreach(var theRec in aList)
      {
        if(theRec.ReasonCode == aReasonCode && (theTariffIsNull || theRec.Tariff13Code == aTariffCode))
        {
          return theRec;
        }
      }
      return null;
    }

    /// <summary>
    /// The class must match exactly; "*" works as a wildcard for the tariff and for the reason on
    /// its own.
    /// </summary>
    private CalcRec FindIn132(List<CalcRec> aList, string aClassCode, string aReasonCode, string aTariffCode)
    {
      bool theTariffIsNull = aTariffCode == "*";
      bool theReasonCodeIsNull = aReasonCode == "*";

      foreach(var theRec in aList)
      {
        if(theRec.ClassCode == aClassCode && (theTariffIsNull || theRec.Tariff13Code == aTariffCode) && (theReasonCodeIsNull || theRec.ReasonCode == aReasonCode))
        {
          return theRec;
        }
      }
      return null;
    }

    /// <summary>
    /// For each computed list, clears its sheet block, writes the first record to sheet 0 and adds
    /// one new sheet for each further record. An empty list still clears its block.
    /// </summary>
    private void WriteCalculatedKprSections()
    {
      bool theIsFirst;
      int theSheetIdx;
      StdReportDirectStorage theDestCells = StdReportDirectStorage.CreateFromReportID(fReportID);
      if(fRecs112 != null)
      {
        theDestCells.ClearSheetsBlock(1);
        theIsFirst = true;
        foreach(CalcRec theRec in fRecs112)
        {
          if(theIsFirst)
          {
            theSheetIdx = 0;
            theIsFirst = false;
          }
          else
          {
            theSheetIdx = theDestCells.AddSheet(1);
          }
          theRec.WriteRsv_112(theDestCells, theSheetIdx);
        }
      }  // if(fRecs112 != null)

      if(fRecs131 != null)
      {
        theDestCells.ClearSheetsBlock(2);
        theIsFirst = true;
        foreach(CalcRec theRec2 in fRecs131)
        {
          if(theIsFirst)
          {
            theSheetIdx = 0;
            theIsFirst = false;
          }
          else
          {
            theSheetIdx = theDestCells.AddSheet(2);
          }
          theRec2.WriteRsv_131(theDestCells, theSheetIdx);
        }
      }  // if(fRecs131 != null)

      if(fRecs132 != null)
      {
        theDestCells.ClearSheetsBlock(4);
        theIsFirst = true;
        foreach(var theRec3 in fRecs132)
        {
          if(theIsFirst)
          {
            theSheetIdx = 0;
            theIsFirst = false;
          }
          else
          {
            theSheetIdx = theDestCells.AddSheet(4);
          }
          theRec3.WriteRsv_132(theDestCells, theSheetIdx);
        }
      }  // if(fRecs132 != null)
    }  // ...WriteCalculatedKprSections()

    /// <summary>
    /// Banker's rounding to two places: 2.345 becomes 2.34 and 2.355 becomes 2.36.
    /// </summary>
    private static decimal RoundToCents(decimal aValue)
    {
      return Math.Round(aValue, 2, MidpointRounding.ToEven);
    }
  }  // internal class Recalc_Rsv2022: PfrRecalcBase
}  // namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2022
