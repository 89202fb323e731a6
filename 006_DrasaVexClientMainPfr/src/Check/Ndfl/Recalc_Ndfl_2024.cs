/*
 * Recalculates section 2 of a yearly personal income tax report, or builds its expected contents
 * during checking, by totalling per-person subdocuments into one S2CalcRec row per rate and Kbk
 * pair. DoRecalc first has the user confirm any duplicate or unlinked persons, then loads the
 * report cell storage and reads the flag that can switch the section-2 rebuild off. Process2Ndfl
 * then reads every actual subdocument and feeds CollectDataFor12, which fills fRateKbkItems.
 * SortAndProcessYDeductsOnCollectedRateKbkItems orders those rows into fSortedRateKbkItems, and
 * WriteCalculatedKprChanges replaces sheet block 2 with them. The checking path needs InitChecking
 * first, then ProcessCheckingItem for each record, then GetIdealSection2.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Check.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Check.Ndfl
{
  class Recalc_Ndfl_2024 : PfrRecalcBase
  {
    #region Private part (recalc)

    private IKprCellsStorage fKpr;

    private bool fIsCorrection;
    /// <summary>
    /// When true, rows are neither collected nor written back, so the existing section 2 sheets
    /// stay as they are.
    /// </summary>
    private bool fDontRecalc12;

    /// <summary>
    /// Фактическая дата вычислений. Если период документа не определён, то равна текущей дате.
    /// </summary>
    private DateTime fActualDate;
    /// <summary>
    /// Set only by Process2Ndfl after rebuilding section 2; it decides whether DoRecalc writes the
    /// cells and refreshes the document.
    /// </summary>
    private bool fNeedSaveKpr;

    /// <summary>
    /// Aggregated rows keyed by rate and Kbk, with a null Kbk turned into a non-null key by Denull.
    /// It is recreated for each recalc or check run.
    /// </summary>
    private Dictionary<Tuple<decimal, string>, S2CalcRec> fRateKbkItems;
    /// <summary>
    /// The same rows as fRateKbkItems, in output order; this order becomes the order of the section
    /// 2 sheets.
    /// </summary>
    private List<S2CalcRec> fSortedRateKbkItems;


    /// <summary>
    /// The steps must run in this order: the flag read in ParseExistingKpr controls Process2Ndfl,
    /// and Process2Ndfl sets fNeedSaveKpr for the save step.
    /// </summary>
    protected override void DoRecalc()
    {
      fProgress.StopEnabled = true;
      fProgress.Position = 0.0; CheckForUserBreak();

      // Проверка наличия дубликатов/лиц не в справочнике
      if (!CheckAndAskAboutCollisions()) return;

      // fActualDate must be set before collection, because its year selects which year deductions
      // are allowed.
      CheckForUserBreak(); IntInitForDoc(fDoc);
      LoadCurrentKpr();
      fNeedSaveKpr = false;
      ParseExistingKpr();

      // 5 %
      fProgress.Position = 0.5/10; CheckForUserBreak();

      // 85 %
      fProgress.ExecuteProjected(x => { x.StopEnabled = true; Process2Ndfl(x); }, 0.5/10, 8.5/10);
      if (fNeedSaveKpr)
      {
        // The cell write is sent to the main thread, and the document is refreshed only after that
        // write has run.
        fProgress.InvokeInMainThread(WriteCalculatedKprChanges);
        RefreshDataInDocument();
      }

      // 95 %
      fProgress.Position = 9.5/10; CheckForUserBreak();
      StdRecalcDocument();

      // 100 %
      fProgress.Position = 10.0/10;
    }

    private void IntInitForDoc(DocSlot aDoc)
    {
      fIsCorrection = aDoc.IsCorrection();
      // A document without a period begin date falls back to today, so the year used for
      // deductions is the current one.
      fActualDate = aDoc.Period.BeginDate.Denull(DateTime.Today);
    }

    // Загрузка кэша КПЯ. Один раз
    private void LoadCurrentKpr()
    {
      fKpr = StdReportStorage.CreateFromReportID(fReportID, fDoc.DocForm.FormNum);
    }

    private static decimal RoundToCents(decimal aValue)
    {
      return Math.Round(aValue, 2);
    }

    private static decimal RoundToRoubles(decimal aValue)
    {
      return Math.Round(aValue, 0);
    }

    // Разобрать существующие ячейки 
    private void ParseExistingKpr()
    {
      // Only a stored value of exactly 1 disables the rebuild; any other value, including 0, lets
      // section 2 be recalculated.
      fDontRecalc12 = fKpr.GetInt("020001900003") == 1;
    }

    #endregion // Private part (recalc)

    #region Private part (check)

    internal void InitChecking(DocSlot aDoc)
    {
      // The checking path uses its own dictionary and never touches fKpr, so nothing is written
      // back to the report.
      fDoc = aDoc; fAction = EnRecalcAction.Checking;

      fRateKbkItems = new Dictionary<Tuple<decimal, string>, S2CalcRec>();
      IntInitForDoc(fDoc);
    }

    internal void ProcessCheckingItem(RootRec aRec)
    {
      CollectDataFor12(aRec);
    }

    internal List<S2CalcRec> GetIdealSection2()
    {
      // Sorting also fills DeductSum, so the caller receives fully prepared rows.
      SortAndProcessYDeductsOnCollectedRateKbkItems();
      return fSortedRateKbkItems;
    }

    internal void FinalizeChecking()
    {
    }

    #endregion // Private part (check)

    private void Process2Ndfl(IProgressBlock aProgress)
    {
      fRateKbkItems = new Dictionary<Tuple<decimal, string>, S2CalcRec>();

      var docCache = new Dictionary<Guid, DocInfo>();

      var subdocs = WcfPfrFormQueries.Ndfl2024_GetAllActualSubDocs_Solo(fDoc.ID, false);
      var seqColInd = subdocs.FindColumn("ID");
      var ndflPersonIdColInd = subdocs.FindColumn("PersonID");
      var subdocTypeColInd = subdocs.FindColumn("SubdocType");
      var docIdColInd = subdocs.FindColumn("DocID");
      var dbNumColInd = subdocs.FindColumn("DbNum");
      var sheetNumColInd = subdocs.FindColumn("SheetNum");

      // Every actual subdocument is visited even when fDontRecalc12 is set, so subdocuments of the
      // current document are still read and saved if changed.
      foreach (var row in subdocs.Rows.IterateWithProgress(aProgress))
      {
        var subdocSeq = row.GetInt64(seqColInd);
        var ndflPersonId = row.GetNuGuid(ndflPersonIdColInd);
        var subdocType = (PfrSubDocType) row.GetInt32(subdocTypeColInd);
        var docId = row.GetGuid(docIdColInd);
        var dbNum = row.GetString(dbNumColInd);
        var sheetNum = row.GetNuInt32(sheetNumColInd);

        // Only rows of the Ndfl6Data2024 type contribute; all other subdocument types are skipped.
        if (subdocType != PfrSubDocType.Ndfl6Data2024)
          continue;
        var docInfo = GetDocInfo(docCache, docId);
        RootRec rec;
        var currDoc = docId == fDoc.ID;
        // Subdocuments of the document being recalculated go through the recalc's own context.
        // Subdocuments from other documents are read through a context cached per document ID by
        // GetDocInfo.
        if (currDoc)
        {
          rec = fDocContext.ReadSubDoc(subdocSeq, true) as RootRec;
          fDocContext.SaveExistingSubDocIfChanged(subdocSeq, rec, false);
        }
        else
        {
          rec = docInfo.DocContext.ReadSubDoc(subdocSeq, false) as RootRec;
        }

        if (!fDontRecalc12)
          CollectDataFor12(rec);
      }
      CheckForUserBreak();

      // Пересчёт раздела 2 КПЯ
      if (!fDontRecalc12)
      {
        SortAndProcessYDeductsOnCollectedRateKbkItems();

        // Разбираем записи о а/и из разделов 2 года документа
        var s2sheets = fKpr.GetSheetsCount(2);
        // The rewrite clears block 2, so taken and returned tax amounts that exist only in the
        // current sheets are copied onto the matching new rows first. For each existing sheet, the
        // first sorted row with the same rate and Kbk takes that sheet's values. Sheets with no
        // matching row are lost on rewrite.
        for (var s2sheet = 0; s2sheet < s2sheets; s2sheet++)
        {
          var sheetRate = fKpr.GetDecimal("020000100003", s2sheet, 0, 0);
          var sheetKbk = fKpr.GetString("020000200003", s2sheet, 0);
          foreach (S2CalcRec item in fSortedRateKbkItems)
          {
            if ((item.Rate == sheetRate)
                && (sheetKbk == item.Kbk))
            {
              var rec = new S2CalcRec();
              rec.ReadFromCells(fKpr, s2sheet);
              item.TakenTax1 = rec.TakenTax1;
              item.TakenTax2 = rec.TakenTax2;
              item.TakenTax3 = rec.TakenTax3;
              item.TakenTax4 = rec.TakenTax4; 
              item.TakenTax5 = rec.TakenTax5;
              item.TakenTax6 = rec.TakenTax6;

              item.RetTax = rec.RetTax;
              item.RetTax1 = rec.RetTax1;
              item.RetTax2 = rec.RetTax2;
              item.RetTax3 = rec.RetTax3;
              item.RetTax4 = rec.RetTax4;
              item.RetTax5 = rec.RetTax5;
              item.RetTax6 = rec.RetTax6;
              break;
            }
          }
        }

        // Set even when no rows were collected. In that case block 2 is cleared and nothing new is
        // written.
        fNeedSaveKpr = true;
      }
    }

    private void CollectDataFor12(RootRec aRec)
    {
      // Cancelling corrections and records without a resident status add nothing to any row.
      if (aRec.CorrType == PfrCorrType.Cancelling)
        return;
      var resStatus = aRec.ResidentStatus;
      if (resStatus == null)
        return;
      var rs = resStatus.Value;
      var isSpecStat = rs == PfrResidentStatus.ResSpecialist || rs == PfrResidentStatus.NRSpecialist;
      // This flag is set once for the whole record. After any income has been seen for a
      // specialist, each later sheet of that record also counts toward the specialist totals.
      var usedSpec = false;
      foreach (SheetRec sheet in aRec.Sheets)
      {
        var rate = sheet.Rate;
        var kbk = sheet.Kbk;
        var structIncomes = sheet.StructuredIncomes;
        S2CalcRec row = null;
        // Rows are found by value, not by reference. A record with a rate 13 sheet and a rate 15
        // sheet therefore updates two rows, and PersonsCount rises by one in each.
        var pos = new Tuple<decimal, string>(rate, kbk.Denull());
        row = fRateKbkItems.GetValueDef(pos);
        if (row == null)
        {
          row = new S2CalcRec { Rate = rate, Kbk = kbk };
          fRateKbkItems.Add(pos, row);
        }

        foreach (var income in structIncomes.AllIncomes())
        {
          row.IncomeSum.IncreaseBy(income.Sum);
          if (isSpecStat)
          {
            row.Income_Specs.IncreaseBy(income.Sum);
            usedSpec = true;
          }

          foreach (var deductRec in income.Deducts)
          {
            // Only deductions that have both a non-zero ID and a non-zero sum are added to
            // MDeductSum.
            if (deductRec.ID != 0 && deductRec.Sum != 0)
              row.MDeductSum += deductRec.Sum;
          }
        }

        row.PersonsCount.IncreaseBy(1);
        if (isSpecStat)
          if (usedSpec)
          {
            row.PersonsSpecsCount.IncreaseBy(1);
            row.CalculTaxSpecs.IncreaseBy(sheet.CalculTax);
          }
        // Year deductions are summed only when the dictionary allows them for the document year,
        // the rate and the Kbk. Otherwise YDeductSum for that row is left unchanged by this sheet.
        if (NdflDicts.IsAnyYearDeductAllowedEx(fActualDate.Year, rate, sheet.Kbk))
          foreach (YDeductRec yDeduct in sheet.YDeducts)
            row.YDeductSum += yDeduct.Sum;
        row.TaxingIncome.IncreaseBy(sheet.TaxingIncome, 2);
        row.CalculTax.IncreaseBy(sheet.CalculTax, 0);
        row.AdvancePayment.IncreaseBy(sheet.AdvancePayment, 0);
        row.ProfitTaxCredit.IncreaseBy(sheet.ProfitTaxCredit, 0);
        row.ForeignTax.IncreaseBy(sheet.ForeignTax, 0);
        row.TakenTax.IncreaseBy(sheet.TakenTax, 0);
        row.NonTakenTax.IncreaseBy(sheet.NonTakenTax, 0);
        row.OvertakenTax.IncreaseBy(sheet.OvertakenTax, 0);
      }
    }

    /// <summary>
    /// Rows are placed in five groups. First come rate 13 rows with the first literal Kbk, then
    /// rate 15 rows with the second literal Kbk, then other rate 13 rows, then other rate 15 rows,
    /// then all remaining rates. Within a group, dictionary enumeration order is kept. For example,
    /// keys (30,a), (13,x) and (13, first literal) come out as (13, first literal), (13,x), (30,a).
    /// Each row lands in exactly one group.
    /// </summary>
    private void SortAndProcessYDeductsOnCollectedRateKbkItems()
    {
      fSortedRateKbkItems = new List<S2CalcRec>();
      foreach (S2CalcRec item in fRateKbkItems.Values)
        if ((item.Rate == 13) && (item.Kbk == "18210102010011000110"))
          fSortedRateKbkItems.Add(item);

      foreach (S2CalcRec item in fRateKbkItems.Values)
        if ((item.Rate == 15) && (item.Kbk == "18210102080011000110"))
          fSortedRateKbkItems.Add(item);

      foreach (S2CalcRec item in fRateKbkItems.Values)
        if ((item.Rate == 13) && (item.Kbk != "18210102010011000110"))
          fSortedRateKbkItems.Add(item);

      foreach (S2CalcRec item in fRateKbkItems.Values)
        if ((item.Rate == 15) && (item.Kbk != "18210102080011000110"))
          fSortedRateKbkItems.Add(item);

      foreach (S2CalcRec item in fRateKbkItems.Values)
        if ((item.Rate != 13) && (item.Rate != 15))
          fSortedRateKbkItems.Add(item);

      foreach (S2CalcRec item in fSortedRateKbkItems)
      {
          // The total deduction is the manual part plus the year part, for example 1000 + 0 =
          // 1000, passed through ZeroToNull.
          item.DeductSum = (item.MDeductSum + item.YDeductSum).ZeroToNull();
      }

    }

    private void WriteCalculatedKprChanges()
    {
      var rew = StdReportDirectStorage.CreateFromReportID(fReportID);

      // Sheet index 0 is reused for the first row, and a new sheet is added for each further row.
      // With an empty list, only the clear is applied.
      rew.ClearSheetsBlock(2);
      var first = true;
      foreach (S2CalcRec item in fSortedRateKbkItems)
      {
        int sheetInd;
        if (first)
        {
          sheetInd = 0;
          first = false;
        }
        else
          sheetInd = rew.AddSheet(2);
        item.WriteToCells(rew, sheetInd);
      }
    }


    // Проверка на проблемы: дубликаты и отсутствие лиц в справочнике
    protected bool CheckAndAskAboutCollisions()
    {
      var checkResult = WcfPfrFormQueries.Ndfl2024_CheckForSubdocsCollisions_Solo(fDoc.ID);

      // Если проблемных мест нет, то просто выходим
      if ((!checkResult.HasDuplicatesInCurrent) && (!checkResult.HasDuplicatesInPrevious) && (!checkResult.HasNonLinkedInCurrent) && (!checkResult.HasNonLinkedInPrevious))
        return true;

      // Формируем сообщение о проблемах
      var problemText = "";
      // A primary document only reports problems in itself and picks a single message. If it only
      // has problems in previous documents, the text stays empty and no question is asked.
      if (fDoc.CorrectionNumber == 0)
      {
        if (checkResult.HasDuplicatesInCurrent && checkResult.HasNonLinkedInCurrent)
          problemText = "Данный документ имеет справки с дублирующимися лицами и справки с лицами, не связанными со справочником сотрудников.\r\nКорректный расчёт данного документа не гарантируется.";
        else if (checkResult.HasDuplicatesInCurrent)
          problemText = "Данный документ имеет справки с дублирующимися лицами.\r\nРекомендуется провести операцию слияния справок. Корректный расчёт данного документа не гарантируется.";
        else if (checkResult.HasNonLinkedInCurrent)
          problemText = "Данный документ имеет справки с лицами, не связанными со справочником сотрудников.\r\nРасчёт данного документа возможен, однако корректный расчёт уточняющего документа провести не удастся. Кроме того, нет возможности проверить документ на наличие дублирующихся сведений.";
      }
      else
      {
        // A correction lists each found problem on its own line, covering both previous and
        // current documents.
        if (checkResult.HasDuplicatesInPrevious)
          problemText = problemText.Combine("\r\n", "- в уточняемых документах имеются справки с дублирующимися лицами;");
        if (checkResult.HasNonLinkedInPrevious)
          problemText = problemText.Combine("\r\n", "- в уточняемых документах имеются справки с лицами, не связанными со справочником сотрудников;");
        if (checkResult.HasDuplicatesInCurrent)
          problemText = problemText.Combine("\r\n", "- в данном документе имеются справки с дублирующимися лицами;");
        if (checkResult.HasNonLinkedInCurrent)
          problemText = problemText.Combine("\r\n", "- в данном документе имеются справки с лицами, не связанными со справочником сотрудников;");

        if (problemText.NotNullOrEmpty())
          problemText = "Найдены следующие проблемы, которые могут помешать корректному расчёту документа:\r\n" + problemText;
      }

      // Если нет текста, то выходим без вопросов
      if (problemText.IsNullOrEmpty())
        return true;

      // Дополняем чем-то вроде вопроса
      problemText += "\r\n\r\nПродолжать расчёт?";

      // Спрашиваем пользователя
      if (!OiDialogs.YesNoMsgBox(problemText, cStdTitle))
        return false;

      // Пользователь согласился, корректность не гарантируется
      return true;
    }

    /// <summary>
    /// Each document is loaded once per Process2Ndfl run. On first access its context cache is
    /// invalidated so that subdocuments are read fresh.
    /// </summary>
    private DocInfo GetDocInfo(Dictionary<Guid, DocInfo> aCache, Guid aDocID)
    {
      var item = aCache.GetValueDef(aDocID);
      if (item == null)
      {
        item = new DocInfo();
        item.DocID = aDocID;
        item.Doc = DocSlot.LoadRecord(aDocID);
        item.DocContext = PfrDocContextProvider.GetDocContext(item.Doc);
        item.DocContext.InvalidateCache();
        aCache.Add(aDocID, item);
      }
      return item;
    }

    private class DocInfo
    {
      internal Guid DocID;
      internal DocSlot Doc;
      internal PfrDocContext DocContext;
      internal IPfrCalcCacheStorage CalcCache = new PfrCalcCacheStorage();
    }
  }
}
