/*
 * Recalculates the 2020 insurance-contribution report: it first aggregates the Section 3
 * subdocuments into per-rate totals, then rebuilds the Section 1.1/1.2, 1.3.1 and 1.3.2 sheet
 * blocks, and finally runs the standard recalculation. DoRecalc fixes the order. CollectSection3
 * fills the two Section 3 dictionaries. RecalcSection112 reads them and sets fOneMainRate.
 * RecalcSection131 and RecalcSection132 read the additional-rate dictionary and use fOneMainRate
 * as the tariff code of the rows they create. Each section carries rows from the previous
 * quarter's report and uses that report's values in its year-to-date totals. The three result
 * lists are written back on the main thread by WriteCalculatedKprSections.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2020
{
  /// <summary>Пересчет разделов 1.1, 1.2, 1.3 и 3 формы "РСВ".</summary>
  internal class Recalc_Rsv2020 : Check.Common.PfrRecalcBase
  {
    /// <summary>Тип расчета.</summary>
    private enum EnCalcWay : int
    {
      /// <summary>Не считать.</summary>
      Stop,
      /// <summary>Полный расчет.</summary>
      Full,
      /// <summary>Расчет разделов 1-2 без 1.1-1.3.</summary>
      Short
    }

    //--- Переменные --------
    private IKprCellsStorage fKpr;                                        // Сгенерированный КПР для пересчитываемого документа
    /// <summary>
    /// Keyed by Section 3 main-rate code. CollectSection3 rebuilds it on every run, and
    /// RecalcSection112 reads it.
    /// </summary>
    private Dictionary<string, CalcRec> fMainRecs3 = new Dictionary<string, CalcRec>();  // Записи Раздела 3 - Основные тарифы
    /// <summary>
    /// Keyed by Section 3 additional-rate code. RecalcSection131 and RecalcSection132 read it and
    /// also write AddRate back into its records.
    /// </summary>
    private Dictionary<string, CalcRec> fAddRecs3 = new Dictionary<string, CalcRec>();   // Записи Раздела 3 - Доп.тарифы
    private DocSlot fPrevDoc;                                   // Документ прошлого периода
    private IKprCellsStorage fPrevKpr;                          // КПР прошлого документа
    /// <summary>
    /// Number of activated Section 1.1 records after RecalcSection112. It is not reset when that
    /// method returns early.
    /// </summary>
    private int fMainKprFeesCount;                              // Сколько тарифных сборов в Разделе Раздела 1.1
    /// <summary>
    /// Null unless exactly one activated 1.1 record remains. It becomes the Tariff13Code of 1.3.1
    /// and 1.3.2 rows created from Section 3 data, so it must be set before those recalcs run.
    /// </summary>
    private string fOneMainRate;                                // "Единственный" Основной тариф, если только один есть в Разделах 1.1 и 3.
    private bool fIsCorrection;                                 // Пересчитывается ли корректировка
    /// <summary>
    /// A null list means WriteCalculatedKprSections leaves the corresponding sheet block of the
    /// document untouched.
    /// </summary>
    private List<CalcRec> fRecs112;                             // Записи расчетного Раздела 1.1
    private List<CalcRec> fRecs131;                             // Записи расчетного Раздела 1.3.1
    private List<CalcRec> fRecs132;                             // Записи расчетного Раздела 1.3.2

    //-----------------------

    protected override void DoRecalc()
    {
      // Progress runs from 0 to 1. The full path uses 0.05–0.85 for Section 3 collection and the
      // later fixed marks for the other stages.
      fProgress.StopEnabled = true;
      fProgress.Position = 0;

      CheckForUserBreak();

      // Must be known before CollectSection3, which skips cancelling subdocuments only when the
      // document is a correction.
      fIsCorrection = fDoc.IsCorrection();

      //--- Предварительная проверка ---
      switch (CheckForNonLinkedSubdocs())
      {
        // The user refused the short recalculation, so nothing is recalculated, not even the
        // standard part, and the run is reported as aborted.
        case EnCalcWay.Stop:
          fAbortedByUser = true;
          fProgress.Position = 1;
          return;
        // Short path: the Section 1.1–1.3 recalcs are skipped, but the standard recalculation
        // below still runs.
        case EnCalcWay.Short:
          CheckForManualOverrideInStdRecalc();
          break;
        default:
          // Полный пересчет
          CheckForManualOverrideInStdRecalc();

          // Both reports must be loaded before CollectSection3 and the section recalcs, which read
          // fKpr and fPrevKpr.
          LoadCurrentKpr();
          LoadPrevKpr();

          fProgress.Position = 0.05;
          CheckForUserBreak();

          // Section 3 aggregation reports into the 0.05–0.85 sub-range and can be stopped by the
          // user.
          fProgress.ExecuteProjected(x =>
          {
            x.StopEnabled = true;
            CollectSection3(x);
          }, 0.05, 0.85, ProjectedCaption.CaptionPlusSubCaptionToSubCaption);

          // Order matters. RecalcSection112 sets fOneMainRate, which the two Section 1.3 recalcs
          // use for new rows.
          RecalcSection112();
          RecalcSection131();
          RecalcSection132();

          fProgress.Position = 0.9;

          CheckForUserBreak();

          // The storage writes are marshalled to the main thread. The refresh and standard recalc
          // run only after they finish.
          fProgress.InvokeInMainThread(() => WriteCalculatedKprSections());

          RefreshDataInDocument();
          break;
      }
      fProgress.Position = 0.95;

      CheckForUserBreak();

      // Runs on both the Short and Full paths, after any rewritten sheets have been refreshed in
      // the document.
      StdRecalcDocument();

      fProgress.Position = 1;
    }

    /// <summary>Проверка наличия непривязанных субдокументов.</summary>
    /// <returns>Способ расчета.</returns>
    private EnCalcWay CheckForNonLinkedSubdocs()
    {
      // Counts Section 3 subdocuments of this document's "main" volume that are not linked to the
      // employee reference. Any unlinked one makes per-rate aggregation unreliable.
      var aStats = WcfPfrDocQueries.GetNonLinkedSubdocsStatistics_Solo(fDocContext.DbName,
        fDocContext.FindVolumeByCode("main"), new List<PfrSubDocType> {PfrSubDocType.RsvData2020});

      if (aStats.NonLinked > 0)
      {
        string aMsg = "В Разделе 3 имеются сведения, не привязанные к справочнику сотрудников (" +
                       aStats.NonLinked + " из " + aStats.Total + " не привязано к справочнику).\r\n\r\n" +
                       "Корректный расчет разделов 3, 1.1, 1.2, 1.3 невозможен и проводиться не будет. " +
                       "Имеется возможность рассчитать другие разделы, если в этом есть необходимость.\r\n\r\n" +
                       "Провести расчет разделов 1-2, кроме 1.1, 1.2, 1.3? (Не рекомендуется.)";

        // The default button is the second one, so just pressing Enter gives Stop. Yes gives
        // Short.
        return OiDialogs.YesNoMsgBox(aMsg, cStdTitle, MessageBoxDefaultButton.Button2) ? EnCalcWay.Short : EnCalcWay.Stop;
      }

      return EnCalcWay.Full;
    }

    private void LoadCurrentKpr()
    {
      fKpr = StdReportStorage.CreateFromReportID(fReportID, fDoc.DocForm.FormNum, true);
    }

    private void LoadPrevKpr()
    {
      // Reset first, so every early return below leaves "no previous report" instead of data from
      // an earlier run.
      fPrevDoc = null;
      fPrevKpr = null;

      B2WMonth aPrevPeriodMonth;
      // Only quarters 2–4 have a previous quarter in the same year. Quarter 1 or any other period
      // gets no previous report, so all carried totals start from zero.
      switch (fDoc.Period.Month)
      {
        case B2WMonth.Quartal2: aPrevPeriodMonth = B2WMonth.Quartal1; break;
        case B2WMonth.Quartal3: aPrevPeriodMonth = B2WMonth.Quartal2; break;
        case B2WMonth.Quartal4: aPrevPeriodMonth = B2WMonth.Quartal3; break;
        default: return;
      }

      // A missing period or a missing actual report in this stream for that period also ends with
      // fPrevKpr null.
      var aPeriodId = WcfPeriodQueries.FindPeriodByYearAndB2WMonth_Solo(fDoc.Period.Year, aPrevPeriodMonth);
      if (aPeriodId == null) return;

      var aDocId = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, aPeriodId.Value, B2DocForms.Rsv.Type_Guid);
      if (aDocId == null) return;

      fPrevDoc = DocSlot.LoadRecord(aDocId.Value);
      fPrevKpr = RoCellsStorage.LoadFromDoc(fPrevDoc);
    }

    private void CollectSection3(IProgressBlock aProgress)
    {
      // Cleared so that repeated runs do not add Section 3 sums on top of the previous run's
      // totals.
      fMainRecs3.Clear();
      fAddRecs3.Clear();

      // Per-run cache, so each foreign document is loaded and prepared once however many of its
      // subdocuments appear.
      Dictionary<Guid, DocInfo> aDocCache = new Dictionary<Guid, DocInfo>();

      OiDataTable aStabl = WcfPfrFormQueries.Rsv2020_GetRsvAllActualSubDocs_Solo(fDoc.ID, false);
      OiDataColumn cID = aStabl.FindColumn("ID");
      OiDataColumn cPersonID = aStabl.FindColumn("PersonID");
      OiDataColumn cSubdocType = aStabl.FindColumn("SubdocType");
      OiDataColumn cDocID = aStabl.FindColumn("DocID");
      OiDataColumn cDbNum = aStabl.FindColumn("DbNum");
      // Only RsvData2020 rows are aggregated. Rows of any other subdocument type just advance the
      // progress.
      foreach (OiDataRow aRow in ProgressManager.IterateWithProgress(aStabl.Rows, aProgress))
      {
        long aSubDocId = aRow.GetInt64(cID);
        aRow.GetNuGuid(cPersonID);
        PfrSubDocType aSubDocType = (PfrSubDocType) aRow.GetInt32(cSubdocType);
        Guid aSubDocDocId = aRow.GetGuid(cDocID);
        aRow.GetString(cDbNum);

        if (aSubDocType == PfrSubDocType.RsvData2020)
        {
          var aOtherDoc = GetDocInfo(aDocCache, aSubDocDocId);

          // Выбираем нужный субдокумент
          RootRec aRootRec = null;
          // Subdocuments of the current document are read through its own context and fully
          // recalculated. The others come from their source documents, with only past sums
          // recalculated against that document's private calc cache.
          bool isCurrDoc = aSubDocDocId == fDoc.ID;
          if (isCurrDoc)
          {
            aRootRec = fDocContext.ReadSubDoc(aSubDocId, true) as RootRec;
            aRootRec.CalculateAfterLoading(fDocContext.CalcCache);
          }
          else
          {
            aRootRec = aOtherDoc.DocContext.ReadSubDoc(aSubDocId, false) as RootRec;
            aRootRec.RecalcPastSums(aOtherDoc.CalcCache);
          }

          // Анализируем его
          CalcRec aRec;
          // In a correction, cancelling subdocuments contribute nothing. In a primary report every
          // subdocument is summed.
          if (!fIsCorrection || !aRootRec.IsCancelling)
          {
            foreach (var aMainRec in aRootRec.MainRecs)
            {
              aRec = fMainRecs3.GetValueDef(aMainRec.Code);
              if (aRec == null)
              {
                aRec = new CalcRec();
                aRec.Code = aMainRec.Code;
                // A null code is stored under "", while later lookups use the raw code.
                fMainRecs3.Add(aRec.Code ?? "", aRec);
              }
              // Every running total is rounded to cents after each addition. For example, 100.10 +
              // 0.125 gives 100.22 under Math.Round's default to-even rule.
              aRec.Fees1 = RoundToCents(aRec.Fees1 + aMainRec.Fees1);
              aRec.Fees2 = RoundToCents(aRec.Fees2 + aMainRec.Fees2);
              aRec.Fees3 = RoundToCents(aRec.Fees3 + aMainRec.Fees3);
              aRec.Base1 = RoundToCents(aRec.Base1 + aMainRec.Base1);
              aRec.Base2 = RoundToCents(aRec.Base2 + aMainRec.Base2);
              aRec.Base3 = RoundToCents(aRec.Base3 + aMainRec.Base3);
              aRec.Civil1 = RoundToCents(aRec.Civil1 + aMainRec.CivilBase1);
              aRec.Civil2 = RoundToCents(aRec.Civil2 + aMainRec.CivilBase2);
              aRec.Civil3 = RoundToCents(aRec.Civil3 + aMainRec.CivilBase3);
              aRec.Tax1 = RoundToCents(aRec.Tax1 + aMainRec.Tax1);
              aRec.Tax2 = RoundToCents(aRec.Tax2 + aMainRec.Tax2);
              aRec.Tax3 = RoundToCents(aRec.Tax3 + aMainRec.Tax3);
            }

            foreach (var aAddRec in aRootRec.AddRecs)
            {
              aRec = fAddRecs3.GetValueDef(aAddRec.Code);
              if (aRec == null)
              {
                aRec = new CalcRec();
                aRec.Code = aAddRec.Code;
                fAddRecs3.Add(aRec.Code ?? "", aRec);
              }
              aRec.Fees1 = RoundToCents(aRec.Fees1 + aAddRec.Fees1);
              aRec.Fees2 = RoundToCents(aRec.Fees2 + aAddRec.Fees2);
              aRec.Fees3 = RoundToCents(aRec.Fees3 + aAddRec.Fees3);
              aRec.Tax1 = RoundToCents(aRec.Tax1 + aAddRec.Tax1);
              aRec.Tax2 = RoundToCents(aRec.Tax2 + aAddRec.Tax2);
              aRec.Tax3 = RoundToCents(aRec.Tax3 + aAddRec.Tax3);
              // Counts are per subdocument rather than per amount: a column's count grows by one
              // for each subdocument with a positive fee in that column.
              if (aAddRec.Fees1 > 0) aRec.Count1++;
              if (aAddRec.Fees2 > 0) aRec.Count2++;
              if (aAddRec.Fees3 > 0) aRec.Count3++;
            }

            // Only the current document's subdocuments are saved back, and only if the
            // recalculation changed them. Other documents are read-only here.
            if (isCurrDoc) fDocContext.SaveExistingSubDocIfChanged(aSubDocId, aRootRec, false);
          }
        }
      }   // for

      CheckForUserBreak();
    }

    /// <summary>Получить информацию о документе.</summary>
    /// <param name="aCache">Кэш информации об документах.</param>
    /// <param name="aDocID">ID документа.</param>
    /// <returns>Запись с информацией о документе.</returns>
    private DocInfo GetDocInfo(Dictionary<Guid, DocInfo> aCache, Guid aDocID)
    {
      // Ищем в кэше
      var aRec = aCache.GetValueDef(aDocID);
      // On first sight of a document, its slot, its context (with the context cache invalidated)
      // and its year corrections are loaded and stored under the ID.
      if (aRec == null)
      {
        // При первом появлении - всю инфу собираем.
        aRec = new DocInfo();
        aRec.DocID = aDocID;
        aRec.Doc = DocSlot.LoadRecord(aDocID);
        aRec.DocContext = PfrDocContextProvider.GetDocContext(aRec.Doc);
        aRec.DocContext.InvalidateCache();
        aRec.YearDocCorrections = WcfDocQueries.CollectYearCorrections_Solo(aRec.Doc.Stream.ID, aRec.Doc.Period.ID,
          B2DocForms.Rsv.Type_Guid, false, false);

        aCache.Add(aDocID, aRec);
      }

      return aRec;
    }

    /// <summary>Пересчитать Раздел 1.1.</summary>
    private void RecalcSection112()
    {
      Dictionary<string, CalcRec> aRecs = null;
      Dictionary<string, CalcRec> aPrevRecs = null;

      // When this boolean cell is set, Section 1.1/1.2 is not recalculated. fRecs112 then stays
      // null on a fresh instance, and sheet block 1 is left as is.
      if (fKpr.GetBool("010005900002", 0, 0, false)) return;

      // Создаем расчетные записи
      aRecs = CollectSection11(fKpr);
      // With no previous report the carried totals come from an empty dictionary, so
      // CalcTotalColumns11/12 receive null previous records.
      if (fPrevKpr != null) aPrevRecs = CollectSection11(fPrevKpr);
      else aPrevRecs = new Dictionary<string, CalcRec>();

      // Заполняем нулевые из Раздела 1.1 прошлого отчета
      foreach (CalcRec aPrevRec in aPrevRecs.Values)
      {
        // Codes present in the previous quarter stay in the report, either as existing rows or as
        // new empty ones. A current-only code survives only if Section 3 data reaches it below.
        var aRec = aRecs.GetValueDef(aPrevRec.Code);
        if (aRec == null)
        {
          aRec = new CalcRec();
          aRec.Code = aPrevRec.Code;
          aRec.IsActivated = true;
          aRecs.Add(aRec.Code, aRec);
        }
        else
        {
          aRec.IsActivated = true;
        }
      }

      // Обнуляем расчетные данные Разделов 1.1 и 1.2
      foreach (CalcRec aRec in aRecs.Values)
      {
        aRec.ZeroLine11(30, true, true, true, true, true);
        aRec.ZeroLine11(40, true, true, true, true, true);
        aRec.ZeroLine11(45, true, true, false, false, false);
        aRec.ZeroLine11(50, true, true, true, true, true);
        aRec.ZeroLine11(51, true, true, false, false, false);
        aRec.ZeroLine11(60, true, true, true, true, true);
        aRec.ZeroLine11(61, true, true, true, true, true);
        aRec.ZeroLine11(62, true, true, true, true, true);
        aRec.ZeroLine12(30, true, true, true, true, true);
        aRec.ZeroLine12(40, true, true, false, false, false);
        aRec.ZeroLine12(45, true, true, false, false, false);
        aRec.ZeroLine12(50, true, true, true, true, true);
        aRec.ZeroLine12(60, true, true, true, true, true);
      }

      // Обработка данных Раздела 3
      foreach (CalcRec aRec in fMainRecs3.Values)
      {
        // Ищем такой "мастер-тариф" в Разделе 1.1
        var aCodes = RsvCalcCommon.ConvertMainRateToRateCode2020(aRec.Code, fDoc.Period.Year);
        // Decides whether the rate also feeds Section 1.2 and gets a FomsRate.
        var isFomsNecessary = RsvCalcCommon.IsFomsNecessaryForMainRate2020(aRec.Code);

        // A Section 3 code with no 1.1 code conversion is ignored for Sections 1.1 and 1.2.
        if (aCodes != null && aCodes.Count > 0)
        {
          CalcRec aMasterRec = null;
          // The first candidate code already present in 1.1 wins. Otherwise a new row is created
          // under the first candidate.
          foreach (var aCode in aCodes)
          {
            aMasterRec = aRecs.GetValueDef(aCode);
            if (aMasterRec != null) break;
          }
          if (aMasterRec == null)
          {
            aMasterRec = new CalcRec();
            aMasterRec.Code = aCodes[0];
            aMasterRec.IsActivated = false;

            aRecs.Add(aMasterRec.Code, aMasterRec);
          }
          aMasterRec.IsActivated = true;

          // Засчет данных Раздела 3 Раздел 1.1 будет учтен "условно полностью"
          aMasterRec.AddToLineRsv11(30, 0, 0, aRec.Fees1, aRec.Fees2, aRec.Fees3);
          aMasterRec.AddToLineRsv11(50, 0, 0, aRec.Base1, aRec.Base2, aRec.Base3);
          aMasterRec.AddToLineRsv11(61, 0, 0, aRec.Tax1, aRec.Tax2, aRec.Tax3);

          // "Потенциальные" ставки тарифов в Разделе 1.2
          var aMainTariffInfo = PfrRatesDicts.GetMainTariff(aRec.Code, fDoc.Period.Year);
          // Rates are set only when the tariff is found. When several Section 3 codes share one
          // 1.1 row, the last processed code's rates remain.
          if (aMainTariffInfo != null)
          {
            aMasterRec.LowRate = aMainTariffInfo.EnsurPart + aMainTariffInfo.CumulPart;
            aMasterRec.OverRate = aMainTariffInfo.OverEnsurPart + aMainTariffInfo.OverCumulPart;
            if (isFomsNecessary)
            {
              aMasterRec.FomsRate = aMainTariffInfo.FomsPart;
            }
            aMasterRec.IsMainRateCalculated = true;

            if (isFomsNecessary)
            {
              aMasterRec.AddToLineRsv12(30, 0, 0, aRec.Fees1, aRec.Fees2, aRec.Fees3);
            }
          }
        }
      }

      // Расчет Раздела 1.1
      var aAllRecs = aRecs;
      // Drops every row that was neither in the previous report nor reached by Section 3 data.
      aRecs = new Dictionary<string, CalcRec>();
      foreach (CalcRec aRec in aAllRecs.Values)
      {
        if (aRec.IsActivated) aRecs.Add(aRec.Code, aRec);
      }

      foreach (CalcRec aRec in aRecs.Values)
      {
        // Null when the previous report has no such code. The totals then contain the current
        // quarter only.
        var aPrevRec = aPrevRecs.GetValueDef(aRec.Code);

        // Итоги в блоках
        aRec.CalcTotalColumns11(30, aPrevRec);
        aRec.CalcTotalColumns11(45, aPrevRec);
        aRec.CalcTotalColumns11(51, aPrevRec);
        aRec.Value11[50, 3] = RoundToCents(aRec.Value11[50, 3].Denull() + aRec.Value11[51, 3].Denull());
        aRec.Value11[50, 4] = RoundToCents(aRec.Value11[50, 4].Denull() + aRec.Value11[51, 4].Denull());
        aRec.Value11[50, 5] = RoundToCents(aRec.Value11[50, 5].Denull() + aRec.Value11[51, 5].Denull());
        aRec.CalcTotalColumns11(50, aPrevRec);
        for (int i = 1; i <= 5; i++)
        {
          aRec.Value11[40, i] = RoundToCents(aRec.Value11[30, i].Denull() - aRec.Value11[50, i].Denull() -
                                              aRec.Value11[45, i].Denull());
        }
        aRec.CalcTotalColumns11(61, aPrevRec);

        // Расчет данных в колонке 3
        decimal aTaxBase2 = (aPrevRec != null ? aPrevRec.Value11[51, 1].Denull() : 0); // База начисления на начало года
        // Year-start values taken from the previous report's column 1. They are zero in the first
        // quarter or when the code is new.
        decimal aTax2 = (aPrevRec != null ? aPrevRec.Value11[62, 1].Denull() : 0);     // Начислено на начало года
        decimal aTax111, aTax112, aTax113, aTax2Back;

        if (aRec.IsMainRateCalculated)
        {
          PfrUtils.CalculateMonthCharges(aRec.Value11[51, 3].Denull(), aRec.Value11[51, 4].Denull(), aRec.Value11[51, 5].Denull(),
            aTaxBase2, aRec.Value11[51, 1].Denull(), aRec.OverRate,
            out aTax111, out aTax112, out aTax113, out aTax2, out aTax2Back);
        }
        else
        {
          // Without tariff data the months get zero charges and column 1 only carries the previous
          // cumulative value, rounded.
          aTax111 = 0;
          aTax112 = 0;
          aTax113 = 0;
          aTax2Back = RoundToCents(aTax2);
        }
        aRec.Value11[62, 3] = aTax111;
        aRec.Value11[62, 4] = aTax112;
        aRec.Value11[62, 5] = aTax113;
        aRec.Value11[62, 1] = aTax2Back;
        for (int i = 1; i <= 5; i++)
        {
          aRec.Value11[60, i] = RoundToCents(aRec.Value11[61, i].Denull() + aRec.Value11[62, i].Denull());
        }

        // Раздел 1.2
        aRec.CalcTotalColumns12(30, aPrevRec);
        aRec.CalcTotalColumns12(40, aPrevRec);
        aRec.CalcTotalColumns12(45, aPrevRec);
        for (int i = 1; i <= 5; i++)
        {
          aRec.Value12[50, i] = RoundToCents(aRec.Value12[30, i].Denull() - aRec.Value12[40, i].Denull() - aRec.Value12[45, i].Denull());
        }

        // Расчет данных в колонке 3
        aTaxBase2 = (aPrevRec != null ? aPrevRec.Value12[50, 1].Denull() : 0); // База начисления на начало года
        aTax2 = (aPrevRec != null ? aPrevRec.Value12[60, 1].Denull() : 0);     // Начислено на начало года
        decimal aTax121, aTax122, aTax123;

        if (aRec.IsMainRateCalculated)
        {
          PfrUtils.CalculateMonthCharges(aRec.Value12[50, 3].Denull(), aRec.Value12[50, 4].Denull(), aRec.Value12[50, 5].Denull(),
            aTaxBase2, aRec.Value12[50, 1].Denull(), aRec.FomsRate,
            out aTax121, out aTax122, out aTax123, out aTax2, out aTax2Back);
        }
        else
        {
          aTax121 = 0;
          aTax122 = 0;
          aTax123 = 0;
          aTax2Back = RoundToCents(aTax2);
        }
        aRec.Value12[60, 3] = aTax121;
        aRec.Value12[60, 4] = aTax122;
        aRec.Value12[60, 5] = aTax123;
        aRec.Value12[60, 1] = aTax2Back;
      }
      // Sorted by the integer value of the code (StableToInt with fallback 0). LINQ OrderBy is
      // stable, so equal keys keep dictionary order.
      fRecs112 = aRecs.Values.ToList();

      fRecs112 = fRecs112.OrderBy(x => x.Code.StableToInt(0)).ToList();

      // Counts activated rows only, which is why fOneMainRate is set only when exactly one
      // remains.
      fMainKprFeesCount = aRecs.Count;
      if (fMainKprFeesCount == 1)
      {
        fOneMainRate = aRecs.Values.First().Code;
      }
      else
      {
        fOneMainRate = null;
      }
    }

    /// <summary>Создает записи Раздела 1.1 на основе КПР.</summary>
    /// <param name="aCells">КПР.</param>
    /// <returns>Записи расчетного КПР.</returns>
    private Dictionary<string, CalcRec> CollectSection11(IKprCellsStorage aCells)
    {
      var aRecs = new Dictionary<string, CalcRec>();

      var aCount = aCells.GetSheetsCount(1);
      for (int i = 0; i < aCount; i++)
      {
        // Only sheets with a non-empty rate code become records. For a duplicate code, the first
        // sheet wins and later sheets are ignored.
        var aCode = aCells.GetString("010000100002", i, 0);
        if (aCode.NotNullOrEmpty() && !aRecs.ContainsKey(aCode))
        {
          var aRec = new CalcRec();
          aRec.Code = aCode;
          aRec.IsActivated = false;
          aRec.ReadRsv_112(aCells, i);

          aRecs.Add(aCode, aRec);
        }
      }
      return aRecs;
    }

    /// <summary>Пересчитать Раздел 1.3.1.</summary>
    private void RecalcSection131()
    {
      List<CalcRec> aRecs = null;
      List<CalcRec> aPrevRecs = null;

      // Создаем расчетные записи
      aRecs = CollectSection131(fKpr);
      // The previous list feeds both the carried rows and the year-to-date lookups below.
      if (fPrevKpr != null) aPrevRecs = CollectSection131(fPrevKpr);
      else aPrevRecs = new List<CalcRec>();

      // Заполняем нулевые из Раздела Раздела 1.3.1 прошлого квартала
      if (fPrevKpr != null)
      {
        foreach (var aPrevRec in aPrevRecs)
        {
          // Only previous rows with both tariff and reason codes are carried forward. New copies
          // keep the class code and additional rate but no amounts.
          if (aPrevRec.Tariff13Code.NotNullOrEmpty() && aPrevRec.ReasonCode.NotNullOrEmpty())
          {
            var aRec = FindIn131(aRecs, aPrevRec.ReasonCode, aPrevRec.Tariff13Code);
            if (aRec != null)
            {
              aRec.IsActivated = true;
            }
            else
            {
              aRec = new CalcRec { Tariff13Code = aPrevRec.Tariff13Code, ReasonCode = aPrevRec.ReasonCode, ClassCode = aPrevRec.ClassCode, AddRate = aPrevRec.AddRate };
              aRec.IsActivated = true;
              aRecs.Add(aRec);
            }
          }
        }
      }

      // Обнуляем данные расчетного Раздела в Разделе 1.3.1
      foreach (var aRec in aRecs)
      {
        aRec.ZeroLine13(10, false, false, true, true, true);
        aRec.ZeroLine13(20, true, true, true, true, true);
        aRec.ZeroLine13(30, true, true, false, false, false);
        aRec.ZeroLine13(40, true, true, true, true, true);
        aRec.ZeroLine13(50, true, true, true, true, true);
      }

      // Обработка данных Раздела 3 (Доп.тарифы)
      foreach (CalcRec aRec in fAddRecs3.Values)
      {
        // Only additional rates that the common rules assign to 1.3.1 are taken. Their rate is
        // looked up for the report year and stored on the Section 3 record.
        if (RsvCalcCommon.IsAddRateBelongsTo131(aRec.Code))
        {
          var aAddTariffInfo = PfrRatesDicts.GetAddTariff(aRec.Code, fDoc.Period.Year);
          if (aAddTariffInfo != null) aRec.AddRate = aAddTariffInfo.Rate;

          string aDivString = null;
          switch (aRec.Code)
          {
            // Code "110" maps to reason "1" and "120" to reason "2". Any other accepted code
            // leaves the reason null, and FindIn131 then matches rows whose reason is null.
            case "110": aDivString = "1"; break;
            case "120": aDivString = "2"; break;
          }
          // The tariff code is a wildcard, so all Section 3 data of a reason collects into the
          // first row with that reason. If none exists, a row is created with fOneMainRate as its
          // tariff.
          var aCalcRec = FindIn131(aRecs, aDivString, "*");
          if (aCalcRec == null)
          {
            aCalcRec = new CalcRec { ReasonCode = aDivString, Tariff13Code = fOneMainRate, AddRate = aRec.AddRate };
            aRecs.Add(aCalcRec);
          }
          aCalcRec.IsActivated = true;
          aCalcRec.AddToLineRsv13(10, 0, 0, aRec.Count1, aRec.Count2, aRec.Count3);
          aCalcRec.AddToLineRsv13(40, 0, 0, aRec.Fees1, aRec.Fees2, aRec.Fees3);
          aCalcRec.AddToLineRsv13(50, 0, 0, aRec.Tax1, aRec.Tax2, aRec.Tax3);
        }
      }

      // Проводим внутренние расчеты
      aRecs = aRecs.Where(x => x.IsActivated).ToList();
      foreach (var aRec in aRecs)
      {
        CalcRec aPrevRec = null;
        // A row without a reason gets no previous record. A row without its own tariff matches any
        // previous row with the same reason.
        if (aRec.ReasonCode.NotNullOrEmpty())
        {
          if (aRec.Tariff13Code.NotNullOrEmpty())
          {
            aPrevRec = FindIn131(aPrevRecs, aRec.ReasonCode, aRec.Tariff13Code);
          }
          else
          {
            aPrevRec = FindIn131(aPrevRecs, aRec.ReasonCode, "*");
          }
        }
        aRec.CalcTotalColumns13(30, aPrevRec);
        aRec.CalcTotalColumns13(40, aPrevRec);
        for (int i = 1; i <= 5; i++)
        {
          aRec.Value13[20, i] = RoundToCents(aRec.Value13[40, i].Denull() + aRec.Value13[30, i].Denull());
        }
        aRec.CalcTotalColumns13(50, aPrevRec);
      }

      fRecs131 = aRecs;
      // Sorted by the tariff's integer value. Rows created with a null fOneMainRate sort using the
      // fallback 0.
      fRecs131 = fRecs131.OrderBy(x => x.Tariff13Code.StableToInt(0)).ToList();
    }

    /// <summary>Пересчитать Раздел 1.3.2.</summary>
    private void RecalcSection132()
    {
      List<CalcRec> aRecs = null;
      List<CalcRec> aPrevRecs = null;

      // Создаем расчетные записи
      aRecs = CollectSection132(fKpr);
      if (fPrevKpr != null) aPrevRecs = CollectSection132(fPrevKpr);
      else aPrevRecs = new List<CalcRec>();

      // Заполняем нулевые из Раздела 1.3.2 прошлого отчета
      if (fPrevKpr != null)
      {
        foreach (var aPrevRec in aPrevRecs)
        {
          // Carrying forward needs class, tariff and reason codes together. A previous row missing
          // any of them is neither copied nor used to activate a current row.
          if (aPrevRec.ClassCode.NotNullOrEmpty() && aPrevRec.Tariff13Code.NotNullOrEmpty() && aPrevRec.ReasonCode.NotNullOrEmpty())
          {
            var aRec = FindIn132(aRecs, aPrevRec.ClassCode, aPrevRec.ReasonCode, aPrevRec.Tariff13Code);
            if (aRec != null)
            {
              aRec.IsActivated = true;
            }
            else
            {
              aRec = new CalcRec { Tariff13Code = aPrevRec.Tariff13Code, ReasonCode = aPrevRec.ReasonCode, ClassCode = aPrevRec.ClassCode, AddRate = aPrevRec.AddRate };
              aRec.IsActivated = true;
              aRecs.Add(aRec);
            }
          }
        }
      }

      // Обнуляем данные расчетного Раздела в Разделе 1.3.2
      foreach (var aRec in aRecs)
      {
        aRec.ZeroLine13(10, false, false, true, true, true);
        aRec.ZeroLine13(20, true, true, true, true, true);
        aRec.ZeroLine13(30, true, true, false, false, false);
        aRec.ZeroLine13(40, true, true, true, true, true);
        aRec.ZeroLine13(50, true, true, true, true, true);
      }

      // Обработка данных Раздела 3 (Доп.тарифы)
      foreach (CalcRec aRec in fAddRecs3.Values)
      {
        if (RsvCalcCommon.IsAddRateBelongsTo132(aRec.Code))
        {
          var aAddTariffInfo = PfrRatesDicts.GetAddTariff(aRec.Code, fDoc.Period.Year);
          if (aAddTariffInfo != null) aRec.AddRate = aAddTariffInfo.Rate;

          string aResonStr = null, aDivStr = null;
          // The first digit of the code selects the reason ("1" or "2"), and the pair
          // 40/34/33/32/31 selects class "1" to "5". For example, "233" gives reason "2" and class
          // "3". Unlisted codes leave both null.
          switch (aRec.Code)
          {
            case "140":
              aResonStr = "1";
              aDivStr = "1";
              break;
            case "240":
              aResonStr = "2";
              aDivStr = "1";
              break;
            case "134":
              aResonStr = "1";
              aDivStr = "2";
              break;
            case "234":
              aResonStr = "2";
              aDivStr = "2";
              break;
            case "133":
              aResonStr = "1";
              aDivStr = "3";
              break;
            case "233":
              aResonStr = "2";
              aDivStr = "3";
              break;
            case "132":
              aResonStr = "1";
              aDivStr = "4";
              break;
            case "232":
              aResonStr = "2";
              aDivStr = "4";
              break;
            case "131":
              aResonStr = "1";
              aDivStr = "5";
              break;
            case "231":
              aResonStr = "2";
              aDivStr = "5";
              break;
          }
          // Matching ignores the tariff, so Section 3 amounts collect into the first row with the
          // same class and reason.
          var aCalcRec = FindIn132(aRecs, aDivStr, aResonStr, "*");
          if (aCalcRec == null)
          {
            aCalcRec = new CalcRec { ClassCode = aDivStr, ReasonCode = aResonStr, Tariff13Code = fOneMainRate, AddRate = aRec.AddRate };
            aRecs.Add(aCalcRec);
          }
          aCalcRec.IsActivated = true;
          aCalcRec.AddToLineRsv13(10, 0, 0, aRec.Count1, aRec.Count2, aRec.Count3);
          aCalcRec.AddToLineRsv13(40, 0, 0, aRec.Fees1, aRec.Fees2, aRec.Fees3);
          aCalcRec.AddToLineRsv13(50, 0, 0, aRec.Tax1, aRec.Tax2, aRec.Tax3);
        }
      }

      // Проводим внутренние расчеты
      aRecs = aRecs.Where(x => x.IsActivated).ToList();
      foreach (var aRec in aRecs)
      {
        CalcRec aPrevRec = null;
        // Rows without a class get no previous record. For others, the exact lookup is tried
        // first, passing "*" as the fallback for an empty reason or tariff.
        if (aRec.ClassCode.NotNullOrEmpty())
        {
          aPrevRec = FindIn132(aPrevRecs, aRec.ClassCode, aRec.ReasonCode.CaseNullOrEmpty("*"), aRec.Tariff13Code.CaseNullOrEmpty("*"));
          // The retry with any tariff happens only when the row has its own tariff code, so a
          // previous row under another tariff can still supply the carried totals.
          if (aPrevRec == null && aRec.Tariff13Code.NotNullOrEmpty())
          {
            aPrevRec = FindIn132(aPrevRecs, aRec.ClassCode, aRec.ReasonCode.CaseNullOrEmpty("*"), "*");
          }
        }

        aRec.CalcTotalColumns13(30, aPrevRec);
        aRec.CalcTotalColumns13(40, aPrevRec);
        for (int i = 1; i <= 5; i++)
        {
          aRec.Value13[20, i] = RoundToCents(aRec.Value13[40, i].Denull() + aRec.Value13[30, i].Denull());
        }
        aRec.CalcTotalColumns13(50, aPrevRec);
      }

      fRecs132 = aRecs;
      fRecs132 = fRecs132.OrderBy(x => x.Tariff13Code.StableToInt(0)).ToList();
    }

    /// <summary>Создает записи расчетного Раздела 1.3.1 из КПР.</summary>
    /// <param name="aCells">КПР.</param>
    /// <returns>Записи расчетного КПР.</returns>
    private List<CalcRec> CollectSection131(IKprCellsStorage aCells)
    {
      var aRecs = new List<CalcRec>();

      var aCount = aCells.GetSheetsCount(2);
      for (int i = 0; i < aCount; i++)
      {
        // Only non-empty sheets of block 2 are read. Unlike 1.3.2, rows are kept even without
        // codes.
        if (!aCells.IsSheetEmpty(2, i))
        {
          CalcRec aRec = new CalcRec();
          aRec.IsActivated = false;
          aRec.ReadRsv_131(aCells, i);

          aRecs.Add(aRec);
        }
      }
      return aRecs;
    }

    /// <summary>Создает записи расчетного Раздела 1.3.2 из КПР.</summary>
    /// <param name="aCells">КПР.</param>
    /// <returns>Записи расчетного КПР.</returns>
    private List<CalcRec> CollectSection132(IKprCellsStorage aCells)
    {
      var aRecs = new List<CalcRec>();

      var aCount = aCells.GetSheetsCount(4);
      for (int i = 0; i < aCount; i++)
      {
        if (!aCells.IsSheetEmpty(4, i))
        {
          CalcRec aRec = new CalcRec();
          aRec.IsActivated = false;
          aRec.ReadRsv_132(aCells, i);
          // Block 4 sheets without a class code are dropped, because every 1.3.2 lookup is keyed
          // by class.
          if (aRec.ClassCode.NotNullOrEmpty()) aRecs.Add(aRec);
        }
      }
      return aRecs;
    }

    private CalcRec FindIn131(List<CalcRec> aList, string aReasonCode, string aTariffCode)
    {
      // Returns the first row with the same reason code. With "*" the tariff is ignored. For
      // example, FindIn131(list, "1", "*") returns the first reason-"1" row of any tariff. Null
      // codes compare equal only to null.
      bool anyTariff = (aTariffCode == "*");

      foreach (CalcRec aRec in aList)
      {
        if (aRec.ReasonCode == aReasonCode)
        {
          if (anyTariff)
          {
            return aRec;
          }
          else if (aRec.Tariff13Code == aTariffCode)
          {
            return aRec;
          }
        }
      }

      return null;
    }

    /// <summary>Находит нужную запись Раздела 1.3.2 в списке записей.</summary>
    /// <param name="aList">Список записей.</param>
    /// <param name="aClassCode">Код отчетности по классу условий.</param>
    /// <param name="aReasonCode">Код основания для досрочной выплаты ("*" - любой).</param>
    /// <param name="aTariffCode">Код тарифа Раздела 1.3 ("*" - любой).</param>
    /// <returns>Запись при успехе, иначе - null.</returns>
    private CalcRec FindIn132(List<CalcRec> aList, string aClassCode, string aReasonCode, string aTariffCode)
    {
      // All three criteria must hold for the first matching row. The class code is always matched
      // exactly, while reason and tariff accept "*".
      bool anyTariff = (aTariffCode == "*");
      bool anyReason = (aReasonCode == "*");

      foreach (CalcRec aRec in aList)
      {
        // "Четко" ищем по классу условий
        if (aRec.ClassCode == aClassCode)
        {
          if (anyTariff || aRec.Tariff13Code == aTariffCode)
          {
            if (anyReason || aRec.ReasonCode == aReasonCode)
            {
              return aRec;
            }
          }
        }
      }

      return null;
    }

    /// <summary>Записать все рассчитанные разделы в документ.</summary>
    private void WriteCalculatedKprSections()
    {
      // Written through direct storage for the report, separate from fKpr, which was only read.
      StdReportDirectStorage aKpr = StdReportDirectStorage.CreateFromReportID(fReportID);

      // 112
      if (fRecs112 != null)
      {
        // The block is cleared and rebuilt. The first record reuses sheet 0, and each later one
        // gets a new sheet. An empty list leaves the block cleared with nothing written.
        aKpr.ClearSheetsBlock(1);
        bool fFirst = true;   // для новых документов добавлять не надо - в них есть 1 страница
        int aSheetNum;
        foreach (CalcRec aRec in fRecs112)
        {
          if (fFirst)
          {
            aSheetNum = 0;
            fFirst = false;
          }
          else
          {
            aSheetNum = aKpr.AddSheet(1);
          }
          aRec.WriteRsv_112(aKpr, aSheetNum);
        }
      }

      // 131
      if (fRecs131 != null)
      {
        // Sheet block 2 is the block CollectSection131 reads, so the next recalc reads back these
        // rows.
        aKpr.ClearSheetsBlock(2);
        bool fFirst = true;
        int aSheetNum;
        foreach (CalcRec aRec in fRecs131)
        {
          if (fFirst)
          {
            aSheetNum = 0;
            fFirst = false;
          }
          else
          {
            aSheetNum = aKpr.AddSheet(2);
          }
          aRec.WriteRsv_131(aKpr, aSheetNum);
        }
      }

      // 132
      if (fRecs132 != null)
      {
        // Sheet block 4 matches CollectSection132, so the next run reads back the rows written
        // here.
        aKpr.ClearSheetsBlock(4);
        bool fFirst = true;
        int aSheetNum;
        foreach (CalcRec aRec in fRecs132)
        {
          if (fFirst)
          {
            aSheetNum = 0;
            fFirst = false;
          }
          else
          {
            aSheetNum = aKpr.AddSheet(4);
          }
          aRec.WriteRsv_132(aKpr, aSheetNum);
        }
      }
    }

    private static decimal RoundToCents(decimal aValue)
    {
      // Uses Math.Round's default to-even rule: 2.345 becomes 2.34 and 2.355 becomes 2.36.
      return Math.Round(aValue, 2);
    }

    /// <summary>
    /// Информация об отчете.
    /// </summary>
    private class DocInfo
    {
      public Guid DocID;
      public DocSlot Doc;
      public PfrDocContext DocContext;
      /// <summary>
      /// Each foreign document gets its own calc cache, which RecalcPastSums uses for that
      /// document's subdocuments.
      /// </summary>
      public IPfrCalcCacheStorage CalcCache = new PfrCalcCacheStorage();
      public YearDocCorrections YearDocCorrections;
    }
  }
}
