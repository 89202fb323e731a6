/*
 * Loads an Excel sheet of per-person income and tax rows into the open report document, for either
 * the Q4 or the Q13 form. One of the AskAndImport entry points sets fForm and runs
 * ImportFileToDocument under a progress window. That method fills the shared base-class state and
 * calls PerformImport, which finds the first data row and groups consecutive rows into person
 * blocks. For Q4 only, each block becomes a RootRec saved as a sub-document. For both forms, every
 * block is added to the shared section 1 (by KBK) and section 2 (by rate and KBK) totals in
 * fS1Pages and fS2Pages, which are written to the KPR cells once all rows are read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.ExcelStuff;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Events;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl
{
  internal class ExcelImport_Ndfl_2023 : ExcelImport_Ndfl_Base, IExcelImport_Ndfl
  {
    /// <summary>
    /// Sub-document type used both to stamp each RootRec built from a person block and to save it
    /// in the Q4 import.
    /// </summary>
    protected const PfrSubDocType cSubDocType = PfrSubDocType.Ndfl6Data2022;
    /// <summary>
    /// Column bound passed to XelImportingRows; ReadRawLineTo reads columns 0 through 52, so this
    /// bound must stay above 52.
    /// </summary>
    protected const int cMaxColsCount = 60;

    /// <summary>
    /// Set by the AskAndImport entry points before anything else runs; HasPfrVolumes,
    /// ImportFileToDocument and PerformImport all branch on it.
    /// </summary>
    protected EnDocForm fForm;

    /// <summary>
    /// Points to the open workbook only while PerformImport is inside its using block, and is reset
    /// to null afterwards.
    /// </summary>
    protected XelDoc fXDoc;
    protected XelSheet fXSheet;
    /// <summary>
    /// Position of the first data row, counted the same way in FindFirstRowWithData and
    /// EnumeratePersonBlocks (one per row yielded by XelImportingRows), so the two counts line up.
    /// </summary>
    protected int fFirstDataLineNum;

    /// <summary>
    /// Running counter that numbers person records when the file carries no sheet number of its
    /// own.
    /// </summary>
    protected int fSheetNum;
    /// <summary>
    /// Latches to true once any block has a positive sheet number, after which the counter in
    /// fSheetNum stops advancing.
    /// </summary>
    protected bool fWasSourceSheetNum;

    /// <summary>
    /// Due dates for the document's quarter, computed in ImportFileToDocument and read by
    /// TakenDateToS1GroupIndex.
    /// </summary>
    protected TTermsInQuartal fTermsInQuartal;

    /// <summary>
    /// Section 1 totals keyed by KBK text, and section 2 totals keyed by "rate_KBK". Both
    /// accumulate across every person block and are cleared at the start of each PerformImport.
    /// </summary>
    protected readonly Dictionary<string, TS1Page> fS1Pages = new Dictionary<string, TS1Page>();
    protected readonly Dictionary<string, TS2Page> fS2Pages = new Dictionary<string, TS2Page>();

    internal enum EnDocForm
    {
      None = 0,
      Q13 = 1,
      Q4 = 4
    }

    /// <summary>
    /// One sheet row held as raw cell text. Field order follows the column order in ReadRawLineTo,
    /// and nothing is parsed until a consumer needs a number or date.
    /// </summary>
    internal class TRawLine
    {
      public int LineNum;
      public string Emp_Imns;
      public string Emp_Kpp;
      public string Emp_Oktmo;
      public string P_Inn;
      public string P_Surname;
      public string P_Name;
      public string P_Patronymic;
      public string P_Status;
      public string P_BirthDate;
      public string P_CitizenCode;
      public string P_PassportCode;
      public string P_SerNum;
      public string P_SheetNum;
      public string M_Rate;
      public string M_Kbk;
      public string M_Month;
      public string M_IncomeDate;
      public string M_IncomeCode;
      public string M_IncomeSum;
      public string M_DeductCode;
      public string M_DeductSum;
      public string Y_DeductCode;
      public string Y_DeductSum;
      public string U_TransferredTerm;
      public string U_CalcTax;
      public string U_TakenTax;
      public string U_NonTakenIncome;
      public string U_NonTakenTax;
      public string U_OverTakenTax;
      public string U_RetDate;
      public string U_RetTax;
      public string Y_NotifCode;
      public string Y_NotifNum;
      public string Y_NotifDate;
      public string Y_NotifImns;
      public string S_Rate;
      public string S_Kbk;
      public string S_IncomeSum;
      public string S_Income_Divs;
      public string S_Income_Work;
      public string S_Income_Civ;
      public string S_Income_Spec;
      public string S_Deducts;
      public string S_Base;
      public string S_CalcTax;
      public string S_CalcTax_Divs;
      public string S_CalcTax_Spec;
      public string S_ProfitTaxCredit;
      public string S_TakenTax;
      public string S_TransferredTax;
      public string S_NonTakenTax;
      public string S_OverTakenTax;
      public string S_RetTax;

      /// <summary>
      /// True only when all nine identity fields, P_Inn through P_SerNum, are null or empty.
      /// EnumeratePersonBlocks treats such a row as a continuation of the current person.
      /// P_SheetNum is not part of the check.
      /// </summary>
      public bool IsPersonEmpty()
      {
        if (Stuff.NotNullOrEmpty(P_Inn))
          return false;
        if (Stuff.NotNullOrEmpty(P_Surname))
          return false;
        if (Stuff.NotNullOrEmpty(P_Name))
          return false;
        if (Stuff.NotNullOrEmpty(P_Patronymic))
          return false;
        if (Stuff.NotNullOrEmpty(P_Status))
          return false;
        if (Stuff.NotNullOrEmpty(P_BirthDate))
          return false;
        if (Stuff.NotNullOrEmpty(P_CitizenCode))
          return false;
        if (Stuff.NotNullOrEmpty(P_PassportCode))
          return false;
        if (Stuff.NotNullOrEmpty(P_SerNum))
          return false;
        return true;
      }

      /// <summary>
      /// Plain string comparison of the nine identity fields, so case, spacing and even a null
      /// versus an empty string make two rows count as different people.
      /// </summary>
      public bool IsPersonEqualTo(TRawLine aRec)
      {
        if (aRec == null)
          return false;
        if (P_Inn != aRec.P_Inn)
          return false;
        if (P_Surname != aRec.P_Surname)
          return false;
        if (P_Name != aRec.P_Name)
          return false;
        if (P_Patronymic != aRec.P_Patronymic)
          return false;
        if (P_Status != aRec.P_Status)
          return false;
        if (P_BirthDate != aRec.P_BirthDate)
          return false;
        if (P_CitizenCode != aRec.P_CitizenCode)
          return false;
        if (P_PassportCode != aRec.P_PassportCode)
          return false;
        if (P_SerNum != aRec.P_SerNum)
          return false;
        return true;
      }

      /// <summary>
      /// Writes one text line with every field in a fixed 10-character column followed by "|", in
      /// the same order as the columns are read.
      /// </summary>
      internal void Dump(StringBuilder aLog)
      {
        AppendFieldToLog(aLog, Emp_Imns);
        AppendFieldToLog(aLog, Emp_Kpp);
        AppendFieldToLog(aLog, Emp_Oktmo);
        AppendFieldToLog(aLog, P_Inn);
        AppendFieldToLog(aLog, P_Surname);
        AppendFieldToLog(aLog, P_Name);
        AppendFieldToLog(aLog, P_Patronymic);
        AppendFieldToLog(aLog, P_Status);
        AppendFieldToLog(aLog, P_BirthDate);
        AppendFieldToLog(aLog, P_CitizenCode);
        AppendFieldToLog(aLog, P_PassportCode);
        AppendFieldToLog(aLog, P_SerNum);
        AppendFieldToLog(aLog, M_Rate);
        AppendFieldToLog(aLog, M_Kbk);
        AppendFieldToLog(aLog, M_Month);
        AppendFieldToLog(aLog, M_IncomeDate);
        AppendFieldToLog(aLog, M_IncomeCode);
        AppendFieldToLog(aLog, M_IncomeSum);
        AppendFieldToLog(aLog, M_DeductCode);
        AppendFieldToLog(aLog, M_DeductSum);
        AppendFieldToLog(aLog, Y_DeductCode);
        AppendFieldToLog(aLog, Y_DeductSum);
        AppendFieldToLog(aLog, U_TransferredTerm);
        AppendFieldToLog(aLog, U_CalcTax);
        AppendFieldToLog(aLog, U_TakenTax);
        AppendFieldToLog(aLog, U_NonTakenIncome);
        AppendFieldToLog(aLog, U_NonTakenTax);
        AppendFieldToLog(aLog, U_OverTakenTax);
        AppendFieldToLog(aLog, U_RetDate);
        AppendFieldToLog(aLog, U_RetTax);
        AppendFieldToLog(aLog, Y_NotifCode);
        AppendFieldToLog(aLog, Y_NotifNum);
        AppendFieldToLog(aLog, Y_NotifDate);
        AppendFieldToLog(aLog, Y_NotifImns);
        AppendFieldToLog(aLog, S_Rate);
        AppendFieldToLog(aLog, S_Kbk);
        AppendFieldToLog(aLog, S_IncomeSum);
        AppendFieldToLog(aLog, S_Income_Divs);
        AppendFieldToLog(aLog, S_Income_Work);
        AppendFieldToLog(aLog, S_Income_Civ);
        AppendFieldToLog(aLog, S_Income_Spec);
        AppendFieldToLog(aLog, S_Deducts);
        AppendFieldToLog(aLog, S_Base);
        AppendFieldToLog(aLog, S_CalcTax);
        AppendFieldToLog(aLog, S_CalcTax_Divs);
        AppendFieldToLog(aLog, S_CalcTax_Spec);
        AppendFieldToLog(aLog, S_ProfitTaxCredit);
        AppendFieldToLog(aLog, S_TakenTax);
        AppendFieldToLog(aLog, S_TransferredTax);
        AppendFieldToLog(aLog, S_NonTakenTax);
        AppendFieldToLog(aLog, S_OverTakenTax);
        AppendFieldToLog(aLog, S_RetTax);
        AppendFieldToLog(aLog, P_SheetNum);
        aLog.AppendLine();
      }
    }

    /// <summary>
    /// Consecutive rows that belong to one person. First is the row whose identity fields stand for
    /// the whole block.
    /// </summary>
    internal class TRawPersonBlock
    {
      public TRawLine First;
      public readonly List<TRawLine> Lines = new List<TRawLine>();

      /// <summary>
      /// Resetting First as well lets the next Add set it again when EnumeratePersonBlocks reuses a
      /// single instance.
      /// </summary>
      public void Clear()
      {
        Lines.Clear();
        First = null;
      }

      /// <summary>
      /// Only the first row added after a Clear becomes First, so later rows never change the
      /// block's identity.
      /// </summary>
      public void Add(TRawLine aItem)
      {
        Lines.Add(aItem);
        if (First == null)
          First = aItem;
      }

      internal void Dump(StringBuilder aLog)
      {
        foreach (TRawLine vLine in Lines)
          vLine.Dump(aLog);
        aLog.AppendLine("----");
      }
    }

    /// <summary>
    /// Section 2 totals for one rate and KBK pair, summed over all persons. PersonsCount and
    /// SpecsCount count blocks, not rows.
    /// </summary>
    internal class TS2Page
    {
      public decimal Rate;
      public string Kbk;
      public decimal IncomeSum;
      public decimal Income_Divs;
      public decimal Income_Work;
      public decimal Income_Civ;
      public decimal Income_Specs;
      public int PersonsCount;
      public int SpecsCount;
      public decimal DeductsSum;
      public decimal CalcTax;
      public decimal CalcTax_Divs;
      public decimal CalcTax_Specs;
      public decimal AdvancedTax;
      public decimal ProfitTaxCredit;
      public decimal TakenTax;
      public decimal NonTakenTax;
      public decimal OverTakenTax;
      public decimal RetTax;
    }

    /// <summary>
    /// A tax amount with an optional date. It is used both for the four taken-tax slots and for
    /// each returned-tax date.
    /// </summary>
    internal class TS1Item
    {
      public DateTime? Date;
      public decimal Sum;
    }

    /// <summary>
    /// Section 1 data for one KBK: four taken-tax slots, indexed by due-date group 0..3, and
    /// returned tax summed per date.
    /// </summary>
    internal class TS1Page
    {
      public string Kbk;
      public readonly TS1Item[] TakenTaxes2;
      public readonly Dictionary<DateTime, TS1Item> RetTaxes = new Dictionary<DateTime, TS1Item>();

      /// <summary>
      /// All four slots are created up front, so AddTakenTax and WriteS1ToKprCells can index them
      /// without null checks.
      /// </summary>
      public TS1Page()
      {
        TakenTaxes2 = new TS1Item[4];
        for (int i = 0; i < 4; i++)
          TakenTaxes2[i] = new TS1Item();
      }

      /// <summary>
      /// An index outside 0..3 is ignored without error, so the amount is not counted anywhere.
      /// </summary>
      public void AddTakenTax(int aGroupIndex, decimal aSum)
      {
        if (aGroupIndex >= 0 && aGroupIndex < 4)
        {
          TakenTaxes2[aGroupIndex].Sum += aSum;
        }
      }

      public void AddRetTax(DateTime? aDate, decimal aSum)
      {
        AddToTaxList(RetTaxes, aDate, aSum);
      }

      /// <summary>
      /// The key is aDate.Denull() while the stored item keeps the original nullable date. Repeated
      /// dates are summed: returns of 100 and 50 on the same date give a single item of 150.
      /// </summary>
      private void AddToTaxList(Dictionary<DateTime, TS1Item> aDict, DateTime? aDate, decimal aSum)
      {
        TS1Item vItem = aDict.GetValueDef(aDate.Denull());
        if (vItem == null)
        {
          vItem = new TS1Item() {Date = aDate, Sum = aSum};
          aDict.Add(aDate.Denull(), vItem);
        }
        else
        {
          vItem.Sum += aSum;
        }
      }
    }

    /// <summary>
    /// Sets fForm to Q4 before anything else, so that volumes and the document context are used.
    /// Returns null if the file dialog is cancelled. Otherwise it returns whatever the lambda
    /// assigned by the time ProgressManager.Execute returns.
    /// </summary>
    public ImportResult AskAndImportFileToDocument_Q4(DocSlot aDoc, IWin32Window aOwner)
    {
      fForm = EnDocForm.Q4;
      string vFileName = AskFileForImportToDocument(aDoc, aOwner);
      if (Stuff.IsNullOrEmpty(vFileName))
        return null;
      ImportResult vImResult = null;
      ProgressManager.Execute(x =>
      {
        vImResult = ImportFileToDocument(aDoc, vFileName, x);
      }, "Загрузка Excel-файла в документ", null);
      return vImResult;
    }

    /// <summary>
    /// Same flow as the Q4 entry point, but for Q13. ImportFileToDocument then leaves fDocContext
    /// null, and PerformImport builds no person records.
    /// </summary>
    public ImportResult AskAndImportFileToDocument_Q13(DocSlot aDoc, IWin32Window aOwner)
    {
      fForm = EnDocForm.Q13;
      string vFileName = AskFileForImportToDocument(aDoc, aOwner);
      if (Stuff.IsNullOrEmpty(vFileName))
        return null;
      ImportResult vImResult = null;
      ProgressManager.Execute(x =>
      {
        vImResult = ImportFileToDocument(aDoc, vFileName, x);
      }, "Загрузка Excel-файла в документ", null);
      return vImResult;
    }

    /// <summary>
    /// Only the Q4 form works with volumes; FindRequiredVolumes is also called only for Q4.
    /// </summary>
    protected override bool HasPfrVolumes()
    {
      return fForm == EnDocForm.Q4;
    }

    /// <summary>
    /// Fills the base-class fields that every later step reads, so it must run before
    /// PerformImport.
    /// </summary>
    protected ImportResult ImportFileToDocument(DocSlot aDoc, string aFileName, IProgressBlock aProgress)
    {
      ProgressManager.EnsureProgressPresent(ref aProgress);
      fDoc = aDoc;
      fFileName = aFileName;
      fEmployerID = fDoc.Stream.Sender.TaxpayerID;

      // For Q4, the document context cache is invalidated so that volume and cell lookups see the
      // document's current state.
      switch (fForm)
      {
        case EnDocForm.Q13:
          fDocContext = null;
          break;
        case EnDocForm.Q4:
          fDocContext = PfrDocContextProvider.GetDocContext(aDoc);
          fDocContext.InvalidateCache();
          break;
      }

      // Called outside PerformImport's try block, so an InvalidDataException for a period that is
      // not a quarter reaches the caller directly and not the import result.
      fTermsInQuartal = GetTermInQuartal(fDoc.Period.Year, fDoc.Period.Month);

      // A fresh result with one unit and one main file is built for every call. Errors raised
      // later are attached to these objects.
      fImResult = new ImportResult();
      fImUnit = fImResult.AddUnit();
      fImFile = fImUnit.AddFile(aFileName, EnImportedFileType.MainFile);

      PerformImport(aProgress);
      return fImResult;
    }

    protected string AskFileForImportToDocument(DocSlot aDoc, IWin32Window aOwner)
    {
      const string cExcelFilesFilter = @"Файлы Excel (*.xlsx)|*.xlsx|Все файлы|*";
      return OiDialogs.AskFileNameForOpening("Укажите загружаемый Excel-файл", cExcelFilesFilter, null, "ImportFolder", aOwner);
    }

    #region Import

    /// <summary>
    /// Runs the whole import. It prepares the document, opens the workbook, reads the person
    /// blocks, writes the section totals and saves the cells. vIsOk turns true only once a sheet
    /// and a data row have been found, and it alone decides whether the reload event is sent at the
    /// end.
    /// </summary>
    protected virtual void PerformImport(IProgressBlock aProgress)
    {
      bool vIsOk = false;
      double vPosStep = 0;

      // Подготовка процесса
      aProgress.SetAppearance(true, 1, 3);
      aProgress.StopEnabled = true;
      aProgress.Position = 0;
      aProgress.SubCaption = "Подготовка к загрузке";
      try
      {
        // Volume lookup and document population happen only for Q4. Q13 goes straight to making
        // sure the cells exist.
        if (fForm == EnDocForm.Q4)
        {
          FindRequiredVolumes();
          PopulateDocumentIfNeed();
        }
        EnsureKprCellsCreated();
        aProgress.Position = 0.05;

        // Clearing here keeps totals from an earlier import on the same instance out of this one.
        fS1Pages.Clear();
        fS2Pages.Clear();

        // Открываем Excel-файл
        using (XelDoc vXDoc = OpenExcelFile(fFileName))
        {
          fXDoc = vXDoc;
          // Only the first sheet of the workbook is read.
          fXSheet = fXDoc.Sheets.FirstOrDefault();
          if (fXSheet == null)
            throw CriticalError("В Excel-файле не найдено ни одной вкладки. Импорт невозможен.");

          // Searches at most the first 100 rows. A result of -1 (or any non-positive value) aborts
          // with a critical error.
          fFirstDataLineNum = FindFirstRowWithData(100);
          if (fFirstDataLineNum <= 0)
            throw CriticalError("В Excel-файле на первой вкладке среди первых 100 строк не найдено данных для загрузки. Импорт невозможен.");

          // В файле определе ОК для данных группы, инициализируем результат импорта
          vIsOk = true;
          // The unit is flagged for reload and tied to the target document before any data is
          // written.
          fImUnit.NeedReload = true;
          if (fImUnit.Doc == null)
            fImUnit.CreateDocWithSubjects();
          fImUnit.Doc.Doc = fDoc;

          // Подготавливаем АП к импорту (очищаем, в случае обычной загрузки или готовим к дозагрузке относительно уже имеющихся данных)
          if (fIsAppendingImport)
          {
            aProgress.SubCaption = "Подготовка документа к дозагрузке";
            PrepareDocumentBeforeAppendingImport();
          }
          else
          {
            aProgress.SubCaption = "Очистка и подготовка документа к загрузке";
            ClearDocumentBeforeImport();
          }
          vPosStep += 0.05;
          aProgress.Position = vPosStep;

          // накопление данных о блоках и информации о ставках
          foreach (TRawPersonBlock vBlock in EnumeratePersonBlocks(true))
          {
            switch (fForm)
            {
              case EnDocForm.Q13:
                break;
              case EnDocForm.Q4:
                // Only Q4 builds and saves a per-person record. A null record is skipped and not
                // saved.
                RootRec vRec = PersonBlockToRecord(vBlock);
                if (vRec != null)
                  SaveImportedSubdoc(cSubDocType, vRec, fMainVolumeID);
                break;
            }
            // Section totals are gathered for both forms from the same block.
            PersonBlock_ReadS1(vBlock);
            PersonBlock_ReadS2(vBlock);
          }
          // Written only after every block is read, because the totals in fS1Pages and fS2Pages
          // cover all persons.
          WriteS1ToKprCells(fKprCells);
          WriteS2ToKprCells(fKprCells);

          SaveKprCells();
        }
        fXDoc = null;

        // Если строки считаны корректно, без критических ошибок - фиксируем корректность
        fImUnit.IsImported = !fImUnit.HasCriticalErrors();
      }
      catch (ExchangeCriticalErrorException vEx)
      {
        // Critical errors are recorded on the unit, with the file name appended when one is known.
        // Fatal errors are recorded on the overall result.
        if (fImUnit != null)
        {
          if (fImFile != null && Stuff.NotNullOrEmpty(fImFile.FileName))
            fImUnit.CommonErrors.Add(ErrorLevel.Critical, vEx.Message.EndWith(".") + " Файл: " + fImFile.FileName + ".");
          else
            fImUnit.CommonErrors.Add(ErrorLevel.Critical, vEx.Message);
        }
        else
          fImResult.CommonErrors.Add(ErrorLevel.Critical, vEx.Message);
      }
      catch (ExchangeFatalErrorException vEx)
      {
        fImResult.CommonErrors.Add(ErrorLevel.Fatal, vEx.Message);
      }
      catch (ExchangeBreakCurrentDocException)
      {
        fImResult.AbortedByUser = true;
      }
      catch (ExchangeBreakAllDocsException)
      {
        fImResult.AbortedByUser = true;
      }
      catch (XmlException vXmlEx)
      {
        AddError(ErrorLevel.Critical, "Ошибка формата XML, строка " + vXmlEx.LineNumber + ", позиция " + vXmlEx.LinePosition + ": " + vXmlEx.Message);
      }
      catch (IOException vIOEx)
      {
        AddError(ErrorLevel.Critical, "Ошибка при чтении файла: " + vIOEx.Message.EndWith("."));
      }
      finally
      {
        FinalizeImport();
      }
      // Отправка уведомления благожелательным подпискам, что необходимо перезагрузить документ
      if (vIsOk && (fDoc != null) && !fDoc.ID.IsEmpty())
      {
        ProgressManager.InvokeInMainThread(() => 
        { 
          DocumentReloadNeedEvent.PublishMe(fDoc.ID); 
        });
      }
    }

    protected XelDoc OpenExcelFile(string aFileName)
    {
      return XelDoc.OpenForImport(aFileName, false);
    }

    #region Parse

    /// <summary>
    /// Maps the fixed column layout onto the record. Columns 0-2 are employer, 3-11 identity, 12-19
    /// monthly income, 20-33 per-row tax and notice fields, 34-51 section 2 figures, and 52 the
    /// sheet number. Every field is overwritten, so one TRawLine can be reused from row to row
    /// without stale values.
    /// </summary>
    protected void ReadRawLineTo(XelRow aRow, TRawLine aRec)
    {
      aRec.LineNum = aRow.LineNum;

      aRec.Emp_Imns = aRow.XValues(0);
      aRec.Emp_Kpp = aRow.XValues(1);
      aRec.Emp_Oktmo = aRow.XValues(2);

      aRec.P_Inn = aRow.XValues(3);
      aRec.P_Surname = aRow.XValues(4);
      aRec.P_Name = aRow.XValues(5);
      aRec.P_Patronymic = aRow.XValues(6);
      aRec.P_Status = aRow.XValues(7);
      // Date columns (8, 15, 22, 28, 32) are read with ForceDate so that date cells come back as
      // text that the date parsers downstream can handle.
      aRec.P_BirthDate = aRow.XValues(8, null, EnCellOptions.ForceDate);
      aRec.P_CitizenCode = aRow.XValues(9);
      aRec.P_PassportCode = aRow.XValues(10);
      aRec.P_SerNum = aRow.XValues(11);

      aRec.M_Rate = aRow.XValues(12);
      aRec.M_Kbk = aRow.XValues(13);
      aRec.M_Month = aRow.XValues(14);
      aRec.M_IncomeDate = aRow.XValues(15, null, EnCellOptions.ForceDate);
      aRec.M_IncomeCode = aRow.XValues(16);
      aRec.M_IncomeSum = aRow.XValues(17);
      aRec.M_DeductCode = aRow.XValues(18);
      aRec.M_DeductSum = aRow.XValues(19);

      aRec.Y_DeductCode = aRow.XValues(20);
      aRec.Y_DeductSum = aRow.XValues(21);
      aRec.U_TransferredTerm = aRow.XValues(22, null, EnCellOptions.ForceDate);
      aRec.U_CalcTax = aRow.XValues(23);
      aRec.U_TakenTax = aRow.XValues(24);
      aRec.U_NonTakenIncome = aRow.XValues(25);
      aRec.U_NonTakenTax = aRow.XValues(26);
      aRec.U_OverTakenTax = aRow.XValues(27);
      aRec.U_RetDate = aRow.XValues(28, null, EnCellOptions.ForceDate);
      aRec.U_RetTax = aRow.XValues(29);
      aRec.Y_NotifCode = aRow.XValues(30);
      aRec.Y_NotifNum = aRow.XValues(31);
      aRec.Y_NotifDate = aRow.XValues(32, null, EnCellOptions.ForceDate);
      aRec.Y_NotifImns = aRow.XValues(33);

      aRec.S_Rate = aRow.XValues(34);
      aRec.S_Kbk = aRow.XValues(35);
      aRec.S_IncomeSum = aRow.XValues(36);
      aRec.S_Income_Divs = aRow.XValues(37);
      aRec.S_Income_Work = aRow.XValues(38);
      aRec.S_Income_Civ = aRow.XValues(39);
      aRec.S_Income_Spec = aRow.XValues(40);
      aRec.S_Deducts = aRow.XValues(41);
      aRec.S_Base = aRow.XValues(42);
      aRec.S_CalcTax = aRow.XValues(43);
      aRec.S_CalcTax_Divs = aRow.XValues(44);
      aRec.S_CalcTax_Spec = aRow.XValues(45);
      aRec.S_ProfitTaxCredit = aRow.XValues(46);
      aRec.S_TakenTax = aRow.XValues(47);
      aRec.S_TransferredTax = aRow.XValues(48);
      aRec.S_NonTakenTax = aRow.XValues(49);
      aRec.S_OverTakenTax = aRow.XValues(50);
      aRec.S_RetTax = aRow.XValues(51);

      aRec.P_SheetNum = aRow.XValues(52);
    }

    /// <summary>
    /// Returns the position of the first data row, counting every row that XelImportingRows yields.
    /// It returns -1 if no data row appears within aMaxLineNum rows or the sheet ends first.
    /// </summary>
    protected int FindFirstRowWithData(int aMaxLineNum)
    {
      int vRowNum = 0;
      // One record is reused for every row; ReadRawLineTo overwrites all of its fields.
      TRawLine vRec = new TRawLine();
      foreach (XelRow vRow in fXSheet.XelImportingRows(cMaxColsCount, true))
      {
        vRowNum++;
        if (vRowNum > aMaxLineNum)
          return -1;
        ReadRawLineTo(vRow, vRec);
        if (IsDataLine(vRec))
          return vRowNum;
      }
      return -1;
    }

    /// <summary>
    /// Tells data rows from headers. A non-empty INN alone decides: exactly 12 digits is data,
    /// anything else is not, and the birth date is not checked. Without an INN, a birth date
    /// accepted by IsRusDate makes the row data.
    /// </summary>
    protected bool IsDataLine(TRawLine aRec)
    {
      string s = aRec.P_Inn;
      if (Stuff.NotNullOrEmpty(s))
        return Stable.IsDigitalString(s) && (s.XLength() == 12);

      s = aRec.P_BirthDate;
      if (Stuff.NotNullOrEmpty(s))
        return Stable.IsRusDate(s);

      return false;
    }

    /// <summary>
    /// Pads or cuts each value to 10 characters: "ABCDEFGHIJKL" becomes "ABCDEFGHIJ|", and "12"
    /// becomes "12" plus eight spaces and "|". Empty values become ten spaces.
    /// </summary>
    private static void AppendFieldToLog(StringBuilder aLog, string aValue)
    {
      if (Stuff.IsNullOrEmpty(aValue))
        aValue = new string(' ', 10);
      else
      {
        aValue = aValue.Left(10).PadRight(10);
      }
      aLog.Append(aValue).Append("|");
    }

    /// <summary>
    /// Блоки одинаковых ФЛ
    /// </summary>
    protected IEnumerable<TRawPersonBlock> EnumeratePersonBlocks(bool aUseOneInstance)
    {
      // Rows before fFirstDataLineNum and empty rows are skipped. Rows with no identity that come
      // before any person are dropped. An identity-free row joins the current block, and a row
      // whose identity differs from the block's first row starts a new one. Only neighbouring rows
      // merge: people A, B, A give three blocks.
      int vLineNum = 0;
      TRawPersonBlock vCurBlock = null;
      TRawLine vCurLine = null;
      TRawLine vLine;

      bool vIsNewPerson;
      bool vNeedToYield = false;
      if (aUseOneInstance)
        vCurBlock = new TRawPersonBlock();
      foreach (XelRow vRow in fXSheet.XelImportingRows(cMaxColsCount, true))
      {
        vLineNum++;
        if (vLineNum < fFirstDataLineNum)
          continue;
        if (vRow.IsEmpty())
          continue;
        // A new TRawLine per row is needed here, because each row is kept in the block's list.
        vLine = new TRawLine();
        ReadRawLineTo(vRow, vLine);
        if ((vCurLine == null) && vLine.IsPersonEmpty())
          continue;

        vIsNewPerson = false;
        if (vCurLine == null)
          vIsNewPerson = true;
        else if (vLine.IsPersonEmpty())
          vIsNewPerson = false;
        else if (!vLine.IsPersonEqualTo(vCurLine))
          vIsNewPerson = true;

        if (vIsNewPerson)
        {
          // The finished block is yielded before it is cleared or replaced, so the caller sees it
          // whole.
          if (vNeedToYield)
          {
            yield return vCurBlock;
          }
          // Начали новый блок
          if (!aUseOneInstance)
            vCurBlock = new TRawPersonBlock();
          else
            vCurBlock.Clear();

          vCurLine = vLine;
          vNeedToYield = false;
        }

        // vNeedToYield marks that the current block holds at least one row and must still be
        // handed out.
        vCurBlock.Add(vLine);
        vNeedToYield = true;
      }

      // The last block has no following new person to trigger its yield, so it is returned after
      // the loop.
      if (vNeedToYield)
      {
        // Возвращаем последний блок
        yield return vCurBlock;
      }
    }

    /// <summary>
    /// Builds one person record from a block. Identity comes from the block's first row only, and
    /// the sheets come from all of its rows. Property-changed events stay suspended while the
    /// record is filled and are resumed just before it is returned.
    /// </summary>
    protected RootRec PersonBlockToRecord(TRawPersonBlock aBlock)
    {
      RootRec vRec = new RootRec();
      vRec.SuspendPropertyChangedEvents();

      vRec.Doc = fDoc;
      vRec.SubDocType = cSubDocType;
      vRec.SubDocID = 0;

      TRawLine vLine = aBlock.First;
      if (vLine == null)
        return null;

      // ФЛ + Пасспорт
      vRec.Inn = vLine.P_Inn;
      vRec.Surname = vLine.P_Surname;
      vRec.Name = vLine.P_Name;
      vRec.Patronymic = vLine.P_Patronymic;
      // Status codes 1 through 8 map to resident statuses, with both 6 and 8 giving Patent. Any
      // other value, including an empty cell, leaves ResidentStatus untouched.
      switch (vLine.P_Status.StableToInt())
      {
        case 1:
          vRec.ResidentStatus = PfrResidentStatus.Resident;
          break;
        case 2:
          vRec.ResidentStatus = PfrResidentStatus.NonResident;
          break;
        case 3:
          vRec.ResidentStatus = PfrResidentStatus.NRSpecialist;
          break;
        case 4:
          vRec.ResidentStatus = PfrResidentStatus.NRAssistant;
          break;
        case 5:
          vRec.ResidentStatus = PfrResidentStatus.NRRefugee;
          break;
        case 6:
          vRec.ResidentStatus = PfrResidentStatus.Patent;
          break;
        case 7:
          vRec.ResidentStatus = PfrResidentStatus.ResSpecialist;
          break;
        case 8:
          vRec.ResidentStatus = PfrResidentStatus.Patent;
          break;
      }
      vRec.BirthDate = vLine.P_BirthDate.StableToDate();
      if (vLine.P_CitizenCode.NotNullOrEmpty())
      {
        // The citizenship code is reparsed as an integer and rendered with ToNumCode at width 3
        // before the lookup; an unrecognised code leaves CitizenshipID unset.
        var vCountry = CountriesDict.RecognizeCountry(vLine.P_CitizenCode.StableToInt().ToNumCode(3));
        if (vCountry != null)
          vRec.CitizenshipID = vCountry.Id;
      }
      if (vLine.P_PassportCode.NotNullOrEmpty())
      {
        // The document-type code is handled the same way at width 2. Both a missing and an
        // unrecognised code end in the fallback type below.
        var vPassport = PassportTypesDict.GetByCode(vLine.P_PassportCode.StableToInt().ToNumCode(2));
        if (vPassport != null)
          vRec.PassportCertType = vPassport.Id;
      }
      if (vRec.PassportCertType.IsNullOrEmpty())
        vRec.PassportCertType = PassportTypesDict.OtherDocsPassportTypeId;
      string vSer, vNum;
      string vSerNum = vLine.P_SerNum; // Есть данные и без имени паспорта
      // If the value splits on a space, the two parts are trimmed into series and number;
      // otherwise the whole value becomes the number and the series is empty.
      if (vSerNum.SplitTwoTokens(' ', out vSer, out vNum, true))
      {
        vRec.PassportSeries = vSer.XTrim();
        vRec.PassportNumber = vNum.XTrim();
      }
      else
      {
        vRec.PassportSeries = "";
        vRec.PassportNumber = vSerNum;
      }

      // Разделы
      int? vSheetNum = vLine.P_SheetNum.XelStrToNuInt();
      if (vSheetNum.Denull() > 0)
        fWasSourceSheetNum = true;

      if (!fWasSourceSheetNum)
      {
        fSheetNum++;
        vSheetNum = fSheetNum;
      }
      vRec.SheetNum = vSheetNum;
      vRec.CorrType = PfrCorrType.Source;

      PersonBlockToRecord_ReadSheets(aBlock, vRec);

      vRec.ResumePropertyChangedEvents(true);
      return vRec;
    }

    /// <summary>
    /// Works in two passes over the block. The first builds one SheetRec per "rate_KBK" key from
    /// the monthly income columns. The second adds the section 2 figures to those same sheets.
    /// </summary>
    protected void PersonBlockToRecord_ReadSheets(TRawPersonBlock aBlock, RootRec vRec)
    {
      Dictionary<string, SheetRec> vSheets = new Dictionary<string, SheetRec>();

      decimal vRate;
      string vKbk, vKey;
      SheetRec vSheet;
      foreach (TRawLine vLine in aBlock.Lines)
      {
        vRate = vLine.M_Rate.XelStrToDecimal();
        // Rows without a positive monthly rate add nothing to any sheet.
        if (vRate <= 0)
          continue;
        vKbk = vLine.M_Kbk;

        // The same key format is used in the second pass and in PersonBlock_ReadS2, so totals only
        // match up when rate and KBK are identical text after parsing.
        vKey = vRate.StableToString() + "_" + vKbk;
        vSheet = vSheets.GetValueDef(vKey);
        if (vSheet == null)
        {
          vSheet = new SheetRec();
          // Events and income updates stay suspended until the loop at the end of this method
          // resumes them for every sheet.
          vSheet.SuspendPropertyChangedEvents();

          // Сохраняем данные в новой структуре
          vSheet.AutoCalcTax = false;
          vSheet.TakenTaxSameAsCalc = false;
          vSheet.TransferredSameAsTaken = false;
          vSheet.Rate = vRate;
          vSheet.Kbk = vKbk;
          vSheet.StructuredIncomes.BeginUpdate();

          vRec.Sheets.Add(vSheet);

          vSheets.Add(vKey, vSheet);
        }

        // сбор доходов
        int vIncomeMonth = vLine.M_Month.XelStrToInt();
        // Income is recorded only for months 1 to 12 with a non-zero income code. Other rows still
        // create the sheet but add no income.
        if (vIncomeMonth >= 1 && vIncomeMonth <= 12)
        {
          int vIncomeCode = vLine.M_IncomeCode.XelStrToInt();
          if (vIncomeCode != 0)
          {
            decimal vSum = vLine.M_IncomeSum.XelStrToDecimal(2);
            int vDeductCode = vLine.M_DeductCode.XelStrToInt();
            decimal vDeductSum = vLine.M_DeductSum.XelStrToDecimal(2);

            bool vDoAdd = true;
            // A row with a deduction code is attached to an income already recorded for the same
            // month and code, if there is one. For example, row 1 (month 3, code 10, sum 100) adds
            // the income, and row 2 (month 3, code 10, deduction 20 of 50) adds a 50 deduction to
            // it while its own income sum is ignored.
            if (vDeductCode != 0)
            {
              var vIncome = vSheet.StructuredIncomes.FindIncome(vIncomeMonth, vIncomeCode);
              if (vIncome != null)
              {
                vDoAdd = false;
                vIncome.AddDeduct(vDeductCode, vDeductSum);
              }
            }
            if (vDoAdd)
            {
              var vIncome = vSheet.StructuredIncomes.AddIncome(vIncomeMonth);
              vIncome.ID = vIncomeCode;
              vIncome.Sum = vSum;
              if (vDeductCode != 0)
              {
                vIncome.AddDeduct(vDeductCode, vDeductSum);
              }
            }

            // Non-withheld income is summed only from rows that passed the month and code checks
            // above.
            decimal vNonTakenIncome = vLine.U_NonTakenIncome.XelStrToDecimal(2);
            vSheet.NonTakenIncome = vSheet.NonTakenIncome + vNonTakenIncome;
          }
        }
      }

      decimal vTaxRate;
      string vTaxKbk, vTaxKey;
      SheetRec vTaxSheet;
      // Section 2 figures go only to sheets the first pass created with the same key. A rate and
      // KBK that never appear in the monthly columns contribute nothing to the record.
      foreach (TRawLine vLine in aBlock.Lines)
      {
        vTaxRate = vLine.S_Rate.XelStrToDecimal();
        if (vTaxRate <= 0)
          continue;

        vTaxKbk = vLine.S_Kbk;
        if (Stuff.IsNullOrEmpty(vTaxKbk))
          continue;

        vTaxKey = vTaxRate.StableToString() + "_" + vTaxKbk;
        vTaxSheet = vSheets.GetValueDef(vTaxKey);
        if (vTaxSheet != null)
        {
          vTaxSheet.TaxingIncome += vLine.S_Base.XelStrToDecimal(2);
          vTaxSheet.CalculTax += vLine.S_CalcTax.XelStrToDecimal();
          vTaxSheet.ProfitTaxCredit += vLine.S_ProfitTaxCredit.XelStrToDecimal();
          vTaxSheet.TakenTax += vLine.S_TakenTax.XelStrToDecimal();
          vTaxSheet.TransferredTax += vLine.S_TransferredTax.XelStrToDecimal();
          vTaxSheet.OvertakenTax += vLine.S_OverTakenTax.XelStrToDecimal();
          vTaxSheet.NonTakenTax += vLine.S_NonTakenTax.XelStrToDecimal();
        }
      }

      // Closes the BeginUpdate and Suspend calls made when each sheet was created, once all rows
      // are in.
      foreach (SheetRec vSheet2 in vRec.Sheets)
      {
        vSheet2.StructuredIncomes.EndUpdate();
        vSheet2.CommitCaches();
        vSheet2.ResumePropertyChangedEvents(true);
      }
    }

    /// <summary>
    /// Adds the block's rows to the section 1 pages. The grouping uses the monthly KBK column, and
    /// rows with no KBK, or with no date and no amount in both the transfer and return columns, are
    /// skipped.
    /// </summary>
    protected void PersonBlock_ReadS1(TRawPersonBlock aBlock)
    {
      foreach (TRawLine vLine in aBlock.Lines)
      {
        string vKbk = vLine.M_Kbk;
        if (Stuff.IsNullOrEmpty(vKbk))
          continue;
        DateTime? vDate = vLine.U_TransferredTerm.XelStrToDate();
        DateTime? vDateRet = vLine.U_RetDate.XelStrToDate();
        decimal vSum = vLine.U_TakenTax.XelStrToDecimal();
        decimal vSumRet = vLine.U_RetTax.XelStrToDecimal();
        if (vDate == null && vDateRet == null && vSum == 0 && vSumRet == 0)
          continue;

        string vKbk2 = vKbk.Denull();
        TS1Page vPage = fS1Pages.GetValueDef(vKbk2);
        if (vPage == null)
        {
          vPage = new TS1Page();
          vPage.Kbk = vKbk;
          fS1Pages.Add(vKbk2, vPage);
        }
        
        // A taken amount whose date is missing or matches none of the quarter's due dates gets
        // index -1 and is not counted.
        if (vDate != null || vSum != 0)
        {
          int vGroupIndex = TakenDateToS1GroupIndex(vDate);
          if (vGroupIndex >= 0)
            vPage.AddTakenTax(vGroupIndex, vSum);
        }

        if (vDateRet != null || vSumRet != 0)
        {
          vPage.AddRetTax(vDateRet, vSumRet);
        }
      }
    }

    /// <summary>
    /// Maps a transfer date to slot 0..3 by matching it to the quarter's due dates, with
    /// uncorrected dates checked before corrected ones. For Q4 of 2023, 31.12 gives 3
    /// (uncorrected), 29.12 gives 3 (corrected), 28.12 gives 2, and any other date gives -1.
    /// </summary>
    protected int TakenDateToS1GroupIndex(DateTime? aDate)
    {
      if (aDate == null)
        return -1;
      DateTime vDate = aDate.Value;

      // НеСкорректированные сроки
      if (fTermsInQuartal.UncorrectedTerm1.HasValue && vDate == fTermsInQuartal.UncorrectedTerm1)
        return 0;
      if (fTermsInQuartal.UncorrectedTerm2.HasValue && vDate == fTermsInQuartal.UncorrectedTerm2)
        return 1;
      if (fTermsInQuartal.UncorrectedTerm3 != null && vDate == fTermsInQuartal.UncorrectedTerm3)
        return 2;
      if (fTermsInQuartal.UncorrectedTerm4 != null && vDate == fTermsInQuartal.UncorrectedTerm4)
        return 3;

      // Скорректированные сроки
      if (fTermsInQuartal.CorrectedTerm1.HasValue && vDate == fTermsInQuartal.CorrectedTerm1)
        return 0;
      if (fTermsInQuartal.CorrectedTerm2.HasValue && vDate == fTermsInQuartal.CorrectedTerm2)
        return 1;
      if (fTermsInQuartal.CorrectedTerm3.HasValue && vDate == fTermsInQuartal.CorrectedTerm3)
        return 2;
      if (fTermsInQuartal.CorrectedTerm4.HasValue && vDate == fTermsInQuartal.CorrectedTerm4)
        return 3;

      return -1;
    }

    /// <summary>
    /// Adds the block's section 2 columns into the shared pages by "rate_KBK". Rows with no
    /// positive rate or no KBK are skipped.
    /// </summary>
    protected void PersonBlock_ReadS2(TRawPersonBlock aBlock)
    {
      // These sets are local to one block, so each page counts a block at most once in
      // PersonsCount and in SpecsCount. Three rows at one rate and KBK add 1, and the same person
      // split into two blocks counts twice.
      var vPersonDefinedPages = new HashSet<string>();
      var vSpecDefinedPages = new HashSet<string>();
      decimal vRate;
      string vKbk, vKey;
      TS2Page vPage;
      foreach (TRawLine vLine in aBlock.Lines)
      {
        vRate = vLine.S_Rate.XelStrToDecimal();
        if (vRate <= 0)
          continue;
        vKbk = vLine.S_Kbk;
        if (Stuff.IsNullOrEmpty(vKbk))
          continue;

        vKey = vRate.StableToString() + "_" + vKbk;
        vPage = fS2Pages.GetValueDef(vKey);
        if (vPage == null)
        {
          vPage = new TS2Page();
          vPage.Rate = vRate;
          vPage.Kbk = vKbk;
          fS2Pages.Add(vKey, vPage);
        }
        vPage.IncomeSum += vLine.S_IncomeSum.XelStrToDecimal(2);
        vPage.Income_Divs += vLine.S_Income_Divs.XelStrToDecimal(2);
        vPage.Income_Work += vLine.S_Income_Work.XelStrToDecimal(2);
        vPage.Income_Civ += vLine.S_Income_Civ.XelStrToDecimal(2);
        vPage.Income_Specs += vLine.S_Income_Spec.XelStrToDecimal(2);
        vPage.DeductsSum += vLine.S_Deducts.XelStrToDecimal(2);
        vPage.CalcTax += vLine.S_CalcTax.XelStrToDecimal();
        vPage.CalcTax_Divs += vLine.S_CalcTax_Divs.XelStrToDecimal();
        vPage.CalcTax_Specs += vLine.S_CalcTax_Spec.XelStrToDecimal();
        vPage.ProfitTaxCredit += vLine.S_ProfitTaxCredit.XelStrToDecimal();
        vPage.TakenTax += vLine.S_TakenTax.XelStrToDecimal();
        vPage.NonTakenTax += vLine.S_NonTakenTax.XelStrToDecimal();
        vPage.OverTakenTax += vLine.S_OverTakenTax.XelStrToDecimal();
        vPage.RetTax += vLine.S_RetTax.XelStrToDecimal();
        if (vPersonDefinedPages.Add(vKey))
          vPage.PersonsCount++;
        // A block counts toward SpecsCount only if at least one of its rows has a positive value
        // in the specialist income column.
        if (vLine.S_Income_Spec.XelStrToDecimal(2) > 0)
        {
          if (vSpecDefinedPages.Add(vKey))
            vPage.SpecsCount++;
        }
      }
    }

    /// <summary>
    /// Writes the section 1 pages in KBK order with a 0-based page index. Returned taxes are
    /// written in date order, each under its own item index.
    /// </summary>
    protected void WriteS1ToKprCells(IKprCellsStorage aCells)
    {
      // Сортируем по строке КБК
      var vOrderedPages = fS1Pages.Values.OrderBy(x => x.Kbk.Denull()).ToList();

      int vPageIndex = -1;
      foreach (TS1Page vPage in vOrderedPages)
      {
        vPageIndex++;
        aCells.SetValue("01nn00200004", vPage.Kbk, vPageIndex);
        aCells.SetValue("01nn01700004", vPage.TakenTaxes2[0].Sum, vPageIndex);
        aCells.SetValue("01nn01800004", vPage.TakenTaxes2[1].Sum, vPageIndex);
        aCells.SetValue("01nn01900004", vPage.TakenTaxes2[2].Sum, vPageIndex);
        aCells.SetValue("01nn02000004", vPage.TakenTaxes2[3].Sum, vPageIndex);

        var vRetItems = vPage.RetTaxes.Values.OrderBy(x => x.Date.Denull()).ToList();
        int vRetIndex = -1;
        foreach (TS1Item vItem in vRetItems)
        {
          vRetIndex++;
          aCells.SetValue("01nn011xxx02", vItem.Date, vPageIndex, vRetIndex);
          aCells.SetValue("01nn011xxx04", vItem.Sum, vPageIndex, vRetIndex);
        }
      }
    }

    /// <summary>
    /// Writes the section 2 pages ordered by rate, then KBK, with a 0-based page index. Every page
    /// total goes to its own cell code.
    /// </summary>
    protected void WriteS2ToKprCells(IKprCellsStorage aCells)
    {
      // Сортируем по Ставке, строке КБК
      var vOrderedPages = fS2Pages.Values.OrderBy(x => x.Rate).ThenBy(x => x.Kbk.Denull()).ToList();

      int vPageIndex = -1;
      foreach (TS2Page vPage in vOrderedPages)
      {
        vPageIndex++;
        aCells.SetValue("02nn00100003", vPage.Rate, vPageIndex);
        aCells.SetValue("02nn00200003", vPage.Kbk, vPageIndex);
        aCells.SetValue("02nn00500003", vPage.IncomeSum, vPageIndex);
        aCells.SetValue("02nn00700003", vPage.Income_Divs, vPageIndex);
        aCells.SetValue("02nn00800003", vPage.Income_Work, vPageIndex);
        aCells.SetValue("02nn00900003", vPage.Income_Civ, vPageIndex);
        aCells.SetValue("02nn02400003", vPage.Income_Specs, vPageIndex);
        aCells.SetValue("02nn01000003", vPage.PersonsCount, vPageIndex);
        aCells.SetValue("02nn02000003", vPage.SpecsCount, vPageIndex);
        aCells.SetValue("02nn01100003", vPage.DeductsSum, vPageIndex);
        aCells.SetValue("02nn01200003", vPage.CalcTax, vPageIndex);
        aCells.SetValue("02nn01300003", vPage.CalcTax_Divs, vPageIndex);
        aCells.SetValue("02nn02200003", vPage.CalcTax_Specs, vPageIndex);
        aCells.SetValue("02nn01400003", vPage.AdvancedTax, vPageIndex);
        aCells.SetValue("02nn02300003", vPage.ProfitTaxCredit, vPageIndex);
        aCells.SetValue("02nn01500003", vPage.TakenTax, vPageIndex);
        aCells.SetValue("02nn01600003", vPage.NonTakenTax, vPageIndex);
        aCells.SetValue("02nn01700003", vPage.OverTakenTax, vPageIndex);
        aCells.SetValue("02nn01800003", vPage.RetTax, vPageIndex);
      }
    }

    /// <summary>
    /// Up to four due dates per quarter, each in an uncorrected and a corrected form. Only the
    /// fourth quarter fills the fourth pair; the others leave it null.
    /// </summary>
    protected class TTermsInQuartal
    {
      public DateTime? UncorrectedTerm1;
      public DateTime? CorrectedTerm1;
      public DateTime? UncorrectedTerm2;
      public DateTime? CorrectedTerm2;
      public DateTime? UncorrectedTerm3;
      public DateTime? CorrectedTerm3;
      public DateTime? UncorrectedTerm4;
      public DateTime? CorrectedTerm4;
    }

    /// <summary>
    /// Returns the due dates for a year and quarter. 2023 and 2022 have their own tables. Any other
    /// year uses the 28th of each month plus 31 December, with corrected equal to uncorrected. A
    /// month value that is not one of the four quarters falls through both tables and throws
    /// InvalidDataException.
    /// </summary>
    protected static TTermsInQuartal GetTermInQuartal(int aYear, B2WMonth aMonth)
    {
      //2023
      if (aYear == 2023)
        switch (aMonth)
        {
          case B2WMonth.Quartal1:
            return new TTermsInQuartal
            {
              UncorrectedTerm1 = new DateTime(2023, 1, 28),
              CorrectedTerm1 = new DateTime(2023, 1, 30),
              UncorrectedTerm2 = new DateTime(2023, 2, 28),
              CorrectedTerm2 = new DateTime(2023, 2, 28),
              UncorrectedTerm3 = new DateTime(2023, 3, 28),
              CorrectedTerm3 = new DateTime(2023, 3, 28),
              UncorrectedTerm4 = null,
              CorrectedTerm4 = null
            };
          case B2WMonth.Quartal2:
            return new TTermsInQuartal
            {
              UncorrectedTerm1 = new DateTime(2023, 4, 28),
              CorrectedTerm1 = new DateTime(2023, 4, 28),
              UncorrectedTerm2 = new DateTime(2023, 5, 28),
              CorrectedTerm2 = new DateTime(2023, 5, 29),
              UncorrectedTerm3 = new DateTime(2023, 6, 28),
              CorrectedTerm3 = new DateTime(2023, 6, 28),
              UncorrectedTerm4 = null,
              CorrectedTerm4 = null
            };
          case B2WMonth.Quartal3:
            return new TTermsInQuartal
            {
              UncorrectedTerm1 = new DateTime(2023, 7, 28),
              CorrectedTerm1 = new DateTime(2023, 7, 28),
              UncorrectedTerm2 = new DateTime(2023, 8, 28),
              CorrectedTerm2 = new DateTime(2023, 8, 28),
              UncorrectedTerm3 = new DateTime(2023, 9, 28),
              CorrectedTerm3 = new DateTime(2023, 9, 28),
              UncorrectedTerm4 = null,
              CorrectedTerm4 = null
            };
          // In this quarter, a transfer on 31.12 (uncorrected) or 29.12 (corrected) falls into
          // slot 3, separate from the 28.12 date in slot 2.
          case B2WMonth.Quartal4:
            return new TTermsInQuartal
            {
              UncorrectedTerm1 = new DateTime(2023, 10, 28),
              CorrectedTerm1 = new DateTime(2023, 10, 30),
              UncorrectedTerm2 = new DateTime(2023, 11, 28),
              CorrectedTerm2 = new DateTime(2023, 11, 28),
              UncorrectedTerm3 = new DateTime(2023, 12, 28),
              CorrectedTerm3 = new DateTime(2023, 12, 28),
              UncorrectedTerm4 = new DateTime(2023, 12, 31),
              CorrectedTerm4 = new DateTime(2023, 12, 29)
            };
        }
      //2022
      if (aYear == 2022)
        switch (aMonth)
        {
          case B2WMonth.Quartal1:
            return new TTermsInQuartal
            {
              UncorrectedTerm1 = new DateTime(2022, 1, 28),
              CorrectedTerm1 = new DateTime(2022, 1, 28),
              UncorrectedTerm2 = new DateTime(2022, 2, 28),
              CorrectedTerm2 = new DateTime(2022, 2, 28),
              UncorrectedTerm3 = new DateTime(2022, 3, 28),
              CorrectedTerm3 = new DateTime(2022, 3, 28),
              UncorrectedTerm4 = null,
              CorrectedTerm4 = null
            };
          case B2WMonth.Quartal2:
            return new TTermsInQuartal
            {
              UncorrectedTerm1 = new DateTime(2022, 4, 28),
              CorrectedTerm1 = new DateTime(2022, 4, 28),
              UncorrectedTerm2 = new DateTime(2022, 5, 28),
              CorrectedTerm2 = new DateTime(2022, 5, 30),
              UncorrectedTerm3 = new DateTime(2022, 6, 28),
              CorrectedTerm3 = new DateTime(2022, 6, 28),
              UncorrectedTerm4 = null,
              CorrectedTerm4 = null
            };
          case B2WMonth.Quartal3:
            return new TTermsInQuartal
            {
              UncorrectedTerm1 = new DateTime(2022, 7, 28),
              CorrectedTerm1 = new DateTime(2022, 7, 28),
              UncorrectedTerm2 = new DateTime(2022, 8, 28),
              CorrectedTerm2 = new DateTime(2022, 8, 29),
              UncorrectedTerm3 = new DateTime(2022, 9, 28),
              CorrectedTerm3 = new DateTime(2022, 9, 28),
              UncorrectedTerm4 = null,
              CorrectedTerm4 = null
            };
          case B2WMonth.Quartal4:
            return new TTermsInQuartal
            {
              UncorrectedTerm1 = new DateTime(2022, 10, 28),
              CorrectedTerm1 = new DateTime(2022, 10, 28),
              UncorrectedTerm2 = new DateTime(2022, 11, 28),
              CorrectedTerm2 = new DateTime(2022, 11, 28),
              UncorrectedTerm3 = new DateTime(2022, 12, 28),
              CorrectedTerm3 = new DateTime(2022, 12, 28),
              UncorrectedTerm4 = new DateTime(2022, 12, 31),
              CorrectedTerm4 = new DateTime(2022, 12, 30)
            };
        }
      //2021 и др.
      switch (aMonth)
      {
        // For years without their own table, corrected dates equal uncorrected ones, so only the
        // 28th of each month (and 31.12 in the fourth quarter) can match.
        case B2WMonth.Quartal1:
          return new TTermsInQuartal
          {
            UncorrectedTerm1 = new DateTime(aYear, 1, 28),
            CorrectedTerm1 = new DateTime(aYear, 1, 28),
            UncorrectedTerm2 = new DateTime(aYear, 2, 28),
            CorrectedTerm2 = new DateTime(aYear, 2, 28),
            UncorrectedTerm3 = new DateTime(aYear, 3, 28),
            CorrectedTerm3 = new DateTime(aYear, 3, 28),
            UncorrectedTerm4 = null,
            CorrectedTerm4 = null
          };
        case B2WMonth.Quartal2:
          return new TTermsInQuartal
          {
            UncorrectedTerm1 = new DateTime(aYear, 4, 28),
            CorrectedTerm1 = new DateTime(aYear, 4, 28),
            UncorrectedTerm2 = new DateTime(aYear, 5, 28),
            CorrectedTerm2 = new DateTime(aYear, 5, 28),
            UncorrectedTerm3 = new DateTime(aYear, 6, 28),
            CorrectedTerm3 = new DateTime(aYear, 6, 28),
            UncorrectedTerm4 = null,
            CorrectedTerm4 = null
          };
        case B2WMonth.Quartal3:
          return new TTermsInQuartal
          {
            UncorrectedTerm1 = new DateTime(aYear, 7, 28),
            CorrectedTerm1 = new DateTime(aYear, 7, 28),
            UncorrectedTerm2 = new DateTime(aYear, 8, 28),
            CorrectedTerm2 = new DateTime(aYear, 8, 28),
            UncorrectedTerm3 = new DateTime(aYear, 9, 28),
            CorrectedTerm3 = new DateTime(aYear, 9, 28),
            UncorrectedTerm4 = null,
            CorrectedTerm4 = null
          };
        case B2WMonth.Quartal4:
          return new TTermsInQuartal
          {
            UncorrectedTerm1 = new DateTime(aYear, 10, 28),
            CorrectedTerm1 = new DateTime(aYear, 10, 28),
            UncorrectedTerm2 = new DateTime(aYear, 11, 28),
            CorrectedTerm2 = new DateTime(aYear, 11, 28),
            UncorrectedTerm3 = new DateTime(aYear, 12, 28),
            CorrectedTerm3 = new DateTime(aYear, 12, 28),
            UncorrectedTerm4 = new DateTime(aYear, 12, 31),
            CorrectedTerm4 = new DateTime(aYear, 12, 31)
          };
      }

      throw new InvalidDataException("Неверный период для 6-НДФЛ: " + aYear + " " + aMonth);
    }
    #endregion

    #endregion
  }
}
